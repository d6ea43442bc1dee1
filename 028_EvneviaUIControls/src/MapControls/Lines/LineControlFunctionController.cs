/*
 * Gives one LineControl its mouse and keyboard behaviour by listening to the parent control's
 * events. On each mouse move it hit-tests the cursor against a narrow band around the line and
 * raises MouseOver or MouseLeave only when the hover state changes. A click while hovering marks
 * the line selected and raises Click. Every key press on the parent is forwarded to the line.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{
	public partial class LineControlFunctionController
	{
        private Control ctlParent= null;
		private LineControl line = null;
		/// <summary>
		/// Line equation terms that CalLineConstant recomputes from the current endpoints before
		/// each hit test.
		/// </summary>
		private int iConstant=0, iYConstant=0,iUpper=0, iLower=0;
		
		#region Constructor
		public LineControlFunctionController (Control ctlParent, LineControl line)
		{
            this.line = line;
			this.ctlParent = ctlParent;		
			// Each line adds its own four handlers to the parent, so the parent runs them once per
			// existing line.
			this.ctlParent.MouseMove += new MouseEventHandler(ctlParent_MouseMove);
			this.ctlParent.Click += new EventHandler(ctlParent_Click);
			this.ctlParent.Paint += new PaintEventHandler(ctlParent_Paint);
			this.ctlParent.KeyDown +=new KeyEventHandler(ctlParent_KeyDown);
		}
		#endregion
		#region Events
		private void ctlParent_MouseMove(object sender, MouseEventArgs e)
		{
			// Refreshes only on a state change, so plain movement over or away from the line does
			// not repaint the parent each time.
			if (CheckPoint(e.X, e.Y)) 
			{
				if (line.IsOver == false) 
				{
					line.IsOver= true;
					line.OnMouseOver(e);
					ctlParent.Refresh();
				}
			}
			else if (line.IsOver)
			{
				line.IsOver = false;
				line.OnMouseLeave(new EventArgs());
				ctlParent.Refresh();
			}
		}
		private void ctlParent_Click(object sender, EventArgs args)
		{
			// A click counts only if the last mouse move left the line hovered.
			if (line.IsOver) 
			{
				line.IsSelect = true;
				line.OnClick(args);
			}
		}
		private void ctlParent_KeyDown(object sender, KeyEventArgs key)
		{
			// Forwarded even when the line is not selected; the listener decides whether to act.
			line.OnKeyDown(key);
		}
        
		#endregion

		#region Methods
		public void Dispose()
		{
			line = null;
			// Removing with freshly built delegates works because delegates with the same target
			// and method compare equal.
			ctlParent.MouseMove -= new MouseEventHandler(ctlParent_MouseMove);
			ctlParent.Click -= new EventHandler(ctlParent_Click);
			ctlParent.Paint -= new PaintEventHandler(ctlParent_Paint);
			ctlParent.KeyDown -= new KeyEventHandler(ctlParent_KeyDown);
			// Repaints with this line's handlers gone; after Dispose the controller holds no line
			// or parent and must not be used again.
			ctlParent.Refresh();
			ctlParent = null;
		}
		/// <summary>
		/// iUpper and iLower are the slope numerators of the band's lower and upper edges, the
		/// line's EndY - StartY narrowed and widened by 4, so the hit band has a width.
		/// </summary>
		public void CalLineConstant()
		{
			// Line through S and E is y = (x*(Ey-Sy) + iConstant) / iYConstant; at x = Sx this
			// gives Sy.
			iConstant = EndPoint.X * StartPoint.Y - StartPoint.X * EndPoint.Y;
			iYConstant = EndPoint.X - StartPoint.X; 
			iUpper = EndPoint.Y - 2 - (StartPoint.Y + 2);
			iLower = EndPoint.Y + 2 - (StartPoint.Y - 2);
		}
		/// <summary>
		/// Example: S (0,0), E (100,50) gives iConstant 0, iYConstant 100, iUpper 46, iLower 54. At
		/// x 50 the band is 23..27 around y 25. It narrows to a single row at x = Sx, and integer
		/// division truncates the bounds.
		/// </summary>
		private bool CheckPoint(int iX, int iY)
		{
			CalLineConstant();
			// Only x from StartPoint.X to EndPoint.X inclusive can hit; if the start lies right of
			// the end, no x qualifies.
			if (StartPoint.X <= iX)
				if (EndPoint.X >= iX)
				{
					// A vertical line never hits; returning here avoids dividing by zero.
					if (iYConstant == 0)
						return false;
					else if (iY >= (iX * iUpper + iConstant)/iYConstant && 
						iY <= (iX * iLower + iConstant)/iYConstant)
						return true;		
				}
			return false;
		}
		#endregion

		#region Properties
		public Point StartPoint
		{
			get
			{
				return line.StartPoint;
			}
		}
		public Point EndPoint
		{
			get
			{
				return line.EndPoint;
			}
		}
		#endregion

	}
}
