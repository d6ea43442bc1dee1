using System.Collections;
using System.Windows.Forms;
using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// ReportWriterTableControlSizingController 的摘要描述。
	/// </summary>
	public class ReportWriterTableControlSizingController : DragDropSizingController
	{
		public ReportWriterTableControlSizingController(Control control) : base(control)
		{
			// All eight sizing handles are disabled, so the table cannot be resized by dragging.
			ArrayList arrHandle = new ArrayList(this.Handles);

			((Control)arrHandle[0]).Enabled = false;
			((Control)arrHandle[1]).Enabled = false;
			((Control)arrHandle[2]).Enabled = false;
			((Control)arrHandle[3]).Enabled = false;
			((Control)arrHandle[4]).Enabled = false;
			((Control)arrHandle[5]).Enabled = false;
			((Control)arrHandle[6]).Enabled = false;
			((Control)arrHandle[7]).Enabled = false;
		}
		//It's need to fix the top of table to 6, that is the default from toolbox,
		//in order to show the nice view after drop off.
		public override void MovePosition(int iL, int iT)
		{
			// The top position is forced to 6 whatever iT is passed, so the table can only move
			// horizontally.
			iT = 6;
			base.MovePosition (iL, iT);
		}
	}
}
