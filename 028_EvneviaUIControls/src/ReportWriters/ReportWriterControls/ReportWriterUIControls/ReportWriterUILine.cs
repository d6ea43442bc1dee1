/*
 * Draws a horizontal line on the report design surface as a drag-and-drop Label and renders it as
 * an HTML hr tag. ReportWriterUILinePropertyObject holds the colour and thickness, and changing
 * either one invalidates the control. The thickness also fixes the control's height, which
 * OnResize enforces on every resize. OnPaint draws the line across the full width at the vertical
 * centre. The property object builds the hr attributes, including a left offset relative to a
 * reference control, and saves and restores colour and thickness in template records, with the
 * colour kept as an HTML colour string.
 */
using System; 
using System.ComponentModel; 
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
	/// 가로 라인 컨트롤
	/// </summary>
	public class ReportWriterUILine : Label , IDragDropControl , IDragDropUIControl , IDragDropSender , IReportWriter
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
		/// Records this line's type and properties, then recurses through IReportWriter into each
		/// control held by the adapter. The child array is created only when children exist.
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
		/// Starts at 0x0 with a transparent background and user painting, so only the drawn line is
		/// visible. Any later resize sets the height to the line size.
		/// </summary>
		public ReportWriterUILine()
		{
			this.reportWriterPropertyObject = new ReportWriterUILinePropertyObject(this);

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
		/// <param name="ctlRef">기존 컨트롤(lefht 계산에 사용됨)</param>
		/// <param name="bRepeat">레포트 헤더, 레포트 라인 반복 여부</param>
		/// <param name="strRepeat">레포트 헤더, 레포트 라인 반복시 레포트</param>
		public virtual  string RenderXsl(Control ctlRef,bool bRepeat, string strRepeat)
		{			
			// This overload emits nothing; the hr tag comes from the three-string overload below.
			return "";
		}
		public virtual string RenderXsl(bool bRepeat, string strRepeat,string strN1)
		{
			
			// The hr attributes come from the line property object's GetStyle: colour, alignment,
			// size and position.
			return  "<hr " + this.ReportWriterPropertyObject.GetStyle() + "/>";			
		}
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

		/// <summary>
		/// Every resize resets the height to LineSize. Dragging the height therefore has no lasting
		/// effect, resizing only changes the width, and thickness changes must go through LineSize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// 높이를 줄이거나 늘리면
			// 라인의 사이즈 조절이다
			this.Height = (this.ReportWriterPropertyObject as ReportWriterUILinePropertyObject).LineSize;
			base.OnResize (e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The pen is as wide as LineSize, and the line runs at half the height, which equals
			// LineSize after OnResize. Example: a size of 2 draws a 2-pixel stroke along y = 1
			// across the whole width.
			Pen p = new Pen((this.ReportWriterPropertyObject as ReportWriterUILinePropertyObject).LineColor,(this.ReportWriterPropertyObject as ReportWriterUILinePropertyObject).LineSize);
			e.Graphics.DrawLine(p,0,this.Height/2,this.Width,this.Height/2);
			base.OnPaint (e);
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
	/// <summary>
	/// ReportWriterUILine에 대한 Property
	/// </summary>
	public class ReportWriterUILinePropertyObject : ReportWriterPropertyObject
	{                                                 
		/// <summary>
		/// Default line: black and 2 pixels thick.
		/// </summary>
		private Color colorLine = Color.Black ; 
		private int iLineSize = 2 ; 

		public ReportWriterUILinePropertyObject(Control ctlParent):base(ctlParent)
		{
		}

		///<summary>
		///표시를 위한 style 설정
		/// </summary>
		public override string GetStyle()
		{			
			string strFontColor = string.Empty;
			// The color attribute is left out when the line colour is Transparent. Unlike the
			// image style, no block style part is added, only the alignment, size and position.
			if(this.LineColor != Color.Transparent)
				strFontColor = "color = '"+System.Drawing.ColorTranslator.ToHtml(this.LineColor) + "' ";	
						
			return strFontColor + "align='justify' " +  this.GetStyle(this.GetSize(),this.GetPosition());
		}
		/// <summary>
		/// Positions the line relative to the previous control. With a reference control, the left
		/// offset is this control's Left minus the reference's Right plus the reference's own last
		/// left offset. Example: Left 120, reference Right 100 and reference LastLeft 10 give LEFT:
		/// 30px. The result is stored in iLastLeft so a following control can chain from it.
		/// </summary>
		public override  string GetPosition()
		{
			string rStyle = string.Empty;
			rStyle = " POSITION: relative;";
			int Left = this.Left ; 
			if(this.ctlRef != null)
				Left = this.Left - this.ctlRef.Right + (ctlRef as IReportWriter).ReportWriterPropertyObject.LastLeft;
			rStyle = rStyle + " LEFT: " + Left.ToString()+"px;";
			this.iLastLeft = Left;
			return rStyle ; 		
		}
		///<summary>
		///라인 컬러를 변경합니다.
		/// </summary>
		[Category("Line")]
		public Color LineColor
		{
			get
			{
				return this.colorLine ; 
			}
			set
			{
				this.colorLine = value ; 
				// Invalidating the owning control repaints it with the new colour.
				this.ParentControl.Invalidate();
			}
		}
		///<summary>
		///라인 폭을 변경합니다.
		/// </summary>
		[Category("Line")]
		public int LineSize
		{
			get
			{
				return iLineSize;
			}
			set
			{
				// Thickness drives both the pen width and the control height, so the property
				// object's Height is set together with it before the repaint.
				iLineSize = value;
				this.Height = value;
				this.ParentControl.Invalidate();
			}
		}

		/// <summary>
		/// The font members are hidden from the property grid because a line shows no text; they
		/// still pass through to the base values.
		/// </summary>
		[Browsable(false)]
		public new String FontName
		{
			get
			{
				return base.FontName ;				
			}
			set
			{
				base.FontName = value ; 
			}
			
		}
		[Browsable(false)]
		public new float FontSize
		{
			get
			{
				return base.FontSize ;				
			}
			set
			{
				base.FontSize = value;			
			}
			
		}
		[Browsable(false)]
		public new System.Drawing.Color FontColor
		{
			get
			{
				return base.FontColor;
			}
			set
			{
				base.FontColor = value ; 
			}
		}
		[Browsable(false)]
		public bool Bold
		{
			get
			{ 
				return base.Bold;
			}set
			{
				base.Bold = value ; 
			}
		}
		
		[Browsable(false)]
		public bool Italic
		{
			get
			{ 
				return base.Italic;
			}set
			{
				base.Italic = value ; 
			}
		}
		[Browsable(false)]
		public bool Underline
		{
			get
			{ 
				return base.Underline;
			}set
			{
				base.Underline = value ; 
			}
		}
		/// <summary>
		/// Background colour is hidden from the property grid as well.
		/// </summary>
		[Browsable(false)]
		public new System.Drawing.Color BackGroundColor
		{
			get
			{ 
				return base.BackGroundColor;
			}set
			{
				base.BackGroundColor = value ; 
			}
		}
		/// <summary>
		/// Height is hidden so thickness is changed only through LineSize, which sets it.
		/// </summary>
		[Browsable(false)]
		public new int Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;	
			}
		}
		/// <summary>
		/// Colour is stored as an HTML colour string through ColorTranslator.ToHtml, and thickness
		/// as an integer.
		/// </summary>
		public override ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty rProperty = base.GetTemplateProperty();
			rProperty.ReportWriterUILineProperty = new ReportWriterUILineProperty();
			rProperty.ReportWriterUILineProperty.LineColor = System.Drawing.ColorTranslator.ToHtml(this.LineColor);
			rProperty.ReportWriterUILineProperty.LineSize = this.LineSize;
			return rProperty ; 
		}
		/// <summary>
		/// Colour is parsed back with ColorTranslator.FromHtml. LineSize is applied last, so it
		/// sets the height and triggers a repaint with the restored values.
		/// </summary>
		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			base.SetTemplateProperty(property);
			this.LineColor = System.Drawing.ColorTranslator.FromHtml(property.ReportWriterUILineProperty.LineColor);
			this.LineSize = property.ReportWriterUILineProperty.LineSize;
		}
	}
}
