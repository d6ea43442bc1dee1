using System;
using System.Reflection;
using log4net;
using Evnevia.DbDataService.WmsDbDataService;
using Evnevia.DbDataService.WebtDbDataService;
using Evnevia.DbDataService.SdctDbDataService;

namespace Evnevia.DbDataService.Helper
{
    /// <summary>
    /// Static-only holder for the startup checks on the three logging databases; the private
    /// constructor keeps it from being created.
    /// </summary>
    public sealed class DbDataServiceHelper
    {
        private DbDataServiceHelper() {
            
        }

        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Check whether the wms oms database are connectable
        /// </summary>
        public static void CheckWmsLoggerConnection()
        {
            // Each check builds a fresh service and does not dispose it; connectability is read
            // straight from that new instance.
            var iWmsDataService = new WmsDataService();

            // Any of these checks stops startup by throwing when the service ends up without a
            // data access layer.
            if (!iWmsDataService.DbCanConnect)
                throw new NullReferenceException("Wms logger database connection error.");
        }

        /// <summary>
        /// Check whether the webt oms database are connectable
        /// </summary>
        public static void CheckWebtLoggerConnection()
        {
            var iWebtDataService = new WebtDataService();

            if (!iWebtDataService.DbCanConnect)
                throw new NullReferenceException("Webt logger database connection error.");
        }

        /// <summary>
        /// Check whether the sdct oms database are connectable
        /// </summary>
        public static void CheckSdctLoggerConnection()
        {
            var iSdctDataService = new SdctDataService();

            if (!iSdctDataService.DbCanConnect)
                throw new NullReferenceException("Sdct logger database connection error.");
        }

    }
}
