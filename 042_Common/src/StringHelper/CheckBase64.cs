/*
 * Tests whether a string is Base64 by checking that its length is a multiple of four and that
 * every character is in the Base64 alphabet or is '='. It then decodes the string, and any
 * decoding error is reported as false with a null array.
 */
using System;
using Common.StringHelper;

namespace Common.StringHelper
{
	public sealed class CheckBase64
	{
		private CheckBase64()
		{
		}

		public static bool IsBase64String(string val)
		{
			byte[] rByteArray = null;

			return IsBase64String(val, out rByteArray);
		}

		public static bool IsBase64String(string val, out byte[] byteArray)
		{
			int nArrayLength = 0;
			int nRemainder = -1;
			bool bRet = true;

			try
			{
				byteArray = null;

				// Null or empty input skips all checks and returns true with byteArray left null.
				if (!CheckNullEmptyString.IsNullEmptyString(val))
				{
					nArrayLength = Math.DivRem(val.Length, 4, out nRemainder);

					if (nRemainder == 0)
					{
						for (int i = 0; i < val.Length; i++)
						{
							if ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=".IndexOf((char.Parse(val.Substring(i, 1)))) < 0)
							{
								bRet = false;
								break;
							}
						}

						if (bRet)
							byteArray = Convert.FromBase64String(val);
					}
					else
						bRet = false;
				}

				return bRet;
			}
			catch
			{
				bRet = false;
				byteArray = null;

				return bRet;
			}
		}
	}
}
