/*
 * Wraps a report control for a property grid. It exposes font, colours, size, position and
 * description, which read from or write through to the control. It builds inline CSS style strings
 * for HTML output and copies values to and from a ReportWriterControlProperty template. The font
 * values are cached copies of the control's Font and are refreshed on FontChanged. Setting any one
 * of them builds a new Font and assigns it back, and SetTemplateProperty pauses that rebuild so
 * the font is created once per load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters
{
	public class ReportWriterPropertyObject : PropertyObject
	{
		protected Control ctlParent = null;
		/// <summary>
		/// Control to the left that GetPosition measures from. When set, it must implement
		/// IReportWriter.
		/// </summary>
		protected Control ctlRef = null;
		/// <summary>
		/// LEFT value last written by GetPosition; the next control to the right reads it through
		/// its RefControl.
		/// </summary>
		protected int iLastLeft = 0;

		protected string strType = string.Empty;

		#region Font
		protected string strFontName = string.Empty;
		protected float fFontSize = 1;
		protected bool bBold = false;
		protected bool bItalic = false;
		protected bool bUnderline = false;
		#endregion

		#region Description
		protected string strSchemaPath = string.Empty;
		protected string strContent = string.Empty;
		#endregion


		/// <summary>
		/// When false, SetFontPropertyToControl does nothing. It is cleared only while
		/// SetTemplateProperty assigns the font values.
		/// </summary>
		private bool bSetFont = true;
		/// <summary>
		/// Caches the control's current font before subscribing, so the cached values are valid
		/// straight after construction.
		/// </summary>
		public ReportWriterPropertyObject(Control ctlParent)
		{
			this.ctlParent = ctlParent;			
			this.SetFontProperty();
			this.ctlParent.FontChanged += new EventHandler(ctlParent_FontChanged);
		}


		public virtual string GetStyle()
		{
			return "";
		}

		public virtual int GetiBorder()
		{
			return 0;
		}

		/// <summary>
		/// Joins the fragments as they are, inside style='...', with no separators, so each
		/// fragment must carry its own spaces and semicolons. For example, {" WIDTH: 5px;"} gives
		/// "style=' WIDTH: 5px;'", and no fragments give "style=''".
		/// </summary>
		public virtual string GetStyle(params string[] strProperties)
		{
			string strStyle = "style='";
			foreach (string str in strProperties)
				strStyle += str;
			strStyle += "'";
			return strStyle;
		}

		/// <summary>
		/// The invariant culture keeps a dot as the decimal separator, so 8.25 becomes "8.25pt" on
		/// any locale. COLOR is left out for Transparent.
		/// </summary>
		public virtual string GetFont()
		{
			string sTmp = string.Empty;
			sTmp = " FONT-FAMILY: " + this.FontName + ";";
			sTmp = sTmp + " FONT-SIZE: " + this.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt;";
			if (this.FontColor != Color.Transparent)
				sTmp = sTmp + " COLOR: " + ConvertColor(this.FontColor) + ";";
			if (this.Bold) sTmp += " FONT-WEIGHT: bold;";
			if (this.Italic) sTmp += " FONT-STYLE: italic;";
			if (this.Underline) sTmp += " TEXT-DECORATION: underline;";
			return sTmp;
		}

		/// <summary>
		/// Without RefControl, LEFT is the control's own Left. With it, LEFT is Left minus the
		/// reference's Right plus the reference's LastLeft. For example, Left 150, reference Right
		/// 100 and reference LastLeft 10 give 60. Because each result is stored for the next
		/// control, calls must run from left to right.
		/// </summary>
		public virtual string GetPosition()
		{			
			string sTmp = string.Empty;
			sTmp = " FLOAT: left; POSITION: relative;";

			int iTmpLeft = this.Left;

			if (ctlRef != null)
				iTmpLeft = this.Left - this.ctlRef.Right + ((IReportWriter)ctlRef).ReportWriterPropertyObject.LastLeft;

			sTmp = sTmp + " LEFT: " + iTmpLeft.ToString() + "px;";

			this.iLastLeft = iTmpLeft;

			return sTmp;
		}

		/// <summary>
		/// Returns an empty string for a Transparent background.
		/// </summary>
		public virtual string GetBlockStyle()
		{
			string sTmp = string.Empty;
			if (this.BackGroundColor != Color.Transparent)
				sTmp =" BACKGROUND-COLOR: " + ConvertColor(this.BackGroundColor) + ";";
			return sTmp;
		}

		public virtual string GetSize()
		{
			string sTmp = string.Empty;
			sTmp = sTmp + " WIDTH: " + this.Width.ToString() + "px;";
			sTmp = sTmp + " HEIGHT: " + this.Height.ToString() + "px;";
	
			return sTmp;		
		}

		/// <summary>
		/// ColorTranslator.ToHtml returns a name for known colours and a #RRGGBB code for others.
		/// </summary>
		public string ConvertColor(Color color)
		{
			return System.Drawing.ColorTranslator.ToHtml(color);
		}
	
		#region properties
		#region Font category
		[Browsable(true)]
		
		[Category("Font Style")]
		[TypeConverter(typeof(FontNameEditor))]
		public string FontName{
			get{return strFontName;}
			set
			{
				strFontName = value;
				this.SetFontPropertyToControl();
			}
		}
		[Category("Font Style")]
		[Browsable(true)]
		public float FontSize
		{
			get{return fFontSize;}
			set
			{
				fFontSize = value;
				this.SetFontPropertyToControl();
			}
		}
		[Browsable(true)]
		[Category("Font Style")]
		public Color FontColor
		{
			// FontColor and BackGroundColor are not cached; they read and write the control
			// directly.
			get{return this.ctlParent.ForeColor;}
			set{this.ctlParent.ForeColor = value;}
		}
		[Browsable(true)]
		[Category("Font Style")]
		public bool Bold
		{
			get{return bBold;}
			set
			{
				bBold = value;
				SetFontPropertyToControl();
			}
		}
		[Category("Font Style")]
		[Browsable(true)]
		public bool Italic
		{
			get{return bItalic;}
			set
			{
				bItalic = value;
				SetFontPropertyToControl();
			}
		}
		[Browsable(true)]
		[Category("Font Style")]
		public bool Underline
		{
			get{return bUnderline;}
			set
			{
				bUnderline = value;
				SetFontPropertyToControl();
			}
		}



		/// <summary>
		/// Keeps the cached values in step when the control's Font changes elsewhere, including
		/// after SetFontPropertyToControl assigns a new one.
		/// </summary>
		private void ctlParent_FontChanged(object sender, EventArgs e)
		{
			this.SetFontProperty();
		}


		
		public virtual void SetFontProperty()
		{
			this.strFontName = this.ctlParent.Font.Name;
			this.fFontSize = this.ctlParent.Font.Size;
			this.bBold = this.ctlParent.Font.Bold;
			this.bItalic = this.ctlParent.Font.Italic;
			this.bUnderline = this.ctlParent.Font.Underline;
		}
		
		
		/// <summary>
		/// Bold replaces Regular, and Italic and Underline are OR-ed in, so Bold with Underline
		/// gives Bold | Underline. The new Font uses the cached name and size.
		/// </summary>
		public virtual void SetFontPropertyToControl()
		{
			if (bSetFont)
			{
				FontStyle style = FontStyle.Regular;
				if (this.bBold) style = FontStyle.Bold;
				if (this.bItalic) style = style | FontStyle.Italic;
				if (this.bUnderline) style = style | FontStyle.Underline;
			
				Font font = new Font(FontName, FontSize, style);
				ctlParent.Font = font;
			}
		}

		#endregion
		#region Block Style
		[Category("Block Style")]
		public Color BackGroundColor
		{
			get{return this.ctlParent.BackColor;}
			set{this.ctlParent.BackColor = value;}
		}
		#endregion
		#region Description

		[Category("Description")]
		[ReadOnly(true)]
		public string Type
		{
			get{return strType;}
			set{strType = value;}
		
		}

		[Category("Description")]
		[Browsable(false)]
		[ReadOnly(true)]
		public string SchemaPath
		{
			get{return strSchemaPath;}
			set{strSchemaPath = value;}
		}
		#endregion
		#region Size
		[Category("Size")]
		public int Width
		{
			get{return this.ctlParent.Width;}
			set
			{
				this.ctlParent.Width = value;
				// The sizing handles are refreshed so they follow the new bounds.
				if (ctlParent is IDragDropUIControl && ((IDragDropUIControl)ctlParent).SizingController != null)
					((IDragDropUIControl)ctlParent).SizingController.SetHandles();
			}
		}
		[Category("Size")]
		public int Height
		{
			get{return this.ctlParent.Height;}
			set
			{

				// Marks an exact ReportWriterSection as explicitly sized, which changes how
				// RePositionByTop resizes it later.
				if(((Control)this.ctlParent).GetType().Equals(typeof(ReportWriterSection))) 
					((ReportWriterSection)this.ParentControl).SetHeightStatus = true;			

				this.ctlParent.Height = value;
				if (ctlParent is IDragDropUIControl && ((IDragDropUIControl)ctlParent).SizingController != null)
					((IDragDropUIControl)ctlParent).SizingController.SetHandles();
			}
		}
		#endregion
		#region Position
		[Category("Position ")]
		public int Left
		{
			get{return this.ctlParent.Left;}
			set
			{
				this.ctlParent.Left = value;
				if (ctlParent is IDragDropUIControl && ((IDragDropUIControl)ctlParent).SizingController != null)
					((IDragDropUIControl)ctlParent).SizingController.SetHandles();
			}
		}
		#endregion


		[Browsable(false)]
		public Control ParentControl
		{
			get{return ctlParent;}
			set{ctlParent = value;}
		}
		[Browsable(false)]
		public Control RefControl
		{
			get{return ctlRef;}
			set{ctlRef = value;}
		}

		[Browsable(false)]
		public int LastLeft
		{
			get{return iLastLeft;}
			set{iLastLeft = value;}
		}

	

		#endregion

		/// <summary>
		/// Colours are stored as HTML strings. Top is read from the control because this type has
		/// no Top property.
		/// </summary>
		public virtual ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty property = new ReportWriterControlProperty();
			property.FontName = FontName;
			property.FontSize = FontSize;
			property.FontColor = System.Drawing.ColorTranslator.ToHtml(FontColor);
			property.Bold = Bold;
			property.Italic = Italic;
			property.Underline = Underline;
			property.BackGroundColor = System.Drawing.ColorTranslator.ToHtml(BackGroundColor);
			property.SchemaPath = SchemaPath;
			property.Width = Width;
			property.Height = Height;
			property.Left = Left;
			property.Top = ctlParent.Top;

			return property;
		}

		/// <summary>
		/// With bSetFont false, the five font setters only store their values, then a single Font
		/// is built. Colours are parsed with FromHtml. Setting Height on a section also sets its
		/// SetHeightStatus.
		/// </summary>
		public virtual void SetTemplateProperty(ReportWriterControlProperty property)
		{
			bSetFont = false;
			FontName = property.FontName;
			FontSize = property.FontSize;
			FontColor = System.Drawing.ColorTranslator.FromHtml(property.FontColor);
			Bold = property.Bold;
			Italic = property.Italic;
			Underline = property.Underline;
			bSetFont = true;
			this.SetFontPropertyToControl();
			BackGroundColor = System.Drawing.ColorTranslator.FromHtml(property.BackGroundColor);
			SchemaPath = property.SchemaPath;
			Width = property.Width;
			Height = property.Height;
			Left = property.Left;
			ctlParent.Top = property.Top;
		}
	}
}
