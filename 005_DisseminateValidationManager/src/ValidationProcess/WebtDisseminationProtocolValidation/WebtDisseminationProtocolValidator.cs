/*
 * Validates one dissemination folder. StartValidation rebuilds dissemFolderVO from the configured
 * dissemination and schema folders and requires exactly one .dis protocol file. It then
 * schema-checks that file and reads its sender and projects, checks each listed domain data file
 * with its attachments and XML signature, and links .eml files to projects and domain files.
 * Findings are recorded as errors or warnings on dissemFolderVO, its DisseminationInfo or the
 * per-file value objects. Both schema checks take the shared SyncLockObject lock and retry after a
 * timeout, so IntegrityValidator runs one at a time. Callers read the results through
 * DisseminationFolderVO after StartValidation returns.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Threading;
using System.Collections;
using System.Reflection;
using MineNor.IntegrityValidation;
using DisseminateValidationManager.ValueObjects;
using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects;
using Evnevia.ComposerCommon;
using Common.ObjectHelper;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.DetermineValueHelper;
using Common.StringHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;

namespace DisseminateValidationManager.ValidationProcess.WebtDisseminationProtocolValidation
{
	/// <summary>
	/// Summary description for WebtDisseminationProtocolValidator.
	/// </summary>
	public class WebtDisseminationProtocolValidator : IDisposable, IValidator
	{
		#region "CONST declaration"

		/// <summary>
		/// Prefix passed together with DisseminateXmlNamespaceURI to
		/// DisseminationProtocolDataHelper when the sender and project data are read from the
		/// protocol document.
		/// </summary>
		private const string XmlNamespacePrefix = "nx1";
		/// <summary>
		/// Seconds that ValidateDisseminationXml and CheckDomainDataIntegrity wait for the shared
		/// SyncLockObject lock before a LockTimeoutException makes them sleep and try again.
		/// </summary>
		private const int LockObjectTimeOutSecond = 20;
		/// <summary>
		/// Seconds slept after a lock timeout. Together with the 20 second wait, each failed
		/// attempt costs about 25 seconds, and attempts repeat until the lock is taken.
		/// </summary>
		private const int WaitThreadSleepSecond = 5;

		#endregion

		#region "Variable declaration"

		private object lockObj = new object();
		/// <summary>
		/// Logger keyed to this class; StartValidation writes caught exceptions here before
		/// recording them as fatal errors, and EstablishEmlFilesInfo logs and swallows its own
		/// exceptions.
		/// </summary>
		private log4net.ILog iLog = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Set in the finally block of Dispose(bool), so a second Dispose call skips disposing the
		/// value object again.
		/// </summary>
		private bool disposedValue = false;
		/// <summary>
		/// Holds every result of a run. ReconstructDisseminationFolderVO disposes and replaces it
		/// at the start of each StartValidation, so a reference taken from DisseminationFolderVO
		/// before a rerun points to the disposed old object; Dispose leaves it null.
		/// </summary>
		private DisseminationFolderVO dissemFolderVO = new DisseminationFolderVO();
		/// <summary>
		/// Copied into dissemFolderVO on each run; CheckEVNEVIADataFiles and
		/// CheckEVNEVIADomainDataFileContent also read this field directly to build data file
		/// paths.
		/// </summary>
		private string disseminateFolder = string.Empty;
		/// <summary>
		/// Copied into dissemFolderVO.SchemaFolder and used as the IntegrityValidator WorkFolder by
		/// both schema checks.
		/// </summary>
		private string schemaFolder = string.Empty;

		#endregion

		#region "Public properties"

		/// <summary>
		/// Leaves both folders empty, so they must be set through the properties before
		/// StartValidation; otherwise the ArgumentNullException from CheckDisseminationFileCount is
		/// rethrown to the caller.
		/// </summary>
		public WebtDisseminationProtocolValidator() : base()
		{
		}

		/// <summary>
		/// The folder values are read only when StartValidation runs, so the properties can still
		/// change them after construction.
		/// </summary>
		public WebtDisseminationProtocolValidator(string disseminateFolder, string schemaFolder)
			: this()
		{
			this.disseminateFolder = disseminateFolder;
			this.schemaFolder = schemaFolder;
		}

		public string DisseminateFolder
		{
			set
			{
				this.disseminateFolder = value;
			}
			get
			{
				return this.disseminateFolder;
			}
		}

		public string SchemaFolder
		{
			set
			{
				this.schemaFolder = value;
			}
			get
			{
				return this.schemaFolder;
			}
		}

		/// <summary>
		/// Returns the object filled by the latest run, or null after Dispose.
		/// </summary>
		public DisseminationFolderVO DisseminationFolderVO
		{
			get
			{
				return this.dissemFolderVO;
			}
		}

		#endregion

		#region "IDisposable Interface methods"

		/// <summary>
		/// Releases the current result object through Dispose(bool); DisseminationFolderVO returns
		/// null afterwards.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
		}

		#endregion

		#region "IValidator Interface methods"
		/// <summary>
		/// Order matters. ReconstructDisseminationFolderVO must run first because every later step
		/// reads the folder paths from the new dissemFolderVO. CheckDisseminationFileCount supplies
		/// the DisseminateFileName that the load step needs. Each later stage runs only when the
		/// previous stage left no error on the object it checks.
		/// </summary>
		public void StartValidation()
		{
			try
			{
				//construct new dissemination folder value object
				this.ReconstructDisseminationFolderVO();

				//check the dissemination protocol file count
				//It will throw ArgumentNullException when disseminationFolder property is NullorEmpty
				this.CheckDisseminationFileCount();

				//start validating when no error has identified
				if (!this.dissemFolderVO.HasError())
				{
					#region "Check the dissemination xml file whether shared by other applications or not"

					// A protocol file still held open by another process is reported instead of
					// loaded, and all content checks are skipped for this run.
					if (FileTool.IsFileInUse(this.dissemFolderVO.DisseminationInfo.DisseminateFileName))
					{
						this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("{0} is being used by other application.", this.dissemFolderVO.DisseminationInfo.DisseminateFileName));
						// The folder file list is still gathered so the result shows what the
						// folder holds.
						this.GetDisseminationFolderFileList();
					}
					else
					{
						//Load dissemination protocol xml file
						this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument = this.dissemFolderVO.DisseminationInfo.LoadXmlData(this.dissemFolderVO.DisseminationInfo.DisseminateFileName);

						//validate the dissemination protocol data
						this.ValidateDisseminationXml();

						//continue validating when no error is found
						if (!this.dissemFolderVO.DisseminationInfo.HasError())
						{
							//get Sender VO from dissemination document
							this.dissemFolderVO.DisseminationInfo.Sender = DisseminationProtocolDataHelper.GetDisseminationSenderInfo(
								this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument, 
								XmlNamespacePrefix, 
								this.dissemFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);

							//get projectID and domainFiles and emailRelativePath from dissemination protocol xml data file
							this.dissemFolderVO.DisseminationInfo.ProjectList = DisseminationProtocolDataHelper.GetDisseminationProtocolProjectList(
								this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument, 
								XmlNamespacePrefix, 
								this.dissemFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);

							// DisseminationInfo had no error before the sender and project reads,
							// so an error here came from them; it is raised to a folder-level
							// error that callers see.
							if (this.dissemFolderVO.DisseminationInfo.HasError())
							{
								this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, "Error in getting the dissemination protocol value object.");
							}
							else
							{
								//validate sender information
								if (CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationInfo.Sender.PersonEmail))
									this.dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, "Sender information is invalid.");

								//continue validating when no error is found
								if (!this.dissemFolderVO.DisseminationInfo.HasError())
								{
									//Check data file whether exists or not
									this.CheckEVNEVIADataFiles();

									//stop validating when error is found
									if (this.dissemFolderVO.HasError())
									{
										//refresh dissemination folder file list
										this.GetDisseminationFolderFileList();
										// The file list is refreshed before this early return so
										// callers still see the folder content when data files or
										// attachments are missing.
										return;
									}

									//Check the array of domain files ValidationStatus
									//Integrity validation/xml validation/and check the integrity when this file is xml based
									this.CheckEVNEVIADomainDataFileContent();

									//Analyze the evnevia email content and to see if the related evnevia email content files are provided in the dissemination folder
									this.EstablishEmlFilesInfo();
								}
							}
						}
					}

					#endregion
				}//no error has identified (ReconstructDisseminationFolderVO/CheckDisseminationFileCount)

				//refresh dissemination folder file list
				this.GetDisseminationFolderFileList();
			}
			catch (Exception ex)
			{
				// With a folder path set, the exception is logged and recorded as
				// ValidationFatalError; without one it is rethrown. A path that is set but does
				// not exist reaches here from CheckDisseminationFileCount, and the refresh in this
				// handler then throws the same kind of ArgumentNullException out of
				// StartValidation.
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);

				if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder))
				{
					this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
					//refresh dissemination folder file list
					this.GetDisseminationFolderFileList();
				}
				else
					throw;//throw exception
			}
		}
		#endregion

		#region "helper methods "

		/// <summary>
		/// Returns false when either string is null or empty; otherwise it uses a case-sensitive,
		/// culture-sensitive IndexOf, so a search for P1 also matches content holding P10.
		/// </summary>
		private bool FileContentContainSearchValue(string searchContent, string searchString)
		{
			bool retValue = false;

			if (!CheckNullEmptyString.IsNullEmptyString(searchContent) &&
				!CheckNullEmptyString.IsNullEmptyString(searchString))
				retValue = searchContent.IndexOf(searchString) >= 0;

			return retValue;
		}

		/// <summary>
		/// Resolves both paths to full form and ends each with exactly one separator before the
		/// case-insensitive prefix test. So C:\Sig\A counts as under C:\Sig while C:\Signs does
		/// not, and a folder counts as under itself.
		/// </summary>
		private static bool IsUnderFolder(string folder, string baseFolder)
		{
			string sep = Path.DirectorySeparatorChar.ToString();
			string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + sep;
			string fullBase = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar) + sep;
			return fullFolder.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Analyze the evnevia email content and to see if the related evnevia email content files are provided in the dissemination folder
		/// </summary>
		private void EstablishEmlFilesInfo()
		{
			// Runs after the data file checks and only records links. Each .eml file in the folder
			// with non-empty text, read as UTF-8, is tied to each project whose ProjectID appears
			// in that text and to each domain data file whose file name appears in it. An
			// exception is logged and swallowed, so links made before it remain and
			// StartValidation carries on.
			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder))
				{
					if (Directory.Exists(this.dissemFolderVO.DisseminationFolder))
					{
						//get eml file in the disseminationFolder
						Stack fileEmlFiles = null;
						string strSearchRule = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, "*.eml");
						FileTool.SearchDirectoryForFiles(ref fileEmlFiles, strSearchRule, false);

						if (fileEmlFiles!=null && fileEmlFiles.Count>0)
						{
							foreach (string strFile in fileEmlFiles)
							{
								//strFile is full pathname file
								string strFileContent = FileTool.ReadTextFileContent(strFile, Encoding.UTF8);

								if (!CheckNullEmptyString.IsNullEmptyString(strFileContent))
								{
									if (this.dissemFolderVO.DisseminationInfo.ProjectList!=null &&
										this.dissemFolderVO.DisseminationInfo.ProjectList.Count > 0)
									{
										//projectVO
										foreach (ProjectInfoVO projVO in this.dissemFolderVO.DisseminationInfo.ProjectList)
										{
											if (projVO != null)
											{
												if (this.FileContentContainSearchValue(strFileContent, projVO.ProjectID))
													projVO.AddProjectRelatedEmlFileInfo(strFile, true);

												//DomainDataFileVO
												//DomainDataFile, Attachments
												if (projVO.HasDomainDataInfo)
												{
													foreach (DomainDataFileVO domainFileVO in projVO.DomainFiles)
													{
														if (domainFileVO != null && domainFileVO.DomainDataFile != null &&
															FileContentContainSearchValue(strFileContent, domainFileVO.DomainDataFile.FileName))
															domainFileVO.AddDomainDataFileRelatedEmlFileInfo(strFile, true);
													}//foreach
												}//projVO.HasDomainDataInfo
											}//projVO null checking
										}//foreach projectVO
									}//subProjectVO count
								}//strFileContent
							}
						}
					}//Directory.Exists
				}//disseminateFolder
			}//try
			catch (Exception pEx)
			{
				iLog.Error(string.Format("Exception occurs in the method {0}:{1}", MethodInfo.GetCurrentMethod().Name, pEx.Message), pEx);
			}
		}

		/// <summary>
		/// get dissemination protocol xml file, evnevia domain data file, emailcontent file, data attachemnt file ...etc
		/// </summary>
		private void GetDisseminationFolderFileList()
		{
			string strDissemFile = string.Empty;

			// Every file in the folder, whatever its extension, is added by bare file name. A null
			// search result is recorded as an empty-folder error, and an unset or missing folder
			// throws ArgumentNullException.
			if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder) &&
				Directory.Exists(this.dissemFolderVO.DisseminationFolder))
			{
				Stack fileNames = null;
				string strSearchRule = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, "*.*");
				FileTool.SearchDirectoryForFiles(ref fileNames, strSearchRule, false);

				if (fileNames==null)
				{
					this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError,
						string.Format("Folder {0} does not contain any files.", this.dissemFolderVO.DisseminationFolder));
				}
				else
				{
					//populate dissemination source folder file list 
					foreach (string fileName in fileNames)
					{
						this.dissemFolderVO.AddSourceFile(FileTool.ExtractFileNameFromPathFile(fileName));
					}
				}
			}
			else
				throw new ArgumentNullException("Dissemination folder is not specified.");
		}

		/// <summary>
		/// Disposes the previous result object and builds a fresh one in finally even if that
		/// Dispose throws, so no errors or file lists from an earlier run carry over.
		/// </summary>
		private void ReconstructDisseminationFolderVO()
		{
			try
			{
				if (this.dissemFolderVO != null)
				{
                    dissemFolderVO?.Dispose();
                    this.dissemFolderVO = null;
                }
			}
			catch{}
			finally
			{
				//construct new dissemination folder value object in any case
				this.dissemFolderVO = new DisseminationFolderVO();

				// The folder paths are copied from the fields here, so property changes take
				// effect from the next StartValidation.
				this.dissemFolderVO.SchemaFolder = this.schemaFolder;
				this.dissemFolderVO.DisseminationFolder = this.disseminateFolder;
			}
		}

		/// <summary>
		/// Check the array of domain files from the dissemination protocol file
		///  1) Check the file existence in the disseminate folder	
		///  2) Integrity validation/xml validation/and check the integrity when this file is xml based
		/// </summary>
		protected virtual void CheckEVNEVIADomainDataFileContent()
		{
			// Only files that exist, are not marked encrypted and have an xml extension get the
			// schema and integrity check. Attachments and signature are checked only when that
			// check left no error on the domain file. Exceptions from loading or copying are not
			// caught here and end in the fatal error handling of StartValidation.
			if (this.dissemFolderVO != null && this.dissemFolderVO.DisseminationInfo != null)
			{
				//projects
				if (this.dissemFolderVO.DisseminationInfo.ProjectList != null && this.dissemFolderVO.DisseminationInfo.ProjectList.Count > 0)
				{
					foreach (ProjectInfoVO projVO in this.dissemFolderVO.DisseminationInfo.ProjectList)
					{
						//domainFile
						if (projVO.DomainFiles != null && projVO.DomainFiles.Count > 0)
						{
							foreach (DomainDataFileVO domainFile in projVO.DomainFiles)
							{
								string strDomainFile = FileTool.FilePath(this.disseminateFolder, domainFile.DomainDataFile.FileName);

								// The extension test ignores case, so .XML files qualify too.
								if (File.Exists(strDomainFile) && !domainFile.DomainDataFile.IsEncrypted &&
									string.Compare(FileTool.ExtractFileExtensionName(strDomainFile), "xml", true) == 0)
								{
									this.CheckDomainDataIntegrity(this.dissemFolderVO, domainFile);

									if (!domainFile.HasError() &&
										string.Compare(FileTool.ExtractFileExtensionName(domainFile.DomainDataFile.FileName), "xml", true) == 0)
									{
										//no warning or error, process attacment list
										this.CheckDomainDataFileAttachmentList(this.dissemFolderVO, domainFile);
										this.CheckDomainDataFileDigitalSignature(this.dissemFolderVO, domainFile);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Loads the domain data file again and verifies its XML signature. Only
		/// InvalidDigitalSignature adds warnings, to the folder status and to both domain file
		/// objects. IsDigitalSigned becomes true for any result except NoDigitalSignatureTag, so a
		/// file with an invalid signature still counts as signed. A load failure throws to the
		/// caller.
		/// </summary>
		protected virtual void CheckDomainDataFileDigitalSignature(DisseminationFolderVO dfVO, DomainDataFileVO ddf)
		{
			if (dfVO != null && ddf != null)
			{
				DigitalSignatureVerificationEnum iRetValue = DigitalSignatureVerificationEnum.NoDigitalSignatureTag;
				string strDDF = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);
				XmlDocument xmlDocToVerify = new XmlDocument();
				xmlDocToVerify.Load(strDDF);

				if (xmlDocToVerify != null)
				{
					iRetValue = XmlSignatureHelper.VerifyXmlSignature(xmlDocToVerify);

					if (iRetValue == DigitalSignatureVerificationEnum.InvalidDigitalSignature)
					{
						dfVO.SetVOWarningStatus();
						ddf.AddValidationError(ValidationErrorType.ValidationWarning,
							string.Format("Invalid xml digital signature in the domain data file {0}.", strDDF));

						ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning,
							string.Format("Invalid xml digital signature in the domain data file {0}.", strDDF));
					}

					if (iRetValue!=DigitalSignatureVerificationEnum.NoDigitalSignatureTag && ddf!=null && ddf.DomainDataFile!=null)
						ddf.DomainDataFile.IsDigitalSigned = true;
					else 
						ddf.DomainDataFile.IsDigitalSigned = false;
				}

				xmlDocToVerify = null;
			}
		}

		/// <summary>
		/// The text of each node is taken as a path, but only its file name is used to find the
		/// attachment in the dissemination folder. A present attachment is copied, overwriting,
		/// into a folder under AttachmentDigitalSignatureFolder from the app settings.
		/// </summary>
		protected virtual void TraverseXmlAttachementNodeList(XmlNodeList xl, DisseminationFolderVO dfVO, DomainDataFileVO ddf)
		{
			if (xl != null && xl.Count>0 && dfVO!=null && ddf!=null)
			{
				string strDomainFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);
				
				foreach(XmlNode attNode in xl)
				{  
					string attFileNameWithPath = DetermineValueHelper.NullVal.IfNullStringVal(attNode.InnerText, string.Empty);
					//here the attFileNameWithPath is full path name
					string attFileDir = FileTool.ExtractDirNameFromPathFile(attFileNameWithPath);

					//only process the case when attFileNameWithPath is not null
					if (!CheckNullEmptyString.IsNullEmptyString(attFileNameWithPath))
					{
						string attSourceFile = FileTool.FilePath(dfVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(attFileNameWithPath));

						//if attachment is not exists or the attachment file is locked
						if (!File.Exists(attSourceFile) || FileTool.IsFileInUse(attSourceFile))
						{
							// A missing or locked attachment sets warning status on
							// DisseminationInfo, adds a warning to the domain file only, and
							// nothing is copied.
							dfVO.DisseminationInfo.SetVOWarningStatus();
							ddf.AddValidationError(ValidationErrorType.ValidationWarning,
								string.Format("Attachment ({0}) for the domain data {1} is missing.", attSourceFile, strDomainFile));
						}
						else
						{
							string evneviaDigitalSignatureImageRelativeFolder = string.Empty;

							//copy attachment file to default folder in the AppSetting.config[AttachmentDigitalSignatureFolder]
							//evneviaDigitalSignatureImageRelativeFolder
							AppConfigSetting appSetting = AppConfigSetting.GetInstance();

							// Choosing the target: if the directory of the path already lies under
							// the configured folder it is used as is, so C:\Sig\A\img.png with
							// C:\Sig gives C:\Sig\A. Otherwise the last folder name of the path is
							// placed under the configured folder. A path with no directory part
							// gets a new unique subfolder.
							string realWPISDSImageRelativeFolder = appSetting.AttachmentDigitalSignatureFolder;
							if (!CheckNullEmptyString.IsNullEmptyString(attFileDir))
							{
								if (IsUnderFolder(attFileDir, realWPISDSImageRelativeFolder))
									evneviaDigitalSignatureImageRelativeFolder = attFileDir;
								else
									evneviaDigitalSignatureImageRelativeFolder = FileTool.FilePath(realWPISDSImageRelativeFolder, FileTool.GetLastLevelSubFolderName(attFileDir));
							}

							//make sure the evneviaDigitalSignatureImageRelativeFolder is defined.
							if (CheckNullEmptyString.IsNullEmptyString(evneviaDigitalSignatureImageRelativeFolder))
								evneviaDigitalSignatureImageRelativeFolder = DirectoryTool.CreateUniqueSubfolder(realWPISDSImageRelativeFolder, string.Empty).FullName;

							//create the folder in case it is not exists
							DirectoryTool.CreateDirectory(evneviaDigitalSignatureImageRelativeFolder);

							//copy source attachment to the app setting folder
							string desImagePath = FileTool.FilePath(evneviaDigitalSignatureImageRelativeFolder, FileTool.ExtractFileNameFromPathFile(attFileNameWithPath));
							// The third argument true overwrites an existing file of the same
							// name; a copy failure propagates up to StartValidation.
							File.Copy(attSourceFile, desImagePath, true);
						}
					}//CheckNullEmptyString.IsNullEmptyString
				}//inner foreach
			}//if atts count
		}

		/// <summary>
		/// Check the xml data file listed in the domainfile element whether there are valid attachment file listed in this xml exisitng or not in the dissemination folder
		/// </summary>
		/// <param name="ddf">DomainDataFileVO</param>
		protected virtual void CheckDomainDataFileAttachmentList(DisseminationFolderVO dfVO, DomainDataFileVO ddf)
		{
			if (dfVO != null && ddf != null)
			{
				string strDomainFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);

				//it must be xml for <image...> <FileName...> tag
				if (File.Exists(strDomainFile) &&
					string.Compare(FileTool.ExtractFileExtensionName(strDomainFile), "xml", true) == 0)
				{
					//get image or fileName nodes
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(strDomainFile);	
	
					//get the list
					XmlNodeList xl = xmlDoc.GetElementsByTagName("AttachmentImage");
					// GetElementsByTagName matches elements by qualified name at any depth, so
					// every AttachmentImage element and then every AttachmentFileName element in
					// the document is handled.
					this.TraverseXmlAttachementNodeList(xl, dfVO, ddf);

					//get the list
					xl = xmlDoc.GetElementsByTagName("AttachmentFileName");
					this.TraverseXmlAttachementNodeList(xl, dfVO, ddf);

					xmlDoc = null;
				}
			}
		}

		/// <summary>
		/// Takes the shared SyncLockObject lock before running IntegrityValidator, and on
		/// LockTimeoutException sleeps and retries with no limit on attempts. isDoLoop is set true
		/// as soon as the lock is held, and exceptions inside the lock become warnings, so the loop
		/// ends after one validation.
		/// </summary>
		protected virtual void CheckDomainDataIntegrity(DisseminationFolderVO dfVO, DomainDataFileVO ddf)
		{
			bool isDoLoop = false;
			SyncLockObject locker = SyncLockObject.GetInstance();

			while (isDoLoop == false)
			{
				try
				{
					using(TimedLock lockObject = TimedLock.Lock(locker.LockObject, TimeSpan.FromSeconds(WebtDisseminationProtocolValidator.LockObjectTimeOutSecond)))
					{
						isDoLoop = true;

						if (dfVO != null && ddf != null)
						{
							try
							{
								string strEVNEVIADomainFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);

								IntegrityValidator iv = new IntegrityValidator();
								iv.WorkFolder = dfVO.SchemaFolder;
								iv.ValidateXmlDocument(strEVNEVIADomainFile);

								// WDD files are held to integrity: a failed integrity check on a
								// WDD file gives an error message even without HasError. Each
								// ValidationItem is recorded as an error when integrity failed or
								// the file is WDD, and as a warning otherwise. For a non-WDD file
								// with valid integrity and HasError set, all items become
								// warnings.
								if (iv.HasError || ((ddf.DomainDataFileType == DomainDataFileType.WDD) && (!iv.IsIntegrityValid)))
								{
									dfVO.SetVOWarningStatus();

									if (ddf.DomainDataFileType == DomainDataFileType.WDD && !iv.IsIntegrityValid)
									{
										ddf.AddValidationError(ValidationErrorType.ValidationError, string.Format("Invalid domain schema {0} integrity check for data file {1}", dfVO.SchemaFolder, strEVNEVIADomainFile));
										ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationError, string.Format("Invalid domain schema {0} integrity check for data file {1}", dfVO.SchemaFolder, strEVNEVIADomainFile));
									}

									foreach (ValidationItem vi in iv.ValidationItems)
									{
										ValidationErrorType iErrorType = ValidationErrorType.Nil;

										if (!iv.IsIntegrityValid)
											iErrorType = ValidationErrorType.ValidationError;
										else if (ddf.DomainDataFileType == DomainDataFileType.WDD)
											iErrorType = ValidationErrorType.ValidationError;
										else
											iErrorType = ValidationErrorType.ValidationWarning;

										ddf.AddValidationError(iErrorType, vi.Message);
										ddf.DomainDataFile.AddValidationError(iErrorType, vi.Message);
									}
								}

								//not valiad evnevia dataschema
								if (!iv.IsXmlValid)
								{
									// An XML validity failure is reported separately as warnings,
									// and the validator items are added again, so the same
									// messages can follow both blocks.
									dfVO.SetVOWarningStatus();
									ddf.AddValidationError(ValidationErrorType.ValidationWarning, string.Format("Xml data ({0}) validation is failed.", strEVNEVIADomainFile));
									ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, string.Format("Xml data ({0}) validation is failed.", strEVNEVIADomainFile));

									foreach (ValidationItem vi in iv.ValidationItems)
									{
										ddf.AddValidationError(ValidationErrorType.ValidationWarning, vi.Message);
										ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, vi.Message);
									}
								}

								iv = null;
							}
							catch (Exception pEx)
							{
								// A failure of the validation itself is stored as a warning on
								// both domain file objects instead of ending the run.
								ddf.AddValidationError(ValidationErrorType.ValidationWarning, pEx.Message);
								ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, pEx.Message);
							}
						}

					}//lockObject						
				}
				catch (LockTimeoutException)
				{
					isDoLoop = false;
					Thread.Sleep(TimeSpan.FromSeconds(WebtDisseminationProtocolValidator.WaitThreadSleepSecond));
				}
			}//isDoLoop			
		}

		/// <summary>
		/// check whether evnevia message data file is null or invalid 
		/// It assume that the evnevia message is invalid when any of it's data files are invalid
		/// </summary>
		protected virtual void CheckEVNEVIADataFiles()
		{
			// Existence check that runs before any content check. A null DomainDataFile or a
			// missing data file is an error on the domain file. Each protocol-listed attachment
			// that is missing or locked is an error on its FileInfoVO plus a warning on
			// dissemFolderVO. Each problem also sets warning status on the folder and on
			// DisseminationInfo, and StartValidation stops after this method when
			// dissemFolderVO.HasError() is true.
			if (this.dissemFolderVO != null && this.dissemFolderVO.DisseminationInfo != null)
			{
				//projects
				if (this.dissemFolderVO.DisseminationInfo.ProjectList != null && this.dissemFolderVO.DisseminationInfo.ProjectList.Count > 0)
				{
					foreach (ProjectInfoVO projVO in this.dissemFolderVO.DisseminationInfo.ProjectList)
					{
						//domainFile
						if (projVO.DomainFiles != null && projVO.DomainFiles.Count > 0)
						{
							foreach (DomainDataFileVO domainFile in projVO.DomainFiles)
							{
								if (domainFile.DomainDataFile==null)
								{
									this.dissemFolderVO.SetVOWarningStatus();
									this.dissemFolderVO.DisseminationInfo.SetVOWarningStatus();

									domainFile.AddValidationError(ValidationErrorType.ValidationError, "Domain data file is null reference.");
								}
								else
								{
									string strDomainFile = FileTool.FilePath(this.disseminateFolder, domainFile.DomainDataFile.FileName);

									if (!File.Exists(strDomainFile))
									{
										//invalid
										this.dissemFolderVO.SetVOWarningStatus();
										this.dissemFolderVO.DisseminationInfo.SetVOWarningStatus();
										domainFile.AddValidationError(ValidationErrorType.ValidationError, string.Format("Domain data file ({0}) not found .", strDomainFile));
										domainFile.DomainDataFile.AddValidationError(ValidationErrorType.ValidationError, string.Format("Domain data file ({0}) not found .", strDomainFile));
									}
									else
									{
										//check the attachments
										//to make sure the attachment image form the domainFile.Attachments (AttachmentImage or AttachmentFileName) is containd in the dissemination protocol file
										//invalid
										foreach (FileInfoVO vo in domainFile.Attachments)
										{
											if (vo != null && !CheckNullEmptyString.IsNullEmptyString(vo.FileName))
											{
												string strAttachmentFile = FileTool.FilePath(disseminateFolder, vo.FileName);

												if (!File.Exists(strAttachmentFile) || FileTool.IsFileInUse(strAttachmentFile))
												{
													this.dissemFolderVO.SetVOWarningStatus();
													this.dissemFolderVO.DisseminationInfo.SetVOWarningStatus();
													vo.AddValidationError(ValidationErrorType.ValidationError, string.Format("File {0} is not ready or does not exist.", vo.FileName));
													this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationWarning, string.Format("Invalid incoming EVNEVIA message in {0} folder.", this.dissemFolderVO.DisseminationFolder));
												}
											}
										}//foreach

									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// check how many dissemination protocol files present in the disseminate folder 
		/// </summary>
		protected virtual void CheckDisseminationFileCount()
		{
			// Requires exactly one *.dis file. No file or a null search result is an error, and
			// two or more files give an error that lists each name after \r\n\t. A single file's
			// full path becomes DisseminateFileName. An unset or missing folder throws
			// ArgumentNullException.
			if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder) &&
				Directory.Exists(this.dissemFolderVO.DisseminationFolder))
			{
				Stack fileNames = null;
				string strSearchRule = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, "*.dis");
				FileTool.SearchDirectoryForFiles(ref fileNames, strSearchRule, false);

				//handle null condition
				if (fileNames==null)
				{
					this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, 
						string.Format("Folder {0} does not contain any EVNEVIA dissemination protocol file.", this.dissemFolderVO.DisseminationFolder));
				}
				else
				{
					if (fileNames != null && fileNames.Count>1)
					{
						StringBuilder sb = new StringBuilder(255);

						//write the names of all dissemination protocol files found in the folder
						foreach (string fileName in fileNames)
						{
							sb.AppendFormat("\r\n\t{0}", FileTool.ExtractFileNameFromPathFile(fileName));
						}

						this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, 
							string.Format("Folder {0} contains more than one EVNEVIA dissemination protocol files.{1}", this.dissemFolderVO.DisseminationFolder, sb.ToString()));

						sb.Length = 0;
						sb = null;
					}
					else if (fileNames.Count>0)
					{
						// Pop returns the only entry; its full path is kept, and StartValidation
						// checks whether that path is in use and then loads it.
						this.dissemFolderVO.DisseminationInfo.DisseminateFileName = fileNames.Pop().ToString();
					}
					else
					{
						this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, 
							string.Format("Folder {0} does not contain any EVNEVIA dissemination protocol file.", this.dissemFolderVO.DisseminationFolder));
					}
				}
			}			
			else
				throw new ArgumentNullException("Dissemination folder is not specified !");
		}

		/// <summary>
		/// Uses the same lock and retry pattern as CheckDomainDataIntegrity, applied to the already
		/// loaded protocol XmlDocument. A failed integrity check or a validator error adds a
		/// folder-level error naming the protocol file. The validator items go to
		/// DisseminationInfo, which StartValidation checks before reading the sender and projects.
		/// Exceptions inside the lock become DisseminationInfo errors.
		/// </summary>
		protected virtual void ValidateDisseminationXml()
		{
			bool isDoLoop = false;
			SyncLockObject locker = SyncLockObject.GetInstance();

			while (isDoLoop==false)
			{
				try
				{
					using(TimedLock lockObject = TimedLock.Lock(locker.LockObject, TimeSpan.FromSeconds(WebtDisseminationProtocolValidator.LockObjectTimeOutSecond)))
					{
						try
						{
							isDoLoop = true;
							IntegrityValidator iv = new IntegrityValidator();
							iv.WorkFolder = this.dissemFolderVO.SchemaFolder;

							iv.ValidateXmlDocument(this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument);

							if (iv.HasError || !iv.IsIntegrityValid)
							{
								string maliciousXmlFileName = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(this.dissemFolderVO.DisseminationInfo.DisseminateFileName));
								this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, string.Format("Invalid dissemination protocol schema integrity handle {0}", maliciousXmlFileName));

								foreach (ValidationItem vi in iv.ValidationItems)
									this.dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, vi.Message);
							}

							if (!iv.IsXmlValid)
							{
								// An XML validity failure adds its own folder-level error, and the
								// same items can be added to DisseminationInfo a second time.
								this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, "Dissemination protocol xml data validation has problem");

								foreach (ValidationItem vi in iv.ValidationItems)
									this.dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, vi.Message);
							}

							iv = null;
						}
						catch (Exception pEx)
						{
							this.dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, pEx.Message);
						}
					}//lockObject
				}
				catch (LockTimeoutException)
				{
					isDoLoop = false;
					Thread.Sleep(TimeSpan.FromSeconds(WebtDisseminationProtocolValidator.WaitThreadSleepSecond));
				}	
			}
		}

		/// <summary>
		/// Disposes dissemFolderVO only on the first call with disposing true, and exceptions from
		/// that are swallowed. disposedValue is set in finally even if disposal throws, so later
		/// calls do nothing except repeat the GC calls.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (disposing)
					{
						if (this.dissemFolderVO != null)
						{
                            dissemFolderVO?.Dispose();
                            this.dissemFolderVO = null;
                        }
					}
				}
			}
			catch {}
			finally
			{
				this.disposedValue = true;

				try
				{
					if (disposing)
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
				}
				catch {}
			}
		}

		#endregion
	}
}
