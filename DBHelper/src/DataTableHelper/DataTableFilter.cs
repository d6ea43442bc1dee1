using System;
using System.Data;

namespace DBHelper.DataTableHelper
{
	/// <summary>
	/// Finds rows of a DataTable by a DataTable.Select filter expression.
	/// </summary>
	public sealed class DataTableFilter
	{
		private DataTableFilter()
		{
		}

		/// <summary>
		/// Returns the first row that matches the filter, or null when none does.
		/// </summary>
		public static DataRow GetDataRow(DataTable dt, string filter)
		{
			DataRow[] rows = GetDataRows(dt, filter);
			return rows.Length > 0 ? rows[0] : null;
		}

		/// <summary>
		/// Returns every row that matches the filter, in table order.
		/// </summary>
		public static DataRow[] GetDataRows(DataTable dt, string filter)
		{
			return dt.Select(filter);
		}
	}
}
