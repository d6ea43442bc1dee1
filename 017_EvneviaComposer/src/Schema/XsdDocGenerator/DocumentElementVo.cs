/*
 * Keeps RootElementVo entries under string keys in a Hashtable, plus a key array that records each
 * key once in first-added order, so entries can be read by key or by position. InitElementCount
 * must size the array before AddElementVo adds new keys.
 */
using System;
using System.Collections;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Summary description for Schema Document Element Value Object.
	/// </summary>
	public class DocumentElementVo
	{		
		private string[] strKeys=null;
		private int intIndex=0;
		private Hashtable ht=null;
		private string strDesc=null;
		public string[] Keys{get{return strKeys;}}
		public string Description {get{return strDesc;} set{strDesc=value;}}
		public int Count{get{return intIndex;}}
		
		public DocumentElementVo()
		{
			ht=new Hashtable();
		}

		public void InitElementCount(int count)
		{
			// A count of zero or less leaves strKeys null, and the first new key added after that
			// throws.
			if(count>0)
				strKeys=new string[count];
		}

		public string GetKey(int index)
		{
			if(index<intIndex && index>-1)
				return strKeys[index];
			else
				return null;
		}

		/// <summary>
		/// Returns the schema type name and falls back to the reference name; a null or empty value
		/// counts as missing.
		/// </summary>
		public string GetSchemaTypeName(string key)
		{
			if(ht==null)
				return null;
			else if(ht.Contains(key))
			{
				RootElementVo vo=(RootElementVo)ht[key];
				if(vo==null)
					return null;
				else if(vo.SchemaTypeName!=String.Empty && vo.SchemaTypeName!=null)
					return vo.SchemaTypeName;
				else if(vo.RefName!=String.Empty && vo.RefName!=null)
					return vo.RefName;
				else
					return null;
			}
			else
				return null;
		}

		public void ClearAll()
		{
		}

		public RootElementVo GetElementVo(string key)
		{			
			if(ht==null)
				return null;
			else if(ht.Contains(key))
				return (RootElementVo)ht[key];
			else
				return null;
		}

		public RootElementVo GetElementVo(int index)
		{
			if(ht==null)
				return null;
			else if(index<intIndex && index>-1 && ht.Contains(strKeys[index]))
				return (RootElementVo)ht[strKeys[index]];
			return null;
		}

		public void AddElementVo(string key,RootElementVo element)
		{
			if(ht==null)
				ht=new Hashtable();
			// Replacing an existing key keeps its original position in strKeys.
			if(ht.Contains(key))
				ht.Remove(key);
			else
			{
				strKeys[intIndex]=key;
				intIndex++;
			}
			ht.Add(key,element);
		}
	}
}
