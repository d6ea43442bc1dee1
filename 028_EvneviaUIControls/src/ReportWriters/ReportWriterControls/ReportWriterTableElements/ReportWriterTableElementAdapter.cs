/*
 * Declares an empty class with only a parameterless constructor and no state or behavior.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableElements
{
	/// <summary>
	/// ReportWriterTableElementAdapter 的摘要描述。
	/// </summary>
	public class ReportWriterTableElementAdapter
	{
		public ReportWriterTableElementAdapter()
		{
		}
	}
}
