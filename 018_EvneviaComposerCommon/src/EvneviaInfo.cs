/*
 * Holds the namespace, version and relative file path of one XML document or schema, and converts
 * between an online schema location and a file under RootDirectory. The two
 * Set...VersionAndNameSpace methods fill NameSpace, Version, HasNameSpace and IsGovement from a
 * root element or a schema. SetRemainFile needs RootDirectory set first. GetMapFile and
 * GetSchemaLocation then read this shared state to map a location to a local path or to rebuild
 * the location.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace Evnevia.ComposerCommon
{
	public class EvneviaInfo
	{
		public EvneviaInfo()
		{}

		/// <summary>
		/// Tested case-insensitively as a substring of the namespace to set IsGovement. GetMapFile
		/// replaces it case-sensitively, and GetSchemaLocation cuts the namespace back to its
		/// length.
		/// </summary>
		public const string GovPattern = @"http://www.bureau.example/evnevia" ;
		string strNameSpace = string.Empty;
		public string NameSpace 
		{
			get
			{
				return strNameSpace;
			}
			set
			{
				strNameSpace = value;
			}
		}
		string strVersion = string.Empty;
		public string Version
		{
			get
			{
				return strVersion;
			}
			set
			{
				strVersion = value;
			}
		}
		string strRemainFile = string.Empty;
		public string RemainFile
		{
			get
			{
				return strRemainFile;
			}
			set
			{
				// Only this setter turns backslashes into slashes; SetRemainFile writes the field
				// directly with backslashes.
				strRemainFile = value.Replace ( @"\",@"/");
			}
		}
		string strRootDirectory = string.Empty;
		public string RootDirectory
		{
			get
			{
				return strRootDirectory;
			}
			set
			{
				strRootDirectory = value;
			}
		}
		bool bHasNameSpace = false ;
		public bool HasNameSpace
		{
			get
			{
				return bHasNameSpace;
			}
			set
			{
				bHasNameSpace = value;
			}
		}
		bool bIsGov = false ;
		public bool IsGovement
		{
			get
			{
				return bIsGov ;
			}
			set
			{
				bIsGov = value ;
			}
		}

		/// <summary>
		/// With a namespace, HasNameSpace becomes true. If the namespace contains GovPattern,
		/// IsGovement is set and Version becomes the text after the last slash, so a namespace
		/// ending in /2.1 gives 2.1. Otherwise Version keeps its earlier value.
		/// </summary>
		public void SetDataVersionAndNameSpace( XmlElement doc_root )
		{

			if ( doc_root.NamespaceURI == null )
			{
				bHasNameSpace = false ;
				strNameSpace = string.Empty ;
				strVersion = string.Empty ;
			}
			else
			{
				bHasNameSpace = true ;
				strNameSpace = doc_root.NamespaceURI.Trim ( ) ;
				if ( strNameSpace.ToUpper ( ).IndexOf ( GovPattern.ToUpper ( ) ) > -1 )
				{
					bIsGov = true ;
					int pos = strNameSpace.LastIndexOf ( @"/" ) + 1 ;
					strVersion = strNameSpace.Substring ( pos, strNameSpace.Length - pos );
				}
				else 
					bIsGov = false ;				
			}
		}
		/// <summary>
		/// Same rules as SetDataVersionAndNameSpace, applied to the schema's target namespace.
		/// </summary>
		public void SetSchemaVersionAndNameSpace ( XmlSchema schema ) 
		{
			if (  schema.TargetNamespace == null )
			{
				bHasNameSpace = false ;
				strNameSpace = string.Empty ;
				strVersion = string.Empty ;
			}
			else
			{
				bHasNameSpace = true ;
				strNameSpace = schema.TargetNamespace.Trim ( ) ;
				if ( strNameSpace.ToUpper ( ).IndexOf ( GovPattern.ToUpper ( ) ) > -1 )
				{
					bIsGov = true ;
					int pos = strNameSpace.LastIndexOf ( @"/" ) + 1 ;
					strVersion = strNameSpace.Substring ( pos, strNameSpace.Length -pos  );
				}
				else 
					bIsGov = false ;				
			}
		}
		/// <summary>
		/// Trace with RootDirectory C:\Data and file C:/Data/Sub/a.xsd: slashes become backslashes
		/// and the directory is lowercased to c:\data\sub. Removing the lowercased root leaves
		/// \sub, the file name is appended, and the leading backslash is dropped, giving sub\a.xsd.
		/// Only the directory part is lowercased. RootDirectory must not be empty, because
		/// string.Replace rejects an empty search string.
		/// </summary>
		public void SetRemainFile ( string strFullFile )
		{
			strFullFile = strFullFile.Replace ( @"/", @"\");
			FileInfo objInfo = new FileInfo ( strFullFile ) ;
			string strCurDir = objInfo.DirectoryName.ToLower ( ) ;
			strCurDir = strCurDir.Replace ( strRootDirectory.ToLower ( ), string.Empty ); 
			strRemainFile = strCurDir + @"\" + objInfo.Name ;
			if ( strRemainFile.IndexOf ( @"\" ) == 0 )
				strRemainFile = strRemainFile.Substring( 1 );
		}
		/// <summary>
		/// Throws unless the location ends in .xsd. For government data GovPattern is swapped for
		/// RootDirectory; for other namespaces the namespace itself is swapped; with no namespace
		/// the location is appended to RootDirectory. All slashes then become backslashes, so
		/// GovPattern/2.1/a.xsd maps to RootDirectory\2.1\a.xsd.
		/// </summary>
		public string GetMapFile ( string strSchemaLocation ) 
		{
			string strReturn = null ;
			if ( strSchemaLocation.EndsWith ( ".xsd" ) )
				if ( strNameSpace.Trim ( ) != string.Empty )
                    if (bIsGov)
                        strReturn = strSchemaLocation.Replace(GovPattern, strRootDirectory).Replace(@"/", @"\");
					else strReturn = strSchemaLocation.Replace(strNameSpace, strRootDirectory).Replace(@"/", @"\");

				else strReturn = strRootDirectory + @"\" + strSchemaLocation.Replace(@"/", @"\");
			else 
				throw new Exception ( "'SchemaLocation' is not in a correct format!" );
			return strReturn;
		}
		/// <summary>
		/// Takes the first attribute whose local name contains SCHEMALOCATION in any case, so
		/// noNamespaceSchemaLocation also matches. The raw value is returned without splitting, and
		/// a missing attribute throws.
		/// </summary>
		public string GetSchemaLocationFromXmlElement ( XmlElement doc_root )
		{
			string strReturn = null ;
			for ( int i = 0 ; i < doc_root.Attributes.Count; i ++ ) 
			{
				XmlAttribute attr = doc_root.Attributes [ i ] ;
				if ( attr.LocalName.ToUpper ( ).IndexOf ( "SCHEMALOCATION" ) > -1 ) 
				{
					strReturn = attr.Value ;
					break ;
				}
			}
			if ( strReturn == null ) throw new Exception( "No 'SchemaLocation' is found!" ) ;
			return strReturn ;
		}
		/// <summary>
		/// Rebuilds the online location from the namespace, cut to GovPattern's length for
		/// government data so the version segment drops out. A slash follows when there is a
		/// namespace, then RemainFile, with backslashes turned into slashes. Namespace
		/// GovPattern/2.1 and RemainFile sub\a.xsd give GovPattern/sub/a.xsd.
		/// </summary>
		public string GetSchemaLocation ( )
		{
			string strReturn = string.Empty ;
			strReturn += strNameSpace ;
			if ( bHasNameSpace ) 
			{
				if ( bIsGov )
				{
					int length = GovPattern.Length ;
					strReturn = strReturn.Remove ( length,  strReturn.Length - length ) ;
				}
				if ( strNameSpace.Trim ( ) != string.Empty ) 
					strReturn += @"/" ;
			}
			strReturn += strRemainFile ; 
			strReturn = strReturn.Replace ( @"\", @"/");
			return strReturn ;
		}
	}
}
