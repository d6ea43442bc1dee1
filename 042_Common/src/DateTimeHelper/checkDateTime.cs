/*
 * Tests whether a value is a date, either because it already is a DateTime or because its text
 * parses under en-US rules, optionally handing back the parsed value.
 */
using System;
using System.Globalization;

namespace Common.DateTimeHelper
{
	/// <summary>
	/// Summary description for checkDate.
	/// </summary>
	[Serializable]
	public sealed class CheckDateTime
	{
		private CheckDateTime()
		{
		}

		/// <summary>
		/// Only the result flag is returned; the parsed value is discarded.
		/// </summary>
		public static bool IsDate(object exp)
		{
			bool blnRetVal = false;

			DateTime dteValue = DateTime.MaxValue;

			try
			{
				if (exp != null)
					blnRetVal = CheckDateTime.IsDate(exp, ref dteValue);
			}
			catch
			{
				blnRetVal = false;
			}

			return blnRetVal;
		}

		public static bool IsDate(object exp, ref DateTime dateValue)
		{
			bool blnRetVal = false;

			IFormatProvider myFormat = null;

			// Reset first so that a false result leaves MinValue in the ref argument.
			dateValue = DateTime.MinValue;

			try
			{
				if (exp != null)
				{
					if (exp is System.DateTime)
					{
						dateValue = (DateTime) exp;
						blnRetVal = true;
					}
					else
					{
						// Text is read with en-US rules whatever the thread culture is, so month
						// comes before day.
						myFormat = new CultureInfo("en-US", false);
						dateValue = System.DateTime.Parse (exp.ToString(), myFormat,DateTimeStyles.None);
						blnRetVal = true;
					}

				}
			}
			catch
			{
				blnRetVal = false;
			}
			finally
			{
				try
				{
					if (myFormat != null)
						myFormat = null;
				}
				catch
				{
				}

			}

			return blnRetVal;
		}
	}
}
