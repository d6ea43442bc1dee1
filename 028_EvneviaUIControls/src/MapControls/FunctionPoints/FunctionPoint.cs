using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;

namespace Evnevia.UI.Controls.MapControls.FunctionPoints
{
	/// <summary>
	/// Links a function box, held in MapObject, to its input point (SourcePoint, held in
	/// FirstLinePoint) and its output point (TargetPoint, held in SecondLinePoint). Either point may
	/// be null for boxes that lack that side.
	/// </summary>
	public class FunctionPoint : MapPoint
	{
		public FunctionPoint()
		{
		}

		#region Properties
		public FunctionBox FunctionBox
		{
			get
			{
				return (FunctionBox)this.MapObject;
			}
			set
			{
				this.MapObject = value;
			}
		}
		public LinePoint SourcePoint
		{
			get
			{
				return this.FirstLinePoint;
			}
			set
			{
				this.FirstLinePoint = value;
			}
		}
		public LinePoint TargetPoint
		{
			get
			{
				return this.SecondLinePoint;
			}
			set
			{
				this.SecondLinePoint = value;
			}
		}
		#endregion
	}
}
