/*
 * A small clickable square that marks where lines attach to a map object. It turns red while the
 * mouse is over it and dark blue otherwise. It holds the lines attached to it, the MapPoint it
 * belongs to, and the side used to compute the exact attach coordinate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.FunctionPoints;

namespace Evnevia.UI.Controls.MapControls.LinePoints
{
	public class LinePoint : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Chooses which vertical edge JoinPoint uses; Right unless changed.
		/// </summary>
		private JoinPointSide pointSide = JoinPointSide.Right;
		private Guid pointGuid = System.Guid.NewGuid();
		/// <summary>
		/// LineControlFactory adds each new line here and LineControlsAdapter.RemoveLine takes it
		/// out again.
		/// </summary>
		private LineControlCollection lines = new LineControlCollection();
		private MapPoint mapPoint = null;
        private string strName = "Undefined";
        /// <summary>
        /// Width and height in pixels of the square.
        /// </summary>
        public const int LinePointSize = 6;

        #region Constructor
		public LinePoint()
		{
            
            this.Size = new Size(LinePointSize, LinePointSize);
			this.BackColor=System.Drawing.Color.DarkBlue;
			this.Cursor = Cursors.Hand;
		}
		#endregion

		#region events
		protected override void OnMouseEnter(EventArgs e)
		{
			this.BackColor=System.Drawing.Color.Red;
			base.OnMouseEnter (e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			this.BackColor=System.Drawing.Color.DarkBlue;
			base.OnMouseLeave (e);
		}
		#endregion

		#region Validation methods
		/// <summary>
		/// LineControlsAdapter calls both hooks before creating a line; an exception thrown from
		/// either cancels the line and its message is shown in a warning dialog.
		/// </summary>
		public virtual void AddLineValidation() { }
		public virtual void AddLineValidation(LinePoint point) { }
		#endregion

		#region Properties
		public JoinPointSide JoinPointSide
		{
			get
			{
				return pointSide;
			}
			set
			{
				pointSide = value;
			}
		}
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
		public MapPoint MapPoint
		{
			get
			{
				return mapPoint;
			}
			set
			{
				mapPoint = value;
			}
		}
		public Guid Id 
		{
			get
			{
				return pointGuid;
			}
			set
			{
				pointGuid = value;
			}
		}
        public string PointName
        {
            get
            {
                return strName;
            }
            set
            {
                strName = value;
            }
        }
		/// <summary>
		/// Parent coordinates of the attach spot, vertically centred on the chosen edge. Example:
		/// Left 100, Top 50, size 6 gives (106, 53) on the Right side and (100, 53) on the Left
		/// side.
		/// </summary>
		public Point JoinPoint
		{
			get
			{
				int px=0, py =0;
				if (pointSide == JoinPointSide.Right)
					px = this.Left + this.Width;
				else
					px = this.Left;
				py= this.Top + this.Height/2;
				return new Point(px,py);
			}
		}
		#endregion
	}
}
