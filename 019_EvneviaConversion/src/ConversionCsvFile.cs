////////////////////////////////////////////////////////////////////////////////////////////////////
// ConversionCSVFile.cs - a conversion class which represents a CSV input or output file
////////////////////////////////////////////////////////////////////////////////////////////////////
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace Evnevia.Conversion
{
	/// <summary>
	/// A representation of a conversion CSV format. The conversion mapping file has a CSV element like the following:
	///
	///  <Csv>
	///      <!--**** CSV ****-->
	///      <Delimitor>,</Delimitor>
	///      <Firstlineasfieldname>true</Firstlineasfieldname>
	///	     <Hasquotes>true</Hasquotes>
	///	     <Field>FieldA</Field>
	///	     <Field>FieldB</Field>
	///  </Csv>
	/// </summary>
	public class ConversionCSVFile : IConversionFile
	{
		/// <summary>
		/// Field names in order; the XML export, schema writer and CSV writer all walk this list,
		/// so its order fixes column order. The parse methods append to it without clearing, so
		/// calling one twice on the same instance duplicates every name.
		/// </summary>
		public ArrayList Fields
		{
			get { return m_csv_fields; }
		}
		public string Delimitor
		{
			get { return m_csv_delimitor; }
			set { m_csv_delimitor = value; }
		}
		public bool HasQuotes
		{
			get { return m_include_quotes; }
			set { m_include_quotes = value; }
		}
		public bool FirstLineField
		{
			get { return m_include_first_line_field; }
			set { m_include_first_line_field = value; }
		}
		/// <summary>
		/// Treated as a set of characters, not a string: split() ends a token at any single
		/// character found in it, so ",;" splits on either comma or semicolon.
		/// </summary>
		private string m_csv_delimitor = ",";
		private ArrayList m_csv_fields = new ArrayList();
		private bool m_include_quotes = false;
		private bool m_include_first_line_field = false;
		private string m_xml_root = "csv";
		private string m_xml_row = "row";

		/// <summary>
		/// Default constructor
		/// </summary>
		public ConversionCSVFile() {}
		/// <summary>
		/// Optional parameterized constructor.
		/// <param name="csv">The CSV Element with information for how the CSV file is formatted</param>
		/// </summary>
		public ConversionCSVFile(XmlElement csv)
		{
			// Element names are matched case-insensitively, so "Delimitor" and "delimitor" both
			// work; unknown children and comments are ignored.
			for(XmlNode i = csv.FirstChild ; i!=null ; i = i.NextSibling)
			{
				// NOTE: this is what a Csv element looks like:
				//
				//  ***************************** Conversion Mapping Schema Fragment ***************************
				//	<Csv>
				//      <!--**** CSV ****-->
				//      <Delimitor>,</Delimitor>
				//      <Firstlineasfieldname>true</Firstlineasfieldname>
				//	     <Hasquotes>true</Hasquotes>
				//	     <Field>FieldA</Field>
				//	     <Field>FieldB</Field>
				//  </Csv>
				//  ********************************************************************************************
				if(i.LocalName.ToLower() == "delimitor".ToLower()) // parse the Delimitor element
				{
					// Not trimmed, so a tab or space delimiter survives, but stray whitespace
					// around a comma would also become delimiter characters.
					m_csv_delimitor = i.InnerText;
				}
				else if(i.LocalName.ToLower() == "firstLineAsFieldName".ToLower()) // parse the FirstLineAsFieldName element
				{
					string v = i.InnerText.Trim();
					// Only the exact text "1" or "true" turns the option on; "True" or "yes" leave
					// it false, and nothing here ever sets it back to false.
					if(v == "1" || v == "true")
						FirstLineField = true;
				}
				else if(i.LocalName.ToLower() == "hasQuotes".ToLower()) // parse the HasQuotes element
				{
					string v = i.InnerText.Trim();
					if(v == "1" || v == "true")
						HasQuotes = true;
				}
				else if(i.LocalName.ToLower() == "Field".ToLower()) // parse the Field elements. Add them to our array list of strings. name=attribute value
				{
					m_csv_fields.Add(i.InnerText.Trim());
				}
			} // end of parsing
		} // end of Csv constructor
		/// <summary>
		/// Write the xml schema that represents this CSV file.
		/// This code uses the XmlSchema.Write() method, which produces an XSD that looks like the following:
		///
		///  <?xml version="1.0" encoding="utf-8"?>
		///  <xs:schema elementFormDefault="qualified" xmlns:xs="http://www.w3.org/2001/XMLSchema">
		///  <xs:complexType name="row.CT">
		///    <xs:sequence>
		///      <xs:element name="A" type="xs:string" />
		///      <xs:element name="B" type="xs:string" />
		///    </xs:sequence>
		///  </xs:complexType>
		///  <xs:element name="csv">
		///    <xs:complexType>
		///  <xs:sequence>
		///    <xs:element name="row" type="row.CT" maxOccurs="unbounded" />
		///  </xs:sequence>
		///    </xs:complexType>
		///  </xs:element>
		///  </xs:schema>
		/// </summary>
		public void WriteXmlSchema(TextWriter writer)
		{
			XmlSchema schema_document = new XmlSchema();
			XmlSchemaComplexType main_type = new XmlSchemaComplexType();

			XmlSchemaElement e = null;

			XmlSchemaComplexType row_type = new XmlSchemaComplexType(); // row element compexType
			row_type.Name = "row.CT";
			XmlSchemaSequence fields = new XmlSchemaSequence(); // contains fields/columns/inputs

			for(int i = 0; i < Fields.Count ; i++)
			{
				e = new XmlSchemaElement();
				// Spaces become underscores so the names are valid element names; "First Name"
				// becomes "First_Name". Other characters illegal in XML names are encoded as
				// ToXml encodes them.
				e.Name = XmlConvert.EncodeLocalName(((string) Fields[i]).Replace(" ", "_"));
				e.SchemaTypeName = new XmlQualifiedName("string", "http://www.w3.org/2001/XMLSchema");
				e.MinOccurs = 1;
				e.MaxOccurs = 1;
				fields.Items.Add(e);
			}
			row_type.Particle = fields;
			schema_document.Items.Add(row_type);

			XmlSchemaElement csv_element = new XmlSchemaElement();
			csv_element.Name=m_xml_root;
			XmlSchemaComplexType csv_row;
			csv_row = new XmlSchemaComplexType();
			e = new XmlSchemaElement();
			e.Name=m_xml_row;
			// Unqualified name matches the unnamed target namespace of this schema, so "row.CT"
			// resolves to the complex type added above.
			e.SchemaTypeName=new XmlQualifiedName(row_type.Name);
			e.MaxOccursString="unbounded";
			fields = new XmlSchemaSequence();
			fields.Items.Add(e);
			csv_row.Particle=fields;
			csv_element.SchemaType=csv_row;
			schema_document.Items.Add(csv_element);
			schema_document.Write(writer);

		}

		/// <summary>
		/// Parse a CSV file into a DataTable.
		/// The data table looks like this:
		///
		/// A		B
		/// --      --
		///	A1		B1
		///	A2		B2
		///	A3		B3
		///	A4		B4
		///
		/// <param name="reader">The CSV input stream</param>
		/// </summary>
		public DataTable ParseCsvFile(TextReader reader)
		{
			DataTable data_table = new DataTable();
			string			line = null;
			// Caps the preview: the header line counts as row 0, so at most ten lines are read
			// into the table.
			const int max_rows = 10;
			int current_row = 0;
			string[]	tokens = null;

			while((line = reader.ReadLine()) != null)
			{
				if(line.Trim().Length == 0) // if the line is blank, skip it
					continue;
				if(current_row == 0) // first row is the headers
				{
					// With no header line the column count comes from the first line, so later
					// lines with fewer tokens leave their remaining cells empty.
					tokens = split(line);
					if(FirstLineField)
					{
						for(int j = 0; j < tokens.Length; j++)
						{
							string field_name_token = tokens[j].Trim().Replace(" ", "_");
							m_csv_fields.Add(field_name_token);
							data_table.Columns.Add(field_name_token);
						}
					}
					else
					{
						// number the headed 1.. n
						for(int j = 0; j < tokens.Length; j++)
						{
							// Lowercase "field" here, while the ListView preview uses "Field", so
							// the two previews name the same columns differently.
							string field_name_token = "field" + (j + 1);
							m_csv_fields.Add(field_name_token);
							data_table.Columns.Add(field_name_token);
						}
						// go back to the data and add it to the table, this line wasn't just headers
						DataRow dataRow = data_table.NewRow();
						// Indexes by Fields.Count, which includes any names already in the list,
						// so a reused instance can read past the tokens.
						for(int j = 0; j < Fields.Count; j++)
						{
							dataRow[j] = tokens[j];
						}
						data_table.Rows.Add(dataRow);
					}
				} // row 0, headers
				else if(current_row < max_rows) // ten rows are visible
				{
					tokens = split(line);
					DataRow dataRow = data_table.NewRow();
					for(int j = 0; j < Fields.Count && j < tokens.Length; j++)
					{
						dataRow[j] = tokens[j];
					}
					data_table.Rows.Add(dataRow);
				}
				current_row++;
			} // while lines to read
			return data_table;
		} // end of ParseCsvFile(...)
		/// <summary>
		/// Parse an XSD file, the output version of this CSV file, which has a listing of the CSV Fields.
		/// The <xs:complexType name="row.CT"> <xs:sequence> contains a list of xs:elements (our fields).
		/// Do something such as
		///
		/// list.Columns.Clear();
		/// list.Items.Clear();
		/// <param name="reader">The stream to the output XSD file</param>
		/// <param name="list">A ListView to fill with a list of Csv Fields (converted from xs:element)</param>
		/// 
		/// </summary>
		public void ParseCsvSchemaFile(TextReader reader, ListView list)
		{
			list.Columns.Clear();
			list.Items.Clear();

			// The ListView only gets column headers here; no data rows are added.
			XmlSchema schema_doc = XmlSchema.Read(reader, null);
			for(int i = 0; i < schema_doc.Items.Count; i++)
			{
				XmlSchemaObject xso = schema_doc.Items[i];
				if(xso is XmlSchemaComplexType)
				{
					XmlSchemaComplexType xsct = (XmlSchemaComplexType) xso;
					// Only the type named "row.CT", as written by WriteXmlSchema, is read; the
					// loop stops after the first match.
					if(xsct.Name == "row.CT" && xsct.Particle != null)
					{
						// The cast assumes a sequence particle; a choice or all group throws
						// InvalidCastException.
						XmlSchemaSequence xss = (XmlSchemaSequence) xsct.Particle;
						for(int j = 0; j < xss.Items.Count; j++)
						{
							XmlSchemaObject xso_item = xss.Items[j];
							if(xso_item is XmlSchemaElement)
							{
								// fill the item list
								XmlSchemaElement xse = (XmlSchemaElement) xso_item;
								string name = xse.Name.Replace(" ", "_");
								m_csv_fields.Add(name);

								// Fill the list control with the CSV fields from the XML
								ColumnHeader ch = new ColumnHeader();
								ch.Text = name;
								list.Columns.Add(ch);
							}
						} // for each field
						break;
					} // if name == row.CT
				} // if xsct
			} // for each item in the XSD doc
		} // end of ParseCsvSchemaFile(...)

		/// <summary>
		/// Place a small representation of a CSV file into the Control Add wizard. The list is used so that the user can pick out and verify
		/// the CSV fields. Give them a few rows of data so they can check things like delimitor settings.
		/// <param name="reader">The source text reader</param>
		/// <param name="list">A fully constructed list control which will be filled with rows of Fields and some data</param>
		/// </summary>
		public void ParseCsvFile(TextReader reader, ListView list)
		{
			list.Columns.Clear();
			list.Items.Clear();

			string line = null;
			const int max_rows = 10;
			int current_row = 0;
			string[] tokens = null;

			while((line = reader.ReadLine()) != null)
			{
				// Trimming before the blank check means whitespace-only lines are skipped and
				// never count toward the ten-row limit.
				line = line.Trim();
				if(line.Length == 0) // if the line is blank, skip it
					continue;
				if(current_row == 0) // first line needs to be checked for if the file begins with the header row.
				{
					tokens = split(line);
					if(FirstLineField)
					{
						for(int j = 0; j < tokens.Length; j++)
						{
							string name = tokens[j].Trim().Replace(" ", "_");
							if(name.Length==0)
								name = "Field" + (j + 1);
							m_csv_fields.Add(name);
							ColumnHeader ch = new ColumnHeader();
							ch.Text = name;
							list.Columns.Add(ch);
						}
					}
					else
					{
						for(int j = 0; j < tokens.Length; j++)
						{
							string name = "Field" + (j + 1);
							m_csv_fields.Add(name);
							ColumnHeader ch = new ColumnHeader();
							ch.Text = name;
							list.Columns.Add(ch);
						}
						// go back to the data and add it to the table, this line wasn't just headers
						ListViewItem lvi = new ListViewItem(tokens);
						list.Items.Add(lvi);
					}
				}
				else if(current_row < max_rows)
				{
					tokens = split(line);
					ListViewItem lvi = new ListViewItem(tokens);
					list.Items.Add(lvi);
				}
				current_row++;
			} // while lines to read
		} // end of ParseCsvFile(...)

		/// <summary>
		/// Convert CSV data into an XML file with a "csv" root and a "row" element for each line.
		/// <param name="csv_data_file">CSV input stream</param>
		/// <param name="xml_output_file">XML output stream</param>
		/// </summary>
		public void ToXml(TextReader csv_data_file, TextWriter xml_output_file)
		{
			string line = null;
			int currentRow = 0;
			string[] tokens = null;

			XmlDocument xml_doc = new XmlDocument();
			XmlElement xml_data_element = xml_doc.CreateElement("csv");
			xml_doc.AppendChild(xml_data_element);

			while((line = csv_data_file.ReadLine()) != null)
			{
				line = line.Trim();
				// The header is skipped by position only, even if it is blank, so the first line
				// is always dropped when FirstLineField is set.
				if(FirstLineField && currentRow == 0)
				{
					currentRow++;
					continue;
				}
				if(line.Length > 0)
				{
					tokens = split(line);

					// Lines whose token count differs from Fields.Count are dropped silently, not
					// reported.
					if(tokens.Length == (Fields.Count))
					{
						XmlElement row_element = xml_doc.CreateElement("row");
						for(int i = 0 ; i < Fields.Count ; i++)
						{
							// Field names become element names; a name that is not a valid XML
							// name is encoded first.
							XmlElement field_element = xml_doc.CreateElement(XmlConvert.EncodeLocalName((string) Fields[i]));
							field_element.InnerText = tokens[i];
							if(HasQuotes)
								field_element.InnerText = field_element.InnerText.Trim(m_quotes);
							row_element.AppendChild(field_element);
						} // each field
						xml_data_element.AppendChild(row_element);
					}
				}
				currentRow++;
			} // for each line

			// Both the reader and the writer are closed here, so callers must not reuse them
			// afterwards.
			csv_data_file.Close();
			xml_doc.Save(xml_output_file);
			xml_output_file.Close();
		} // end of ToXml(...)

		/// <summary>
		/// Write out an XML file to CSV. Use the CSV options like FirstLineField, HasQuotes and Delimiter.
		/// <param name="xml_data_file">The source XML file that represents a set of rows with a number of fields</param>
		/// <param name="csv_output_file">The writer to send the data the the comma seperated file</param>
		/// </summary>
		public void ToCsv(TextReader xml_data_file, TextWriter csv_output_file)
		{
			XmlDocument xml_doc = new XmlDocument();
			// Null resolver stops the loader from fetching external DTDs or entities named in the
			// input.
			xml_doc.XmlResolver = null;
			xml_doc.Load(xml_data_file);
			xml_data_file.Close();

			XmlElement docroot = xml_doc.DocumentElement;
			StringBuilder sb;
			// A header line is written only when the document has at least one child node and
			// fields are known.
			if(	FirstLineField && docroot != null && docroot.HasChildNodes &&
				m_csv_fields != null	&& m_csv_fields.Count > 0)
			{
				// Write out a Header Row, using FirstLineArFieldName config options
				sb = new StringBuilder(255);
				foreach(string field in m_csv_fields)
				{
					if(sb.Length == 0)
						sb.AppendFormat("{0}{1}{2}", HasQuotes ? "\"" : string.Empty, field, HasQuotes ? "\"" : string.Empty);
					else
						sb.AppendFormat("{0}{1}{2}{3}", m_csv_delimitor, HasQuotes ? "\"" : string.Empty, field, HasQuotes ? "\"" : string.Empty);
				}
				csv_output_file.WriteLine(sb.ToString());
				sb.Length = 0;
				sb = null;
			}

			XmlNode row_node;
			for(row_node = docroot.FirstChild; row_node != null; row_node = row_node.NextSibling)
			{
				if(!row_node.LocalName.Equals("row"))
					continue; // only "row" elements hold data
				sb = new StringBuilder();
				int i;
				for(i = 0; i < m_csv_fields.Count ; i++)
				{
					string col_name = (string) m_csv_fields[i];
					// The field name is used as an XPath expression relative to the row; a missing
					// element leaves an empty cell but still writes its delimiter, keeping columns
					// aligned.
					XmlNode col = row_node.SelectSingleNode(col_name);
					if(col != null)
					{
						if(HasQuotes)
						{
							sb.Append('\"');
							sb.Append(col.InnerText);
							sb.Append('\"');
						}
						else
							sb.Append(col.InnerText);
					}
					if(i != m_csv_fields.Count - 1)
						sb.Append(m_csv_delimitor);
				} // each field
				csv_output_file.WriteLine(sb.ToString());
			} // each row

			csv_output_file.Close();
		} // end of ToCsv(...)

		/// <summary>
		/// Split a line of CSV data into tokens. Note: quotes denote the opening and closing of quoted data. Delimitors inside quotes were written to the file
		/// then to be ignored. They don't denote a new field. 
		/// <param name="line">The line of CSV data to parse</param>
		/// </summary>
		private string[] split(string line)
		{
			bool inQuotes = false; // start outside quotes
			ArrayList tokenList = new ArrayList(); // start with an empty list of tokens
			StringBuilder tokenBuilder = new StringBuilder(); // start with an empty current token
			for(int i = 0; i < line.Length; i++)
			{
				//Char initailize that needs to be checked
				char ch = line[i];
				if(isQuotes(ch))
					inQuotes = !inQuotes; // toggle inQuotes state
				else // if not quotes
				{
					if(!inQuotes && isDelimitors(ch))
					{
						// not in quotes and char was a delimiter - end current token
						tokenList.Add(tokenBuilder.ToString());
						// start a token
						tokenBuilder = new StringBuilder();
					}
					else
					{
						tokenBuilder.Append(ch); // append the character
					}
				}
			}
			// add the last token
			tokenList.Add(tokenBuilder.ToString());

			//convert the string array list into string array
			string[] arrStringToken = new string[tokenList.Count];
			for(int inx = 0; inx < tokenList.Count;inx++)
			{
				arrStringToken[inx]=(string) tokenList[inx];
			}
			return arrStringToken;
		} // end of split

		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Check if the character is a quote character
		/// <param name="c">character to check</param>
		/// Returns true if the character is a quote character
		/// </summary>
		/// //////////////////////////////////////////////////////////////////////////
		private bool isQuotes(char c)
		{
			bool quoteChar = false;
			for(int i=0; i < m_quotes.Length; i++)
			{
				if(m_quotes[i] == c)
				{
					quoteChar = true;
					break;
				}
			}
			return quoteChar;
		}

		////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Check if the character is a delimiter character
		/// <param name="c">character to check</param>
		/// Returns true if the character is a delimiter character
		/// </summary>
		/// //////////////////////////////////////////////////////////////////////////
		private bool isDelimitors(char c)
		{
			if(m_csv_delimitor.IndexOf(c) == -1)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Write the XML representation of a Csv object. This is used when constructing a mapping file.
		/// </summary>
		public string ToXmlSchemaString()
		{
			XmlDocument xml_doc = new XmlDocument();
			XmlElement	xe = xml_doc.CreateElement("Csv");
			XmlElement	e = xml_doc.CreateElement("Delimitor");
			e.InnerText = Delimitor;
			xe.AppendChild(e);
			if(FirstLineField)
			{
				e = xml_doc.CreateElement("Firstlineasfieldname");
				e.InnerText = "true";
				xe.AppendChild(e);
			}
			if(HasQuotes)
			{
				e = xml_doc.CreateElement("Hasquotes");
				e.InnerText = "true";
				xe.AppendChild(e);
			}
			for(int i = 0; i < Fields.Count; i++)
			{
				e = xml_doc.CreateElement("Field");
				e.InnerText = (string) Fields[i];
				xe.AppendChild(e);
			}
			// Only the Csv element's markup is returned, for embedding under Input or Output by
			// ConversionSchema; the document itself stays empty.
			return xe.OuterXml;
		} // end of ToXmlSchmeString()
		private static char[] m_quotes = new char[]{'"'};
		private static string m_xml_schema_uri = "http://www.w3.org/2001/XMLSchema";
	} // end of ConversionCSVFile
} // Evnevia.Conversion
