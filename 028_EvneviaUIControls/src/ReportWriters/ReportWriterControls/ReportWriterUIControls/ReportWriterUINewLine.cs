/*
 * Provides the line-break item of the report designer: a zero-sized picture box that carries the
 * drag-and-drop plumbing. Its property object hides the font and size settings, and its sizing
 * controller pins the item's vertical position. The constructor wires the property object and the
 * adapter, function, event, sizing and sender controllers to this control, and the rest of the
 * class reads them. GetTemplateControl saves the control and any children held by the adapter as
 * template entries, and the second RenderXsl overload emits the markup for the break.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// Summary description for ReportWriterUINewLine.
	/// </summary>
	public class ReportWriterUINewLine : PictureBox ,IDragDropControl,IDragDropUIControl,IDragDropSender,IReportWriter
	{
		/// <summary>
		/// Created in the constructor and read by GetTemplateControl to save this item's
		/// properties.
		/// </summary>
		private ReportWriterPropertyObject reportWriterPropertyObject=null;
		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			get
			{
				return this.reportWriterPropertyObject;
			}
			set
			{
				this.reportWriterPropertyObject=value;
			}
		}

		public ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl RWC= new ReportWriterControl();
			
			// The template records the runtime type's full name along with the saved properties.
			RWC.Type=this.GetType().ToString();
			RWC.ReportWriterControlProperty = reportWriterPropertyObject.GetTemplateProperty();
			
			// Children are written only when the adapter holds some. Each child must implement
			// IReportWriter, and its own GetTemplateControl is called, so nested children are
			// saved recursively.
			if( adapter.DragDropControls.Controls.Count > 0 )
			{
				RWC.ReportWriterControls = new ReportWriters.RoportWriterTempletes.ReportWriterControls();
				RWC.ReportWriterControls.ReportWriterControlGroup = new ReportWriters.RoportWriterTempletes.ReportWriterControl[adapter.DragDropControls.Controls.Count];
				for( int i = 0 ;  i < adapter.DragDropControls.Controls.Count ; i ++ )
					RWC.ReportWriterControls.ReportWriterControlGroup[i] = ((IReportWriter)adapter.DragDropControls.Controls[i]).GetTemplateControl();
			}

			return RWC;
		}

		#region DragDrop Control Methods
		private Guid guidId=System.Guid.NewGuid();
		private bool bFocus=false;
		private DragDropControlAdapter adapter=null;
		private DragDropFunctionController functionController=null;
		private DragDropEventController eventController=null;
		private DragDropSizingController szController=null;
		private string strCurType=string.Empty;
		private DragDropSenderController senderController=null;

		public ReportWriterUINewLine()
		{
			// The icon is read from an embedded resource, so this name must match the resource
			// path in the assembly.
			System.IO.Stream ms=System.Reflection.Assembly.GetExecutingAssembly().
				GetManifestResourceStream("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons.NewLine.ico");

			Icon ic = new Icon(ms);
			this.Image = (Image)ic.ToBitmap();
			reportWriterPropertyObject=new ReportWriterUINewLinePropertyObject(this);
			reportWriterPropertyObject.Type="New Line";

            // With a zero size the icon set above takes up no room on the design surface.
            this.Size = new Size( 0 , 0 );

			// The new-line item does not accept drops.
			this.AllowDrop=false;
			CurrentType = ReportWriterTreeView.SenderType ;

			// Each controller is handed this control; the sizing controller is the subclass below,
			// which fixes the top position.
			adapter = new DragDropControlAdapter(this);
			functionController = new DragDropFunctionController(this);
			eventController = new DragDropEventController(this);
			szController = new ReportWriterUISizingController(this);
			senderController = new DragDropSenderController(this);

			this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.BorderStyle  = System.Windows.Forms.BorderStyle.None;
		}

		public virtual string RenderXsl(Control ctlRef,bool bRepeat,string strRepeat)
		{
			// This overload renders nothing; the line break comes from the other overload.
			return "";
		}

		public virtual string RenderXsl(bool bRepeat,string strRepeat,string strN1)
		{
			// Emits a call to the stylesheet function ReCalculateTopWithNewBreakLine followed by a
			// Br element.
			return "<xsl:value-of select='wp:ReCalculateTopWithNewBreakLine()'/><Br/>";
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Arrow keys are passed to OnKeyDown and reported as handled, so they reach the
			// control's key handling instead of moving focus to another control.
			switch(keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Down:
				case Keys.Up:
					OnKeyDown(new KeyEventArgs(keyData));
					return true;
				
				default:
					return base.ProcessDialogKey(keyData);
			}
		}

		public void OnDelete(object sender)
		{

		}

		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		/// <summary>
		/// The control itself is the object a drag carries.
		/// </summary>
		public object GetPassObject()
		{
			return this;
		}

		/// <summary>
		/// Each instance gets a new Guid at construction unless the setter replaces it.
		/// </summary>
		public Guid Id
		{
			get{ return this.guidId;}
			set{this.guidId = value;}
		}

		public bool IsFocus
		{
			get{return this.bFocus;}
			set{this.bFocus=value;}
		}

		public DragDropControlAdapter Adapter
		{
			get{return this.adapter;}
			set{this.adapter=value;}
		}

		public DragDropFunctionController FunctionController
		{
			get{return this.functionController;}
			set{this.functionController=value;}
		}

		public DragDropEventController EventController
		{
			get{return this.eventController;}
			set{this.eventController=value;}
		}

		public DragDropSizingController SizingController
		{
			get{return this.szController;}
			set{this.szController=value;}
		}

		public string CurrentType
		{
			get{return this.strCurType;}
			set{this.strCurType=value;}
		}

		/// <summary>
		/// Unlike the other controllers this one is read-only, so it stays the one made in the
		/// constructor.
		/// </summary>
		public DragDropSenderController SenderController
		{
			get{return this.senderController;}
		}
		#endregion // DragDrop Control Methods
	}

	/// <summary>
	/// Property object for the new-line item: it adds no style and hides the inherited font, colour
	/// and size settings.
	/// </summary>
	public class ReportWriterUINewLinePropertyObject : ReportWriterPropertyObject
	{
		public ReportWriterUINewLinePropertyObject(Control ctlParent):base(ctlParent)
		{
		}

		/// <summary>
		/// No inline style is produced for a line break.
		/// </summary>
		public override string GetStyle()
		{
			return "";
		}

		#region Font
		/// <summary>
		/// Each font member re-declares the base property with new and Browsable(false), so a
		/// property grid does not offer it, while reads and writes still pass through to the base.
		/// </summary>
		[ Browsable(false)]
		public new string FontName
		{
			get
			{
				return base.FontName;
			}
			set
			{
				base.FontName=value;
			}
		}

		[ Browsable(false)]
		public new float FontSize
		{
			get
			{
				return base.FontSize;
			}
			set
			{
				base.FontSize=value;
			}
		}

		[ Browsable(false)]
		public new Color FontColor
		{
			get
			{
				return base.FontColor;
			}
			set
			{
				base.FontColor=value;
			}
		}

		[ Browsable(false)]
		public new bool Bold
		{
			get
			{
				return base.Bold;
			}
			set
			{
				base.Bold=value;
			}
		}

		[ Browsable(false)]
		public new bool Italic
		{
			get
			{
				return base.Italic;
			}
			set
			{
				base.Italic=value;
			}
		}

		[ Browsable(false)]
		public new bool Underline
		{
			get
			{
				return base.Underline;
			}
			set
			{
				base.Underline=value;
			}
		}

		[ Browsable(false)]
		public new Color BackGroundColor
		{
			get
			{
				return base.BackGroundColor;
			}
			set
			{
				base.BackGroundColor=value;
			}
		}
		#endregion Font

		#region Size
		/// <summary>
		/// Width and height are hidden the same way, since the item is created at zero size.
		/// </summary>
		[ Browsable(false)]
		public new int Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width=value;
			}
		}

		[ Browsable(false)]
		public new int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height=value;
			}
		}
		#endregion Size
	}

	/// <summary>
	/// Sizing controller used by the new-line item.
	/// </summary>
	public class ReportWriterUISizingController : DragDropSizingController
	{
		public ReportWriterUISizingController(Control control):base(control)
		{
		}

		public override void MovePosition(int iL, int iT)
		{
			// The requested top is discarded and 6 is always passed on, so MovePosition(40, 120)
			// becomes base.MovePosition(40, 6): the item can move sideways but its top stays
			// fixed.
			iT = 6;
			base.MovePosition(iL, iT);
		}
	}
}
