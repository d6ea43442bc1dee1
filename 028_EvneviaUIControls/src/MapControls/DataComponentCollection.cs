/*
 * Typed list of IDataComponent items built on CollectionBase, with lookups either by position or
 * by DataComponentId.
 */
using System;
using System.Resources;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls
{
	public class DataComponentCollection: CollectionBase 
	{
		public IDataComponent this[int index]
		{
			get { return (IDataComponent)List[index]; }
			set { List[index] = value; }
		}
		/// <summary>
		/// Returns null, not an exception, when no item carries the given id.
		/// </summary>
		public IDataComponent this[string strId]
		{
			get
			{
				int index = IndexOf(strId);
				if(index>-1)
					return (IDataComponent)List[index];
				else
					return null;
			}
		}

		public int Add(IDataComponent value)
		{
			return List.Add(value);
		}
		public int IndexOf(IDataComponent value)
		{
			return List.IndexOf(value);
		}
		/// <summary>
		/// Linear scan that returns the index of the first item whose DataComponentId equals the
		/// string, or -1. Later items with the same id are never found this way.
		/// </summary>
		public int IndexOf(string strId)
		{
			for(int i=0;i<List.Count;i++)
				if(((IDataComponent)List[i]).DataComponentId == strId)
					return i;
			return -1;
		}
		public void Insert(int index, IDataComponent value)
		{
			List.Insert(index, value);
		}
		public void Remove(IDataComponent value)
		{
			List.Remove(value);
		}
		public void Remove(int iIndex)
		{
			List.RemoveAt(iIndex);
		}
		public bool Contains(string strId)
		{
			if(IndexOf(strId)>-1)
				return true;
			else
				return false;
		}
		public bool Contains(IDataComponent value)
		{
			return (List.Contains(value));
		}
	}
}
