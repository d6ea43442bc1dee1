/*
 * Lays out the table's cells as a grid. Each column takes the width of its widest cell, at least
 * 30. Each row takes the height of its tallest cell. The outer margin is 6 pixels, and the gap
 * between cells is the given border width. The panel is then resized to fit the grid.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.DragDropControl;
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	/// <summary>
	/// Adapter class that will perform the actual layout of the controls in the table.
	/// </summary>
	public class ReportWriterDummyControlAdapter : ReportWriterAdapterBase
	{
		ReportWriterDummyControl table = null;
		int defaultWidth=30;
		public ReportWriterDummyControlAdapter(IDragDropControl ctlParent):base(ctlParent)
		{
			this.table = (ReportWriterDummyControl)ctlParent;
		}

		/// <summary>
		/// The first column starts at x=6, and each later column starts one gap after the previous
		/// column's right edge. For example, with width 30 and gap 1, column 0 spans 6–36, column 1
		/// starts at 37, and 68 is returned.
		/// </summary>
		public override int RePositionByLeft(int iStart)
		{
			ReportWriterDummyControlPropertyObject propertyObject = (ReportWriterDummyControlPropertyObject)table.ReportWriterPropertyObject;
			if(iStart<0) iStart=0;
			int existedRight=0,newRight=iStart;
			for(int i=0;i<propertyObject.Columns;i++)
			{
				foreach(ReportWriterDummyRow row in table.Rows)
				{
					if(i==0)
						row.Cells[i].Left = 6;
					else
						row.Cells[i].Left = newRight;
					existedRight=row.Cells[i].Right;
				}
				newRight=existedRight+iStart;
			}
			return newRight;
		}

		/// <summary>
		/// Each row must hold at least Columns cells, or Cells[i] fails. For example, with widths
		/// 30 and 45 and border 1, right = 6+31+46 = 83 and the panel width becomes 89.
		/// </summary>
		public override int ReSizeWidth(int iStart)
		{
			if(iStart<0)
				iStart=0;
			int iBord=iStart;
			ReportWriterDummyControlPropertyObject propertyObject = (ReportWriterDummyControlPropertyObject)table.ReportWriterPropertyObject;
			int right = 6;
			for(int i=0;i< propertyObject.Columns;++i)
			{
				int iTotalWidth=0;
				foreach(ReportWriterDummyRow row in table.Rows)
					if(row.Cells[i].Width>iTotalWidth)
						iTotalWidth=row.Cells[i].Width;
				if(iTotalWidth<defaultWidth)
					iTotalWidth=defaultWidth;
				foreach(ReportWriterDummyRow row in table.Rows)
					row.Cells[i].Width=iTotalWidth;
				right=right + iTotalWidth+iBord;
			}
			((Control)this.table).Width=right+6;
			return ((Control)this.table).Width;
		}

		/// <summary>
		/// Uses row.Height as set by ReSizeHeight, so ReSizeHeight must run first.
		/// </summary>
		public override int RePositionByTop(int iStart)
		{
			if(iStart<0) iStart=0;
			int iBord=iStart;
			int top= 6;
			foreach(ReportWriterDummyRow row in table.Rows)
			{
				row.RePositionByTop(top);
				top=top + row.Height+iBord;
			}
			return top;
		}

		/// <summary>
		/// GetRowHeight returns the tallest cell, at least 5. The panel height is 6, plus each
		/// row's height and gap, plus 6.
		/// </summary>
		public override int ReSizeHeight(int iStart)
		{
			if(iStart<0)iStart=0;
			int iBord=iStart;
			int iTop=6;
			foreach(ReportWriterDummyRow row in table.Rows)
			{
				row.ResizeHeight(row.GetRowHeight());
				iTop=iTop + row.Height+iBord;
			}
			((Control)table).Height=iTop+6;
			return ((Control)table).Height;
		}
	}
}
