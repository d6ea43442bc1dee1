/*
 * Encrypts strings with a password-based Rijndael cipher to and from Base64, and supplies helpers
 * that create random keys, IVs and salts. RijndaelEncDesBase64 picks the direction. The string
 * routines turn text into UTF-16 bytes and derive a 32-byte key and then a 16-byte IV from the
 * password and salt with PasswordDeriveBytes. They hand these to RijndaelEncryptByte or
 * RijndaelDecryptByte, which run a CryptoStream over a MemoryStream. Decryption recovers the text
 * only when the same password and salt bytes are supplied.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using Common.StringHelper;

using log4net;
namespace Common.SecurityHelper
{
	public class RijndaelEncDesGenerator
	{
		private RijndaelEncDesGenerator()
		{
		}
		

        /// <summary>
        /// RijndaelManaged defaults to a 256-bit key and a 128-bit block, so key is 32 bytes and iv
        /// is 16, the sizes the encrypt and decrypt routines take. Any failure sets both to null
        /// instead of throwing.
        /// </summary>
        public static void GenerateNewKeyAndIV(out byte[] key, out byte[] iv)
        {
            RijndaelManaged rijndaelCSP = new RijndaelManaged();
            
            try
            {
                rijndaelCSP.GenerateKey();
                rijndaelCSP.GenerateIV();

                key = rijndaelCSP.Key;
                iv = rijndaelCSP.IV;
            }
            catch
            {
                key = null;
                iv = null;
            }
            finally
            {
                try
                {
                    if (rijndaelCSP != null)
                        rijndaelCSP = null;
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns String.Empty if salt generation fails and yields null, because
        /// Convert.ToBase64String then throws and the catch swallows it.
        /// </summary>
        public static string GenerateRandomSaltToBase64(int saltLength)
        {
            string strRet = string.Empty;
			
            try
            {
                strRet = Convert.ToBase64String(GenerateRandomSalt(saltLength));
            }
            catch
            {
                strRet = string.Empty;
            }
            
            return strRet;
        }

        /// <summary>
        /// This generates a random salt and returns it as byte array
        /// </summary>
        /// <param name="saltLength"></param>
        /// <returns></returns>
        public static byte[] GenerateRandomSalt(int saltLength)
        {
            byte[] ret = null;
            StringBuilder sb = new StringBuilder(255);
            RandomNumberGenerator rnd = RandomNumberGenerator.Create();
            byte[] rndBytes = new byte[2];
            int i;
            char c;
            
            try
            {
                for (i = 0; i < saltLength; i++)
                {
                    rnd.GetBytes(rndBytes);
                    // Each character comes from two random bytes reduced modulo 0xFFFF - 32 =
                    // 65503 and shifted up by 32, so it falls between 32 and 65534 and codes below
                    // 32 never occur. A raw value of 65535 maps to 32 + 32 = 64.
                    c = (char)(32 + BitConverter.ToUInt16(rndBytes, 0) % (0xFFFF - 32));
                    sb.Append(c);
                }

                // The characters are encoded as UTF-16, so the array is about twice saltLength
                // bytes long. A saltLength of zero or less skips the loop and gives an empty
                // array.
                ret = System.Text.Encoding.Unicode.GetBytes(sb.ToString());
            }
            catch
            {
                ret = null;
            }
            finally
            {
                try
                {
                    if (sb != null)
                    {
                        sb.Length = 0;
                        sb = null;
                    }

                    if (rnd != null)
                    {
                        rnd = null;
                    }
                }
                catch { }
            }

            return ret;
        }
		
		/// <summary>
		/// Decodes the Base64 salt and delegates. A malformed salt makes FromBase64String throw
		/// FormatException, which is rethrown.
		/// </summary>
		public static string RijndaelEncDesBase64(bool blnEncryptAction,
            string strIn,
            string strPwd,
            string strBase64Salt)
		{
            string strRet = string.Empty;

            try
            {
                strRet = RijndaelEncDesBase64(blnEncryptAction,
                    strIn,
                    strPwd,
                    Convert.FromBase64String(strBase64Salt));
            }
            catch
            {
                strRet = string.Empty;

                throw;
            }

            return strRet;
		}

        /// <summary>
        /// True encrypts strIn to Base64; false decrypts Base64 strIn back to text with the same
        /// password and salt.
        /// </summary>
        public static string RijndaelEncDesBase64(bool blnEncryptAction,
            string strIn,
            string strPwd,
            byte[] salt)
        {
            string strRet = string.Empty;

            try
            {
                if (blnEncryptAction)
                    strRet = RijndaelEncryptToBase64(strIn, strPwd, salt);
                else
                    strRet = RijndaelDecryptFromBase64(strIn, strPwd, salt);
            }
            catch
            {
                strRet = string.Empty;

                throw;
            }

            return strRet;
        }

		public static string RijndaelEncryptToBase64(string strIn,
            string strPwd,
            byte[] salt)
		{
			
			try
			{
				byte[] byteIn = Encoding.Unicode.GetBytes(strIn);

				// The key and then the IV come from successive output of one PasswordDeriveBytes
				// instance, so the IV differs from the key. The decrypt path must repeat the same
				// two calls in the same order to get matching values.
				PasswordDeriveBytes pbKey = new PasswordDeriveBytes(strPwd, salt);

				byte[] byteOut = RijndaelEncryptByte(byteIn,
					pbKey.GetBytes(32), //Key size 32 bytes
					pbKey.GetBytes(16)); //IV size      16 bytes

				// Example: "abc" is 6 UTF-16 bytes, which the default PKCS7 padding fills out to
				// one 16-byte block, and Base64 turns that block into 24 characters.
				return Convert.ToBase64String(byteOut);
			}
			catch
			{
				throw;
			}
		}
		
		public static byte[] RijndaelEncryptByte(byte[] inData, byte[] Key, byte[] IV)
		{
			
			try
			{
				MemoryStream memoryStream = new MemoryStream();

				Rijndael rijndaelAlg = Rijndael.Create();

				rijndaelAlg.Key = Key;
				rijndaelAlg.IV = IV;

				CryptoStream cryptoStream = new CryptoStream(memoryStream,
					rijndaelAlg.CreateEncryptor(),
					CryptoStreamMode.Write);


				cryptoStream.Write(inData, 0, inData.Length);
				// FlushFinalBlock writes the padded last block. ToArray is read after Close
				// because MemoryStream.ToArray still works on a closed stream.
				cryptoStream.FlushFinalBlock();

				cryptoStream.Close();
            
				byte[] cipherTextBytes = memoryStream.ToArray();

				try
				{
					if (memoryStream != null)
					{
						memoryStream.Close();
						memoryStream = null;
					}
				}
				catch { }

				try
				{
					if (cryptoStream != null)
					{
						cryptoStream.Close();
						cryptoStream = null;
					}
				}
				catch { }

				return cipherTextBytes;
			}
			catch
			{
				throw;
			}
		}

        public static string RijndaelDecryptFromBase64(string strIn,
            string strPwd,
            byte[] salt)
		{
			try
			{
				byte[] byteIn = Convert.FromBase64String(strIn);

				PasswordDeriveBytes pbKey = new PasswordDeriveBytes(strPwd, salt);

				byte[] byteOut = RijndaelDecryptByte(byteIn,
					pbKey.GetBytes(32), //Key size 32 bytes
					pbKey.GetBytes(16)); //IV size      16 bytes

				// The decrypted bytes are read back as UTF-16, the encoding used on the way in. A
				// wrong password or salt usually surfaces as a CryptographicException from
				// FlushFinalBlock.
				return Encoding.Unicode.GetString(byteOut);
			}
			catch
			{
				throw;
			}
		}

		public static byte[] RijndaelDecryptByte(byte[] cipherData, byte[] Key, byte[] IV)
		{
			try
			{
				MemoryStream memoryStream = new MemoryStream();

				Rijndael rijndaelAlg = Rijndael.Create();

				rijndaelAlg.Key = Key;
				rijndaelAlg.IV = IV;

				CryptoStream cryptoStream = new CryptoStream(memoryStream,
					rijndaelAlg.CreateDecryptor(),
					CryptoStreamMode.Write);

				cryptoStream.Write(cipherData, 0, cipherData.Length);
				cryptoStream.FlushFinalBlock();

				cryptoStream.Close();

				byte[] cipherTextBytes = memoryStream.ToArray();

				try
				{
					if (memoryStream != null)
					{
						memoryStream.Close();
						memoryStream = null;
					}
				}
				catch { }

				try
				{
					if (cryptoStream != null)
					{
						cryptoStream.Close();
						cryptoStream = null;
					}
				}
				catch { }

				return cipherTextBytes;
			}
			catch
			{
				throw;
			}
		}

	}
}
