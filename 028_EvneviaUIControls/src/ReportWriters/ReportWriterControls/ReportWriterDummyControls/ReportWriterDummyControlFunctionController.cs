/*
 * Replaces the base layout pass with one suited to the grid. While bLayout is true, it sizes
 * widths, places lefts, sizes heights and places tops, using the border width as the gap, then
 * repaints. It does nothing between Suspend and Resume.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	public class ReportWriterDummyControlFunctionController : ReportWriterFunctionControllerBase
	{
		public ReportWriterDummyControlFunctionController(IDragDropControl control):base (control)
		{
		}

		public override void ReConfigure()
		{
			
			// The order matters: RePositionByLeft reads cell right edges set by ReSizeWidth, and
			// RePositionByTop reads row heights set by ReSizeHeight.
			if(bLayout)
			{
				ReportWriterDummyControlPropertyObject propertyObject = (ReportWriterDummyControlPropertyObject)((ReportWriterDummyControl)Control).ReportWriterPropertyObject;
				//resize width with border
				this.ReportWriterAdapterBase.ReSizeWidth(propertyObject.Border);
				//set left with border
				this.ReportWriterAdapterBase.RePositionByLeft(propertyObject.Border);
				//resize height with border
				this.ReportWriterAdapterBase.ReSizeHeight(propertyObject.Border);
				//set top with border
				this.ReportWriterAdapterBase.RePositionByTop(propertyObject.Border);
				Control.Refresh();
			}
		}
	}
}
