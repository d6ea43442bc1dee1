#region Namespace
using System;
using System.Text;
using Common.LoggerHelper;
#endregion //Namespace

namespace Common
{
	namespace StringHelper
	{
		/// <summary>
		/// provides conversion between a string and its Unicode code format like "\u56e4\u6df6".
		/// UnicodeEncode converts a string like "中国" to the Unicode code format,
		/// UnicodeDecode converts the Unicode code format back to a string.
		/// </summary>
		[Serializable()]
		public class UnicodeEncodeDecode
		{
			/// <summary>
			/// constructor
			/// </summary>
			private UnicodeEncodeDecode()
			{
			}

			#region Unicode string and code
			/// <summary>
			/// convert string to unicode code
			/// change from .net sdk samples
			/// </summary>
			/// <example>change 中 to 4e2d </example>
			/// <returns>the unicode code of the string</returns>
			public static string UnicodeEncode(string strIn)
			{
				StringBuilder sbText = new StringBuilder(255); //to create a string builder with the specified capacity.

				try
				{
					if (!CheckNullEmptyString.IsNullEmptyString(strIn))
					{
						for (int i=0;i <=strIn.Length -1;i ++)
						{
							// Each char is encoded as UTF-16 little-endian, so byte 0 is the low
							// byte. The bytes are written high then low as four hex digits.
							byte[] byStr = Encoding.Unicode.GetBytes(strIn.Substring(i,1));
							// Encoding a lone surrogate gives a replacement character, so such
							// input does not round-trip.
							string str43 = Convert.ToString(byStr[0],16).PadLeft(2,'0'); 
							string str53 = Convert.ToString(byStr[1],16).PadLeft(2,'0');
							sbText.Append("\\u");
							sbText.Append(str53);
							sbText.Append(str43);
						}
						return sbText.ToString();
					}
					else
					{
						return string.Empty;	
					}
				}
				catch
				{
					return strIn;
				}
				finally
				{
					try
					{
						if (sbText != null)
						{
							sbText.Length = 0;
							sbText = null;	
						}							
					}
					catch
					{}
				}
			}

			/// <summary>
			/// change unicode code to string
			/// </summary>
			/// <example>nil</example>
			public static string UnicodeDecode(string strCode)
			{
				string v;
				StringBuilder sbText = new StringBuilder(255); //to create a string builder with the specified capacity.
				
				try
				{
					if (!CheckNullEmptyString.IsNullEmptyString(strCode))
					{
						if (strCode.IndexOf(@"\u", StringComparison.OrdinalIgnoreCase) >= 0)
							v = strCode.ToLower().Replace(@"\u",string.Empty);
						else
							v = strCode.ToLower();
						// A length that is not a multiple of four is returned unchanged instead of
						// being decoded.
						if (v.Length %4 != 0)
							return strCode;
						for (int i=0;i <= v.Length-1;i +=4)
						{
   
							byte[] byStr43 = new Byte[2];
							string str43 = v.Substring(i,2); 
							// The first hex pair is the high byte and goes to index 1, because
							// Encoding.Unicode is little-endian. For example, "4e2d" becomes bytes
							// 2d 4e.
							byStr43[1] = Convert.ToByte(str43,16);

							string str53 = v.Substring(i + 2,2);
							byStr43[0] = Convert.ToByte(str53,16);

							string temp = Encoding.Unicode.GetString(byStr43);
							sbText.Append(temp);
						}
						return sbText.ToString();
					}
					else
					{
						return string.Empty;	
					}
				}
				catch
				{
					// Invalid hex makes Convert.ToByte throw, and the input is then returned
					// unchanged.
					return strCode;
				}
				finally
				{
					try
					{
						if (sbText != null)
						{
							sbText.Length = 0;
							sbText = null;	
						}							
					}
					catch
					{}
				}
			}
			#endregion //Unicode string and code
		}
	}
}
