/*
 * Specializes the element for data fields: the content is a Label showing "(Content)" plus a
 * hidden PictureBox of the same size, and the property object's Type decides which one is visible.
 * RenderXsl turns the element's SchemaPath into an XSL fragment, either an xsl:value-of in a
 * styled div for a label or an img whose src is built with an XPath concat.
 * ReportWriterElementPropertyObject shows the content control's font and colours in a property
 * grid, keeping its font fields and the control's Font in step both ways.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Xml.XPath; 
using System.Xml.Xsl; 

using Common.StringHelper;

using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using System.Reflection;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements
{
	/// <summary>
	/// Summary description for ReportWriterElementLabel.
	/// </summary>
	public class ReportWriterElementLabel:ReportWriterElement
	{

		/// <summary>
		/// Shown in place of the label when Type is not "Label Element".
		/// </summary>
		private PictureBox picture = null;

		/// <summary>
		/// When this body runs, the base constructor has already called the CreateContentControl
		/// override and built the base property object; this replaces that object with a
		/// label-specific one and listens for its changes.
		/// </summary>
		public ReportWriterElementLabel(string strElement): base(strElement)
		{
			
			this.ReportWriterPropertyObject = new ReportWriterElementLabelPropertyObject(this);
			this.ReportWriterPropertyObject.Type = "Label Element";
			this.ReportWriterPropertyObject.PropertyObjectValueChanged+=new PropertyObjectValueChangedEventHandler(ReportWriterPropertyObject_PropertyObjectValueChanged);
		
		}

		/// <summary>
		/// Creates the label and picture and adds them to the panel before calling the base, which
		/// needs ControlContent to size the panel. The label is sized to its measured text plus one
		/// pixel of width, and the picture copies its location and size.
		/// </summary>
		public override Control CreateContentControl()
		{
			ControlContent = new Label();
			this.Controls.Add(ControlContent);
			this.ControlContent.Text = "(Content)";
			this.ControlContent.Font = new Font(this.ControlContent.Font.FontFamily, 10.0f);
			SizeF size = CreateGraphics().MeasureString(this.ControlContent.Text, this.ControlContent.Font);
			this.ControlContent.Height = size.ToSize().Height ;
			this.ControlContent.Width = size.ToSize().Width  + 1;

			this.picture = new PictureBox();
			this.Controls.Add(this.picture);
			this.picture.Location = this.ControlContent.Location ;
			this.picture.Size = this.ControlContent.Size ;
			this.picture.SizeMode = PictureBoxSizeMode.StretchImage ;

			// The picture shows an icon embedded in this assembly under this manifest name,
			// stretched to the label's size; it starts hidden so the label shows.
			Stream pictureStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons.Image.ico");			
			Icon pictureIcon = new Icon(pictureStream);
			this.picture.Image = pictureIcon.ToBitmap();
			
			this.picture.Visible = false;

			this.picture.VisibleChanged +=new EventHandler(picture_VisibleChanged);
			this.picture.MouseDown+=new MouseEventHandler(picture_MouseDown);
			this.picture.MouseUp+=new MouseEventHandler(picture_MouseUp);
			
			this.ControlContent.SizeChanged +=new EventHandler(ControlContent_SizeChanged);
			this.ControlContent.BackColorChanged +=new EventHandler(ControlContent_BackColorChanged);
			this.ControlContent.ForeColorChanged +=new EventHandler(ControlContent_ForeColorChanged);
			return base.CreateContentControl() ;

		}

		/// <summary>
		/// A change of Type to "Label Element" shows the label and hides the picture; any other
		/// change, including Type set to another value, shows the picture and hides the label.
		/// </summary>
		private void ReportWriterPropertyObject_PropertyObjectValueChanged(string strProperty, object value)
		{
			if (strProperty == "Type"&&this.ReportWriterPropertyObject.Type == "Label Element")
			{
				this.ControlContent.Visible = true ;
				this.picture.Visible = false ;
				return ;
			}
			
			this.picture.Visible = true ;
			this.ControlContent.Visible = false ;
		}
	
		/// <summary>
		/// Each time the picture shows or hides, it takes the label's current size and location
		/// again so it covers the same spot.
		/// </summary>
		private void picture_VisibleChanged(object sender, EventArgs arg)
		{
			this.picture.Size = ControlContent.Size;
			this.picture.Location = this.ControlContent.Location  ;
		}

		private void picture_MouseDown(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks==1) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.picture.Left, e.Y+this.picture.Top, e.Delta);  
				this.OnMouseDown(mouseArg);  		
			}
		}
		
		private void picture_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks ==1 ) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.picture.Left, e.Y+this.picture.Top, e.Delta);  
				this.OnMouseUp(mouseArg);  		
			}
		}

		/// <summary>
		/// Only the location is copied here; the picture's size follows the label at its next
		/// visibility change.
		/// </summary>
		private void ControlContent_SizeChanged(object sender, EventArgs arg)
		{
			this.picture.Location = this.ControlContent.Location ;
		}

		/// <summary>
		/// Copies the colour to the picture and to the element panel, so the whole element shows
		/// the content's background.
		/// </summary>
		private void ControlContent_BackColorChanged(object sender, EventArgs arg)
		{
			this.picture.BackColor = this.ControlContent.BackColor ;
			this.ControlContent.Parent.BackColor = this.ControlContent.BackColor;
		}
		private void ControlContent_ForeColorChanged(object sender, EventArgs arg)
		{
			this.ControlContent.Parent.ForeColor = this.ControlContent.ForeColor ;
		}


		/// <summary>
		/// Builds the XPath from SchemaPath. Inside a repeat, the part up to and including
		/// strRepeat plus one separator is cut off. For example, "a/rows/row/name" with strRepeat
		/// "a/rows/row" becomes "name". A path equal to strRepeat becomes ".".
		/// </summary>
		public override string RenderXsl(bool bRepeat, string strRepeat, string strN1)
		{
			
			string strPath = this.ReportWriterPropertyObject.SchemaPath ;
			// Cutting happens only with bRepeat set, a non-empty strRepeat and strRepeat found in
			// the path; otherwise the whole path is used.
			if (bRepeat&&strRepeat!=string.Empty)
			{
				int i = strPath.IndexOf(strRepeat);
				if (i>-1)
				{
					strPath = strPath.Length > i+strRepeat.Length ? strPath.Substring(i+strRepeat.Length+1) : ".";
				}
			}

			string strXSL="";
			string strPath1 = "" ;
			
			int j = 0 ;
			// Each path step gets the strN1 prefix ("/n1:", which brings the "/"), and the steps
			// are concatenated. Inside a repeat, a single "." is put before the first step.
			if (strN1!=string.Empty && strPath!=".")
			{
				// With strN1 "/n1:", the path "name" inside a repeat becomes "./n1:name", and
				// "a/b" outside a repeat becomes "/n1:a/n1:b". An empty strN1 or a "." path passes
				// through unchanged.
				foreach (string strName in strPath.Split('/'))
				{				
					if (bRepeat&&j==0)
						strPath1+=".";

					strPath1+=strN1+strName;
					j++;
				}
			}
			else
				strPath1 = strPath ;

			ReportWriterElementLabelPropertyObject myProperty = (ReportWriterElementLabelPropertyObject) this.ReportWriterPropertyObject;

			if (this.ReportWriterPropertyObject.Type == "Label Element")
			{
				
				if (this.ReportWriterPropertyObject.GetType() == typeof(ReportWriterElementLabelPropertyObject))
				{		
					// A non-empty FunctionText is used as the select expression as typed, and the
					// schema path is then ignored.
					if (!CheckNullEmptyString.IsNullEmptyString(myProperty.FunctionText))
					{
						strXSL = "<div "+this.ReportWriterPropertyObject.GetStyle()+"><xsl:value-of select=\""+myProperty.FunctionText+"\" /></div>";		
					}
					else
					{
						strXSL = "<div "+this.ReportWriterPropertyObject.GetStyle()+"><xsl:value-of select='"+strPath1+"' /></div>";
					}
				}

			}
			else if (this.ReportWriterPropertyObject.Type == "Image Element")
			{
				// The src is an attribute value template: with ImageFolder "img" it reads
				// {concat('img\', path)}, and with an empty folder the first argument is ''.
				strXSL = "<img "+this.ReportWriterPropertyObject.GetStyle()
					+" src=\"{concat('"+myProperty.ImageFolder+(myProperty.ImageFolder==""?"":@"\")+"', "+strPath1+")}\" />";			
			}

			// Any Type other than the two handled leaves the result empty.
			return strXSL;
		}


	}

	#region class ReportWriterElementPropertyObject
	/// <summary>
	/// Property-grid view of an element's content control. Font settings live in fields that are
	/// pushed into a new Font on every change, while the colours are read and written straight on
	/// the control.
	/// </summary>
	public class ReportWriterElementPropertyObject : ReportWriterPropertyObject
	{

		protected Control contentControl = null ;
		
		public ReportWriterElementPropertyObject(Control ctlParent):base(ctlParent)
		{

			// Requires the element's ControlContent to exist already; the fields load from its
			// current font, and later font changes on the control reload them.
			this.contentControl = ((ReportWriterElement)ctlParent).ControlContent  ;
			this.SetFontProperty();
			this.contentControl.FontChanged +=new EventHandler(contentControl_FontChanged);
			
		}
	
		/// <summary>
		/// Joins the base's font, block, size and position parts into one style string through the
		/// base GetStyle overload.
		/// </summary>
		public override string GetStyle()
		{
			return base.GetStyle(GetFont(),GetBlockStyle(),GetSize(),GetPosition()); 
		}

		#region Font style
		[CategoryAttribute("Font Style")]
		[TypeConverter(typeof(FontNameEditor))]
		[Browsable(true)]
		public string FontName
		{
			get{	return this.strFontName ;}
			set
			{	this.strFontName = value ;
				this.SetFontPropertyToControl() ;
			}
		}

		[Browsable(true)]
		[CategoryAttribute("Font Style")]
		public float FontSize
		{
			get{	return this.fFontSize ;}
			set
			{	this.fFontSize = value ;
				this.SetFontPropertyToControl() ;
			}
		}
		
		[Browsable(true)]
		[CategoryAttribute("Font Style")]
		public System.Drawing.Color FontColor
		{
			get{	return this.contentControl.ForeColor ;}
			set {this.contentControl.ForeColor = value ;}
		}
		
		[CategoryAttribute("Font Style")]
		[Browsable(true)]
		public bool Bold
		{
			get{	return this.bBold ;}
			set
			{	this.bBold = value ;
				this.SetFontPropertyToControl() ;
			}
		}

		[CategoryAttribute("Font Style")]
		[Browsable(true)]
		public bool Italic
		{
			get{	return this.bItalic ;}
			set
			{	this.bItalic = value ;
				this.SetFontPropertyToControl() ;
			}
		}

		[CategoryAttribute("Font Style")]
		[Browsable(true)]
		public bool Underline
		{
			get{	return this.bUnderline ;}
			set
			{	this.bUnderline = value ;
				this.SetFontPropertyToControl() ;
			}
		}

		private void contentControl_FontChanged(object sender, EventArgs e)
		{		
			this.SetFontProperty();
		}

		/// <summary>
		/// Copies name, size and the three style flags from the control's font into the fields;
		/// without a content control the fields keep their earlier values.
		/// </summary>
		public override void SetFontProperty()
		{
			if (this.contentControl!=null)
			{
				this.strFontName = this.contentControl.Font.Name;
				this.fFontSize = this.contentControl.Font.Size ;
				this.bBold = this.contentControl.Font.Bold ;
				this.bItalic = this.contentControl.Font.Italic ;
				this.bUnderline = this.contentControl.Font.Underline ;
			}
			
		}

		/// <summary>
		/// Builds a new Font from the fields, combining the flags, so Bold with Underline gives
		/// Bold | Underline. Setting it raises FontChanged on the control, which reloads the fields
		/// from the new font.
		/// </summary>
		public override void SetFontPropertyToControl()
		{
			FontStyle style = FontStyle.Regular;
			if (this.bBold) style = FontStyle.Bold;
			if (this.bItalic) style = style | FontStyle.Italic ;
			if (this.bUnderline) style = style | FontStyle.Underline ;
			Font font = new Font(FontName,FontSize,style);
			
			this.contentControl.Font = font ;

		}

		#endregion

		#region Block Style

		[CategoryAttribute("Block Style")]
		[Browsable(true)]
		public System.Drawing.Color BackGroundColor
		{

			get
			{
				return this.contentControl.BackColor;
			}
			set
			{
				this.contentControl.BackColor = value ;
			}
		}
		
		#endregion

		#region Description
		/// <summary>
		/// Shown read-only in the property grid, though code can still assign it.
		/// </summary>
		[Browsable(true)]
		[CategoryAttribute("Description")]
		[ReadOnly(true)]
		public string SchemaPath
		{
			get{return this.strSchemaPath;}
			set{this.strSchemaPath  = value;}

		}
		#endregion
	}
	#endregion
}
