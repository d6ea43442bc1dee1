////////////////////////////////////////////////////////////////////////////////////////////////////
// ConversionSchema.cs - a class to construct an XML object which represents a Conversion map
////////////////////////////////////////////////////////////////////////////////////////////////////
using System.Xml;
using System.IO;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for ConversionSchema.
	/// </summary>
	public class ConversionSchema
	{
		private	XmlDocument	m_doc = new XmlDocument();

		/// <summary>
		/// Constructor.
		/// </summary>
		public ConversionSchema(IConversionFile input, string mapping, IConversionFile output)
		{
			XmlElement root = m_doc.CreateElement("Conversion");

			XmlElement inputE = m_doc.CreateElement("Input");
			// Parsed as markup, so the input must return well-formed XML; ConversionMapping reads
			// it back as the first child of Input.
			inputE.InnerXml = input.ToXmlSchemaString();
			root.AppendChild(inputE);

			XmlElement mappingE = m_doc.CreateElement("Mapping");
			// CDATA keeps the stylesheet as text so it is not parsed into the mapping document.
			// Text containing "]]>" makes the save fail.
			XmlCDataSection data = m_doc.CreateCDataSection(mapping);
			mappingE.AppendChild(data);
			root.AppendChild(mappingE);

			XmlElement outputE = m_doc.CreateElement("Output");
			outputE.InnerXml = output.ToXmlSchemaString();
			root.AppendChild(outputE);

			m_doc.AppendChild(root);
		}
		/// <summary>
		/// Write the serialized data to the parameter
		/// <param name="writer">A textual stream representation.</param>
		/// </summary>
		public void Save(TextWriter writer)
		{
			m_doc.Save(writer);
		}
		/// <summary>
		/// Write the serialized data to the parameter
		/// <param name="filename">Write out the serialized data to a file</param>
		/// </summary>
		public void Save(string filename)
		{
			m_doc.Save(filename);
		}
		/// <summary>
		/// Write the serialized data to the parameter
		/// <param name="stream">Stream version of the data </param>
		/// </summary>
		public void Save(Stream stream)
		{
			m_doc.Save(stream);
		}
	}
}
