using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.DragDropControl;


namespace Evnevia.UI.Controls.ReportWriters
{
	/// <summary>
	///FunctionController  base class  which is same with reportwriterfunctioncontrollers .
	/// </summary>
	public class ReportWriterFunctionControllerBase : DragDropFunctionController
	{
		/// <summary>
		/// While false, every handler and ReConfigure do nothing. Suspend is used to batch
		/// structural changes.
		/// </summary>
		protected bool bLayout=true;

		/// <summary>
		/// The controlled drag-drop control as the WinForms control it is.
		/// </summary>
		protected new System.Windows.Forms.Control Control
		{
			get {return (System.Windows.Forms.Control)base.Control;}
		}
		
		public ReportWriterFunctionControllerBase(IDragDropControl control):base(control)
		{
			this.Control.ControlRemoved+=new ControlEventHandler(Control_ControlRemoved);
			this.Control.ControlAdded+=new ControlEventHandler(Control_ControlAdded);
			this.Control.SizeChanged+=new EventHandler(ReportWriterFunctionControllerBase_SizeChanged);
			this.Control.DragOver+=new DragEventHandler(ReportWriterFunctionControllerBase_DragOver);
			this.Control.DragLeave+=new EventHandler(ReportWriterFunctionControllerBase_DragLeave);
			this.Control.DragDrop+=new DragEventHandler(ReportWriterFunctionControllerBase_DragDrop);
		}

		private void ReportWriterFunctionControllerBase_DragOver(object sender, DragEventArgs e)
		{
			if(bLayout)
			{
                 // Draws straight onto the screen as drop feedback. DragLeave and DragDrop call
                 // Refresh to erase it.
                 using(Graphics grap=this.Control.CreateGraphics())
				using(Pen p=new Pen(Color.Red,2))
				{
					grap.DrawRectangle(p,0,0,this.Control.Width,this.Control.Height);
				}
			}
		}
		private void ReportWriterFunctionControllerBase_DragLeave(object sender, EventArgs e)
		{
			if(bLayout)
				this.Control.Refresh();
		}
		private void ReportWriterFunctionControllerBase_DragDrop(object sender, DragEventArgs e)
		{
			if(bLayout)
				this.Control.Refresh();
		}
		/// <summary>
		/// Reconfigures the layout when a child control is removed.
		/// </summary>
		private void Control_ControlRemoved(object sender, ControlEventArgs args)
		{
			if(bLayout)
				ReConfigure();
		}
		
		private void Control_ControlAdded(object sender, ControlEventArgs args)
		{
			if(bLayout)
				ReConfigure();
			// Each added child's size changes also trigger relayout, so the layout follows cell
			// resizes.
			args.Control.SizeChanged+=new EventHandler(ChildControl_SizeChanged);
		}

		private void ChildControl_SizeChanged(object sender, EventArgs args)
		{
			if(bLayout)
				ReConfigure();
		}
		/// <summary>
		/// Handles repositioning of child controls when the table is resized.
		/// </summary>
		private void ReportWriterFunctionControllerBase_SizeChanged(object sender, EventArgs args)
		{
			if(bLayout)
				ReConfigure();
		}

		/// <summary>
		/// Reconfigures the layout of the table and its child controls.
		/// </summary>
		public virtual void ReConfigure()
		{		
			
			if(bLayout)
			{
				// reposition the controls
				this.ReportWriterAdapterBase.RePositionByLeft(this.ReportWriterAdapterBase.VGap);

				// resize the controls
				this.ReportWriterAdapterBase.ReSizeWidth(this.ReportWriterAdapterBase.HGap);

				// sort them so we don't get overlapping while moving
				this.ReportWriterAdapterBase.DragDropControls.ReArrageByTop();

				// reposition the controls
				this.ReportWriterAdapterBase.RePositionByTop(this.ReportWriterAdapterBase.VGap);

				// resize the controls
				this.ReportWriterAdapterBase.ReSizeHeight(this.ReportWriterAdapterBase.VGap);

				// handle the child controls that must resize to parents width
				this.ReportWriterAdapterBase.ReSizeChildWidth(this.Control.Width);
			}
		}

		#region variables
		public ReportWriterAdapterBase ReportWriterAdapterBase
		{
			get {return ((ReportWriterAdapterBase)base.Control.Adapter);}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Suspend layout
		/// </summary>
		public void Suspend()
		{
			bLayout=false;
		}

		/// <summary>
		/// Resume Layout
		/// </summary>
		public void Resume()
		{
			bLayout=true;
		}
		#endregion
	}
}
