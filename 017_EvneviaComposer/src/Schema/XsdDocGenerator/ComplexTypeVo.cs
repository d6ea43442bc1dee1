/*
 * Carries the details of one schema element or complex type for document generation: names and
 * reference data, occurrence bounds as strings, attribute collections and restriction facets.
 * Facets live in a Hashtable from facet name to an inner Hashtable whose keys 0, 1, 2… hold the
 * values in the order added. A string array records each facet name once, in first-seen order, so
 * the names can be read back by position. RestrictionCount has to be set before
 * AddRestrictionFact, because its setter allocates that array.
 */
using System;
using System.Collections;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Summary description for Schema ComplexType Value Object.
	/// </summary>
	public class ComplexTypeVo
	{
		private  SchemaSequenceVo seqvo=null;		
		private string strElementName=null;
		private string strElementRefName=null;
		private string strElementRefNameSpace=null;
		private string strElementRefNameSpacePrefix=null;		
		private string strElementRefNameFileName=null;		
		private string strSchemaTypeName=null;
		private string  strMinOccur=null;
		private string  strMaxOccur=null;
		private int intRestrictionCount=-1;
		private string[] strRestrictionNames=null;		
		/// <summary>
		/// Count of distinct facet names stored, and also the next free slot in
		/// strRestrictionNames.
		/// </summary>
		private int intResIndex=0;
		private string strRestrictionBaseType=null;
		private Hashtable ht=null;
		private XmlSchemaObjectCollection attr=null;
		private XmlSchemaObjectCollection attrRes=null;
		private XmlSchemaObjectCollection attrExt=null;
		private int intSchemaType=-1;
		private string strDesc=null;
		private int intRootElementIndex=-1;
		private string strCodeListPrefixNodeName=null;
		private int intElementType=7;
		private XmlSchemaAny any=null;
		private string strProcessContent=null;
		private string strParentName=null;
		
		public int RestrictionFactCount	{get{return intResIndex;}}
		public string ParentName {get{return strParentName;}set{strParentName=value;}}
		public string ProcessContent {get{return strProcessContent;}set{strProcessContent=value;}}
		public XmlSchemaAny XmlSchemaAnyValues {get{return any;}set{any=value;}}
		public int ElementType {get{return intElementType;}set{intElementType=value;}}
		public string CodeListPrefixNodeName{get{return strCodeListPrefixNodeName;}set{strCodeListPrefixNodeName=value;}}
		public int RootElementIndex{get{return intRootElementIndex;}set{intRootElementIndex=value;}}
		public string ElementRefNameFileName {get{return strElementRefNameFileName;}set{strElementRefNameFileName=value;}}		
		public string ElementRefNameSpacePrefix {get{return strElementRefNameSpacePrefix;}set{strElementRefNameSpacePrefix=value;}}
		public string ElementRefNameSpace {get{return strElementRefNameSpace;}set{strElementRefNameSpace=value;}}
		public string ElementRefName {get{return strElementRefName;}set{strElementRefName=value;}}
		public string Description {get{return strDesc;}set{strDesc=value;}}
		public int SchemaType {get{return intSchemaType;} set{intSchemaType=value;}}
		public XmlSchemaObjectCollection RestrictionAttributes {get{return attrRes;} set{attrRes=value;}}
		public XmlSchemaObjectCollection ExtensionAttributes {get{return attrExt;} set{attrExt=value;}}
		public XmlSchemaObjectCollection Attributes {get{return attr;} set{attr=value;}}
		public string ElementName{get{return strElementName;}set{strElementName=value;}}
		public string SchemaTypeName{get{return strSchemaTypeName;}set{strSchemaTypeName=value;} }
		public string MinOccurs {get{return strMinOccur;}set{strMinOccur=value;}}
		public string MaxOccurs {get{return strMaxOccur;}set{strMaxOccur=value;}}
		public SchemaSequenceVo SequenceVo{get{return seqvo;}set{seqvo=value;}}
		public string RestrictionBaseTypeName{get{return strRestrictionBaseType;}set{strRestrictionBaseType=value;}}
		/// <summary>
		/// Setting this replaces the name array with an empty one of the given size but keeps ht
		/// and intResIndex, so set it before adding any fact.
		/// </summary>
		public int RestrictionCount{get{return intRestrictionCount;} set{intRestrictionCount=value;strRestrictionNames=new string[value];}}
				
		/// <summary>
		/// Resets names, occurrence and restriction state only; attributes, reference fields,
		/// description and the other settings keep their values. Because strRestrictionNames
		/// becomes null, adding a new facet name throws until RestrictionCount is set again.
		/// </summary>
		public void ClearAll()
		{
			seqvo=null;
			strElementName=null;
			strSchemaTypeName=null;
			strMinOccur=null;
			strMaxOccur=null;
			strRestrictionNames=null;
			intResIndex=0;
			// ht is created lazily, so it is still null if no restriction fact was ever added.
			if(ht!=null)
				ht.Clear();
			ht=null;		
		}

		/// <summary>
		/// Plain concatenation with no separator, and a null part adds nothing, so parent "P",
		/// element "E" and type "T" give "PET".
		/// </summary>
		public string GetSequenceSecNoKey()
		{
			return this.ParentName+this.ElementName+this.SchemaTypeName;
		}

		/// <summary>
		/// Example: adding ("enumeration","A") and then ("enumeration","B") stores the name once at
		/// slot 0, leaves intResIndex at 1 and builds the inner table {0:"A", 1:"B"}.
		/// </summary>
		public void AddRestrictionFact(string key,string val,int index)
		{
			if(ht==null)
				ht=new Hashtable();
			Hashtable temp=null;
			if(ht.Contains(key))
			{
				temp=(Hashtable)ht[key];
				ht.Remove(key);
			}
			else
			{
				// A new name beyond the size given to RestrictionCount throws
				// IndexOutOfRangeException.
				strRestrictionNames[intResIndex]=key;
				intResIndex++;
			}
			if(temp==null)
				temp=new Hashtable();
			temp.Add(temp.Count,val);
			ht.Add(key,temp);
		}

		public string GetRestrictionFactName(int intFactIndex)
		{
			if(intFactIndex>-1 && intFactIndex<intResIndex)
				return strRestrictionNames[intFactIndex];
			return null;
		}

		public Hashtable GetRestrictionFacts(string key)
		{			
			if(ht==null)
				return null;
			else if(ht.Contains(key))
				return (Hashtable)ht[key];
			else
				return null;
		}	
	}
}
