////////////////////////////////////////////////////////////////////////////////////////////////////
// ConversionMapping.cs - a class to abstract the <Conversion><Mapping>..data...</Mapping></Conversion>
////////////////////////////////////////////////////////////////////////////////////////////////////
using System;
using System.Xml;
using Evnevia.ComposerCommon;
using Evnevia.Resources;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for ConversionMapping.
	/// </summary>
	public class ConversionMapping
	{
		private string m_mapping = null;
		private string m_schema_location = null;
		private IConversionFile m_input = null;
		private IConversionFile m_output = null;
		private ConversionFileType m_input_type = ConversionFileType.UNKNOWN;
		private ConversionFileType m_output_type = ConversionFileType.UNKNOWN;
		/// <summary>
		/// Constructor - parses the given mapping file
		/// <param name="mapping_file_path">relative or full file path to a file with the whole mapping</param>
		/// </summary>
		public ConversionMapping(string mapping_file_path)
		{
			Parse(mapping_file_path);
		}
		/// <summary>
		/// Return the input file
		/// </summary>
		public IConversionFile Input
		{
			get { return m_input; }
		}
		/// <summary>
		/// Return the input type. Either XML, PDF, or CSV
		/// </summary>
		public ConversionFileType InputFileType
		{
			get { return m_input_type; }
		}
		/// <summary>
		/// Return the output file
		/// </summary>
		public IConversionFile Output
		{
			get { return m_output; }
		}

		/// <summary>
		/// Return the output type. Either XML, PDF, or CSV
		/// </summary>
		public ConversionFileType OutputFileType
		{
			get { return m_output_type; }
		}
		/// <summary>
		/// The XSLT mapping between the input and the output file
		/// </summary>
		public string MappingContent
		{
			get { return m_mapping; }
		}
		/// <summary>
		/// The schema location of the XML or PDF input
		/// </summary>
		public string SchemaLocation
		{
			get { return m_schema_location; }
		}
		/// <summary>
		/// Parse the <Conversion><Mapping>...</Mapping></Conversion> File 
		/// <param name="mapping_file_path">The XML file with the conversion mapping</param>
		/// <example>
		/// 	<Conversion>
		/// 		<Input>
		/// 			<XML>
		/// 				<SchemaLocation>http://www.w3.org/2001/XMLSchema</SchemaLocation>
		/// 				<Root>schema</Root>
		/// 			</XML>
		/// 		</Input>
		/// 		<Mapping><![CDATA[<xsl:stylesheet xmlns:xsl="http://www.w3.org/1999/XSL/Transform" version="1.0">
		/// 		<xsl:output omit-xml-declaration="no" indent="yes"/>
		/// 		<xsl:template match="/csv">
		/// 			<schema>
		/// 				<xsl:apply-templates/>
		/// 			</schema>
		/// 		</xsl:template> 
		/// 		<xsl:template match="/schema/Overall_Weighted_Ability_Score">
		/// 			<Value><xsl:value-of select="text()"/></Value>
		/// 		</xsl:template>
		/// 	</xsl:stylesheet>]]></Mapping>
		/// 	<Output>
		/// 		<Csv>
		/// 			<Delimitor>,</Delimitor>
		/// 			<Firstlineasfieldname>true</Firstlineasfieldname>
		/// 			<Hasquotes>true</Hasquotes>
		/// 			<Field>Value</Field>
		/// 		</Csv>
		/// 	</Output>
		/// </Conversion>
		/// </example>
		/// </summary>
		private void Parse(string mapping_file_path)
		{
			XmlDocument mapping_doc = new XmlDocument();
			mapping_doc.XmlResolver = null;
			mapping_doc.Load(mapping_file_path);
			XmlElement root = mapping_doc.DocumentElement;
			// Each child is cast to XmlElement, so a comment or text node directly under the root
			// throws InvalidCastException.
			for(XmlNode e = (XmlElement) root.FirstChild ; e!=null ; e = e.NextSibling)
			{
				// Case-sensitive here, unlike the inner element names; "input" or "mapping" are
				// ignored and then fail the final check.
				switch(e.LocalName)
				{
					case "Input":
						// Only the first child is read, so a comment or whitespace node before the
						// XML, CSV or PDF element makes this cast throw.
						XmlElement InputElement = (XmlElement) e.FirstChild; // move to the <XML> <CSV> <PDF> element
						if(InputElement.LocalName.ToLower() == "XML".ToLower())
						{
							// xml input config
							m_input = new ConversionXMLFile(InputElement);
							m_input_type = ConversionFileType.XML;
							if(InputElement.ChildNodes.Count > 0)
							{
								XmlNode n = (XmlElement)InputElement.FirstChild;
								for(; n!= null; n = n.NextSibling)
								{
									if(n.LocalName.ToLower() == "Schemalocation".ToLower())// make sure the child element is the "Schemalocation" 
									{
										// Expects the value as the first child text node; an empty
										// element or one starting with CDATA or a comment fails
										// here.
										XmlText oNode=(XmlText)n.FirstChild;//schemalocation value
										m_schema_location=oNode.Value;//assign the value
									}
								}
							}
						}
						else if(InputElement.LocalName.ToLower() == "CSV".ToLower())
						{
							// csv input config
							m_input = new ConversionCSVFile(InputElement);
							m_input_type = ConversionFileType.CSV;
						}
						else if(InputElement.LocalName.ToLower() == "PDF".ToLower())
						{
							// pdf input config
							m_input = new ConversionPDFFile(InputElement);
							m_input_type = ConversionFileType.PDF;
							m_schema_location = ((ConversionPDFFile) m_input).SchemaLocation;
						}
						else
						{
							throw new Exception(ResourceHelper.GetFormattedMessage("E-4102", mapping_file_path));
						}
						break;
					case "Output":
						XmlElement OutputElement = (XmlElement) e.FirstChild; // move to the <XML> or <CSV> element
						if(OutputElement.LocalName.ToLower() == "XML".ToLower())
						{
							m_output = new ConversionXMLFile(OutputElement);
							m_output_type = ConversionFileType.XML;
						}
						else if(OutputElement.LocalName.ToLower() == "CSV".ToLower())
						{
							m_output = new ConversionCSVFile(OutputElement);
							m_output_type = ConversionFileType.CSV;
						}
						else if(OutputElement.LocalName.ToLower() == "PDF".ToLower())
						{
							m_output = new ConversionPDFFile(OutputElement);
							m_output_type = ConversionFileType.PDF;
						}
						else
						{
							throw new Exception(ResourceHelper.GetFormattedMessage("E-4102", mapping_file_path));
						}
						break;
					case "Mapping":
						// InnerText also unwraps the CDATA section written by ConversionSchema,
						// giving back the stylesheet text.
						m_mapping = ((XmlElement) e).InnerText.Trim();
						break;
				} // end of switch
			} // for each child of the "conversion root"

			// All three parts are required; an Input, Output or Mapping missing from the file
			// raises the same E-4102 error as an unknown type.
			if(m_input == null || m_mapping == null || m_output == null)
			{
				throw new Exception(ResourceHelper.GetFormattedMessage("E-4102", mapping_file_path));
			}
		} // end or Parse(...)
	} // end of ConversionMapping
} // Evnevia.Conversion
