/*
 * Message texts the service writes to its log; the {0} in the start and stop messages takes a
 * formatted timestamp.
 */
namespace Evnevia.WMSSVC
{
    public sealed class ClassVars
    {
        public const string WmsStartMsg = "Wms service starts at {0}";
        public const string WmsStopMsg = "Wms service is stopped at {0}";
        public const string WmsMonitorPop3Msg = "Start monitoring Pop3 process......";
        public const string WmsMonitorFolderMsg = "Start monitoring folder process......";
        public const string WmsGetConfigExceptionMsg = "Cannot initialize application configuration setting.";        

        /// <summary>
        /// The private constructor keeps the class from being instantiated.
        /// </summary>
        private ClassVars()
        {
        }
    }
}
