namespace Evnevia.WinSvrConfiguration
{
    /// <summary>
    /// WinSvrConfigSettingVO clasa vo z podstawowymi danymi dla serwerowej aplikacji windowsowej
    /// </summary>
    public class WinSvrConfigSettingVO
    {
        /// <summary>
        /// Fields start as empty strings so callers never read null before a lookup fills them in.
        /// </summary>
        private string svrApplPath = string.Empty;
        private string svrApplName = string.Empty;

        private string svrApplConf = string.Empty;

        /// <summary>
        /// A public constructor lets the helper return a separate record per lookup, apart from the
        /// shared settings object.
        /// </summary>
        public WinSvrConfigSettingVO()
        {

        }

        /// <summary>
        /// ścieżka do wykonywalnego pliku ze skrzynkąserwerową
        /// </summary>
        public string SvrApplPath
        {
            get
            {
                return svrApplPath;
            }
            set
            {
                svrApplPath = value;
            }
        }

        /// <summary>
        /// nazwa wykonywalnego pliku ze skrzynkąserwerową
        /// </summary>
        public string SvrApplName
        {
            get
            {
                return svrApplName;
            }
            set
            {
                svrApplName = value;
            }
        }

        /// <summary>
        /// nazwa pliku konfiguracyjnego wywoływanego przez plik skrzynki serwerowej
        /// </summary>
        public string SvrApplConf
        {
            get
            {
                return svrApplConf;
            }
            set
            {
                svrApplConf = value;
            }
        }
    }

    /// <summary>
    /// WinSvrConfigSetting, odpowiedzialna za udostępnienie danych do obsłogi serwerowego skrzynki Windows
    /// </summary>
    public class WinSvrConfigSetting:WinSvrConfigSettingVO
    {
        #region Atributes

        /// <summary>
        /// The one shared instance handed out by GetInstance; values written into it are seen by
        /// every caller.
        /// </summary>
        private static WinSvrConfigSetting mObj;
        /// <summary>
        /// Set once the shared instance exists, so later calls reuse it instead of creating a new
        /// one.
        /// </summary>
        private static bool mCheckFlag;

        #endregion

        #region Constructor

        /// <summary>
        /// The private constructor means instances can only come from GetInstance.
        /// </summary>
        private WinSvrConfigSetting()
        {
        }

        #endregion

        #region Public Method

        /// <summary>
        /// GetInstance udostępnia obiekt singleton klasy WinSvrConfigSetting w celu obsługi
        /// danych ze skrzynki serwerowej
        /// </summary>
        public static WinSvrConfigSetting GetInstance()
        {
            // The first call creates the shared object; every later call returns that same object,
            // so data written by GetWinSvrInfo persists between calls.
            if (mCheckFlag == false)
            {
                mObj = new WinSvrConfigSetting();
                mCheckFlag = true;
                return mObj;
            }
            else
                return mObj;
        }

        #endregion
    }
}
