/*
 * Lets a control be moved and resized with the mouse. DragDropSizingController moves the control
 * while the left button is held after a single click, taking the resize frame off during the move
 * and restoring it on release. FrontPanel is that frame: a panel added to the control's parent,
 * shaped by a Region into a BOX_SIZE border with eight square handles that resize the control. For
 * controls implementing IReportWriter, the enclosing section's width is rechecked through
 * ReSetSectionWidth on each move or resize step. MinWidth and MinHeight on the controller pass
 * through to the frame and bound resizing.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters;
namespace Evnevia.UI.Controls.DragDropControl
{
	/// <summary>
	/// DragDrop控制項尺寸管理器
	/// </summary>
	public class DragDropSizingController
	{
		
		/// <summary>
		/// Cursor to restore when a move ends; saved at MouseDown before switching to SizeAll.
		/// </summary>
		Cursor oldCursor;

		/// <summary>
		/// Indexes into Handles, clockwise from top-left as FrontPanel lays the handles out.
		/// </summary>
		public const int ORIENTATION_NORTH_WEST = 0;
		public const int ORIENTATION_NORTH = 1;
		public const int ORIENTATION_NORTH_EAST = 2;
		public const int ORIENTATION_EAST = 3;
		public const int ORIENTATION_SOUTH_EAST = 4;
		public const int ORIENTATION_SOUTH = 5;
		public const int ORIENTATION_SOUTH_WEST = 6;
		public const int ORIENTATION_WEST = 7;

		public delegate void SizingControllerHideHandlesEventHandler(DragDropSizingController ctl);
		/// <summary>
		/// Raised by RemoveHandles after the frame is taken off.
		/// </summary>
		SizingControllerHideHandlesEventHandler SizingControllerHideHandles_event;
		/// <summary>
		/// When Deleting, it would be called to see if the activing control is HideHandles
		/// otherwise, ctl.Handles.Length complain an error of NUllReferenceException
		/// </summary>
		public event SizingControllerHideHandlesEventHandler SizingControllerHideHandles
		{
			add{SizingControllerHideHandles_event += value;}
			remove{SizingControllerHideHandles_event -= value;}
		}

		#region Data

		protected System.Windows.Forms.Control control = null;
		protected FrontPanel panel = new FrontPanel();
		protected Actions action = Actions.Nothing;

		/// <summary>
		/// True from a single-click MouseDown until the move ends; while true, MouseMove
		/// repositions the control.
		/// </summary>
		private bool bDrag = false;
		/// <summary>
		/// Pointer position, in the control's client coordinates, at MouseDown.
		/// </summary>
		protected int iStartX = 0;
		protected int iStartY = 0;
		private bool bAllowMove = true;
		#endregion

		#region Constructor

		public DragDropSizingController(System.Windows.Forms.Control control)
		{
			this.control = control;
			this.control.MouseDown +=new MouseEventHandler(control_MouseDown);
			this.control.MouseMove +=new MouseEventHandler(control_MouseMove);
			this.control.MouseUp +=new MouseEventHandler(control_MouseUp);
			this.control.MouseEnter +=new EventHandler(control_MouseEnter);
			this.control.ParentChanged +=new EventHandler(control_ParentChanged);

			// The frame needs the control set before SetHandles or RemoveHandles is called.
			panel.ControlHandle = this.control;
		}

		public void SetHandles()
		{
			panel.SetHandles();
		}
		public void RemoveHandles()
		{
			panel.RemoveHandles();
			//when not nulll , set event of HideHandle
			if(SizingControllerHideHandles_event != null)
				SizingControllerHideHandles_event(this);
		}

		#endregion

		#region Event delegate

		private void control_MouseDown(object sender, MouseEventArgs e)
		{
			// Double clicks (Clicks 2) do not start a move.
			if(e.Clicks ==1 && bAllowMove )
			{
				iStartX = e.X;
				iStartY = e.Y;
				bDrag = true;
				// The frame is taken off during the move and put back around the new position on
				// MouseUp.
				RemoveHandles();
				//Keep the cursor changed to the original
				oldCursor = control.Cursor;
				control.Cursor = Cursors.SizeAll;
			}
		}

		private void control_MouseUp(object sender, MouseEventArgs e)
		{
			if(bAllowMove)
			{
				bDrag = false;
				SetHandles();
				control.Cursor = oldCursor ;
			}
		}

		private void control_MouseMove(object sender, MouseEventArgs e)
		{
			if(bDrag)
			{
				//詢問sender是否支援ReportWriter型態，通常只和Section有關聯
				//如果可以，會將目前最新的資料內容下載傳到呼叫Section支援此interface的method，其他的都預設是不支援
				if(control is Evnevia.UI.Controls.ReportWriters.IReportWriter)
				{
					IDragDropControl idd = (IDragDropControl)control;
					// Right edge the control would have after this step, passed so the section can
					// widen to hold it.
					int currentValue = control.Left + e.X - iStartX + control.Width;
					ReSetSectionWidth obj = new ReSetSectionWidth();
					obj.RePositionSection(idd,currentValue);
				}


				// e.X is relative to the control, which itself moves, so the offset is taken from
				// the grab point: Left 100, grabbed at X 10, pointer now at X 25 gives Left 115.
				int iL = control.Left + e.X - iStartX ;
				int iT = control.Top + e.Y - iStartY ;

				//有必要是因為做行動時，將handle 往回卷
				if(iL <0 || iT <0)
				{
					// Moving past the parent's left or top edge ends the move and restores frame
					// and cursor; the position is still clamped to 0 below.
					bDrag = false;
					SetHandles();
					control.Cursor = oldCursor ;
				}
				iL = iL < 0 ?0:iL;
				iT = iT < 0 ?0:iT;
				MovePosition(iL,iT);
			}
		}

		/// <summary>
		/// Entering the control while a move is still marked active ends it and restores the frame
		/// and cursor.
		/// </summary>
		private void control_MouseEnter(object sender, EventArgs e)
		{
			if(bDrag)
			{
				bDrag = false;
				SetHandles();
				control.Cursor = oldCursor ;
			}
		}

		/// <summary>
		/// A reparented control drops any move in progress.
		/// </summary>
		private void control_ParentChanged(object sender, EventArgs e)
		{
			bDrag = false;
			control.Cursor = oldCursor ;
		}


		#endregion

		#region Function

		/// <summary>
		/// Overridable so subclasses can change how the new position is applied.
		/// </summary>
		public virtual void MovePosition(int iL,int iT)
		{
			control.Left = iL;
			control.Top = iT;
		}

		#endregion

		#region Properity

		/// <summary>
		/// 設定控制項可以縮到最小的寬度
		/// </summary>
		public int MinWidth
		{
			get{return panel.MinWidth;}
			set{panel.MinWidth = value;}
		}
		/// <summary>
		/// 設定控制項可以縮到最小的高度
		/// </summary>
		public int MinHeight
		{
			get{return panel.MinHeight;}
			set{panel.MinHeight = value;}
		}

		/// <summary>
		/// 取得或設定此控制項是否正在被拖放
		/// </summary>
		public bool IsDragging
		{
			get{return bDrag;}
			set{bDrag = value;}
		}
		/// <summary>
		/// 此控制項是否允許移動位置
		/// </summary>
		public bool AllowMove
		{
			get{return bAllowMove;}
			set{bAllowMove = value;}
		}
		/// <summary>
		/// 取得此控制項的四個Handle
		/// </summary>
		public System.Windows.Forms.Label[] Handles
		{
			get{return panel.Handles;}
		}
		#endregion
	}

	/// <summary>
	/// Frame drawn around ControlHandle in the same parent, reaching BOX_SIZE pixels beyond each
	/// edge; its eight handle labels carry TabIndex 0 to 7, which picks the resize case, clockwise
	/// from top-left.
	/// </summary>
	public class FrontPanel : Panel 
	{
		public System.Drawing.Color BOX_COLOR = System.Drawing.Color.White;
		public const int BOX_SIZE=6;

		/// <summary>
		/// Cursor per handle index; opposite handles share a cursor.
		/// </summary>
		private Cursor[] arrArrow = new Cursor[8]{
					Cursors.SizeNWSE
					,Cursors.SizeNS
					,Cursors.SizeNESW
					,Cursors.SizeWE
					,Cursors.SizeNWSE
					,Cursors.SizeNS
					,Cursors.SizeNESW
					,Cursors.SizeWE};


		Label[] handles = new Label[8];

		Control ctl = null;
		bool bDrag = false;
		int iMinWidth = 0;
		int iMinHeight = 0;

		/// <summary>
		/// Control bounds captured at handle MouseDown; each resize step is computed from these
		/// rather than the live bounds.
		/// </summary>
		int iStartL = 0;
		int iStartT = 0;
		int iStartW = 0;
		int iStartH = 0;

		public FrontPanel()
		{
			for(int i =0 ; i<8 ;i++)
			{
				handles[i] = new Label();
				handles[i].TabIndex = i;
				handles[i].FlatStyle = FlatStyle.Flat;
				handles[i].BorderStyle = BorderStyle.FixedSingle;
				handles[i].BackColor = BOX_COLOR;//System.Drawing.Color.White;
				handles[i].Cursor = arrArrow[i];
				handles[i].Text = string.Empty;
				handles[i].BringToFront();
				handles[i].MouseDown +=new MouseEventHandler(handles_MouseDown);
				handles[i].MouseMove +=new MouseEventHandler(handles_MouseMove);
				handles[i].MouseUp +=new MouseEventHandler(handles_MouseUp);
				this.Controls.Add(handles[i]);
			}
		}

		/// <summary>
		/// Requires ControlHandle to be set; re-adding to the parent and BringToFront keep the
		/// frame above its sibling items, and the control above the frame, since Mono does not
		/// let drops and clicks through the frame's Region to the control under it.
		/// </summary>
		public void SetHandles()
		{
			if(ctl.Parent!=null)
				ctl.Parent.Controls.Add(this);
			this.BringToFront();
			ctl.BringToFront();
			MoveHandles();
			ShowHandles();
		}
		public void RemoveHandles()
		{
			if(ctl.Parent!=null)
				ctl.Parent.Controls.Remove(this);
		}

		/// <summary>
		/// Used while a handle is dragged, so the handles are not drawn at stale positions.
		/// </summary>
		public void HideHandles()
		{
			for(int i = 0 ; i< 8 ;i++)
				handles[i].Visible = false;

			this.Refresh();


		}

		public void ShowHandles()
		{
			// Control rectangle grown by BOX_SIZE on every side: a 100x40 control at (20,30) gives
			// a 112x52 frame at (14,24).
			this.SetBounds(ctl.Left -(BOX_SIZE),ctl.Top -(BOX_SIZE),ctl.Width+(BOX_SIZE*2),ctl.Height+(BOX_SIZE*2));
			for(int i = 0 ; i< 8 ;i++)
				handles[i].Visible = true;

			//做出巴浪圓筒
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

			//上方圓筒
			System.Drawing.Rectangle rectOut = new System.Drawing.Rectangle(0 , 0 , this.Width , BOX_SIZE);
			gp.AddRectangle(rectOut);
			//右方圓筒
			rectOut = new System.Drawing.Rectangle(this.Width - BOX_SIZE , BOX_SIZE , BOX_SIZE , this.Height - (BOX_SIZE * 2));
			gp.AddRectangle(rectOut);
			//下方圓筒
			rectOut = new System.Drawing.Rectangle(0 , this.Height - BOX_SIZE,this.Width , BOX_SIZE);
			gp.AddRectangle(rectOut);
			//左方圓筒
			rectOut = new System.Drawing.Rectangle(0 , BOX_SIZE, BOX_SIZE , this.Height - (BOX_SIZE * 2));
			gp.AddRectangle(rectOut);
			gp.CloseFigure();
			// The Region covers only the four border strips, so the frame's interior does not
			// cover the control.
			this.Region = new System.Drawing.Region(gp);
		}

		public void MoveHandles()
		{
			// Positions are in frame coordinates, corners at 0 or size minus BOX_SIZE and middles
			// centred: frame width 112 gives x values 0, 53 and 106.
			int iW = this.ControlHandle.Width + (BOX_SIZE*2);
			int iH = this.ControlHandle.Height + (BOX_SIZE*2);
			int size = BOX_SIZE;
			int[] xs = new int[8]{0,iW/2 - size/2 ,iW-size,iW-size,iW-size,iW/2 - size/2 ,0,0};
			int[] ys = new int[8]{0,0,0,iH/2 - size/2 ,iH-size,iH-size,iH-size,iH/2 - size/2 };

			for(int i=0 ; i < 8 ; i++)
				handles[i].SetBounds(xs[i],ys[i],BOX_SIZE,BOX_SIZE);
		}

		#region Event Handler


		private void handles_MouseDown(object sender, MouseEventArgs e)
		{
			
			// Pointer offsets are measured from the handle's own origin, which stays put during
			// the resize because the frame is not moved until MouseUp.
			iStartL = this.ctl.Left;
			iStartT = this.ctl.Top;
			iStartW = ctl.Width;
			iStartH = ctl.Height;

			bDrag = true;

			this.HideHandles();
		}

		private void handles_MouseMove(object sender, MouseEventArgs e)
		{
			int iL = ctl.Left;
			int iW = ctl.Width;
			int iT = ctl.Top;
			int iH = ctl.Height;
			if(bDrag)
			{
				// The handle's TabIndex, set in the constructor, selects which edges move.
				switch (((Label)(sender)).TabIndex)
				{
					//左上
					case 0 :
						// Left and top edges clamp so the size never drops below the minimum: Left
						// 50, Width 100, MinWidth 20 and pointer X 90 give 140, not below 130, so
						// Left becomes 130 and Width 20.
						iL = iStartL + e.X < (iStartL + iStartW) - MinWidth?(iStartL + e.X):(iStartL + iStartW- MinWidth);
						iT = iStartT + e.Y < (iStartT + iStartH) - MinHeight?(iStartT + e.Y):((iStartT + iStartH- MinHeight));
						// Width is worked out from the new iL, not from the control's current
						// Left.
						iW = iStartL + iStartW - iL;
						iH = iStartT + iStartH - iT;
						break;
						//上中
					case 1 :
						iT = iStartT + e.Y < (iStartT + iStartH) - MinHeight?(iStartT + e.Y):((iStartT + iStartH- MinHeight));
						iH = iStartT + iStartH - iT;
						break;
						//右上
					case 2 :
						// Right and bottom edges add the pointer offset to the start size, with
						// the minimum as floor: Width 100, X -90 and MinWidth 20 give 20.
						iW = iStartW + e.X > MinWidth?(iStartW + e.X):MinWidth;
						iT = iStartT + e.Y < (iStartT + iStartH) - MinHeight?(iStartT + e.Y):((iStartT + iStartH- MinHeight));
						iH = iStartT + iStartH - iT;
						break;
						//右中
					case 3:
						iW = iStartW + e.X > MinWidth?(iStartW + e.X):MinWidth;
						break;
						//右下
					case 4 :
						iW = iStartW + e.X > MinWidth?(iStartW + e.X):MinWidth;
						iH = iStartH + e.Y > MinHeight?(iStartH + e.Y):MinHeight;
						break;
						//下中
					case 5 :
						iH = iStartH + e.Y > MinHeight?(iStartH + e.Y):MinHeight;
						break;
						//左下
					case 6 :
						iL = iStartL + e.X < (iStartL + iStartW) - MinWidth?(iStartL + e.X):(iStartL + iStartW- MinWidth);
						iW = iStartL + iStartW - iL;
						iH = iStartH + e.Y > MinHeight?(iStartH + e.Y):MinHeight;
						break;
						//左中
					case 7:
						iL = iStartL + e.X < (iStartL + iStartW) - MinWidth?(iStartL + e.X):(iStartL + iStartW- MinWidth);
						iW = iStartL + iStartW - iL;
						break;
				}

				// The control is kept inside its parent's top-left corner.
				iL = iL < 0 ?0:iL;
				iT = iT < 0 ?0:iT;

				//詢問sender是否支援ReportWriter型態，通常只和Section有關聯
				//如果可以，會將目前最新的資料內容下載傳到呼叫Section支援此interface的method，其他的都預設是不支援
				if(this.ctl is Evnevia.UI.Controls.ReportWriters.IReportWriter && ctl.Parent != null)
				{
					ReSetSectionWidth obj = new ReSetSectionWidth();
					obj.RePositionSection((IDragDropControl)ctl.Parent,0);
				}
				ctl.SetBounds(iL,iT,iW,iH);
			}
		}

		private void handles_MouseUp(object sender, MouseEventArgs e)
		{
			bDrag = false;
			ctl.Top = BOX_SIZE ;
			// Removing and re-adding the frame brings it and the control back to the front and
			// refits it to the new bounds.
			RemoveHandles();
			SetHandles();

		}

		#endregion

		#region Function override
		/// <summary>
		/// While not resizing, strokes a hatched pen twice BOX_SIZE wide along the panel edge; half
		/// of it lies outside the panel, leaving a BOX_SIZE band inside.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(!bDrag)
			{
				using(System.Drawing.Drawing2D.HatchBrush brush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent70 ,this.BackColor ))
				using(System.Drawing.Pen pen = new System.Drawing.Pen(brush ,BOX_SIZE*2))
				using(System.Drawing.Graphics graphics = this.CreateGraphics())
				{
					graphics.DrawRectangle(pen ,0,0, this.Width , this.Height);
				}
			}
			base.OnPaint(e);
		}

		#endregion

		#region Properity

		public Label[] Handles
		{
			get{return handles;}
			set{handles=value;}
		}

		public Control ControlHandle
		{
			get{return ctl;}
			set{ctl = value;}
		}

		/// <summary>
		/// 設定控制項可以縮到最小的寬度
		/// </summary>
		public int MinWidth
		{
			get{return iMinWidth;}
			set{iMinWidth = value;}
		}
		/// <summary>
		/// 設定控制項可以縮到最小的高度
		/// </summary>
		public int MinHeight
		{
			get{return iMinHeight;}
			set{iMinHeight = value;}
		}

		#endregion
	}
}
