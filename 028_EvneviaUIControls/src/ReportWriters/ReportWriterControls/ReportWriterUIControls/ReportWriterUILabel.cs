/*
 * Shows text on the report design surface as a drag-and-drop Label and renders it as an HTML div
 * for the XSL output. Its ReportWriterUILabelPropertyObject supplies both the style attribute and
 * the converted text placed in the div. Whenever the text or font changes, the label measures its
 * text and grows to fit it. GetTemplateControl saves the label and any child controls as a
 * template record.
 */
using System; 
using System.Drawing; 
using System.Drawing.Design; 
using System.Security; 
using System.Drawing.Drawing2D; 
using System.Windows.Forms; 
using Evnevia.UI.Controls.DragDropControl; 
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;


namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// EVNEVIA LABEL(DIV로 변환)
	/// </summary>
	public class ReportWriterUILabel : Label , IDragDropControl , IDragDropUIControl , IDragDropSender , IReportWriter
	{
		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			set
			{
				reportWriterPropertyObject = value ; 
			}
			get
			{
				return reportWriterPropertyObject;
			}
		}
		/// <summary>
		/// Records this label's type and properties, then recurses through IReportWriter into each
		/// control held by the adapter. With no children, the child array is not created.
		/// </summary>
		public ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl tempControl =  new ReportWriterControl();
			tempControl.Type = this.GetType().ToString();
			tempControl.ReportWriterControlProperty = this.reportWriterPropertyObject.GetTemplateProperty();
			if(this.Adapter.DragDropControls.Controls.Count > 0)
			{
				tempControl.ReportWriterControls = new RoportWriterTempletes.ReportWriterControls();
				tempControl.ReportWriterControls.ReportWriterControlGroup = new ReportWriterControl[this.Adapter.DragDropControls.Controls.Count];
				for(int i = 0 ; i < this.Adapter.DragDropControls.Controls.Count ; i++)
				{
					tempControl.ReportWriterControls.ReportWriterControlGroup[i] = (this.Adapter.DragDropControls.Controls[i] as IReportWriter).GetTemplateControl();
				}
			}
			return tempControl;
		}
		private ReportWriterPropertyObject reportWriterPropertyObject = null;
		private Guid guidId = Guid.NewGuid();
		private bool bFocus = false;
		private DragDropControlAdapter adapter = null;
		private DragDropFunctionController functionController = null;
		private DragDropEventController eventController = null;
		private DragDropSizingController szController = null ;
		private string strCurType = string.Empty ; 
		/// <summary>
		/// Starts with user painting, a transparent background and a 0x0 size, so the label takes
		/// its size from the first text or font change through CheckSize.
		/// </summary>
		public ReportWriterUILabel()
		{
			this.reportWriterPropertyObject = new ReportWriterUILabelPropertyObject(this);

			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			this.BorderStyle = BorderStyle.None;
			this.Size = new System.Drawing.Size(0,0);
			this.AllowDrop = false ; 
			this.CurrentType =  ReportWriterTreeView.SenderType ; 

			this.adapter = new DragDropControlAdapter(this);			
			this.functionController = new DragDropFunctionController(this);
			this.eventController = new DragDropEventController(this);
			this.szController = new ReportWriterUISizingController(this);
			this.senderController = new DragDropSenderController(this);
		}
		///<summary>
		///문서 변환을 위해 XSL을 변환함
		/// </summary>
		/// <param name="bRepeat">레포트 헤더, 레포트 라인 반복 여부</param>
		/// <param name="strRepeat">레포트 헤더, 레포트 라인 반복시 레포트</param>
		public virtual  string RenderXsl(bool bRepeat, string strRepeat, string strN1)
		{
			// The div body comes from GetConvertText on the label property object rather than from
			// Text directly.
			return  "<div " + this.ReportWriterPropertyObject.GetStyle() + ">" + (this.ReportWriterPropertyObject as ReportWriterUILabelPropertyObject).GetConvertText() + "</div>";							
		}

		/// <summary>
		/// Arrow keys are passed to OnKeyDown and marked as handled, so they are not used for focus
		/// navigation.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) 
		{
			switch (keyData) 
			{
				case Keys.Right:
				case Keys.Left:
				case Keys.Down:
				case Keys.Up:
					OnKeyDown(new KeyEventArgs(keyData));
					return true;					
				default:
					return base.ProcessDialogKey(keyData);
			}
		}
	
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged (e);
			// Text is measured with the current font, so a change to either one reruns the sizing.
			SizeF strFormat = this.CreateGraphics().MeasureString(this.Text,this.Font);
			CheckSize(strFormat.ToSize());
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);
			SizeF strFormat = this.CreateGraphics().MeasureString(this.Text,this.Font);
			CheckSize(strFormat.ToSize());
		}
		/// <summary>
		/// Width only grows: when the text is at least as wide as the control, the width becomes
		/// the measured width plus one; otherwise it is kept. Height always follows the text plus
		/// one. Example: a 50-wide control with text measuring 40x13 stays 50 wide and becomes 14
		/// high, while text measuring 60x13 makes it 61x14.
		/// </summary>
		private void CheckSize(Size sizeNew)
		{
			if(sizeNew.Width >= this.Size.Width)
				this.Width = sizeNew.Width + 1;			

			this.Height = sizeNew.Height + 1;
		}
		
		public void OnDelete(object sender)
		{			
		}
		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}
		public object GetPassObject()
		{
			return this;
		}
		//접근자에 대한 정의 
		public Guid Id
		{
			get
			{
				return guidId;
			}
			set
			{
				guidId = value ;

			}
		}

		//holder가 focus를 갖고 있는지
		public bool IsFocus
		{
			get
			{
				return bFocus;
			}
			set
			{
				bFocus = value ;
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
				functionController = value ; 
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
				eventController = value ;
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
				szController = value ; 
			}
		}
		public  string CurrentType
		{
			get
			{
				return strCurType;
			}
			set
			{
				strCurType = value ; 
			}
		}

		private DragDropSenderController senderController = null;
		public DragDropSenderController SenderController
		{
			get
			{
				return this.senderController;
			}
		}
	}
}
