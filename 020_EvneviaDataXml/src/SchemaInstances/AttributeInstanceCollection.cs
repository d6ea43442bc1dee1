/*
 * Ordered list of AttributeInstance entries with first-match lookup by Key.
 */
using System;
using System.Collections;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class AttributeInstanceCollection : CollectionBase
	{
		public AttributeInstance this[int index]
		{
			get{return (AttributeInstance)List[index];}
			set{List[index] = value;}
		}

		public AttributeInstance this[string strKey]
		{
			get
			{
				int iIndex = IndexOf(strKey);
				if (iIndex > -1) return (AttributeInstance)List[iIndex];
				else return null;
			}
			// Replaces the first entry whose Key equals strKey, or appends when none does; the Key
			// of value itself is not compared, so it may differ from strKey.
			set
			{
				int iIndex = IndexOf(strKey);
				if (iIndex > -1) List[iIndex] = value;
				else this.Add(value);
			}
		}

		#region Codes for default implementation of the CollectionBase
		/// <summary>
		/// Add does not check keys, so duplicate keys can exist and string lookups reach only the
		/// first.
		/// </summary>
		public int Add(AttributeInstance value)
		{return(List.Add(value));}

		public void AddRange(AttributeInstance[] attributeInstances)
		{foreach(AttributeInstance attributeInstance in attributeInstances) List.Add(attributeInstance);}

		public int IndexOf(AttributeInstance attributeInstance)
		{return(List.IndexOf(attributeInstance));}

		public int IndexOf(string strKey)
		{
			// Linear scan with case-sensitive == comparison; -1 means no match.
			for(int i = 0; i < List.Count; i++) if (strKey == ((AttributeInstance)List[i]).Key) return i;
			return -1;
		}

		public void Insert(int index, AttributeInstance attributeInstance)
		{List.Insert(index,attributeInstance);}

		public void Remove(AttributeInstance attributeInstance) 
		{List.Remove(attributeInstance);}

		public void Remove(int iIndex)
		{List.RemoveAt(iIndex);}

		public bool Contains(AttributeInstance attributeInstance) 
		{return(List.Contains(attributeInstance));}
		#endregion 
	}
}
