/*
 * Helpers for an XSD documentation generator: they read and write the documentation text of schema
 * annotations, convert an HTML file to PDF through Acrobat COM automation, map output types or
 * file names to the integer codes in SchemaConstant, wrap long text with HTML line breaks, and cut
 * names and folders out of paths. The methods are static and share no state. GetDescription and
 * SetDescription both act on the first documentation item of an annotation, so text written by one
 * is read back, trimmed, by the other.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Text;
using log4net;
using Common.FileHelper;
using Interop.Acrobat;

namespace Evnevia.Composer.Schema.XsdDocGenerator
{
	/// <summary>
	/// Common Method for Schema
	/// </summary>
	public class SchemaCommon
	{
		/// <summary>
		/// The element must not be null, because its Annotation is read outside the try block of
		/// the other overload.
		/// </summary>
		public static string GetDescription(XmlSchemaAnnotated element)
		{
			return GetDescription(element.Annotation);
		}

		/// <summary>
		/// Returns the text of the first documentation item only. The inner text of each markup
		/// node is trimmed, and the pieces are joined with no separator, so nodes "a " and " b"
		/// give "ab". A null annotation, an annotation with no documentation item, or any exception
		/// gives an empty string.
		/// </summary>
		public static string GetDescription(XmlSchemaAnnotation annotation)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				if (annotation != null)
				{
					for (int i = 0; i < annotation.Items.Count; i++)
					{
						if (annotation.Items[i] is XmlSchemaDocumentation)
						{
							XmlSchemaDocumentation docu = (XmlSchemaDocumentation) annotation.Items[i];
							for (int j = 0; docu.Markup != null && j < docu.Markup.Length; j++)
								sb.Append(docu.Markup[j].InnerText.Trim());
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				// Ignore annotation error.
			}
			return sb.ToString();
		}

		/// <summary>
		/// Opens HTMLFile in Acrobat under the title HTMLFileTittle and saves it in full to
		/// PDFFile. It then closes the document and exits Acrobat. The finally block releases the
		/// remaining COM references whether or not these steps succeed.
		/// </summary>
		public static void HTML2PDF(string HTMLFile,string HTMLFileTittle, string PDFFile)
		{
			AcroApp acroApp = null;
			AcroAVDoc acroAVDoc = null;
			AcroPDDoc acroPDDoc=null;
			try
			{
				acroApp = new AcroAppClass();
				acroAVDoc = new AcroAVDocClass();
				acroAVDoc.Open(HTMLFile,HTMLFileTittle);

				// Polls Acrobat until it reports an active document that yields a PDDoc, and
				// saving starts only after that.
				while ( acroPDDoc == null )
				{
					acroAVDoc = null;
					acroPDDoc = null;
					acroAVDoc = (AcroAVDoc)acroApp.GetActiveDoc();
					if (acroAVDoc != null)
						acroPDDoc = (AcroPDDoc)acroAVDoc.GetPDDoc();
				}
				acroPDDoc.Save((short)PDDocSaveFlags.PDSaveFull,PDFFile);
				// The PDDoc is released before the AV doc is closed, and release errors are
				// swallowed so they cannot stop the close and exit.
				try
				{
					if (acroPDDoc != null)
					{
						Marshal.ReleaseComObject (acroPDDoc);
						acroPDDoc = null;
					}
				}
				catch {}

				acroAVDoc.Close(1);
				acroApp.Exit();
			}
			catch 
			{
				// Rethrows the exception unchanged, and the finally block still releases the AV
				// doc and the app.
				throw;
			}
			finally
			{
				try
				{
					if (acroAVDoc != null)
					{
						Marshal.ReleaseComObject (acroAVDoc);
						acroAVDoc = null;
					}
				}
				catch {}

				try
				{
					if (acroApp != null)
					{
						Marshal.ReleaseComObject (acroApp);
						acroApp = null;
					}
				}
				catch {}
			}
		}

		/// <summary>
		/// Replaces the markup of the first documentation item with one text node holding value. If
		/// there is no documentation item, it appends a new one, and it creates the annotation if
		/// the element has none.
		/// </summary>
		public static void SetDescription(XmlSchemaAnnotated element,string value)
		{
			bool flag = false;
			if (element.Annotation == null)
				element.Annotation = new XmlSchemaAnnotation();
			for (int i = 0; i < element.Annotation.Items.Count; i++)
			{
				if (element.Annotation.Items[i] is XmlSchemaDocumentation)
				{
					XmlSchemaDocumentation s = (XmlSchemaDocumentation)element.Annotation.Items[i];
					XmlDocument document = new XmlDocument();
					XmlNode[] nodes = {document.CreateTextNode(value)};
					s.Markup = nodes;
					flag = true;
					break;
				}
			}

			if (!flag)
			{
				XmlSchemaDocumentation s = new XmlSchemaDocumentation();
				XmlDocument document = new XmlDocument();
				XmlNode[] nodes = {document.CreateTextNode(value)};
				s.Markup = nodes;
				element.Annotation.Items.Add(s);
			}
		}

		public static int CheckFileType(XsdOutputTypeEnum.XsdOutputFileType outType)
		{
			switch(outType)
			{
				case XsdOutputTypeEnum.XsdOutputFileType.Pdf : return SchemaConstant.PDF_FILE_TYPE;
				case XsdOutputTypeEnum.XsdOutputFileType.Doc : return SchemaConstant.WORD_FILE_TYPE;
				case XsdOutputTypeEnum.XsdOutputFileType.Html : return SchemaConstant.HTML_FILE_TYPE;
				default : return SchemaConstant.OTHER_FILE_TYPE;
			}
		}

		/// <summary>
		/// Matches on the last four characters after lowercasing. "Out.PDF" gives PDF_FILE_TYPE and
		/// "page.html" gives HTML_FILE_TYPE, while null or any string under four characters gives
		/// OTHER_FILE_TYPE.
		/// </summary>
		public static int CheckFileType(string fileType)
		{
			if(fileType == null)
				return SchemaConstant.OTHER_FILE_TYPE;
			else if(fileType.Length < 4)
				return SchemaConstant.OTHER_FILE_TYPE;
			else
			{
				string type = fileType.Substring(fileType.Length-4,4).ToLower();
				switch(type)
				{
					case SchemaConstant.OUTPUT_PDF_FILE_SUFFIX : return SchemaConstant.PDF_FILE_TYPE;
					case SchemaConstant.OUTPUT_WORD_FILE_SUFFIX : return SchemaConstant.WORD_FILE_TYPE;
					case SchemaConstant.OUTPUT_HTML_FILE_SUFFIX : return SchemaConstant.HTML_FILE_TYPE;
					default : return SchemaConstant.OTHER_FILE_TYPE;
				}
			}
		}

		/// <summary>
		/// Joins pieces of desc with HTML_BREAK_LINE_TAG, using the width that htmlType selects. A
		/// null desc or an unknown htmlType gives null, and text no longer than the width is
		/// returned unchanged.
		/// </summary>
		public static string BreakLine(string desc,int htmlType)
		{
			int l = 0;
			string _str = null;
			if(desc == null)
				return null;

			switch(htmlType)
			{
				case SchemaConstant.HTML_ATTRIBUTES_NAME_TITTLE_TYPE : l = SchemaConstant.HTML_ATTRIBUTES_NAME_TITTLE_MAX_LENGTH;break;
				case SchemaConstant.HTML_ATTRIBUTES_NAME_VALUE_TYPE : l = SchemaConstant.HTML_ATTRIBUTES_NAME_VALUE_MAX_LENGTH;break;
				case SchemaConstant.HTML_COMPLEX_TYPE_NAME_VALUE_TYPE : l = SchemaConstant.HTML_COMPLEX_TYPE_NAME_VALUE_MAX_LENGTH;break;
				case SchemaConstant.HTML_COMPLEX_TYPE_NAME_TITTLE_TYPE : l = SchemaConstant.HTML_COMPLEX_TYPE_NAME_TITTLE_MAX_LENGTH; break;
				case SchemaConstant.HTML_TOTAL_LINE_TYPE : l = SchemaConstant.HTML_MAX_LINE_LENGTH; break;
				default : return null;
			}

			if(l>=desc.Length)
				return desc;

			while(l<desc.Length)
			{
				// Finds the last space in the first l characters. Example with l = 18 and
				// "abcdefghij klmnopqrstuvwxy" (25 characters): the space is at 10, so
				// "abcdefghij" is taken and " klmnopqrstuvwxy" (16 characters) remains. The loop
				// then ends, and the result is "abcdefghij<br/> klmnopqrstuvwxy".
				int i = desc.LastIndexOf(SchemaConstant.HTML_BREAK_LINE_SPACE,l-1,l);
				if(i>0 && l>i)
				{
					if(l>i)
					{
						if(_str == null)
							_str = desc.Substring(0,i);
						else
							_str = _str + SchemaConstant.HTML_BREAK_LINE_TAG+desc.Substring(0,i);
						// The remainder keeps its leading space at index 0, and i > 0 rules that
						// space out as the next break.
						desc = desc.Substring(i,desc.Length-i);
					}
				}
				else
				{
					// When there is no usable space, the method makes a hard cut of l - 1
					// characters, for example 17 when l is 18.
					if(_str == null)
						_str = desc.Substring(0,l-1);
					else
						_str = _str + SchemaConstant.HTML_BREAK_LINE_TAG+desc.Substring(0,l-1);
					desc = desc.Substring(l-1,desc.Length-l+1);
				}
			}
			if(_str == null)
				_str = desc;
			else
				_str = _str + SchemaConstant.HTML_BREAK_LINE_TAG+desc;
			return _str;
		}

		/// <summary>
		/// Splits on the last backslash or slash. "C:\a\b.xsd" gives "C:\a". A path with neither
		/// gives null.
		/// </summary>
		public static string GetFileDirecotry(string filepath)
		{
			int i = filepath.LastIndexOfAny(new char[] {'\\', '/'});
			if(i>-1)
				return filepath.Substring(0,i);
			else
				return null;
		}

		/// <summary>
		/// Uses the FileTool result when it differs from the input. Otherwise it takes the text
		/// after the last backslash and then after the last slash, so "a/b.xsd" gives "b.xsd". A
		/// null path gives null.
		/// </summary>
		public static string GetFileName(string filepath)
		{
			if(filepath == null)
				return null;
			string filename = FileTool.ExtractFileNameFromPathFile(filepath);
			if(string.Equals(filepath,filename))
			{
				int index = filepath.LastIndexOf("\\");
				if(index>-1)
					filename = filepath.Substring(index+1);
				else
					filename = filepath;

				if(filename == null)
					return null;

				index = filename.LastIndexOf("/");
				if(index>-1)
					return filename.Substring(index+1);
				else
					return filename;
			}
			else
				return filename;

		}

		/// <summary>
		/// Takes the part after the last backslash or slash and removes every ".xsd" in it. The
		/// match is case-sensitive. "C:\s\Order.xsd" gives "Order".
		/// </summary>
		public static string GetDomainName(string filepath)
		{
			if(filepath == null)
				return null;
			else
			{
				int i = filepath.LastIndexOfAny(new char[] {'\\', '/'});
				if(i>-1)
				{
					string _tempstr = filepath.Substring(i+1);
					if(_tempstr != null)
						return _tempstr.Replace(SchemaConstant.DEFAULT_XSD_DOCUMENT_FILE_SUFFIX,"");
					else
						return null;
				}
				else
					return filepath.Replace(SchemaConstant.DEFAULT_XSD_DOCUMENT_FILE_SUFFIX,"");
			}
		}

	}
}
