/*
 * Implements a report label that can be dragged, selected and edited in place. A hidden TextBox
 * child covers the label. Repeated mouse-downs step a three-state counter that first arms the
 * label, then shows the box for typing, then hides it, and losing focus also hides it. Label text
 * and box text are kept in step, with ampersands doubled in the label and single in the box. The
 * constructor creates the drag-drop adapter, the controllers and the property object, and
 * RenderXsl and GetTemplateControl turn the label into a div and a template record.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// ReportWriterUIEditableLabel 的摘要描述。
	/// </summary>
	public class ReportWriterUIEditableLabel : System.Windows.Forms.Label,
		IDragDropControl,IDragDropUIControl,IDragDropSender,IReportWriter
	{
		private ReportWriterPropertyObject reportWriterPropertyObject=null;

		/// <summary>
		/// A new Guid is made for each instance, and the setter lets a caller replace it.
		/// </summary>
		private Guid guidId = Guid.NewGuid();

		private bool  bFocus = false;
		private DragDropControlAdapter			adapter			= null;
		private DragDropFunctionController		functionController	= null;
		private DragDropEventController			eventController	= null;
		private DragDropSizingController		szController		= null;
		private string							strCurType = string.Empty;
		private DragDropSenderController		senderController = null;
		private int iTopFocus = 0;
		private TextBox textBox = new TextBox();

		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			get{return reportWriterPropertyObject;}
			set{reportWriterPropertyObject=value;}
		}

		public ReportWriterUIEditableLabel() : base()
		{
			// Uses the editable variant of the property object, which shows Text in the property
			// grid; RenderXsl casts it to the label base class.
			this.reportWriterPropertyObject=new ReportWriterUIEditableLabelPropertyObject(this);
			this.reportWriterPropertyObject.Type="Label";
			
			this.SetStyle(ControlStyles.Selectable,true);
			this.BackColor = Color.Transparent;
			this.BorderStyle = BorderStyle.None;
			// Starts at zero size, and with AutoSize off below the label does not size itself to
			// its text.
			this.Size = new Size(0,0);
			this.AllowDrop = false;
			// CurrentType is copied from the tree view's SenderType once, at construction.
			CurrentType = ReportWriterTreeView.SenderType;
			adapter = new DragDropControlAdapter(this);
			functionController = new DragDropFunctionController(this);
			eventController	= new DragDropEventController(this);
			szController = new ReportWriterUISizingController(this);
			senderController = new DragDropSenderController(this);
			this.AutoSize = false;
			this.Controls.Add(textBox);
			textBox.Visible = false;
			textBox.BorderStyle = BorderStyle.None;
			textBox.TextChanged += new EventHandler(textBox_TextChanged);
			textBox.Click += new EventHandler(textBox_Click);
			// The box sits 3 pixels in from the left edge and is resized with the label in
			// OnSizeChanged.
			textBox.Location = new Point( 3, 0 );
			textBox.LostFocus += new EventHandler(textBox_LostFocus);
			textBox.Multiline = true;
			// With AcceptsReturn off, Enter does not add a line break even though the box is
			// multiline.
			textBox.AcceptsReturn = false;
			this.TextAlignChanged += new EventHandler(ReportWriterUIEditableLabel_TextAlignChanged);
		}

		public virtual string RenderXsl( bool bRepeat, string strRepeat, string strN1)
		{
			// The text goes through GetConvertText, so &, < and > are escaped inside the div.
			return "<div "+ this.ReportWriterPropertyObject.GetStyle()+">"+((ReportWriterUILabelPropertyObject)this.ReportWriterPropertyObject).GetConvertText()+"</div>" ;
		}

		internal int TopFocus
		{
			get{ return iTopFocus; }
			set{ iTopFocus = value; }
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					// Arrow keys are passed to OnKeyDown and reported as handled, so they reach
					// the key handlers instead of moving focus to another control.
					this.OnKeyDown(new KeyEventArgs(keyData));
					return true;
				default:
					return base.ProcessDialogKey (keyData);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			// The label stores & doubled so it is not read as a mnemonic prefix, and the box gets
			// the single form; e.g. label "A&&B" becomes box "A&B".
			this.textBox.Text = this.Text.Replace( "&&", "&" );
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			this.textBox.Font = this.Font;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			// The box is resized before the base raises SizeChanged, so handlers already see it
			// matching the label.
			this.textBox.Width = this.Width;
			this.textBox.Height = this.Height;
			base.OnSizeChanged (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			ReportWriterPage writer = GetWriter();
			bool bMulti = writer.MultiSelect;
			// iTopFocus means 0 idle, 1 armed, 2 editing. The first mouse-down only moves 0 to 1;
			// later ones in single-select mode show the box (1 to 2) or hide it (2 to 0). In
			// multi-select mode the state stays where it is and the box is not toggled.
			if( iTopFocus == 0 ) iTopFocus = 1;
			else if( !bMulti )
			{
				if( iTopFocus == 1 )
				{
					// Deletion through the function controller is turned off while the box is
					// shown and turned back on wherever the box is hidden.
					this.FunctionController.CanDelete = false;
					this.Adapter.ResetAllFocus(this);
					this.textBox.Visible = true;
					this.textBox.Focus();
					iTopFocus = 2;
				}
				else if( iTopFocus == 2 )
				{
					this.FunctionController.CanDelete = true;
					this.textBox.Visible = false;
					iTopFocus = 0;
				}
			}
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// Typing "A&B" sets the label text to "A&&B", which OnTextChanged turns back into
			// "A&B" for the box.
			this.Text = this.textBox.Text.Replace( "&", "&&");
		}

		private void textBox_Click(object sender, EventArgs e)
		{
			// A click inside the box while editing ends the edit: focus returns to the label, the
			// adapter marks it focused and the state goes back to 0.
			if( iTopFocus == 2 )
			{
				this.FunctionController.CanDelete = true;
				this.Focus();
				this.Adapter.SetFocus(  this, true );
				this.textBox.Visible = false;
				iTopFocus = 0;
			}
		}

		private void textBox_LostFocus(object sender, EventArgs e)
		{
			// Leaving the box by any route ends editing the same way, with deletion re-enabled.
			this.FunctionController.CanDelete = true;
			this.textBox.Visible = false;
			iTopFocus = 0;
		}

		private void CheckSize( Size sizeNew )
		{
		}

		public System.Guid Id
		{
			get{return guidId;}
			set{guidId=value;}
		}

		public bool IsFocus
		{
			get{return bFocus;}
			set{this.bFocus=value;}
		}

		public Evnevia.UI.Controls.DragDropControl.DragDropControlAdapter Adapter
		{
			get{return adapter;}
			set{adapter=value;}
		}
		public Evnevia.UI.Controls.DragDropControl.DragDropFunctionController FunctionController
		{
			get{return functionController;}
			set{functionController=value;}
		}
		public Evnevia.UI.Controls.DragDropControl.DragDropEventController EventController
		{
			get{return eventController;}
			set{eventController=value;}
		}
		public Evnevia.UI.Controls.DragDropControl.DragDropSizingController SizingController
		{
			get{return szController;}
			set{szController=value;}
		}
		public string CurrentType
		{
			get{return strCurType;}
			set{strCurType=value;}
		}
		public void OnDelete(object sender)
		{
		}

		public Evnevia.UI.Controls.DragDropControl.DragDropSenderController SenderController
		{
			get{return this.senderController;}
		}

		public Evnevia.UI.Controls.DragDropControl.DragDropData GetDragDropData()
		{
			DragDropData data = new DragDropData();
			return data;
		}

		public object GetPassObject()
		{
			// The label itself is the object passed on.
			return this;
		}

		public Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl writerControl = new ReportWriterControl();
			writerControl.Type = this.GetType().ToString();
			writerControl.ReportWriterControlProperty = reportWriterPropertyObject.GetTemplateProperty();

			// Children are the controls held by the adapter and are turned into template records
			// in order, so each must implement IReportWriter or the cast throws.
			if(this.Adapter.DragDropControls.Controls.Count > 0)
			{
				writerControl.ReportWriterControls = new
					Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControls();
				writerControl.ReportWriterControls.ReportWriterControlGroup = 
					new Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControl
					[this.Adapter.DragDropControls.Controls.Count];
				for(int i=0; i<this.Adapter.DragDropControls.Controls.Count; i++)
					writerControl.ReportWriterControls.ReportWriterControlGroup[i] = 
						((IReportWriter)this.Adapter.DragDropControls.Controls[i]).GetTemplateControl();
			}

			return writerControl;
		}

		private ReportWriterPage GetWriter()
		{
			Control parentControl = this.Parent;
			ReportWriterPage writerPage = null;
			// Walks up the parents until one whose full type name is exactly ReportWriterPage. A
			// subclass of that page does not match, and a label with no such ancestor reaches a
			// null parent and throws NullReferenceException.
			while(parentControl.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterPage") != 0)
			{
				parentControl = parentControl.Parent;
			}
			writerPage = (ReportWriterPage)parentControl;
			return writerPage;
		}

		private void ReportWriterUIEditableLabel_TextAlignChanged(object sender, EventArgs e)
		{
			// Only the three top alignments set by the property object are mapped; any other
			// ContentAlignment leaves the box's alignment unchanged.
			if( this.TextAlign == ContentAlignment.TopLeft )
				textBox.TextAlign = HorizontalAlignment.Left ;
			else if( this.TextAlign == ContentAlignment.TopCenter)
				textBox.TextAlign = HorizontalAlignment.Center;
			else if( this.TextAlign == ContentAlignment.TopRight )
				textBox.TextAlign = HorizontalAlignment.Right;
		}
	}
}
