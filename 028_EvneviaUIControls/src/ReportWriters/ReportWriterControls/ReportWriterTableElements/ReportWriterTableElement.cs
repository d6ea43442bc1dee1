/*
 * Defines a free-style element that differs from its base only in that its property object reports
 * the type "Table Repeat Element", set in the constructor.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
 
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableElements
{
	/// <summary>
	/// ReportWriterTableElement 的摘要描述。
	/// </summary>
	public class ReportWriterTableElement : ReportWriterFreeStyleElement
	{
		public ReportWriterTableElement()
		{
			this.ReportWriterPropertyObject.Type = "Table Repeat Element";
		}
	}
}
