/*
 * A typed list of ValueInstance built on CollectionBase, with lookup by position or by node name.
 */
using System;
using System.Collections;

namespace Evnevia.Data.Xml.ValueInstances
{
	public class ValueInstanceCollection : CollectionBase
	{
		public ValueInstance this[int index]
		{
			get
			{ 
				return  (ValueInstance)  base.List[index]; 
			}
			set
			{ 
				base.List[index] = value;
			}
		}

		/// <summary>
		/// Returns the first node whose Name equals strName exactly, case included, or null when
		/// there is none. The setter ignores the name and appends the value.
		/// </summary>
		public ValueInstance this[String strName]
		{
			get
			{
				int iIndex = this.IndexOf (strName);
				if (iIndex > -1)
				{
					return (ValueInstance) base.List[iIndex];
				}else
					return null;
			}
			set
			{
				this.Add (value);
			}
		}

		public int Add (ValueInstance value)
		{
			return base.List.Add(value);
		}

		public void AddRange (ValueInstance[] valueInstances)
		{
			foreach (ValueInstance valInstance in valueInstances)
				base.List.Add (valInstance);
		}

		public int IndexOf (ValueInstance valueInstance)
		{
			return base.List.IndexOf (valueInstance);
		}

		/// <summary>
		/// Linear scan with ordinal comparison, so with duplicate names the lowest index is
		/// returned. Returns -1 when no name matches.
		/// </summary>
		public int IndexOf (String strName)
		{
			for (int i = 0; i < base.List.Count; i ++)
			{
				if (strName == ((ValueInstance) base.List[i]).Name)
					return i;
			}
			return -1;
		}

		public void Insert (int index, ValueInstance valueInstance)
		{
			base.List.Insert (index, valueInstance);
		}

		public void Remove (ValueInstance valueInstance)
		{
			base.List.Remove (valueInstance);
		}

		public void Remove (int iIndex)
		{
			base.List.RemoveAt (iIndex);
		}

		public bool Contains (ValueInstance valueInstance)
		{
			return base.List.Contains (valueInstance);
		}
	}
}
