/*
 * Holds shared constants for conversion: XML tag names searched for attachments, file extensions
 * and an error message format.
 */
namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for DllVars.
	/// </summary>
	public sealed class DllVars
	{
		/// <summary>
		/// Both attachment tags are searched by ConversionTool, and each matching element's text is
		/// treated as a file path.
		/// </summary>
		public const string XmlAttachmentImageTag			= "AttachmentImage";
		public const string XmlAttachmentFileNameTag		= "AttachmentFileName";
        public const string XmlSignatureTag                 = "Signature";
        
		/// <summary>
		/// Compared case-insensitively with the mapping file's extension to choose the direct
		/// stylesheet path.
		/// </summary>
		public const string XslFileExtension                = "xsl";
		public const string XmlFileExtension                = "xml";
		public const string ConversionMappingFileExtension = "cnv";
		public const string PDFFileExtension				= "pdf";
		public const string CSVFileExtension				= "csv";

		/// <summary>
		/// {0} is filled with the mapping file path.
		/// </summary>
		public const string InvalidCnvFileContentExceptionMsg = "{0} has invalid xml syntax content.";

		/// <summary>
		/// The private constructor means the class serves only as a holder for constants.
		/// </summary>
		private DllVars()
		{
		}	
	}
}
