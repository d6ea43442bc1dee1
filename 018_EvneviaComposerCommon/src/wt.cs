using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Serialization.Advanced;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// This class provides helper methods for the EVNEVIA template functions.
	/// </summary>
	public class wt
	{
		public wt()
		{
		}

		public const string PrefixConstant = "wt"; 
		/// <summary>
		/// The namespace for the EVNEVIA template functions.
		/// </summary>
		public const string Url = "urn:evnevia";
		/// <summary>
		/// Indicates formatting string "yyyy-MM-ddTHH:mm:ss".
		/// </summary>
		public const string SortableDateTimePattern = "s";
		/// <summary>
		/// Indicates formatting string "yyyy-MM-dd HH:mm:ssZ".
		/// </summary>
		public const string UniversialSortableDateTimePattern = "u";
		/// <summary>
		/// Indicates XML datetime formatting string "yyyy-MM-dd".
		/// </summary>
		public const string XmlDateFormatPattern = "yyyy-MM-dd";

		/// <summary>
		/// This method parses the given date (the format of date must be "yyyy-MM-dd") and adds
		/// the given number of day.
		/// </summary>
		public string addDate(string strDate, string strDuration)
		{
			// The date is parsed with DateTime.Parse and the days with Double.Parse, both under
			// the current culture. "1.5" adds 36 hours, but "yyyy-MM-dd" output drops the time
			// part.
			return addDate(strDate, strDuration, XmlDateFormatPattern);
		}
		/// <summary>
		/// This method parses the given date (the format of date must be "yyyy-MM-dd") and returns 
		/// an XML datatype 'date' string.
		/// </summary>
		public string addDateByDay(string strDate, string strDuration)
		{
			return addDateByDay(strDate, strDuration, XmlDateFormatPattern);
		}
		/// <summary>
		/// This method parses the given date (the format of date must be "yyyy-MM-dd") and returns 
		/// an XML datatype 'date' string.
		/// </summary>
		public string subtractDateByDay(string strDate, string strDuration)
		{
			return subtractDateByDay(strDate, strDuration, XmlDateFormatPattern);
		}

		/// <summary>
		/// This method subracts a given date(strDateToSub, the format of date must be "yyyy-MM-dd")
		/// from the given base date (strDate, the format of date must also be "yyyy-MM-dd").
		/// </summary>
		public string subtractDateByDate(string strDate, string strDateToSub)
		{
			return subtractDateByDate(strDate, strDateToSub, null);
		}

		/// <summary>
		/// Negative durations move the date backwards, and fractional days are kept in the result.
		/// </summary>
		public string addDate(string strDate, string strDuration, string outputFormat)
		{
			DateTime date = DateTime.Parse(strDate);
			double days = Double.Parse(strDuration);
			date = date.AddDays(days);
			return date.ToString(outputFormat);
		}
		/// <summary>
		/// This method parses the given date (the format of date must be "yyyy-MM-dd") and adds
		/// the given number of day with the user specified format (refer to
		/// http://msdn2.microsoft.com/en-us/system.xml.xmlconvert.aspx).
		/// </summary>
		public string addDateByDay(string strDate, string strDuration, string outputFormat)
		{
			DateTime date = DateTime.Parse(strDate);
			double days = Double.Parse(strDuration);
			date = date.AddDays(days);
			return date.ToString(outputFormat);
		}
		/// <summary>
		/// This method parses the given date (the format of date must be "yyyy-MM-dd") and subtracts
		/// the given number of day with the user specified format (refer to
		/// http://msdn2.microsoft.com/en-us/system.xml.xmlconvert.aspx).
		/// </summary>
		public string subtractDateByDay(string strDate, string strDuration, string outputFormat)
		{
			DateTime date = DateTime.Parse(strDate);
			// Int32.Parse rejects fractional durations such as "1.5" with a FormatException,
			// unlike the add methods.
			int days = Int32.Parse(strDuration);
			TimeSpan dayToSubtract = new TimeSpan (days, 0 , 0, 0);
			date = date.Subtract(dayToSubtract);
			return date.ToString(outputFormat);
		}
		/// <summary>
		/// This method subracts a given date(strDateToSub, the format of date must be "yyyy-MM-dd")
		/// from the given base date (strDate, the format of date must also be "yyyy-MM-dd").
		/// </summary>
		public string subtractDateByDate(string strDate, string strDateToSub, string outputFormat)
		{
			DateTime date = DateTime.Parse(strDate);//base date
			DateTime dateToSubtract = DateTime.Parse(strDateToSub);//the date to subtract the base date
			TimeSpan timespaceToSub = date.Subtract(dateToSubtract);//the difference of the two dates
			int days = timespaceToSub.Days;
			// A null format gives the plain integer text.
			return days.ToString(outputFormat);
		}
		

		/// <summary>
		/// "s" writes the time of day too, so fractional durations survive in the output.
		/// </summary>
		public string addDateTime(string strDate, string strDuration)
		{
			return addDate(strDate, strDuration, SortableDateTimePattern);
		}
		public string addDateTimeByDay(string strDate, string strDuration)
		{
			return addDateByDay(strDate, strDuration, SortableDateTimePattern);
		}
		public string subtractDateTimeByDay(string strDate, string strDuration)
		{
			return subtractDateByDay(strDate, strDuration, SortableDateTimePattern);
		}
		/// <summary>
		/// The result is a day count, not a date-time, so no pattern is passed.
		/// </summary>
		public string subtractDateTimeByDate(string strDate, string strDateToSub)
		{
			return subtractDateByDate(strDate, strDateToSub, null);
		}
	}
}
