/*
 * Lets the user build lines by choosing a source point and a target point in either order. The
 * first call stores a pending point, and while one is pending every mouse move redraws a
 * rubber-band line from it to the cursor. The second call runs the validation hooks on both
 * points, creates the line through LineControlFactory, and wires its Click and KeyDown. The
 * adapter also tracks the selected line and deletes it when Delete is pressed.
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
	public class LineControlsAdapter
	{
		#region Members
		private LineControlCollection lines = new LineControlCollection();
		private Control ctlParent = null;
		private LinePoints.LinePoint pointSource=null, pointTarget= null;		
		private LineControl lineCurrent= null;
		#endregion
		#region Constructor
		public LineControlsAdapter(Control ctlParent)
		{
			this.ctlParent = ctlParent;
			ParentControl.MouseMove +=new MouseEventHandler(ParentControl_MouseMove);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Subscribes the adapter so clicks update the current line and Delete removes the selected
		/// one.
		/// </summary>
		public LineControl AddLine(LinePoints.LinePoint sourcePoint, LinePoints.LinePoint targetPoint)
		{
			LineControl lineControl= LineControlFactory.CreateNewLine(this, sourcePoint, targetPoint);
			lineControl.Click+=new LineControlClickEventHandler(line_Click);
			lineControl.KeyDown +=new LineControlKeyDownEventHandler(line_KeyDown);
			return lineControl;
		}
		/// <summary>
		/// Deselects and clears the current line, returning the line that was current (or null).
		/// </summary>
		public LineControl SetCurrentLineNull() 
		{
			LineControl line = lineCurrent;
			if (lineCurrent!= null) 
			{
				lineCurrent.IsSelect = false;
				lineCurrent = null;
			}			
			return line;
		}
		#endregion
		#region Events
		private void ParentControl_MouseMove(object sender, MouseEventArgs e)
		{
			// Refresh first erases the previous rubber band; the line is then drawn directly, not
			// stored, so the next repaint removes it. A pending source takes precedence over a
			// pending target.
			Graphics graphics = ctlParent.CreateGraphics();
			graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (pointSource != null) 
			{								
				ctlParent.Refresh();
				graphics.DrawLine(new Pen(Color.Black), pointSource.JoinPoint, new Point(e.X,e.Y));
			} 
			else if (pointTarget != null) 
			{
				ctlParent.Refresh();
				graphics.DrawLine(new Pen(Color.Black), pointTarget.JoinPoint, new Point(e.X,e.Y));
			}
			graphics.Dispose();
		}
		private void line_Click(LineControl line, EventArgs args)
		{
			// The controller has already set IsSelect on the clicked line, so only the previous
			// selection needs clearing; clicking the same line again changes nothing.
			if (lineCurrent != line)
			{
				if (lineCurrent != null)
					lineCurrent.IsSelect = false;
				lineCurrent = line;
			}
		}
		private void line_KeyDown(LineControl line, KeyEventArgs key)
		{
			// Every line receives every key press from the parent, so the IsSelect check limits
			// deletion to the selected line.
			if (key.KeyData == Keys.Delete && line.IsSelect)
				RemoveLine(line);
		}
		#endregion
		#region Methods

		/// <summary>
		/// With a target pending, checks run in this order: the new point's own check, the target's
		/// own check, then the target against the new point. Any exception clears the pending
		/// target, shows its message, and repaints to remove the rubber band. Without a pending
		/// target, the point just becomes (or replaces) the pending source. Returns the new line or
		/// null.
		/// </summary>
		public LineControl SetSource(LinePoints.LinePoint point)
		{
			LineControl lineControl = null; 
			try 
			{
				if (pointTarget != null && point != null) 
				{
					point.AddLineValidation();
					pointTarget.AddLineValidation();
					pointTarget.AddLineValidation(point);
					lineControl = AddLine(point, pointTarget);
					pointTarget = null;
				}
				else 
					pointSource = point;
			}
			catch (Exception ex) 
			{
				pointTarget = null;
				WarningDialog.Show(ex.Message.ToString());
				ParentControl.Refresh();
			}
			return lineControl;
		}
		/// <summary>
		/// Mirror of SetSource: with a source pending it validates and connects; otherwise the
		/// point becomes the pending target. A failure clears the pending source.
		/// </summary>
		public LineControl SetTarget(LinePoints.LinePoint point)
		{
			LineControl lineControl=null;
			try 
			{
				if (pointSource != null && point != null) 
				{
					point.AddLineValidation();
					pointSource.AddLineValidation();
					pointSource.AddLineValidation(point);
					lineControl= AddLine(pointSource, point);
					pointSource= null;
				}
				else 
					pointTarget = point;
			}
			catch (Exception ex) 
			{
				pointSource = null;
				WarningDialog.Show(ex.Message.ToString());
				ParentControl.Refresh();
			}
			return lineControl;
		}
		public void RemoveLine(LineControl line)
		{
			// Undoes the registrations from LineControlFactory, tells the function box behind a
			// FunctionSourceLinePoint target to drop the line, then disposes it to unhook the
			// parent's events.
			line.SourcePoint.Lines.Remove(line);
			line.TargetPoint.Lines.Remove(line);
			if (line.TargetPoint is FunctionSourceLinePoint)
				((FunctionBox)((FunctionSourceLinePoint) line.TargetPoint).MapPoint.MapObject).RemoveMapLines(line);
			this.Lines.Remove(line);
			line.Dispose();
		}
		#endregion
		#region Properties
		public LineControlCollection Lines
		{
			get
			{
				return lines;
			}
			set
			{
				lines = value;
			}
		}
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
		public LineControl CurrentLineControl
		{
			get
			{
				return lineCurrent;
			}
			set
			{
				lineCurrent= value;
			}
		}
		#endregion
	}
}
