/*
 * Adapts a Stream into an IDownloadableContent, reading from the stream's current position in
 * chunks sized by the caller. It is a MarshalByRefObject, so a remote downloader can pull chunks
 * through a proxy. Disposing it closes the wrapped stream.
 */
using System;
using System.IO;
using System.Reflection;
using Common;
using log4net;
using Common.LoggerHelper;

namespace LargeObjectTransfer
{
    public class ProviderBasedOnStream : MarshalByRefObject, IDownloadableContent, IDisposable
    {
        #region Members
        private Stream Stream = null;
        private bool disposedValue = false;
        ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Members

        #region Operations

        /// <summary>
        /// Takes ownership of the stream, since Dispose closes it.
        /// </summary>
        public ProviderBasedOnStream(Stream stream)
        { this.Stream = stream; }

        public byte[] GetNextPortion(long portionSize)
        {
            try
            {
                if (Stream != null)
                {
                    // Uses Length and Position, so the stream must be seekable. At the end of the
                    // stream the size is 0, so an empty array is returned, and that ends the
                    // Downloader loop.
                    long size = Math.Min(Stream.Length - Stream.Position, portionSize);
                    // The cast assumes portionSize fits in an int, and Downloader asks for at most
                    // PORTION_SIZE.
                    byte[] content = new byte[(int)size];
                    size = Stream.Read(content, 0, content.Length);
                    // Read may return fewer bytes than asked. Example: asking for 65500 and
                    // getting 40000 returns a 40000-byte copy, so callers never see trailing zero
                    // padding.
                    if (size != content.Length)
                    {
                        byte[] copy = new byte[(int)size];
                        Buffer.BlockCopy(content, 0, copy, 0, (int)size);
                        return copy;
                    }
                    else
                        return content;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Logged, then rethrown to the caller.
                Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            finally
            {
            }
        }
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        if (Stream != null)
                        {
                            Stream.Close();
                            Stream = null;
                        }
                    }
                }
            }
            catch
            { }
            finally
            {
                try
                {
                    // Marked disposed even when closing the stream threw. Explicit disposal also
                    // suppresses finalization and forces a collection.
                    if (!disposedValue) disposedValue = true;
                    if (disposing)
                    {
                        GC.SuppressFinalize(this);
                        GC.Collect();
                    }
                }
                catch
                { }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        ~ProviderBasedOnStream()
        {
            Dispose();
        }
        #endregion Operations
    }
}
