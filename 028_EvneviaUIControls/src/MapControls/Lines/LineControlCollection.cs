/*
 * A typed list of LineControl objects built on CollectionBase, with a lookup by the line's Id in
 * string form.
 */
using System;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.Lines
{
	public class LineControlCollection : CollectionBase 
	{
		public LineControl this[int index] 
		{
			get 
			{ 
				return (LineControl) List[index]; 
			}
			set 
			{ 
				List[index] = value; 
			}
		}
		/// <summary>
		/// Scans in order and compares each Id.ToString() exactly with strId, returning the first
		/// match or null; a differently formatted or cased GUID string finds nothing.
		/// </summary>
		public LineControl this[string strId] 
		{
			get 
			{ 
				foreach (LineControl line in List)
					if (line.Id.ToString() == strId)
						return line;
				return null;
			}
		}
		public int Add(LineControl value) 
		{ 
			return List.Add(value); 
		}
		public void AddRange(LineControl[] lineControls)
		{
			foreach (LineControl line in lineControls)
				List.Add(line);
		}
		public int IndexOf(LineControl lineControl)
		{
			return List.IndexOf(lineControl);
		}
		public void Insert(int index, LineControl lineControl)
		{
			List.Insert(index, lineControl);
		}
		public void Remove(LineControl lineControl)
		{
			List.Remove(lineControl);
		}
		public void Remove(int iIndex)
		{
			List.RemoveAt(iIndex);
		}
		public bool Contains(LineControl lineControl) 
		{
			return List.Contains(lineControl);
		}
		/// <summary>
		/// Builds a fresh array by casting each stored item in list order.
		/// </summary>
		public LineControl[] GetLineControlArray()
		{
			LineControl[] lines= new LineControl[List.Count];
			for (int i=0;i<List.Count;i++)
				lines[i]=(LineControl) List[i];
			return lines;
		}
	}
}
