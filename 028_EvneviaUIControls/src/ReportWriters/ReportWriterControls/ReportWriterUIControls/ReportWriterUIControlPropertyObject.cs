/*
 * Adds nothing to ReportWriterPropertyObject and serves as the common base type for UI controls'
 * property objects, such as the label's.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// ReportWriterUIControlPropertyObject 的摘要描述。
	/// </summary>
	public class ReportWriterUIControlPropertyObject : ReportWriterPropertyObject
	{
		public ReportWriterUIControlPropertyObject(Control ctlParent) : base(ctlParent)
		{
		}
	}
}
