using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace Evnevia.UI.Controls.MapControls.LinePoints
{
	/// <summary>
	/// Keeps the map points of one side of the mapper (a tree or the function boxes) on their
	/// parent control, and hands the clicks on their line points to AfterPointClick.
	/// </summary>
	public class MapPointAdapter
	{
		private Control ctlParent = null;
		private MapPointCollection mapPoints = new MapPointCollection();
		protected readonly ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public MapPointAdapter(Control ctlParent)
		{
			this.ctlParent = ctlParent;
		}

		#region Methods
		/// <summary>
		/// Makes the line point for a new map point; subclasses give their own point type.
		/// </summary>
		public virtual LinePoint GetLinePoint()
		{
			return new LinePoint();
		}
		/// <summary>
		/// Side where lines meet the points of this adapter; Right unless a subclass says otherwise.
		/// </summary>
		public virtual JoinPointSide GetJoinPointSide()
		{
			return JoinPointSide.Right;
		}
		/// <summary>
		/// Called when one of this adapter's line points is clicked.
		/// </summary>
		public virtual void AfterPointClick(LinePoint sender)
		{
		}
		/// <summary>
		/// Lays the points out again beside their objects.
		/// </summary>
		public virtual void RePosition()
		{
		}
		public void LinePointAddClickEvent(LinePoint linePoint)
		{
			linePoint.Click += new EventHandler(linePoint_Click);
		}
		/// <summary>
		/// The parent is repainted afterwards, so a line the click completed is drawn.
		/// </summary>
		private void linePoint_Click(object sender, EventArgs e)
		{
			AfterPointClick((LinePoint)sender);
			ctlParent.Invalidate();
		}
		#endregion

		#region Properties
		public Control Parent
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
		public MapPointCollection MapPoints
		{
			get
			{
				return mapPoints;
			}
			set
			{
				mapPoints = value;
			}
		}
		#endregion
	}
}
