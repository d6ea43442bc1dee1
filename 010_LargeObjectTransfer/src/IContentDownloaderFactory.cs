/*
 * Contract for obtaining IContentDownloader instances.
 */
namespace LargeObjectTransfer
{
    public interface IContentDownloaderFactory
    {
        IContentDownloader GetNewInstance();
    }
}
