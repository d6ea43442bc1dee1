/*
 * Reads XML from a reader, stream or string, rewrites it into a normalized text, and checks that
 * text against a schema. Every constructor passes the XML to SetReader, which loads it into a DOM,
 * strips the spaces from the root's schemaLocation attribute, sets the URI of each signature
 * Reference to "Temp", and keeps the result in strXml. Validate then rewrites date-like node
 * values inside strXml and runs a validating reader over the new text. Each validation message is
 * collected into schemaValidateErrors, and the result is true only when that list stays empty.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Xml.Schema;

namespace Evnevia.Data.Xml
{
	public class EXmlValidatingReader
	{
		private String strXml = string.Empty ;
		private ArrayList schemaValidateErrors = null;
		public EXmlValidatingReader(XmlReader reader)
		{			
			// MoveToContent skips the declaration, comments and whitespace, so ReadOuterXml
			// returns the markup of the first content element.
			reader.MoveToContent ();
			SetReader (reader.ReadOuterXml ());
		}

		public EXmlValidatingReader(Stream stream)
		{
			StreamReader sr = new StreamReader (stream);
			SetReader (sr.ReadToEnd());
		}

		public EXmlValidatingReader (String strXml)
		{
			this.SetReader (strXml);
		}

		/// <summary>
		/// Works in two passes over strXml. The first pass rewrites any node value that
		/// Convert.ToDateTime accepts under the current culture and that is longer than 10
		/// characters into year-month-dayThour:minute:second form, so "2004/3/5 7:08:09" becomes
		/// "2004-03-05T07:08:09". A 10-character value such as "2004-03-05" is left alone. The
		/// second pass validates the rewritten text.
		/// </summary>
		public bool Validate (XmlSchema schema)
		{
			schemaValidateErrors = new ArrayList();

			StringReader sr = new StringReader (this.strXml);

			XmlTextReader r = new XmlTextReader (sr);
			r.XmlResolver = null;

			string	strXmlItemValue = string.Empty,
					strNewDateTime  = string.Empty;

			bool	bIsDate = false;
			
			while(r.Read() )
			{
				strXmlItemValue = r.Value;

				bIsDate = false;

				try
				{
					Convert.ToDateTime (strXmlItemValue);

					bIsDate = true;
				}
				catch
				{
					bIsDate = false;
				}

				if (bIsDate)
				{
					if (strXmlItemValue.Length > 10)
					{
						DateTime dtValue = Convert.ToDateTime (strXmlItemValue);

						strNewDateTime	= dtValue.Year + "-" +
										  dtValue.Month.ToString().PadLeft(2, '0')  + "-" +
										  dtValue.Day.ToString().PadLeft(2, '0') + "T" +
										  dtValue.Hour.ToString().PadLeft(2, '0') + ":" +
										  dtValue.Minute.ToString().PadLeft(2, '0') + ":" +
										  dtValue.Second.ToString().PadLeft(2, '0');

						// Replace changes every occurrence of the value anywhere in the text, and
						// the change stays in strXml, so a later call to Validate starts from the
						// rewritten text.
						this.strXml = this.strXml.Replace(strXmlItemValue, strNewDateTime);

					}
				}
			}

			// A fresh reader is needed because the first reader parsed the text as it was before
			// the date rewrite.
			StringReader reader = new StringReader (this.strXml);
			
			XmlTextReader tr = new XmlTextReader (reader);
			

			
			XmlValidatingReader vReader = new XmlValidatingReader (tr);
			// Once a handler is attached, schema errors are raised as events to the handler rather
			// than as exceptions, so the loop below reads the whole document.
			vReader.ValidationEventHandler += new ValidationEventHandler (vReader_ValidationHandler);
			vReader.Schemas.Add (schema);
			vReader.ValidationType = ValidationType.Auto;
			while (vReader.Read())
			{
			}
			vReader.Close();
			sr.Close();
			r.Close();
			tr.Close();
			reader.Close();
			if (schemaValidateErrors.Count > 0)
				return false;
			else
				return true;
			
		}

		/// <summary>
		/// Loads the XML into a DOM with no resolver, so no external resources are fetched. Applies
		/// the two edits to the DOM, then saves it with UTF-8 encoding and reads it back as the
		/// text that Validate later works on.
		/// </summary>
		private void SetReader (String strXml)
		{
			XmlDocument xDoc = new XmlDocument();
			xDoc.XmlResolver = null;

			xDoc.LoadXml (strXml);

			XmlNamespaceManager xNsMgr = new XmlNamespaceManager (xDoc.NameTable);
			xNsMgr.AddNamespace ("ds","http://www.w3.org/2000/09/xmldsig#");

			XmlNodeList xNodes = xDoc.SelectNodes("//ds:Signature/ds:SignedInfo/ds:Reference", xNsMgr);

			XmlElement xRoot = xDoc.DocumentElement;

			for (int i=0; i<xRoot.Attributes.Count; i++)
			{
				XmlAttribute xmlAtt = xRoot.Attributes[i];
				if (xmlAtt.LocalName.Equals ("schemaLocation"))
				{
					// Removes every space from the value, and only the first schemaLocation
					// attribute on the root is changed.
					xmlAtt.Value = xmlAtt.Value.Replace (" ","");

					break;
				}
			}

			foreach (XmlNode xNode in xNodes)
				((XmlAttribute)xNode.Attributes["URI"]).Value = "Temp";

			MemoryStream memStream = new MemoryStream();

			StreamWriter sw = new StreamWriter (memStream, System.Text.Encoding.UTF8);

			xDoc.Save (sw);

			StreamReader reader = new StreamReader (new MemoryStream(memStream.ToArray()), System.Text.Encoding.UTF8);		

			this.strXml = reader.ReadToEnd();

            
		}

		private void vReader_ValidationHandler (object sender, ValidationEventArgs args)
		{
			// Stores the message together with the line and position of the error.
			schemaValidateErrors.Add (new SchemaValidateError (args.Message, args.Exception.LineNumber, args.Exception.LinePosition));		
        }

		/// <summary>
		/// Stays null until Validate is first called, and each call replaces it with a new list.
		/// </summary>
		public ArrayList SchemaValidateErrors
		{
			get
			{ 
				return this.schemaValidateErrors;
			}
		}
	}
}
