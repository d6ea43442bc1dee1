/*
 * Sends notification emails for one dissemination folder and then copies each message's .eml file
 * to folders on disk. ProceedEmailNotification takes one of two paths. If the folder value object
 * has no error and carries dissemination info, it sends one email per project that has recipients.
 * Otherwise it sends a single error email, but only if error recipients are listed. Each email is
 * filled in by a chain of Prepare* methods, then SendSmtpEmailNotification picks a unique .eml
 * name, sends over SMTP and copies that file. The folder value object given to the constructor is
 * shared by every step and also collects validation errors; failures are logged and rethrown up to
 * ProceedEmailNotification.
 */
using System;
using System.IO;
using System.Reflection;

using log4net;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.EmailValueObjects;
using Evnevia.ValueObjects.WebtConfigurationVO;

using Common.ExceptionHelper;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.StringHelper;

using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;
using EmailNotifyTemplateManager;

namespace Evnevia.FolderMonitorManager.Helper
{
    /// <summary>
    /// Each instance is bound to one dissemination folder value object for its whole life. Dispose
    /// drops that reference and the config reference, so the methods that read them are for use
    /// before Dispose.
    /// </summary>
    public class WebtEmailNotifyUtils : IDisposable
    {
        #region Private data member list
        /// <summary>
        /// Logger for this class, used by every catch block through Log4NetHelper.
        /// </summary>
        private readonly ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private object lockObj = new object();
        /// <summary>
        /// Shared configuration instance that supplies the SMTP server and port, the sender address
        /// and the process error folder.
        /// </summary>
        private WebtAppConfigSetting webtAppConfig = WebtAppConfigSetting.GetInstance();
        /// <summary>
        /// Read by nearly every method and, in the attachment and copy steps, also written to
        /// through AddValidationError.
        /// </summary>
        private DisseminationFolderVO disseminateFolderVO;
        /// <summary>
        /// Makes the clearing in Dispose run only once.
        /// </summary>
        private bool disposedValue = false;
        #endregion

        #region Constructors
        public WebtEmailNotifyUtils(DisseminationFolderVO dObj)
        {
            // Rejecting null here means later methods only meet a null folder object after Dispose
            // has cleared it.
            if (dObj == null) throw new NullReferenceException("Dissemination folder value object is null reference.");
            this.disseminateFolderVO = dObj;
        }
        #endregion

        #region Email notification sending method
        /// <summary>
        /// Input data validation and email notification sending out
        /// </summary>
        /// <returns>Boolean</returns>
        public bool ProceedEmailNotification()
        {
            // Stays true when nothing is sent: no projects, no project with recipients, or no
            // error recipients. It turns false when any single email fails, while the loop still
            // carries on with the rest. For example, with three projects where the second fails,
            // the first and third are still sent and the method returns false.
            bool _isEmailSent = true;
            try
            {
                // Always true unless Dispose has already cleared the reference; in that case
                // nothing is sent and true is returned.
                if (this.disseminateFolderVO != null)
                {
                    DisseminationProtocolVO _dpObj;
                    // A flagged error or a missing DisseminationInfo both lead to the error branch
                    // below. That branch sends only when error recipients exist.
                    if (!disseminateFolderVO.HasError() && disseminateFolderVO.DisseminationInfo != null)
                    {
                        _dpObj = disseminateFolderVO.DisseminationInfo;
                        if (_dpObj.ProjectList != null && _dpObj.ProjectList.Count > 0)
                        {
                            //Compose notification email for each project
                            foreach (ProjectInfoVO _piObj in _dpObj.ProjectList)
                            {
                                // Projects with a null or empty recipient list are skipped
                                // silently and do not affect the result.
                                if (_piObj.RecipientList != null && _piObj.RecipientList.Count > 0)
                                {
                                    try
                                    {
                                        // A fresh value object for each project, so recipients and
                                        // attachments from one project never carry over into the
                                        // next.
                                        NotifyEmailVO _neObj = new NotifyEmailVO();
                                        this.PrepareNotifyEmailContent(ref _neObj, _piObj);
                                        this.SendSmtpEmailNotification(_neObj, _piObj);
                                    }
                                    catch (Exception ex)
                                    {
                                        _isEmailSent = false;
                                        // The failure is logged here and not rethrown, so the
                                        // other projects still get their emails.
                                        Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                                    }
                                }
                            }
                        }
                    }
                    else if (this.disseminateFolderVO.ErrorDisseminateErrorRecipientList != null && 
                            this.disseminateFolderVO.ErrorDisseminateErrorRecipientList.Count > 0) //Dissemination error
                    {
                        //Send email to error handling recipients
                        try
                        {
                            // The error email is a single message for the whole folder.
                            NotifyEmailVO _neObj = new NotifyEmailVO();
                            this.PrepareErrorDisseminateNotifyEmailContent(ref _neObj);
                            // A null project gives a file name without a project ID. The copy step
                            // then copies only to the error folder, and only when HasError is
                            // true; if the branch was reached just because DisseminationInfo was
                            // null, nothing is copied.
                            this.SendSmtpEmailNotification(_neObj, null);
                        }
                        catch (Exception ex)
                        {
                            _isEmailSent = false;
                            Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                        }
                    }
                }
                return _isEmailSent;
            }
            catch (Exception ex)
            {
                // Reached only by exceptions outside the inner per-email try blocks, for example
                // one thrown by HasError. Unlike per-email failures, these reach the caller.
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #region Support methods
        /// <summary>
        /// The SMTP server email notification sending to recipients 
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        /// <param name="prjVO">ProjectInfoVO</param>
        private void SendSmtpEmailNotification(NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            string _mesgFileName = string.Empty;
            try
            {
                // A null message value object makes this a no-op: no file name is built, nothing
                // is sent and nothing is copied.
                if (neVO != null)
                {
                    //Prepare email notification message file name with path 
                    _mesgFileName = this.PrepareEmailNotificationEmlFileName(prjVO);

                    // An empty name means no file name was built. In that case nothing is sent
                    // or copied, and no error is raised.
                    if (!CheckNullEmptyString.IsNullEmptyString(_mesgFileName))
                    {
                        // Sending comes before copying, and the .eml path goes to SendMail. The
                        // copy step below checks File.Exists, so if no file exists at that path
                        // after sending, copying is skipped without an error.
                        this.SendSmtpEmail(neVO, _mesgFileName);

                        //Copy email notification messgae copy to destination folders 
                        if (!CheckNullEmptyString.IsNullEmptyString(_mesgFileName) && File.Exists(_mesgFileName))
                        {
                            // A false result from the copy becomes an IOException. It is logged
                            // and rethrown by the catch below, so ProceedEmailNotification counts
                            // the email as failed even though it has already been sent.
                            if (!this.CopyNotificationEmlFileToDestinationFolder(_mesgFileName, prjVO))
                                throw new IOException("Email notification message file copying error to destination folder.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Copy email notification message file to project distribution destination folders
        /// </summary>
        /// <param name="emlFileName">String</param>
        /// <param name="prjVO">ProjectInfoVO</param>
        private bool CopyNotificationEmlFileToDestinationFolder(string emlFileName, ProjectInfoVO prjVO)
        {
            // Stays true when there is nothing to copy: the file is missing, the project is null,
            // or there are no domain files or destination folders.
            bool _isCopying = true;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(emlFileName) && File.Exists(emlFileName))
                {
                    // When the folder is flagged as failed, the file goes only to a subfolder of
                    // the configured process error folder, named by LastLevelSubFolderName.
                    // Project destinations are ignored.
                    if (disseminateFolderVO.HasError()) //just put to error process folder
                    {
                        string _errFileName = FileTool.FilePath(FileTool.FilePath(this.webtAppConfig.WebtConfigInstance.ProcessErrorFolder, disseminateFolderVO.LastLevelSubFolderName), FileTool.ExtractFileNameFromPathFile(emlFileName));
                        // The copy overwrites an existing file of the same name. A failure here is
                        // caught by the outer catch, logged, and returns false.
                        File.Copy(emlFileName, _errFileName, true);
                    }
                    else
                    {
                        if (prjVO != null)
                        {
                            if (prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0)
                            {
                                DomainDataFileVO _ddfObj;
                                // DomainFiles is walked as plain objects and cast. An element that
                                // is not a DomainDataFileVO throws InvalidCastException, which the
                                // outer catch turns into false and which ends all remaining
                                // copies.
                                foreach (object _obj in prjVO.DomainFiles)
                                {
                                    _ddfObj = (DomainDataFileVO)_obj;
                                    if (_ddfObj.DomainDataFile.DestinationFolder != null && _ddfObj.DomainDataFile.DestinationFolder.Count > 0)
                                    {
                                        string _ddfFile;
                                        foreach (DisseminateDestinationFolderVO _ddfVO in _ddfObj.DomainDataFile.DestinationFolder)
                                        {
                                            //Prepare copying to distribution destination folder
                                            _ddfFile = FileTool.FilePath(_ddfVO.FolderName, FileTool.ExtractFileNameFromPathFile(emlFileName));
                                            try
                                            {
                                                // Overwrites any file of the same name already in
                                                // the destination folder.
                                                File.Copy(emlFileName, _ddfFile, true);
                                            }
                                            catch (Exception ex)
                                            {
                                                // A failed destination is recorded on that
                                                // destination's value object and the loop goes on.
                                                // One unreachable folder does not stop copies to the
                                                // others, but it still makes the whole method return
                                                // false.
                                                _isCopying = false;
                                                _ddfVO.AddValidationError(ValidationErrorType.ValidationError, string.Format("Email notification message file ({0}) copying error.\r\nException message: {1}", FileTool.ExtractFileNameFromPathFile(emlFileName), ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)));
                                            }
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
                // Exceptions are logged and turned into a false return, not rethrown. The caller
                // then raises its own IOException.
                _isCopying = false;
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }
            return _isCopying;
        }
        /// <summary>
        /// Sending email notification via SMTP services.
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        /// <param name="emlFileName">String</param>
        private void SendSmtpEmail(NotifyEmailVO neVO, string emlFileName)
        {
            // A new CDO email object is created for each message and disposed right after sending.
            // No exception is caught here, so any SMTP failure reaches SendSmtpEmailNotification.
            using (Evnevia.SMTP.EvneviaCDOEmail evneviaEmail = new Evnevia.SMTP.EvneviaCDOEmail())
            {
                // Anonymous SMTP authentication, with no credentials set; only the server and port
                // come from configuration.
                evneviaEmail.SmtpAuthentication = CDO.CdoProtocolsAuthentication.cdoAnonymous;
                evneviaEmail.SmtpServer = this.webtAppConfig.WebtConfigInstance.NotificationSMTPServer;
                evneviaEmail.SmtpPortNo = this.webtAppConfig.WebtConfigInstance.NotificationSMTPPort;
                evneviaEmail.SendMail(neVO.From, neVO.To, neVO.Cc, neVO.Bcc, neVO.Subject, neVO.MessageBody, neVO.IsHtmlBody, neVO.Attachments, emlFileName);
            }
        }
        /// <summary>
        /// Prepare email notification file name including path string
        /// </summary>
        /// <param name="prjVO">ProjectInfoVO</param>
        private string PrepareEmailNotificationEmlFileName(ProjectInfoVO prjVO)
        {
            string _result = string.Empty;
            try
            {
                // The unique .eml name is built in the dissemination folder itself. For the error
                // email (null project), an empty string is passed in place of the project ID.
                if (disseminateFolderVO != null && prjVO != null) 
                    _result = FileTool.GetUniqueFileName(this.disseminateFolderVO.DisseminationFolder, prjVO.ProjectID, "eml");
                else _result = FileTool.GetUniqueFileName(this.disseminateFolderVO.DisseminationFolder, string.Empty, "eml");
            }
            catch (Exception ex)
            {
                // An exception is logged and rethrown, so the caller counts the email as not
                // sent.
                _result = string.Empty;
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
            return _result;
        }
        /// <summary>
        /// Prepare email content before sending
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareErrorDisseminateNotifyEmailContent(ref NotifyEmailVO neVO)
        {
            // Uses the same sequence as PrepareNotifyEmailContent, but with the fixed error
            // subject and the folder's error recipient list, and with a body built without a
            // project.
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
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Prepare email content before sending
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        /// <param name="prjVO">ProjectInfoVO</param>
        private void PrepareNotifyEmailContent(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            try
            {
                // Each step fills its own fields of the same message value object: sender,
                // subject, To recipients, body, then attachments. Any step's exception is logged
                // and rethrown, so the email for that project is not sent.
                this.PrepareNotifyEmailSenderInfo(ref neVO);
                this.PrepareNotifyEmailSubjectInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailRecipientInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailMessageBodyInfo(ref neVO, prjVO);
                this.PrepareNotifyEmailAttachmentinfo(ref neVO);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Prepare email notification sender email information
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyEmailSenderInfo(ref NotifyEmailVO neVO)
        {
            // The sender address comes only from configuration and never from the project.
            if (neVO != null) neVO.From = this.webtAppConfig.WebtConfigInstance.NotificationSenderEmail;
        }
        /// <summary>
        /// Prepare error dissemination notification email Subject infomation
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyErrorDisseminateEmailSubjectInfo(ref NotifyEmailVO neVO)
        {
            if (neVO != null)
                neVO.Subject = string.Format("Email notification from EVNEVIA message system (error dissemination)");
        }
        /// <summary>
        /// Prepare email notification Subject infomation
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyEmailSubjectInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            if (neVO != null)
            {
                // With ProjectID "P42" the subject ends "for project P42". A null project leaves
                // it ending in "for project ".
                string _id = prjVO != null ? prjVO.ProjectID : string.Empty;
                neVO.Subject = string.Format("Email notification from EVNEVIA message system for project {0}", _id);
            }
        }
        /// <summary>
        /// Prepare error dissemination email notification recipient email address information
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyErrorDisseminateEmailRecipientInfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null && this.disseminateFolderVO.ErrorDisseminateErrorRecipientList != null && 
                    this.disseminateFolderVO.ErrorDisseminateErrorRecipientList.Count > 0)
                {
                    // Every error recipient is added without the IncludeToSendEmailNotify filter
                    // used for project recipients.
                    foreach (RecipientInfoVO _rpObj in this.disseminateFolderVO.ErrorDisseminateErrorRecipientList)
                    {
                        neVO.AddToRecipient(_rpObj.PersonEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Prepare email notification recipient email address information
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyEmailRecipientInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            try
            {
                if (neVO != null && prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO _rpObj in prjVO.RecipientList)
                    {
                        // Only recipients flagged IncludeToSendEmailNotify are added. If none are
                        // flagged, the To list stays empty, and this method does not stop the
                        // send.
                        if (_rpObj.IncludeToSendEmailNotify) neVO.AddToRecipient(_rpObj.PersonEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Prepare email notification message body info
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        /// <param name="prjVO">ProjectInfoVO</param>
        private void PrepareNotifyEmailMessageBodyInfo(ref NotifyEmailVO neVO, ProjectInfoVO prjVO)
        {
            try
            {
                if (neVO != null && disseminateFolderVO != null)
                {
                    string bodyMesg = string.Empty;
                    bool _isHtmlFormat = false;
                    //Build up email notification body message
                    IWebtEmailNotifyBodyBuilder _builder = new WebtEmailNotifyTextBodyTemplate();
                    // The builder returns both the text and whether it is HTML, through out
                    // parameters.
                    _builder.BuildupEmailNotifyBodyMessage(out bodyMesg, out _isHtmlFormat, this.disseminateFolderVO, prjVO);
                    // An empty body leaves MessageBody at whatever the new value object already
                    // holds.
                    if (!CheckNullEmptyString.IsNullEmptyString(bodyMesg))
                        neVO.MessageBody = bodyMesg;

                    // Set even when the body was empty, so the flag always reflects what the
                    // builder reported.
                    neVO.IsHtmlBody = _isHtmlFormat;
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        /// <summary>
        /// Prepare email notification message attachment information
        /// </summary>
        /// <param name="neVO">NotifyEmailVO</param>
        private void PrepareNotifyEmailAttachmentinfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null && disseminateFolderVO != null)
                {
                    if (disseminateFolderVO != null) 
                    {
                        // When the folder's own .eml file is named and exists, it is the only
                        // attachment and FolderFileList is ignored.
                        if (!CheckNullEmptyString.IsNullEmptyString(this.disseminateFolderVO.EmlFileInfo.FileName) && File.Exists(this.disseminateFolderVO.EmlFileInfo.FileName))
                        {
                            // A file that is in use is not attached. A validation error is added
                            // to the folder value object instead, and the email still goes out
                            // without that file.
                            if (!FileTool.IsFileInUse(this.disseminateFolderVO.EmlFileInfo.FileName))
                                neVO.AddAttachmentFilename(disseminateFolderVO.EmlFileInfo.FileName);
                            else
                                disseminateFolderVO.AddValidationError(ValidationErrorType.ValidationError, string.Format("File {0} is being be used or cannot be opened in exclusively mode.", disseminateFolderVO.EmlFileInfo.FileName));
                        }
                        else
                        {
                            // Fallback when there is no usable .eml file: every listed name is
                            // resolved against the dissemination folder.
                            if (disseminateFolderVO.FolderFileList != null && disseminateFolderVO.FolderFileList.Count > 0)
                            {
                                string _fileName;
                                foreach (string _fName in disseminateFolderVO.FolderFileList)
                                {
                                    _fileName = FileTool.FilePath(disseminateFolderVO.DisseminationFolder, _fName);
                                    // Missing files are skipped with no error. For example, with
                                    // FolderFileList {"a.xml", "b.pdf"} and b.pdf absent, only
                                    // a.xml is attached.
                                    if (File.Exists(_fileName))
                                    {
                                        if (!FileTool.IsFileInUse(_fileName))
                                            neVO.AddAttachmentFilename(_fileName);
                                        else
                                            disseminateFolderVO.AddValidationError(ValidationErrorType.ValidationError, string.Format("File {0} is being be used or cannot be opened in exclusively mode.", _fileName));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            // The only public way in; it always passes true.
            this.Dispose(true);
        }
        private void Dispose(bool disposing)
        {
            try
            {
                // The first call clears the references to the lock object, the configuration and
                // the folder value object. The disposing branch below does nothing more.
                if (!this.disposedValue)
                {
                    if (this.lockObj != null) this.lockObj = null;
                    this.webtAppConfig = null;
                    this.disseminateFolderVO = null;
                    if (disposing)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Set in finally, so the instance counts as disposed even if the clearing above
                // threw. Later calls skip the clearing but still run the GC calls below.
                this.disposedValue = true;
                try
                {
                    GC.SuppressFinalize(this);
                    // Forces a full garbage collection on every Dispose call. Any exception from
                    // it or from SuppressFinalize is swallowed.
                    GC.Collect();
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
    }
}
