/*
 * Disables all eight directional resize handles, so the table's size comes only from its grid
 * layout. Every move keeps the top at 6, so only horizontal moves take effect.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	public class ReportWriterDummyControlSizingController : Evnevia.UI.Controls.DragDropControl.DragDropSizingController
	{
		public ReportWriterDummyControlSizingController(Control control) : base(control)
		{
			Handles[ORIENTATION_EAST].Enabled=false;
			Handles[ORIENTATION_NORTH_EAST].Enabled=false;
			Handles[ORIENTATION_SOUTH_EAST].Enabled=false;
			Handles[ORIENTATION_NORTH].Enabled=false;
			Handles[ORIENTATION_NORTH_WEST].Enabled=false;
			Handles[ORIENTATION_WEST].Enabled=false;
			Handles[ORIENTATION_SOUTH_WEST].Enabled=false;
			Handles[ORIENTATION_SOUTH].Enabled=false;
		}

		public override void MovePosition(int iL, int iT)
		{
			// Any requested top is replaced by 6. For example, a move to (40, 90) is passed on as
			// (40, 6).
			iT=6;
			base.MovePosition (iL, iT);
		}
	}
}
