/*
 * Keeps the rows of a ReportWriterDummyControl in a CollectionBase list and ties each row to that
 * control. Add and Insert set the row's ParentTable and call its AddColumns before storing it, and
 * Remove calls RemoveColumns before dropping it, so a row's columns follow its membership in the
 * collection.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	#region class ReportWriterDummyRowCollection
	/// <summary>Stores a set of ReportWriterDummyRow objects.</summary>
	public class ReportWriterDummyRowCollection : System.Collections.CollectionBase 
	{
		/// <summary>Reference to the table that owns this collection.</summary>
		private ReportWriterDummyControl	table = null;

		public ReportWriterDummyRowCollection(ReportWriterDummyControl table)
		{
			this.table = table;
		}

		/// <summary>Direct access to the items in the collection.</summary>
		public ReportWriterDummyRow this[int index] 
		{
			get { return (ReportWriterDummyRow)this.List[index]; }
			// The setter stores the row as given, with no ParentTable assignment or AddColumns
			// call.
			set { this.List[index] = value; }
		}

		public int Add(ReportWriterDummyRow value) 
		{
			value.ParentTable = this.ParentTable;
			value.AddColumns();
			return this.List.Add(value);
		}

		public void AddRange(ReportWriterDummyRow[] rows)
		{
			// Each row goes through Add, so every one gets the parent table and its columns.
			foreach(ReportWriterDummyRow row in rows) this.Add(row);
		}

		public int IndexOf(ReportWriterDummyRow row) 
		{
			return this.List.IndexOf(row);
		}

		public void Insert(int index, ReportWriterDummyRow row) 
		{
			row.ParentTable = this.ParentTable;
			row.AddColumns();
			this.List.Insert(index, row);
		}

		public void Remove(ReportWriterDummyRow row) 
		{
			row.RemoveColumns();
			this.List.Remove(row);
		}

		public void Remove(int iIndex) 
		{
			// The index lookup comes first, so an out-of-range index throws before RemoveColumns
			// runs on anything.
			ReportWriterDummyRow row = (ReportWriterDummyRow)this.List[iIndex];
			this.Remove(row);
		}

		public bool Contains(ReportWriterDummyRow row) 
		{
			return this.List.Contains(row);
		}

		public ReportWriterDummyControl ParentTable
		{
			get { return table; }
			set { table = value; }
		}
	}
	#endregion

}
