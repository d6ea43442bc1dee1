/*
 * Source that returns the next chunk of content, up to the requested size.
 */
namespace LargeObjectTransfer
{
    public interface IDownloadableContent
    {
        byte[] GetNextPortion(long portionSize);
    }
}
