/*
 * Callbacks that a download reports to. OneWay lets remoting callers send progress without waiting
 * for a reply.
 */
using System.Runtime.Remoting.Messaging;

namespace LargeObjectTransfer
{
    public interface IDownloadConfirmation
    {
        void Progress(int percent);

        [OneWay]
        void OneWayProgress(int percent);

        void Downloaded();
    }
}
