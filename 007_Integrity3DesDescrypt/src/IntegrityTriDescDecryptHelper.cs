/*
 * Decrypts Triple DES ciphertext held in a byte array, using the key and IV from
 * Encoded3Des.Get3DesKeyIV and the provider's default mode and padding. Both public methods take
 * the same path: they write the whole input through a write-mode CryptoStream into a MemoryStream,
 * flush the final block, and dispose the Encoded3Des instance. The plaintext is then returned
 * either as bytes or wrapped in a StreamReader using the caller's encoding. Any exception is
 * logged through log4net and becomes a null result, so a caller cannot tell empty input from
 * failed decryption.
 */
namespace Integrity3DesDescrypt
{
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using camom = log4net.ILog;
    using LogManager = log4net.LogManager;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using TriUtilManager;
    using IntegrityKeyIVStruct;

    /// <summary>
    /// 解密方法封装。
    /// </summary>
    public sealed class IntegrityTriDescDecryptHelper
    {
        /// <summary>
        /// 日志变量。
        /// </summary>
        private static camom iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 构造方法。
        /// </summary>
        private IntegrityTriDescDecryptHelper()
        { }

        #region 采用TRiple DES加密算法解密

        /// <summary>
        /// 功能描述：采用TRiple DES加密算法解密。
        /// </summary>
        /// <param name="input">需要解密的字节数组</param>
        /// <param name="outputEncoding">输出采用的编码</param>
        /// <returns>返回读取解密内容的StreamReader</returns>
        public static StreamReader DecryptTripleDESToStreamReader(byte[] input, System.Text.Encoding outputEncoding)
        {
            // Null or zero-length input skips decryption and reaches the null return at the end.
            if (input != null && input.Length > 0)
            {
                try
                {
                    MemoryStream msDecrypt = new MemoryStream();
                    TripleDESCryptoServiceProvider mTripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                    // 获取Key和IV
                    Encoded3Des mEncoded3Des = new Encoded3Des();
                    IntegrityKeyIV mIntegrityKeyIV = mEncoded3Des.Get3DesKeyIV();
                    // In write mode, plaintext is pushed into msDecrypt as ciphertext is written,
                    // so the key and IV must match the ones used to encrypt.
                    CryptoStream csDecrypt = new CryptoStream(msDecrypt, mTripleDESCryptoServiceProvider.CreateDecryptor(mIntegrityKeyIV.Key, mIntegrityKeyIV.IV), CryptoStreamMode.Write);
                    csDecrypt.Write(input, 0, input.Length);
                    // FlushFinalBlock decrypts the last block and strips its padding. For example,
                    // with PKCS7 padding, 16 input bytes (two 8-byte blocks) yield between 8 and
                    // 15 plaintext bytes. A wrong key or IV, or a length that is not a multiple of
                    // 8, throws here and lands in the catch below.
                    csDecrypt.FlushFinalBlock();
                    csDecrypt.Close();
                    // Failures while releasing the key holder are swallowed, so they cannot
                    // discard plaintext that is already decrypted.
                    try
                    {
                        mIntegrityKeyIV = null;
                        if (mEncoded3Des != null)
                        {
                            mEncoded3Des.Dispose();
                            mEncoded3Des = null;
                        }
                    }
                    catch
                    { }
                    // Closing csDecrypt also closed msDecrypt, but ToArray still returns its
                    // contents; the copy goes into a fresh stream at position zero for the reader.
                    return new StreamReader(new MemoryStream(msDecrypt.ToArray()), outputEncoding);
                }
                catch (Exception e)
                {
                    // Logs under this method's name and reports failure as null instead of
                    // rethrowing.
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 功能描述：采用TRiple DES加密算法解密。
        /// </summary>
        /// <param name="input">需要解密的字节数组</param>
        /// <returns>返回解密后的字节数组</returns>
        public static byte[] DecryptTripleDES(byte[] input)
        {
            try
            {
                if (input != null && input.Length > 0)
                {
                    TripleDESCryptoServiceProvider mTripleDESCryptoServiceProvider = new TripleDESCryptoServiceProvider();
                    // 获取Key和IV
                    Encoded3Des mEncoded3Des = new Encoded3Des();
                    IntegrityKeyIV mIntegrityKeyIV = mEncoded3Des.Get3DesKeyIV();
                    using (MemoryStream msDecrypt = new MemoryStream())
                    {
                        using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, mTripleDESCryptoServiceProvider.CreateDecryptor(mIntegrityKeyIV.Key, mIntegrityKeyIV.IV), CryptoStreamMode.Write))
                        {
                            csDecrypt.Write(input, 0, input.Length);
                            csDecrypt.FlushFinalBlock();
                            csDecrypt.Close();
                        }
                        try
                        {
                            mIntegrityKeyIV = null;
                            if (mEncoded3Des != null)
                            {
                                mEncoded3Des.Dispose();
                                mEncoded3Des = null;
                            }
                        }
                        catch
                        { }
                        // ToArray runs after the CryptoStream is disposed, so the result includes
                        // the final block with its padding removed.
                        return msDecrypt.ToArray();
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        #endregion 采用TRiple DES加密算法解密
    }
}
