/*
 * Re-lays out a table only when layout is enabled, treating a zero Border as a 1-pixel gap to
 * match the outline OnPaint draws. Widths are settled before left positions, and heights before
 * top positions, because the positions are computed from the cell and row sizes. Refresh then
 * repaints the borders around the new layout.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for ReportWriterTableControlFunctionController.
	/// </summary>
	public class ReportWriterTableControlFunctionController : ReportWriterFunctionControllerBase
	{
		public ReportWriterTableControlFunctionController(IDragDropControl control)
			:base(control)
		{
		}
		public override void ReConfigure()
		{
			if(this.bLayout)
			{
				ReportWriterTableControlPropertyObject prop=(ReportWriterTableControlPropertyObject)((ReportWriterTableControl)Control).ReportWriterPropertyObject;
				int iBorder=prop.Border;
				if(prop.Border==0)
					iBorder=1;
				this.ReportWriterAdapterBase.ReSizeWidth(iBorder);
				this.ReportWriterAdapterBase.RePositionByLeft(iBorder);
				this.ReportWriterAdapterBase.ReSizeHeight(iBorder);
				this.ReportWriterAdapterBase.RePositionByTop(iBorder);
				((System.Windows.Forms.Control)Control).Refresh();
			}
		}

	}
}
