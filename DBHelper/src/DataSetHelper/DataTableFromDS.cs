using System;
using System.Data;

namespace DBHelper.DataSetHelper
{
	/// <summary>
	/// Takes one table out of a DataSet by name.
	/// </summary>
	public sealed class DataTableFromDS
	{
		private DataTableFromDS()
		{
		}

		/// <summary>
		/// Returns the named table of the DataSet, or null when the DataSet is null or lacks it.
		/// </summary>
		public static DataTable GetDataTable(DataSet ds, string tableName)
		{
			if (ds != null && ds.Tables.Contains(tableName))
				return ds.Tables[tableName];
			return null;
		}

		/// <summary>
		/// Returns a copy (columns and rows) of the named table that belongs to no DataSet, or null
		/// when the DataSet is null or lacks it.
		/// </summary>
		public static DataTable GetClonedDataTable(DataSet ds, string tableName)
		{
			DataTable dt = GetDataTable(ds, tableName);
			return dt == null ? null : dt.Copy();
		}
	}
}
