/*
 * Static helpers that read schemaLocation attributes, map them to local .xsd files, and check the
 * naming scheme of data-compliant files.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for ValidationHelper.
	/// </summary>
	public class ValidationHelper
	{
		public ValidationHelper()
		{
		}
		/// <summary>
		/// Matches the local name schemaLocation exactly and splits its value on whitespace, which
		/// gives namespace and location tokens in turn. Leading whitespace produces an empty first
		/// token, and a missing attribute throws.
		/// </summary>
		public static string[] GetXmlElementSchemaLocation ( XmlElement doc_root ) 
		{
			string [] locations = null ;
			for ( int i = 0 ; i < doc_root.Attributes.Count ; i ++ ) 
			{
				XmlAttribute attr = doc_root.Attributes [ i ] ;
				if ( attr.LocalName.Equals ( "schemaLocation" ) ) 
				{
					Regex reg = new Regex ( @"\s+" ) ;
					locations = reg.Split ( attr.Value) ;
					break ;
				}
			}
			if ( locations == null ) throw new Exception( "No 'SchemaLocation' is found" ) ;
			return locations ;

	}
		/// <summary>
		/// Checks every token, so the last .xsd token that starts with map.Namespace wins. Returns
		/// null when no token matches or when map.Namespace is empty.
		/// </summary>
		public static string FindLocationFileFromSchemaLocation ( NamespaceToLocalDirectory map, string [] locations ) 
		{
			string strReturn = null;
			for ( int i = 0 ; i < locations.Length ; i ++ ) 
			{
				string temp = locations [ i].Trim ( ) ;
				if (  temp.EndsWith ( ".xsd" ) && map.Namespace.Length > 0 &&
					temp.StartsWith ( map.Namespace ) )
					strReturn = temp.Replace ( map.Namespace , map.LocalDirectory );
			}
			return strReturn ;
		}
		/// <summary>
		/// Returns the first token ending in .xsd, or an empty string if there is none. A missing
		/// attribute still throws from GetXmlElementSchemaLocation.
		/// </summary>
		public static string FindSchemaLocation ( XmlElement doc_root )
		{
			string[] locations = GetXmlElementSchemaLocation ( doc_root );
			foreach ( string strLocation in locations )
			{
				string temp = strLocation.Trim ( ) ;
				if (  temp.EndsWith ( ".xsd" )  ) 
					return temp ;
			}
			return "" ;
		}
		/// <summary>
		/// Matching is done in lower case. For example, report.12.wdd-1.2.udd matches: a name, a
		/// number of 1 to 3 digits, wdd or udd, a dash, two parts of 1 to 2 digits, and wdd or udd
		/// at the end.
		/// </summary>
		public static bool MatchDataCompliantFileName ( string name) 
		{
			bool bReturn = false ;
			string strName = name.ToLower ( ) ;
			Regex reg = new Regex ( @"(.+)\.(\d{1,3})\.(wdd|udd)-(\d{1,2})\.(\d{1,2})\.(wdd|udd)$" ) ;
			Match match = reg.Match ( strName );
			bReturn = match.Success;
			return bReturn ;
		}
	}
}
