/*
 * Ordered list of child SchemaInstance nodes with first-match lookup by Name.
 */
using System;
using System.Xml;
using System.Collections;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class SchemaInstanceCollection : CollectionBase
	{
		public SchemaInstance this[int index]
		{
			get{return (SchemaInstance)List[index];}
			set{List[index] = value;}
		}

		public SchemaInstance this[string strName]
		{
			get
			{
				int iIndex = IndexOf(strName);
				if (iIndex > -1) return (SchemaInstance)List[iIndex];
				else return null;
			}
			// Replaces the first node whose Name equals strName, or appends when none does; the
			// stored node's own Name is not compared.
			set
			{
				int iIndex = IndexOf(strName);
				if (iIndex > -1) List[iIndex] = value;
				else this.Add(value);
			}
		}

		#region Codes for default implementation of the CollectionBase
		/// <summary>
		/// Adding a node does not set its ParentInstance, which GetFullPath depends on.
		/// </summary>
		public int Add(SchemaInstance value)
		{return(List.Add(value));}

		public void AddRange(SchemaInstance[] schemaInstances)
		{foreach(SchemaInstance schemaInstance in schemaInstances) List.Add(schemaInstance);}

		public int IndexOf(SchemaInstance schemaInstance)
		{return(List.IndexOf(schemaInstance));}

		public int IndexOf(string strName)
		{
			// Linear scan, case-sensitive; names may repeat, and only the first is reachable by
			// name.
			for(int i = 0; i < List.Count; i++) if (strName == ((SchemaInstance)List[i]).Name) return i;
			return -1;
		}

		public void Insert(int index, SchemaInstance schemaInstance)
		{List.Insert(index,schemaInstance);}

		public void Remove(SchemaInstance schemaInstance) 
		{List.Remove(schemaInstance);}

		public void Remove(int iIndex)
		{List.RemoveAt(iIndex);}

		public bool Contains(SchemaInstance schemaInstance) 
		{return(List.Contains(schemaInstance));}
		#endregion 
	}
}
