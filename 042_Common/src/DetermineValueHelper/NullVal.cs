/*
 * Fallback helpers that return a caller-supplied default when a value is null, DBNull or empty
 * text. Otherwise each helper converts the value to the target type. Most are extension methods on
 * object. The exceptions are IfNullVal, IfNullCharVal, IfNullDoubleVal and IfNullFloatVal.
 * Conversion errors reach the caller, except in IfNullDateTimeVal, which returns the default
 * instead.
 */
using System;
using System.Globalization;

namespace Common.DetermineValueHelper
{
	/// <summary>
	/// Summary description for Nullval.
	/// </summary>
	[Serializable]
	public static class NullVal
	{

		/// <summary>
		/// Looks only at the first two arguments: a null first, or an empty string first, gives the
		/// second; otherwise the first. For example ("", "x") gives "x", (0, 5) gives 0 because 0
		/// is not a string, and a single argument is returned as is.
		/// </summary>
		public static object IfNullVal(params object[] args)
		{
			try
			{
				// An empty argument array is reported as NullReferenceException.
				if (args.Length == 0)
					throw new NullReferenceException ("Empty Parameter Arguments Value !") ;
				else
				{
					if (args.Length >1)
					{
						if (args[0]==null)
							return args[1];
						else
						{
							if (args[0] is string) 
							{
								if (args[0].ToString().Length>0)
									return args[0];
								else
									return args[1];
							}
							else
								return args[0];
						}

					}
					else
						return args[0];
				}
			}
			catch
			{
				throw ;
			}
		}

		/// <summary>
		/// Null and empty strings both give strNullVal; any other string is returned unchanged.
		/// </summary>
		public static string IfNullStringVal(this string arg, string strNullVal)
		{
			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.Length >0)
							return arg;
						else
							return strNullVal;
					}
					else
						return strNullVal;

				}
				else
					return strNullVal;

			}
			catch
			{
				throw ;
			}
		}

		/// <summary>
		/// DBNull, null and values whose text form is empty give the fallback; anything else
		/// returns its ToString, so the number 5 gives "5".
		/// </summary>
		public static string IfNullStringVal(this object arg, string strNullVal)
		{
			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
							return arg.ToString();
						else
							return strNullVal;
					}
					else
						return strNullVal;

				}
				else
					return strNullVal;

			}
			catch
			{
				throw ;
			}
		}

		/// <summary>
		/// Only missing or empty values give the fallback; text such as "abc" still throws from
		/// Convert.ToInt32 to the caller.
		/// </summary>
		public static int IfNullIntegerVal(this object arg, int intNullVal)
		{

			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length>0)
							return Convert.ToInt32(arg);
						else
							return intNullVal;
					}
					else
						return intNullVal;

				}
				else
					return intNullVal;
			}
			catch
			{
				throw;
			}

		}
		
		/// <summary>
		/// Convert.ToBoolean accepts a Boolean or the text "true" or "false" in any case; text like
		/// "1" throws to the caller.
		/// </summary>
		public static bool IfNullBoolVal(this object arg, bool boolNullVal)
		{

			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length>0)
							return Convert.ToBoolean(arg);
						else
							return boolNullVal;
					}
					else
						return boolNullVal;

				}
				else
					return boolNullVal;
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Same rules as IfNullIntegerVal but converts through Convert.ToInt64.
		/// </summary>
		public static long IfNullLongVal(this object arg, long lngNullVal)
		{
			
			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
							return Convert.ToInt64(arg);
						else
							return lngNullVal;
					}
					else
						return lngNullVal;

				}
				else
					return lngNullVal;
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Not an extension; the text must be exactly one character, so "ab" throws from
		/// char.Parse.
		/// </summary>
		public static char IfNullCharVal(object arg, char chrNullVal)
		{

			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
							return char.Parse(arg.ToString());
						else
							return chrNullVal;
					}
					else
						return chrNullVal;

				}
				else
					return chrNullVal;
			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// DateTime values are returned as they are; other values are parsed as en-US text, and a
		/// parse failure gives the fallback instead of an exception.
		/// </summary>
		public static DateTime IfNullDateTimeVal(this object arg, DateTime dteNullVal)
		{

			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
						{
							try
							{
								if (arg is DateTime)
									return (DateTime)arg;
								IFormatProvider myFormat = new CultureInfo("en-US", false);
								return System.DateTime.Parse (arg.ToString(), myFormat, DateTimeStyles.None);
							}
							catch
							{
								return dteNullVal;
							}
						}
						else
							return dteNullVal;
					}
					else
						return dteNullVal;

				}
				else
					return dteNullVal;
			}
			catch
			{
				throw;
			}

		}

		public static double IfNullDoubleVal(object arg, double dblNullVal)
		{
			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
							return Convert.ToDouble(arg);
						else
							return dblNullVal;
					}
					else
						return dblNullVal;

				}
				else
					return dblNullVal;

			}
			catch
			{
				throw;
			}

		}

		/// <summary>
		/// Parsed under the current culture with wide number styles; with a comma as group
		/// separator, "(1,234.5)" gives -1234.5, because parentheses mark a negative number.
		/// </summary>
		public static float IfNullFloatVal(object arg, float sngNullVal)
		{

			try
			{
				if (arg != null)
				{
					if (!DBNull.Value.Equals(arg) )
					{
						if (arg.ToString().Length >0)
							return float.Parse (arg.ToString(),NumberStyles.Float | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowParentheses);
						else
							return sngNullVal;
					}
					else
						return sngNullVal;

				}
				else
					return sngNullVal;

			}
			catch
			{
				throw ;
			}

		}
	}
}
