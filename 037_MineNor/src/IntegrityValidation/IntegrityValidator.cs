/*
 * Validates an XML file or XmlDocument in two stages: its schema is found through EvneviaInfo from
 * the root element's schemaLocation attribute, and for IsGovernment namespaces the XSD and an
 * optional "_CodeList.xml" beside it are checked against that folder's integrity-<folder>.icf.
 * Only when no exception occurred and integrity passed is the XML validated against the read
 * schema with XmlValidator. Failures are not rethrown: they become ValidationItems, SystemError
 * with HasError set for exceptions and CustomError for integrity and schema findings, and
 * Message() joins them. Each ValidateXmlDocument call resets state through Initialize except
 * WorkFolder, which must hold the root folder since it becomes EvneviaInfo.RootDirectory.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using log4net;
using System.Reflection;

using Common.ExceptionHelper;

using Common.FileHelper;
using MineNor.EvneviaXmlValidator;

namespace MineNor.IntegrityValidation
{
	public class IntegrityValidator
	{
		#region Declaration

		private ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private ValidationItemCollection mValidationList = new ValidationItemCollection();

		/// <summary>
		/// Set only when an exception was caught; mIsXmlValid and mIsIntegrityValid report findings
		/// of their own stage and start as true.
		/// </summary>
		private bool mHasError = false;
		private bool mIsXmlValid = true;
		private bool mIsIntegrityValid = true;
		
		private string mWorkFolder = string.Empty;

		/// <summary>
		/// Read by CheckIntegrity and then used by ValidateXmlDocument for the XML validation, so
		/// CheckIntegrity must run first.
		/// </summary>
		private System.Xml.Schema.XmlSchema mXschema = null;
		
		private XmlDocument mDoc = null;

		private EvneviaInfo mEvneviaInfo = null;

		/// <summary>
		/// Set only by the string overload and not cleared by Initialize, so the XmlDocument
		/// overload uses whatever folder an earlier file call left here.
		/// </summary>
		private string mXmlDataFolder = string.Empty;
		
		#endregion

		#region Constructor

		public IntegrityValidator()
		{

		}

		#endregion

		#region Properties

		public ValidationItemCollection ValidationItems
		{
			get { return mValidationList; }
			set { mValidationList = value; }
		}

		public bool HasError
		{
			get { return mHasError; }
		}

		public bool IsXmlValid
		{
			get	{ return mIsXmlValid; }
		}

		public bool IsIntegrityValid
		{
			get	{ return mIsIntegrityValid; }
		}

		public string WorkFolder
		{
			get { return mWorkFolder; }
			set	{ mWorkFolder = value; }

		}

		public XmlDocument XmlDocument
		{
			get { return mDoc; }
			set { mDoc = value; }
		}
		
		public XmlSchema XmlSchema
		{
			get { return mXschema; }
			set { mXschema = value; }
		}

		/// <summary>
		/// False until a validation has created the EvneviaInfo instance.
		/// </summary>
		public bool IsGovernmentMaterials
		{
			get
			{
				if ( mEvneviaInfo != null )
					return mEvneviaInfo.IsGovernment;
				else
					return false;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds "integrity-&lt;name&gt;.icf" from the last folder name that
		/// FileTool.GetLastLevelSubFolderName returns for path.
		/// </summary>
		public static string FilePathFormater(string path)
		{
			string filename = String.Format("integrity-{0}.icf", FileTool.GetLastLevelSubFolderName(path));
			
			return filename;
		}

		/// <summary>
		/// Reads the schema and, for IsGovernment namespaces, checks it and its code list against
		/// the folder's .icf file. An empty path does nothing. Exceptions set HasError and add a
		/// SystemError item instead of propagating. Calling it directly skips Initialize, so
		/// earlier items stay in the list.
		/// </summary>
		public void CheckIntegrity(string schemaFile)
		{
			FileStream fstream = null;

			try
			{
				mIsIntegrityValid = true;
					
				if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaFile) )
				{
					//default schema validation folder
					fstream = System.IO.File.Open(schemaFile, FileMode.Open, FileAccess.Read, FileShare.Read);
					// WorkFolder is replaced by the schema's own folder when it is empty or when
					// the schema path does not contain it, compared without case.
					if ( ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mWorkFolder) ) || 
						( schemaFile.ToLower().IndexOf(mWorkFolder.ToLower()) < 0 ) )
						mWorkFolder = FileTool.ExtractDirNameFromPathFile(schemaFile);

					// Read problems go to EvneviaXmlValidationHandler as items rather than
					// stopping the read.
					mXschema = System.Xml.Schema.XmlSchema.Read(fstream, new ValidationEventHandler(EvneviaXmlValidationHandler));                     

					//close file stream
					fstream.Close();

					// Reused when ValidateXmlDocument already created it; a new one runs the .icf
					// scan over WorkFolder and throws if no namespace is found.
					if ( mEvneviaInfo == null )
						mEvneviaInfo = new EvneviaInfo(mWorkFolder);

					// Overwrites the namespace and version taken from the XML with the schema's
					// target namespace.
					mEvneviaInfo.SetSchemaVersionAndNamespace(mXschema);

					if ( mEvneviaInfo.IsGovernment ) 
					{
						//file path
						FileInfo file = new FileInfo(schemaFile);
						// The control file is the one in the schema's own folder, named after that
						// folder.
						Integrity safed = new Integrity(FileTool.FilePath(file.DirectoryName, FilePathFormater(file.DirectoryName)));
						IntegrityFile xsdFile = new IntegrityFile(schemaFile);

						if ( !safed.CheckIntegrity(xsdFile) )
						{
							mIsIntegrityValid = false;
							mValidationList.Add(ResourcesHelper.GetFormattedMessage("E-1017", schemaFile, mEvneviaInfo.Version), ValidationType.CustomError);
						}
						else
						{
							// The code list name swaps the extension, e.g. "a.xsd" gives
							// "a_CodeList.xml".
							string schemaCodelistFilename = Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(file.Name) + "_CodeList.xml");
							// A missing code list is not an error; only one that exists and fails
							// the check adds E-1018.
							if ( File.Exists(schemaCodelistFilename) )
							{
								IntegrityFile xsdCodeListFile = new IntegrityFile(schemaCodelistFilename);

								if ( !safed.CheckIntegrity(xsdCodeListFile) )
								{
									mIsIntegrityValid = false;
									mValidationList.Add(ResourcesHelper.GetFormattedMessage("E-1018", schemaFile, xsdCodeListFile.FullURI, mEvneviaInfo.Version), ValidationType.CustomError);
								}
								else
									mIsIntegrityValid = true;
							}
							else
								mIsIntegrityValid = true;
						}
					}
				}
			}
			catch( Exception e )
			{
				mHasError = true;

				//error message
				mValidationList.Add(e.Message.ToString(), ValidationType.SystemError);

				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try
				{
					if ( fstream != null )
					{
						// Also closes the stream when an exception came before the Close in the
						// try block; closing a FileStream twice is harmless.
						fstream.Close(); 
						fstream = null;
					}			
				}
				catch
				{}
			}
		}

		/// <summary>
		/// A null document leaves the freshly reset state with no error and no items.
		/// </summary>
		public void ValidateXmlDocument(XmlDocument xDoc)
		{
			Initialize();

			try
			{
				if ( xDoc != null )
				{
					mDoc = xDoc;

					ValidateXmlDocument();
				}
			}
			catch(Exception e)
			{
				mHasError = true;

				//error message
				mValidationList.Add(e.Message.ToString(), ValidationType.SystemError);
			}
		}

		/// <summary>
		/// Order matters: RootDirectory must be set first because its .icf scan fills the list that
		/// SetDataVersionAndNamespace uses to decide IsGovernment, and the mapped path must exist
		/// before SetRemainFile and CheckIntegrity read it.
		/// </summary>
		protected void ValidateXmlDocument()
		{
			try
			{
				mEvneviaInfo.RootDirectory = mWorkFolder;

				mEvneviaInfo.XmlDataFolder = mXmlDataFolder;
					
				//write xml document version and namespace into wpisinfo instance
				mEvneviaInfo.SetDataVersionAndNamespace(mDoc.DocumentElement);

				//recreate schema location
				string filepath = mEvneviaInfo.GetMapFile(mEvneviaInfo.GetSchemaLocationFromXmlElement(mDoc.DocumentElement));

				//write schema remain file name into wpisinfo instance
				mEvneviaInfo.SetRemainFile(filepath);
				
				//integrity checking
				CheckIntegrity(filepath);

				// CheckIntegrity swallows its exceptions, so HasError is the only sign that the
				// schema was never read.
				if ( ( !mHasError ) && ( mIsIntegrityValid ) )
				{
					//xml validation
					string oldpath =  System.IO.Directory.GetCurrentDirectory();

					FileInfo tmp = new FileInfo(filepath);
					// The current directory is process-wide, so any relative path resolved during
					// validation starts from the schema's folder, and other threads see the change
					// until the finally block restores it.
					System.IO.Directory.SetCurrentDirectory(tmp.DirectoryName);
					try
					{
						// Validation runs on the document's serialized InnerXml, not on the
						// XmlDocument object itself.
						XmlValidator val = new XmlValidator(mDoc.InnerXml);
						mIsXmlValid = val.Validate(mXschema);
					
						if( ! mIsXmlValid)
						{
							// Only each error's message text is kept; line and position are
							// dropped.
							foreach (SchemaValidateError errorValue in val.SchemaValidateErrors) 
								ValidationItems.Add(errorValue.Message, ValidationType.CustomError);
						}
					}
					catch
					{
						throw;
					}
					finally
					{
						System.IO.Directory.SetCurrentDirectory(oldpath);
					}
				}
			}
			catch(Exception e)
			{
				mHasError = true;

				//error message
				mValidationList.Add(e.Message.ToString(), ValidationType.SystemError);

				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		public void ValidateXmlDocument(string xmlFile)
		{
			Initialize();

			try
			{
				if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(xmlFile) )
				{
					//init xml data folder
					mXmlDataFolder = FileTool.ExtractDirNameFromPathFile(xmlFile);
					
					//read xml data file
					mDoc = new XmlDocument();
					// With no resolver, loading does not fetch external resources such as DTDs or
					// external entities.
					mDoc.XmlResolver = null;
					mDoc.Load(xmlFile);
					
					ValidateXmlDocument();
				}
			}
			catch(Exception e)
			{
				mHasError = true;

				//error message
				mValidationList.Add(e.Message.ToString(), ValidationType.SystemError);

				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Each message is followed by CRLF and null items are skipped; any failure while building
		/// gives an empty string.
		/// </summary>
		public string Message()
		{
			StringBuilder sb = new StringBuilder(255);

			try
			{
				if ( ( mValidationList != null) && ( mValidationList.Count > 0 ) )
				{
					foreach( ValidationItem val in mValidationList )
					{
						if ( val != null )
							sb.AppendFormat("{0}\r\n",  val.Message);
					}
				}

				return sb.ToString();
			}
			catch
			{
				return string.Empty;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Clears messages and flags and drops the schema, document and EvneviaInfo. WorkFolder is
		/// kept across calls.
		/// </summary>
		protected virtual void Initialize()
		{
			//validation error
			if ( null != mValidationList )
				mValidationList.Clear();
			else
				mValidationList = new ValidationItemCollection();

			//error flag
			mHasError = false;

			//xml validation
			mIsXmlValid = true;

			//integrity validation
			mIsIntegrityValid = true;
			
			//xml schema
			if ( null != mXschema )
				mXschema = null;

			//xml doc
			if ( null != mDoc )
				mDoc = null;

			//wpisinfo
			if ( mEvneviaInfo != null )
				mEvneviaInfo = null;

			//hold evnevia xsd and xml informatoin instance
			mEvneviaInfo = new EvneviaInfo();
		}

		/// <summary>
		/// Collects schema read errors, skipping those that CommonEvneviaXsdXmlValidator treats as
		/// special; a failure here is logged only, so reading is never stopped by it.
		/// </summary>
		private void EvneviaXmlValidationHandler(object sender, ValidationEventArgs args)  
		{
			try
			{
				// Read events without an exception, and exceptions that
				// CommonEvneviaXsdXmlValidator classes as special, add nothing.
				if ( ( args != null ) && 
					( args.Exception != null ) && 
					( !CommonEvneviaXsdXmlValidator.IsEvneviaSpecialXmlHandleException(args.Exception) ) )
				{
					string msg = string.Format("{0}\r\n{1}", args.Message, ExceptionMessageHelper.PrepareTracingExceptionMessage(args.Exception));

					mValidationList.Add(msg, ValidationType.SystemError);

					//log4net
					Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, msg, System.Reflection.MethodBase.GetCurrentMethod().Name);
				}
			}
			catch(Exception e)
			{
				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		#endregion
	}
}
