/*
 * Shared constants for the schema documentation generator: file suffixes, the codes that
 * SchemaCommon.CheckFileType returns, numeric codes for schema component and file kinds, widths
 * and selectors for SchemaCommon.BreakLine, and node names for code-list XML. The class keeps no
 * instance state and cannot be instantiated.
 */
namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Constant Fields for Schema Component
	/// </summary>
	public class SchemaConstant
	{
		public const string DEFAULT_SECTION_NO				= "-1";
		public const string DEFAULT_XML_SCHEMA_NAMESPACE_PREFIX		= "xmlns";
		public const string DEFAULT_XML_SCHEMA_MIN_OCCURS_VALUE		= "1";
		public const string DEFAULT_XML_SCHEMA_MAX_OCCURS_VALUE		= "1";
		/// <summary>
		/// GetDomainName removes every occurrence of this suffix from a file name.
		/// </summary>
		public const string DEFAULT_XSD_DOCUMENT_FILE_SUFFIX		= ".xsd";
		public const string DEFAULT_XSD_CODELIST_FILE_SUFFIX		= "_CodeList.xml";
		
		public const int DEFAULT_ROOT_ELEMENT_INDEX		= -1;
		public const int DEFAULT_DISPLAY_ORDER			= -1;

		/// <summary>
		/// CheckFileType compares these with the last four lowercased characters of a name, so each
		/// suffix must be exactly four characters long. "html" has no dot, which lets "page.html"
		/// match.
		/// </summary>
		public const string OUTPUT_PDF_FILE_SUFFIX		= ".pdf";
		public const string OUTPUT_HTML_FILE_SUFFIX		= "html";
		public const string OUTPUT_WORD_FILE_SUFFIX		= ".doc";

		/// <summary>
		/// These are the results of both CheckFileType overloads. OTHER_FILE_TYPE covers null,
		/// short and unmatched input.
		/// </summary>
		public const int PDF_FILE_TYPE		= 1;
		public const int WORD_FILE_TYPE		= 2;
		public const int HTML_FILE_TYPE		= 3;
		public const int OTHER_FILE_TYPE	= 4;

		public const string XML_SCHEMA_COMPLEX_SEQUENCE_ANY_TYPE_NAME ="any";

		public const int XML_SCHEMA_DOCUMENT_ELEMENT_TYPE			= 1;
		public const int XML_SCHEMA_COMPLEX_TYPE					= 2;
		public const int XML_SCHEMA_SIMPLE_TYPE						= 3;
		public const int XML_SCHEMA_COMPLEX_SEQUENCE_TYPE			= 4;
		public const int XML_SCHEMA_COMPLEX_SEQUENCE_ELEMENT_TYPE	= 5;
		public const int XML_SCHEMA_COMPLEX_SEQUENCE_ANY_TYPE		= 6;
		public const int XML_SCHEMA_COMPLEX_SEQUENCE_DEFAULT_TYPE	= 7;
		public const int XML_SCHEMA_COMPLEX_CHOICE_ELEMENT_TYPE		= 8;
		public const int XML_SCHEMA_SIMPLECONTENT_RESTRICTION_TYPE	= 9;
		public const int XML_SCHEMA_SIMPLECONTENT_EXTENSION_TYPE	= 10;
		public const int XML_SCHEMA_SIMPLE_TYPE_RESTRICTION_TYPE	= 11;
		public const int XML_SCHEMA_SIMPLE_TYPE_CONTENT_TYPE		= 12;

		public const int XML_SCHEMA_DOCUMENT_FILE_TYPE				= 1;
		public const int XML_SCHEMA_IMPORT_FILE_TYPE				= 2;
		public const int XML_SCHEMA_INCLUDE_FILE_TYPE				= 3;

		public const string NO_USED_ATTRIBUTES_IN_EVNEVIA				="Attribute languageCode is not used in EVNEVIA.";
		public const string CHILD_ELEMENT_DESCRIPTION				="All are reference elements, no child element.";

		/// <summary>
		/// Widths used by BreakLine. HTML_MAX_LINE_LENGTH goes with HTML_TOTAL_LINE_TYPE, and each
		/// other width goes with the selector of the same name.
		/// </summary>
		public const int HTML_MAX_LINE_LENGTH						=60;
		public const int HTML_COMPLEX_TYPE_NAME_TITTLE_MAX_LENGTH	=18;
		public const int HTML_COMPLEX_TYPE_NAME_VALUE_MAX_LENGTH	=59;
		public const int HTML_ATTRIBUTES_NAME_TITTLE_MAX_LENGTH		=19;
		public const int HTML_ATTRIBUTES_NAME_VALUE_MAX_LENGTH		=40;

		/// <summary>
		/// Values for the htmlType argument of BreakLine. Any other value makes BreakLine return
		/// null.
		/// </summary>
		public const int HTML_COMPLEX_TYPE_NAME_TITTLE_TYPE		=1;
		public const int HTML_COMPLEX_TYPE_NAME_VALUE_TYPE		=2;
		public const int HTML_ATTRIBUTES_NAME_TITTLE_TYPE		=3;
		public const int HTML_ATTRIBUTES_NAME_VALUE_TYPE		=4;
		public const int HTML_TOTAL_LINE_TYPE					=5;

		public static string CODELIST_ENUMERATION_FACT_NAME		="Enumeration";

		public static string CODELIST_ROOT_ELEMENT_NAME			="DomainCodeList";
		/// <summary>
		/// Static initializers run in declaration order, so CODELIST_ROOT_ELEMENT_NAME must stay
		/// above these fields. This one becomes "DomainCodeList:DomainName".
		/// </summary>
		public static string CODELIST_DOMAINNAME_NODENAME		=CODELIST_ROOT_ELEMENT_NAME+":DomainName";
		public static string CODELIST_COMPONENTNAME_NODENAME	=CODELIST_ROOT_ELEMENT_NAME+":ComponentName";
		public static string CODELIST_DATACOMPONENTNAME_NODENAME= CODELIST_ROOT_ELEMENT_NAME +":DataComponentName";
		public static string CODELIST_CODETEXT_NODENAME			=CODELIST_ROOT_ELEMENT_NAME+":CodeText";
		public static string CODELIST_CODETYPE_NODENAME			=CODELIST_ROOT_ELEMENT_NAME+":CodeType";
		public static string CODELIST_CODEDESCRIPTION_NODENAME	=CODELIST_ROOT_ELEMENT_NAME+":CodeDescription";	
		public static string CODELIST_DATA_COMPONENT_NAME_VALUE_COMPARTMENTATION=@"\";
		/// <summary>
		/// BreakLine breaks before the last occurrence of this string within the width, and it
		/// joins the pieces with HTML_BREAK_LINE_TAG.
		/// </summary>
		public static string HTML_BREAK_LINE_SPACE=" ";

		public static string HTML_BREAK_LINE_TAG="<br/>";

		public const string XML_SCHEMA_CORE_DESIGN_FILE_NAME		="xmldsig-core-schema.xsd";
	

		private SchemaConstant() {}

	}
}
