using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;

namespace Evnevia.UI.Controls.MapControls.FunctionPoints
{
	/// <summary>
	/// Keeps the function points of the boxes on a mapper panel. A click on a box's input point ends
	/// a line there (SetTarget); a click on its output point starts one (SetSource).
	/// </summary>
	public class FunctionPointAdapter : MapPointAdapter
	{
		private MapperPanel mapper = null;

		public FunctionPointAdapter(MapperPanel mapper)
			: base(mapper)
		{
			this.mapper = mapper;
		}

		/// <summary>
		/// Registers a box with its input (left) and output (right) points, either of which may be
		/// null, and gives the box a BoxName no other box on the panel has, since lines are saved by
		/// BoxName.
		/// </summary>
		public FunctionPoint AddMapPoint(FunctionBox box, LinePoint left, LinePoint right)
		{
			FunctionPoint point = new FunctionPoint();
			point.FunctionBox = box;
			point.SourcePoint = left;
			point.TargetPoint = right;
			if (left != null)
			{
				left.MapPoint = point;
				this.LinePointAddClickEvent(left);
			}
			if (right != null)
			{
				right.MapPoint = point;
				this.LinePointAddClickEvent(right);
			}
			this.MapPoints.Add(point);
			box.FunctionPointAdapter = this;
			box.BoxName = GetNewBoxName(box);
			return point;
		}

		/// <summary>
		/// The first free name of the form "Add_1", "Add_2", ... after the box's calculation.
		/// </summary>
		private string GetNewBoxName(FunctionBox box)
		{
			string strBase = box.Calculation != null ? box.Calculation.ToString() : box.GetType().Name;
			int i = 1;
			while (GetFunctionPoint(strBase + "_" + i) != null)
				i++;
			return strBase + "_" + i;
		}

		/// <summary>
		/// The point of the box with this BoxName, or null.
		/// </summary>
		public FunctionPoint GetFunctionPoint(string strBoxName)
		{
			foreach (FunctionPoint point in this.MapPoints)
			{
				if (point.FunctionBox.BoxName == strBoxName)
					return point;
			}
			return null;
		}

		public override void AfterPointClick(LinePoint sender)
		{
			if (sender is FunctionSourceLinePoint)
				mapper.LineControlsAdapter.SetTarget(sender);
			else
				mapper.LineControlsAdapter.SetSource(sender);
		}

		/// <summary>
		/// Puts a box's points back beside it after it moved: the input 4 px left of the box, the
		/// output on its right edge, both centred minus 2 px as AddLeftLinePoint places them.
		/// </summary>
		public void RePosition(FunctionPoint point)
		{
			FunctionBox box = point.FunctionBox;
			if (point.SourcePoint != null)
				point.SourcePoint.Location = new System.Drawing.Point(box.Left - 4, box.Top + box.Height / 2 - 2);
			if (point.TargetPoint != null)
				point.TargetPoint.Location = new System.Drawing.Point(box.Left + box.Width, box.Top + box.Height / 2 - 2);
			this.Parent.Invalidate();
		}

		public override void RePosition()
		{
			foreach (FunctionPoint point in this.MapPoints)
				RePosition(point);
		}
	}
}
