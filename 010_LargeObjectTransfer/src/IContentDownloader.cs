/*
 * Contract for a disposable downloader that writes content of a given size, optionally to a chosen
 * folder and file name.
 */
using System;

namespace LargeObjectTransfer
{
    public interface IContentDownloader : IDisposable
    {
        void DownloadContent(IDownloadableContent content, long totalSize, IDownloadConfirmation confirmation);

        void DownloadContent(IDownloadableContent content, long totalSize, IDownloadConfirmation confirmation, string destFolder, string fileName);
    }
}
