using System;
using System.Reflection;
using AESEncryptionHelper;
using log4net;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.StringHelper;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
    /// <summary> Helper class for performing the EncryptAndDecrypt Value Object logic
    /// </summary>
    public sealed class EncryptDecryptHelper
    {
        #region declaration section
        /// <summary>
        /// Logger is keyed to this class's type, so log4net configuration can filter these messages
        /// by that name.
        /// </summary>
        private static ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static object lockObj = new object();
        #endregion 

        #region constructor section
        /// <summary>
        /// Private constructor: every member is static, so the class is never instantiated.
        /// </summary>
        private EncryptDecryptHelper()
        { 
        }

        #endregion 

        #region public methods section
        /// <summary> Method for perform the Value Object file Private decryption method.
        /// </summary>
        /// <param name="privBase64key">Encryption Private key Base64 string.</param>
        /// <param name="encryptBase64Value">Encrypted Base64 string.</param>
        /// <returns>decrypted value.</returns>
        public static string AESDecryptValueFromBase64(string privBase64key, string encryptBase64Value)
        {
            string inputVal = string.Empty;
            // A null or empty key or cipher text skips decryption entirely, so callers get an
            // empty string instead of an exception; they cannot tell that apart from a value that
            // decrypted to empty text.
            if ((!CheckNullEmptyString.IsNullEmptyString(privBase64key)) && (!CheckNullEmptyString.IsNullEmptyString(encryptBase64Value)))
            {
                // Despite the AES prefix in the method name, decryption is done with the
                // asymmetric key pair loaded below.
                Asymmetric rsa = new Asymmetric();
                Asymmetric.PrivateKey rsaprivateKey = new Asymmetric.PrivateKey();
                Data myEncryptedData2 = null;

                // The key must be in the plain Base64 form; a key saved in the BCS Base64 form
                // needs AESDecryptValueFromBCS64 instead.
                rsaprivateKey.LoadFromBase64(privBase64key);

                Data myEncryptedData = new Data();
                myEncryptedData.Base64 = encryptBase64Value;
                // Any failure while loading the key or decrypting is not caught here and reaches
                // the caller.
                myEncryptedData2 = rsa.Decrypt(myEncryptedData, rsaprivateKey);
                inputVal = myEncryptedData2.Text;
            }
            return inputVal;
        }


        /// <summary> Method for perform the Value Object file Private decryption method.
        /// </summary>
        /// <param name="privBCS64key">Decryption Private key Base64 string.</param>
        /// <param name="encryptBCSValue">Encrypted Base64 string.</param>
        /// <returns>decrypted value.</returns>
        public static string AESDecryptValueFromBCS64(string privBCS64key, string encryptBCSValue)
        {
            string inputVal = string.Empty;
            // Same empty-input rule as the Base64 variant: nothing is decrypted and an empty
            // string is returned.
            if ((!CheckNullEmptyString.IsNullEmptyString(privBCS64key)) && (!CheckNullEmptyString.IsNullEmptyString(encryptBCSValue)))
            {
                Asymmetric rsa = new Asymmetric();
                Asymmetric.PrivateKey rsaprivateKey = new Asymmetric.PrivateKey();
                Data myEncryptedData2 = null;

                // Key and cipher text must both be in the BCS Base64 form; mixing them with the
                // plain Base64 form will not decrypt.
                rsaprivateKey.LoadFromBCSBase64(privBCS64key);

                Data myEncryptedData = new Data();
                myEncryptedData.BCSBase64 = encryptBCSValue;
                myEncryptedData2 = rsa.Decrypt(myEncryptedData, rsaprivateKey);
                inputVal = myEncryptedData2.Text;
            }
            return inputVal;
        }


        /// <summary> Method for perform the Value Object file Public encryption method.
        /// </summary>
        /// <param name="pubBCS64Key">Encryption Public key Base64 string.</param>
        /// <param name="inputVal">Input unencrypted value.</param>
        /// <returns>Encrypted Data object.</returns>
        public static Data AESEncryptValue(string pubBCS64Key, string inputVal)
        {
            Data encryptValue = null;
            // Returns null, not an empty Data object, when the key or the input is null or empty,
            // so callers must check for null.
            if ((!CheckNullEmptyString.IsNullEmptyString(pubBCS64Key)) && (!CheckNullEmptyString.IsNullEmptyString(inputVal)))
            {
                Asymmetric rsa = new Asymmetric();
                Asymmetric.PublicKey rsaPublicKey = new Asymmetric.PublicKey();

                // The public key is read from the BCS Base64 form, matching the private key form
                // AESDecryptValueFromBCS64 reads.
                rsaPublicKey.LoadFromBCSBase64(pubBCS64Key);
                encryptValue = rsa.Encrypt(new Data(inputVal), rsaPublicKey);
            }
            return encryptValue;
        }

        /// <summary> Method for perform the Value Object file Public encryption method.
        /// </summary>
        /// <param name="pubBCS64Key">Encryption Public key Base64 string.</param>
        /// <param name="inputVal">Input unencrypted value.</param>
        /// <returns>Encrypted base 64 string.</returns>
        public static string AESEncryptValueToBCS64(string pubBCS64Key, string inputVal)
        {
            string retVal = string.Empty;
            Data dataVal = AESEncryptValue(pubBCS64Key, inputVal);
            // A null result from AESEncryptValue (empty key or input) becomes an empty string.
            if (dataVal != null)
                retVal = dataVal.BCSBase64;

            return retVal;
        }
        #endregion

        #region protected methods section
        #endregion 
    }
}
