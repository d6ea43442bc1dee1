/*
 * Exposes a free-style report element's style and template data to the designer. GetStyle builds
 * the element's inline style from its font, block style, size and position. GetTemplateProperty
 * and SetTemplateProperty move the element's tag text into and out of the saved template. Of the
 * properties below, only SchemaPath is shown in the property grid, and the two color properties
 * read and write the owning control's colors rather than a field of this object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements
{
	/// <summary>
	/// Summary description for ReportWriterFreeStyleElementPropertyObject.
	/// </summary>
	public class ReportWriterFreeStyleElementPropertyObject : ReportWriterSectionPropertyObject
	{
		public ReportWriterFreeStyleElementPropertyObject(Control ctlParent)
			:base(ctlParent)
		{
		}

		public override string GetStyle()
		{
			return base.GetStyle(GetFont(),this.GetBlockStyle(),GetSize(),GetPosition());
		}

		public override ReportWriterControlProperty GetTemplateProperty()
		{
			// The base call fills in the shared section data first, and the free-style part is
			// then attached to that same object. ParentControl must be a
			// ReportWriterFreeStyleElement, or the cast throws.
			ReportWriterControlProperty property=base.GetTemplateProperty();
			property.ReportWriterFreeStyleElementProperty=new ReportWriterFreeStyleElementProperty();
			property.ReportWriterFreeStyleElementProperty.ElementText = ((ReportWriterFreeStyleElement)this.ParentControl).ElementStartTag.Text ;
			return property;
		}

		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			// The saved text is written to both the start tag and the end tag, so after loading
			// the two tags show the same text. property.ReportWriterFreeStyleElementProperty must
			// be non-null here.
			base.SetTemplateProperty (property);
			((ReportWriterFreeStyleElement)this.ParentControl).ElementStartTag.Text=property.ReportWriterFreeStyleElementProperty.ElementText ;
			((ReportWriterFreeStyleElement)this.ParentControl).ElementEndTag.Text=property.ReportWriterFreeStyleElementProperty.ElementText ;
		}
		#region Property

			#region Font properties

			/// <summary>
			/// Browsable(false) keeps these font settings out of the property grid, but code can
			/// still read and set them.
			/// </summary>
			[TypeConverter(typeof(FontNameEditor)),
			Category("Font Style")]
			[Browsable(false)]
			public string FontName
			{
				get{return strFontName;}
				set {strFontName=value;}
			}
			[Category("Font Style")]
			[Browsable(false)]
			public float FontSize
			{
				get{return this.fFontSize;}
				set{this.fFontSize=value;}
			}
			[Browsable(false),
			Category("Font Style")]
			public System.Drawing.Color FontColor
			{
				// The color is stored on the owning control, so setting FontColor changes that
				// control's ForeColor directly.
				get{return this.ctlParent.ForeColor;}
				set{this.ctlParent.ForeColor=value;}
			}
			[Browsable(false),
			Category("Font Style")]
			public bool Bold
			{
				get{return this.bBold;}
				set{this.bBold=value;}
			}
			[Browsable(false),
			Category("Font Style")]
			public bool Italic
			{
				get{return this.bItalic;}
				set{this.bItalic=value;}
			}
			[Browsable(false),
			Category("Font Style")]
			public bool Underline
			{
				get{return this.bUnderline;}
				set{this.bUnderline=value;}
			}
			#endregion

			#region BlockStyle

			[Category("Block Style"),
			Browsable(false)]
			public System.Drawing.Color BackGroundColor
			{
				get{return this.ctlParent.BackColor;}
				set{this.ctlParent.BackColor=value;}
			}

			#endregion

			#region Size
			[Category("Size"),
			Browsable(false)]
			public new int Width
			{
				// The new keyword re-declares the base size under the Size category and leaves
				// what is stored unchanged.
				get{return base.Width;}
				set{base.Width=value;}
			}
			[Browsable(false),
			Category("Size")]
			public new int Height
			{
				get{return base.Height;}
				set{base.Height=value;}
			}
			/// <summary>
			/// SchemaPath is shown in the grid under Description and is read-only there, but code
			/// can still set it.
			/// </summary>
			[Category("Description"),
			ReadOnly(true),
			Browsable(true)]
			public string SchemaPath
			{
				get{return this.strSchemaPath;}
				set{this.strSchemaPath=value;}
			}

			#endregion

			#endregion
	}
}
