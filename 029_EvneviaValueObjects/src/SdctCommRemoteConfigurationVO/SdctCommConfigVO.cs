using Common.ObjectHelper;

namespace Evnevia.ValueObjects.SdctCommRemoteConfigurationVO
{
	/// <summary>
	/// This SdctCommConfigVO contains the Configuration Setting for the Sdct Communication. 
	/// </summary>	
	public class SdctCommConfigVO : AbstractValueObject
	{

        public SdctCommConfigVO():base()
        {            
        }

        #region Properties
        /// <summary>
        /// This property will get/set the AESPublicKey that represents the property AESPublicKey of this VO.
        /// </summary>
        public string AESPublicKey
        {
            get
            {
                return aesPublicKey;
            }
            set
            {
                // Each setter locks syncRoot around the write and the date renewal; getters read
                // without locking.
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    // The key string is stored as given, with no format check.
                    aesPublicKey = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This property will get/set the AESPrivateKey that represents the property AESPrivateKey of this VO.
        /// </summary>
        public string AESPrivateKey
        {
            get
            {
                return aesPrivateKey;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    aesPrivateKey = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }

        /// <summary>
        /// This propery will get/set the number of minutes to renew the remote object 
        /// </summary>
        public int RemoteObjectRenewalMinute
        {
            get
            {
                return remoteObjectRenewalMinute;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    // The value is a minute count; zero is the default and nothing here rejects
                    // zero or negative values.
                    remoteObjectRenewalMinute = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }

        }
        /// <summary>
        /// This propery will get/set the number of minutes a remote object will be kept alive without connection  
        /// </summary>
        public int RemoteObjectReactiveSpan
        {
            get
            {
                return remoteObjectReactiveSpan;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    // Also a minute count, defaulting to zero with no range check.
                    remoteObjectReactiveSpan = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This propery will get/set the Sdct Windows Service Name 
        /// </summary>
        public string SdctServiceName
        {
            get
            {
                return sdctServiceName;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctServiceName = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This propery will get/set the Evnevia external schema file  
        /// </summary>
        public string EvneviaSchemaFolder
        {
            get
            {
                return evneviaSchemaFolder;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    evneviaSchemaFolder = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This propery will get/set the SDCT Windows Service File Folder  
        /// </summary>
        public string SdctSvcFolder
        {
            get
            {
                return sdctSvcFolder;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctSvcFolder = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This propery will get/set the SDCT Service Configuration Setting  
        /// </summary>
        public string SdctSvcConfigurationSetting
        {
            get
            {
                return sdctSvcConfigurationSetting;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctSvcConfigurationSetting = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This propery will get/set the SDCT Logger Name  
        /// </summary>
        public string SdctSvcLogger
        {
            get
            {
                return sdctSvcLogger;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctSvcLogger = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        #endregion



        #region Declaration
        private string aesPublicKey = string.Empty;
        private string aesPrivateKey = string.Empty;
        /// <summary>
        /// Both minute values start at 0, so they must be set before they are used.
        /// </summary>
        private int remoteObjectRenewalMinute = 0;
        private int remoteObjectReactiveSpan = 0;
        private string evneviaSchemaFolder = string.Empty;
        private string sdctSvcFolder = string.Empty;
        private string sdctSvcConfigurationSetting = string.Empty;
        private string sdctSvcLogger = string.Empty;
        private string sdctServiceName = string.Empty;

		#endregion


    }// end of class definition
}
