////////////////////////////////////////////////////////////////////////////////////////////////////
// ConversionPDFFile.cs - a conversion class which represents a XML input file with completed PDF form
////////////////////////////////////////////////////////////////////////////////////////////////////
using System;
using System.Xml;
using PDFLib;
using System.IO;
using Evnevia.ComposerCommon;
using Evnevia.AppSettingConfiguration;
using Evnevia.Resources;
using System.Text;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for ConversionPDFFile.
	/// </summary>
	public class ConversionPDFFile: IConversionFile
	{
		private string m_template_ns = string.Empty;
		private string m_schema_location = string.Empty;
		public ConversionPDFFile(){}
		/// <summary>
		/// Construct from the Pdf element of a conversion mapping file.
		/// <param name="pdf">The Pdf element with the template and schema locations</param>
		/// </summary>
		public ConversionPDFFile(XmlElement pdf)
		{
			for(XmlNode i = pdf.FirstChild ; i!=null ; i = i.NextSibling)
			{
				if(i.LocalName.ToLower() == "Templatelocation".ToLower())
					m_template_ns = i.InnerText.Trim();
				if(i.LocalName.ToLower() == "schemaLocation".ToLower())
					m_schema_location = i.InnerText.Trim();
			}
		} // end of constructor
		public string TemplateNamespace
		{
			get { return m_template_ns; }
			set { m_template_ns = value; }
		}
		public string SchemaLocation
		{
			get { return m_schema_location; }
			set { m_schema_location = value; }
		}
		/// <summary>
		/// Under the covers, we're calling PDFLib. 
		/// Send an completed PDF file to PDFLib. Open up the file, extract it's XML representation, then load the XML representation as a file.
		/// Set the class variables based on the contents of "<templateNamespace>" and "<schemaLocation>" elements. Their values is
		/// used when the a user constructes a conversion file for the PDF. The TemplateNamespace is displayed in the detailed object.
		/// <param name="input_data_file_path">Path to completed PDF</param>
		/// </summary>
		public void ParsePDF(string input_data_file_path)
		{
			// The temp file is deleted only at the end; if the export or load throws, it is left
			// behind.
			FileInfo temp_fileInfo = FileHelper.CreateTempFileName(null, "temp", ".xml");

			PDFLibHelper pdfHelper = null;
			AppConfigSetting appConfiguration = AppConfigSetting.GetInstance();

			// we have an XML file and it has a schema location. 
			// convert our input PDF into XML
			try
			{
				pdfHelper = new PDFLibHelper();
			} 
			catch(Exception ex)
			{
				// The underlying exception is replaced by a resource message, so its details are
				// lost.
				throw new Exception(ResourceHelper.GetFormattedMessage("E-4100"));
			}
			try
			{
				pdfHelper.ExportData(input_data_file_path, temp_fileInfo.FullName, true, 
					appConfiguration.AttachmentDigitalSignatureFolder);
			}
			catch (Exception ex)
			{
				throw new Exception(ResourceHelper.GetFormattedMessage("E-4101"));
			}
			// load the temp file that has data from the PDF, extract the schema location out of the data portion
			XmlDocument temp_doc = new XmlDocument();
			temp_doc.XmlResolver = null;
			temp_doc.Load(temp_fileInfo.FullName);
			// Tag lookup is case-sensitive and takes only the first match anywhere in the exported
			// data; if none is found, the previous value is kept.
			XmlNodeList templateList = temp_doc.GetElementsByTagName("schemaLocation");
			if(templateList != null && templateList.Count > 0)
			{
				foreach(XmlNode t in templateList )
				{
					SchemaLocation = t.InnerText.Trim();
					break;
				}
			}
			XmlNodeList tempalteNamespaces = temp_doc.GetElementsByTagName("templateNamespace");
			if(tempalteNamespaces != null && tempalteNamespaces.Count > 0)
			{
				foreach(XmlNode t in tempalteNamespaces)
				{
					TemplateNamespace = t.InnerText.Trim();
					break;
				}
			}
			temp_fileInfo.Delete();
			pdfHelper = null;
		} // end of ParsePdf(...)
		/// <summary>
		/// Return the XML representation of this PDF that's needed to construct the Conversion template object
		/// </summary>
		public string ToXmlSchemaString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<Pdf>");
			sb.Append("<SchemaLocation>");
			// Values are appended without escaping, so an ampersand or '<' in either location
			// produces invalid XML for the InnerXml assignment in ConversionSchema.
			sb.Append(m_schema_location);
			sb.Append("</SchemaLocation>");
			sb.Append("<TemplateLocation>");
			sb.Append(m_template_ns);
			sb.Append("</TemplateLocation>");
			sb.Append("</Pdf>");
			return sb.ToString();
		}
	} // end of ConversionPDFFile
} // Evnevia.Conversion
