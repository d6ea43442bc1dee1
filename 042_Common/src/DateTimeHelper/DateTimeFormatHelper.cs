/*
 * Formats a DateTime with a format pattern under a culture given as a name, a numeric identifier
 * or a CultureInfo. The name and number overloads resolve a CultureInfo and pass it to the
 * CultureInfo overload. When no culture can be resolved, they format under the thread's current
 * culture. That overload briefly sets the thread's culture and then restores the culture it had
 * before.
 */
using System;
using System.Threading;
using System.Globalization;

namespace Common.DateTimeHelper
{
	/// <summary>
	/// Summary description for getDateTimeFormat.
	/// </summary>
	/// 
	[Serializable()]
	public sealed class DateTimeFormatHelper
	{
		private DateTimeFormatHelper()
		{
		}

		#region private function / procedure
		/// <summary>
		/// Returns null for a null or empty name, or when CultureInfo rejects the name; passing
		/// false turns off user overrides, so the culture's stock settings apply.
		/// </summary>
		public static CultureInfo  GetCultureInfo(string cultureLocale)
		{
			CultureInfo theCultureInfo=null;

			try
			{
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(cultureLocale) == false)
					theCultureInfo = new CultureInfo (cultureLocale, false);
			}
			catch
			{
				theCultureInfo = null;
			}

			return theCultureInfo;
		}

		/// <summary>
		/// Zero or negative identifiers give null without trying CultureInfo; an identifier
		/// CultureInfo rejects also gives null.
		/// </summary>
		public static CultureInfo  GetCultureInfo(int intCulture)
		{
			CultureInfo theCultureInfo=null;

			try
			{
				if (intCulture >0)
					theCultureInfo = new CultureInfo (intCulture, false);
			}
			catch
			{
				theCultureInfo = null;
			}

			return theCultureInfo;
		}

		#endregion
		#region public function / procedure
		
		/// <summary>
		/// Example: intCulture 0 makes GetCultureInfo return null, so the value is formatted with
		/// the thread's current culture; if that formatting throws, the catch tries once more and
		/// the result stays empty if it fails again.
		/// </summary>
		public static string DateTimeFormat(DateTime  dteValue, string  formatPattern, int intCulture)
		{
			CultureInfo  theCultureInfo=null;
			string strDateTimeFormatValue = string.Empty;

			try
			{
				
				theCultureInfo = GetCultureInfo(intCulture);

				if (theCultureInfo != null)
					strDateTimeFormatValue = DateTimeFormat(dteValue,formatPattern,theCultureInfo);
				else
					strDateTimeFormatValue = dteValue.ToString(formatPattern);
					
			}
			catch
			{
				// return not format date time value 
				try
				{
					strDateTimeFormatValue = dteValue.ToString(formatPattern); 
				}
				catch
				{
				}
			}
			finally
			{
				try
				{
					theCultureInfo = null;
				}
				catch
				{
				}

			}

			return strDateTimeFormatValue;

		}

		/// <summary>
		/// Same flow as the numeric overload; a null or empty culture name falls back to the
		/// thread's current culture.
		/// </summary>
		public static string DateTimeFormat(DateTime  dteValue, string  formatPattern, string culture)
		{
			CultureInfo  theCultureInfo = null;
			String strDateTimeFormatValue = String.Empty;

			try
			{
				
				theCultureInfo = GetCultureInfo(culture);

				if (theCultureInfo != null)
					strDateTimeFormatValue = DateTimeFormat(dteValue,formatPattern,theCultureInfo);
				else
					strDateTimeFormatValue = dteValue.ToString(formatPattern);
					
			}
			catch
			{
				// return not format date time value 
				try
				{
					strDateTimeFormatValue = dteValue.ToString(formatPattern); 
				}
				catch
				{
				}
			}
			finally
			{
				try
				{
					theCultureInfo = null;
				}
				catch
				{
				}
			}

			return strDateTimeFormatValue;

		}

		/// <summary>
		/// Works by swapping the thread's culture, because ToString(format) reads CurrentCulture;
		/// if the swap or formatting throws, the catch restores the saved culture and formats
		/// again, and finally restores the saved culture in every case.
		/// </summary>
		public static string DateTimeFormat(DateTime dteValue, string formatPattern, CultureInfo formatCulture)
		{
			CultureInfo  theCultureInfo = Thread.CurrentThread.CurrentCulture;
			string strDateTimeFormatValue = String.Empty;

			try
			{
				
				Thread.CurrentThread.CurrentCulture = formatCulture;
				strDateTimeFormatValue = dteValue.ToString(formatPattern);

			}
			catch
			{
				// return not format date time value 
				try
				{
					Thread.CurrentThread.CurrentCulture = theCultureInfo;
					strDateTimeFormatValue = dteValue.ToString(formatPattern); 
				}
				catch
				{
				}
			}
			finally
			{
				try
				{
					Thread.CurrentThread.CurrentCulture = theCultureInfo;
				}
				catch
				{
				}
			}

			// Empty string when both attempts failed.
			return strDateTimeFormatValue ;

		}
		#endregion
	}
}
