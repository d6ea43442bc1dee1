/*
 * Builds and sends the email notifications for one dissemination folder and then copies each sent
 * message file to where it belongs. ProceedEmailNotification picks the path. If the folder reports
 * no error and has dissemination info, it sends one notice per project that has recipients.
 * Otherwise it sends a single error notice to the folder's error recipient list. Each notice is
 * filled by the Prepare methods in a fixed order (sender, subject, recipients, body, attachments).
 * SendSmtpEmailNotification then names a unique message file, sends through SMTP and copies the
 * file. The folder object and the configuration singleton are shared by every step, and the
 * attachment step can add validation errors to the folder.
 */
using System;
using System.IO;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.FileHelper;

using EmailNotifyTemplateManager;
using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;
using Evnevia.ValueObjects.EmailValueObjects;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.SMTP;


namespace Evnevia.FolderMonitorManager.Helper
{
    /// <summary>
    /// Holds one dissemination folder for its lifetime, so one instance serves one folder's
    /// notifications.
    /// </summary>
    public class WmsEmailNotifyUtils : IDisposable
    {
        private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private object lockObj = new object();
        private bool disposedValue = false;
        /// <summary>
        /// The configuration singleton is fetched once when the instance is created; every SMTP,
        /// sender and error-folder setting below is read through it.
        /// </summary>
        private WmsAppConfigSetting wmsAppConfig = WmsAppConfigSetting.GetInstance();
        /// <summary>
        /// Set only by the constructor and cleared by Dispose, so the null checks on it in other
        /// methods only matter after disposal.
        /// </summary>
        private DisseminationFolderVO disseminateFolderVO = null;

        /// <summary>
        /// Rejects a null folder up front, so the send methods can rely on having a folder until
        /// Dispose runs.
        /// </summary>
        public WmsEmailNotifyUtils(DisseminationFolderVO dObj)
        {
            if (dObj == null)
                throw new NullReferenceException("Dissemination folder value object is null reference.");

            this.disseminateFolderVO = dObj;
        }

        /// <summary>
        /// Returns true when every attempted notice went out, and also when there was nothing to
        /// send. Each notice runs in its own try, so one failure is logged and counted without
        /// stopping the rest. For example, with three projects where the second fails, the first
        /// and third are still sent and the result is false. Only an error outside those inner
        /// blocks is rethrown.
        /// </summary>
        public bool ProceedEmailNotification()
        {
            bool hasNoError = true;
            try
            {
                if (this.disseminateFolderVO != null)
                {
                    // A folder with no error but no dissemination info falls to the else branch,
                    // so it gets the error notice rather than project notices.
                    if (this.disseminateFolderVO.HasError() == false && this.disseminateFolderVO.DisseminationInfo != null)
                    {
                        DisseminationProtocolVO disseminationInfoVO = this.disseminateFolderVO.DisseminationInfo;
                        if (disseminationInfoVO.ProjectList != null && disseminationInfoVO.ProjectList.Count > 0)
                        {
                            foreach (ProjectInfoVO projInfo in disseminationInfoVO.ProjectList)
                            {
                                // This check counts every recipient. The per-recipient send flag
                                // is applied later in PrepareNotifyEmailRecipientInfo.
                                if (projInfo.RecipientList != null && projInfo.RecipientList.Count > 0)
                                {
                                    try
                                    {
                                        // A new message object per project keeps recipients and
                                        // attachments from one project out of the next.
                                        NotifyEmailVO nfVO = new NotifyEmailVO();
                                        this.PrepareNotifyEmailContent(ref nfVO, projInfo);
                                        this.SendSmtpEmailNotification(nfVO, projInfo);
                                    }
                                    catch (Exception ex1)
                                    {
                                        hasNoError = false;
                                        Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex1), System.Reflection.MethodBase.GetCurrentMethod().Name);
                                    }

                                }
                            }
                        }
                    }
                    else
                    {
                        // An error notice goes out only when the folder lists error recipients;
                        // with none, nothing is sent and the result stays true.
                        if (this.disseminateFolderVO.ErrorDisseminateErrorRecipientList != null && this.disseminateFolderVO.ErrorDisseminateErrorRecipientList.Count > 0)
                        {
                            try
                            {
                                NotifyEmailVO nfVO = new NotifyEmailVO();
                                this.PrepareErrorDisseminateNotifyEmailContent(ref nfVO);
                                // A null project gives the message file an empty name prefix. It
                                // also means the copy step has no destination folders unless the
                                // folder reports an error.
                                this.SendSmtpEmailNotification(nfVO, null);
                            }
                            catch (Exception ex2)
                            {
                                hasNoError = false;
                                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex2), System.Reflection.MethodBase.GetCurrentMethod().Name);
                            }
                        }
                    }					
                }

                return hasNoError;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Rethrown after logging so the caller sees faults that are not tied to a single
                // notice.
                throw;
            }
        }

        /// <summary>
        /// Sends the message and then stores its message file. A failed name generation raises
        /// its error, so the caller counts the message as failed.
        /// </summary>
        private void SendSmtpEmailNotification(NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            string emlFileName = string.Empty;
            try
            {
                if (neVO != null)
                {
                    // The name is generated before sending because the SMTP client is given it
                    // along with the message.
                    emlFileName = this.PrepareEmailNotificationEmlFileName(prjVO);
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emlFileName) == false)
                    {
                        // Sending comes first; the copy step below only acts on a message file
                        // that exists after the send.
                        this.SendSmtpEmail(neVO, emlFileName);

                        // A false result from the copy is turned into an IOException.
                        // ProceedEmailNotification then counts this notice as failed even though
                        // the mail was already sent.
                        if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emlFileName) == false && File.Exists(emlFileName) == true && this.CopyNotificationEmlFileToDestinationFolder(emlFileName, prjVO) == false)
                            throw new IOException("Email notification message file copying error to destination folder.");
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns true when nothing needed copying, such as no message file or no destination
        /// folders. It returns false when any copy failed. It logs its own errors and never throws.
        /// </summary>
        private bool CopyNotificationEmlFileToDestinationFolder(string emlFileName, ProjectInfoVO prjVO)
        {
            bool hasNoError = true;
            try
            {
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emlFileName) == false && File.Exists(emlFileName) == true)
                {
                    // The folder's error state is read again at copy time to choose between the
                    // process error folder and the project's destination folders.
                    if (this.disseminateFolderVO.HasError() == true)
                    {
                        // Copy eml email file to the matching sub-folder of the process error folder
                        string dstFileName = FileTool.FilePath(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, this.disseminateFolderVO.LastLevelSubFolderName), FileTool.ExtractFileNameFromPathFile(emlFileName));
                        // Overwrite is allowed, so an existing file with the same name is
                        // replaced.
                        File.Copy(emlFileName, dstFileName, true);
                    }
                    else
                    {
                        if (prjVO != null && prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0)
                        {
                            // The file is copied into every destination folder of every domain
                            // file of the project, so one notice can produce several copies.
                            foreach (DomainDataFileVO efVO in prjVO.DomainFiles)
                            {
                                if (efVO.DomainDataFile.DestinationFolder != null && efVO.DomainDataFile.DestinationFolder.Count > 0)
                                {
                                    foreach (DisseminateDestinationFolderVO diseDesFolderVO in efVO.DomainDataFile.DestinationFolder)
                                    {
                                        string destinationFile = FileTool.FilePath(diseDesFolderVO.FolderName, FileTool.ExtractFileNameFromPathFile(emlFileName));
                                        try
                                        {
                                            File.Copy(emlFileName, destinationFile, true);
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed copy is recorded as a fatal validation
                                            // error on that destination folder and the loop goes
                                            // on, so the other destinations still get their copy.
                                            hasNoError = false;
                                            diseDesFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError, string.Format("Email notification message file ({0}) copying error.\r\nException message: {1}", FileTool.ExtractFileNameFromPathFile(emlFileName), ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                hasNoError = false;
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return hasNoError;
        }

        /// <summary>
        /// Builds a new SMTP client from configuration for each message and releases it in finally.
        /// If any guard below fails, nothing is sent and no error is raised.
        /// </summary>
        private void SendSmtpEmail(NotifyEmailVO neVO, string emlFileName)
        {
            EvneviaCDOEmail evneviaEmail = null;
            try
            {
                if (this.wmsAppConfig != null && this.disseminateFolderVO != null && neVO != null && Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emlFileName) == false) 
                {
                    // Get an instance of EVNEVIAEmail to send EVNEVIA email notification
                    evneviaEmail = new EvneviaCDOEmail();
                    evneviaEmail.SmtpAuthentication = this.wmsAppConfig.WmsConfigInstance.NotificationSMTPAuthentication;
                    evneviaEmail.SmtpServer = this.wmsAppConfig.WmsConfigInstance.NotificationSMTPServer;
                    evneviaEmail.SmtpSendUser = this.wmsAppConfig.WmsConfigInstance.NotificationSMTPLoginID;
                    // The login password is kept encrypted in configuration and decrypted with the
                    // configured AES key only to set up this client.
                    evneviaEmail.SmtpSendUserPassword = EncryptDecryptHelper.AESDecryptValueFromBCS64(this.wmsAppConfig.WmsConfigInstance.AESPrivateKey, this.wmsAppConfig.WmsConfigInstance.NotificationSMTPLoginPassword);
                    evneviaEmail.SmtpPortNo = this.wmsAppConfig.WmsConfigInstance.NotificationSMTPPort;
					
                    // Send an email notification
                    evneviaEmail.SendMail(neVO.From, neVO.To, neVO.Cc, neVO.Bcc, neVO.Subject, neVO.MessageBody, neVO.IsHtmlBody, neVO.Attachments, emlFileName);					
                }			
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
            finally
            {
                // Errors from Dispose are swallowed so they cannot replace an exception already
                // thrown by the send.
                try
                {
                    if (evneviaEmail != null)
                    {
                        evneviaEmail.Dispose();
                        evneviaEmail = null;
                    }
                }
                catch {}
            }
        }


        /// <summary>
        /// The unique name is created in the dissemination folder and prefixed with the project ID,
        /// or an empty prefix for error notices. On failure the error is logged and rethrown, so
        /// the caller counts the message as not sent.
        /// </summary>
        private string PrepareEmailNotificationEmlFileName(ProjectInfoVO prjVO)
        {
            string emlFileName = string.Empty;
            try
            {
                if (this.disseminateFolderVO != null && prjVO != null)
                    emlFileName = FileTool.GetUniqueFileName(this.disseminateFolderVO.DisseminationFolder, prjVO.ProjectID, "eml");
                else
                    emlFileName = FileTool.GetUniqueFileName(this.disseminateFolderVO.DisseminationFolder, string.Empty, "eml");
            }
            catch (Exception ex)
            {
                emlFileName = string.Empty;
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
            return emlFileName;
        }

        /// <summary>
        /// Uses the same steps as a project notice, but with a fixed subject, the folder's error
        /// recipients and a body built with no project.
        /// </summary>
        private void PrepareErrorDisseminateNotifyEmailContent(ref NotifyEmailVO neVO)
        {
            try
            {
                this.PrepareNotifyEmailSenderInfo(ref neVO);
                this.PrepareNotifyErrorDisseminateEmailSubjectInfo(ref neVO);
                this.PrepareNotifyErrorDisseminateEmailRecipientInfo(ref neVO);
                this.PrepareNotifyEmailMessageBodyInfo(ref neVO, null);
                this.PrepareNotifyEmailAttachmentinfo(ref neVO);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The steps run in order and any of them can throw. A missing sender address, for example,
        /// stops the notice before recipients are added.
        /// </summary>
        private void PrepareNotifyEmailContent(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            try
            {
                this.PrepareNotifyEmailSenderInfo(ref neVO);
                this.PrepareNotifyEmailSubjectInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailRecipientInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailMessageBodyInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailAttachmentinfo(ref neVO);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The sender address is required. When it is empty in configuration an exception is
        /// thrown, and that notice is reported as failed.
        /// </summary>
        private void PrepareNotifyEmailSenderInfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null)
                {
                    if (this.wmsAppConfig != null && Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.wmsAppConfig.WmsConfigInstance.NotificationSenderEmail) == false)
                        neVO.From = this.wmsAppConfig.WmsConfigInstance.NotificationSenderEmail;
                    else
                        throw new ArgumentNullException("Sender email address for WMS email notification is null reference.");
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        private void PrepareNotifyErrorDisseminateEmailSubjectInfo(ref NotifyEmailVO neVO)
        {
            if (neVO != null)
                neVO.Subject = string.Format("Email notification from EVNEVIA message system (error dissemination)");
        }

        /// <summary>
        /// Example: project ID "P1" gives "Email notification from EVNEVIA message system for
        /// project P1"; a null project leaves the ID blank.
        /// </summary>
        private void PrepareNotifyEmailSubjectInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            if (neVO != null)
            {
                string projectID = prjVO != null ? prjVO.ProjectID : string.Empty;
                neVO.Subject = string.Format("Email notification from EVNEVIA message system for project {0}", projectID);
            }
        }

        /// <summary>
        /// Every error recipient is added, with no per-recipient flag, unlike the project path.
        /// </summary>
        private void PrepareNotifyErrorDisseminateEmailRecipientInfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null && this.disseminateFolderVO.ErrorDisseminateErrorRecipientList != null && this.disseminateFolderVO.ErrorDisseminateErrorRecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO rInfoVO in this.disseminateFolderVO.ErrorDisseminateErrorRecipientList)
                        neVO.AddToRecipient(rInfoVO.PersonEmail);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Only recipients whose IncludeToSendEmailNotify flag is true are added.
        /// </summary>
        private void PrepareNotifyEmailRecipientInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            try
            {
                if (neVO != null && prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO rInfoVO in prjVO.RecipientList)
                        if (rInfoVO.IncludeToSendEmailNotify == true)
                            neVO.AddToRecipient(rInfoVO.PersonEmail);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }


        /// <summary>
        /// The body comes from the text template builder, which gets the folder and the project
        /// (null for error notices). An empty body leaves MessageBody unchanged, while IsHtmlBody
        /// is always taken from the builder.
        /// </summary>
        private void PrepareNotifyEmailMessageBodyInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {         
            try
            {
                if (neVO != null && this.disseminateFolderVO != null)
                {
                    string emailNotifyBody = string.Empty;
                    bool  isHtmlBody = false;
                    IEmailNotifyBodyBuilder emailNFBuilder = new WmsEmailNotifyTextBodyTemplate();
                    emailNFBuilder.BuildupEmailNotifyBodyMessage(out emailNotifyBody, out isHtmlBody, this.disseminateFolderVO, prjVO);
                    
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(emailNotifyBody) == false)
                        neVO.MessageBody = emailNotifyBody;

                    neVO.IsHtmlBody = isHtmlBody;
                }
            }                    
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }			
        }

        /// <summary>
        /// When the folder's message file exists, only that file is attached. Otherwise each listed
        /// folder file that exists is attached, resolved against the dissemination folder. Files in
        /// use are not attached; a fatal validation error is added to the folder instead and the
        /// notice is still sent. For example, with files a.xml and b.xml and b.xml in use, only
        /// a.xml is attached and one error names b.xml.
        /// </summary>
        private void PrepareNotifyEmailAttachmentinfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null && this.disseminateFolderVO != null)
                {
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.disseminateFolderVO.EmlFileInfo.FileName) == false && File.Exists(this.disseminateFolderVO.EmlFileInfo.FileName) == true)
                        if (FileTool.IsFileInUse(this.disseminateFolderVO.EmlFileInfo.FileName) == false)
                            neVO.AddAttachmentFilename(this.disseminateFolderVO.EmlFileInfo.FileName);
                        else
                        {
                            this.disseminateFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError, string.Format("File {0} is being be used or cannot be opened in exclusively mode.", this.disseminateFolderVO.EmlFileInfo.FileName));
                        }
                    else
                    {
                        if (this.disseminateFolderVO.FolderFileList != null && this.disseminateFolderVO.FolderFileList.Count > 0)
                        {
                            string dataFile;
                            foreach (string srcFile in this.disseminateFolderVO.FolderFileList)
                            {
                                dataFile = FileTool.FilePath(this.disseminateFolderVO.DisseminationFolder, srcFile);
                                // Listed files that no longer exist are skipped without recording
                                // an error.
                                if (File.Exists(dataFile) == true)
                                    if (FileTool.IsFileInUse(dataFile) == false)
                                        neVO.AddAttachmentFilename(dataFile);
                                    else
                                    {
                                        this.disseminateFolderVO.AddValidationError(ValidationErrorType.ValidationFatalError, string.Format("File {0} is being be used or cannot be opened in exclusively mode.", dataFile));
                                    }
                            }
                        }
                    }				
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }			
        }


		/// <summary>
		/// After Dispose the folder reference is null, so ProceedEmailNotification then returns
		/// true without sending anything.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Clears the references to the lock object, configuration and folder, then marks the
		/// instance disposed. A second call skips the clearing but still runs GC.SuppressFinalize
		/// and GC.Collect, so every call forces a collection.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (this.lockObj != null) this.lockObj = null;
					this.wmsAppConfig = null;
					this.disseminateFolderVO = null;

					if (disposing)
					{
					}
				}
			}
			catch {}
			finally
			{
				this.disposedValue = true;
				try
				{
					GC.SuppressFinalize(this);
					GC.Collect();
				}
				catch {}
			}
		}
    }
}
