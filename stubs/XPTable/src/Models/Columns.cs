// Stand-in for XPTable (XPTable.Models.Column, TextColumn, ColumnModel), the outside grid library no registry serves.
using System;
using System.Collections;

namespace XPTable.Models
{
	/// <summary>
	/// One column: its header text and width in pixels. A width change repaints the owning table.
	/// </summary>
	public abstract class Column
	{
		private string text = string.Empty;
		private int width = 75;
		internal ColumnModel Model;

		protected Column()
		{
		}

		protected Column(string text, int width)
		{
			this.text = text;
			this.width = width;
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}

		public int Width
		{
			get { return width; }
			set { width = Math.Max(0, value); Changed(); }
		}

		private void Changed()
		{
			if (Model != null && Model.Table != null)
				Model.Table.Invalidate();
		}
	}

	/// <summary>
	/// A column whose cells show their text.
	/// </summary>
	public class TextColumn : Column
	{
		public TextColumn()
		{
		}

		public TextColumn(string text, int width)
			: base(text, width)
		{
		}
	}

	/// <summary>
	/// The columns of a table, left to right.
	/// </summary>
	public class ColumnModel
	{
		private ArrayList columns = new ArrayList();
		internal Table Table;

		public ColumnModel()
		{
		}

		public ColumnModel(Column[] columns)
		{
			foreach (Column column in columns)
			{
				column.Model = this;
				this.columns.Add(column);
			}
		}

		public int Count
		{
			get { return columns.Count; }
		}

		public Column this[int index]
		{
			get { return (Column)columns[index]; }
		}

		/// <summary>
		/// Sum of the column widths.
		/// </summary>
		public int TotalColumnWidth
		{
			get
			{
				int w = 0;
				foreach (Column column in columns)
					w += column.Width;
				return w;
			}
		}
	}
}
