/*
 * Palette button captioned Table whose pass object is a new table control built by
 * ReportWriterControlFactory.GetTable on each request.
 */
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons
{
	/// <summary>
	/// Summary description for ReportWriterTableSelectButton.
	/// </summary>
	public class ReportWriterTableSelectButton:ReportWriterSelectButton
	{
		public ReportWriterTableSelectButton()
		{
			this.Image = GetImage("Table.ico");
			this.Text = "Table";
		}

		public override object GetPassObject()
		{
			return ReportWriterControlFactory.GetTable();
		}
	}
}
