/*
 * Layout adapter for a table cell. Its resize overrides do nothing and return 0, and
 * RemoveUnWantedControl leaves the children as they are. Cell widths and positions are instead set
 * from outside by the table's adapter.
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
	/// Summary description for ReportWriterTableCellAdapter.
	/// </summary>
	public class ReportWriterTableCellAdapter : ReportWriterSectionAdapter
	{
		public ReportWriterTableCellAdapter(IDragDropControl ctlParent)
			:base(ctlParent)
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
