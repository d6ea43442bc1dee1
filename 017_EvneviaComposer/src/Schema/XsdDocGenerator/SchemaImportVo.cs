/*
 * SchemaImportVo stores SchemaBaseInfoVo entries keyed by schema location. A second table maps
 * insertion position to key, so entries can be read by location or by position. SchemaSequenceVo
 * keeps named elements in a hashtable, a fixed-length array giving each name a slot in the
 * sequence, and a map from schema type name to element name. SchemaSeqCount must be set before
 * Add, because it sizes that array and limits which slots Add can fill.
 */
namespace Evnevia.Composer.Schema.XsdDocGenerator 
{
	using System;
	using System.Xml.Schema;

	public class SchemaImportVo
	{
		/// <summary>
		/// ht maps key to entry; htKeys maps position (0, 1, 2, ...) to key. Keys are never
		/// removed, so positions stay contiguous.
		/// </summary>
		private System.Collections.Hashtable ht =null;
		private System.Collections.Hashtable htKeys=null;
		/// <summary>
		/// The next free position, assigned only when a key is new.
		/// </summary>
		private int index =0;
		public SchemaImportVo()
		{
			ht = new System.Collections.Hashtable();
			index=0;
		}
		public void SetInitialItemCount(int count)
		{

		}


		public SchemaBaseInfoVo CheckExistedDoc(string schemaLocation)
		{
			if(ht==null) return null;
			if (ht.Contains(schemaLocation)) return (SchemaBaseInfoVo)ht[schemaLocation];
			else return null;
		}

		public void AddItem(string key, SchemaBaseInfoVo vo)
		{
			if (ht == null) ht = new System.Collections.Hashtable();
			
			// A repeated key replaces its entry but keeps its first position. For example, adding
			// "a", "b", then "a" again leaves position 0 as "a", position 1 as "b", and ItemsCount
			// as 2.
			if(ht.Contains(key)) ht.Remove(key);
			else 
			{
				if(htKeys==null) 
				{
					htKeys = new System.Collections.Hashtable();
					index=0;
				}
				htKeys.Add(index, key);
				index++;
			}
			ht.Add(key, vo);
		}
		public object GetItem(int intIndex)
		{
			if(ht==null) return null;
			
			if(htKeys==null) return null;

			// The bound uses htKeys.Count. This matches the positions because they run 0..Count-1
			// with no gaps.
			if (intIndex < htKeys.Count && intIndex > -1)
				if (htKeys.Contains(intIndex))
				{
					string strKey = (string)htKeys[intIndex];
					if(ht.Contains(strKey))
						return ht[strKey];
				}
			return null;
		}
		public int ItemsCount
		{
			get
			{
				if(ht==null) return 0;
				return ht.Count;
			}
		}
		public string GetKey(int intIndex)
		{
			if(htKeys==null) return null;
			
			if (intIndex < htKeys.Count && intIndex > -1)
				if (htKeys.Contains(intIndex))
					return (string)htKeys[intIndex];
			return null;
		}


	}

	public class SchemaSequenceVo
	{
		private string[] strSeqKeys = null;
		private int intSchemaSeqCount =0 ;
		private int intSchemaType = -1;
		private System.Collections.Hashtable ht = null;
		private System.Collections.Hashtable htSchemaTypeName = null;
		private string strDescription = null;
		private XmlSchemaObjectCollection attr =null;
		private int intRootElementIndex = -1;
		private string strElementName = null;

		public SchemaSequenceVo()
		{

		}

		public string ElementName
		{
			get{ return strElementName; }
			set{strElementName = value;}
		}


		public int RootElementIndex
		{
			get{ return intRootElementIndex;}
			set{intRootElementIndex = value;}
		}


		public System.Xml.Schema.XmlSchemaObjectCollection Attributes
		{
			get{return attr;}
			set{attr = value;}
		}


	

		public string Description
		{
			get{ return strDescription;}
			set {strDescription = value;}
		}


		public int SchemaType
		{
			get{return intSchemaType;}
			set{intSchemaType = value;}
		}

		public int SchemaSeqCount
		{
			get{return intSchemaSeqCount;}
			set{
				// Setting the count allocates a new, all-null key array, which drops any keys
				// already placed. Set it before calling Add.
				intSchemaSeqCount = value;
				strSeqKeys = new string[value];}
		}
		public string[] SequenceKeys
		{
			get{return strSeqKeys;}
			set{strSeqKeys = value;}
		}

		public object GetSeqElement(int index)
		{
			if(strSeqKeys== null) return null;
			
			// The upper bound is the stored count, not the array's length. A slot that was never
			// filled returns null.
			if(index > -1 && index < intSchemaSeqCount )
			{

				if(strSeqKeys[index]==null) return null;
				if (ht.Contains(strSeqKeys[index]))
					return ht[strSeqKeys[index]];
			}
			
			return null;

		}
		
		/// <summary>
		/// This is a two-step lookup: schema type name, then element name, then element. It returns
		/// null if either step misses.
		/// </summary>
		public object GetSeqElementBySchemaType(string key)
		{
			if(ht == null) return	 null;
			if(htSchemaTypeName ==null) return null;
			if (htSchemaTypeName.Contains(key))
			{
				string strValue = (string)htSchemaTypeName[key]; 
				if (ht.Contains(strValue)) return ht[strValue];
				else return null;
				
			}


			return null;
		}

		/// <summary>
		/// A new name is placed in slot index only when index is below the count. A repeated name
		/// keeps its slot and only its element is replaced. For example, with a count of 2,
		/// Add("x", e, 1, "T") sets slot 1 to "x" and maps "T" to "x".
		/// </summary>
		public void Add(string name, object element , int index, string schemaTypeName)
		{
			if(ht == null) ht = new System.Collections.Hashtable();
			if(name==null) return;
			if (ht.Contains(name)) ht.Remove(name);
			else
				SetSequenceKey(index, name);
			ht.Add(name, element);

			// algo for name lookup

			if(htSchemaTypeName == null ) 
				htSchemaTypeName = new System.Collections.Hashtable();

			// The type-name map keeps the last name added for each type. A null schemaTypeName
			// makes Hashtable throw ArgumentNullException.
			if(htSchemaTypeName.Contains(schemaTypeName)) 
				htSchemaTypeName.Remove(schemaTypeName);
				
			htSchemaTypeName.Add(schemaTypeName, name);
		}

		
		public string GetSequenceSecNoKey(int index)
		{
			if(strSeqKeys ==null) return null;
			if(ht == null) return null;
			
			if (intSchemaSeqCount > index)
			{
				if(strSeqKeys[index]==null) return null;
				// Only ComplexTypeVo elements give a key here, taken from their own
				// GetSequenceSecNoKey. Any other element type returns null.
				if (ht.Contains (strSeqKeys[index]) && ht[strSeqKeys[index]] is ComplexTypeVo  )
				{
					ComplexTypeVo  vo =  (ComplexTypeVo) ht[strSeqKeys[index]];
					if(vo!=null) return vo.GetSequenceSecNoKey();
				}
			}
			else  return null;
			return null;
		}



		public string GetSequenceKey(int index)
		{
			if(strSeqKeys==null) return null;
			// No bounds check is made, so index must lie within the key array or
			// IndexOutOfRangeException is thrown.
			return strSeqKeys[index];
		}

		public void SetSequenceKey(int index, string key)
		{
			// The array is allocated lazily at the current count. With a count of 0 it is empty
			// and the key is not stored.
			if(strSeqKeys ==null) strSeqKeys = new string[intSchemaSeqCount];
			if(key==null) return;
			if(index < intSchemaSeqCount) strSeqKeys[index]= key;
			
		}


		public void ClearAll()
		{
			// Only the keys, the count and the element table are reset. The type-name map,
			// attributes and other properties remain, but lookups return null until Add runs again
			// because ht is null.
			strSeqKeys = null;
			intSchemaSeqCount=0;
			if(ht != null) ht.Clear();
			ht = null ; 


		}



	}	 
}
