using System;

namespace DBHelper
{
	/// <summary>
	/// Prepares text for a quoted literal in a filter expression.
	/// </summary>
	public sealed class ParseSQLText
	{
		private ParseSQLText()
		{
		}

		/// <summary>
		/// Doubles each single quote so that the value can stand between quotes ('...') in a
		/// DataTable.Select filter or SQL text.
		/// </summary>
		public static string ParseSQL(string text)
		{
			return text.Replace("'", "''");
		}
	}
}
