/*
 * Represents one table row as a list of cell controls plus recorded bounds. Cells are created
 * through the control factory for the parent table and registered with that table's adapter.
 * ParentTable must therefore be set before AddColumn or AddColumns runs, which the row collection
 * does. Height and top changes are pushed to every cell.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
 

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// ReportWriterTableRow 的摘要描述。
	/// </summary>
	public class ReportWriterTableRow : Component
	{
		private ReportWriterTableCellCollection cells = new ReportWriterTableCellCollection();

		private ReportWriterTableControl table = null;

		//record after resize
		private int				iLeft = 0;
		private int				iTop = 0;
		private int				iWidth = 0;
		private int				iHeight = 0;

		public ReportWriterTableRow()
		{
			
		}

		public ReportWriterTableCellCollection Cells
		{
			get{return cells;}
			set{cells = value;}
		}

		/// <summary>
		/// Returns the tallest cell's height, or 0 when the row has no cells.
		/// </summary>
		public int GetRowHeight()
		{
			int iMaxHeight = 0;

			foreach(ReportWriterTableCell cell in Cells)
				if(cell.Height > iMaxHeight)
					iMaxHeight = cell.Height;
			return iMaxHeight;
		}

		/// <summary>
		/// Sets every cell to the same height and records it; returns the height it was given.
		/// </summary>
		public int ResizeHeight(int iHeight)
		{
			foreach(ReportWriterTableCell cell in Cells)
				cell.Height = iHeight;
			this.iHeight = iHeight;
			return iHeight;
		}

		/// <summary>
		/// Moves every cell to the new top and keeps its left; the row's own Top is not updated
		/// here.
		/// </summary>
		public int RePositionByTop(int iTop)
		{
			foreach(ReportWriterTableCell cell in Cells)
				cell.Location = new Point(cell.Left, iTop);
			return iTop;
		}

		public ReportWriterTableCell AddColumn()
		{
			ReportWriterTableCell cell = ReportWriterControlFactory.GetTableCell(table) as ReportWriterTableCell;
			cell.ParentRow = this;
			// The cell is registered with the table's adapter at position 0,0 before it joins the
			// row.
			table.Adapter.AddDragDropControl(cell, 0, 0);
			Cells.Add(cell);
			return cell;
		}

		public void AddColumns()
		{
			// Adds as many cells as the table's property object reports for Columns at this
			// moment.
			for(int i = 0; i < ((ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject).Columns; i++)
				AddColumn();
		}

		public void RemoveColumn(ReportWriterTableCell cell)
		{
			Cells.Remove(cell);
			table.Adapter.RemoveControl(cell);
		}

		public void RemoveColumns()
		{
			// The cells are copied into a separate list because RemoveColumn shrinks Cells during
			// the loop.
			ArrayList removeCells = new ArrayList();
			for(int i = 0; i < Cells.Count; i++)
				removeCells.Add(Cells[i]);

			foreach(ReportWriterTableCell cell in removeCells)
				RemoveColumn(cell);
		}

		public ReportWriterTableControl ParentTable
		{
			get{return this.table;}
			set{this.table = value;}
		}

		public int Left
		{
			get{return iLeft;}
			set{iLeft = value;}
		}

		public int Top
		{
			get{return iTop;}
			set{iTop = value;}
		}

		public int Width
		{
			get{return iWidth;}
			set{iWidth = value;}
		}

		public int Height
		{
			get{return iHeight;}
			set{iHeight = value;}
		}


		public int RowIndex
		{
			// Position in the table's row collection, or -1 when the row is not in it.
			get{return this.ParentTable.Rows.IndexOf(this) ;}
		}
	}
}
