/*
 * Holds the string constants shared by the integrity code: the XML version and encoding, the name
 * pattern and extension of the integrity control file, the element and attribute names of its XML,
 * schema and subfolder names, and configuration tag names. The private constructor keeps the class
 * from being instantiated, so members are read only as constants.
 */
namespace MineNor
{
    public class DllVars
    {
		#region Integrity Check XML
		//******************************************************************************************************
		public const string XmlVersion = "1.0";
		public const string XmlEncodingCodePage = "UTF-8";
        /// <summary>
        /// The {0} is filled by string.Format, so a value of abc gives integrity-abc.icf.
        /// </summary>
        public const string IntegrityControlFileName = @"integrity-{0}.icf";
		public const string IntegrityCheckTargetNameSpaceTag = "IntegrityCheckTargetNameSpace";
		public const string IntegrityFileDescriptionTag = "IntegrityFileDescription";
		/// <summary>
		/// File, URI and Checksum define each file entry; IntegrityFile parses entries by these
		/// exact names with ordinal comparison.
		/// </summary>
		public const string FileNodeTagName = "File";
		public const string SignatureNodeTagName = "Signature";
		public const string URIAttributeName = "URI";
		public const string ChecksumNodeTagName = "Checksum";
		public const string DescriptionAttributeName = "Description";
		/// <summary>
		/// The validator uses the same namespace as a literal, so the two must change together.
		/// </summary>
		public const string SignatureNamespace = "http://www.w3.org/2000/09/xmldsig"; //Evnevia Schema Namespace
		public const string SchmeaLocationIdentity = "SchemaLocation";
		public const string XsdFileExtension = ".xsd";
		public const string IntegrityCheckFileExtension = ".icf";
		public const string WDDSubPath = "Wdd";
		public const string UDDSubPath = "Udd";
		public const string XmlnsConfigFileTag = "XmlnsConfigFile";
		public const string Log4netConfigFileTag = "log4netConfigFile";
		public const string HandleFileExtTag = "HandleFileExt";
		public const string FileExtTag = "FileExt";
		public const string InvokeHandlerTag = "InvokeHandler";
		public const string TargetNamespaceTag = "TargetNamespace";
		public const string IDTag = "ID";
		//******************************************************************************************************
		
		private DllVars()
		{
		}
		#endregion	
    }
}
