/*
 * Exposes the label's Text in the property grid, where the base property object hides it. Reading
 * removes the doubled ampersands the label keeps and writing doubles them, so "A&B" is stored as
 * "A&&B".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// ReportWriterUIEditableLabelPropertyObject 的摘要描述。
	/// </summary>
	public class ReportWriterUIEditableLabelPropertyObject : ReportWriterUILabelPropertyObject
	{
		public ReportWriterUIEditableLabelPropertyObject(Control ctlParent) : base(ctlParent)
		{
		}

		[CategoryAttribute("Description")]
		[BrowsableAttribute(true)]
		public string Text
		{
			get{ return this.ctlParent.Text.Replace( "&&", "&");}
			set
			{
				this.ctlParent.Text = value.Replace( "&", "&&");
			}
		}
	}
}
