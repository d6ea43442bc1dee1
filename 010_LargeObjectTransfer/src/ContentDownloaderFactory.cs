/*
 * Hands out a fresh ContentDownloader on each GetNewInstance call. Because it is a
 * MarshalByRefObject, remoting clients get a proxy to it, and it holds no state besides its
 * dispose flag.
 */
using System;
using System.Runtime.Remoting;

namespace LargeObjectTransfer
{
    public class ContentDownloaderFactory : MarshalByRefObject, IDisposable, IContentDownloaderFactory
    {
        bool disposedValue = false;

        public ContentDownloaderFactory()
        { }

        #region ExtendedOPs
        public void Dispose()
        {
            Dispose(true);
        }

        public IContentDownloader GetNewInstance()
        {
            // No instance is cached, so each caller owns the downloader it gets and must dispose
            // it.
            return new ContentDownloader();
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                    }
                }
            }
            catch
            { }
            finally
            {
                disposedValue = true;
                if (disposing)
                {
                    try
                    {
                        // Explicit disposal stops the finalizer from running and forces a
                        // collection, and any error here is swallowed.
                        GC.SuppressFinalize(this);
                        GC.Collect();
                    }
                    catch { }
                }
            }
        }

        ~ContentDownloaderFactory()
        {
            Dispose();
        }
        #endregion ExtendedOPs
    }
}
