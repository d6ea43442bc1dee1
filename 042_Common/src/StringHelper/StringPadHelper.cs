using System;

namespace Common.StringHelper
{
	/// <summary>
	/// Provide Pad string from left or right to specified length and fill with specific symbol.
	/// </summary>
	[Serializable()]
	public class StringPadHelper
	{
		#region "Constructors/Destructors" 

		/// <summary>
		/// Denote default constructor.
		/// </summary>
		private StringPadHelper()
		{
		}

		~StringPadHelper()
		{
			try
			{
				if (iLog!=null) iLog = null;
			}
			catch { }
		}//EndOfDestructor

		#endregion//"Constructors/Destructors" 

		#region "Public Methods" 

		/// <summary>
		/// Pad input string with specified symbol into the length that specifie until length of output string is enough.
		/// </summary>
		/// <param name="inString">input string value to be processed.</param>
		/// <param name="padSymbol">specified symbol to be used in padding string.</param>
		/// <param name="len">specified result length.</param>
		/// <param name="padDirection">specified padding direction.</param>
		/// <returns>return padded string.</returns>
		public static string PadStringValue(string inString, string padSymbol, int len, StringPadDirection padDirection)
		{
			string retString = string.Empty;

			try
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(inString))
				{
					retString = inString;
					if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(padSymbol) && padSymbol.Length > 0)
					{
						// Only the first character of padSymbol is used; an empty or null symbol
						// leaves the input unpadded.
						char cpadSymbol = char.Parse(padSymbol.Substring(0, 1));
						// A direction that is not one of the three values returns the input
						// unchanged, and a len no longer than the input also leaves it as it is.
						if (padDirection == StringPadDirection.PadLeft)
							retString = inString.PadLeft(len, cpadSymbol);
						else if (padDirection == StringPadDirection.PadRight)
							retString = inString.PadRight(len, cpadSymbol);
						else if (padDirection == StringPadDirection.CenterPad)
							retString = CenterPadString(inString, len, cpadSymbol);
					}//EndOfIf
				}//EndOfIf - inString is not empty or null string
			}//EndOfTry
			catch { throw; }

			return retString;
		}
		
		/// <summary>
		/// Pad input string on both sides with specified character until length of output string is enough.
		/// </summary>
		/// <param name="inString">input string value to be processed.</param>
		/// <param name="len">specified result length.</param>
		/// <param name="padChar">specified character to be used in padding string.</param>
		/// <returns>return padded string.</returns>
		public static string CenterPadString(string inString, int len, char padChar)
		{
			try
			{
				int j = 0;
				string resultStr = inString;
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(inString) 
					&& inString.Length < len)
				{
					// Convert.ToInt32 rounds halves to even, so the left padding is a gap/2
					// rounded to even: a gap of 5 pads 2 on the left and 3 on the right, and a gap
					// of 3 pads 2 left and 1 right.
					j = System.Convert.ToInt32((len - inString.Length)/2d);
					// A gap of 1 rounds to zero here, so its single pad character goes on
					// the right.
					if (j >= 0)
					{
						resultStr = inString.PadLeft(inString.Length + j, padChar);
						j = len - resultStr.Length;
						if (j > 0)
							resultStr = resultStr.PadRight(resultStr.Length + j, padChar);
					}
				}//EndOfIf - inString is not empty or null string
				return resultStr;
			}//EndOfTry
			catch { return inString; }
		}//EndOfFunction
		#endregion//"Public Methods" 

		#region "Private/Protected Member Variables" 

		/// <summary>
		/// Denote object member variable to write log data.
		/// </summary>
		private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion//"Private/Protected Member Variables"

		#region "Enumeration"

		/// <summary>
		/// Padding direction.
		/// </summary>
		public enum StringPadDirection
		{
			/// <summary>
			/// Padding from left to right.
			/// </summary>
			PadLeft,
			/// <summary>
			/// Padding from right to left.
			/// </summary>
			PadRight,
			/// <summary>
			/// Padding two side.
			/// </summary>
			CenterPad
		}//End Of Enumeration - StringPadDirection
		#endregion//"Enumeration"
	}//End Of Class - StringPadHelper
}
