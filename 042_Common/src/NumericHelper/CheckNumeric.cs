/*
 * Tells whether an object's string form parses as a number, an int or a long, returning false
 * instead of throwing for null or unparsable input. The integer checks call IsNumeric first, then
 * require a plain parse to succeed.
 */
using System;

namespace Common.NumericHelper
{
	/// <summary>
	/// Summary description for CheckNumeric.
	/// </summary>
	[Serializable]
	public sealed class CheckNumeric
	{
		private CheckNumeric()
		{
		}

		public static bool  IsNumeric(object exp)
		{ 
			bool blnStatus;
			double dblStatus = 0.0;
			try
			{ 
				if (exp == null)
					blnStatus = false;
				else
					blnStatus = double.TryParse(exp.ToString() , System.Globalization.NumberStyles.Any , 
						System.Globalization.NumberFormatInfo.InvariantInfo, out dblStatus);
			}
			catch
			{ 
				blnStatus = false; 
			} 
			return blnStatus; 
		}

		public static bool IsInteger(object exp)
		{
			bool blnStatus = false;
			int intValue = 0;
			try
			{
				if (exp == null)
					blnStatus = false;
				else if (IsNumeric(exp))
				{ 
					try
					{ 
						// Parses with the current culture and integer style only, so "1.5" or
						// "1e3" pass IsNumeric but fail here, and "3000000000" overflows; each
						// lands in the catch and gives false.
						intValue = int.Parse(exp.ToString());
						blnStatus = true;
					} 
					catch 
					{ 
						blnStatus = false; 
					}
				} 
			}
			catch
			{ 
				blnStatus = false; 
			} 
			return blnStatus; 
		}

		public static bool IsLongInteger(object exp)
		{ 
			bool blnStatus = false;
			long lngValue = 0L;
             
			try
			{	
				if (exp == null)
					blnStatus = false;
				else if (IsNumeric(exp))
				{ 
					try
					{ 
						lngValue = long.Parse(exp.ToString());
						blnStatus = true;
					} 
					catch 
					{ 
						blnStatus = false; 
					}
				}
			}
			catch
			{ 
				blnStatus = false; 
			} 
			return blnStatus; 
		}

	}
}
