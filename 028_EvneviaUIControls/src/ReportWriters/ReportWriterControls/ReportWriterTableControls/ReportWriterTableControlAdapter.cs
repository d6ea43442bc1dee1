/*
 * Lays out the table's cell grid inside a 6-pixel margin, with iStart as the gap between columns
 * and between rows. Negative iStart is treated as 0. Every row must have at least prop.Columns
 * cells, or indexing a cell throws.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using log4net;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.DragDropControl;
using Common;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for ReportWriterTableControlAdapter.
	/// </summary>
	public class ReportWriterTableControlAdapter : ReportWriterAdapterBase
	{
		private ReportWriterTableControl table=null;
		public ReportWriterTableControlAdapter(IDragDropControl ctlParent)
			:base(ctlParent)
		{
			table=(ReportWriterTableControl)ctlParent;
		}

		public override int RePositionByLeft(int iStart)
		{
			ReportWriterTableControlPropertyObject prop=(ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject;
			
			if(iStart<0)iStart=0;
			int right=0;
			int left=iStart;
			for(int i=0;i<prop.Columns;i++)
			{
				foreach(ReportWriterTableRow row in table.Rows)
				{
					// The first column always sits at Left 6. Each later column starts iStart
					// pixels after the right edge of the previous column, taken from the last row.
					// Example: with iStart 1 and widths 80 and 50, the lefts are 6 and 87, and the
					// method returns 138.
					if(i==0)
						row.Cells[i].Left=6;
					else
						row.Cells[i].Left=left;
					right=row.Cells[i].Right;
				}
				left=right+iStart;
			}
			return left;
			
		}

		public override int ReSizeWidth(int iStart)
		{
			if(iStart<0)iStart=0;
			int width=iStart;
			ReportWriterTableControlPropertyObject prop=(ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject;
			int left=6;
			for(int i=0;i<prop.Columns;i++)
			{
				int curMaxWidth=0;
				// Every cell in a column is widened to match the widest cell in that column.
				// Example: widths 80 and 50 with iStart 1 give a table width of 6+81+51+6 = 144.
				foreach(ReportWriterTableRow row in table.Rows)
					if(row.Cells[i].Width>curMaxWidth)
						curMaxWidth=row.Cells[i].Width;
				foreach(ReportWriterTableRow row in table.Rows)
					row.Cells[i].Width=curMaxWidth;
				left=left+curMaxWidth+width;
			}
			table.Width=left+6;
			return table.Width;
		}

		public override int RePositionByTop(int iStart)
		{
			if(iStart<0)iStart=0;
			int iBottom=iStart;
			int topOffSet=6;
			foreach(ReportWriterTableRow row in table.Rows)
			{
				row.RePositionByTop(topOffSet);
				topOffSet=topOffSet+row.Height+iStart;
			}
			return topOffSet;
		}

		public override int ReSizeHeight(int iStart)
		{
			if(iStart<0)iStart=0;
			int iTotalHeight=iStart;
			int topOffSet=6;
			foreach(ReportWriterTableRow row in table.Rows)
			{
				// Each row is resized to its GetRowHeight value. The table height is then 6, plus
				// each row's height and iStart, plus 6.
				row.ResizeHeight(row.GetRowHeight());
				topOffSet=topOffSet+row.Height+iStart;
			}
			table.Height=topOffSet+6;
			return table.Height;
		}

	}
}
