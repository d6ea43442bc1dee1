/*
 * Validates one conversion folder and collects the results in an SdctConversionFolderVO.
 * StartValidation first builds a fresh folder VO from the profile and the two folder paths. It
 * then gathers the source files that match the profile's extension. For XML sources it checks the
 * root tag, schema integrity, attachments and digital signatures, and then examines a single .dis
 * dissemination protocol file. It always ends by listing the folder's file names. Most problems
 * are recorded as errors or warnings on the VOs rather than thrown. Schema validations are
 * serialized through the object from SyncLockObject.GetInstance(), with timed waits and retries.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Collections;
using System.Reflection;

using log4net;

using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.ObjectHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using Common.FileHelper;
using Common.DirectoryHelper;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.SdctConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Evnevia.ComposerCommon;
using MineNor.IntegrityValidation;

using DisseminateValidationManager.ValueObjects;


namespace DisseminateValidationManager.ValidationProcess.SDCTConversionValidation
{
	/// <summary>
	/// Validates the contents of an SDCT conversion folder.
	/// </summary>
	public class SdctConversionValidator : IDisposable, IValidator
	{
		#region Class Data-members

		/// <summary>
		/// Prefix passed with the dissemination namespace URI to DisseminationProtocolDataHelper
		/// when reading the sender and the project list.
		/// </summary>
		private const string XmlNamespacePrefix = "nx1";
		/// <summary>
		/// Seconds a TimedLock waits in ValidateDisseminationXml and CheckDomainDataIntegrity
		/// before LockTimeoutException is thrown.
		/// </summary>
		private const int LockObjectTimeOutSecond = 20;
		/// <summary>
		/// Seconds to sleep after a lock timeout before trying again, so each failed attempt costs
		/// about 20 + 5 = 25 seconds.
		/// </summary>
		private const int WaitThreadSleepSecond = 5;

		/// <summary>
		/// Profile, schema folder and conversion folder are copied into a new folder VO at each
		/// StartValidation, so setter changes apply from the next run.
		/// </summary>
		private SdctConversionProfileVO sdctConversionProfileVO;
		private string schemaFolder = string.Empty;
		private string conversionFolder = string.Empty;
		/// <summary>
		/// Only cleared by Dispose; the locking code uses the folder VO's LockObject or a local
		/// from SyncLockObject instead.
		/// </summary>
		private object lockObj = new Object();
		private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private bool disposedValue = false;

		/// <summary>
		/// Results holder, replaced by ReconstructConversionFolderVO on every StartValidation,
		/// after the previous instance has been disposed.
		/// </summary>
		private SdctConversionFolderVO sdctConversionFolderVO = new SdctConversionFolderVO();

		#endregion

		#region Class Constructors

		/// <summary>
		/// Leaves the profile null and both folders empty. Calling StartValidation before setting
		/// them ends with ArgumentNullException being rethrown, because the new folder VO has no
		/// conversion folder.
		/// </summary>
		public SdctConversionValidator()
		{
		}

		/// <summary>
		/// Rejects a null profile with NullReferenceException and an empty schema or conversion
		/// folder with ArgumentNullException, so an instance built here starts with all three
		/// values set.
		/// </summary>
		public SdctConversionValidator( SdctConversionProfileVO cpVO
										, string conversionFolder
										, string schemaFolder) : this()
		{
			if( cpVO == null) throw new NullReferenceException("SdctConversionProfileVO object is null reference.");
			if( StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaFolder)) throw new ArgumentNullException("Schema folder does not specify.");
			if( StringHelper.CheckNullEmptyString.IsNullEmptyString(conversionFolder)) throw new ArgumentNullException("Conversion folder does not specify.");

			this.sdctConversionProfileVO = cpVO;
			this.conversionFolder = conversionFolder;
			this.schemaFolder = schemaFolder;
		}

		#endregion

		#region Class Properties

		/// <summary>
		/// Read this after StartValidation, because each run swaps in a new instance and disposes
		/// the old one.
		/// </summary>
		public SdctConversionFolderVO SdctConversionFolderVO
		{
			get{ return this.sdctConversionFolderVO;}
		}

		/// <summary>
		/// Assigned without checks; a null profile later yields an empty search pattern and makes
		/// the root-tag checks return false.
		/// </summary>
		public SdctConversionProfileVO SdctConversionProfile
		{
			get{ return this.sdctConversionProfileVO;}
			set{ this.sdctConversionProfileVO = value;}
		}

		/// <summary>
		/// Assigned without checks; an empty or missing folder makes
		/// DetermineIncomingSourceFileType throw on the next run.
		/// </summary>
		public string ConversionFolder
		{
			get{ return this.conversionFolder;}
			set{ this.conversionFolder = value;}
		}

		public string SchemaFolder
		{
			get{ return this.schemaFolder;}
			set{ this.schemaFolder = value;}
		}
		#endregion

		#region Class Destructor
		/// <summary>
		/// Delegates to Dispose(true), which also marks the instance disposed.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}
		#endregion

		#region Class public Method

		/// <summary>
		/// Runs the steps in a fixed order. The folder VO must be rebuilt first because every later
		/// step reads its ConversionFolder and ConversionProfileSetting. Source checks run only
		/// while the folder VO reports no error. The dissemination check needs at least one
		/// surviving source file. The file list is gathered last on both the normal path and the
		/// exception path.
		/// </summary>
		public void StartValidation()
		{
			try
			{
				this.ReconstructConversionFolderVO();
				// Throws when the conversion folder is empty or missing; the catch below decides
				// whether that surfaces.
				this.DetermineIncomingSourceFileType();
				if( !this.sdctConversionFolderVO.HasError())
				{
					CheckSourceConversionFiles();
					if( !this.sdctConversionFolderVO.HasError())
					{
						// For XML profiles, files whose root tag did not match were removed
						// earlier. For example, two .xml files that both have the wrong root leave
						// the list empty, and this error is recorded.
						if( sdctConversionFolderVO.ConversionSourceFileList == null
							|| sdctConversionFolderVO.ConversionSourceFileList.Count <= 0)
							this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationError,
																			"No any conversion source file is found.");
						else 
						{
							this.CheckWhetherHasDisseminationFile();
						}
					}	
				}
				// Runs even when errors were recorded, so the VO always lists the folder's file
				// names.
				GetConversionFolderFileList();
			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

				// An exception is rethrown only when the folder VO has no conversion folder.
				// Otherwise it becomes a fatal error and the file list is still gathered, and that
				// call can itself throw if the directory no longer exists.
				if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(sdctConversionFolderVO.ConversionFolder))
				{
					sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError,
																ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
					GetConversionFolderFileList();
				}
				else 
					throw;
			}
		}

		#endregion

		#region Class Private method
		/// <summary>
		/// Takes the XML path when the profile extension is "xml" or ".xml", compared
		/// case-insensitively, and the non-XML path otherwise. Any exception here, including one
		/// from a null profile setting, is only logged, so no validation error is recorded for it.
		/// </summary>
		private void CheckSourceConversionFiles()
		{
			try
			{
				if( this.sdctConversionFolderVO != null
					&& (string.Compare(this.sdctConversionFolderVO.ConversionProfileSetting.ConvertFromSourceFileExtension, "xml", true) == 0
						|| string.Compare(this.sdctConversionFolderVO.ConversionProfileSetting.ConvertFromSourceFileExtension, ".xml", true) == 0))
				{						
					SourceXmlFileChecking();
				}
				else
					SourceNonXmlFileChecking();

			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
																					, MethodBase.GetCurrentMethod().Name);
			}

		}	

		/// <summary>
		/// Loads the file with XmlResolver set to null, so external resources are not resolved.
		/// Returns true only when the root element's local name equals XmlRootTagName exactly; for
		/// example, &lt;p:Report&gt; matches "Report". Missing, empty or malformed files, and a
		/// null profile, all give false.
		/// </summary>
		private bool CheckValidTypeXmlDocumentFile( string xmlFile)
		{
			bool validXmlFile = false;
			try
			{
				if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(xmlFile)
					&& File.Exists(xmlFile)
					&& sdctConversionProfileVO != null)
				{
					XmlDocument xDoc= new XmlDocument();
					xDoc.XmlResolver = null;
					xDoc.Load( xmlFile);
					if( string.Equals( xDoc.DocumentElement.LocalName, sdctConversionProfileVO.XmlRootTagName))
						validXmlFile = true;

					xDoc = null;
				}
			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
																					, MethodBase.GetCurrentMethod().Name);
				validXmlFile = false;
			}

			return validXmlFile;
		}		

		/// <summary>
		/// Same root-name test for an already loaded document. A document without a root throws
		/// inside the try and returns false after logging.
		/// </summary>
		private bool CheckValidTypeXmlDocumentFile( XmlDocument xDoc)
		{
			bool validXmlDoc = false;
			try
			{
				if( xDoc != null && sdctConversionProfileVO != null)
				{
					// Check to see the root node of the Xml file
					//
					if( string.Equals( xDoc.DocumentElement.LocalName, sdctConversionProfileVO.XmlRootTagName))
						validXmlDoc = true;
				}
			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
																					, MethodBase.GetCurrentMethod().Name);
				validXmlDoc = false;
			}

			return validXmlDoc;
		}		

		/// <summary>
		/// Every listed source file is removed and re-added only if its root tag matches. The list
		/// therefore ends up holding just the XML files of the expected type. Integrity is checked
		/// for each of them, and attachments and signatures are checked while the folder VO reports
		/// no error.
		/// </summary>
		private void SourceXmlFileChecking()
		{
			try
			{
				// Uses the validator's profile field; after ReconstructConversionFolderVO this is
				// the same object as the folder VO's ConversionProfileSetting.
				if( this.sdctConversionProfileVO != null
					&& (string.Compare(this.sdctConversionProfileVO.ConvertFromSourceFileExtension, "xml", true) == 0
						|| string.Compare(this.sdctConversionProfileVO.ConvertFromSourceFileExtension, ".xml", true) == 0)
					)
				{
					using( TimedLock timedLockForeach2 = TimedLock.Lock( sdctConversionFolderVO.LockObject))
					{
						// The loop removes and re-adds entries in ConversionSourceFileList, so it
						// iterates over this copied array rather than the live list.
						SdctConversionSourceFileVO[] xmlSourceFileArray =
							this.sdctConversionFolderVO.ConversionSourceFileList.ToArray( typeof( SdctConversionSourceFileVO)) as SdctConversionSourceFileVO[];
						if( xmlSourceFileArray != null && xmlSourceFileArray.Length > 0)
						{

							SdctConversionSourceFileVO xmlSourceFile;
							for(int ic = 0; ic < xmlSourceFileArray.Length; ic++)
							{
								xmlSourceFile = xmlSourceFileArray[ic] as SdctConversionSourceFileVO;
								using( TimedLock timedLockForeach = TimedLock.Lock( sdctConversionFolderVO.LockObject))
								{
									// Each entry leaves the list before its checks, so it returns
									// only through AddConversionSourceFile below.
									this.sdctConversionFolderVO.RemoveConversionSourceFile( xmlSourceFile.ConversionSourceFile);
								}		

								if( this.CheckValidTypeXmlDocumentFile( xmlSourceFile.ConversionSourceFile))
								{
									CheckDomainDataIntegrity(xmlSourceFile);

									if( !this.sdctConversionFolderVO.HasError())
									{
										CheckDomainDataFileAttachmentList(xmlSourceFile);
										CheckDomainDataFileDigitalSignature(xmlSourceFile);
									}

									// Re-added even when the integrity check attached errors;
									// those errors stay on the file's own VO.
									this.sdctConversionFolderVO.AddConversionSourceFile(xmlSourceFile);
								}
								else
								{
									if( xmlSourceFile != null)
									{
										// Files failing the root-tag test are disposed and are not
										// returned to the list.
										xmlSourceFile.Dispose();
										xmlSourceFile = null;
									}
								}
							}
						}						
					}
				}
			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
																					, MethodBase.GetCurrentMethod().Name);
				// Files handled before the exception are already back in the list. The file being
				// processed was removed and is not re-added.
				this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError,
															ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
		}

		private void SourceNonXmlFileChecking()
		{
			try
			{
			}
			catch( Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
																					, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Picks the single .dis file, if any, and loads it. It validates the file against the
		/// dissemination schema and then reads the sender and project list. Problems here reach the
		/// folder VO only as warnings, and any exception becomes a warning carrying just its
		/// message.
		/// </summary>
		private void CheckWhetherHasDisseminationFile()
		{
			try
			{
				CheckDisseminationFileCount();				
				
				// Set by CheckDisseminationFileCount only when exactly one .dis file exists; with
				// none or several, nothing more happens.
				if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(this.sdctConversionFolderVO.DisseminationInfo.DisseminateFileName))
				{
					string disseminateFile = this.sdctConversionFolderVO.DisseminationInfo.DisseminateFileName;
					if( FileTool.IsFileInUse(disseminateFile))
					{
						this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
							string.Format("{0} is being used by other application.", disseminateFile));
					}
					else 
					{
						bool warningFlag = false;												

						// Load xml data
						//
						this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument 
							= this.sdctConversionFolderVO.DisseminationInfo.LoadXmlData(disseminateFile);

						// A null document or load errors on DisseminationInfo fall through to the
						// warning branch below.
						if(this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument != null
							&& !this.sdctConversionFolderVO.DisseminationInfo.HasError())
						{
							this.ValidateDisseminationXml();						

							if( !this.sdctConversionFolderVO.DisseminationInfo.HasError())
							{
								this.sdctConversionFolderVO.DisseminationInfo.Sender 
									= DisseminationProtocolDataHelper.GetDisseminationSenderInfo(this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument, 
																								XmlNamespacePrefix,
									                                                            this.sdctConversionFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);
								this.sdctConversionFolderVO.DisseminationInfo.ProjectList 
									= DisseminationProtocolDataHelper.GetDisseminationProtocolProjectList(this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument, 
																										XmlNamespacePrefix,
																										this.sdctConversionFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);

								// Errors raised by the two extraction helpers turn this into a
								// warning case.
								if( this.sdctConversionFolderVO.DisseminationInfo.HasError())
									warningFlag = true;								
							}
							else 
							{
								// A schema failure clears the name and the document, so nothing
								// downstream sees a dissemination file. warningFlag stays false
								// here because ValidateDisseminationXml already copied matching
								// warnings to the folder VO.
								this.sdctConversionFolderVO.DisseminationInfo.DisseminateFileName = string.Empty;
								this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument = null;
							}
						}
						else 
							warningFlag = true;

						// Add the warning signal and message in the VO
						//
						if( warningFlag == true)
						{
							// Marks the folder VO as warned and copies each DisseminationInfo
							// error into it as a warning.
							this.sdctConversionFolderVO.SetVOWarningStatus(true);
							if( this.sdctConversionFolderVO.DisseminationInfo.HasError()
								&& this.sdctConversionFolderVO.DisseminationInfo.ErrorList.Count > 0)
							{
								foreach(ValidationErrorVO ve in this.sdctConversionFolderVO.DisseminationInfo.ErrorList)
									this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning, ve.ErrorMessage);
							}
						}
					}
				}			
			}
			catch( Exception ex)
			{
				this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
																ex.Message);
			}
		}	

		/// <summary>
		/// Records the file name, without its directory, of each entry found under the conversion
		/// folder with "*.*". Throws ArgumentNullException when the folder is empty or does not
		/// exist.
		/// </summary>
		private void GetConversionFolderFileList()
		{
			if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(this.sdctConversionFolderVO.ConversionFolder)
				&& Directory.Exists(this.sdctConversionFolderVO.ConversionFolder))
			{		
				Stack fileStack = null;	
				string pathFile = FileTool.FilePath(this.sdctConversionFolderVO.ConversionFolder, "*.*");
				FileTool.SearchDirectoryForFiles(ref fileStack, pathFile, false);
				if( fileStack != null)
				{
					foreach(string sourceFile in fileStack)
						this.sdctConversionFolderVO.AddSourceFile(FileTool.ExtractFileNameFromPathFile(sourceFile));
				}				
			}
			else
				throw new ArgumentNullException("Conversion folder is not specified.");
		}

		/// <summary>
		/// Searches the conversion folder with the extension pattern and wraps each match in a
		/// source file VO. Files in use get a warning on their own VO but are still added. Throws
		/// when the folder is empty or missing.
		/// </summary>
		private void DetermineIncomingSourceFileType()
		{
			string searchSourceFilePattern = string.Empty;
			string pathFile = string.Empty;

			if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(this.conversionFolder)
				&& Directory.Exists(this.conversionFolder))
			{
				// For example, a profile extension of "xml" gives "*.xml", so the search path
				// becomes the conversion folder joined with "*.xml".
				searchSourceFilePattern = BuildupSearchSourceFilePattern();
				pathFile = FileTool.FilePath(this.conversionFolder, searchSourceFilePattern);
			}
			else
				throw new ArgumentNullException("Conversion folder does not specify.");

			if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(pathFile))
			{
				Stack fileStack = null;
				FileTool.SearchDirectoryForFiles(ref fileStack, pathFile, false);
				if( fileStack != null)
				{
					SdctConversionSourceFileVO xmlSourceFile = null;

					foreach(string sourceFile in fileStack)
					{
						xmlSourceFile = new SdctConversionSourceFileVO(sourceFile);
						if( FileTool.IsFileInUse(sourceFile))
							xmlSourceFile.AddValidationError(ValidationErrorType.ValidationWarning,
															string.Format("Source file {0} is being used.", sourceFile));

						this.sdctConversionFolderVO.AddConversionSourceFile(xmlSourceFile);
					}
				}
			}
		}

		/// <summary>
		/// Validate the xml data integrity by:
		/// 1. checking if the data protocol conform the evnevia dissmination protocol schema or not.
		/// 2. checking child applicaiont datad is conform to integrity schema or not.
		/// </summary>
		protected virtual void ValidateDisseminationXml()
		{
			// Retries until the shared lock is acquired. validateHandled becomes true inside the
			// lock, so only a LockTimeoutException causes a retry. Any other exception propagates
			// to CheckWhetherHasDisseminationFile, which records it as a warning.
			bool validateHandled = false;
			SyncLockObject lockObj = SyncLockObject.GetInstance();
			while(!validateHandled)
			{
				IntegrityValidator disseminationValidator = null;					
				try
				{
					using( TimedLock timedLock = TimedLock.Lock(lockObj.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
					{
						validateHandled = true;

						disseminationValidator = new IntegrityValidator();

						// When the schema folder is a URL, the configured EvneviaSchemaFolder is
						// used as the work folder; the error text below still uses schemaFolder.
						if( RegExpTool.IsValidURL(this.schemaFolder))
							disseminationValidator.WorkFolder = SdctAppConfigSetting.GetInstance().SdctConfigInstance.EvneviaSchemaFolder;
						else 
							disseminationValidator.WorkFolder = this.schemaFolder;

						disseminationValidator.ValidateXmlDocument( this.sdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument);

						// An integrity failure is recorded twice. It is an error on
						// DisseminationInfo, which makes the caller clear the dissemination file,
						// and a warning on the folder VO.
						if(!disseminationValidator.IsIntegrityValid
							|| disseminationValidator.HasError)
						{
							string	errInfo = FileTool.FilePath(this.schemaFolder, this.sdctConversionFolderVO.DisseminationInfo.DisseminateFileName);																				
							this.sdctConversionFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError,
																		string.Format("Invalid dissemination protocol schema integrity handle {0}", errInfo));
							sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
																		string.Format("Invalid dissemination protocol schema integrity handle {0}", errInfo));
							
							foreach(ValidationItem vitem in disseminationValidator.ValidationItems)
							{
								this.sdctConversionFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError,
																									vitem.Message);
								this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
																				vitem.Message);
							}
						}
						
						// Invalid XML yields warnings in both places. If integrity also failed,
						// the same ValidationItems messages are added a second time.
						if(!disseminationValidator.IsXmlValid)
						{
							this.sdctConversionFolderVO.SetVOWarningStatus();
							foreach(ValidationItem vitem in disseminationValidator.ValidationItems)
							{
								this.sdctConversionFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationWarning,
																								vitem.Message);								
								this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
																				vitem.Message);																								
							}

						}

						disseminationValidator = null;
					}	
				}
				catch(LockTimeoutException lockTimeoutException)				
				{
					validateHandled = false;
					Thread.Sleep( TimeSpan.FromSeconds(WaitThreadSleepSecond));
				}
			}
		}
		/// <summary>
		/// Searches the conversion folder for "*.dis". With more than one match it adds a warning
		/// listing them; with exactly one it stores that entry as DisseminateFileName; with none it
		/// does nothing. Throws when the folder is empty or missing.
		/// </summary>
		protected virtual void CheckDisseminationFileCount()
		{
			if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(this.sdctConversionFolderVO.ConversionFolder)
					&& Directory.Exists(this.sdctConversionFolderVO.ConversionFolder))
			{
				Stack fileStack = null;
				string pathFile = FileTool.FilePath(this.sdctConversionFolderVO.ConversionFolder, "*.dis");
				FileTool.SearchDirectoryForFiles(ref fileStack, pathFile, false);
				// This outer null test guards the whole if/else below, so fileStack.Count in the
				// else branch is never read on a null stack.
				if( fileStack != null)
				if( fileStack != null && fileStack.Count > 1)
				{
					// For a.dis and b.dis the message ends with "\r\n\ta.dis\r\n\tb.dis", one
					// tab-indented name per line.
					StringBuilder sb = new StringBuilder(255);
					foreach(string fileName in fileStack)
						sb.AppendFormat("\r\n\t{0}", FileTool.ExtractFileNameFromPathFile(fileName));
					
					this.sdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning,
						string.Format("Folder {0} contains more than one EVNEVIA dissemination protocol files.{1}",
						this.sdctConversionFolderVO.ConversionFolder,sb.ToString()));

					sb.Length = 0;
					sb = null;
				}
				else if( fileStack.Count > 0)
					this.sdctConversionFolderVO.DisseminationInfo.DisseminateFileName = fileStack.Pop().ToString(); 
			}
			else
				throw new ArgumentNullException("Conversion folder is not specified !");
		}	

		/// <summary>
		/// "xml" and ".xml" both give "*.xml". A null profile or an empty extension gives an empty
		/// string, so Substring(0, 1) is reached only when there is at least one character.
		/// </summary>
		private string BuildupSearchSourceFilePattern()
		{
			string searchPattern = string.Empty;
			if( sdctConversionProfileVO != null
				&& !StringHelper.CheckNullEmptyString.IsNullEmptyString(sdctConversionProfileVO.ConvertFromSourceFileExtension))
			{
				if( !string.Equals(sdctConversionProfileVO.ConvertFromSourceFileExtension.Substring(0, 1), "."))
					searchPattern = "*" + "." + sdctConversionProfileVO.ConvertFromSourceFileExtension;
				else 
					searchPattern = "*" + sdctConversionProfileVO.ConvertFromSourceFileExtension;
			}

			return searchPattern;
		}

		/// <summary>
		/// Disposal failures of the old VO are swallowed. The finally block always creates a new VO
		/// with the current settings, so no files or errors carry over from a previous run.
		/// </summary>
		private void ReconstructConversionFolderVO()
		{
			try
			{
				if( this.sdctConversionFolderVO != null)
				{
					this.sdctConversionFolderVO.Dispose();
					this.sdctConversionFolderVO = null;
				}
			}
			catch
			{
			}
			finally
			{
				this.sdctConversionFolderVO = new SdctConversionFolderVO();
				this.sdctConversionFolderVO.SchemaFolder			= this.schemaFolder;
				this.sdctConversionFolderVO.ConversionFolder		= this.conversionFolder;
				this.sdctConversionFolderVO.ConversionProfileSetting= this.sdctConversionProfileVO;
			}
		}
		/// <summary>
		/// Compares full paths case-insensitively after trimming trailing separators. The path
		/// counts as inside when it equals the base or starts with the base plus a separator. With
		/// base C:\Sig, C:\Sig\A is inside but C:\SigX is not. Empty input or a path GetFullPath
		/// cannot resolve gives false.
		/// </summary>
		private static bool IsPathInsideFolder( string path, string baseFolder)
		{
			if( StringHelper.CheckNullEmptyString.IsNullEmptyString(path)
				|| StringHelper.CheckNullEmptyString.IsNullEmptyString(baseFolder))
				return false;
			try
			{
				char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
				string fullBase = Path.GetFullPath(baseFolder).TrimEnd(separators);
				string fullPath = Path.GetFullPath(path).TrimEnd(separators);
				return string.Compare(fullPath, fullBase, true) == 0
					|| fullPath.StartsWith(fullBase + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
			}
			catch( Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Takes each node's text as an attachment path but looks the file up by name only, in the
		/// conversion folder. A missing or in-use file adds a warning to the source VO. An
		/// available file is copied under the attachment signature root and then recorded.
		/// </summary>
		private void TraverseXmlAttachementNodeList( XmlNodeList xl,
											SdctConversionSourceFileVO sourceXmlFile)
		{
			if( sourceXmlFile != null && xl != null && xl.Count > 0)
			{
				foreach( XmlNode node in xl)
				{		
					string sourceAttachmentFile = DetermineValueHelper.NullVal.IfNullStringVal(node.InnerText, string.Empty);
					if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(sourceAttachmentFile))
					{						
						// The referenced directory is used only to choose the target subfolder.
						// For "D:\Orig\Case7\scan.tif" the file is looked up as scan.tif in the
						// conversion folder, and the subfolder is D:\Orig\Case7.
						string sourceLocalOrgSubFolder  = FileTool.ExtractDirNameFromPathFile(sourceAttachmentFile);
						string sourceLocalOrgFilePath	= FileTool.FilePath( this.sdctConversionFolderVO.ConversionFolder, 
																				FileTool.ExtractFileNameFromPathFile(sourceAttachmentFile));

						if( File.Exists(sourceLocalOrgFilePath) == false
							|| FileTool.IsFileInUse(sourceLocalOrgFilePath))
						{
							this.sdctConversionFolderVO.SetVOWarningStatus();
							sourceXmlFile.AddValidationError(ValidationErrorType.ValidationWarning,
								string.Format( "Attachment ({0}) for the domain data {1} is missing.", sourceLocalOrgFilePath, sourceXmlFile.ConversionSourceFile));

						}
						else 
						{
							/**************************************************************************************
							 * Create a subfolder within the Attachment digital signature folder according 
							 * to the last level subfolder of the original file structure (defined in the protocol) 
							 * and copy the source file to that subfolder.
							 **************************************************************************************/
							string localRelatedXxFolder = string.Empty;
							AppConfigSetting configSetting = AppConfigSetting.GetInstance();
							string attachDigitalSignedRootDir = configSetting.AttachmentDigitalSignatureFolder;

							// Check to see if the sourceLocalOrgSubfolder already lies within attachDigitalSignedRootDir or not.
							if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(sourceLocalOrgSubFolder))
							{
								// A subfolder already inside the root is kept. Otherwise its
								// last-level name is placed under the root; for example, root
								// F:\Sig gives F:\Sig\Case7.
								if( IsPathInsideFolder( sourceLocalOrgSubFolder, attachDigitalSignedRootDir))
									localRelatedXxFolder = sourceLocalOrgSubFolder;
								else
									localRelatedXxFolder = FileTool.FilePath( attachDigitalSignedRootDir, 
																			  FileTool.GetLastLevelSubFolderName( sourceLocalOrgSubFolder));

								// If the chosen folder still does not resolve inside a non-empty
								// root, it is cleared so a new unique subfolder is used instead.
								if( !StringHelper.CheckNullEmptyString.IsNullEmptyString(attachDigitalSignedRootDir)
									&& !IsPathInsideFolder( localRelatedXxFolder, attachDigitalSignedRootDir))
									localRelatedXxFolder = string.Empty;
							}

							// Create unique local subfolder direct under attachDigitalSignedRootDir
							//
							if(StringHelper.CheckNullEmptyString.IsNullEmptyString(localRelatedXxFolder))
								localRelatedXxFolder = DirectoryTool.CreateUniqueSubfolder( attachDigitalSignedRootDir, string.Empty).FullName;
							
							// Create the localRelatedXxFolder folder and copy the source file into it
							//
							DirectoryTool.CreateDirectory(localRelatedXxFolder);
							string localCopyOfXxFile = FileTool.FilePath( localRelatedXxFolder, FileTool.ExtractFileNameFromPathFile(sourceAttachmentFile));
							// Overwrites any existing copy. The VO records the conversion-folder
							// path, not the copy.
							File.Copy(sourceLocalOrgFilePath, localCopyOfXxFile, true);

							// Add the attachment source file
							//
							sourceXmlFile.AddAttachmentFile(sourceLocalOrgFilePath);
						}
					}
				}				
			}
		}


																		
		/// <summary>
		/// Runs only for existing files whose extension is "xml", compared case-insensitively. It
		/// scans every AttachmentImage and AttachmentFileName element in the document. Load
		/// exceptions propagate to SourceXmlFileChecking, which records them as a fatal error.
		/// </summary>
		protected virtual void CheckDomainDataFileAttachmentList( SdctConversionSourceFileVO sourceXmlFile)
		{
			if(sourceXmlFile != null
				&& !StringHelper.CheckNullEmptyString.IsNullEmptyString( sourceXmlFile.ConversionSourceFile)
				&& File.Exists( sourceXmlFile.ConversionSourceFile)
				&& string.Compare( FileTool.ExtractFileExtensionName( sourceXmlFile.ConversionSourceFile), "xml", true) == 0)
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(sourceXmlFile.ConversionSourceFile);

				// Check to see if the AttachmentImage element exists or not.
				 XmlNodeList xl = xDoc.GetElementsByTagName("AttachmentImage");
				this.TraverseXmlAttachementNodeList(xl, sourceXmlFile);

				// Check to see if the AttachmentFileName element exists or not.
				xl = xDoc.GetElementsByTagName("AttachmentFileName");
				this.TraverseXmlAttachementNodeList(xl, sourceXmlFile);

				xDoc = null;
			}
		}

		/// <summary>
		/// Adds a warning when the signature is invalid. SourceFileIsDigitalSigned is true for any
		/// result other than NoDigitalSignatureTag, including an invalid signature. Load exceptions
		/// propagate to the caller.
		/// </summary>
		protected virtual void CheckDomainDataFileDigitalSignature( SdctConversionSourceFileVO sourceXmlFile)
		{
			if( sourceXmlFile != null
				&& !StringHelper.CheckNullEmptyString.IsNullEmptyString(sourceXmlFile.ConversionSourceFile)
				&& File.Exists(sourceXmlFile.ConversionSourceFile))
			{
				DigitalSignatureVerificationEnum verfiyEnumRet = DigitalSignatureVerificationEnum.NoDigitalSignatureTag;
				
				XmlDocument xDoc= new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load( sourceXmlFile.ConversionSourceFile);

				if( xDoc != null)
				{
					/*
					 * Verify the source document digital signature
					 */
					verfiyEnumRet = XmlSignatureHelper.VerifyXmlSignature(xDoc);

					if( verfiyEnumRet == DigitalSignatureVerificationEnum.InvalidDigitalSignature)
						sourceXmlFile.AddValidationError(ValidationErrorType.ValidationWarning,
															string.Format( "Invalid xml digital signature in the domain data file {0}.", sourceXmlFile.ConversionSourceFile));

					if( verfiyEnumRet != DigitalSignatureVerificationEnum.NoDigitalSignatureTag
						&& sourceXmlFile != null)
					{
						sourceXmlFile.SourceFileIsDigitalSigned = true;						
					}
					else 
						sourceXmlFile.SourceFileIsDigitalSigned = false;

					xDoc = null;
				}
			}
		}

		/// <summary>
		/// Uses the same lock-and-retry loop as ValidateDisseminationXml, but the work folder is
		/// always schemaFolder. An integrity failure adds errors to the source file VO and sets the
		/// folder warning status. Invalid XML adds warnings to the source file VO only. A missing
		/// file still takes the lock, then does nothing.
		/// </summary>
		protected virtual void CheckDomainDataIntegrity( SdctConversionSourceFileVO xmlSourceFile)
		{
			bool validateHandled = false;

			SyncLockObject lockObj = SyncLockObject.GetInstance();
			while(!validateHandled)
			{
				try
				{
					using( TimedLock timedLock = TimedLock.Lock(lockObj.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
					{
						validateHandled = true;

						if( xmlSourceFile != null
							&& !StringHelper.CheckNullEmptyString.IsNullEmptyString( xmlSourceFile.ConversionSourceFile)
							&& File.Exists( xmlSourceFile.ConversionSourceFile))
						{	
							// Construct IntegrityValidator object 
							//
							IntegrityValidator xmlIntegrityHandleValidator = new IntegrityValidator();
							xmlIntegrityHandleValidator.WorkFolder = schemaFolder;

							// conduct xml data validation
							//
							xmlIntegrityHandleValidator.ValidateXmlDocument(xmlSourceFile.ConversionSourceFile);

							// check to see if with error message or not.
							//
							if(xmlIntegrityHandleValidator.HasError || !xmlIntegrityHandleValidator.IsIntegrityValid)
							{
								this.sdctConversionFolderVO.SetVOWarningStatus();
								xmlSourceFile.AddValidationError(ValidationErrorType.ValidationError,
															string.Format("Invalid domain schema {0} integrity check for data file {1}", this.schemaFolder, xmlSourceFile.ConversionSourceFile));

								foreach(ValidationItem vitem in xmlIntegrityHandleValidator.ValidationItems)
									xmlSourceFile.AddValidationError(ValidationErrorType.ValidationError,
																	vitem.Message);

							}

							if(!xmlIntegrityHandleValidator.IsXmlValid)
							{
								xmlSourceFile.AddValidationError(ValidationErrorType.ValidationWarning,
																	string.Format("Xml data ({0}) validation is failed.", xmlSourceFile.ConversionSourceFile));

								foreach(ValidationItem vitem in xmlIntegrityHandleValidator.ValidationItems)
									xmlSourceFile.AddValidationError(ValidationErrorType.ValidationWarning,
																	vitem.Message);
							}

							xmlIntegrityHandleValidator = null;
						}			
					}
				}
				catch(LockTimeoutException lockTimeoutException)				
				{
					validateHandled = false;
					Thread.Sleep( TimeSpan.FromSeconds(WaitThreadSleepSecond));
				}
			}
		}

		/// <summary>
		/// Clears lockObj and marks the instance disposed. Exceptions are swallowed, and
		/// SuppressFinalize and Collect run on every call, including repeated ones.
		/// </summary>
		protected void Dispose( bool disposing)
		{
			try
			{
				if( !this.disposedValue)
				{
					if( this.lockObj != null)
						this.lockObj = null;

					if( disposing)
					{
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.disposedValue = true;							
				try
				{
					GC.SuppressFinalize(this);
					GC.Collect();
				}
				catch
				{
				}
			}
		}
		#endregion
	}
}
