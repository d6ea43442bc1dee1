/*
 * A typed list of MapPoint objects built on CollectionBase. Besides the usual add, insert, remove
 * and index members, it can find the point that owns a given map object or a given line point.
 * Both lookups scan in list order and return the first match or null.
 */
using System;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.LinePoints
{
	public class MapPointCollection : CollectionBase 
	{
		public MapPoint this[int index] 
		{
			get 
			{ 
				return (MapPoint) List[index]; 
			}
			set 
			{ 
				List[index] = value; 
			}
		}
		public int Add(MapPoint value) 
		{ 
			return List.Add(value); 
		}
		public void AddRange(MapPoint[] mapPoints)
		{
			foreach (MapPoint point in mapPoints) List.Add(point);
		}
		public int IndexOf(MapPoint mapPoint)
		{
			return List.IndexOf(mapPoint);
		}
		public void Insert(int index, MapPoint mapPoint)
		{
			List.Insert(index, mapPoint);
		}
		public void Remove(MapPoint mapPoint)
		{
			List.Remove(mapPoint);
		}
		public void Remove(int iIndex)
		{
			List.RemoveAt(iIndex);
		}
		public bool Contains(MapPoint mapPoint) 
		{
			return List.Contains(mapPoint);
		}
		/// <summary>
		/// Matches with Equals on each point's MapObject, so every stored point needs a MapObject
		/// for the scan to run.
		/// </summary>
		public MapPoint GetMapPoint(object mapObject)
		{
			foreach (MapPoint mapPoint in List)
				if (mapPoint.MapObject.Equals(mapObject))
					return mapPoint;
			return null;
		}
		/// <summary>
		/// Checks both line points of each map point, skipping unset ones, so either end identifies
		/// its owner.
		/// </summary>
		public MapPoint GetMapPoint(LinePoints.LinePoint linePoint)
		{
			foreach (MapPoint mapPoint in List)
			{
				if (mapPoint.FirstLinePoint!= null)
					if( mapPoint.FirstLinePoint.Equals(linePoint))
						return mapPoint;
				if (mapPoint.SecondLinePoint!= null)
					if( mapPoint.SecondLinePoint.Equals(linePoint))
						return mapPoint;
			}
			return null;
		}
		/// <summary>
		/// Returns a new array with the same point references; resizing or reordering it leaves the
		/// collection unchanged.
		/// </summary>
		public MapPoint[] GetMapPointArray()
		{
			MapPoint[] points = new MapPoint[List.Count];
			List.CopyTo(points, 0);
			return points;
		}
	}
}
