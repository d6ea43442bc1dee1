/*
 * Describes an XML file in a conversion mapping, holding an optional schema location read from the
 * mapping's XML element and able to write itself back as a small XML fragment.
 */
using System;
using System.Xml;
using System.Text;

namespace Evnevia.Conversion
{
	/// <summary>
	/// Summary description for ConversionXMLFile.
	/// </summary>
	public class ConversionXMLFile : IConversionFile
	{
		private string m_schema_location = null;
		private string m_file_location   = null;

		public ConversionXMLFile()
		{
		}

		public ConversionXMLFile( XmlElement xml_elm )
		{
			for ( XmlNode node = xml_elm.FirstChild; node != null; node = node.NextSibling )
			{
				// Names are compared case-insensitively and only direct children are checked; if
				// several match, the last one's trimmed text is kept.
				if ( node.LocalName.ToLower() == "SchemaLocation".ToLower() )  this.m_schema_location = node.InnerText.Trim();
			}
		}

		public string FileLocation
		{
			get
			{
				return this.m_file_location;
			}
			set
			{
				this.m_file_location = value;
			}
		}
		public string SchemaLocation
		{
			get
			{
				return this.m_schema_location;
			}
			set
			{
				this.m_schema_location = value;
			}
		}

		/// <summary>
		/// For example, SchemaLocation "a.xsd" gives
		/// "&lt;Xml&gt;&lt;SchemaLocation&gt;a.xsd&lt;/SchemaLocation&gt;&lt;/Xml&gt;", and a null
		/// location gives "&lt;Xml&gt;&lt;/Xml&gt;"; an empty string still writes the element.
		/// </summary>
		public string ToXmlSchemaString()
		{
			StringBuilder _path = new StringBuilder();
			_path.Append( "<Xml>" );

			if ( m_schema_location != null )
			{
				_path.Append( "<SchemaLocation>" );
				_path.Append( this.SchemaLocation );
				_path.Append( "</SchemaLocation>" );
			}

			_path.Append( "</Xml>" );

			return _path.ToString();
		}
	}
}
