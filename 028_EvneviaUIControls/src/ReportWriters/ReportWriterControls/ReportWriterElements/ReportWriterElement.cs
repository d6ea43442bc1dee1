/*
 * Shows a report element as a panel holding an opening tag label, a content control and a closing
 * tag label, and plugs it into the drag-and-drop framework through adapter, function, event,
 * sizing and sender controllers built in the constructor. Subclasses supply the content by
 * overriding CreateContentControl and the XSL fragment by overriding RenderXsl; the base versions
 * only size the panel and return an empty string. Mouse presses on the tags and content are moved
 * into panel coordinates and raised as the panel's own events, so the panel acts as one unit.
 * ReportWriterElementAdapter lays out the children: start tag on the left, content after it, end
 * tag flush right, all at the top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.XPath; 
using System.Xml.Xsl; 

using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements
{
	/// <summary>
	/// Summary description for ReportWriterElement.
	/// </summary>
	public class ReportWriterElement : System.Windows.Forms.Panel, IDragDropControl, IDragDropUIControl, IDragDropSender, IReportWriter
	{
		#region IReportWriter Member

		/// <summary>
		/// Holds the element's editable settings; the constructor sets it, and
		/// ReportWriterElementLabel replaces it with its own property object type.
		/// </summary>
		private ReportWriterPropertyObject reportWriterPropertyObject = null;
		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			get {return reportWriterPropertyObject;}
			set
			{
				reportWriterPropertyObject = value;
			}
		}

		/// <summary>
		/// Builds the saved-template node for this element from the runtime type name, the property
		/// object's template properties, and one child node per control in the adapter's
		/// DragDropControls, each got by calling GetTemplateControl on that child in turn.
		/// </summary>
		public ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl myControl = new ReportWriterControl();
			myControl.Type = this.GetType().ToString();
			myControl.ReportWriterControlProperty = reportWriterPropertyObject.GetTemplateProperty();
			// With no child controls ReportWriterControls stays unset rather than holding an empty
			// array; every child must implement IReportWriter or the cast throws.
			if (Adapter.DragDropControls.Controls.Count>0)
			{
				myControl.ReportWriterControls = new RoportWriterTempletes.ReportWriterControls();
				myControl.ReportWriterControls.ReportWriterControlGroup = new ReportWriterControl[Adapter.DragDropControls.Controls.Count];
				for (int i=0; i<Adapter.DragDropControls.Controls.Count; i++)
				{
					myControl.ReportWriterControls.ReportWriterControlGroup[i] = ((IReportWriter)Adapter.DragDropControls.Controls[i]).GetTemplateControl();
				}
			}
			
			return myControl;
		}

		#endregion





		Guid		guidId = Guid.NewGuid();
		bool		bFocus = false;

		DragDropControlAdapter							adapter = null;
		DragDropFunctionController						functionController = null;
		DragDropEventController							eventController = null;
		DragDropSizingController						szController = null;
		string											strCurType = string.Empty;
		DragDropSenderController						senderController = null;


		#region Constructor

		private ReportWriterElementStartTag	startTag = new ReportWriterElementStartTag();
		private ReportWriterElementEndTag	endTag = new ReportWriterElementEndTag();
		private Control controlContent = null;


		
		/// <summary>
		/// strElement becomes the text of both tags, and setting it resizes them through
		/// ReportWriterElementTag.OnTextChanged before CreateContentControl reads their widths.
		/// </summary>
		public ReportWriterElement(string strElement)
		{
			this.Controls.Add(startTag);
			this.Controls.Add(endTag);

			this.startTag.Text = strElement;
			this.endTag.Text = strElement;

			this.startTag.MouseDown +=new MouseEventHandler(startTag_MouseDown);
			this.startTag.MouseUp +=new MouseEventHandler(startTag_MouseUp);
			this.endTag.MouseDown+=new MouseEventHandler(endTag_MouseDown);
			this.endTag.MouseUp+=new MouseEventHandler(endTag_MouseUp);

			// Must run before the property object is built, because
			// ReportWriterElementPropertyObject reads ControlContent in its constructor; for a
			// subclass this calls the override.
			CreateContentControl();

			this.ReportWriterPropertyObject = new ReportWriterElementPropertyObject(this);
			this.ReportWriterPropertyObject.Type = "Single Element";

			CurrentType = ReportWriterTreeView.SenderType ;
			adapter = new ReportWriterElementAdapter(this);
			functionController = new ReportWriterFunctionControllerBase(this);
			eventController = new DragDropEventController(this);
			szController = new ReportWriterElementSizingController(this);
			senderController = new DragDropSenderController(this);

			((ReportWriterFunctionControllerBase)this.functionController).ReConfigure();
			this.AllowDrop = false;
			this.BorderStyle = BorderStyle.None;

		}

		/// <summary>
		/// Base sizing step that overrides call last; it needs ControlContent already set. The
		/// panel becomes as wide as both tags plus the content and as tall as the content, so tags
		/// 30 and 30 wide with content 50 wide give a panel 110 wide.
		/// </summary>
		public virtual Control CreateContentControl()
		{
			this.Width = this.startTag.Width+this.endTag.Width+this.controlContent.Width ;
			this.Height = this.controlContent.Height ;
			this.ControlContent.MouseDown+=new MouseEventHandler(ControlContent_MouseDown);
			this.ControlContent.MouseUp+=new MouseEventHandler(ControlContent_MouseUp);
			return this.controlContent  ;
		}

		public virtual string RenderXsl(bool bRepeat, string strRepeat, string strN1)
		{
			return "";
		}
		#endregion
	
	

		#region Event

		/// <summary>
		/// Only single left clicks are forwarded. Adding the content's Left and Top turns the
		/// child-local point into panel coordinates: a click at (5, 3) on content placed at (30, 0)
		/// is raised as (35, 3).
		/// </summary>
		private void ControlContent_MouseDown(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks==1) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.ControlContent.Left, e.Y+this.ControlContent.Top, e.Delta);  
				this.OnMouseDown(mouseArg);  		
			}

		}
		private void ControlContent_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks ==1 ) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.ControlContent.Left, e.Y+this.ControlContent.Top, e.Delta);  
				this.OnMouseUp(mouseArg);  		
			}
		}

		/// <summary>
		/// Same translation as for the content, using the start tag's position.
		/// </summary>
		private void startTag_MouseDown(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks==1) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.startTag.Left, e.Y+this.startTag.Top, e.Delta);  
				this.OnMouseDown(mouseArg);  		
			}
		}

		/// <summary>
		/// This re-raises the mouse-up as OnMouseUp. The end tag handler below
		/// does the same.
		/// </summary>
		private void startTag_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks ==1 ) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.startTag.Left, e.Y+this.startTag.Top, e.Delta);  
				this.OnMouseUp(mouseArg);  		
			}
		}

		private void endTag_MouseDown(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks==1) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.endTag.Left, e.Y+this.endTag.Top, e.Delta);  
				this.OnMouseDown(mouseArg);  		
			}
		}

		private void endTag_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button==MouseButtons.Left && e.Clicks ==1 ) 
			{
				MouseEventArgs mouseArg = new MouseEventArgs(e.Button, e.Clicks, e.X+this.endTag.Left, e.Y+this.endTag.Top, e.Delta);  
				this.OnMouseUp(mouseArg);  		
			}
		}
		
		#endregion

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
		}

		#region IDragDropControl Member


		public void OnDelete(object sender)
		{
		}

		#endregion

		#region IDragDropSender Members


		/// <summary>
		/// Returns a new empty DragDropData on each call; what a drop receives is the element
		/// itself, through GetPassObject.
		/// </summary>
		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		public object GetPassObject()
		{
			return this;
		}

		#endregion

		/// <summary>
		/// WinForms normally uses arrow keys for focus navigation before KeyDown fires; here they
		/// are sent to OnKeyDown and reported as handled, so they never move focus. Other keys take
		/// the normal path.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch(keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					this.OnKeyDown(new KeyEventArgs(keyData));
					return true;
				default:
					return base.ProcessDialogKey(keyData);
			}
		}

		#region IDragDropControl Members

		public System.Guid Id
		{
			get
			{
				return guidId;
			}
			set
			{
				guidId = value;
			}
		}

		public bool IsFocus
		{
			get
			{
				return bFocus;
			}
			set
			{
				bFocus = value;
			}
		}

		public DragDropControlAdapter Adapter
		{
			get
			{
				return adapter;
			}
			set
			{
				adapter = value;
			}
		}

		public DragDropFunctionController FunctionController
		{
			get
			{
				return functionController;
			}
			set
			{
				functionController = value;
			}
		}

		public DragDropEventController EventController
		{
			get
			{
				return eventController;
			}
			set
			{
				eventController = value;
			}
		}

		public DragDropSizingController SizingController
		{
			get
			{
				return szController;
			}
			set
			{
				szController = value;
			}
		}

		public string CurrentType
		{
			get
			{
				return strCurType;
			}
			set
			{
				strCurType = value;
			}
		}

		public DragDropSenderController SenderController
		{
			get
			{
				return senderController;
			}
		}

		public ReportWriterElementStartTag ElementStartTag
		{
			get{return startTag;}
			set{startTag = value;}
		}

		public ReportWriterElementEndTag ElementEndTag
		{
			get{return endTag;}
			set{endTag = value;}
		}

		public Control ControlContent
		{
			get{return controlContent;}
			set{controlContent = value;}
		}

		#endregion
	}

	/// <summary>
	/// Layout adapter for one element; each method casts ParentControl to ReportWriterElement, so
	/// it only works with that parent type.
	/// </summary>
	public class ReportWriterElementAdapter : ReportWriterAdapterBase
	{
		public ReportWriterElementAdapter(IDragDropControl ctlParent):base(ctlParent)
		{		
		}

		/// <summary>
		/// Puts the start tag at 0, lays every other child end to end after it, then sets the end
		/// tag flush with the right edge, returning iStart unchanged. A 30-wide start tag, 50-wide
		/// content and a 120-wide panel with a 30-wide end tag give content Left 30 and end tag
		/// Left 90.
		/// </summary>
		public override int RePositionByLeft(int iStart)
		{
			
			ReportWriterElement ctlSingleElement = (ReportWriterElement) ParentControl;
			ctlSingleElement.ElementStartTag.Left = 0;
			int iLeft = ctlSingleElement.ElementStartTag.Width ;

			foreach (Control ctl in ctlSingleElement.Controls)
			{
				if ( 
						!ctl.Equals(ctlSingleElement.ElementStartTag) 
					&&	!ctl.Equals(ctlSingleElement.ElementEndTag)
					)
				{
					
					ctl.Left = iLeft ;
					iLeft = ctl.Right ;
				}
			}	
			
			ctlSingleElement.ElementEndTag.Left = ctlSingleElement.Width-ctlSingleElement.ElementEndTag.Width ;
			((Control)ParentControl).Refresh() ;
			return iStart;
		}

		/// <summary>
		/// Aligns every child, tags included, to the top edge and returns 0 whatever iStart is.
		/// </summary>
		public override int RePositionByTop(int iStart)
		{

			ReportWriterElement ctlSingleElement = (ReportWriterElement) ParentControl;
		

			foreach (Control ctl in ctlSingleElement.Controls)
			{
				
				ctl.Top = 0 ;
			}	

			return 0;
		}

		/// <summary>
		/// Stretches every child except the two tags to the panel's height; the tags keep their own
		/// height. The sum is never added to, so the result is 0.
		/// </summary>
		public override int ReSizeHeight(int iStart)
		{
			ReportWriterElement ctlSingleElement = (ReportWriterElement) ParentControl;
			int iSumHeight = 0;

			foreach (Control ctl in ((Control)ParentControl).Controls )
			{
				if ( 
					!ctl.Equals(ctlSingleElement.ElementStartTag) 
					&&	!ctl.Equals(ctlSingleElement.ElementEndTag)
					)
				{
					ctl.Height = ctlSingleElement.Height ;
				}

			}

			return iSumHeight ;
		}

		/// <summary>
		/// Gives each non-tag child the width left between the tags, ignoring iWidth; a 120-wide
		/// panel with two 30-wide tags gives the content 60.
		/// </summary>
		public override void ReSizeChildWidth(int iWidth)
		{
			ReportWriterElement ctlSingleElement = (ReportWriterElement) ParentControl;


			foreach (Control ctl in ctlSingleElement.Controls)
			{
				if ( 
					!ctl.Equals(ctlSingleElement.ElementStartTag) 
					&&	!ctl.Equals(ctlSingleElement.ElementEndTag)
					)
				{
					ctl.Width = ctlSingleElement.Width - ctlSingleElement.ElementStartTag.Width-ctlSingleElement.ElementEndTag.Width ;
				}
			
			}
		}

		public override void RemoveUnWantedControl() {}
	}

	/// <summary>
	/// Base for the start and end tags: 16 pixels high, text centred at the top, widened to fit its
	/// text.
	/// </summary>
	public class ReportWriterElementTag  : Label 
	{
		public ReportWriterElementTag()
		{
			this.Height = 16;
			this.TextAlign = ContentAlignment.TopCenter ;
			this.BackColor = Color.Moccasin;
			this.ForeColor = Color.Peru;
		}

		/// <summary>
		/// Extra width every tag gets beyond its text; it is shared by all tags and also sets how
		/// deep the end tag's point is drawn.
		/// </summary>
		public static int ExtentWidth = 8;

		/// <summary>
		/// Measures the new text in the tag's font and sets the width to that plus ExtentWidth, so
		/// text measuring 40 pixels gives a tag 48 wide.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			SizeF size = CreateGraphics().MeasureString(this.Text, Font);
			this.Width = size.ToSize().Width  + ExtentWidth;
			base.OnTextChanged (e);
		}


	}

	public class ReportWriterElementEndTag : ReportWriterElementTag
	{
		public ReportWriterElementEndTag()
		{
			
		}

		/// <summary>
		/// Outlines the tag with a 1.5-wide pen: top and bottom lines from ExtentWidth to the right
		/// edge, a right edge, and two diagonals from the middle of the left side out to
		/// ExtentWidth, which form a point on the left. The base paint then draws the text.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			float wt = 1.5f;

			Pen p = new Pen(this.ForeColor, wt);
			e.Graphics.DrawLine(p, ExtentWidth, 0, this.Width,0);
			e.Graphics.DrawLine(p, ExtentWidth, this.Height-1, this.Width,this.Height-1);
			e.Graphics.DrawLine(p, this.Width-1, 0, this.Width-1,this.Height);
			e.Graphics.DrawLine(p, 0, Height/2, ExtentWidth, 0);
			e.Graphics.DrawLine(p, 0, Height/2, ExtentWidth, Height);

			base.OnPaint (e);
		}

		private void InitializeComponent()
		{
		}
	}
}
