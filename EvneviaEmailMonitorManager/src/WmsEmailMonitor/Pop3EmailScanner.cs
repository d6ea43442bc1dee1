using System;
using System.IO;
using System.Reflection;
using System.Threading;
using log4net;
using MailKit.Net.Pop3;
using MailKit.Security;
using MimeKit;
using Common.DirectoryHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;

namespace Evnevia.EmailMonitorManager.WmsEmailMonitor
{
    /// <summary>
    /// Polls one POP3 mailbox on its own background thread. Each message becomes a new unique
    /// sub-folder of the setting's monitor folder holding the message's attachments and the whole
    /// message as &lt;folder name&gt;.eml, which the folder monitor then processes. A message is
    /// deleted from the mailbox only after its folder has been written.
    /// </summary>
    public class Pop3EmailScanner : IDisposable
    {
        private const int DefaultThreadSleepMinute = 1;
        private const string EmlFileNameExtension = "eml";
        private const string MessageFolderPrefix = "Pop3-";

        private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private WmsPop3SettingVO pop3Setting = null;
        private CancellationTokenSource scanCancellation = new CancellationTokenSource();
        private Thread scanThread;

        /// <summary>
        /// Seconds that Dispose waits for the scan thread to end.
        /// </summary>
        private int threadJoinWaitSecond = 15;

        /// <summary>
        /// Starts scanning the mailbox at once; later scans follow every IterationThreadWaitMinute
        /// minutes of the service configuration.
        /// </summary>
        public Pop3EmailScanner(WmsPop3SettingVO pop3Setting)
        {
            if (pop3Setting == null || pop3Setting.MonitorFolder.IsNullEmptyString())
                throw new ArgumentNullException("POP3 setting or its monitor folder is null reference.");

            this.pop3Setting = pop3Setting;

            scanThread = new Thread(new ThreadStart(ProceedScanMailbox));
            scanThread.IsBackground = true;
            scanThread.Start();
        }

        /// <summary>
        /// The scan loop: a failed scan is logged and tried again at the next interval.
        /// </summary>
        private void ProceedScanMailbox()
        {
            Log4NetHelper.WriteInfoLog(iLog, string.Format("Start scanning POP3 mailbox {0} at {1}:{2} into {3}......", pop3Setting.Pop3UserName, pop3Setting.Pop3Server, pop3Setting.Pop3Port, pop3Setting.MonitorFolder));

            CancellationToken token = scanCancellation.Token;
            do
            {
                try
                {
                    ScanMailbox(token);
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
                }
            }
            while (!token.WaitHandle.WaitOne(TimeSpan.FromMinutes(GetIterationSleepTime())));

            Log4NetHelper.WriteInfoLog(iLog, string.Format("The process of scanning POP3 mailbox {0} stopped.", pop3Setting.Pop3UserName));
        }

        private int GetIterationSleepTime()
        {
            WmsAppConfigSetting wmsAppConfig = WmsAppConfigSetting.GetInstance();
            if (wmsAppConfig.WmsConfigInstance != null && wmsAppConfig.WmsConfigInstance.IterationThreadWaitMinute > 0)
                return wmsAppConfig.WmsConfigInstance.IterationThreadWaitMinute;
            return DefaultThreadSleepMinute;
        }

        /// <summary>
        /// Downloads every message of the mailbox into a message folder and deletes it from the
        /// mailbox; the deletions take effect when the session ends.
        /// </summary>
        private void ScanMailbox(CancellationToken token)
        {
            WmsConfigVO wmsConfig = WmsAppConfigSetting.GetInstance().WmsConfigInstance;

            using (Pop3Client client = new Pop3Client())
            {
                client.Connect(pop3Setting.Pop3Server, pop3Setting.Pop3Port, SecureSocketOptions.Auto, token);
                // The password is kept encrypted in the configuration, like the SMTP password.
                client.Authenticate(pop3Setting.Pop3UserName, EncryptDecryptHelper.AESDecryptValueFromBCS64(wmsConfig.AESPrivateKey, pop3Setting.Pop3Password), token);

                int count = client.Count;
                for (int i = 0; i < count; i++)
                {
                    MimeMessage message = client.GetMessage(i, token);
                    string messageFolder = WriteMessageFolder(message, wmsConfig.IncomingEmailBackupFolder);
                    client.DeleteMessage(i, token);

                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Email \"{0}\" from {1} is written to {2}.", message.Subject, message.From, messageFolder));
                }

                client.Disconnect(true, token);
            }
        }

        /// <summary>
        /// Writes the message into a unique folder under the staging folder and then moves that
        /// folder into the monitor folder, so the folder monitor never sees it half written.
        /// </summary>
        private string WriteMessageFolder(MimeMessage message, string stagingFolder)
        {
            DirectoryInfo staging = DirectoryTool.CreateUniqueSubfolder(stagingFolder.IsNullEmptyString() ? Path.GetTempPath() : stagingFolder, MessageFolderPrefix);

            int unnamed = 0;
            foreach (MimeEntity attachment in message.Attachments)
            {
                string fileName = attachment.ContentDisposition != null ? attachment.ContentDisposition.FileName : null;
                if (fileName.IsNullEmptyString() && attachment.ContentType != null)
                    fileName = attachment.ContentType.Name;
                fileName = fileName.IsNullEmptyString() ? null : Path.GetFileName(fileName.Replace('\\', '/'));
                if (fileName.IsNullEmptyString())
                    fileName = string.Format("attachment{0}.{1}", ++unnamed, attachment is MessagePart ? EmlFileNameExtension : "dat");

                using (FileStream stream = File.Create(Path.Combine(staging.FullName, fileName)))
                {
                    if (attachment is MessagePart)
                        ((MessagePart)attachment).Message.WriteTo(stream);
                    else
                        ((MimePart)attachment).Content.DecodeTo(stream);
                }
            }

            message.WriteTo(Path.Combine(staging.FullName, string.Format("{0}.{1}", staging.Name, EmlFileNameExtension)));

            Directory.CreateDirectory(pop3Setting.MonitorFolder);
            string messageFolder = Path.Combine(pop3Setting.MonitorFolder, staging.Name);
            Directory.Move(staging.FullName, messageFolder);

            return messageFolder;
        }

        #region IDisposable Support
        private bool disposedValue = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cancels a scan in progress and the wait between scans, and waits for the thread to end.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
                if (disposing)
                {
                    try
                    {
                        scanCancellation.Cancel();
                        if (scanThread != null && scanThread.IsAlive)
                            scanThread.Join(TimeSpan.FromSeconds(threadJoinWaitSecond));
                        scanThread = null;
                    }
                    catch (Exception ex)
                    {
                        Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }
        #endregion
    }
}
