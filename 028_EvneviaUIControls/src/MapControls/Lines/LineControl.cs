/*
 * A drawn connection between two LinePoints on a parent control. It is a plain object rather than
 * a Control, so it cannot receive input itself. Its constructor creates a
 * LineControlFunctionController that listens to the parent's input and raises this line's
 * MouseOver, MouseLeave, Click and KeyDown through the On methods. IsOver and IsSelect are the
 * hover and selection flags that the controller and LineControlsAdapter update. StartPoint and
 * EndPoint read live from the two LinePoints, so the geometry follows the points as they move.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;

namespace Evnevia.UI.Controls.MapControls.Lines
{
	public class LineControl
	{
		private LinePoints.LinePoint sourcePoint, targetPoint;
		private LineControlMouseOverEventHandler onMouseOver;
		private LineControlMouseLeaveEventHandler onMouseLeave;
		private LineControlClickEventHandler onClick;
		private LineControlPaintEventHandler onPaint;
		private LineControlKeyDownEventHandler onKeyDown;
		
		/// <summary>
		/// Only stored and returned here.
		/// </summary>
		private bool bIsHidden = false;
 		private Control ctlParent = null;
		/// <summary>
		/// New for each line; LineControlCollection's string indexer matches against its ToString
		/// form.
		/// </summary>
		private Guid lineId = System.Guid.NewGuid();
		private LineControlFunctionController functionController= null;
		private bool bIsOver = false, bIsSelect = false;
 		
		#region Constructor
		/// <summary>
		/// Creating the controller hooks the parent's events at once, so the handlers stay attached
		/// until Dispose is called.
		/// </summary>
		public LineControl (Control ctlParent)
		{
			this.ctlParent = ctlParent;
			functionController = new LineControlFunctionController(ctlParent, this);
		}
		#endregion
		#region Events
		/// <summary>
		/// Handlers are kept in private delegate fields so the On methods below can invoke them
		/// directly.
		/// </summary>
		public event LineControlMouseOverEventHandler MouseOver
		{
			add 
			{ 
				onMouseOver += value; 
			}
			remove  
			{ 
				onMouseOver -= value; 
			}
		}
		public event LineControlMouseLeaveEventHandler MouseLeave
		{
			add 
			{ 
				onMouseLeave += value; 
			}
			remove  
			{ 
				onMouseLeave -= value; 
			}
		}
		public event LineControlClickEventHandler Click
		{
			add 
			{ 
				onClick += value; 
			}
			remove  
			{ 
				onClick -= value; 
			}
		}
		public event LineControlPaintEventHandler Paint
		{
			add 
			{ 
				onPaint += value; 
			}
			remove  
			{ 
				onPaint -= value; 
			}
		}
		public event LineControlKeyDownEventHandler KeyDown
		{
			add 
			{ 
				onKeyDown += value; 
			}
			remove  
			{ 
				onKeyDown -= value; 
			}
		}
		/// <summary>
		/// Each On method raises its event only when at least one handler is attached.
		/// </summary>
		public virtual void OnMouseOver(MouseEventArgs args)
		{
			if (onMouseOver != null)
				onMouseOver(this, args);
		}
		public virtual void OnMouseLeave(EventArgs args)
		{
			if (onMouseLeave != null)
				onMouseLeave(this, args);
		}
		public virtual void OnClick(EventArgs args)
		{
			if (onClick != null)
				onClick(this, args);
		}
		public virtual void OnPaint(PaintEventArgs e)
		{
			if (onPaint != null)
				onPaint(this, e);
		}
		public virtual void OnKeyDown(KeyEventArgs key)
		{
			if (onKeyDown != null)
				onKeyDown(this, key);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Only detaches the controller from the parent; removing the line from points and
		/// collections is LineControlsAdapter.RemoveLine's job.
		/// </summary>
		public void Dispose()
		{
			functionController.Dispose();
		}
		#endregion

		#region Properties
		public Control ParentControl
		{
			get
			{
				return ctlParent;
			}
			set
			{
				ctlParent = value;
			}
		}
		public Guid Id
		{
			get
			{
				return lineId;
			}
			set
			{
				lineId = value;
			}
		}
		public bool IsHidden
		{
			get
			{
				return bIsHidden;
			}
			set
			{
				bIsHidden = value;
			}
		}
		public LineControlFunctionController LineControlFunctionController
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
		/// <summary>
		/// Reads the source point's JoinPoint on every call, so SourcePoint must be set before hit
		/// testing or painting.
		/// </summary>
		public Point StartPoint
		{
			get
			{
				return sourcePoint.JoinPoint;
			}
		}
		/// <summary>
		/// Same as StartPoint, but for the target point.
		/// </summary>
		public Point EndPoint
		{
			get
			{
				return targetPoint.JoinPoint;
			}
		}
		public LinePoints.LinePoint SourcePoint
		{
			get
			{
				return sourcePoint;
			}
			set
			{
				sourcePoint = value;
			}
		}
		public LinePoints.LinePoint TargetPoint
		{
			get
			{
				return targetPoint;
			}
			set
			{
				targetPoint = value;
			}
		}
		public bool IsOver
		{
			get
			{
				return bIsOver;
			}
			set
			{
				bIsOver = value;
			}
		}
		public bool IsSelect
		{
			get
			{
				return bIsSelect;
			}
			set
			{
				bIsSelect = value;
			}
		}
		public string SourcePointName
		{
			get
			{
				return sourcePoint.PointName;
			}
		}
		/// <summary>
		/// Reads through the TargetPoint property, which returns the same field as targetPoint.
		/// </summary>
		public string TargetPointName
		{
			get
			{
				return TargetPoint.PointName;
			}
		}

		#endregion
	}
}
