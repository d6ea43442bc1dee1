/*
 * Plain holder for one document root element: its name, its domain and message names, and its
 * schema type and reference names, each with a namespace, exposed through get/set properties.
 */
using System;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Summary description for Schema Root Element Value Object.
	/// </summary>
	public class RootElementVo
	{
		private string strDocElementName=null;
		private string strDomainName=null;
		private string strMessageName=null;
		private string strSchemaTypeName=null;
		private string strSchemaTypeNs=null;
		private string strRefName=null;
		private string strRefNameNs=null;
			
		/// <summary>
		/// Lists only four fields for display: the reference name and both namespaces are left out,
		/// and null fields print as empty text.
		/// </summary>
		public string VoToString()
		{
			return "strDocElementName: "+strDocElementName+" - strDomainName: "+strDomainName+" - strMessageName: "+strMessageName+" - strSchemaTypeName: "+strSchemaTypeName;
		}

		public RootElementVo()
		{}
		public string DocumentElementName {get{return strDocElementName;}set{strDocElementName=value;}}
		public string DomainName {get{return strDomainName;}set{strDomainName=value;}}
		public string MessageName {get{return strMessageName;}set{strMessageName=value;}}
		public string SchemaTypeName {get{return strSchemaTypeName;}set{strSchemaTypeName=value;}}
		public string RefName {get{return strRefName;}set{strRefName=value;}}
		public string RefNameNameSpace {get{return strRefNameNs;}set{strRefNameNs=value;}}
		public string SchemaTypeNameSpace {get{return strSchemaTypeNs;}set{strSchemaTypeNs=value;}}
	}
}
