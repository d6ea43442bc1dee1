/*
 * Holds the per-schema state built up during document generation. A central Hashtable maps names
 * to a ComplexTypeVo from AddComplexVo or a SchemaSequenceVo created by GetSeqVo. strSeqKeys
 * records new names in order, and strCurrentRootElement remembers the latest one, which
 * GetComplexVo searches. InitSeqItemsCount must size strSeqKeys before either adder runs. Side
 * tables hold two-way namespace and include mappings, code values from a companion XML file,
 * display-order groups and type-to-parent links for name paths, while section-number helpers build
 * strings from SectionNoPrefix.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Summary description for SchemaBaseInfoVo.
	/// </summary>
	public class SchemaBaseInfoVo
	{
		private string strCurrentRootElement=null;
		private string[] strSeqKeys=null;
		/// <summary>
		/// Values are ComplexTypeVo or SchemaSequenceVo objects, which is why GetItem returns
		/// object.
		/// </summary>
		private Hashtable ht=null;
		/// <summary>
		/// Holds namespace-to-prefix and prefix-to-namespace entries in one table.
		/// </summary>
		private Hashtable htNameSpace=null;
		private Hashtable htIncludeSchemaLocations=null;
		private Hashtable htDisplayOrder=null;
		private Hashtable htCodelist=null;
		private string strXsdFile=null;
		private string strSchemaLocationNameSpace=null;		
		private int index=0;
		private int docFileType=-1;
		private bool isImport=false;
		private string[] strRootElmKeys=null;
		private int intRootElementCount=0;
		private int intDisplayOrderMaxCount=0;
		/// <summary>
		/// Highest display-order type passed to AddDisplayOrder so far.
		/// </summary>
		private int intDisplayOrderTypeIndex=0;
		private DocumentElementVo docElementVo=null;
		private int seqItemsCount=0;
		private string secNoPrefix=null;
		private Hashtable htNameByType=null;
		private Hashtable htParentTypeByName=null;

		public Hashtable CodeList {get{ return htCodelist;}}

		public string SectionNoPrefix	{get{return secNoPrefix;}set{secNoPrefix=value;}}
		public int SeqItemsCount {get{return seqItemsCount;} set {seqItemsCount=value;}}
		public DocumentElementVo DocumentElementVo {get{return docElementVo;}set{docElementVo=value;}}
		/// <summary>
		/// Setting this also allocates a new, empty strRootElmKeys array of that size.
		/// </summary>
		public int RootElementCount {get{return intRootElementCount;}set{intRootElementCount=value;strRootElmKeys=new string[value];}}
		public string SchemaLocationNameSpace {get{return strSchemaLocationNameSpace;}set{strSchemaLocationNameSpace=value;}}
		public string XsdFileName	{get{return strXsdFile;}set{strXsdFile=value;}}
		
		/// <summary>
		/// Replaces the key array but leaves index as it is.
		/// </summary>
		public string[] SeqKeys	{set{strSeqKeys=value;}}
		public string CurrentRootElement {get{return strCurrentRootElement;}}
		public int ItemsCount {get{return index;}}
		public bool IsImport {get{return isImport;}set{isImport=value;}}

		/// <summary>
		/// Keyed by type, so a later name for the same type replaces the earlier one; null
		/// arguments are ignored.
		/// </summary>
		public void AddNameByType(string name,string type)
		{
			if(name==null || type==null)
				return;

			if(htNameByType==null)
				htNameByType=new Hashtable();

			if(htNameByType.Contains(type))
				htNameByType.Remove(type);

			htNameByType.Add(type,name);
		}

		/// <summary>
		/// Keyed by element name, so the last parent type given for a name wins.
		/// </summary>
		public void AddParentTypeByName(string name,string parentType)
		{
			if(name==null || parentType==null)
				return;

			if(htParentTypeByName==null)
				htParentTypeByName=new Hashtable();

			if(htParentTypeByName.Contains(name))
				htParentTypeByName.Remove(name);

			htParentTypeByName.Add(name,parentType);
		}

		/// <summary>
		/// Builds a name path by walking parent types upward. For example, type T named "C" whose
		/// parent P is named "B" gives "B" + separator + "C". A cycle in the parent links stops
		/// at the first repeated name.
		/// </summary>
		public string GetPrefixNameByType(string type)
		{

			if(type==null)
				return null;
			else if(htNameByType==null)
				return null;
			else if(!htNameByType.Contains(type))
				return null;
			else
			{
				string strName=(string)htNameByType[type];				
				string strResult=strName;
				if(htParentTypeByName==null)
					return strResult;
				else
				{
					Hashtable htVisited=new Hashtable();
					while(strName!=null)
					{
						htVisited[strName]=strName;
						if(htParentTypeByName.Contains(strName))
						{
							// Each step goes from name to parent type to that type's name, so the
							// walk continues only while both tables link up.
							string parentType=(string)htParentTypeByName[strName];
							if(parentType==null)
								strName=null;
							else if(htNameByType.Contains(parentType))
							{
								strName=(string)htNameByType[parentType];
								if(strName!=null && htVisited.Contains(strName))
									strName=null;
								else if(strName!=null)
									strResult=strName+SchemaConstant.CODELIST_DATA_COMPONENT_NAME_VALUE_COMPARTMENTATION+strResult;
							}
							else
								strName=null;
						}
						else
							strName=null;
					}
					return strResult;
				}
			}
		}

		/// <summary>
		/// A file type of 1 marks a non-import schema; any other value marks an import.
		/// </summary>
		public SchemaBaseInfoVo(int filetype)
		{
			ht=new Hashtable();
			docFileType=filetype;
			docElementVo=new DocumentElementVo();
			if(filetype == 1)
				isImport=false;
			else
				isImport=true;
		}

		public bool IsExistCodeValue(string key)
		{
			if(key==null)
				return false;
			else if(htCodelist==null)
				return false;
			else if(htCodelist.Contains(key))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Looks up the component name, then the code type inside its nested table, and returns the
		/// description text or null.
		/// </summary>
		public string GetCodeValue(string key,string codeType)
		{
			if(key==null || codeType==null)
				return null;
			else if(htCodelist==null)
				return null;
			else
			{
				if(htCodelist.Contains(key))
				{
					Hashtable temp=(Hashtable)htCodelist[key];
					if(temp==null)
						return null;
					if(temp.Contains(codeType))
						return (string)temp[codeType];
				}
				return null;
			}
		}

		/// <summary>
		/// Looks for a companion file named by replacing each ".xsd" in the path with
		/// "_CodeList.xml", so "Order.xsd" becomes "Order_CodeList.xml". A missing file leaves the
		/// code list untouched.
		/// </summary>
		public void LoadXsdCodelist(string filepath)
		{
			string strCodeListFile=filepath.Replace(".xsd", "_CodeList.xml");
			if(strCodeListFile==null)
				return;
			if(!File.Exists(strCodeListFile))
				return;
			XmlDocument ptrXD=new XmlDocument();
			// A null resolver stops the load from fetching external resources such as DTDs.
			ptrXD.XmlResolver=null;
			try
			{
				ptrXD.Load(strCodeListFile);
				XmlElement xe=ptrXD.DocumentElement;
				XmlNamespaceManager xnm=new XmlNamespaceManager(ptrXD.NameTable);
				// XPath cannot match namespaced nodes without a prefix, so the document element's
				// namespace is bound to a fixed prefix for the queries below.
				xnm.AddNamespace(SchemaConstant.CODELIST_ROOT_ELEMENT_NAME,xe.NamespaceURI);
				XmlNodeList nlComponentNames=xe.SelectNodes(SchemaConstant.CODELIST_COMPONENTNAME_NODENAME,xnm);
				XmlNode ptrComponentName=null;
				XmlNode ptrCodeValue=null;
				string strDataComponentValue=null;
				Hashtable htCodeValue=null;
				XmlNodeList nlCodeValues=null;
				for(int i=0;i<nlComponentNames.Count;i++)
				{					
					ptrComponentName=nlComponentNames.Item(i);
					if(ptrComponentName==null)
						continue;
					XmlNode xn1=ptrComponentName.SelectSingleNode(SchemaConstant.CODELIST_DATACOMPONENTNAME_NODENAME,xnm);			
					if(xn1==null)
						continue;
					strDataComponentValue=xn1.InnerText;
					if(strDataComponentValue==null)
						continue;					
					nlCodeValues=ptrComponentName.SelectNodes(SchemaConstant.CODELIST_CODETEXT_NODENAME,xnm);
					if(nlCodeValues==null)
						continue;
					htCodeValue=new Hashtable();					
					// Code values that lack a type node or a description node are skipped.
					for(int j=0;j<nlCodeValues.Count;j++)
					{
						ptrCodeValue=nlCodeValues.Item(j);
						if(ptrCodeValue==null)
							continue;
						XmlNode xn2=ptrCodeValue.SelectSingleNode(SchemaConstant.CODELIST_CODETYPE_NODENAME,xnm);			
						if(xn2==null)
							continue;
						string strCodeValue=xn2.InnerText;
						XmlNode xn3=ptrCodeValue.SelectSingleNode(SchemaConstant.CODELIST_CODEDESCRIPTION_NODENAME,xnm);			
						if(xn3==null)
							continue;
						string strCodeText=xn3.InnerText;
						// Hashtable.Add throws on a repeated code type, and below on a repeated
						// component name. The catch then ends loading silently and keeps the
						// entries stored before it.
						htCodeValue.Add(strCodeValue,strCodeText);
					}
					if(htCodelist==null)
						htCodelist=new Hashtable();
					htCodelist.Add(strDataComponentValue,htCodeValue);
				}				
			}
			catch(Exception e){string err=e.Message;}				
		}

		/// <summary>
		/// Sizes the key array used by AddComplexVo and GetSeqVo; index is not reset.
		/// </summary>
		public void InitSeqItemsCount(int elementCount)
		{
			this.seqItemsCount=elementCount;			
			this.strSeqKeys=new string[elementCount];
		}

		/// <summary>
		/// With more than one root the import index is used, otherwise the fixed "3". For prefix
		/// "5." and index 4 this gives "5.4." or "5.3.", and GetRootImportSecNo gives the same
		/// without the trailing dot.
		/// </summary>
		public string GetRootImportPrefixSecNo(int importIndex)
		{
			string secNo=null;
			if(this.DocumentElementVo.Count>1)
				secNo=SectionNoPrefix+importIndex.ToString()+".";
			else
				secNo=SectionNoPrefix+"3.";
			return secNo;
		}

		/// <summary>
		/// With several roots, prefix "5." and root 2 give "5.2" here and "5.2." from
		/// GetRootPrefixSectionNo. With one root, both return the prefix alone.
		/// </summary>
		public string GetRootSectionNo(int rootIndex)
		{
			string secNo=null;
			if(this.DocumentElementVo.Count>1)
				secNo=SectionNoPrefix+rootIndex.ToString();
			else
				secNo=SectionNoPrefix;
			return secNo;
		}

		public string GetFullSectionNo(int intIndex)
		{
			return SectionNoPrefix+intIndex.ToString()+".";
		}

		public string GetRootPrefixSectionNo(int rootIndex)
		{
			string secNo=null;
			if(this.DocumentElementVo.Count>1)
				secNo=SectionNoPrefix+rootIndex.ToString()+".";
			else
				secNo=SectionNoPrefix;
			return secNo;
		}

		public string GetRootImportSecNo(int importIndex)
		{
			string secNo=null;
			if(this.DocumentElementVo.Count>1)
				secNo=SectionNoPrefix+importIndex.ToString();
			else
				secNo=SectionNoPrefix+"3";
			return secNo;
		}

		/// <summary>
		/// Only DisplayOrderVo objects created afterwards get this capacity; existing ones keep
		/// their own.
		/// </summary>
		public void InitDisplayOrder(int DisplayOrderMaxCount)
		{
			intDisplayOrderMaxCount=DisplayOrderMaxCount;
		}

		public DisplayOrderVo GetDisplayOrderVo(int Index)
		{
			if(htDisplayOrder==null)
				return null;
			else if(!htDisplayOrder.Contains(Index))
				return null;
			else
			{
				DisplayOrderVo DisplayOrderVo=(DisplayOrderVo)htDisplayOrder[Index];
				return DisplayOrderVo;
			}
		}

		/// <summary>
		/// Keys are grouped per order type, and each group is created on first use. Keys past the
		/// group's capacity are dropped.
		/// </summary>
		public void AddDisplayOrder(int DisplayOrderType,string key)
		{
			DisplayOrderVo DisplayOrderVo=null;
			if(htDisplayOrder==null)
				htDisplayOrder=new Hashtable();
			if(htDisplayOrder.Contains(DisplayOrderType))
				DisplayOrderVo=(DisplayOrderVo)htDisplayOrder[DisplayOrderType];
			if(DisplayOrderVo==null)
			{
				DisplayOrderVo=new DisplayOrderVo(intDisplayOrderMaxCount);
				htDisplayOrder.Add(DisplayOrderType,DisplayOrderVo);				
			}
			if(intDisplayOrderTypeIndex<DisplayOrderType)
				intDisplayOrderTypeIndex=DisplayOrderType;
			DisplayOrderVo.AddOrderKey(key);
		}

		public int GetDisplayOrderCount()
		{
			if(htDisplayOrder==null)
				return 0;
			return htDisplayOrder.Count;
		}

		/// <summary>
		/// Returns how many keys the group holds, or -1 when no group exists or the type is higher
		/// than any type added.
		/// </summary>
		public int GetLastDisplayOrder(int orderType)
		{
			if(htDisplayOrder==null)
				return -1;
			if(orderType>intDisplayOrderTypeIndex)
				return -1;
			if(htDisplayOrder.Contains(orderType))
			{
				DisplayOrderVo DisplayOrderVo=(DisplayOrderVo)htDisplayOrder[orderType];
				if(DisplayOrderVo!=null)
					return DisplayOrderVo.Count;
			}
			return -1;
		}		

		/// <summary>
		/// Leaves ht and strSeqKeys null, so InitSeqItemsCount must run again before adding, and a
		/// second ClearAll throws NullReferenceException at ht.Clear. The namespace, code list and
		/// display-order tables are kept.
		/// </summary>
		public void ClearAll()
		{
			strCurrentRootElement=null;
			strSeqKeys=null;
			ht.Clear();
			ht=null;			
			index=0;			
		}
				
		/// <summary>
		/// Stores both namespace-to-location and location-to-namespace in one table, so
		/// GetIncludeSchemaLocation also answers when given a location string.
		/// </summary>
		public void AddIncludeSchemaLocation(string NameSpace,string SchemaLocation)
		{							
			if(htIncludeSchemaLocations==null)
				htIncludeSchemaLocations=new Hashtable();
			if(htIncludeSchemaLocations.Contains(NameSpace))
				htIncludeSchemaLocations.Remove(NameSpace);
			htIncludeSchemaLocations.Add(NameSpace,SchemaLocation);

			if(htIncludeSchemaLocations.Contains(SchemaLocation))
				htIncludeSchemaLocations.Remove(SchemaLocation);
			htIncludeSchemaLocations.Add(SchemaLocation,NameSpace);
		}

		public string GetIncludeSchemaLocation(string NameSpace)
		{
			if(htIncludeSchemaLocations==null)
				return null;
			else if(htIncludeSchemaLocations.Contains(NameSpace))
				return (string)htIncludeSchemaLocations[NameSpace];
			else
				return null;
		}

		public string GetNameSpace(string NameSpace)
		{
			if(htNameSpace==null)
				return null;
			else if(htNameSpace.Contains(NameSpace))
				return (string)htNameSpace[NameSpace];
			else
				return null;
		}

		/// <summary>
		/// Example: after AddNameSpace("ns","p"), GetNameSpace("p") returns "ns" and
		/// GetNameSpace("ns") returns "p". If the namespace and the prefix are equal, the second
		/// Add throws.
		/// </summary>
		public void AddNameSpace(string NameSpace,string prefix)
		{
			if(htNameSpace==null)
				htNameSpace=new Hashtable();
			if(htNameSpace.Contains(NameSpace))
				htNameSpace.Remove(NameSpace);
			if(htNameSpace.Contains(prefix))
				htNameSpace.Remove(prefix);
			htNameSpace.Add(NameSpace,prefix);
			htNameSpace.Add(prefix,NameSpace);
		}
	
		public string GetKey(int intIndex)
		{
			if(intIndex<index && intIndex>-1)
				return strSeqKeys[intIndex];
			else
				return null;
		}

		public object GetItem(string key)
		{
			if(ht==null)
				return null;
			else if(key==null)
				return null;
			else if(ht.Contains(key))
				return ht[key];
			else				
				return null;
		}

		public void AddComplexVo(string name,ComplexTypeVo vo)
		{			
			if(name==null)
				return;
			// Stops at the array length, and later names are silently dropped.
			// InitSeqItemsCount must run first.
			if(index<strSeqKeys.Length)
			{	
				if(ht==null)
					ht=new Hashtable();
				// Replacing an existing name keeps its slot but still makes it the current root.
				if(ht.Contains(name))
					ht.Remove(name);
				else
				{					
					strSeqKeys[index]=name;
					index++;
				}
				ht.Add(name,vo);
				strCurrentRootElement=name;
			}
			else
				return;
		}

		/// <summary>
		/// Searches only the sequence stored under the current root; when that entry is a
		/// ComplexTypeVo the result is null.
		/// </summary>
		public ComplexTypeVo GetComplexVo(string name)
		{
			ComplexTypeVo complexVo=null;
			if(strCurrentRootElement==null)
				return null;
			else if(!ht.Contains(strCurrentRootElement))
				return null;

			if(ht[strCurrentRootElement] is SchemaSequenceVo)
			{
				SchemaSequenceVo schemaSequenceVo=(SchemaSequenceVo)ht[strCurrentRootElement];
				complexVo=(ComplexTypeVo)schemaSequenceVo.GetSeqElementBySchemaType(name);
				return complexVo;
			}
			return complexVo;
		}

		/// <summary>
		/// Get-or-create. An existing name returns its entry (null if it is a ComplexTypeVo)
		/// without changing the current root, while a new name gets an empty sequence and becomes
		/// the current root.
		/// </summary>
		public SchemaSequenceVo GetSeqVo(string name)
		{			
			if(ht==null)
				ht=new Hashtable(255);
			if(ht.Contains(name))
				return ht[name] as SchemaSequenceVo;
			else
			{
				SchemaSequenceVo xDoc=new SchemaSequenceVo();			
				strCurrentRootElement=name;				
				ht.Add(name,xDoc);
				int intMaxIndex=strSeqKeys.GetUpperBound(0);
				// Once the array is full, new sequences are still stored in ht but get no
				// position, so GetKey cannot reach them.
				if(index<=intMaxIndex && index<strSeqKeys.Length)
				{
					strSeqKeys[index]=name;
					index++;
				}
				return xDoc;
			}
		}

	}

	/// <summary>
	/// Fixed-capacity list of keys filled in order; GetOrderKey returns null for slots not yet
	/// filled.
	/// </summary>
	public class DisplayOrderVo
	{
		public int Count	{get{return index;}}
		private int intSeqCount=-1;
		private string[] seqKeys=null;
		private int index=0;
		public DisplayOrderVo(int SequenceCount)
		{
			this.intSeqCount=SequenceCount;
			// A negative count throws OverflowException here, and a count of zero makes
			// AddOrderKey do nothing.
			seqKeys=new string[intSeqCount];
		}

		public void AddOrderKey(string key)
		{
			if(this.intSeqCount<1)
				return;
			if(seqKeys==null)
				seqKeys=new string[intSeqCount];
			if(index<intSeqCount)
			{
				seqKeys[index]=key;
				index++;
			}
		}

		public string GetOrderKey(int intIndex)
		{
			if(seqKeys==null)
				return null;
			else if(intIndex>-1 && intIndex<intSeqCount)
				return seqKeys[intIndex];
			else
				return null;
		}
	}
}
