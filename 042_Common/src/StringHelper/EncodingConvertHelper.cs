/*
 * Re-encodes a string: it takes the string's bytes in one encoding, converts them with
 * Encoding.Convert to another and decodes them in that other encoding. Characters that either
 * encoding cannot represent are replaced as the encodings' fallbacks decide.
 */
using System;
using System.Text;

using log4net;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
namespace Common.StringHelper
{
	[Serializable]
	public sealed class EncodingConvertHelper
	{
		private EncodingConvertHelper()
		{
		}


        public static string EncodingConvert(string inString,
            string fromCharset,
            string toCharset)
        {
            string strRet = String.Empty;

            try
            {
                // Any null or empty argument returns String.Empty without throwing. An unknown
                // charset name makes Encoding.GetEncoding throw, and that exception is rethrown.
                if(CheckNullEmptyString.IsNullEmptyString(inString) ||
                    CheckNullEmptyString.IsNullEmptyString(fromCharset) ||
                    CheckNullEmptyString.IsNullEmptyString(toCharset))
                    return strRet;

                byte[] tt2 = Encoding.GetEncoding(fromCharset).GetBytes(inString);

                // The name "Default" in any letter case selects Encoding.Default rather than being
                // looked up by name.
                if (String.Compare(toCharset, "Default", true) == 0)
                {
                    strRet = Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding(fromCharset),
                        Encoding.Default,
                        tt2));
                }
                else
                {
                    strRet = Encoding.GetEncoding(toCharset).GetString(Encoding.Convert(Encoding.GetEncoding(fromCharset),
                        Encoding.GetEncoding(toCharset),
                        tt2));
                }
            }
            catch
            {
                throw;
            }

            return strRet;
        }

        public static string EncodingConvert(string inString,
            Encoding fromEncoding,
            Encoding toEncoding)
        {
            string strRet = String.Empty;

            try
            {
                // Same conversion with Encoding objects already in hand; only a null or empty
                // inString returns String.Empty.
                if (CheckNullEmptyString.IsNullEmptyString(inString))
                    return strRet;

                byte[] tt2 = fromEncoding.GetBytes(inString);

                strRet = toEncoding.GetString(Encoding.Convert(fromEncoding,
                    toEncoding,
                    tt2));
            }
            catch
            {
                throw;
            }

            return strRet;
        }
	}
}
