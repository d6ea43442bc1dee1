/*
 * Places an image on the report design surface as a drag-and-drop PictureBox and turns it into an
 * HTML img tag for the XSL output. ReportWriterUIImage owns a ReportWriterUIImagePropertyObject
 * that holds the chosen file, the reference path written to the tag and the Fill flag. That
 * property object's setters resize, refill and focus the owning PictureBox directly. OnPaint reads
 * Fill and FirstChanged from the property object: it stretches the image over its first UI parent,
 * or snaps it back to the image's own size once Fill is turned off. GetTemplateControl and the
 * property object's Get/SetTemplateProperty pair save and restore the control as a template,
 * recursing into any child controls.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Drawing.Design; 
using System.Reflection; 
using System.Security; 
using System.Drawing.Drawing2D; 
using System.Windows.Forms; 
using System.Xml.Serialization;
using System.IO;
using Evnevia.UI.Controls.DragDropControl; 
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls
{
	/// <summary>
	/// 이미지를 포함하는 컨트롤
	/// </summary>
	public class ReportWriterUIImage : PictureBox, IDragDropControl , IDragDropUIControl , IDragDropSender , IReportWriter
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
		/// Builds the template record for this control, then recurses through IReportWriter into
		/// every control in the adapter's DragDropControls collection, so the whole subtree is
		/// captured. The child array is created only when there is at least one child; otherwise
		/// ReportWriterControls stays unset. Each child is used through the as-cast without a
		/// check, so each must implement IReportWriter.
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
		/// The property object is created first because its setters act on this control; the 16x16
		/// start size is replaced as soon as ImageFile is set. Each drag-drop helper is handed this
		/// control, and the sizing helper is the report-specific ReportWriterUISizingController.
		/// </summary>
		public ReportWriterUIImage()
		{
			this.reportWriterPropertyObject = new ReportWriterUIImagePropertyObject(this);
			this.reportWriterPropertyObject.Type = "Image" ;
			this.Size = new System.Drawing.Size(16,16);
			this.AllowDrop = false ; 
			this.CurrentType =  ReportWriterTreeView.SenderType;

			this.adapter = new DragDropControlAdapter(this);			
			this.functionController = new DragDropFunctionController(this);			
			this.eventController = new DragDropEventController(this);
			this.szController = new ReportWriterUISizingController(this);
			this.senderController = new DragDropSenderController(this);

			this.SizeMode = PictureBoxSizeMode.StretchImage;
			this.BorderStyle = BorderStyle.None;			
		}
		/// <param name="ctlRef">기존 컨트롤(lefht 계산에 사용됨)</param>
		/// <param name="bRepeat">레포트 헤더, 레포트 라인 반복 여부</param>
		/// <param name="strRepeat">레포트 헤더, 레포트 라인 반복시 레포트</param>
		public virtual  string RenderXsl(Control ctlRef,bool bRepeat, string strRepeat)
		{
			
			// This overload produces no markup; the image tag comes from the three-string overload
			// below.
			return "";
		}
		public virtual string RenderXsl(bool bRepeat, string strRepeat,string strN1)
		{
			
			// The src attribute is ReferenceImageFile, which is empty while no file is chosen, so
			// the tag then carries an empty src.
			return  "<img " + this.ReportWriterPropertyObject.GetStyle() + " src='" + (this.reportWriterPropertyObject as ReportWriterUIImagePropertyObject).ReferenceImageFile+ "'/>";			
		}


		protected override void OnPaint(PaintEventArgs pe)
		{
			// With Fill on, every paint resizes the control to its first UI parent and stretches
			// the image over it. When that parent is another control, the image is also moved to
			// the parent's top-left corner. Example: a 300x80 parent makes this image 300x80 at
			// 0,0.
			if((this.reportWriterPropertyObject as ReportWriterUIImagePropertyObject).Fill)
			{
				IDragDropUIControl parent = adapter.FindFirstUIParent(this);
				this.Width = (parent as Control).Width ;
				this.Height = (parent as Control).Height;			
				this.SizeMode = PictureBoxSizeMode.StretchImage;
                

				if(parent != this)
				{
					this.Top = 0;
					this.Left = 0;					
				}				
			}
			else if((this.reportWriterPropertyObject as ReportWriterUIImagePropertyObject).FirstChanged)
			{
				// FirstChanged is raised by the Fill setter when Fill goes from true to false. The
				// first paint that finds a real UI parent clears it and restores the image's own
				// width and height, undoing the stretch.
				IDragDropUIControl parent = adapter.FindFirstUIParent(this);
				if(parent != this)
				{
					(this.reportWriterPropertyObject as ReportWriterUIImagePropertyObject).FirstChanged = false;
					// Image is only set once the ImageFile setter has run, either with the
					// placeholder icon or with the loaded file; until then the size is kept.
					if(this.Image != null)
					{
						this.Width = this.Image.Width;
						this.Height = this.Image.Height;
					}
				}								
			}
			base.OnPaint (pe);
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
		/// Arrow keys are sent to OnKeyDown and reported as handled, so they reach this control's
		/// key-down handling instead of being used for focus navigation.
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
	/// ReportWriterUIImage에 대한 Property
	/// </summary>
	public class ReportWriterUIImagePropertyObject : ReportWriterUIControlPropertyObject
	{
		/// <summary>
		/// Path chosen in the property grid; the ImageFile setter loads the picture from it.
		/// </summary>
		private string strImageFile = string.Empty;		
		/// <summary>
		/// Path written to the img tag's src; it is set only after a successful load and cleared
		/// when ImageFile is emptied.
		/// </summary>
		private string strRefImageFile = string.Empty;		
		private bool bFill = false ;		

		public ReportWriterUIImagePropertyObject(Control ctlParent):base(ctlParent)
		{
		}
		///<summary>
		///표시를 위한 style 설정
		/// </summary>
		public override string GetStyle()
		{
			return this.GetStyle(this.GetBlockStyle(),this.GetSize(),this.GetPosition());
		}

		/// <summary>
		/// Set by the Fill setter on a true-to-false change and reset by
		/// ReportWriterUIImage.OnPaint once it has restored the natural image size.
		/// </summary>
		public bool FirstChanged = false ; 

		/// <summary>
		/// 이미지 변경을 위한 설정
		/// </summary>
		[Category("Image"), Editor(typeof(ImageFileNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageFile
		{
			get
			{
				return strImageFile;
			}
			set
			{
				// b is true when the previous path was empty. This decides below whether the
				// control takes the image's own size or keeps its current size.
				bool b = false ; 
				if(strImageFile == string.Empty)
					b = true ; 

				strImageFile = value;								
				// An empty path shows the embedded placeholder icon, centred, and sizes the
				// control to that icon. The reference path is cleared, so rendering emits an empty
				// src.
				if(value == string.Empty)
				{					
					this.strRefImageFile = string.Empty;					
					(this.ParentControl as PictureBox).Image =new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons.Image.ico")).ToBitmap();				
					PictureBox pb = new PictureBox();
					pb.SizeMode = PictureBoxSizeMode.AutoSize ; 
					(this.ParentControl as PictureBox).Size = (this.ParentControl as PictureBox).Image.Size;
					(this.ParentControl as PictureBox).SizeMode = PictureBoxSizeMode.CenterImage;

				}
				else
				{					
					Image img ; 
					// The upper-cased extension picks the loader: ICO goes through Icon, BMP
					// through Bitmap, anything else through Image.FromFile. Only the last is
					// inside the try, so errors from the first two reach the caller without
					// resetting the property.
					string strEx = new FileInfo(value).Extension.Trim().TrimStart('.').ToUpper();					
					if(strEx == "ICO")
						img = new System.Drawing.Icon(value).ToBitmap();
					else if(strEx == "BMP")
						img = new Bitmap(value);
					else
					{
						try
						{
							img = Image.FromFile(value);
						}
						catch
						{
							// Assigning an empty path reruns this setter, which swaps in the
							// placeholder icon and clears the reference path before the exception
							// leaves. After an unreadable file, ImageFile therefore reads empty.
							this.ImageFile = string.Empty ; 
							throw new Exception("File is not image format.");
						}
					}
					PictureBox pb = new PictureBox();
					// On the first file after an empty value, an AutoSize PictureBox takes the
					// image's natural size and the control copies it; e.g. a 200x50 picture makes
					// the control 200x50. On later changes the control takes this property
					// object's Width and Height, and the image is stretched into it.
					if(b)
					{
						
						pb.SizeMode = PictureBoxSizeMode.AutoSize ; 
						pb.Image = img;									
						(this.ParentControl as PictureBox).Size = pb.Size;																
					}
					else
					{
						pb.SizeMode = PictureBoxSizeMode.StretchImage ; 				
						pb.Image = img;									
						(this.ParentControl as PictureBox).Height = this.Height;
						(this.ParentControl as PictureBox).Width = this.Width ;
					}

					(this.ParentControl as PictureBox).Image = img ; 
					// The temporary PictureBox is no longer needed once the control has its size
					// and image, so it is disposed here.
					this.ParentControl.Focus();
					pb.Dispose();
					strRefImageFile = value ; 
					
				}				
			}
		}
		/// <summary>
		/// referece image for reportwriter control
		/// </summary>
		[Category("Image")]
		public string ReferenceImageFile
		{
			get
			{
				return strRefImageFile;
			}
		}
		/// <summary>
		/// 폭에 맞게 늘임
		/// </summary>
		[Category("Behavior ")]
		public bool Fill
		{
			get
			{
				return bFill ;
			}
			set
			{
				// Only a change from true to false raises FirstChanged, so the next paint returns
				// the control to the image's own size. Focus is then given to the owning
				// PictureBox.
				if(this.bFill == true && value == false)
					this.FirstChanged = true ; 

				this.bFill = value ; 
				(this.ParentControl as PictureBox).Focus();
			}
		}
		/// <summary>
		/// The font members are hidden from the property grid because an image shows no text; they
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
		/// Adds the image file, reference path and Fill flag to the base template record.
		/// </summary>
		public override ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty rProperty = base.GetTemplateProperty();
			rProperty.ReportWriterUIImageProperty = new ReportWriterUIImageProperty();
			rProperty.ReportWriterUIImageProperty.ImageFile = this.ImageFile;
			rProperty.ReportWriterUIImageProperty.ReferenceImageFile = this.ReferenceImageFile;
            rProperty.ReportWriterUIImageProperty.Fill = this.Fill;
			return rProperty ; 
		}
		/// <summary>
		/// Order matters here. ImageFile first loads the file and sizes the control, then the saved
		/// Height and Width override that size, and Fill is applied. Finally the saved reference
		/// path replaces the one the setter just wrote. A saved empty ImageFile shows the
		/// placeholder icon.
		/// </summary>
		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			base.SetTemplateProperty(property);
			this.ImageFile = property.ReportWriterUIImageProperty.ImageFile;
			this.Height = property.Height;
			this.Width = property.Width;
            this.Fill = property.ReportWriterUIImageProperty.Fill;
			strRefImageFile = property.ReportWriterUIImageProperty.ReferenceImageFile;
		}
	}
}
