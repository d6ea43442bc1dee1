// Stand-in for XPTable (XPTable.Models.Cell, Row, TableModel and their collections), the outside grid library no registry serves.
using System;
using System.Collections;

namespace XPTable.Models
{
	/// <summary>
	/// One cell: its text, and whether the text wraps inside the column.
	/// </summary>
	public class Cell
	{
		private string text = string.Empty;
		private bool wordWrap = false;

		public Cell()
		{
		}

		public Cell(string text)
		{
			this.text = text == null ? string.Empty : text;
		}

		public string Text
		{
			get { return text; }
			set { text = value == null ? string.Empty : value; }
		}

		public bool WordWrap
		{
			get { return wordWrap; }
			set { wordWrap = value; }
		}
	}

	public class CellCollection : CollectionBase
	{
		public Cell this[int index]
		{
			get { return (Cell)List[index]; }
		}

		public int Add(Cell cell)
		{
			return List.Add(cell);
		}
	}

	/// <summary>
	/// One row of cells, left to right as the columns; Tag holds whatever the caller links to it.
	/// </summary>
	public class Row
	{
		private CellCollection cells = new CellCollection();
		private object tag = null;

		public Row()
		{
		}

		public CellCollection Cells
		{
			get { return cells; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}
	}

	public class RowCollection : CollectionBase
	{
		internal TableModel Model;

		public Row this[int index]
		{
			get { return (Row)List[index]; }
		}

		public int Add(Row row)
		{
			return List.Add(row);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			Changed();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			Changed();
		}

		protected override void OnClearComplete()
		{
			Changed();
		}

		private void Changed()
		{
			if (Model != null && Model.Table != null)
				Model.Table.OnModelChanged();
		}
	}

	/// <summary>
	/// The rows a table shows.
	/// </summary>
	public class TableModel : IDisposable
	{
		private RowCollection rows = new RowCollection();
		internal Table Table;

		public TableModel()
		{
			rows.Model = this;
		}

		public RowCollection Rows
		{
			get { return rows; }
		}

		/// <summary>
		/// Drops the rows and the link to the table.
		/// </summary>
		public void Dispose()
		{
			Table = null;
			rows.Clear();
		}
	}
}
