/*
 * Converts one data file into another format and writes the result to an output path, either with
 * a plain XSL stylesheet or through a mapping file that names the input type, the output type and
 * the stylesheet. Convert is the entry point; the input is turned into an XML document (read
 * directly, converted from CSV, or exported from a PDF to a temporary XML file), transformed, then
 * written as XML, CSV or filled into a PDF template. Attachment files named in the XML can be
 * copied next to the output. Failures are not thrown to the caller; they set HasError and add a
 * message to ErrorList, and Convert returns false.
 */
using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Policy;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.ExceptionHelper;
using log4net;
using XmlManipulationHelper;
using System.Collections;
using PDFLib;
using System.Text;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using Evnevia.Resources;
using Evnevia.AppSettingConfiguration;
using Evnevia.XsltExtend;
using Evnevia.ComposerCommon;

namespace Evnevia.Conversion
{
	public class ConversionTool
	{ // begin of ConversionTool

		#region private data member declaration
		private string m_input_data_file_path   = null;
		private string m_mapping_file_path      = null;
		private string m_output_data_file_path  = null;
		private IConversionFile m_input         = null;
		private IConversionFile m_output        = null;
		private string m_mapping                = null;		
		private string m_validation_schema      = null;
		/// <summary>
		/// Entries are cast to NamespaceToLocalDirectory when searched, so any other element type
		/// causes an InvalidCastException during PDF output.
		/// </summary>
		private ArrayList m_ns_to_local_dir_list = new ArrayList();
		private readonly ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Messages are added by Convert and never removed, so they build up across repeated calls
		/// on the same instance.
		/// </summary>
		private ArrayList mErrList             = new ArrayList( 255 );
		/// <summary>
		/// Reset to false at the start of each Convert call and set to true by either catch block
		/// in Convert.
		/// </summary>
		private bool      mHasError            = false;
		#endregion

		#region public constructor declaration
		/// <summary>
		/// The three paths are only stored here; nothing is checked until Convert runs.
		/// </summary>
		public ConversionTool( string input_data_file_path, string mapping_file_path, string output_data_file_path )
		{
			m_input_data_file_path = input_data_file_path;
			m_mapping_file_path    = mapping_file_path;
			m_output_data_file_path = output_data_file_path;
		}
		#endregion

		#region public property
		public string ValidationSchema
		{
			get { return m_validation_schema; }
			set { m_validation_schema = value; }
		}

		/// <summary>
		/// Read only when the output is a PDF, to turn a template namespace into a local directory;
		/// the setter replaces the whole list.
		/// </summary>
		public ArrayList NamespaceToLocalDirectoryList
		{
			get { return m_ns_to_local_dir_list; }
			set { m_ns_to_local_dir_list = value; }
		}

		public bool HasError
		{
			get
			{
				return mHasError;
			}
		} // end of property.HasError

		/// <summary>
		/// HasError is reset on each Convert call but this list is not, so it can hold messages
		/// from earlier calls.
		/// </summary>
		public ArrayList ErrorList
		{
			get
			{
				return mErrList;
			}
		} // end of property.ErrorList
		#endregion

		/// <summary>
		/// Walks the list in order and returns the first entry whose MatchNamespace accepts ns, so
		/// earlier entries take priority when several match; returns null when none match or the
		/// list is empty.
		/// </summary>
		private NamespaceToLocalDirectory FindMatchNamespaceToLocalDirectory( string ns )
		{
			NamespaceToLocalDirectory match = null;
			for ( int i = 0; i < this.m_ns_to_local_dir_list.Count; i++ )
			{
				NamespaceToLocalDirectory ns_to_local_dir = (NamespaceToLocalDirectory) this.m_ns_to_local_dir_list[i];
				if (ns_to_local_dir.MatchNamespace( ns ))
				{
					match = ns_to_local_dir;
					break;
				}
			}

			return match;
		}

		/// <summary>
		/// Treats each node's inner text as a file path and copies the file into outputPath under
		/// its own file name. Does nothing unless the list has nodes and both directories are
		/// non-empty; nodes with empty text are skipped.
		/// </summary>
		private void TraverseXmlAttachementNodeList( XmlNodeList xl, string sourcePath, string outputPath )
		{
			if (xl != null && xl.Count > 0 && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(sourcePath) &&
				!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(outputPath))
			{
				foreach (XmlNode xn in xl)
				{
					string candidate_file_path = Common.DetermineValueHelper.NullVal.IfNullStringVal(xn.InnerText, string.Empty);
					if (! Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(candidate_file_path))
					{
						// check if the attachment file really exists
						string source_file_path = candidate_file_path;
						bool   attach_file_exist_flag = true;
						// When the path in the XML does not exist as written, only its file name
						// is kept and looked up in sourcePath; for example, a missing
						// "C:\old\a.png" becomes the file name "a.png" under sourcePath.
						if (! File.Exists(source_file_path))
						{
							source_file_path = FileTool.FilePath(sourcePath, FileTool.ExtractFileNameFromPathFile(source_file_path));
							if (! File.Exists(source_file_path)) attach_file_exist_flag = false;
						}
						
						// if it exists, copy it to the specificed output directory
						if (attach_file_exist_flag)
						{
							string output_file_path = FileTool.FilePath(outputPath, FileTool.ExtractFileNameFromPathFile(source_file_path));
							// The output directory is created before copying, and File.Copy
							// overwrites any existing file of the same name.
							DirectoryTool.CreateDirectory( outputPath );
							File.Copy( source_file_path, output_file_path, true );
						}
					} // end of if (! StringHelper.CheckNullEmptyString.IsNullEmptyString(candidate_file_path))
				} // end of foreach (XmlNode xn in xl)
			} // end of if (xl != null && xl.Count > 0 && !StringHelper.CheckNullEmptyString.IsNullEmptyString(sourcePath) && !StringHelper.CheckNullEmptyString.IsNullEmptyString(outputPath))
		} // end of TraverseXmlAttachementNodeList

		/// <summary>
		/// Handles both the AttachmentImage and AttachmentFileName elements, searched anywhere in
		/// the document by tag name.
		/// </summary>
		private void PerformCopyAttachment( XmlDocument xDoc, string sourcePath, string outputPath )
		{
			try
			{
				if (xDoc != null)
				{
					// Empty directories fall back to the process's current directory, so the
					// nested traversal never sees an empty path.
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(sourcePath)) sourcePath = System.IO.Directory.GetCurrentDirectory();
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(outputPath)) outputPath = System.IO.Directory.GetCurrentDirectory();

					XmlNodeList xl = xDoc.GetElementsByTagName(DllVars.XmlAttachmentImageTag);

					TraverseXmlAttachementNodeList( xl, sourcePath, outputPath );

					xl = xDoc.GetElementsByTagName(DllVars.XmlAttachmentFileNameTag);
					TraverseXmlAttachementNodeList( xl, sourcePath, outputPath );
				}
			}
			catch (Exception e)
			{
				// Errors are only logged: they do not set HasError or reach ErrorList, so a failed
				// copy does not make Convert return false, though it stops any copies left in this
				// call.
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		} // end of PerformCopyAttachment

		/// <summary>
		/// Rewrites the file in place, since the same path is passed as source and destination;
		/// callers ignore the returned flag.
		/// </summary>
		private bool IgnoreEmptyNodeFromXmlFile( string xmlFile, System.Text.Encoding encoding )
		{
			XmlIgnoreEmptyNode ignoreNode = new XmlIgnoreEmptyNode();
			
			return ignoreNode.GenerateIgnoreEmptyNodeXmlFile( xmlFile, xmlFile, encoding );
		} // end of IgnoreEmptyNodeFromXmlFile

		#region CONVERT Section
		/// <summary>
		/// This method will convert the XML data from one format to another.
		/// </summary>
		public bool Convert()
		{
			return Convert( false );
		} // end of Convert

		/// <summary>
		/// When copyAttachmentToOutputFolderFlag is true, attachment files named in the XML are
		/// also copied into the output file's directory. Returns true only when no exception was
		/// caught in this call.
		/// </summary>
		public bool Convert( bool copyAttachmentToOutputFolderFlag )
		{
			FileInfo temp_xml_file_info = null;
			try
			{ 
				// Exceptions in the body, including the ArgumentExceptions thrown for bad inputs,
				// end up in the outer catch, so this method reports failure through its return
				// value rather than by throwing.
				this.mHasError = false;
				//CUSTOM_PROCESS_FUNCTION:
				// 03/19/2006 Declare wt in this scope in order to register functions with XsltArugmentList object.				
				XsltArgumentList xslArgs = new XsltArgumentList();				
				wt wt = new wt();
                XsltExtendForUI xsltExtend = new XsltExtendForUI();
				// Both extension objects go into one argument list that is passed to whichever
				// transform runs, so stylesheets on either path can call them under their
				// namespace URIs.
				xslArgs.AddExtensionObject( "urn:evnevia", wt );
                xslArgs.AddExtensionObject(XsltExtendForUI.XsltUrl, xsltExtend);
				AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

				FileInfo fileMapping  = new FileInfo( m_mapping_file_path );
				FileInfo fileInputData= new FileInfo( m_input_data_file_path );

				string input_data_file_ext = FileTool.ExtractFileExtensionName(fileInputData.Name);


				// The mapping file must be well-formed XML whatever its extension, because both
				// paths parse it as XML.
				if ( !XmlParseTool.IsXmlSyntaxFile( m_mapping_file_path ) )
				{
					throw new System.ArgumentException(string.Format(DllVars.InvalidCnvFileContentExceptionMsg,m_mapping_file_path));
				}

				// check the mapping file extension name. if xsl extension, directly perform the transformation
				if (string.Compare(FileTool.ExtractFileExtensionName(m_mapping_file_path), DllVars.XslFileExtension, true) == 0)
				{
					// make sure the input data file is an xml file when performing xsl transformation
					if (string.Compare(input_data_file_ext, "xml", true) != 0) throw new System.ArgumentException("Input file must be an Xml file for xsl conversion file.");
					
					// This branch runs only when the mapping file's extension is "xsl"
					// (case-insensitive) and the input extension is "xml"; it transforms the input
					// straight into the output file and returns without using ConversionMapping.
					if ( XmlParseTool.IsXmlSyntaxFile( m_input_data_file_path ) )
					{
						try
						{
							XmlDocument xDocInput = new XmlDocument();
							// With no resolver, no external DTDs or entities are fetched while the
							// input is loaded.
							xDocInput.XmlResolver = null;
							xDocInput.Load(this.m_input_data_file_path);

							//CUSTOM_PROCESS_FUNCTION:
							if (copyAttachmentToOutputFolderFlag)
							{
							    string domainDataFileNameAndExtension = DomainDataAttachmentHelper.GetDomainDataFileDSFolder(m_input_data_file_path);
                            
							    // On this path attachments are found in the input document before
							    // the transform, not in the output.
							    PerformCopyAttachment( xDocInput, FileTool.ExtractDirNameFromPathFile(m_input_data_file_path), FileTool.ExtractDirNameFromPathFile(m_output_data_file_path) );
							}

							XslTransform xTran0       = new XslTransform();
							XPathDocument   xslXPath0    = new XPathDocument( new StringReader(FileTool.ReadTextFileContent( this.m_mapping_file_path, Encoding.UTF8) ) ); 
							XmlUrlResolver resolver0    = new XmlUrlResolver();

							resolver0.Credentials = System.Net.CredentialCache.DefaultCredentials;
							xTran0.Load( xslXPath0, resolver0, this.GetType().Assembly.Evidence );

							XPathNavigator xNav0      = xDocInput.DocumentElement.CreateNavigator();
            
							// The output file is created or overwritten as UTF-8; the writer is
							// flushed and closed right after the transform so the file is complete
							// before returning.
							StreamWriter writer      = new StreamWriter(this.m_output_data_file_path, false, Encoding.UTF8);

							xTran0.Transform( xNav0, xslArgs, writer, resolver0 );

							writer.Flush();
							writer.Close();
							writer = null;

							xDocInput  = null;
						}
						catch (Exception ex)
						{
							// Errors here are recorded and the method returns false straight away;
							// the outer catch is not reached.
							this.mHasError = true;
							mErrList.Add( ExceptionMessageHelper.PrepareTracingExceptionMessage(ex) );
							Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
						}
					}
					else
					{
						throw new System.ArgumentException("Input file is not a well-formed Xml file.");
					}

					return !mHasError;
				}

				// The mapping supplies the input and output descriptions and the stylesheet text;
				// all three must be present or the E-4102 error is raised.
				ConversionMapping cnvMap = new ConversionMapping(m_mapping_file_path);

				m_input   = cnvMap.Input;
				m_output  = cnvMap.Output;
				m_mapping = cnvMap.MappingContent;
					
				if ( m_input != null && m_output != null && m_mapping != null )
				{
					TextReader readerInput = null;

					// The runtime type of the input description decides how the data file is read,
					// and the file extension must match it case-insensitively, for example
					// "data.CSV" passes the CSV check.
					if ( m_input is ConversionXMLFile )
					{
						if (string.Compare(input_data_file_ext, "XML", true) != 0) throw new System.ArgumentException("Input file must be an Xml file.");
					
						readerInput = new StreamReader( m_input_data_file_path );
					}
					else if ( m_input is ConversionCSVFile )
					{
						if (string.Compare(input_data_file_ext, "CSV", true) != 0) throw new System.ArgumentException("Input file must be a Csv file.");
						
						ConversionCSVFile   csvInput = (ConversionCSVFile)m_input;
						
						StringWriter    _tmp = new StringWriter();

						// The CSV file is read in the system default encoding and turned into XML
						// in memory, so the transform below always starts from XML.
						csvInput.ToXml(new StreamReader(m_input_data_file_path, System.Text.Encoding.Default), _tmp);
							
						readerInput = new StringReader( _tmp.ToString() );
					}
					else if ( m_input is ConversionPDFFile)
					{
						if (string.Compare(input_data_file_ext, "PDF", true) != 0) throw new System.ArgumentException("Input file must be a PDF file.");
						
						ConversionPDFFile     pdfInput = (ConversionPDFFile)m_input;
						PDFLibHelper          pdfi     = null;
						
						try
						{
							pdfi = new PDFLibHelper();
						}
						catch
						{
							throw;
						}
							
						// The PDF's data is exported to a temporary XML file, which is cleaned of
						// empty nodes and then read like an XML input.
						temp_xml_file_info = FileHelper.CreateTempFileName(null, "temp", ".xml");

						try
						{
							//CUSTOM_PROCESS_FUNCTION:
							pdfi.ExportData(m_input_data_file_path, temp_xml_file_info.FullName, false, appConfigSetting.AttachmentDigitalSignatureFolder);
						}
						catch
						{
							throw;
						}
							
						pdfi = null;
													
						IgnoreEmptyNodeFromXmlFile( temp_xml_file_info.FullName, Encoding.UTF8 );

						XmlDocument xDocTemp = new XmlDocument();
							  
						xDocTemp.Load( temp_xml_file_info.FullName );
							  
						// Only direct children of the root element are looked up, and their
						// trimmed text is stored on the PDF input description.
						XmlNode xNode = xDocTemp.DocumentElement.SelectSingleNode("schemaLocation");

						if (xNode != null)
							pdfInput.SchemaLocation = xNode.InnerText.Trim();

						xNode = xDocTemp.DocumentElement.SelectSingleNode("templateNamespace");
							
						if (xNode != null)
							pdfInput.TemplateNamespace = xNode.InnerText.Trim();
						
						readerInput = new StreamReader( temp_xml_file_info.FullName );
					}

					XmlDocument xDocTempInTransWrite = null;
					// 03/29/2006 - flush write as temporary result
					StringWriter transform_result_writer = new StringWriter();
						
					try
					{
						XmlDocument xDocInput = new XmlDocument();
						xDocInput.XmlResolver = null;
						// 03/29/2006 - load file according to what we read before
						xDocInput.Load( readerInput );
							
						// The reader is closed before the temporary file is deleted because it
						// holds that file open in the PDF case.
						readerInput.Close();

						if (temp_xml_file_info != null) temp_xml_file_info.Delete();
							
						XslTransform _xslTran        = new XslTransform();
						XPathDocument _xslXPath      = new XPathDocument( new StringReader(m_mapping) ); 
						XmlUrlResolver resolver      = new XmlUrlResolver();
						resolver.Credentials         = System.Net.CredentialCache.DefaultCredentials;

						_xslTran.Load( _xslXPath, resolver, this.GetType().Assembly.Evidence );
							
						XPathNavigator _xNav         = xDocInput.DocumentElement.CreateNavigator();
						
						// 03/29/2006 - flush write as temporary result						
						StringWriter transform_writer = new StringWriter();
						// The result is first written to a string, then parsed with LoadXml so
						// that a result which is not well-formed XML fails here, before any output
						// file is written.
						_xslTran.Transform( _xNav, xslArgs, transform_writer, resolver );
							
						// 03/29/2006 - loadxml as new input
						// in order to construct a valid xml doc, load in transformation result is required.
						xDocTempInTransWrite = new XmlDocument();
						xDocTempInTransWrite.LoadXml(transform_writer.ToString());
						xDocTempInTransWrite.Save( transform_result_writer );

						// For XML input the attachments are taken from the input document; the XML
						// output branch below copies them again from the output document.
						if (m_input is ConversionXMLFile)
						{							
							//CUSTOM_PROCESS_FUNCTION:
							if (copyAttachmentToOutputFolderFlag)
							{
							    string domainDataFileNameAndExtension = DomainDataAttachmentHelper.GetDomainDataFileDSFolder(m_input_data_file_path);
						    
							    PerformCopyAttachment( xDocInput, FileTool.ExtractDirNameFromPathFile(m_input_data_file_path), FileTool.ExtractDirNameFromPathFile(m_output_data_file_path) );
							}
						}
					}
					catch
					{
						// The temporary PDF export is removed before the exception is passed on to
						// the outer catch.
						if (temp_xml_file_info != null) temp_xml_file_info.Delete();
						throw;
					}
						
					TextWriter writer = null;

					// The runtime type of the output description decides the writer, working from
					// the parsed transform result.
					if ( m_output is ConversionXMLFile )
					{
						writer = new StreamWriter( m_output_data_file_path, false, new UTF8Encoding() );
						xDocTempInTransWrite.Save( writer );
						writer.Close();
					
						// Empty nodes are stripped from the written output file in place.
						IgnoreEmptyNodeFromXmlFile( m_output_data_file_path, Encoding.UTF8 );

						//CUSTOM_PROCESS_FUNCTION:
						if (copyAttachmentToOutputFolderFlag)
						{
						    // The output file is reloaded so that attachment paths produced by the
						    // transform are copied as well.
						    XmlDocument outputXDoc = new XmlDocument();
						    outputXDoc.Load( m_output_data_file_path );
						    PerformCopyAttachment( outputXDoc, FileTool.ExtractDirNameFromPathFile(m_input_data_file_path), FileTool.ExtractDirNameFromPathFile(m_output_data_file_path) );
						    outputXDoc = null;
						}
					}
					else if ( m_output is ConversionCSVFile )
					{
						ConversionCSVFile   csvOutput = (ConversionCSVFile)m_output;

						// The CSV file is written in the system default encoding, matching the
						// encoding used to read CSV input.
						csvOutput.ToCsv(new StringReader(transform_result_writer.ToString()), new StreamWriter( m_output_data_file_path, false, Encoding.Default ) );
					}
					else if ( m_output is ConversionPDFFile)
					{
						PDFLibHelper          pdfOut = null;
						
						try
						{
							pdfOut = new PDFLibHelper();
						}
						catch
						{
							throw;
						}

						// The temporary file used for the input is already deleted, so this
						// variable is reused for the data handed to the PDF template.
						temp_xml_file_info = Evnevia.ComposerCommon.FileHelper.CreateTempFileName(null, "temp", ".xml");
						TextWriter temp_xml_file_writer = new StreamWriter( temp_xml_file_info.FullName, false, new UTF8Encoding() );
						xDocTempInTransWrite.Save( temp_xml_file_writer );
						temp_xml_file_writer.Close();

						ConversionPDFFile   pdfOutput = (ConversionPDFFile)m_output;
					
						// 10/26/2005 - in release version, one templateSpace doesn't have only one template file.
						// due to the reason above, need to find a best mapping namespace..
				
						if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(pdfOutput.TemplateNamespace))
						{
							// The output's template namespace is mapped to a local template
							// directory through NamespaceToLocalDirectoryList; no match raises
							// E-4105, and an empty namespace raises E-4106.
							NamespaceToLocalDirectory local_ns_dir = FindMatchNamespaceToLocalDirectory(pdfOutput.TemplateNamespace);					
							if ( local_ns_dir != null )
							{
								string local_dir = local_ns_dir.ReplaceNamespaceToLocalDirectory(pdfOutput.TemplateNamespace);
								// 03/28/2006 add one extra parameter - application working directory as pdfOut EXPORT PATH
								// in order to let user have a correct correspondent path when error has occurred.
								pdfOut.ImportDataAndSaveAs( local_dir, temp_xml_file_info.FullName, this.m_output_data_file_path );										
							}
							else
							{						
								throw new System.Exception(ResourceHelper.GetFormattedMessage("E-4105", new object[] { pdfOutput.TemplateNamespace }));
							}
						}
						else
						{						
							throw new System.Exception(ResourceHelper.GetFormattedMessage("E-4106", new object[0]));
						}

						// The finally block also tries this deletion, so a temporary file left
						// after an exception is still removed.
						if (temp_xml_file_info != null)
							temp_xml_file_info.Delete();
					}
				}
				else
				{

					throw new System.Exception(ResourceHelper.GetFormattedMessage("E-4102", new object[] { m_mapping_file_path }));
				}

				if (wt != null)
					wt = null;
				
				if (xsltExtend != null)
					xsltExtend = null;
			}
			catch ( Exception e )
			{
				// Records the failure in both HasError and ErrorList as well as the log.
				this.mHasError = true;
				mErrList.Add( ExceptionMessageHelper.PrepareTracingExceptionMessage(e) );
				Log4NetHelper.WriteExceptionLog(iLog, e, MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try
				{
					// Errors while deleting are swallowed so that cleanup cannot replace the
					// outcome already recorded.
					if (temp_xml_file_info != null)
						temp_xml_file_info.Delete();
				}
				catch{}
			}

			// True only when neither catch block ran during this call.
			return !mHasError;
		}
		#endregion
	} // end of ConversionTools
} // end of namespace
