/*
 * Adapter for dummy cells that opts out of section layout: it never removes its empty parent, and
 * it reports 0 for height and width resizes.
 */
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	using System.Windows.Forms;

	public class ReportWriterDummyCellAdapter : ReportWriterSectionAdapter
	{
		public ReportWriterDummyCellAdapter(Evnevia.UI.Controls.DragDropControl.IDragDropControl ctlParent) : base(ctlParent)
		{
		}

		public override void RemoveUnWantedControl()
		{
		}


		public override int ReSizeHeight(int iStart)
		{
			return 0;
		}

		public override int ReSizeWidth(int iStart)
		{
			return 0;
		}


	}
}
