namespace Evnevia.ValueObjects.SdctAdminConfigurationVO
{
	/// <summary>
	/// This SdctAdminConfigVO contains the Configuration Setting for the Sdct Communication. 
	/// </summary>
	public class SdctAdminConfigVO: AbstractValueObject
	{

        /// <summary>
        /// Setters here take no lock.
        /// </summary>
        public SdctAdminConfigVO():base()
        {            
        }
        #region Properties
        /// <summary>
        /// This property will get/set the RemotingConfigurationTemplateFileName that represents the property RemotingConfigurationTemplateFileName of this VO.
        /// </summary>
        public string RemotingConfigurationTemplateFileName
        {
            get
            {
                return remotingConfigurationTemplateFileName;
            }
            set
            {
                remotingConfigurationTemplateFileName = value;
                RenewalModifiedDate();
            }
        }

        /// <summary>
        /// This property will get/set the ClientRemotingConfigurationFile that represents the property ClientRemotingConfigurationFile of this VO.
        /// </summary>
        public string ClientRemotingConfigurationFile
        {
            get
            {
                return clientRemotingConfigurationFile;
            }
            set
            {
                clientRemotingConfigurationFile = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the RemotingChannelReplacementSymbol that represents the property RemotingChannelReplacementSymbol of this VO.
        /// </summary>
        public string RemotingChannelReplacementSymbol
        {
            get
            {
                return remotingChannelReplacementSymbol;
            }
            set
            {
                // The replacement symbols are strings that default to empty until set.
                remotingChannelReplacementSymbol = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the RemotingFormatterReplacementSymbol that represents the property RemotingFormatterReplacementSymbol of this VO.
        /// </summary>
        public string RemotingFormatterReplacementSymbol
        {
            get
            {
                return remotingFormatterReplacementSymbol;
            }
            set
            {
                remotingFormatterReplacementSymbol = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the RemotingServerReplacementSymbol that represents the property RemotingServerReplacementSymbol of this VO.
        /// </summary>
        public string RemotingServerReplacementSymbol
        {
            get
            {
                return remotingServerReplacementSymbol;
            }
            set
            {
                remotingServerReplacementSymbol = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the RemotingPortNoReplacementSymbol that represents the property RemotingPortNoReplacementSymbol of this VO.
        /// </summary>
        public string RemotingPortNoReplacementSymbol
        {
            get
            {
                return remotingPortNoReplacementSymbol;
            }
            set
            {
                remotingPortNoReplacementSymbol = value;
                RenewalModifiedDate();
            }
        }

        /// <summary>
        /// This property will get/set the RemoteObjectRenewalMinute that represents the property RemoteObjectRenewalMinute of this VO.
        /// </summary>
        public int RemoteObjectRenewalMinute
        {
            get
            {
                return remoteObjectRenewalMinute;
            }
            set
            {
                // Defaults are 3 minutes for renewal and 10 minutes for the lifespan limit;
                // nothing here checks that the limit exceeds the renewal value.
                remoteObjectRenewalMinute = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the RemoteObjectLifeSpanLimitMinute that represents the property RemoteObjectLifeSpanLimitMinute of this VO.
        /// </summary>
        public int RemoteObjectLifeSpanLimitMinute
        {
            get
            {
                return remoteObjectLifeSpanLimitMinute;
            }
            set
            {
                remoteObjectLifeSpanLimitMinute = value;
                RenewalModifiedDate();
            }
        }
        /// <summary>
        /// This property will get/set the HeartBeatInterval that represents the property HeartBeatInterval of this VO.
        /// </summary>
        public int HeartBeatInterval
        {
            get
            {
                return heartBeatInterval;
            }
            set
            {
                // The interval defaults to 2; nothing in this class gives its unit.
                heartBeatInterval = value;
                RenewalModifiedDate();
            }
        }
        #endregion

        #region Declaration
        private string remotingConfigurationTemplateFileName = string.Empty;
        private string clientRemotingConfigurationFile = string.Empty;
        private string remotingChannelReplacementSymbol = string.Empty;
        private string remotingFormatterReplacementSymbol = string.Empty;
        private string remotingServerReplacementSymbol = string.Empty;
        private string remotingPortNoReplacementSymbol = string.Empty;
        /// <summary>
        /// Defaults are used until the properties are set.
        /// </summary>
        private int remoteObjectRenewalMinute = 3;
        private int remoteObjectLifeSpanLimitMinute = 10;

        private int heartBeatInterval = 2;

		#endregion


    }// end of class definition
}
