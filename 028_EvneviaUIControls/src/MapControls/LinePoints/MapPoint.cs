namespace Evnevia.UI.Controls.MapControls.LinePoints
{
	/// <summary>
	/// Joins one mapped object (a tree node or a function box), held in MapObject, to its line
	/// points: FirstLinePoint, and SecondLinePoint for objects with two ends.
	/// </summary>
	public class MapPoint
	{
		private object mapObject = null;
		private LinePoint firstLinePoint = null, secondLinePoint = null;

		public MapPoint()
		{
		}

		#region Properties
		public object MapObject
		{
			get
			{
				return mapObject;
			}
			set
			{
				mapObject = value;
			}
		}
		public LinePoint FirstLinePoint
		{
			get
			{
				return firstLinePoint;
			}
			set
			{
				firstLinePoint = value;
			}
		}
		public LinePoint SecondLinePoint
		{
			get
			{
				return secondLinePoint;
			}
			set
			{
				secondLinePoint = value;
			}
		}
		#endregion
	}
}
