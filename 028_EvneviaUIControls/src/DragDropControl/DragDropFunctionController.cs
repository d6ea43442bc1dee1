/*
 * Attaches drag-and-drop, keyboard, focus and paint behaviour to a control that implements
 * IDragDropControl, by subscribing handlers to its events in the constructor. A drop is handled in
 * two steps: control_DragDrop only hands the dropped object to the control's Adapter through
 * StartAddDragDropObject, and a later MouseMove, once Adapter.IsAdd is true, places it at the
 * pointer and clears the pending state. Dragging a control that is already this one, a child, a
 * sibling or related by containment is replayed as OnMouseMove and OnMouseUp calls on that control
 * instead of being added as a copy. Delete, Left, Right and Ctrl keys remove focused controls,
 * cycle focus through the parent's ControlNav list, and toggle the enclosing page's MultiSelect,
 * which GotFocus reads when it sets focus.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls;


using Evnevia.ComposerCommon.Assembly;
namespace Evnevia.UI.Controls.DragDropControl
{
	/// <summary>
	/// 滑鼠拖曳事件處理器
	/// </summary>
	public class DragDropFunctionController
	{
		int iBorderWidth = 4;
		Control control = null;
		/// <summary>
		/// Sender types accepted for a copy drop; while this is null, DragOver leaves the effect at
		/// None for every payload, including controls that would otherwise be moved.
		/// </summary>
		string[] strAllowDTypes = null;
		bool bCanDel = true;
		/// <summary>
		/// Last pointer position, in the dragged control's client coordinates, from the replayed
		/// move in DragOver.
		/// </summary>
		int iMouseLastX = 0;
		int iMouseLastY = 0;

		/// <summary>
		/// The argument must also be a System.Windows.Forms.Control; the cast throws
		/// InvalidCastException otherwise.
		/// </summary>
		public DragDropFunctionController(IDragDropControl control)
		{
			this.control = (System.Windows.Forms.Control)control;
			this.control.DragOver += new System.Windows.Forms.DragEventHandler(control_DragOver);
			this.control.DragDrop += new System.Windows.Forms.DragEventHandler(control_DragDrop);
			this.control.KeyDown += new System.Windows.Forms.KeyEventHandler(control_KeyDown);
			this.control.KeyUp += new System.Windows.Forms.KeyEventHandler(control_KeyUp);
			this.control.Paint += new System.Windows.Forms.PaintEventHandler(control_Paint);
			this.control.Click += new System.EventHandler(control_Click);
			this.control.GotFocus += new System.EventHandler(control_GotFocus);
			this.control.ControlRemoved += new System.Windows.Forms.ControlEventHandler(control_ControlRemoved);
			this.control.MouseMove += new System.Windows.Forms.MouseEventHandler(control_MouseMove);
		}

		/// <summary>
		/// Picks the drag effect: None unless the data is a DragDropData, Move when the dragged
		/// object is a control tied to this one (checked below), and Copy when SenderType matches
		/// an entry of AllowDropTypes and the Move case did not apply.
		/// </summary>
		private void control_DragOver(object sender, System.Windows.Forms.DragEventArgs drgevent)
		{
			// Reset first, so each early return leaves the drop refused.
			drgevent.Effect = System.Windows.Forms.DragDropEffects.None;
			if(!CheckDragDropData(drgevent.Data))
				return;
			//check if type is allow drop 
			bool isAllow=false;
			if(strAllowDTypes!=null)
			{
				foreach(string s in strAllowDTypes)
					if(((DragDropData)drgevent.Data).SenderType == s)
					{
						isAllow=true;
						break;
					}

				if(((DragDropData)drgevent.Data).PassObject is System.Windows.Forms.Control)
				{
					System.Windows.Forms.Control ctlSender = (System.Windows.Forms.Control)((DragDropData)drgevent.Data).PassObject;

					// Assumes this control has a parent; the test covers siblings, this control
					// itself, containment in either direction as CheckContainParent reports it,
					// and direct children.
					if(((System.Windows.Forms.Control)Control).Parent.Controls.Contains(ctlSender) ||
						Control.Equals(ctlSender)||
						DragDropControlFactory.CheckContainParent(ctlSender,(System.Windows.Forms.Control)Control)||
						((System.Windows.Forms.Control)Control).Controls.Contains(ctlSender))
					{
						//call control's function to trigger ddcontrol itself

						System.Drawing.Point p = new System.Drawing.Point(drgevent.X,drgevent.Y);
						// DragEventArgs X and Y are screen coordinates, so they are converted to
						// the dragged control's client space before building the mouse event.
						System.Drawing.Point np = ctlSender.PointToClient(p);
						MouseEventArgs e = new MouseEventArgs(MouseButtons.Left,1,np.X,np.Y,1);
						iMouseLastX = np.X;
						iMouseLastY = np.Y;
						// Calls the dragged control's protected OnMouseMove through
						// AssemblyHelper, so its MouseMove handlers run as if the pointer were
						// moving over it during the drag.
						AssemblyHelper.RaiseProtectedMethod(ctlSender,"OnMouseMove",new System.Object[]{e});
						drgevent.Effect = DragDropEffects.Move;
						// Cleared so the Copy branch below cannot override the Move effect.
						isAllow = false;
					}
				}
			}
			if(isAllow)
				drgevent.Effect = System.Windows.Forms.DragDropEffects.Copy;
		}

		/// <summary>
		/// Completes a pending drop: the stored PassObject is added at the pointer as a control
		/// when it is an IDragDropControl, otherwise as DragDropData, and IsAdd and PassObject are
		/// then cleared so the object is added once.
		/// </summary>
		private void control_MouseMove(object sender, MouseEventArgs e)
		{
			if(Control.Adapter.IsAdd)
			{
				if(CheckDragDropControl(Control.Adapter.PassObject))
					Control.Adapter.AddDragDropControl((System.Windows.Forms.Control)Control.Adapter.PassObject,e.X,e.Y);
				else
					Control.Adapter.AddDragDrop((DragDropData)Control.Adapter.PassObject,e.X,e.Y);

				Control.Adapter.IsAdd = false;
				Control.Adapter.PassObject = null;
			}
		}


		// control's DragDrop handler , call by DragDropEvent
		private void control_DragDrop(object sender, System.Windows.Forms.DragEventArgs drgevent)
		{

			
			// Drop coordinates are converted from screen to this control's client space for the
			// replayed OnMouseUp.
			System.Drawing.Point p = new System.Drawing.Point(drgevent.X,drgevent.Y);
			p = ((System.Windows.Forms.Control)Control).PointToClient(p);
			//如果是DragDropData
			if(CheckDragDropData(drgevent.Data))
			{
				object obj = ((DragDropData)drgevent.Data).PassObject;
				if(obj!=null && obj is System.Windows.Forms.Control)
				{
					// Move was set by DragOver for a control dragged within its own area, so the
					// drop ends that control's own drag instead of adding it again.
					if(drgevent.Effect == DragDropEffects.Move)
					{
						MouseEventArgs e = new MouseEventArgs(MouseButtons.Left,1,p.X,p.Y,1);
						AssemblyHelper.RaiseProtectedMethod(obj,"OnMouseUp",new System.Object[]{e});
					}
					else if(!Control.Equals(obj)||DragDropControlFactory.CheckContainParent((System.Windows.Forms.Control)obj,(System.Windows.Forms.Control)Control))
						//when sender = receiver do nothing
						Control.Adapter.StartAddDragDropObject(obj);
				}
				else if(obj!=null)
					Control.Adapter.StartAddDragDropObject(drgevent.Data);
			}
		}

		// control's KeyDown handler
		private void control_KeyDown(object sender, System.Windows.Forms.KeyEventArgs k)
		{
			//if Delete, delete focused container and children
			if(k.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				// Inside a report page, Delete removes every focused control in the page's rows;
				// elsewhere only this control is removed from its parent, and only while it is
				// focused and CanDelete is true.
				ReportWriters.ReportWriterPage writer = this.GetWriter();
				if( writer != null)
				{
					this.DeleteAllOnFocusControls(writer);
				}else{
					//remove from parent
					if(((IDragDropControl)sender).IsFocus && Control.FunctionController.CanDelete)
					{

						System.Windows.Forms.Control parent = control.Parent;
						if(parent!=null)
							((IDragDropControl)parent).Adapter.RemoveControl((IDragDropControl)control);
					}
				}
			}

			//focus to previous control
			else if(k.KeyCode == Keys.Left)
			{
				// Left and Right wrap around the parent's ControlNav list; nothing happens when no
				// neighbour is found.
				IDragDropControl ctlPrev = FindPreviousControl();
				if(ctlPrev!=null)
					((Control)ctlPrev).Focus();
			}//focus to next control
			else if(k.KeyCode == Keys.Right)
			{
				IDragDropControl ctlNext = FindNextControl();
				if(ctlNext!=null)
					((Control)ctlNext).Focus();
			}
			else if(k.KeyCode == Keys.ControlKey)
			{
				// Holding Ctrl sets the page's MultiSelect until KeyUp clears it; while it is set,
				// GotFocus passes false as SetFocus's second argument.
				ReportWriters.ReportWriterPage writer = this.GetWriter();
				if( writer != null)
				{
					writer.MultiSelect = true;
				}				
			}

		}

		// control's ketUp handler
		private void control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.ControlKey)
			{
				ReportWriters.ReportWriterPage writer = this.GetWriter();
				if( writer != null)
				{
					writer.MultiSelect = false;
				}				
			}
		}

		// 找到最上層的DDControl，讓它Focus
		//return Focused Control
		public IDragDropControl DoTopFocus(IDragDropControl ctlNext)
		{
			((Control)ctlNext).Focus();
			// When the control does not take focus, the same is tried on its parent, going up
			// while parents implement IDragDropControl; the result is the first control that
			// reports IsFocus, or null.
			if(!ctlNext.IsFocus)
			{
				IDragDropControl ctlTop = ((Control)ctlNext).Parent as IDragDropControl;
				return ctlTop == null ? null : DoTopFocus(ctlTop);
			}
			else
				return ctlNext;
		}

		/// <summary>
		/// Returns the direct parent only, or null when that parent is not an IDragDropControl.
		/// </summary>
		public IDragDropControl FindTopControl()
		{
			IDragDropControl ctlNext = ((Control)Control).Parent as IDragDropControl;
			return ctlNext;
		}

		/// <summary>
		/// Returns the ControlNav entry before this control, wrapping from the first to the last:
		/// with three entries and this control at index 0, index 2 is returned. Null when there is
		/// no parent or this control is not listed.
		/// </summary>
		public IDragDropControl FindPreviousControl()
		{
			//get parent
			IDragDropControl ctlParent = Control.Adapter.FindFirstParent(Control);
			if(ctlParent == null)
				return null;

			int index = ctlParent.Adapter.ControlNav.IndexOf(Control);
			if(index <0)//not found
				return null;
			// if not first , get previous
			if(index > 0)
				return (IDragDropControl)ctlParent.Adapter.ControlNav[index-1];
			else//get last
				return (IDragDropControl)ctlParent.Adapter.ControlNav[ctlParent.Adapter.ControlNav.Count-1];
		}

		/// <summary>
		/// Returns the ControlNav entry after this control, wrapping from the last to the first:
		/// with three entries and this control at index 2, index 0 is returned.
		/// </summary>
		public IDragDropControl FindNextControl()
		{
			//get parent
			IDragDropControl ctlParent = Control.Adapter.FindFirstParent(Control);
			if(ctlParent == null)
				return null;

			int index = ctlParent.Adapter.ControlNav.IndexOf(Control);
			if(index <0)//not found
				return null;
			// if not last , get next
			if(index < ctlParent.Adapter.ControlNav.Count-1)
				return (IDragDropControl)ctlParent.Adapter.ControlNav[index+1];
			else//get first
				return (IDragDropControl)ctlParent.Adapter.ControlNav[0];
		}

		// control's GotFocus handler
		public void control_GotFocus(object sender , System.EventArgs args)
		{

			// With an IDragDropControl parent, the parent's Adapter focuses this control, passing
			// false while the page is in MultiSelect and true otherwise; without one, this
			// control's own Adapter resets all focus.
			System.Windows.Forms.Control parent = control.Parent;
			if(parent!=null)
				//set focus
				if(this.CheckDragDropControl(parent))
				{
					Evnevia.UI.Controls.ReportWriters.ReportWriterPage page =  this.GetWriter();
					if(page!=null)
					{
						if(page.MultiSelect)
							((IDragDropControl)parent).Adapter.SetFocus((IDragDropControl)control,false);
						else
							((IDragDropControl)parent).Adapter.SetFocus((IDragDropControl)control,true);
					}else
						((IDragDropControl)parent).Adapter.SetFocus((IDragDropControl)control,true);
				}else
					//重置成未選取
					((IDragDropControl)control).Adapter.ResetAllFocus((IDragDropControl)control);			
			

		}

		// control click handler
		private void control_Click(object sender , System.EventArgs args)
		{
			// A click reuses the focus logic, so clicking a control that already has focus, which
			// raises no GotFocus, still updates the selection.
			control_GotFocus(sender,args);
		}
		// conrol paint handler
		private void control_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Forwards painting to the overridable OnPaint below.
			OnPaint(e);
		}

		/// <summary>
		/// called when control removed from the container
		/// templates always contain the same control
		/// so a copy of control has to remove from templates when it is removed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void control_ControlRemoved(object sender, System.Windows.Forms.ControlEventArgs args)
		{
			// Keeps the Adapter's DragDropControls list in step with the child controls: when a
			// child leaves this control, its entry goes too.
			if(((IDragDropControl)control).Adapter.DragDropControls.Controls.Contains(args.Control))
				((IDragDropControl)control).Adapter.DragDropControls.RemoveControl((IDragDropControl)args.Control);
		}


		/// <summary>
		/// Walks up from the parent by exact full type name until a ReportWriterPage or MapperPanel
		/// or the top is reached; a subclass of either does not stop the walk. The cast fails for
		/// anything but a page, and the caught exception leaves null, so a MapperPanel ancestor
		/// also gives null.
		/// </summary>
		private Evnevia.UI.Controls.ReportWriters.ReportWriterPage GetWriter()
		{
			System.Windows.Forms.Control ctl = this.control.Parent;
			Evnevia.UI.Controls.ReportWriters.ReportWriterPage writer = null;
			if(ctl != null)
			{
				while(!(ctl.GetType().ToString().CompareTo("Evnevia.UI.Controls.ReportWriters.ReportWriterPage")==0||ctl.GetType().ToString().CompareTo("Evnevia.UI.Controls.MapControls.MapperPanel")==0))
				{

					if(ctl.Parent != null)
						ctl = ctl.Parent;
					else
						break;
				}
				
				try{
					writer = (Evnevia.UI.Controls.ReportWriters.ReportWriterPage)ctl;
				}catch(System.Exception e)
				{
					string val = e.Message;
				}
			}
			return writer;
		}


		/// <summary>
		/// Focused controls are collected first and deleted afterwards, so the Controls collections
		/// being enumerated are not changed during the walk. Only children of FirstPage that cast
		/// to ReportWriterRow are searched; others are skipped by the catch.
		/// </summary>
		private void DeleteAllOnFocusControls(Evnevia.UI.Controls.ReportWriters.ReportWriterPage ctlWriter)
		{

			IDragDropControl ctl = null;
			Evnevia.UI.Controls.ReportWriters.ReportWriterRow ctlRow = null; 
			object ctlChild = null;
			System.Collections.ArrayList alCol = new System.Collections.ArrayList();

			if(ctlWriter == null)
				return;
			
			foreach(System.Windows.Forms.Control  j in ((System.Windows.Forms.Control)(ctlWriter.FirstPage)).Controls)
			{
				try
				{
					ctlRow = (Evnevia.UI.Controls.ReportWriters.ReportWriterRow)j;

					for(int i=0;i<ctlRow.Adapter.DragDropControls.Controls.Count;i++)
					{
						ctlChild = ctlRow.Adapter.DragDropControls.Controls[i];
						ctl = (IDragDropControl)ctlChild;
						try
						{
							GetSelectedDDControls(ctl , ref alCol);
						}
						catch
						{}
					}

				}
				catch
				{}
			}

			foreach(object i in alCol)
			{
				IDragDropControl ctlX = (IDragDropControl)i;
				DeleteControlOneByOne(ctlX);
			}
		}

		/// <summary>
		/// Depth-first: adds ctl when it reports IsFocus, then recurses into each child
		/// implementing IDragDropControl, so focused descendants are collected whether or not their
		/// container is focused.
		/// </summary>
		private void GetSelectedDDControls(IDragDropControl ctl,ref System.Collections.ArrayList col)
		{
			try
			{
				if(ctl.IsFocus)
					col.Add(ctl);

				foreach(System.Windows.Forms.Control test in ((Control)ctl).Controls)
				{
					if(test is IDragDropControl)
					{
						try
						{
							GetSelectedDDControls((IDragDropControl)test,ref col);
						}catch{}
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// When CanDelete allows, removes the control through its parent's Adapter and then checks
		/// whether the container above is left empty.
		/// </summary>
		private void DeleteControlOneByOne(IDragDropControl control)
		{
			if(control.FunctionController.Control.FunctionController.CanDelete)
			{

				System.Windows.Forms.Control parent = control.FunctionController.control.Parent;
				if(parent!=null)
					((IDragDropControl)parent).Adapter.RemoveControl((IDragDropControl)control.FunctionController.control);

				DeleteFindRowParent((IDragDropControl)parent);
				
			}
		}

		/// <summary>
		/// Removes controlX's ParentControl from its own parent when that ParentControl holds no
		/// drag-drop controls and its parent implements IDragDropControl.
		/// </summary>
		private void DeleteFindRowParent(IDragDropControl controlX)
		{
			IDragDropControl control  = controlX.Adapter.ParentControl;

			if(((System.Windows.Forms.Control)control).Parent is IDragDropControl && control.Adapter.DragDropControls.Controls.Count == 0)
			{
				((IDragDropControl)((System.Windows.Forms.Control)control).Parent).Adapter.RemoveControl((IDragDropControl)controlX.Adapter.ParentControl);
			}

		}
		public virtual void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			if(((IDragDropControl)control).IsFocus)
			{
			}
		}


		/// <summary>
		/// Compared against DragDropData.SenderType in DragOver.
		/// </summary>
		public string[] AllowDropTypes
		{
			get{return strAllowDTypes;}
			set{strAllowDTypes = value;}
		}

		public int BorderWidth
		{
			get{return iBorderWidth;}
			set{iBorderWidth = value;}
		}

		public IDragDropControl Control
		{
			get{return (IDragDropControl)control;}
		}

		public bool CanDelete
		{
			get{return bCanDel;}
			set{bCanDel = value;}
		}

		/// <summary>
		/// Type tests used to tell drag payloads and drop targets apart.
		/// </summary>
		public bool CheckDragDropData(object oData)
		{
			if(oData is DragDropData)
				return true;
			else
				return false;
		}
		public bool CheckDragDropControl(object oControl)
		{
			if(oControl is IDragDropControl)
				return true;
			else
				return false;
		}

	}
}
