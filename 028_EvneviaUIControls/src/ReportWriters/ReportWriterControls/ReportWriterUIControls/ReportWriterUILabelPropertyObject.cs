/*
 * Describes a label's style, alignment and text for the designer and for output. GetStyle builds
 * the inline CSS, TextAlignment drives the label's own alignment, and GetConvertText escapes the
 * text for XML and XSL. The template methods save the text and the alignment name and restore them
 * through the same setters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// ReportWriterUILabelPropertyObject 的摘要描述。
	/// </summary>
	public class ReportWriterUILabelPropertyObject : ReportWriterUIControlPropertyObject
	{
		private Label label = null;
		private System.Windows.Forms.HorizontalAlignment align = System.Windows.Forms.HorizontalAlignment.Left;
	
		public ReportWriterUILabelPropertyObject(Control ctlParent) : base(ctlParent)
		{
			// ctlParent must be a Label, or this cast throws.
			label = (Label)ctlParent;
		}

		public override string GetStyle()
		{
			// The alignment comes from the stored enum name in lower case, e.g. Center gives
			// "TEXT-ALIGN: center".
			return this.GetStyle("DISPLAY: inline; OVERFLOW: hidden; overflow-x:auto;overflow-y:auto;",
								 this.GetFont(),
								 this.GetBlockStyle(),
								 this.GetSize(),
								 this.GetPosition(),
								 "TEXT-ALIGN: "+align.ToString().ToLower());
		}

		[CategoryAttribute("Alignment")]
		public System.Windows.Forms.HorizontalAlignment TextAlignment
		{
			get{return align;}
			set
			{
				align = value;
				// Each of the three HorizontalAlignment values maps to a top-row ContentAlignment,
				// so a label set here always aligns its text to the top.
				if(align == HorizontalAlignment.Left)
					label.TextAlign = ContentAlignment.TopLeft;
				else if(align == HorizontalAlignment.Center)
					label.TextAlign = ContentAlignment.TopCenter;
				else if(align == HorizontalAlignment.Right)
					label.TextAlign = ContentAlignment.TopRight;
			}
		}

		[CategoryAttribute("Description")]
		[BrowsableAttribute(false)]
		public string Text
		{
			get{ return this.ctlParent.Text.Replace( "&&", "&");}
			set
			{
				this.ctlParent.Text = value.Replace( "&", "&&");
			}
		}

		public string GetConvertText()
		{
			string strText = this.Text;
			//convert non-well-format character (for XML and XSL) 
			strText = strText.Replace("&", "&amp;");
			strText = strText.Replace("<", "&lt;");
			strText = strText.Replace(">", "&gt;");
			return strText;
		}

		public override ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty property = base.GetTemplateProperty();

			property.ReportWriterUILabelProperty = new ReportWriterUILabelProperty();
			property.ReportWriterUILabelProperty.Text = this.Text;
			property.ReportWriterUILabelProperty.TextAlignment = this.TextAlignment.ToString();

			return property;
		}

		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			base.SetTemplateProperty (property);
			this.Text = property.ReportWriterUILabelProperty.Text;
			// Parsing ignores case, and an unknown name throws ArgumentException; the setter also
			// updates the label's TextAlign.
			this.TextAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), property.ReportWriterUILabelProperty.TextAlignment, true);
		}
	}
}
