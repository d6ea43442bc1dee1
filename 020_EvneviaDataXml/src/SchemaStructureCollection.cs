/*
 * A strongly typed list of SchemaStructure objects. Every member casts to or forwards to the
 * protected List that CollectionBase provides.
 */
using System;
using System.Collections;

namespace Evnevia.Data.Xml
{
	public class SchemaStructureCollection : CollectionBase
	{
		public SchemaStructure this[int index]
		{
			get { return ((SchemaStructure)List[index]); }
			set { List[index] = value; }
		}

		public int Add(SchemaStructure value) 
		{
			return List.Add(value);
		}

		/// <summary>
		/// Items are added in array order. A null array throws at the foreach.
		/// </summary>
		public void AddRange(SchemaStructure[] schemaStructures)
		{
			// Iterate through passed in items
			foreach (SchemaStructure schemaStructure in schemaStructures)
			{
				// Add the schema structure to our protected collection
				List.Add(schemaStructure);
			}		
		}

		public int IndexOf(SchemaStructure schemaStructure) 
		{
			return List.IndexOf(schemaStructure);
		}

		public void Insert(int index, SchemaStructure schemaStructure) 
		{
			List.Insert(index, schemaStructure);
		}
		
		/// <summary>
		/// SchemaStructure does not override Equals, so removal compares references. Remove(int)
		/// below removes by position instead.
		/// </summary>
		public void Remove(SchemaStructure schemaStructure) 
		{
			List.Remove(schemaStructure);
		}

		public void Remove(int iIndex) 
		{
			List.RemoveAt(iIndex);
		}
		
		public bool Contains(SchemaStructure schemaStructure) 
		{
			return List.Contains(schemaStructure);
		}
	}
}
