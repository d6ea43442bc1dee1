/*
 * Renders an XmlSchema as one HTML documentation page, written either to a caller's TextWriter or
 * to a new UTF-8 file. Generate hands the writer to generate_types. That method writes the page
 * head and a namespace/include table. It then writes one table per top-level item in two passes.
 * The first pass covers global elements whose type is given by name. The second covers elements
 * with an inline type, plus named simple and complex types, in schema order. Element tables with
 * an inline complex type are left open so that generate_complex_type, called with common_only
 * true, can append content rows and close them. The page ends with a timestamp and the serialized
 * schema text in a block that a script can hide and show again.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;

using Evnevia.Composer.Schema.Impl;

namespace Evnevia.Composer.Schema
{
	public class SchemaDocumentGenerator
	{
		/// <summary>
		/// Shown in the MinOccurs and MaxOccurs columns when an element carries no occurrence
		/// string, since XSD defaults both bounds to 1.
		/// </summary>
		private const string OneOccur = "1";

		/// <summary>
		/// Set only by the constructor and read by every generating method, including the final
		/// serialization of the schema source.
		/// </summary>
		private XmlSchema m_schema = null;

		/// <summary>
		/// The schema is stored unchecked; with a null schema, Generate throws a
		/// NullReferenceException at its first member access.
		/// </summary>
		public SchemaDocumentGenerator(XmlSchema schema)
		{
			m_schema = schema;
		}

		/// <summary>
		/// Writes the complete HTML document but neither flushes nor closes the writer, so the
		/// caller keeps ownership of it.
		/// </summary>
		public void Generate(TextWriter writer)
		{
			generate_types(writer);
		}

		/// <summary>
		/// FileMode.Create truncates an existing file, and the parameterless UTF8Encoding writes no
		/// byte order mark.
		/// </summary>
		public void Generate(string file)
		{
			FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write);
			StreamWriter writer = new StreamWriter(fs, new UTF8Encoding());
			Generate(writer);
			// Closing the StreamWriter flushes its buffered text into the file stream, so it has
			// to happen before the stream is closed.
			writer.Close();
			fs.Close();
		}

		/// <summary>
		/// Writes a table whose first row is the target namespace; a null namespace renders as an
		/// empty cell because html_encode maps null to an empty string. One more row follows for
		/// each entry in Includes, in declaration order.
		/// </summary>
		private void generate_namespace_import(TextWriter writer)
		{
			writer.WriteLine("<table width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'>");
			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td width='27%' bgcolor='#EFEFFF'>Namespace</td>");
			writer.WriteLine("	<td width='73%'>&nbsp;"+html_encode(m_schema.TargetNamespace)+"</td>");
			writer.WriteLine("	</tr>");

            for (int i = 0; i < m_schema.Includes.Count; i++)
            {
			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
                // xs:import entries are labelled "Import file"; every other external kind, such as
                // include or redefine, falls to the "Include" label.
                if (m_schema.Includes[i] is XmlSchemaImport)
                {
                    // Casting to the shared base class XmlSchemaExternal gives SchemaLocation in
                    // both branches; an absent location renders as an empty cell.
                    XmlSchemaExternal include = m_schema.Includes[i] as XmlSchemaExternal;

			        writer.WriteLine("		<td width='27%' bgcolor='#EFEFFF'>Import file</td>");
                    writer.WriteLine("	<td width='73%'>&nbsp;" + html_encode(include.SchemaLocation) + "</td>");
                }
                else
                {
                    XmlSchemaExternal include = m_schema.Includes[i] as XmlSchemaExternal;

			        writer.WriteLine("		<td width='27%' bgcolor='#EFEFFF'>Include</td>");
                    writer.WriteLine("	<td width='73%'>&nbsp;" + html_encode(include.SchemaLocation) + "</td>");
                }
			writer.WriteLine("	</tr>");
            }
			writer.WriteLine("</table>");
		}

		/// <summary>
		/// Writes the whole page in a fixed order: head and style, title, the namespace table,
		/// element tables, type tables, timestamp and schema source. Every table uses the basicfont
		/// class defined here.
		/// </summary>
		private void generate_types(TextWriter writer)
		{
			writer.WriteLine("<html>");
			writer.WriteLine("<head>");
			writer.WriteLine("<title>Schema (XSD) Documentation</title>");
			writer.WriteLine("<meta http-equiv='Content-Type' content='text/html; charset=utf-8'>");
			writer.WriteLine("<style type='text/css'>");
			writer.WriteLine("<!--");
			writer.WriteLine(".basicfont {");
			writer.WriteLine("	font-family: 'Arial', 'Helvetica', 'sans-serif';");
			writer.WriteLine("	font-size: 9pt;");
			writer.WriteLine("}");
			writer.WriteLine("-->");
			writer.WriteLine("</style>");
			writer.WriteLine("<body> ");

			writer.WriteLine("<p class='basicfont'><strong>Schema (XSD) Documentation</strong></p>");

			generate_namespace_import(writer);

			writer.WriteLine("<p/>");

			// Records whether the first pass wrote anything, so the extra spacer paragraph after
			// that pass appears only when needed.
			bool writtenElement = false;
			for (int i = 0; i < m_schema.Items.Count; i++)
			{
				if (m_schema.Items[i] is XmlSchemaElement)
				{
					XmlSchemaElement element = m_schema.Items[i] as XmlSchemaElement;
					// First pass: only elements typed by name (no inline SchemaType) are written
					// here, so they lead the page ahead of everything else.
					if (element.SchemaType == null)
					{
						generate_element_type(writer, element);

						writer.WriteLine("<p/>");

						writtenElement = true;
					}
				}
			}
			if (writtenElement)
				writer.WriteLine("<p/>");

			// Second pass over Items in declaration order: elements with an inline type, named
			// simple types and named complex types interleave as declared. Other top-level items,
			// such as attributes, groups or attribute groups, are not rendered.
			for (int i = 0; i < m_schema.Items.Count; i++)
			{
				if (m_schema.Items[i] is XmlSchemaElement)
				{
					if (m_schema.Items[i] is XmlSchemaElement)
					{
						XmlSchemaElement element = m_schema.Items[i] as XmlSchemaElement;
						if (element.SchemaType != null)
						{
							generate_element_type(writer, element);

							writer.WriteLine("<p/>");
						}
					}
				}
				else if (m_schema.Items[i] is XmlSchemaSimpleType)
				{
					generate_simple_type(writer, m_schema.Items[i] as XmlSchemaSimpleType, false);

					writer.WriteLine("<p/>");
				}
				else if (m_schema.Items[i] is XmlSchemaComplexType)
				{
					generate_complex_type(writer, m_schema.Items[i] as XmlSchemaComplexType, false);

					writer.WriteLine("<p/>");
				}
			}

			// Local time formatted with the current culture's long time and long date patterns, so
			// the footer differs on every run and between machines.
			DateTime local = System.DateTime.Now;

			writer.WriteLine("<p class='basicfont'><em>generated on: "+local.ToLongTimeString()+" "+local.ToLongDateString()+"</em></p>");
            write_show_hide_section2(writer);
			writer.WriteLine("</body></html>");
		}

		/// <summary>
		/// Alternative schema-source block that embeds the schema text inside a script. The first
		/// click builds a paragraph holding it and appends it to the body. The next click removes
		/// it, and later clicks alternate.
		/// </summary>
		private void write_show_hide_section(TextWriter writer)
		{
			// The schema is serialized into memory and decoded back to a string; ToArray still
			// works after the MemoryStream is closed.
			MemoryStream ms = new MemoryStream();
			UTF8Encoding utf = new UTF8Encoding();
			StreamWriter sw = new StreamWriter(ms, utf);
			m_schema.Write(sw);
			sw.Close();
			ms.Close();

			string xsd = utf.GetString(ms.ToArray());

			writer.WriteLine("<script>");
			writer.WriteLine("var node = null;var parent = null;");
			writer.WriteLine("function show_hide(){");
			writer.WriteLine("	if (node == null) {");
			// The JavaScript literal is double-quoted, so the single-quoted HTML attributes inside
			// it need no escaping.
			writer.WriteLine("		var part1 = \"<table id='content' width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'><tr bgcolor='#F7F7F7' class='basicfont'><td><pre>\";");
			writer.WriteLine("		var part2 = '';");

			StringReader reader = new StringReader(xsd);
			// Each schema line becomes a quoted JavaScript string. HtmlEncode escapes the double
			// quote as &quot;, so a quote in the schema cannot end the literal early.
			for (string line=string.Empty; (line=reader.ReadLine())!=null; )
			{
				writer.WriteLine(string.Format("		part2 += \"{0}\" + '\\n'; ", System.Web.HttpUtility.HtmlEncode(line)));
			}

			writer.WriteLine("		var part3 = \"</pre></td></tr></table>\";");
		    
			// The created node is kept in a page-level variable so that the else branch on the
			// next click can remove the same element.
			writer.WriteLine("		var part = \"p\";");
			writer.WriteLine("		node = document.createElement(part);");
			writer.WriteLine("		node.innerHTML = part1 + part2 + part3;");
			writer.WriteLine("		parent = document.body;");
			writer.WriteLine("		document.body.appendChild(node);");
			writer.WriteLine("	} else {");
			writer.WriteLine("		parent.removeChild(node);");
			writer.WriteLine("		node = null;");
			writer.WriteLine("	}");
			writer.WriteLine("}");
			writer.WriteLine("</script>");
			
			writer.WriteLine("<a name='p_show'/><p><a href='#p_show' onclick='show_hide()' class='basicfont'>Show/Hide original XSD Schema</a></p>");
		}

		/// <summary>
		/// Writes the schema source as a visible table directly into the page, with a script to
		/// toggle it. The first click finds the table by its id, detaches it and keeps it in node.
		/// The next click appends node to the end of the body and clears it, so clicks alternate
		/// between hiding and showing. Because the table is the last content before the closing
		/// body tag, appending it again puts it back where it was.
		/// </summary>
		private void write_show_hide_section2(TextWriter writer)
		{
			MemoryStream ms = new MemoryStream();
			UTF8Encoding utf = new UTF8Encoding();
			StreamWriter sw = new StreamWriter(ms, utf);
			m_schema.Write(sw);
			sw.Close();
			ms.Close();

			string xsd = utf.GetString(ms.ToArray());

			writer.WriteLine("<script>");
			writer.WriteLine("var node = null;var parent = null;");
			writer.WriteLine("function show_hide(){");
			writer.WriteLine("	if (node == null){");
			// The table id written below must stay unique in the page for getElementById to find
			// this table.
			writer.WriteLine("		node = document.getElementById('content');");
			writer.WriteLine("		if (node != null){");
			writer.WriteLine("			node.parentNode.removeChild(node);");
			writer.WriteLine("		}");
			writer.WriteLine("	}");
			writer.WriteLine("	else{");
			writer.WriteLine("		document.body.appendChild(node);");
			writer.WriteLine("		node = null;");
			writer.WriteLine("	}");
			writer.WriteLine("}");
			writer.WriteLine("</script>");
			
			writer.WriteLine("<a name='p_show'/><p><a href='#p_show' onclick='show_hide()' class='basicfont'>Show/Hide original XSD Schema</a></p>");
			// This table must keep id 'content', which the script above looks up.
			writer.WriteLine("<table id='content' width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'><tr bgcolor='#F7F7F7' class='basicfont'><td><pre>");
			StringReader reader = new StringReader(xsd);
			string line = string.Empty;
			// Each schema line is HTML-encoded so that its tags show as text inside the pre block
			// rather than being parsed as markup.
			while ((line=reader.ReadLine())!=null)
				writer.WriteLine(System.Web.HttpUtility.HtmlEncode(line));
			writer.WriteLine("</pre></td></tr></table>");
		}

		/// <summary>
		/// With common_only false, opens a table with an anchor and the Name, Data Type and
		/// Description rows. With true, it only appends rows to a table the caller has already
		/// opened. A restriction adds its base type and a nested facet table. Any other content,
		/// such as a list or union, adds nothing more. Both branches close the outer table.
		/// </summary>
		private void generate_simple_type(TextWriter writer, XmlSchemaSimpleType st, bool common_only)
		{
			// The description is HTML-encoded up front, even when common_only means the row that
			// uses it is not written.
			string desc = html_encode(SchemaCommon.GetDescription(st));

			if (!common_only)
			{
				// The anchor uses only the local name, matching the '#name' links written by
				// write_qnameHref and the sequence rows.
				writer.WriteLine("<a name='"+html_encode(st.Name)+"'/>");
				writer.WriteLine("<table width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'>");
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");

				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#EFEFFF'>Name</td>");
				string ns = string.Empty;
				// The namespace is appended in parentheses only when it is non-empty.
				if (st.QualifiedName.Namespace.Length>0)
					ns=" ("+html_encode(st.QualifiedName.Namespace)+")";
				writer.WriteLine("		<td width='73%'>&nbsp;<b>" + html_encode(st.Name) + "</b>" + ns + "</td>");

				writer.WriteLine("	</tr>");
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");

				writer.WriteLine("		<td valign='top' bgcolor='#EFEFFF'>Data Type</td>");
				writer.WriteLine("		<td>&nbsp;Simple Type</td>");

				writer.WriteLine("	</tr>");
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");

				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#EFEFFF'>Description</td>");
				writer.WriteLine("		<td width='73%'>&nbsp;" + desc + "</td>");

				writer.WriteLine("	</tr>");
			}

			if (st.Content is XmlSchemaSimpleTypeRestriction)
			{
				XmlSchemaSimpleTypeRestriction rst = st.Content as XmlSchemaSimpleTypeRestriction;

				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#EFEFFF'>Restriction Base Type</td>");
				writer.WriteLine("		<td width='73%'>&nbsp;<em>" + write_qname(rst.BaseTypeName) + "</em></td>");
				writer.WriteLine("	</tr>");

				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#EFEFFF'>Restrictions</td>");
				writer.WriteLine("		<td><table width='100%' border='0' cellpadding='1' cellspacing='1' bgcolor='#CCCCCC'>");
				writer.WriteLine("			<tr bgcolor='#F7F7F7' class='basicfont'>");
				writer.WriteLine("				<td><div align='center'>Type</div></td>");
				writer.WriteLine("				<td><div align='center'>Value</div></td>");
				writer.WriteLine("			</tr>");
				// Each facet becomes one row. For example, xs:maxLength value='10' gives the row
				// MaxLength / 10. A facet kind not listed below gives a row with an empty type and
				// value.
				for (int i = 0; i < rst.Facets.Count; i++)
				{
					string facetType = string.Empty;
					string facetValue = string.Empty;

					if (rst.Facets[i] is XmlSchemaLengthFacet)
					{
						facetType = "Length";
						facetValue = (rst.Facets[i] as XmlSchemaLengthFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMinLengthFacet)
					{
						facetType = "MinLength";
						facetValue = (rst.Facets[i] as XmlSchemaMinLengthFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMaxLengthFacet)
					{
						facetType = "MaxLength";
						facetValue = (rst.Facets[i] as XmlSchemaMaxLengthFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaPatternFacet)
					{
						facetType = "Pattern";
						facetValue = (rst.Facets[i] as XmlSchemaPatternFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaEnumerationFacet)
					{
						facetType = "Enumeration";
						facetValue = (rst.Facets[i] as XmlSchemaEnumerationFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMaxInclusiveFacet)
					{
						facetType = "MaxInclusive";
						facetValue = (rst.Facets[i] as XmlSchemaMaxInclusiveFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMaxExclusiveFacet)
					{
						facetType = "MaxExclusive";
						facetValue = (rst.Facets[i] as XmlSchemaMaxExclusiveFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMinInclusiveFacet)
					{
						facetType = "MinInclusive";
						facetValue = (rst.Facets[i] as XmlSchemaMinInclusiveFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaMinExclusiveFacet)
					{
						facetType = "MinExclusive";
						facetValue = (rst.Facets[i] as XmlSchemaMinExclusiveFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaFractionDigitsFacet)
					{
						facetType = "FractionDigits";
						facetValue = (rst.Facets[i] as XmlSchemaFractionDigitsFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaTotalDigitsFacet)
					{
						facetType = "TotalDigits";
						facetValue = (rst.Facets[i] as XmlSchemaTotalDigitsFacet).Value;
					}
					else if (rst.Facets[i] is XmlSchemaWhiteSpaceFacet)
					{
						facetType = "WhiteSpace";
						facetValue = (rst.Facets[i] as XmlSchemaWhiteSpaceFacet).Value;
					}

					writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'>");
					// facetType is always one of the fixed literals above, so only the value needs
					// encoding.
					writer.WriteLine("				<td><div align='center'>" + facetType + "</div></td>");
					writer.WriteLine("				<td><div align='center'>" + html_encode(facetValue) + "</div></td>");
					writer.WriteLine("			</tr>");
				}
				writer.WriteLine("		</table></td>");
				writer.WriteLine("	</tr>");
				writer.WriteLine("</table>");
			}
			else
				writer.WriteLine("</table>");
		}

		/// <summary>
		/// Same common_only contract as generate_simple_type. In common-only mode the Content label
		/// takes the element-table label color, so the appended rows blend with the element table
		/// that the caller opened. Content rows are written only for a sequence particle or for
		/// simple content; choice, all and complex content produce no content row. Rows for
		/// attributes declared directly on the type follow, and the outer table is always closed at
		/// the end.
		/// </summary>
		private void generate_complex_type(TextWriter writer, XmlSchemaComplexType st, bool common_only)
		{
			string desc = html_encode(SchemaCommon.GetDescription(st));

			string bgcolor = "#FFDFCE";

			if (!common_only)
			{
				writer.WriteLine("<a name='"+html_encode(st.Name)+"'/>");
				writer.WriteLine("<table width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'>");
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#FFDFCE'>Name</td>");
				string ns = string.Empty;
				if (st.QualifiedName.Namespace.Length>0)
					ns=" ("+html_encode(st.QualifiedName.Namespace)+")";
				writer.WriteLine("		<td width='73%'>&nbsp;<b>" + html_encode(st.Name) + "</b>" + ns + "</td>");
				writer.WriteLine("	</tr>");

				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td valign='top' bgcolor='#FFDFCE'>Data Type</td>");
				writer.WriteLine("		<td>&nbsp;Complex Type</td>");
				writer.WriteLine("	</tr>");
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td width='27%' valign='top' bgcolor='#FFDFCE'>Description</td>");
				writer.WriteLine("		<td width='73%'>&nbsp;" + desc + "</td>");
				writer.WriteLine("	</tr>");
			}
			else
				bgcolor = "#C6DFC6";

			if (st.Particle != null && st.Particle is XmlSchemaSequence)
			{
				XmlSchemaSequence sequence = st.Particle as XmlSchemaSequence;
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'> ");
				writer.WriteLine("		<td valign='top' bgcolor='" + bgcolor + "'>Content</td>");
				writer.WriteLine("  		<td><table width='100%' border='0' cellpadding='1' cellspacing='1' bgcolor='#CCCCCC'>");
				writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'> ");
				writer.WriteLine("			<td colspan='4'><strong>&lt;xs:sequence&gt;</strong></td> ");
				writer.WriteLine("			</tr>");
				writer.WriteLine("			<tr bgcolor='#F7F7F7' class='basicfont'>");
				writer.WriteLine("			<td width='25%'><div align='center'><em>Element Names</em></div></td>");
				writer.WriteLine("			<td width='25%'><div align='center'><em>Element Types</em></div></td>");
				writer.WriteLine("			<td width='25%'><div align='center'><em>MinOccurs</em></div></td>");
				writer.WriteLine("			<td width='25%'><div align='center'><em>MaxOccurs</em></div></td>");
				writer.WriteLine("			</tr>");
				for(int i=0;i<sequence.Items.Count;i++)
                {
					if (sequence.Items[i] is XmlSchemaElement)
					{
						XmlSchemaElement element = sequence.Items[i] as XmlSchemaElement;
						// For a ref member, the name column shows the referenced local name, and
						// the type column uses the type of the global element it resolves to.
						XmlSchemaElement typed = resolve_ref(element);
						writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'>");
                        writer.WriteLine("			<td width='25%'><div align='left'>" + html_encode(element.RefName.IsEmpty ? element.Name : element.RefName.Name) + "</div></td>");
						writer.Write("			<td width='25%'><div align='left'>");

						// Only types in the schema's target namespace get an in-page link to their
						// anchor; types from other namespaces, such as built-in xs types, are
						// printed as plain text.
						if (typed.SchemaTypeName.Namespace == m_schema.TargetNamespace)
						{
							writer.Write("<a href='#" + html_encode(typed.SchemaTypeName.Name) + "'>");
							writer.Write(html_encode(typed.SchemaTypeName.Name));
							writer.Write("</a>");
						}
						else
							writer.Write(html_encode(typed.SchemaTypeName.Name));

						// When the helper reports an occurrence string as absent, OneOccur is
						// shown instead; a present value such as "unbounded" is shown as written.
						string minOccur = Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(element.MinOccursString) ? OneOccur : element.MinOccursString;
                        string maxOccur = Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(element.MaxOccursString) ? OneOccur : element.MaxOccursString;
						writer.WriteLine("</div></td>");
						writer.WriteLine("			<td width='25%'><div align='left'>" + html_encode(minOccur) + "</div></td>");
						writer.WriteLine("			<td width='25%'><div align='left'>" + html_encode(maxOccur) + "</div></td>");
						writer.WriteLine("			</tr>");
					}
				}
				writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'> ");
				writer.WriteLine("			<td colspan='4'>&nbsp;</td> ");
				writer.WriteLine("			</tr>");
				writer.WriteLine("  		</table></td>");
				writer.WriteLine("	</tr>");
			}
			else if (st.ContentModel is XmlSchemaSimpleContent)
			{
				XmlSchemaSimpleContent simpleContent = st.ContentModel as XmlSchemaSimpleContent;
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'> ");
				writer.WriteLine("		<td valign='top' bgcolor='" + bgcolor + "'>Content</td>");
				writer.WriteLine("  		<td><table width='100%' border='0' cellpadding='1' cellspacing='1' bgcolor='#CCCCCC'>");
				writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'> ");
				writer.WriteLine("			<td><strong>&lt;xs:simpleContent&gt;</strong></td> ");
				writer.WriteLine("			</tr>");
				// The nested table and its row are closed before the attributes are written,
				// because Write_SimpleContent_Attributes adds its own row to the outer table.
				if (simpleContent.Content is XmlSchemaSimpleContentRestriction)
				{
					XmlSchemaSimpleContentRestriction rst = simpleContent.Content as XmlSchemaSimpleContentRestriction;

					writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'> ");
					writer.WriteLine("			<td>RestrictionBaseType: <em>" + write_qname(rst.BaseTypeName) + "</em></td> ");
					writer.WriteLine("			</tr>");
					writer.WriteLine("  		</table></td>");
					writer.WriteLine("	</tr>");
					if (rst.Attributes.Count > 0)
						Write_SimpleContent_Attributes(writer, rst.Attributes);
				}
				else if (simpleContent.Content is XmlSchemaSimpleContentExtension)
				{
					XmlSchemaSimpleContentExtension ext = simpleContent.Content as XmlSchemaSimpleContentExtension;
					
					writer.WriteLine("			<tr bgcolor='#FFFFFF' class='basicfont'> ");
					writer.WriteLine("			<td>ExtensionBaseType: <em>" + write_qname(ext.BaseTypeName) + "</em></td> ");
					writer.WriteLine("			</tr>");
					writer.WriteLine("  		</table></td>");
					writer.WriteLine("	</tr>");
					if (ext.Attributes.Count > 0)
						Write_SimpleContent_Attributes(writer, ext.Attributes);
				}
			}

			// These are attributes declared directly on the complex type; attributes of a
			// simpleContent restriction or extension live on that derivation and were written
			// above.
			if (st.Attributes.Count > 0)
			{
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				// This label keeps the complex-type color even in common-only mode, unlike the
				// Content label.
				writer.WriteLine("		<td valign='top' bgcolor='#FFDFCE'>Attributes</td>");
				writer.WriteLine("  		<td><table width='100%' border='0' cellpadding='1' cellspacing='1' bgcolor='#CCCCCC'>");
				writer.WriteLine("  			<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("  				<td><div align='center'>Name</div></td>");
				writer.WriteLine("  				<td><div align='center'>Attribute Type</div></td>");
				writer.WriteLine("  				<td><div align='center'>Attribute Use</div></td>");
				writer.WriteLine("  			</tr>");
				for (int i = 0; i < st.Attributes.Count; i++)
				{
					// The as-cast yields null for attribute group references, which are skipped.
					XmlSchemaAttribute SchemaAttribute = st.Attributes[i] as XmlSchemaAttribute;
					if (SchemaAttribute == null)
						continue;
                    // The enum name is one of None, Optional, Prohibited or Required.
                    string AttributeUse = SchemaAttribute.Use.ToString();
                    
					writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
					writer.WriteLine("  		<td><div align='center'>" + html_encode(SchemaAttribute.Name) + "</div></td>");
					// html_encode calls XmlQualifiedName.ToString, which puts the namespace and a
					// colon before the local name when a namespace is set.
					writer.WriteLine("  		<td><div align='center'>" + html_encode(SchemaAttribute.SchemaTypeName) + "</div></td>");

					// A use of None, meaning no use attribute in the schema, is shown as
					// "Optional", the XSD default.
					if (AttributeUse.Equals("None"))
                       writer.WriteLine("  		<td><div align='center'>Optional</div></td>");
					else
                        writer.WriteLine("  		<td><div align='center'>" + AttributeUse + "</div></td>");
					
                    writer.WriteLine("	</tr>");
				}
				writer.WriteLine("  		</table></td>");
				writer.WriteLine("	</tr>");
			}

			writer.WriteLine("</table>");
		}

		/// <summary>
		/// Adds an Attributes row with a four-column nested table (name, type, use, default) to the
		/// currently open outer table. Null or empty collections write nothing, and attribute group
		/// references are skipped by the as-cast.
		/// </summary>
		private void Write_SimpleContent_Attributes(TextWriter writer, XmlSchemaObjectCollection xc)
		{
			if (xc!=null && xc.Count > 0)
			{
				writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("		<td valign='top' bgcolor='#FFDFCE'>Attributes</td>");
				writer.WriteLine("  		<td><table width='100%' border='0' cellpadding='1' cellspacing='1' bgcolor='#CCCCCC'>");
				writer.WriteLine("  			<tr bgcolor='#FFFFFF' class='basicfont'>");
				writer.WriteLine("  				<td><div align='center'>Name</div></td>");
				writer.WriteLine("  				<td><div align='center'>Attribute Type</div></td>");
				writer.WriteLine("  				<td><div align='center'>Attribute Use</div></td>");
				writer.WriteLine("  				<td><div align='center'>Default Value</div></td>");
				writer.WriteLine("  			</tr>");

				for (int i = 0; i < xc.Count; i++)
				{
					XmlSchemaAttribute SchemaAttribute = xc[i] as XmlSchemaAttribute;
					if (SchemaAttribute == null)
						continue;

					writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
					writer.WriteLine("  		<td><div align='left'>" + html_encode(SchemaAttribute.Name) + "</div></td>");
					// Type column precedence: the base type of an inline restriction, then the
					// declared type name if AttributeType is set, then the inline type's own name.
					// AttributeType is only filled in once the schema is compiled; without it and
					// without an inline type, the cell stays empty.
					if (SchemaAttribute.SchemaType!=null)
					{
						if (SchemaAttribute.SchemaType.Content is XmlSchemaSimpleTypeRestriction)
						{
							XmlSchemaSimpleTypeRestriction rst = SchemaAttribute.SchemaType.Content as XmlSchemaSimpleTypeRestriction;
							writer.WriteLine("  		<td><div align='left'>" + html_encode(rst.BaseTypeName) + "</div></td>");
						}
						else if (SchemaAttribute.AttributeType!=null)
							writer.WriteLine("  		<td><div align='left'>" + html_encode(SchemaAttribute.SchemaTypeName) + "</div></td>");
						else
							writer.WriteLine("  		<td><div align='left'>" + html_encode(SchemaAttribute.SchemaType.QualifiedName.Name) + "</div></td>");
					}
					else if (SchemaAttribute.AttributeType!=null)
						writer.WriteLine("  		<td><div align='left'>" + html_encode(SchemaAttribute.SchemaTypeName) + "</div></td>");
					else
						writer.WriteLine("  		<td><div align='left'>" + string.Empty + "</div></td>");

					// Case-insensitive match on the enum name, so None again displays as
					// "Optional", the XSD default.
					if (string.Compare(SchemaAttribute.Use.ToString(),"None",true)==0)
						writer.WriteLine("  		<td><div align='left'>Optional</div></td>");
					else
						writer.WriteLine("  		<td><div align='left'>" + SchemaAttribute.Use.ToString() + "</div></td>");

					// DefaultValue is null when the attribute has no default, which leaves the
					// cell empty.
					if (SchemaAttribute.DefaultValue!=null)
						writer.WriteLine("  		<td><div align='left'>" + html_encode(SchemaAttribute.DefaultValue) + "</div></td>");
					else
						writer.WriteLine("  		<td><div align='left'>" + string.Empty + "</div></td>");

					writer.WriteLine("	</tr>");
				}
				writer.WriteLine("  		</table></td>");
				writer.WriteLine("	</tr>");
			}
		}

		/// <summary>
		/// Formats a qualified name as "name ( namespace )" with the parts separated by single
		/// spaces. For example, "code" in namespace "urn:x" gives "code ( urn:x )". With an empty
		/// namespace, the result is "code" followed by three spaces, which HTML collapses.
		/// </summary>
		private string write_qname(XmlQualifiedName name)
		{
			string nsp = "{0} {1} {2} {3}";
			object[] val = { html_encode(name.Name), (name.Namespace.Length > 0 ? "(" : ""), (name.Namespace.Length > 0 ? html_encode(name.Namespace) : ""), (name.Namespace.Length > 0 ? ")" : "") };
			return string.Format(nsp, val);
		}
		/// <summary>
		/// Same layout as write_qname, but the name becomes a link to the '#name' anchor; the
		/// namespace plays no part in the link target.
		/// </summary>
		private string write_qnameHref(XmlQualifiedName name)
		{
			string tmp = "<a href='#" + html_encode(name.Name) + "'>" + html_encode(name.Name) + "</a>";
			string nsp = "{0} {1} {2} {3}";
			object[] val = { tmp, (name.Namespace.Length > 0 ? "(" : ""), (name.Namespace.Length > 0 ? html_encode(name.Namespace) : ""), (name.Namespace.Length > 0 ? ")" : "") };
			return string.Format(nsp, val);
		}

		/// <summary>
		/// Null becomes an empty string. Any other value is converted with ToString before
		/// encoding, which is how qualified names and enums reach the page.
		/// </summary>
		private static string html_encode(object value)
		{
			return value == null ? string.Empty : System.Web.HttpUtility.HtmlEncode(value.ToString());
		}

		/// <summary>
		/// Returns the global element in this schema that a reference names, or the element itself
		/// when it is not a reference or the target is not found.
		/// </summary>
		private XmlSchemaElement resolve_ref(XmlSchemaElement element)
		{
			// Reference resolution: a non-ref element is returned unchanged. A ref resolves only
			// when its namespace equals the target namespace, with null treated as empty. The
			// first global element with the same local name wins. When nothing matches, the ref
			// element itself comes back, and its own (usually empty) type name is shown.
			if (element.RefName.IsEmpty)
				return element;
			string tns = m_schema.TargetNamespace == null ? string.Empty : m_schema.TargetNamespace;
			for (int i = 0; i < m_schema.Items.Count; i++)
			{
				XmlSchemaElement global = m_schema.Items[i] as XmlSchemaElement;
				if (global != null && global.Name == element.RefName.Name && element.RefName.Namespace == tns)
					return global;
			}
			return element;
		}

		/// <summary>
		/// Writes an element table: anchor, name, the "Element" data type, description, base type
		/// and reference rows. A named type is linked through write_qnameHref, while an inline
		/// type's usually empty name is printed plain. An inline complex type leaves the table open
		/// for generate_complex_type in common-only mode, which closes it. Any other case,
		/// including an inline simple type, closes the table here without rendering that type.
		/// </summary>
		private void generate_element_type(TextWriter writer, XmlSchemaElement st)
		{
			string desc = html_encode(SchemaCommon.GetDescription(st));

			writer.WriteLine("<a name='"+html_encode(st.Name)+"'/>");
			writer.WriteLine("<table width='90%' border='0' cellpadding='1' cellspacing='1' bgcolor='#999999'>");
			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td width='27%' valign='top' bgcolor='#C6DFC6'>Name</td>");
			string ns = string.Empty;
			if (st.QualifiedName.Namespace.Length>0)
				ns=" ("+html_encode(st.QualifiedName.Namespace)+")";
			writer.WriteLine("		<td width='73%'>&nbsp;<b>" + html_encode(st.Name) + "</b>" + ns + "</td>");
			writer.WriteLine("	</tr>");

			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td valign='top' bgcolor='#C6DFC6'>Data Type</td>");
			writer.WriteLine("		<td>&nbsp;Element</td>");
			writer.WriteLine("	</tr>");

			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td width='27%' valign='top' bgcolor='#C6DFC6'>Description</td>");
			writer.WriteLine("		<td width='73%'>&nbsp;" + desc + "</td>");

			writer.WriteLine("	</tr>");
			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td width='27%' valign='top' bgcolor='#C6DFC6'>Base Type</td>");
			if (st.SchemaType==null)
				writer.WriteLine("		<td width='73%'>&nbsp;" + write_qnameHref(st.SchemaTypeName) + "</td>");
			else
				writer.WriteLine("		<td width='73%'>&nbsp;" + write_qname(st.SchemaTypeName) + "</td>");
			writer.WriteLine("	</tr>");

			writer.WriteLine("	<tr bgcolor='#FFFFFF' class='basicfont'>");
			writer.WriteLine("		<td width='27%' valign='top' bgcolor='#C6DFC6'>Reference Type</td>");
			// Top-level elements cannot carry a ref, so this row is normally blank for them;
			// write_qname of an empty name gives only spaces.
			writer.WriteLine("		<td width='73%'>&nbsp;" + write_qname(st.RefName) + "</td>");
			writer.WriteLine("	</tr>");

			if (st.SchemaType!=null && st.SchemaType is XmlSchemaComplexType)
			{
				XmlSchemaComplexType type = st.SchemaType as XmlSchemaComplexType;
				generate_complex_type(writer, type, true);
			}
			else
				writer.WriteLine("</table>");
		}
	}
}
