/*
 * Writes content pulled from an IDownloadableContent into a file on a worker thread that the
 * constructor starts. The thread opens the target file with retries, then asks the source for
 * portions of at most PORTION_SIZE bytes until TotalSize bytes are written or the source returns
 * nothing. It reports percent progress and then completion through IDownloadConfirmation. Failures
 * are logged rather than thrown, so the caller learns of success only through Downloaded. Dispose
 * drops both callbacks and waits a few seconds for the thread before aborting it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Common;
using Common.DetermineValueHelper;
using Common.DirectoryHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.LoggerHelper;
using log4net;

namespace LargeObjectTransfer
{
    public class Downloader : IDisposable
    {
        #region Fields

        /// <summary>
        /// Seconds StopThread waits for the worker before aborting it.
        /// </summary>
        const int ThreadJoinSecond = 5;
        const int ThreadWaitSecond = 1;
        const int IterationRetry = 5;
        /// <summary>
        /// Seconds to wait after each failed attempt to create the output file.
        /// </summary>
        const int ThreadProcessWait = 10;
        const int ErrorLoopCount = 5;

        /// <summary>
        /// Upper bound on the bytes requested per GetNextPortion call.
        /// </summary>
        public const int PORTION_SIZE = 65500;
        const int TIMESTOWIPEOUTFILE = 5;

        bool disposedValue = false;
        /// <summary>
        /// Captured at construction so DownloadContent can restore the process current directory
        /// when it exits.
        /// </summary>
        string curDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        Thread thread;
        protected IDownloadableContent IDownloadableContent;
        protected long TotalSize;
        protected IDownloadConfirmation IDownloadConfirmation;
        protected string destinationDirectory = Common.SystemHelper.SystemTool.GetEnvVariable("TEMP");
        protected string tempDirectory = Common.SystemHelper.SystemTool.GetEnvVariable("TEMP");
        protected string destFileName = string.Empty;
        protected string strFileName = string.Empty;

        #endregion Fields

        #region Methods
        public Downloader(IDownloadableContent iDownloadableContent, long totalSize, IDownloadConfirmation iDownloadConfirmation)
            : this(iDownloadableContent, totalSize, iDownloadConfirmation, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Stores the inputs, resolves the folder and starts the worker at once. The file itself is
        /// created on the worker thread, so StreamFileName stays empty until the worker gets that
        /// far.
        /// </summary>
        public Downloader(IDownloadableContent iDownloadableContent, long totalSize, IDownloadConfirmation iDownloadConfirmation, string destFolder, string fileName)
        {
            this.IDownloadableContent = iDownloadableContent;
            this.TotalSize = totalSize;
            this.IDownloadConfirmation = iDownloadConfirmation;

            // The TEMP environment variable is passed as the fallback for when no folder is given.
            var destinationDirectory = NullVal.IfNullStringVal(destFolder, Common.SystemHelper.SystemTool.GetEnvVariable("TEMP"));
            this.destinationDirectory = destinationDirectory;
            destFileName = fileName;

            StopThread();
            thread = new Thread(DownloadContent);
            thread.Start();
        }

        public string StreamFileName
        {
            get
            {
                return strFileName;
            }
        }

        public void DownloadContent()
        {
            FileStream fileStream = null;
            try
            {
                if (IDownloadableContent != null)
                {
                    // A name from GetUniqueFileName in the destination folder is the fallback for
                    // an empty destFileName, and the folder is created before the file is opened.
                    string file = FileTool.FilePath(destinationDirectory, NullVal.IfNullStringVal(destFileName, FileTool.GetUniqueFileName(destinationDirectory, string.Empty, string.Empty)));
                    DirectoryTool.CreateDirectory(destinationDirectory);

                    strFileName = file;
                    int trying = 0;

                    // Pre-increment against an IterationRetry of 5 allows four attempts (trying 1
                    // to 4). Each failure sleeps ThreadProcessWait seconds, so about 40 seconds
                    // pass at most before giving up.
                    while (fileStream == null && (++trying < IterationRetry))
                    {
                        try
                        {
                            fileStream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                        }
                        catch
                        {
                            if (fileStream != null)
                                try { fileStream.Close(); }
                                catch { }
                            fileStream = null;
                            Thread.Sleep(TimeSpan.FromSeconds(ThreadProcessWait));
                        }
                    }

                    if (fileStream == null)
                        throw new IOException(string.Format(DllVars.ErrorCreateFileExceptionMsg, file));

                    long totalSize = 0;


                    // Example: a TotalSize of 100000 asks for 65500 bytes, then 34500. A TotalSize
                    // of zero or less skips the loop and leaves an empty file.
                    while (totalSize < TotalSize)
                    {
                        long portionSize = Math.Min(PORTION_SIZE, TotalSize - totalSize);

                        byte[] portion = IDownloadableContent.GetNextPortion(portionSize);
                        // A null or empty portion ends the loop early, and the shorter file is
                        // still reported as Downloaded.
                        if (portion != null && portion.Length > 0)
                        {
                            fileStream.Write(portion, 0, portion.Length);
                            // Flushed after each portion, so written data leaves the stream buffer
                            // before progress is reported.
                            fileStream.Flush();
                            totalSize += portion.Length;
                        }
                        else
                            break;

                        // Example: 32750 of 65500 bytes gives 3275000 / 65500 = 50. Multiplying
                        // first keeps the integer division from rounding every partial step down
                        // to zero.
                        int percent = (int)((totalSize * 100) / TotalSize);
                        if (IDownloadConfirmation != null)
                            IDownloadConfirmation.OneWayProgress(percent);
                    }
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                    // Waits ThreadWaitSecond after closing the file before signalling completion.
                    Thread.Sleep(TimeSpan.FromSeconds(ThreadWaitSecond));

                    if (IDownloadConfirmation != null)
                        IDownloadConfirmation.Downloaded();
                }
            }
            catch (Exception ex)
            {
                // The exception stops here, so Downloaded is not sent after a failure.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                try
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream = null;
                    }
                }
                catch
                { }

                // Runs on every exit path and resets the process-wide current directory to the
                // assembly folder.
                Directory.SetCurrentDirectory(curDir);
            }
        }

        private void WipeOutFile(string fileName)
        {
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) && File.Exists(fileName))
            {
                var wObj = new SecureDeleteFile();
                try
                {
                    Thread.Sleep(TimeSpan.FromSeconds(ThreadProcessWait));
                    wObj.WipeFile(fileName, TIMESTOWIPEOUTFILE);
                }
                catch (System.Exception ex)
                {
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                    throw;
                }
                wObj = null;
            }
        }

        private void StopThread()
        {
            try
            {
                if (thread != null)
                {
                    // Join waits up to ThreadJoinSecond seconds. A thread still running after that
                    // is aborted, and any error is swallowed.
                    if (!thread.Join(TimeSpan.FromSeconds(ThreadJoinSecond)))
                        thread.Abort();
                    thread = null;
                }
            }
            catch
            { }
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        // Callbacks are cleared before the thread is stopped, and the worker
                        // checks IDownloadConfirmation for null before each call.
                        IDownloadConfirmation = null;
                        IDownloadableContent = null;
                        StopThread();
                    }
                }
            }
            catch
            { }
            finally
            {
                if (!disposedValue) disposedValue = true;
                if (disposing)
                {
                    GC.SuppressFinalize(this);
                    GC.Collect();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        ~Downloader()
        {
            Dispose();
        }

        #endregion Methods
    }
}
