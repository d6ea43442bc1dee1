using System;
using System.Data;

namespace DBHelper.DataSetHelper
{
	/// <summary>
	/// Empties and releases DataSets and DataTables.
	/// </summary>
	public sealed class DataSetDisposalHelper
	{
		private DataSetDisposalHelper()
		{
		}

		/// <summary>
		/// Clears and disposes the DataSet and sets the caller's reference to null.
		/// </summary>
		public static void DataSetDisposal(ref DataSet ds)
		{
			if (ds != null)
			{
				ds.Clear();
				ds.Dispose();
				ds = null;
			}
		}

		/// <summary>
		/// Removes every row of the table; its columns stay.
		/// </summary>
		public static void RemoveAllDataRows(DataTable dt)
		{
			if (dt != null)
				dt.Rows.Clear();
		}
	}
}
