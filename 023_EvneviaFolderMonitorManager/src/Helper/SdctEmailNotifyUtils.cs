/*
 * Sends SDCT e-mail notifications for one conversion folder and files each sent message as an .eml
 * copy. ProceedEmailNotification picks one of two paths. If the folder has no error, it sends one
 * message per source file that has recipients. Otherwise it sends a single folder-error message to
 * the folder's error recipients. Each message is assembled by the Prepare* steps into a
 * NotifyEmailVO, sent through EvneviaCDOEmail, and written to a uniquely named .eml file in the
 * conversion folder. For a source file, that .eml is then copied to its destination folder and
 * backup folder, or to the process-error folder. The folder VO and the singleton app config are
 * read throughout and set only at construction.
 */
using System;
using System.IO;
using System.Reflection;

using log4net;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.DirectoryHelper;
using Common.ExceptionHelper;

using DisseminateValidationManager.ValueObjects;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.EmailValueObjects;
using Evnevia.ValueObjects.SdctConfigurationVO;

using Evnevia.SMTP;
using EmailNotifyTemplateManager;

namespace Evnevia.FolderMonitorManager.Helper
{
    public class SdctEmailNotifyUtils : IDisposable
    {
        #region Constructors and Destructor

        /// <summary>
        /// The folder VO is required. A null argument raises NullReferenceException at once, so
        /// later methods can mostly rely on scfObj being set.
        /// </summary>
        public SdctEmailNotifyUtils(SdctConversionFolderVO scObj)
        {
            if (scObj == null)
                throw new NullReferenceException("SdctConversionFolderVO is null reference.");

            scfObj = scObj;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns true unless building or sending any single message throws. A failure on one
        /// source file is logged and sets the result to false, but the loop goes on to the
        /// remaining files. Exceptions outside those inner try blocks, for example from HasError,
        /// are logged and rethrown. The per-file branch runs only when the folder has no error and
        /// lists at least one source file. Otherwise the folder-error branch runs, but only if
        /// error recipients exist. With neither, nothing is sent and true is returned.
        /// </summary>
        public bool ProceedEmailNotification()
        {
            bool procFlag = true;
            NotifyEmailVO neVO = null;

            try
            {
                // send email notification about source file error or successfule conversion
                if (scfObj != null) 
                {
                    if (!scfObj.HasError() && 
                        scfObj.ConversionSourceFileList != null && 
                        scfObj.ConversionSourceFileList.Count > 0) 
                    {
                        foreach (SdctConversionSourceFileVO sfObj in scfObj.ConversionSourceFileList) 
                        {
                            Log4NetHelper.WriteInfoLog(
                                iLog, 
                                string.Format("Send SDCT conversion email notification for file {0}......", sfObj.ConversionSourceFile));
                            // Files without recipients are skipped silently after the log line,
                            // and they do not affect the result.
                            if (sfObj.RecipientList != null && sfObj.RecipientList.Count > 0) 
                            {
                                // send email notification
                                try
                                {
                                    // A fresh NotifyEmailVO is created for each message, so
                                    // recipients and attachments never carry over between files.
                                    neVO = new NotifyEmailVO();
                                    PrepareNotifyEmailContent(ref neVO, sfObj);
                                    SendSmtpEmailNotification(neVO, sfObj);
                                }
                                catch (Exception ex)
                                {
                                    procFlag = false;
                                    Log4NetHelper.WriteExceptionLog(
                                        iLog, 
                                        ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                                        MethodInfo.GetCurrentMethod().Name);
                                }
                            }
                        }
                    }
                    else if (scfObj.ConversionFolderErrorRecipientList != null && 
                             scfObj.ConversionFolderErrorRecipientList.Count > 0) 
                    {
                        try
                        {
                            // send error email notification when loading source content fails
                            neVO = new NotifyEmailVO();
                            PrepareConversionFolderErrorNotifyEmailContent(ref neVO);
                            // A null source file makes PrepareEmailNotificationEmlFileName use no
                            // name prefix. It also makes
                            // CopyNotificationEmlFileToDestinationFolder skip copying, so the
                            // folder-error .eml stays only in the conversion folder.
                            SendSmtpEmailNotification(neVO, null);
                        }
                        catch (Exception ex)
                        {
                            procFlag = false;
                            Log4NetHelper.WriteExceptionLog(
                                iLog, 
                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                                MethodInfo.GetCurrentMethod().Name);
                        }
                    }
                }

                return procFlag;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        #region Private Method IMethod Implementation

        /// <summary>
        /// Sets From from the configured NotificationSenderEmail. A missing config or an empty
        /// sender throws. Because this runs first in both content builders, such a message fails
        /// before any other part is built, and the caller logs it as a failed notification.
        /// </summary>
        private void PrepareNotifyEmailSenderInfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null)
                {
                    if (sdctAppConfig != null && !CheckNullEmptyString.IsNullEmptyString(sdctAppConfig.SdctConfigInstance.NotificationSenderEmail))
                        neVO.From = sdctAppConfig.SdctConfigInstance.NotificationSenderEmail;
                    else
                        throw new ArgumentNullException("Sender email address for WMS email notification is null reference.");
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// optFlag chooses the subject. True gives the per-file wording with the source file name,
        /// or an empty name when sfVO is null. False gives the folder-error wording with the
        /// conversion folder name.
        /// </summary>
        private void PrepareNotifyEmailSubjectInfo(
            ref NotifyEmailVO neVO, 
            SdctConversionSourceFileVO sfVO, 
            bool optFlag)
        {
            if (optFlag)
            {
                if (neVO != null)
                {
                    string fileName = sfVO != null ? sfVO.ConversionSourceFile : string.Empty;
                    neVO.Subject = string.Format("Email notification from SDCT for file {0}", fileName);
                }
            }
            else
            {
                string folerName = scfObj != null ? scfObj.ConversionFolder : string.Empty;
                neVO.Subject = string.Format("Email notification from SDCT about failure detecting source content in {0}", folerName);
            }
        }

        /// <summary>
        /// Only recipients whose IncludeToSendEmailNotify flag is set are added to To. If none are
        /// flagged, the message is still built and sent with an empty To list.
        /// </summary>
        private void PrepareNotifyEmailRecipientInfo(ref NotifyEmailVO neVO, SdctConversionSourceFileVO sfVO)
        {
            try
            {
                if (neVO != null && sfVO != null && 
                    sfVO.RecipientList != null && sfVO.RecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO riVO in sfVO.RecipientList)
                    {
                        if (riVO.IncludeToSendEmailNotify)
                            neVO.AddToRecipient(riVO.PersonEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds the body with the plain-text SDCT template from the folder VO and the source
        /// file. sfVO is null for the folder-error message. An empty body leaves MessageBody
        /// unchanged, while IsHtmlBody is always overwritten with the builder's flag.
        /// </summary>
        private void PrepareNotifyEmailMessageBodyInfo(ref NotifyEmailVO neVO, SdctConversionSourceFileVO sfVO)
        {
            try
            {
                if (neVO != null && scfObj != null)
                {
                    string msgBody = string.Empty;
                    bool isBodyHtml = false;
                    ISDCTEmailNotifyBodyBuilder sdctNotifyBodyBuilder = new SDCTEmailNotifyTextBodyTemplate();
                    sdctNotifyBodyBuilder.BuildupEmailNotifyBodyMessage(
                        out msgBody, 
                        out isBodyHtml, 
                        scfObj, 
                        sfVO);
                    if (!CheckNullEmptyString.IsNullEmptyString(msgBody))
                        neVO.MessageBody = msgBody;
                    neVO.IsHtmlBody = isBodyHtml;
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The converted source file is always the first attachment. Each entry in
        /// AttachmentFileList is then rebuilt by FileTool.FilePath from ConversionSourceFolder and
        /// the name that ExtractFileNameFromPathFile takes from that entry, so any folder part of
        /// the entry is not used.
        /// </summary>
        private void PrepareNotifyEmailAttachmentinfo(ref NotifyEmailVO neVO, SdctConversionSourceFileVO sfVO)
        {
            try
            {
                if (neVO != null && sfVO != null)
                {
                    neVO.AddAttachmentFilename(sfVO.ConversionSourceFile);
                    if (sfVO.AttachmentFileList != null && sfVO.AttachmentFileList.Count > 0)
                    {
                        string fileToAttach = string.Empty;
                        foreach (string fName in sfVO.AttachmentFileList)
                        {
                            fileToAttach = FileTool.FilePath(
                                sfVO.ConversionSourceFolder, FileTool.ExtractFileNameFromPathFile(fName));
                            neVO.AddAttachmentFilename(fileToAttach);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds a per-file message in a fixed order: sender, subject, recipients, body,
        /// attachments. Any step that throws stops the rest, and the exception is logged again here
        /// before it reaches ProceedEmailNotification.
        /// </summary>
        private void PrepareNotifyEmailContent(ref NotifyEmailVO neVO, SdctConversionSourceFileVO sfVO)
        {
            try
            {
                PrepareNotifyEmailSenderInfo(ref neVO);
                PrepareNotifyEmailSubjectInfo(ref neVO, sfVO, true);
                PrepareNotifyEmailRecipientInfo(ref neVO, sfVO);
                PrepareNotifyEmailMessageBodyInfo(ref neVO, sfVO);
                PrepareNotifyEmailAttachmentinfo(ref neVO, sfVO);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Unlike the per-file recipients, every entry in ConversionFolderErrorRecipientList is
        /// added, with no IncludeToSendEmailNotify filter.
        /// </summary>
        private void PrepareNotifyConversionFolderErrorEmailRecipientInfo(ref NotifyEmailVO neVO)
        {
            try
            {
                if (neVO != null && scfObj != null && 
                    scfObj.ConversionFolderErrorRecipientList != null && 
                    scfObj.ConversionFolderErrorRecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO riVO in scfObj.ConversionFolderErrorRecipientList)
                        neVO.AddToRecipient(riVO.PersonEmail);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The folder-error message has the same sender, subject and body steps as a per-file
        /// message, but it gets the folder's error recipients and has no attachments.
        /// </summary>
        private void PrepareConversionFolderErrorNotifyEmailContent(ref NotifyEmailVO neVO)
        {
            try
            {
                PrepareNotifyEmailSenderInfo(ref neVO);
                PrepareNotifyEmailSubjectInfo(ref neVO, null, false);
                PrepareNotifyConversionFolderErrorEmailRecipientInfo(ref neVO);
                PrepareNotifyEmailMessageBodyInfo(ref neVO, null);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Creates destFolder if needed and copies the file into it under its own name, overwriting
        /// any existing file. Returns false only when an exception occurs. A missing source file or
        /// an empty destFolder is skipped and still returns true.
        /// </summary>
        private bool CopySourceFileToDestination(string sourcePathFile, string destFolder)
        {
            bool procFlag = true;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(sourcePathFile) &&
                    File.Exists(sourcePathFile) && 
                    !CheckNullEmptyString.IsNullEmptyString(destFolder))
                {
                    DirectoryTool.CreateDirectory(destFolder);
                    string fName = FileTool.FilePath(destFolder, 
                        FileTool.ExtractFileNameFromPathFile(sourcePathFile));
                    File.Copy(sourcePathFile, fName, true);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                procFlag = false;
            }

            return procFlag;
        }

        /// <summary>
        /// Decides where a sent .eml is filed, and returns false only if a copy fails or an
        /// exception occurs. A source file without error goes to its DestinationFolder. If that
        /// succeeds and a profile setting exists, it also goes to BackupFolder under the last-level
        /// name of the source folder. A source file with an error goes to ProcessErrorFolder under
        /// that same last-level name. If the .eml is missing or either VO is null, nothing is
        /// copied and the result is true.
        /// </summary>
        private bool CopyNotificationEmlFileToDestinationFolder(string emlFileName, SdctConversionSourceFileVO sfObj)
        {
            bool procFlag = true;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(emlFileName) && File.Exists(emlFileName) && 
                    scfObj != null && sfObj != null)
                {
                    string destFolder = string.Empty;
                    if (!sfObj.HasError())
                    {
                        destFolder = sfObj.DestinationFolder;
                        // When the destination copy fails, the backup copy is not attempted.
                        if (!CopySourceFileToDestination(emlFileName, destFolder))
                            procFlag = false;
                        else
                        {
                            // copy mail file to success subfolder
                            if (scfObj.ConversionProfileSetting != null)
                            {
                                destFolder = FileTool.FilePath(
                                    scfObj.ConversionProfileSetting.BackupFolder, 
                                    FileTool.GetLastLevelSubFolderName(sfObj.ConversionSourceFolder));
                                procFlag = CopySourceFileToDestination(emlFileName, destFolder);
                            }
                        }
                    }
                    else
                    {
                        destFolder = 
                            FileTool.FilePath(
                                sdctAppConfig.SdctConfigInstance.ProcessErrorFolder, 
                                FileTool.GetLastLevelSubFolderName(sfObj.ConversionSourceFolder));
                        procFlag = CopySourceFileToDestination(emlFileName, destFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                procFlag = false;
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
            }

            return procFlag;
        }

        /// <summary>
        /// Gets a unique .eml path, sends the message, and then files the written .eml. If the file
        /// exists but filing fails, an IOException is thrown, so ProceedEmailNotification counts
        /// the notification as failed even though it was already sent. If no .eml file was
        /// produced, no copy is attempted.
        /// </summary>
        private void SendSmtpEmailNotification(NotifyEmailVO neVO, SdctConversionSourceFileVO sfObj)
        {
            string emlFileName = string.Empty;
            try
            {
                if (neVO != null) 
                {
                    emlFileName = PrepareEmailNotificationEmlFileName(sfObj);
                    if (!CheckNullEmptyString.IsNullEmptyString(emlFileName))
                    {
                        SendSmtpEmail(neVO, emlFileName);
                        // copy email notification .eml file to conversion destination folder
                        if (!CheckNullEmptyString.IsNullEmptyString(emlFileName) && File.Exists(emlFileName))
                        {
                            if (!CopyNotificationEmlFileToDestinationFolder(emlFileName, sfObj))
                                throw new IOException("Email notification message file copying error to destination folder.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds a unique .eml name in the conversion folder. With a source file, the prefix is
        /// its name without extension plus "-", so "report.xml" gives the prefix "report-". Without
        /// a source file, there is no prefix. Any exception is logged and rethrown.
        /// </summary>
        private string PrepareEmailNotificationEmlFileName(SdctConversionSourceFileVO sfObj)
        {
            string emailFileName = string.Empty;
            try
            {
                if (scfObj != null && sfObj != null)
                {
                    emailFileName = FileTool.GetUniqueFileName(
                        scfObj.ConversionFolder, 
                        FileTool.ExtractFileNameWithoutExt(sfObj.ConversionSourceFile) + "-", "eml");
                }
                else
                {
                    emailFileName = FileTool.GetUniqueFileName(
                        scfObj.ConversionFolder, 
                        string.Empty, "eml");
                }
            }
            catch (Exception ex)
            {
                emailFileName = string.Empty;
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }

            return emailFileName;
        }

        /// <summary>
        /// Configures the SMTP client from the app config and sends the message, passing
        /// emlFileName so the client receives the file path for the sent message. If the config,
        /// folder VO or message is null, nothing is sent and no error is raised.
        /// </summary>
        private void SendSmtpEmail(NotifyEmailVO neVO, string emlFileName)
        {
            EvneviaCDOEmail smtpMail = null;
            try
            {
                if (sdctAppConfig != null && scfObj != null && neVO != null)
                {
                    smtpMail = new EvneviaCDOEmail();
                    smtpMail.SmtpAuthentication =
                        sdctAppConfig.SdctConfigInstance.NotificationSMTPAuthentication;
                    smtpMail.SmtpServer = sdctAppConfig.SdctConfigInstance.NotificationSMTPServer;
                    smtpMail.SmtpSendUser = sdctAppConfig.SdctConfigInstance.NotificationSMTPLoginID;
                    // The SMTP password is kept in the config as a base-64 AES value and is
                    // decrypted with the configured AESPrivateKey just before use.
                    smtpMail.SmtpSendUserPassword = Evnevia.ValueObjects.ValueObjectHelper.EncryptDecryptHelper.AESDecryptValueFromBCS64(
                        sdctAppConfig.SdctConfigInstance.AESPrivateKey, 
                        sdctAppConfig.SdctConfigInstance.NotificationSMTPLoginPassword);
                    smtpMail.SmtpPortNo = sdctAppConfig.SdctConfigInstance.NotificationSMTPPort;

                    smtpMail.SendMail(
                        neVO.From, 
                        neVO.To, 
                        neVO.Cc, 
                        neVO.Bcc, 
                        neVO.Subject,
                        neVO.MessageBody,
                        neVO.IsHtmlBody,
                        neVO.Attachments,
                        emlFileName);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(
                    iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), 
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
            finally
            {
                // The client is disposed whether or not sending succeeded. Errors from Dispose are
                // swallowed so they cannot replace an exception thrown by SendMail.
                try
                {
                    if (smtpMail != null)
                    {
                        smtpMail.Dispose();
                        smtpMail = null;
                    }
                }
                catch 
                {
                }
            }
        }

        #region Dispose Implement Statement

        /// <summary>
        /// Runs its work only on the first call. When called from Dispose, it clears the logger and
        /// lock references, suppresses finalization and forces a garbage collection. disposedValue
        /// is set in the finally block so that a second call does nothing. All exceptions here are
        /// swallowed. Because iLog is cleared, the instance should not be used for notifications
        /// after it is disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        if (iLog != null) iLog = null;
                        if (lockObj != null) lockObj = null;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    if (!disposedValue)
                    {
                        disposedValue = true;
                        if (disposing)
                        {
                            GC.SuppressFinalize(this);
                            GC.Collect();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        // 添加此代码以正确实现可处置模式。
        public void Dispose()
        {
            // Public entry point for the dispose pattern, calling the shared disposal logic with
            // disposing set to true.
            Dispose(true);
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Per-instance logger, set to null by Dispose.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private bool disposedValue = false;
        private object lockObj = new object();
        /// <summary>
        /// The folder being processed. It is set once by the constructor, and all notification
        /// decisions read it.
        /// </summary>
        private SdctConversionFolderVO scfObj = null;
        /// <summary>
        /// App config singleton, fetched when the instance is created. It supplies the sender, SMTP
        /// settings, AES key and process-error folder.
        /// </summary>
        SdctAppConfigSetting sdctAppConfig = SdctAppConfigSetting.GetInstance();

        #endregion
        #endregion

        #endregion
    }
}
