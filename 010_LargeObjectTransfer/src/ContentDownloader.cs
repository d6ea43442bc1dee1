/*
 * Wraps a Downloader behind a remotable object: each DownloadContent call builds a new Downloader,
 * which starts its own thread to write the content to a file, and keeps it until Dispose releases
 * it. The downloader's file name is copied at call time so callers can read it through
 * StreamFileName.
 */
using System;
using System.Runtime;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using log4net;

namespace LargeObjectTransfer
{
    public class ContentDownloader : MarshalByRefObject, IContentDownloader
    {
        #region Fields
        bool disposedValue = false;
        private Downloader dObj;
        string _streamFile = string.Empty;
        #endregion Fields

        #region Methods

        public string StreamFileName
        {
            get { return _streamFile; }
        }

        public void DownloadContent(IDownloadableContent content, long totalSize, IDownloadConfirmation confirmation)
        {
            // Empty folder and file name are handed on, so the Downloader's own defaults pick
            // both.
            DownloadContent(content, totalSize, confirmation, string.Empty, string.Empty);
        }
        
        public void DownloadContent(IDownloadableContent content, long totalSize, IDownloadConfirmation confirmation, string destFolder, string fileName)
        {
            dObj = new Downloader(content, totalSize, confirmation, destFolder, fileName);
            // The Downloader fills in its file name on its background thread, so this copies
            // whatever that field holds at this moment.
            _streamFile = dObj.StreamFileName;
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        if (dObj != null)
                        {
                            dObj.Dispose();
                            dObj = null;
                        }
                    }
                }
            }
            catch
            { }
            finally
            {
                // Set in finally, so the object counts as disposed even if disposing the
                // downloader threw, because the catch swallows that error.
                disposedValue = true;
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

        ~ContentDownloader()
        {
            Dispose();
        }

        #endregion Methods
    }
}
