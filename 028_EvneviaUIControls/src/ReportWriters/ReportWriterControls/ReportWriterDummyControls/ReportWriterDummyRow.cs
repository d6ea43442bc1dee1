using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;


namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	/// <summary>
	/// Represents a single row in a table.
	/// </summary>
	public class ReportWriterDummyRow: Component
	{
		ReportWriterDummyCellCollection cells=new ReportWriterDummyCellCollection();
		ReportWriterDummyControl table = null;

		int iLeft=0;
		int iTop=0;
		int iWidth=0;
		int iHeight=0;

		//this member stores the minimum height a row must have.
		int defaultHeight=5;
		public ReportWriterDummyRow()
		{
		}


		public ReportWriterDummyCellCollection Cells
		{
			get{ return cells;}
			set{ cells = value;}
		}

		/// <summary>
		/// The tallest cell in the row, never less than defaultHeight (5). An empty row therefore
		/// yields 5.
		/// </summary>
		public int GetRowHeight()
		{
			int iTotalHeight=0;
			foreach(ReportWriterDummyCell cell in this.Cells)
				if(cell.Height>iTotalHeight)
					iTotalHeight=cell.Height;

			if(iTotalHeight<defaultHeight)
				iTotalHeight=defaultHeight;
			return iTotalHeight;
		}

		/// <summary>
		/// Used to resize the row..
		/// </summary>
		public int ResizeHeight(int iHeight)
		{
			foreach(ReportWriterDummyCell cell in this.Cells)
				cell.Height =iHeight;
			this.iHeight=iHeight;
			return iHeight;

		}

		/// <summary>
		/// Use to change the position of the row.
		/// </summary>
		/// <param name="iTop"></param>
		public int RePositionByTop(int iTop)
		{
			// Only the vertical position changes; each cell keeps the Left set by the column pass.
			foreach(ReportWriterDummyCell cell in Cells)
				cell.Location =new System.Drawing.Point(cell.Left,iTop);
			return iTop;
		}

		/// <summary>
		/// Adds a column to the row object.
		/// </summary>
		public ReportWriterDummyCell AddColumn()
		{
			
			// Requires ParentTable to be set first; the cell is registered with the table's
			// adapter, which makes it a child control, and then listed in this row.
			ReportWriterDummyCell cell=(ReportWriterDummyCell)ReportWriterControlFactory.GetDummyCell(this.table) ;
			cell.ParentRow=this;
			this.table.Adapter.AddDragDropControl(cell,0,0);
			Cells.Add(cell);
			return cell;
		}

		/// <summary>
		/// Removes a specified column from the row.
		/// </summary>
		/// <param name="cell"></param>
		public void RemoveColumn(ReportWriterDummyCell cell)
		{
			// The cell is dropped from the row before the adapter removes it, so the relayout
			// fired by ControlRemoved no longer sees it.
			this.Cells.Remove(cell);
			this.table.Adapter.RemoveControl(cell);
		}

		/// <summary>
		/// Removes all columns from the row.
		/// </summary>
		public void RemoveColumns()
		{
			ArrayList cellsToRemove=new ArrayList();
			for(int i=0;i<Cells.Count;i++)
				cellsToRemove.Add(this.Cells[i]);
			foreach(ReportWriterDummyCell cell in cellsToRemove)
				this.RemoveColumn(cell);
		}
			
		/// <summary>
		/// adds the specified number of columns to a row.
		/// </summary>
		public void AddColumns()
		{
			ReportWriterDummyControlPropertyObject propertyObject = (ReportWriterDummyControlPropertyObject)this.table.ReportWriterPropertyObject;
			for(int i=0;i<propertyObject.Columns;i++)
				this.AddColumn();
		}

		public ReportWriterDummyControl ParentTable
		{
			get {return this.table;}
			set {this.table=value;}
		}

		public int Left
		{
			get{ return iLeft;}
			set{ iLeft = value;}
		}

		public int Top
		{
			get{ return iTop;}
			set{ iTop = value;}
		}

		public int Width
		{
			get{ return iWidth;}
			set{ iWidth = value;}
		}

		public int Height
		{
			get{ return iHeight;}
			set{ iHeight = value;}
		}

		public int RowIndex
		{
			// Returns -1 when the row is not in its parent table's Rows.
			get{ return this.ParentTable.Rows.IndexOf(this);}
		}
	}
}
