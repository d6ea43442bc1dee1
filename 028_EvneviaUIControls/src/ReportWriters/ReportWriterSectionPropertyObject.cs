/*
 * Property object for a report section. Its style carries font, background and width, but no
 * height. The constructor requires a ReportWriterSection.
 */
namespace Evnevia.UI.Controls.ReportWriters
{
	using System.Windows.Forms;

	public class ReportWriterSectionPropertyObject : ReportWriterPropertyObject
	{
		private ReportWriterSection section = null;
		public ReportWriterSectionPropertyObject(Control ctlParent): base(ctlParent)
		{
			section = (ReportWriterSection)ctlParent;
		}

		public override string GetStyle()
		{
			return this.GetStyle(new string[]{this.GetFont(), 
												 this.GetBlockStyle(), 
												 this.GetSize()});
		}

		/// <summary>
		/// For example, a width of 600 gives " WIDTH: 600px;".
		/// </summary>
		public override string GetSize()
		{
			string sTmp = string.Empty;
			sTmp = sTmp + " WIDTH: " + this.Width.ToString() + "px;";
	
			return sTmp;		
		}
	}
}
