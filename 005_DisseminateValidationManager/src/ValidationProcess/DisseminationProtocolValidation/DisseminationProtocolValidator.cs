/*
 * Validates one folder that should hold a single dissemination protocol (*.dis) file plus the
 * domain data files and attachments it lists, and records every finding as an error or warning on
 * a DisseminationFolderVO. StartValidation drives the run: it rebuilds the VO from the two folder
 * fields, requires exactly one .dis file, loads and schema-checks it, then reads the sender and
 * project list from it. It then checks that each listed data file and attachment exists and, for
 * unencrypted XML data files, runs integrity, attachment-copy and signature checks. Both schema
 * validations take the lock object from SyncLockObject through TimedLock and retry after a sleep
 * when the lock times out. Callers read the results through the DisseminationFolderVO property
 * once StartValidation returns.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Reflection;
using System.Xml.Schema;
using System.Collections;
using System.Threading;
using Evnevia.ValueObjects;
using Evnevia.ComposerCommon;
using Evnevia.AppSettingConfiguration;

using Common.FileHelper;
using Common.StringHelper;
using Common.ObjectHelper;
using Common.DirectoryHelper;
using Common.DetermineValueHelper;

using log4net;
using Common.LoggerHelper;
using Common.ExceptionHelper;

using MineNor.IntegrityValidation;

using DisseminateValidationManager.ValueObjects;

namespace DisseminateValidationManager.ValidationProcess.DisseminationProtocolValidation
{
	/// <summary>
	/// Each StartValidation call replaces the result VO, so one instance can validate the same or a
	/// changed folder repeatedly; the protected virtual checks can be overridden to change
	/// individual steps.
	/// </summary>
	public class DisseminationProtocolValidator : IDisposable, IValidator		
	{
		#region Constants	
		/// <summary>
		/// Passed with the .dis document's namespace URI to the helper that reads the sender and
		/// project list, binding this prefix to that namespace for those reads.
		/// </summary>
		private const string XmlNamespacePrefix = "nx1";
		/// <summary>
		/// Seconds each attempt waits for the shared lock before TimedLock throws
		/// LockTimeoutException.
		/// </summary>
		private const int LockObjectTimeOutSecond = 20;
		/// <summary>
		/// Seconds slept after a lock timeout; with the 20 s wait, a blocked validation retries
		/// roughly every 25 s.
		/// </summary>
		private const int WaitThreadSleepSecond = 5; 		
		#endregion		
		
		#region Field
		private object lockObj = new object();
		/// <summary>
		/// Used only in StartValidation's catch block to log the traced exception message.
		/// </summary>
		private readonly ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);		
		#endregion

		#region Private Field
		/// <summary>
		/// Set to true in Dispose's finally block, so a second Dispose does not touch the VO again.
		/// </summary>
		private bool disposedValue = false;
		/// <summary>
		/// Holds all results of the latest run; replaced at the start of each StartValidation and
		/// set to null by Dispose.
		/// </summary>
		private DisseminationFolderVO dissemFolderVO = new DisseminationFolderVO();
		/// <summary>
		/// Copied into the VO when StartValidation rebuilds it, and also read directly when
		/// building data file and attachment paths in CheckEVNEVIADataFiles and
		/// CheckEVNEVIADomainDataFileContent.
		/// </summary>
		private String disseminateFolder = String.Empty;
		private String schemaFolder = String.Empty;
		#endregion

		#region Constructor
		/// <summary>
		/// Leaves both folders empty; DisseminateFolder must be set before StartValidation,
		/// otherwise CheckDisseminationFileCount throws ArgumentNullException and StartValidation
		/// rethrows it because the VO folder is empty.
		/// </summary>
		public DisseminationProtocolValidator()
		{
		}

		public DisseminationProtocolValidator(string disseminateFolder, string schemaFolder)
			: this()
		{
			this.disseminateFolder = disseminateFolder;
			this.schemaFolder = schemaFolder;
		}
		#endregion

		#region Properties
		/// <summary>
		/// A new value is picked up by the next StartValidation when it rebuilds the VO.
		/// </summary>
		public String DisseminateFolder
		{
			get{ return disseminateFolder;}
			set{ disseminateFolder = value;}
		}

		/// <summary>
		/// Given to the rebuilt VO and used as the work folder of every IntegrityValidator this
		/// class creates.
		/// </summary>
		public String SchemaFolder
		{
			get{ return schemaFolder;}
			set{ schemaFolder = value;}
		}

		/// <summary>
		/// Results of the most recent StartValidation, or an empty VO before the first run; returns
		/// null after Dispose.
		/// </summary>
		public DisseminationFolderVO DisseminationFolderVO
		{
			get { return dissemFolderVO; }			
		}	
		#endregion

		#region IDisposable
		/// <summary>
		/// Disposes the result VO; afterwards the DisseminationFolderVO property returns null.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Entry point: runs the checks in a fixed order and returns normally with the findings
		/// stored on the VO, except in the cases where its catch block rethrows or throws again.
		/// </summary>
		public void StartValidation()
		{
            try
            {
                // Must come first: every later step writes into this fresh VO, so findings from an
                // earlier run never mix with the current one.
                ReconstructDisseminationFolderVO();

                // Sets DisseminateFileName only when exactly one .dis file exists; any other count
                // adds a folder error, and the HasError test below then skips all content checks.
                CheckDisseminationFileCount();

                if (!dissemFolderVO.HasError())
                {
                    // A .dis file locked by another process is reported and only the folder's file
                    // list is gathered.
                    if (FileTool.IsFileInUse(dissemFolderVO.DisseminationInfo.DisseminateFileName))
                    {
                        this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("{0} is being used by other application.", dissemFolderVO.DisseminationInfo.DisseminateFileName));
                        GetDisseminationFolderFileList();
                    }
                    else
                    {
                        // The loaded document is the one ValidateDisseminationXml validates and
                        // the data helpers read below.
                        this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument = this.dissemFolderVO.DisseminationInfo.LoadXmlData(this.dissemFolderVO.DisseminationInfo.DisseminateFileName);

                        // Records each validation item message and any exception message on
                        // DisseminationInfo, which is what the next check reads.
                        ValidateDisseminationXml();

                        if (!dissemFolderVO.DisseminationInfo.HasError())
                        {
                            // Both helpers read the in-memory .dis document, so the sender and
                            // project list reflect the loaded document, not a re-read of the file.
                            this.dissemFolderVO.DisseminationInfo.Sender = DisseminationProtocolDataHelper.GetDisseminationSenderInfo(this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument, XmlNamespacePrefix, this.dissemFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);
                            this.dissemFolderVO.DisseminationInfo.ProjectList = DisseminationProtocolDataHelper.GetDisseminationProtocolProjectList(this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument, XmlNamespacePrefix, this.dissemFolderVO.DisseminationInfo.DisseminateXmlNamespaceURI);

                            // An error recorded on DisseminationInfo at this point is summarised
                            // once on the folder VO and all file checks are skipped.
                            if (dissemFolderVO.DisseminationInfo.HasError())
                            {
                                this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, "Error in getting the dissemination protocol value object.");
                            }
                            else
                            {
                                // A sender with no email address makes DisseminationInfo invalid,
                                // which skips the data file checks below.
                                if (CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationInfo.Sender.PersonEmail))
                                {
                                    this.dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, "Sender information is invalid.");
                                }

                                if (!dissemFolderVO.DisseminationInfo.HasError())
                                {
                                    // Existence checks run before content checks so missing data
                                    // files and attachments are recorded without parsing them.
                                    CheckEVNEVIADataFiles();

                                    // Returning here also skips the final file list gathering, so
                                    // the VO's source file list stays empty on this path.
                                    if (dissemFolderVO.HasError())
                                    {
                                        return;
                                    }

                                    // Parses and validates only the unencrypted XML data files
                                    // that exist.
                                    CheckEVNEVIADomainDataFileContent();   
                                }
                            }
                        }
                    }
                }
              
                // Gathers the names of all files in the folder into the VO, also on the paths
                // where the .dis checks failed.
                GetDisseminationFolderFileList();
            }
            catch (Exception aEx)
            {
                // Any exception from the steps above, including XML load failures in the data file
                // checks, is logged here.
                String exceptionMessage = ExceptionMessageHelper.PrepareTracingExceptionMessage(aEx);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMessage, MethodBase.GetCurrentMethod().Name);

                // With a folder path set, the exception becomes a fatal VO error and the caller
                // gets results instead; if that directory does not exist,
                // GetDisseminationFolderFileList throws again from this block and that exception
                // leaves the method.
                if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder))
                {
                    dissemFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(aEx));
                    
                    GetDisseminationFolderFileList();
                }
                else
                {
                    throw;
                }
            }
		}
		#endregion

        #region Private Method
        /// <summary>
        /// Records the name, without its path, of every file the helper finds in the dissemination
        /// folder; throws ArgumentNullException when the folder path is empty or the directory does
        /// not exist.
        /// </summary>
        private void GetDisseminationFolderFileList()
        {
            if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder) && Directory.Exists(this.dissemFolderVO.DisseminationFolder))
            {
                Stack fileStack = null;

                // The *.* pattern lists every file, not just the .dis file.
                String searchCriteria = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, "*.*");

                FileTool.SearchDirectoryForFiles(ref fileStack, searchCriteria, false);
                // The helper leaves the stack null when it finds no file, which is reported as an
                // empty folder.
                if (fileStack == null)
                {
                    this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("Folder {0} does not contain any files.", this.dissemFolderVO.DisseminationFolder));
                }
                else
                {
                    //Save each of the sourcefile found into the dissemination folder vo
                    foreach (Object file in fileStack)
                    {
                        dissemFolderVO.AddSourceFile(FileTool.ExtractFileNameFromPathFile(file.ToString()));
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("Dissemination folder is not specified.");
            }
        }

        /// <summary>
        /// Swaps in a new VO carrying the current folder fields; an exception from disposing the
        /// old VO is ignored.
        /// </summary>
        private void ReconstructDisseminationFolderVO()
        {
            try
            {
                if (this.dissemFolderVO != null)
                {
                    this.dissemFolderVO.Dispose();
                    this.dissemFolderVO = null;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs in finally, so a VO always exists after this method even when disposing the
                // old one throws.
                this.dissemFolderVO = new DisseminationFolderVO();
                this.dissemFolderVO.SchemaFolder = this.schemaFolder;
                this.dissemFolderVO.DisseminationFolder = this.disseminateFolder;
            }
        }

        /// <summary>
        /// Enhanced domain data file validation, data file integrity check,
        /// attachment file validation, check xml digital signature embedded 
        /// in domaindata xml(for no encrypted data file/xml file).
        /// </summary>
        protected virtual void CheckEVNEVIADomainDataFileContent()
        {
            // Missing VO, info or project list means there is nothing to check, so it returns
            // without recording anything.
            if (this.dissemFolderVO == null || this.dissemFolderVO.DisseminationInfo == null)
            {
                return;
            }

            if (this.dissemFolderVO.DisseminationInfo.ProjectList == null || this.dissemFolderVO.DisseminationInfo.ProjectList.Count < 1)
            {
                return;
            }

            foreach (ProjectInfoVO pVO in this.dissemFolderVO.DisseminationInfo.ProjectList)
            {
                if (pVO.DomainFiles == null || pVO.DomainFiles.Count < 1)
                {
                    continue;
                }

                
                foreach (DomainDataFileVO ddf in pVO.DomainFiles)
                {
                    // Paths are built from the disseminateFolder field, which matches the VO's
                    // folder because the VO was built from that field at the start of the run.
                    String ddFile = FileTool.FilePath(this.disseminateFolder, ddf.DomainDataFile.FileName);

                    // Missing data files were already reported on their file VO by
                    // CheckEVNEVIADataFiles, so they are skipped here without a second message.
                    if (!File.Exists(ddFile))
                    {
                        continue;
                    }

                    // Only unencrypted files with an xml extension can be parsed; the comparison
                    // ignores case, so "data.XML" is checked and "data.zip" is skipped.
                    if(ddf.DomainDataFile.IsEncrypted 
                        || String.Compare(FileTool.ExtractFileExtensionName(ddFile), "xml", true) != 0)
                    {
                        continue;
                    }
                    #region Validate content in data file and integrity
                    // May block on the shared lock until no other integrity or protocol validation
                    // holds it.
                    CheckDomainDataIntegrity(dissemFolderVO, ddf);
                    #endregion

                    // Once the integrity check has recorded an error on this data file, its
                    // attachments and signature are not examined.
                    if((ddf.HasError()) || (String.Compare(FileTool.ExtractFileExtensionName(ddf.DomainDataFile.FileName), "xml", true) !=0 ))
                    {
                        continue;
                    }

                    #region attachment file validation
                    // Copies every attachment named in the file into the attachment folder from
                    // the application settings, or reports it missing.
                    CheckDomainDataFileAttachmentList(dissemFolderVO, ddf);
                    #endregion

                    #region xml digital signature validation
                    // Reloads the file and records whether it carries a signature and whether that
                    // signature verifies.
                    CheckDomainDataFileDigitalSignature(dissemFolderVO, ddf);
                    #endregion
                }
                
            }
        }

        /// <summary>
        /// check xml digital signature in xml data file
        /// </summary>
        /// <param name="dfVO"></param>
        /// <param name="ddf"></param>
        protected virtual void CheckDomainDataFileDigitalSignature(DisseminationFolderVO dfVO, DomainDataFileVO ddf)
        {
            // Null arguments return without loading anything.
            if (dfVO == null || ddf == null)
            {
                return;
            }

            DigitalSignatureVerificationEnum dsve = DigitalSignatureVerificationEnum.NoDigitalSignatureTag;
            // The path comes from the VO's folder, the same folder
            // CheckEVNEVIADomainDataFileContent used to confirm the file exists.
            String ddFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);
            XmlDocument xd = new XmlDocument();

            // A malformed file throws here; no catch exists on this path, so StartValidation turns
            // it into a fatal VO error.
            xd.Load(ddFile);
			
            if (xd != null)
            {
                // Only two results are acted on below: InvalidDigitalSignature and
                // NoDigitalSignatureTag.
                dsve = XmlSignatureHelper.VerifyXmlSignature(xd);

                // A failed signature is only a warning: it marks DisseminationInfo with warning
                // status and is recorded on both the file VO and its DomainDataFile.
                if (dsve == DigitalSignatureVerificationEnum.InvalidDigitalSignature)
                {
                    dfVO.DisseminationInfo.SetVOWarningStatus();
                    
                    ddf.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Invalid xml digital signature in the domain data file {0}.", ddFile));
                    ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Invalid xml digital signature in the domain data file {0}.", ddFile));
                }
                //if the xml has a digital signature
                if ((dsve != DigitalSignatureVerificationEnum.NoDigitalSignatureTag) && (ddf != null) && (ddf.DomainDataFile != null))
                {
                    ddf.DomainDataFile.IsDigitalSigned = true;
                }
                else
                {
                    ddf.DomainDataFile.IsDigitalSigned = false;
                }
                
            }
            xd = null;
            
        }

        /// <summary>
        /// Enhanced attachment file validation. This function traverses 
        /// the xml node list to find the attachment file of the current 
        /// domain xml data file and checks the attachment file if needed.
        /// 
        /// Each available attachment file is copied into a sub folder of the
        /// attachment folder defined in the application settings.
        /// </summary>
        /// <param name="xl"></param>
        /// <param name="dfVO"></param>
        /// <param name="ddf"></param>
        protected virtual void TraverseXmlAttachementNodeList(XmlNodeList xl, DisseminationFolderVO dfVO, DomainDataFileVO ddf)
        {
            // Null or empty node lists and null VOs return at once, so an absent element type
            // costs nothing.
            if (xl == null || xl.Count < 1 || dfVO == null || ddf == null)
            {
                return;
            }

            String ddFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);

            foreach (XmlNode xn in xl)
            {
                // A node with null inner text becomes an empty string and is skipped by the check
                // below.
                string value = Common.DetermineValueHelper.NullVal.IfNullStringVal(xn.InnerText, string.Empty);
                string originalParentDirectory = Common.FileHelper.FileTool.ExtractDirNameFromPathFile(value);


                // Nodes with empty text are not attachments and produce no message.
                if (CheckNullEmptyString.IsNullEmptyString(value))
                {
                    continue;
                }

                #region check attachment file and report error if attachment file not exist 
                // Only the file-name part of the node text is used, so "sub\a.pdf" is looked for
                // as a.pdf directly inside the dissemination folder.
                String attachFile = FileTool.FilePath(dfVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(value));

                // A missing or locked attachment is a warning on the data file and marks
                // DisseminationInfo with warning status; nothing is copied for it.
                if (!File.Exists(attachFile) || FileTool.IsFileInUse(attachFile))
                {
                    dfVO.DisseminationInfo.SetVOWarningStatus();
                    
					ddf.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Attachment ({0}) for the domain data {1} is missing.", attachFile, ddFile));
                   
                    continue;
                }
                #endregion

                #region Copy the attachment file into a sub folder of the permitted attachment folder

                string destinationParentDirectory = string.Empty;
                // The destination root comes from AttachmentDigitalSignatureFolder in the
                // application settings.
                AppConfigSetting appSetting = AppConfigSetting.GetInstance();
                string permittedFolder = appSetting.AttachmentDigitalSignatureFolder;

                // When the node text has no directory part, destinationParentDirectory stays empty
                // and a unique subfolder is created below.
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(originalParentDirectory))
                {
                    // A trailing separator is forced on both sides so a sibling such as
                    // "D:\perm2\" does not pass as inside the root "D:\perm\"; GetFullPath also
                    // resolves relative paths and ".." segments first.
                    string permittedRoot = Path.GetFullPath(permittedFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    // The original directory is reused only when it lies inside the permitted
                    // root, compared case-insensitively.
                    if ((Path.GetFullPath(originalParentDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar).StartsWith(permittedRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        destinationParentDirectory = originalParentDirectory;
                    }
                    else
                    {
                        // Any other directory is replaced by the permitted folder joined with the
                        // name GetLastLevelSubFolderName returns for that directory.
                        destinationParentDirectory = Common.FileHelper.FileTool.FilePath(permittedFolder, Common.FileHelper.FileTool.GetLastLevelSubFolderName(originalParentDirectory));
                    }
                }

                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(destinationParentDirectory))
                {
                    // A fresh unique subfolder under the permitted folder keeps attachments
                    // without a directory in the node text apart.
                    destinationParentDirectory = Common.DirectoryHelper.DirectoryTool.CreateUniqueSubfolder(permittedFolder, String.Empty).FullName;
                }

                // Creates the destination before copying, since File.Copy does not create missing
                // directories.
                Common.DirectoryHelper.DirectoryTool.CreateDirectory(destinationParentDirectory);

                // The copy below overwrites an existing file of that name, so validating the same
                // folder again replaces earlier copies instead of throwing.
                string destinationFile = Common.FileHelper.FileTool.FilePath(destinationParentDirectory, Common.FileHelper.FileTool.ExtractFileNameFromPathFile(value));

                //Copy the attachment file into the permitted
                //attachement folder for further check
                File.Copy(attachFile, destinationFile, true);

                #endregion
            }
        }

        /// <summary>
        /// Loads the data file a second time and checks attachments named in both kinds of
        /// attachment element.
        /// </summary>
        protected virtual void CheckDomainDataFileAttachmentList(DisseminationFolderVO dfVO, DomainDataFileVO ddf)
        {
            if (dfVO == null || ddf == null)
            {
                return;
            }

            String ddFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);

            // Only existing files with an xml extension are parsed; others return without a
            // message.
            if (!File.Exists(ddFile)  
                || String.Compare(FileTool.ExtractFileExtensionName(ddFile), "xml", true) != 0)
            {
                return;
            }

            XmlDocument xd = new XmlDocument();
            xd.Load(ddFile);

            // GetElementsByTagName matches by qualified element name anywhere in the document, at
            // any depth.
            XmlNodeList xl = xd.GetElementsByTagName("AttachmentImage");
            #region Check AttachmentImage node in domain data file
            TraverseXmlAttachementNodeList(xl, dfVO, ddf);
            #endregion

            // Both node lists go through the same traversal, so a file named in either element
            // kind is checked and copied.
            xl = xd.GetElementsByTagName("AttachmentFileName");
            #region Check AttachmentFileName node in domain data file
            TraverseXmlAttachementNodeList(xl, dfVO, ddf);
            #endregion
            xd = null;
        }

        /// <summary>
        /// enhanced domaindata integrity check
        /// </summary>
        /// <param name="dfVO"></param>
        /// <param name="ddf"></param>
        protected virtual void CheckDomainDataIntegrity(DisseminationFolderVO dfVO,DomainDataFileVO ddf)
        {
            #region thread lock
            // The loop repeats until the lock is taken, so this method waits as long as another
            // holder keeps the lock.
            bool isLockSuccess = false;
            // Every instance locks the object returned here, so integrity validations share one
            // lock.
            SyncLockObject syncLock = SyncLockObject.GetInstance();
            while (!isLockSuccess)
            {
                try
                {
                    // TimedLock waits up to 20 s and throws LockTimeoutException on timeout, which
                    // the outer catch turns into a sleep and retry.
                    using (TimedLock lck = TimedLock.Lock(syncLock.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
                    {

                        // Set as soon as the lock is held, so the loop ends after this pass
                        // whatever the inner checks record.
                        isLockSuccess = true;

                        #region data file integrity check
                        if (dfVO != null && ddf != null)
                        {
                            try
                            {
                                String ddFile = FileTool.FilePath(dfVO.DisseminationFolder, ddf.DomainDataFile.FileName);

                                // A new validator per file, with the schema folder as its work
                                // folder, so no results carry over between files.
                                IntegrityValidator validation = new IntegrityValidator();

                                validation.WorkFolder = dfVO.SchemaFolder;

                                // Validates the file on disk by path, unlike
                                // ValidateDisseminationXml, which validates the loaded document.
                                validation.ValidateXmlDocument(ddFile);


                                // && binds tighter than ||, so this reads HasError or (WDD and
                                // integrity invalid); a non-WDD file with failed integrity but no
                                // HasError skips this block.
                                if (validation.HasError || ddf.DomainDataFileType == DomainDataFileType.WDD && !validation.IsIntegrityValid)
                                {
                                    // Marks the folder VO with warning status before the
                                    // individual messages are added.
                                    dfVO.SetVOWarningStatus();

                                    if (ddf.DomainDataFileType == DomainDataFileType.WDD && !validation.IsIntegrityValid)
                                    {
                                        ddf.AddValidationError(ValidationErrorType.ValidationError, String.Format("Invalid domain schema {0} integrity check for data file {1}", dfVO.SchemaFolder, ddFile));
                                        ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationError, String.Format("Invalid domain schema {0} integrity check for data file {1}", dfVO.SchemaFolder, ddFile));
                                    }
                                    // Each validator item is copied to both the file VO and its
                                    // DomainDataFile with the severity chosen below.
                                    foreach (ValidationItem vi in validation.ValidationItems)
                                    {
                                        ValidationErrorType vet = ValidationErrorType.Nil;
                                        // Failed integrity makes every item an error; with
                                        // integrity valid, WDD items are still errors and other
                                        // types only warnings.
                                        if (!validation.IsIntegrityValid)
                                        {
                                            vet = ValidationErrorType.ValidationError;
                                        }
                                        else
                                        {
                                            if (ddf.DomainDataFileType == DomainDataFileType.WDD)
                                            {
                                                vet = ValidationErrorType.ValidationError;
                                            }
                                            else
                                            {
                                                vet = ValidationErrorType.ValidationWarning;
                                            }
                                        }

                                        ddf.AddValidationError(vet, vi.Message);
                                        ddf.DomainDataFile.AddValidationError(vet, vi.Message);
                                    }
                                }

                                // Invalid XML is reported as a warning, and the item messages are
                                // copied again, so they can appear twice when both blocks run.
                                if (!validation.IsXmlValid)
                                {
                                    dfVO.SetVOWarningStatus();

                                    ddf.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Xml data ({0}) validation is failed.", ddFile));
                                    ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Xml data ({0}) validation is failed.", ddFile));

                                    foreach (ValidationItem vi in validation.ValidationItems)
                                    {
                                        ddf.AddValidationError(ValidationErrorType.ValidationWarning, vi.Message);
                                        ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, vi.Message);
                                    }
                                }
                                validation = null;
                            }
                            catch (Exception chkDmEx)
                            {
                                //Report error and conitnue the dissemination check
                                ddf.AddValidationError(ValidationErrorType.ValidationWarning, chkDmEx.Message);
                                // An exception from validation is downgraded to a warning on this
                                // file so the remaining files are still checked.
                                ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationWarning, chkDmEx.Message);
                            }
                            #endregion
                        }
                    }
                }
                catch (LockTimeoutException ltle)
                {
                    // Only lock timeouts are retried; any other exception leaves the loop and the
                    // method.
                    isLockSuccess = false;

                    Thread.Sleep(TimeSpan.FromSeconds(WaitThreadSleepSecond));//sleep several seconds and try again
                }
            }
            #endregion
        }

        /// <summary>
        /// check the existance of the domain data files
        /// and of their attachment files
        /// </summary>
        protected virtual void CheckEVNEVIADataFiles()
        {
            // Nothing to check without a VO, info or project list; these cases return silently.
            if (this.dissemFolderVO == null || this.dissemFolderVO.DisseminationInfo == null)
            {
                return;
            }

            if (this.dissemFolderVO.DisseminationInfo.ProjectList == null || this.dissemFolderVO.DisseminationInfo.ProjectList.Count < 1)
            {
                return;
            }

            foreach (ProjectInfoVO pVO in this.dissemFolderVO.DisseminationInfo.ProjectList)
            {
                if (pVO.DomainFiles == null || pVO.DomainFiles.Count < 1)
                { 
                    continue; 
                }

                foreach (DomainDataFileVO ddf in pVO.DomainFiles)
                {
                    // A null file entry is an error on that entry and marks both VOs with warning
                    // status, and the remaining entries are still checked.
                    if (ddf.DomainDataFile == null)
                    {
                        dissemFolderVO.SetVOWarningStatus();
                        dissemFolderVO.DisseminationInfo.SetVOWarningStatus();

                        ddf.AddValidationError(ValidationErrorType.ValidationError, "Domain data file is null reference.");
                        continue;
                    }

                    // File names are joined to the dissemination folder, so data files are
                    // expected directly inside it.
                    String ddFile = FileTool.FilePath(disseminateFolder, ddf.DomainDataFile.FileName);

                    #region Make sure the current domain datafile has related file exist
                    // A missing data file is recorded as an error on both the entry and its file
                    // object, and its attachments are not checked.
                    if (!File.Exists(ddFile))
                    {

                        dissemFolderVO.SetVOWarningStatus();
                        dissemFolderVO.DisseminationInfo.SetVOWarningStatus();

                        ddf.AddValidationError(ValidationErrorType.ValidationError, String.Format("Domain data file ({0}) not found .", ddFile));
                        ddf.DomainDataFile.AddValidationError(ValidationErrorType.ValidationError, String.Format("Domain data file ({0}) not found .", ddFile));
                        continue;
                    }
                    #endregion


                    #region test if the attachment file is available
                    #region test if the attachment file is available

                    // Attachments listed in the protocol are checked here; attachments named
                    // inside the data file are checked later by TraverseXmlAttachementNodeList.
                    foreach (FileInfoVO fileVO in ddf.Attachments)
                    {
                        // Null entries and entries with empty names are skipped without a message.
                        if (fileVO == null || CheckNullEmptyString.IsNullEmptyString(fileVO.FileName))
                        {
                            continue;
                        }

                        String attachmentFile = FileTool.FilePath(disseminateFolder, fileVO.FileName);

                        // A missing or locked attachment is an error on its file VO.
                        if (!File.Exists(attachmentFile) || FileTool.IsFileInUse(attachmentFile))
                        {
                            dissemFolderVO.SetVOWarningStatus();
                            dissemFolderVO.DisseminationInfo.SetVOWarningStatus();

                            fileVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("File {0} is not ready or does not exist.", fileVO.FileName));
                            // The folder VO receives one warning per unavailable attachment, so
                            // three missing attachments add three identical warnings.
                            dissemFolderVO.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("Invalid incoming EVNEVIA message in {0} folder.", dissemFolderVO.DisseminationFolder));
                            continue;
                        }
                    }
                    #endregion
                    #endregion
                }

                
            }
        }

        /// <summary>
        /// Default checking of the dissemination file number. In this case,
        /// there should only be one *.dis file in the dissemination folder.
        /// If invalid or more number of *.dis files are found, this process
        /// will consider it is an invalid EVNEVIA dissemination operation.
        /// 
        /// Override this function if the default context does not satisfy 
        /// the business operation
        /// </summary>
        protected virtual void CheckDisseminationFileCount()
        {
            // An empty or nonexistent folder throws ArgumentNullException instead of recording an
            // error.
            if (!CheckNullEmptyString.IsNullEmptyString(this.dissemFolderVO.DisseminationFolder) && Directory.Exists(this.dissemFolderVO.DisseminationFolder))
            {
                Stack fileStack = null;

                // Only files with the .dis extension count as protocol files.
                String searchCriteria = FileTool.FilePath(this.dissemFolderVO.DisseminationFolder, "*.dis");

                FileTool.SearchDirectoryForFiles(ref fileStack, searchCriteria, false);

                // The search helper leaves the stack null when nothing matches.
                if (fileStack == null)
                {
                    this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("Folder {0} does not contain any EVNEVIA dissemination protocol file.", this.dissemFolderVO.DisseminationFolder));
                }
                else if (fileStack != null && fileStack.Count > 1)
                {
                    StringBuilder errorFileList = new StringBuilder(255);
                    foreach (Object file in fileStack)
                    {
                        errorFileList.AppendFormat("\r\n\t{0}", FileTool.ExtractFileNameFromPathFile(file.ToString()));
                    }

                    this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("Folder {0} contains more than one EVNEVIA dissemination protocol files.{1}", this.dissemFolderVO.DisseminationFolder, errorFileList.ToString()));
                    errorFileList.Length = 0;
                    errorFileList = null;
                }
                else if (fileStack.Count > 0)
                {
                    this.dissemFolderVO.DisseminationInfo.DisseminateFileName = fileStack.Pop().ToString();
                }
                else
                {
                    // An empty stack is reported with the same message as a null one.
                    this.dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("Folder {0} does not contain any EVNEVIA dissemination protocol file.", this.dissemFolderVO.DisseminationFolder));
                }
            }
            else
            {
                throw new ArgumentNullException("Dissemination folder is not specified !");
            }

            
        }

        /// <summary>
        /// enhanced dissemination protocol validation, validate the dissemination handler xsd integrity,
        /// generally not changed
        /// </summary>
        protected virtual void ValidateDisseminationXml()
        {
            #region thread lock
            // Same retry scheme as CheckDomainDataIntegrity, using the same lock object and
            // timings.
            bool isLockSuccess = false;
            SyncLockObject syncLock = SyncLockObject.GetInstance();
            while (!isLockSuccess)
            {
                try
                {
                    // Each 20 s timeout is followed by a 5 s sleep before the next attempt.
                    using (TimedLock lck = TimedLock.Lock(syncLock.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
                    {
                        #region schema and xml data validation
                        try
                        {
                            // Set first inside the try, so an exception during validation still
                            // ends the loop after this pass.
                            isLockSuccess = true;

                            IntegrityValidator validation = new IntegrityValidator();

                            validation.WorkFolder = dissemFolderVO.SchemaFolder;

                            // Validates the document loaded in StartValidation rather than
                            // rereading the .dis file.
                            validation.ValidateXmlDocument(dissemFolderVO.DisseminationInfo.DisseminationXmlDocument);

                            // A general error or failed integrity check adds one folder error
                            // naming the .dis file, and each item message goes to
                            // DisseminationInfo.
                            if (validation.HasError || !validation.IsIntegrityValid)
                            {
                                // Rebuilds the file path from the folder and the file name part of
                                // DisseminateFileName for the message.
                                string schemaErrorValidation = FileTool.FilePath(dissemFolderVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(dissemFolderVO.DisseminationInfo.DisseminateFileName));

                                dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, String.Format("Invalid dissemination protocol schema integrity handle {0}", schemaErrorValidation));

                                foreach (ValidationItem vi in validation.ValidationItems)
                                {
                                    dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, vi.Message);
                                }
                            }

                            // Invalid XML adds a second folder error, and the item messages are
                            // copied to DisseminationInfo again.
                            if (!validation.IsXmlValid)
                            {
                                dissemFolderVO.AddValidationError(ValidationErrorType.ValidationError, "Dissemination protocol xml data validation has problem");

                                foreach (ValidationItem vi in validation.ValidationItems)
                                {
                                    dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, vi.Message);
                                }
                            }

                            validation = null;
                        }
                        catch (Exception diseValEx)
                        {
                            // Exceptions are recorded on DisseminationInfo, which StartValidation
                            // checks before reading the sender and project list.
                            dissemFolderVO.DisseminationInfo.AddValidationError(ValidationErrorType.ValidationError, diseValEx.Message);
                        }
                        #endregion
                    }
                }
                catch (LockTimeoutException ltle)
                {
                    // The lock was not taken, so the loop sleeps and tries again.
                    isLockSuccess = false;

                    Thread.Sleep(TimeSpan.FromSeconds(WaitThreadSleepSecond));//sleep several seconds and try again
                }
            }
            #endregion
        }

        private void Dispose(bool disposing)
        {
            // Only the first call disposes the VO, and exceptions from the VO's Dispose are
            // ignored.
            try
            {
                if (!this.disposedValue)
                {
                    if (disposing && this.dissemFolderVO != null)
                    {
                        this.dissemFolderVO.Dispose();
                        this.dissemFolderVO = null;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs in finally, so the instance counts as disposed even when the VO's Dispose
                // throws.
                this.disposedValue = true;

                try
                {
                    if (disposing)
                    {
                        System.GC.SuppressFinalize(this);
                        // Every Dispose call, including a repeated one, calls SuppressFinalize and
                        // forces a full collection; exceptions from either are ignored.
                        System.GC.Collect();
                    }
                }
                catch
                {
                }
            }
        }
        #endregion
	}
}
