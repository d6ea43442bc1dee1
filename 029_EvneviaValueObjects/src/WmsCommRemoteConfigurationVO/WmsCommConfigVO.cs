/*
 * Holds the communication service settings: two AES key strings, two timing numbers, folder,
 * configuration and logger strings, and the service name. Every setter takes a TimedLock on the
 * base syncRoot, assigns the value, calls RenewalModifiedDate and releases the lock in a finally
 * block, so a throw from either step still frees it. Getters return the fields without taking that
 * lock. No setter validates or transforms its input, so empty strings, null and negative numbers
 * are stored as given.
 */
using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.WmsCommRemoteConfigurationVO
{
    #region "WmsCommConfigVO"
    public class WmsCommConfigVO:AbstractValueObject
    {
        #region "Constructor and Destructor"
        public WmsCommConfigVO()
        {
        }
        #endregion

        #region "Private Properties"
        /// <summary>
        /// Both key strings start empty and are kept exactly as assigned; this class performs no
        /// encryption or decryption with them.
        /// </summary>
        private string aesPublicKey = String.Empty;
        private string aesPrivateKey = String.Empty;
        /// <summary>
        /// Both timing values default to 0, unlike the 3 and 10 defaults of the admin
        /// configuration, and any int is accepted.
        /// </summary>
        private int remoteObjectRenewalMinute = 0;
        private int remoteObjectReactiveSpan = 0;
        /// <summary>
        /// The folder, configuration and logger strings start empty; this class does not check that
        /// they name existing paths or files.
        /// </summary>
        private string evneviaSchemaFolder = String.Empty;
        private string wmsSvcFolder = String.Empty;
        private string wmsSvcConfigurationSetting = String.Empty;
        private string wmsSvcLogger = String.Empty;
        private String wmsServiceName = String.Empty;
        #endregion

        #region "Public Properties"
        /// <summary>
        /// The getter reads the field directly, without the lock the setter holds.
        /// </summary>
        public String AESPublicKey
        {
            get
            {
                return this.aesPublicKey;
            }
            set
            {

                // This lock pattern repeats in every setter below: acquire on syncRoot, change the
                // field and the modified date, then release through Dispose in finally.
                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.aesPublicKey = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public String AESPrivateKey
        {
            get
            {
                return this.aesPrivateKey;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.aesPrivateKey = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public int RemoteObjectRenewalMinute
        {
            get
            {
                return this.remoteObjectRenewalMinute;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.remoteObjectRenewalMinute = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public int RemoteObjectReactiveSpan
        {
            get
            {
                return this.remoteObjectReactiveSpan;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.remoteObjectReactiveSpan = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public String WmsServiceName
        {
            get
            {
                return this.wmsServiceName;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsServiceName = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }

        public String EvneviaSchemaFolder
        {
            get
            {
                return this.evneviaSchemaFolder;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.evneviaSchemaFolder = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }

        public String WmsSvcFolder
        {
            get
            {
                return this.wmsSvcFolder;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsSvcFolder = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }

        public String WmsSvcConfigurationSetting
        {
            get
            {
                return this.wmsSvcConfigurationSetting;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsSvcConfigurationSetting = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }

        public String WmsSvcLogger
        {
            get
            {
                return this.wmsSvcLogger;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsSvcLogger = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }

        #endregion
    }

    #endregion
}
