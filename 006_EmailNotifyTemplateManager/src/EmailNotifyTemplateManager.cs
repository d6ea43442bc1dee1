/*
 * Builds the plain-text body of a notification email for a dissemination folder and, when that
 * folder has no error, for its project. BuildupEmailNotifyBodyMessage writes a fixed header, then
 * a message section, then an optional project section into one StringBuilder that is passed by ref
 * to the helpers. The project section lists recipients, project errors and, for each domain data
 * file, its status, destination folders and the files tied to it. Most helpers catch and log their
 * own exceptions, so a failure leaves a partial section instead of stopping the whole body.
 * Indentation comes from space counts of 4, 8 and 12 built with StringReplicator.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;

using log4net;
using Evnevia;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Common.StringHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.FileHelper;

using DisseminateValidationManager.ValueObjects;

namespace EmailNotifyTemplateManager
{
    /// <summary>
    /// Contract for builders that fill an email body and report whether it is HTML, using a
    /// dissemination folder and its current project; its signature is the same as
    /// IEmailNotifyBodyBuilder's.
    /// </summary>
    public interface IWebtEmailNotifyBodyBuilder
    {
        void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, DisseminationFolderVO dObj, ProjectInfoVO currentPrjVO);
    }
    
    /// <summary>
    /// Same out-parameter contract as the other builders, but the body is built from a conversion
    /// folder VO and one of its source file VOs instead of a dissemination folder and project.
    /// </summary>
    public interface ISDCTEmailNotifyBodyBuilder
    {
        void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, SdctConversionFolderVO scfVO, SdctConversionSourceFileVO sfVO);
    }
    
    /// <summary>
    /// The contract this text template implements; callers read bodyMsg and isHtmlContent after the
    /// call.
    /// </summary>
    public interface IEmailNotifyBodyBuilder
    {
        void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, DisseminationFolderVO dObj, ProjectInfoVO currentPrjVO);
    }

    public class WmsEmailNotifyTextBodyTemplate: IEmailNotifyBodyBuilder, IDisposable
    {
        protected bool disposedValue = false;
        /// <summary>
        /// GetCurrentMethod runs inside this class's field initializer, so the logger is always
        /// named after WmsEmailNotifyTextBodyTemplate, even for a derived instance.
        /// </summary>
        protected ILog iLog = LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Gives the message section the error folder path it prints when the dissemination folder
        /// has errors.
        /// </summary>
        protected WmsAppConfigSetting wmsAppConfig = WmsAppConfigSetting.GetInstance();
        /// <summary>
        /// Base indent of 4 spaces for project-level lines; nested levels add 4 to this (8 for
        /// domain file lines, 12 for their folders and errors).
        /// </summary>
        protected const int IdentLength = 4;
        protected const string IdentString = " ";

        #region constructor
        public WmsEmailNotifyTextBodyTemplate()
        {
        }
        #endregion constructor

        #region IDisposable Implementation
        /// <summary>
        /// Any exception thrown during disposal is discarded, so Dispose never throws to the
        /// caller.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
            }
            catch { }
        }

        /// <summary>
        /// The finally block marks the instance as disposed and suppresses finalization whether or
        /// not the try block succeeded.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            try
            {
                if (disposedValue)
                {
                    if (disposing)
                    {
                    if (iLog != null)  iLog = null;
                    }
                }
            }
            catch { }
            finally
            {
                // This is set in finally, so the disposed flag is recorded even if the cleanup
                // above throws.
                disposedValue = true;
                try
                {
                    System.GC.SuppressFinalize(this);

                    // Trigger .Net Garbage Collector to perform Garbage Collection
                    System.GC.Collect();
                }
                catch
                { }
            }
        }

        #endregion IDisposable Implementation

        #region IEmailNotifyBodyBuilder Members

        /// <summary>
        /// isHtmlContent is always false here, and bodyMsg stays empty when dObj is null. Otherwise
        /// the body is the header, the message section and, only when dObj has no error and a
        /// project is supplied, a blank line and the project section. For example, an error-free
        /// folder with a null project gets the header and message details only.
        /// </summary>
        public void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, DisseminationFolderVO dObj, ProjectInfoVO currentPrjVO)
        {
            bodyMsg = string.Empty;
            isHtmlContent = false;
            if (dObj != null)
            {
                // The 255 is only a starting capacity; the builder grows as sections are appended.
                StringBuilder sb = new StringBuilder(255);
                sb.Append("This is notification email from EVNEVIA Message System (WMS).  You have got a EVNEVIA Message.\r\n");
                sb.Append("The following section provides you with more information regarding this message.\r\n");

                sb.Append("\r\nEVNEVIA Message Details:\r\n");
                PrepareEvneviaMessageInfoContent(ref sb, dObj);
                // The error and no-error cases are mutually exclusive: with errors, the message
                // section already printed the error folder and the error list, so project details
                // are skipped.
                if (!dObj.HasError() && currentPrjVO != null)
                {
                    sb.Append("\r\n");
                    PrepareEvneviaProjectInfoContent(ref sb, dObj, currentPrjVO);
                }

                bodyMsg = sb.ToString();
            }
        }
        #endregion IEmailNotifyBodyBuilder Members

        #region Helper Methods to Construct Email Body Content
        /// <summary>
        /// Appends nothing unless DisseminationInfo and its Sender are both present. A null builder
        /// is replaced and handed back through ref. An exception is logged and swallowed, so the
        /// lines appended before it stay in the body.
        /// </summary>
        protected void PrepareEvneviaMessageInfoContent(ref StringBuilder sb, DisseminationFolderVO dObj)
        {
            try
            {
                if (dObj != null && dObj.DisseminationInfo != null && dObj.DisseminationInfo.Sender != null)
                {
                    if (sb == null) sb = new StringBuilder(255);
                    // The "s" format gives the sortable pattern yyyy-MM-ddTHH:mm:ss.
                    sb.AppendFormat("Received DateTime: {0}\r\n", dObj.ReceiveDateTime.ToString("s"));
                    // Only the file name is printed, not its directory path.
                    sb.AppendFormat("Dissemination Protocol Data File: {0}\r\n", FileTool.ExtractFileNameFromPathFile(dObj.DisseminationInfo.DisseminateFileName));
                    sb.AppendFormat("Sender Name: {0}\r\n", dObj.DisseminationInfo.Sender.PersonName);
                    sb.AppendFormat("Sender Email: {0}\r\n", dObj.DisseminationInfo.Sender.PersonEmail);
                    sb.AppendFormat("Organization: {0}\r\n", dObj.DisseminationInfo.Sender.Organization);
                    sb.AppendFormat("Telephone: {0}\r\n", dObj.DisseminationInfo.Sender.PhoneNo);
                    sb.AppendFormat("Facsimile: {0}\r\n", dObj.DisseminationInfo.Sender.FaxNo);

                    if (dObj.HasError())
                    {
                        // When dObj has errors, the folder printed is the configured error folder,
                        // followed by each recorded error on its own line indented by 4 spaces.
                        sb.AppendFormat("Destination Folder:\r\n{0}\r\n", this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder);
                        sb.AppendFormat("Error(s) recorded (if any):\r\n{0}\r\n", ConstructErrorMsg(WmsEmailNotifyTextBodyTemplate.IdentLength, dObj.ErrorList));
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Writes the project ID and name, then the recipient and error headings indented by 4,
        /// each followed by its list. Every domain file block ends with an extra blank line. The
        /// section is skipped silently if either VO is null.
        /// </summary>
        protected void PrepareEvneviaProjectInfoContent(ref StringBuilder sb, DisseminationFolderVO dObj, ProjectInfoVO prjVO)
        {
            try
            {
                if (dObj != null && prjVO != null)
                {
                    if (sb == null) sb = new StringBuilder(255);
                    sb.AppendFormat("Project ID: {0}\r\n", prjVO.ProjectID);
                    sb.AppendFormat("Project Name: {0}\r\n", prjVO.ProjectName);
                    // An empty recipient list still prints the heading, followed by an empty line.
                    sb.AppendFormat("{0}Recipient(s):\r\n{1}\r\n", StringReplicator.Replicate(" ", WmsEmailNotifyTextBodyTemplate.IdentLength), ConstructRecipients(prjVO.RecipientList));
                    sb.AppendFormat("{0}Error(s) recorded (if any):\r\n{1}\r\n", StringReplicator.Replicate(" ", WmsEmailNotifyTextBodyTemplate.IdentLength), ConstructErrorMsg(WmsEmailNotifyTextBodyTemplate.IdentLength, prjVO.ErrorList));

                    // The domain files heading appears only when at least one domain file exists.
                    if ( prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0)
                    {
                        sb.AppendFormat("{0}Project Domain Files:\r\n", StringReplicator.Replicate(" ", WmsEmailNotifyTextBodyTemplate.IdentLength));
                        foreach (DomainDataFileVO fVO in prjVO.DomainFiles)
                        {
                            this.ConstructDomainDataFileContent(ref sb, fVO);
                            sb.Append("\r\n");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
        }

        protected void ConstructDomainDataFileContent(ref StringBuilder sb, DomainDataFileVO dfVO)
        {
            // Domain fields are indented by 8 spaces and destination folders by 12 (8 + 4). The
            // file list passes 8 on, and its error lines add 4 more, so they also land at 12.
            int numOfPadding = 8;
            try
            {
                if (dfVO != null)
                {
                    if (sb == null) sb = new StringBuilder(255);
                    sb.AppendFormat("{0}Domain ID: {1}\r\n", StringReplicator.Replicate(" ", numOfPadding), dfVO.DomainID);
                    sb.AppendFormat("{0}Domain Version: {1}\r\n", StringReplicator.Replicate(" ", numOfPadding), dfVO.DomainVersion);
                    
                    // Determine the Document Status
                    sb.AppendFormat("{0}Status: {1} \r\n", StringReplicator.Replicate(" ", numOfPadding), DetermineDomainFilesStatus(dfVO));

                    // Potentialy, a domain file can comes with more than 1 DestinationFolder
                    // 1st is the raw staging folder which only subject to EVNEVIA GPT
                    // others will be the location of EVNEVIA PDR, TIB, BS and etc
                    sb.AppendFormat("{0}Destination Folder:\r\n{1}", StringReplicator.Replicate(" ", numOfPadding), ConstructDestinationFolder((numOfPadding + 4), dfVO));

                    // List of Document File names
                    ConstructDomainDataFileNameContent(numOfPadding, dfVO, ref sb);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
        }

        // this is to determine the Document Status based on 3 possible dimensions:
        //     - Its own
        //     - Its Attachment
        //     - Any Associated Schema File
        // Possible Document Status include: PASSED, WARNING and ERROR
        protected string DetermineDomainFilesStatus(DomainDataFileVO dfVO)
        {
            // Starts as Passed and is lowered only by the checks below. The compares against
            // Passed are case-insensitive string matches on DllVars.PassedStatus.
            string strStatus = DllVars.PassedStatus;
            // The checks run in order: the domain file's own status, then its destination folders,
            // then the attachments' folders, then each schema file's folders and its code-list
            // file's folders. Each later stage runs only while the status still equals Passed, so
            // the first problem found decides the result.
            try
            {
                if (dfVO != null)
                {
                    // If the domain file carries an error or a warning, its own VOStatus text is
                    // returned as is, and no folder checks run. So a Warning here is never raised
                    // to Error by a folder error.
                    if (dfVO.DomainDataFile.HasErrorOrWarning())
                    {
                        strStatus = dfVO.DomainDataFile.VOStatus.ToString();
                    }
                    else
                    {
                        // if there is not error/warning associated with domain file
                        // then check the destination folder has error or not
                        if (dfVO.DomainDataFile != null && dfVO.DomainDataFile.DestinationFolder != null && dfVO.DomainDataFile.DestinationFolder.Count > 0)
                        {
                            foreach (DisseminateDestinationFolderVO fVO in dfVO.DomainDataFile.DestinationFolder)
                            {
                                if (fVO.HasError())
                                {
                                    // Any failed destination folder turns the status into the
                                    // Error text and stops scanning this file's folders.
                                    strStatus = ValueObjectStatus.Error.ToString();
                                    break;
                                }
                            }
                        }

                        // if the domain file + its dest. folder doesn't have error, then check attachment
                        if (string.Compare(strStatus, DllVars.PassedStatus, true) == 0 && dfVO.Attachments != null && dfVO.Attachments.Count > 0)
                        {
                            // Attachments are checked only through their destination folders; an
                            // attachment's own error list does not affect the status.
                            foreach(FileInfoVO attFVO in dfVO.Attachments)
                            {
                                if (attFVO.DestinationFolder != null && attFVO.DestinationFolder.Count > 0)
                                {
                                    foreach (DisseminateDestinationFolderVO attFVO_DestFolderVO in attFVO.DestinationFolder)
                                    {
                                        if (attFVO_DestFolderVO.HasError())
                                        {
                                            strStatus = ValueObjectStatus.Error.ToString();
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // if the domain file + its dest. folder + attachment doesn't have error, then check Schema File
                        // Schemafile may be either in *.xsd or *.nvdl
                        if (string.Compare(strStatus, DllVars.PassedStatus, true) == 0 && dfVO.SchemaFileList != null && dfVO.SchemaFileList.Count > 0)
                        {
                            foreach(SchemaFileInfoVO sfiVO in dfVO.SchemaFileList)
                            {
                                if (sfiVO.SchemaFileVO != null && sfiVO.SchemaFileVO.DestinationFolder != null && sfiVO.SchemaFileVO.DestinationFolder.Count > 0)
                                {
                                    foreach (DisseminateDestinationFolderVO ss_sFVO_DestFolderVO in sfiVO.SchemaFileVO.DestinationFolder)
                                    {
                                        if (ss_sFVO_DestFolderVO.HasError())
                                        {
                                            strStatus = ValueObjectStatus.Error.ToString();
                                            break;
                                        }
                                    }
                                }

                                // Once a schema file's folders produce Error, the loop over schema
                                // entries stops; otherwise the paired code-list file's folders are
                                // checked before moving to the next entry.
                                if(string.Compare(strStatus, DllVars.PassedStatus, true)!=0)
                                {
                                    break;
                                }
                                else
                                {
                                    if(sfiVO.SchemaCodeListFileVO != null && sfiVO.SchemaCodeListFileVO.DestinationFolder != null && sfiVO.SchemaCodeListFileVO.DestinationFolder.Count > 0)
                                    {
                                        foreach (DisseminateDestinationFolderVO cl_sFVO_DestFolderVO in sfiVO.SchemaCodeListFileVO.DestinationFolder)
                                        {
                                            if (cl_sFVO_DestFolderVO.HasError())
                                            {
                                                strStatus = ValueObjectStatus.Error.ToString();
                                                break;
                                            }
                                        }
                                    }
                                }
                        
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodInfo.GetCurrentMethod().Name);
                // Any exception while computing the status reports Error, so an exception here
                // never yields Passed.
                strStatus = ValueObjectStatus.Error.ToString();
            }
            return strStatus;
        }

        /// <summary>
        /// Helper function to construct the message content for each of the eDEWS document file
        /// </summary>
        /// <param name="identLength">the number of padding requires</param>
        /// <param name="dfVO">a domain data file VO that contains key assocated file reference</param>
        /// <param name="sb">the StringBuilder object to store all the text</param>
        protected void ConstructDomainDataFileNameContent(int identLength, DomainDataFileVO dfVO, ref StringBuilder sb)
        {
            // Files are listed in a fixed order: the domain data file (with its own errors), then
            // the attachments, then for each schema entry the schema file followed by its
            // code-list file. Entries other than the domain data file are listed without their own
            // error lists.
            try
            {
                if (dfVO != null)
                {
                    if (sb == null) sb = new StringBuilder(255);

                    // generate the domain file content
                    if (dfVO.DomainDataFile != null)
                        ConstructFileInfoVOContent(identLength, dfVO.DomainDataFile, true, ref sb);

                    // Ready to build up the list of Attachment
                    // This is more like semi-generic portion for attachment
                    if (dfVO.Attachments != null && dfVO.Attachments.Count > 0)
                    {
                        foreach (FileInfoVO fVO in dfVO.Attachments)
                            this.ConstructFileInfoVOContent(identLength, fVO, false, ref sb);
                    }

                    // Ready to bui9ld up the list of Schema, Schematron and CodeList File
                    // This is more like a semi-generic portion
                    if (dfVO.SchemaFileList != null && dfVO.SchemaFileList.Count > 0)
                    {
                        foreach (SchemaFileInfoVO sfiVO in dfVO.SchemaFileList)
                        {
                            // A null schema or code-list VO is just skipped, so an entry may
                            // contribute zero, one or two file blocks.
                            if (sfiVO.SchemaFileVO != null) this.ConstructFileInfoVOContent(identLength, sfiVO.SchemaFileVO, false, ref sb);
                            if (sfiVO.SchemaCodeListFileVO != null) this.ConstructFileInfoVOContent(identLength, sfiVO.SchemaCodeListFileVO, false, ref sb);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Helper function to form up the FileInfoVO content
        /// </summary>
        protected void ConstructFileInfoVOContent(int identLength, FileInfoVO fVO, bool showDomainFileError, ref StringBuilder sb)
        {
            // Prints the file name and the error heading at identLength, even when there are no
            // errors. The file's own errors appear only when showDomainFileError is true. Errors
            // from every destination folder are printed regardless of that flag, all indented by
            // identLength + 4. With identLength 8, a name line starts after 8 spaces and its
            // errors after 12.
            try
            {
                if (fVO != null)
                {
                    if (sb == null) sb = new StringBuilder(255);
                    sb.AppendFormat("{0}File Name: {1}\r\n", StringReplicator.Replicate(" ", identLength), FileTool.ExtractFileNameFromPathFile(fVO.FileName));
                    sb.AppendFormat("{0}Error(s) recorded (if any):\r\n", StringReplicator.Replicate(" ", identLength));

                    // Show error recorded in DomainFileInfoVO ONLY
                    // Other file may not have the case
                    if ( showDomainFileError)
                        if (fVO.ErrorList != null && fVO.ErrorList.Count > 0)
                            sb.AppendFormat("{0}\r\n", this.ConstructErrorMsg(identLength+4, fVO.ErrorList));

                    if (fVO.DestinationFolder != null && fVO.DestinationFolder.Count > 0)
                    {
                        // loop thru each of the destination folder and pickup possible error
                        foreach (DisseminateDestinationFolderVO dfVO in fVO.DestinationFolder)
                            if (dfVO.ErrorList != null && dfVO.ErrorList.Count > 0)
                                sb.AppendFormat("{0}\r\n", this.ConstructErrorMsg(identLength + 4, dfVO.ErrorList));
                    }
                    // The trailing blank line separates this file's block from the next one.
                    sb.Append("\r\n");
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Helper function to construct the destination folder section
        /// </summary>
        /// <param name="identLength">the offset</param>
        /// <param name="dfVO">a domain file, which is the root cause to point to where and how many number of folders</param>
        protected string ConstructDestinationFolder(int identLength, DomainDataFileVO dfVO)
        {
            // Returns an empty string when the domain data file has no destination folders, or if
            // an exception occurs. Each folder becomes two lines followed by a blank one: with
            // identLength 12, that is 12 spaces and the folder name, then 12 spaces and "Has
            // Backend System: Y" or "N".
            StringBuilder sb = new StringBuilder(255);
            try
            {
                // Only the domain data file's own folders are listed here; attachment and schema
                // folders are not.
                if (dfVO != null && dfVO.DomainDataFile != null && dfVO.DomainDataFile != null && dfVO.DomainDataFile.DestinationFolder != null && dfVO.DomainDataFile.DestinationFolder.Count > 0)
                {
                    foreach (DisseminateDestinationFolderVO fVO in dfVO.DomainDataFile.DestinationFolder)
                        sb.AppendFormat("{0}{1}\r\n{2}Has Backend System: {3}\r\n\r\n", StringReplicator.Replicate(" ", identLength), fVO.FolderName, StringReplicator.Replicate(" ", identLength), (fVO.HasBackendSystem ? "Y" : "N"));
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
            return sb.ToString();
        }


        /// <summary>
        /// A helper function to construct the possible error message based on given error list
        /// </summary>
        /// <param name="identLength">the number of padding requires</param>
        /// <param name="errorList">an ArrayList containing list of ValidationErrorVO </param>
        protected string ConstructErrorMsg(int identLength, ArrayList errorList)
        {
            // Each item's ErrorMessage is written on its own line, prefixed by identLength spaces,
            // and a null or empty list gives an empty string. An item that is not a
            // ValidationErrorVO makes the foreach cast throw; that exception is logged and only
            // the lines built before it are returned.
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (errorList != null && errorList.Count > 0)
                {
                    foreach (ValidationErrorVO eVO in errorList)
                        sb.AppendFormat("{0}{1}\r\n", StringReplicator.Replicate(" ", identLength), eVO.ErrorMessage);

                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Helper function to construct the list of Recipient Email base on given ArrayList
        /// </summary>
        /// <param name="rList">an ArrayList object that contains a list of RecipientInfoVO</param>
        /// <returns>a set of recipient email</returns>
        protected string ConstructRecipients(ArrayList rList)
        {
            // The indent is always the fixed 4 spaces, not a parameter, so each line reads four
            // spaces, "- " and the email address. Each item is read through a PersonInfoVO cast,
            // and a null or empty list returns an empty string.
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (rList != null && rList.Count > 0)
                {
                    foreach (RecipientInfoVO rVO in rList)
                        sb.AppendFormat("{0}- {1}\r\n", StringReplicator.Replicate(" ", WmsEmailNotifyTextBodyTemplate.IdentLength), ((PersonInfoVO)rVO).PersonEmail);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
            }
            return sb.ToString();
        }

        #endregion Helper Methods to Construct Email Body Content
    }
}
