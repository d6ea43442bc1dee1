/*
 * Keeps a table's rows in order and ties each row to that table. Add and Insert set the row's
 * ParentTable before filling it with cells, because AddColumns needs the table. Remove clears the
 * row's cells from the adapter before dropping the row.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
 

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// ReportWriterTableRowCollection 的摘要描述。
	/// </summary>
	public class ReportWriterTableRowCollection : CollectionBase
	{
		private ReportWriterTableControl table = null;

		public ReportWriterTableRowCollection(ReportWriterTableControl table)
		{
			this.table = table;
		}
		public ReportWriterTableRow this[int index]
		{
			get{return (ReportWriterTableRow)base.List[index];}
			set{base.List[index] = value;}
		}
		public int Add(ReportWriterTableRow value)
		{
			// Adding a row that is already in the list gives it a second set of cells and a second
			// entry.
			value.ParentTable = ParentTable; //pass parenttable
			value.AddColumns();
			return base.List.Add(value);
		}

		public void AddRange(ReportWriterTableRow[] rows)
		{
			foreach(ReportWriterTableRow row in rows)
				this.Add(row);
		}

		public int IndexOf(ReportWriterTableRow row)
		{
			return base.List.IndexOf(row);
		}

		public void Insert(int index, ReportWriterTableRow row)
		{
			row.ParentTable = ParentTable; //pass parenttable
			row.AddColumns();
			base.List.Insert(index, row);
		}

		public void Remove(ReportWriterTableRow row)
		{
			row.RemoveColumns();
			base.List.Remove(row);
		}

		public void Remove(int iIndex)
		{
			// An out-of-range index throws ArgumentOutOfRangeException from the list before any
			// cell is removed.
			ReportWriterTableRow row = (ReportWriterTableRow)base.List[iIndex];
			this.Remove(row);
		}

		public bool Contains(ReportWriterTableRow row)
		{
			return base.List.Contains(row);
		}

		public ReportWriterTableControl ParentTable
		{
			get{return table;}
			set{table = value;}
		}
	}
}
