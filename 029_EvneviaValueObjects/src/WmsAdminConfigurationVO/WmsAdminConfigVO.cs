/*
 * Holds administrative settings for reaching a remote service. WmsAdminConfigVO is a flat set of
 * file names, replacement symbols and timing numbers, and WmsAdminUserLoginProfileVO describes one
 * login profile. WmsAdminProfileSettingVO combines a config object, a DataSet and a list of login
 * profiles. Unlike the others, it reports most changes through its ValueObjectContentChanged
 * delegate, passing the setter's name. WmsAdminAppProfileSetting hands out one shared instance of
 * that combination through GetInstance. Every setter ends by calling RenewalModifiedDate, so an
 * assignment is recorded even when the new value equals the old one.
 */
using System;
using System.Collections;

namespace Evnevia.ValueObjects.WmsAdminConfigurationVO
{
    #region "WmsAdminConfigVO"
    [Serializable]
    public class WmsAdminConfigVO:AbstractValueObject
    {
        #region "Private Properties"
        /// <summary>
        /// The two file names and four replacement symbols start empty and are stored exactly as
        /// assigned; this class does no substitution or path checking itself.
        /// </summary>
        private string remotingConfigurationTemplateFileName = String.Empty;
        private string clientRemotingConfigurationFile = String.Empty;
        private string remotingChannelReplacementSymbol = String.Empty;
        private string remotingFormatterReplacementSymbol = String.Empty;
        private string remotingServerReplacementSymbol = String.Empty;
        private string remotingPortNoReplacementSymbol = String.Empty;
        /// <summary>
        /// Defaults of 3, 10 and 2 apply until a setter runs. The setters accept any int, including
        /// zero or negatives, without range checks.
        /// </summary>
        private int remoteObjectRenewalMinute = 3;
        private int remoteObjectLifeSpanLimitMinute = 10;
        private int heartBeatInterval = 2;

        #endregion

        #region "Constructor And Destructor"
        public WmsAdminConfigVO()
        {
        }
        #endregion

        #region "Public Properties"
        public string RemotingConfigurationTemplateFileName
        {
            get
            {
                return this.remotingConfigurationTemplateFileName;
            }
            set
            {
                this.remotingConfigurationTemplateFileName = value;
                this.RenewalModifiedDate();
            }
        }
        public string ClientRemotingConfigurationFile
        {
            get
            {
                return this.clientRemotingConfigurationFile;
            }
            set
            {
                this.clientRemotingConfigurationFile = value;
                this.RenewalModifiedDate();
            }
        }
        public string RemotingChannelReplacementSymbol
        {
            get
            {
                return this.remotingChannelReplacementSymbol;
            }
            set
            {
                this.remotingChannelReplacementSymbol = value;
                this.RenewalModifiedDate();
            }
        }
        public string RemotingFormatterReplacementSymbol
        {
            get
            {
                return this.remotingFormatterReplacementSymbol;
            }
            set
            {
                this.remotingFormatterReplacementSymbol = value;
                this.RenewalModifiedDate();
            }
        }
        public string RemotingServerReplacementSymbol
        {
            get
            {
                return this.remotingServerReplacementSymbol;
            }
            set
            {
                this.remotingServerReplacementSymbol = value;
                this.RenewalModifiedDate();
            }
        }
        public string RemotingPortNoReplacementSymbol
        {
            get
            {
                return this.remotingPortNoReplacementSymbol;
            }
            set
            {
                this.remotingPortNoReplacementSymbol = value;
                this.RenewalModifiedDate();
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
                this.remoteObjectRenewalMinute = value;
                this.RenewalModifiedDate();
            }
        }
        public int RemoteObjectLifeSpanLimitMinute
        {
            get
            {
                return this.remoteObjectLifeSpanLimitMinute;
            }
            set
            {
                this.remoteObjectLifeSpanLimitMinute = value;
                this.RenewalModifiedDate();
            }
        }
        public int HeartBeatInterval
        {
            get
            {
                return this.heartBeatInterval;
            }
            set
            {
                this.heartBeatInterval = value;
                this.RenewalModifiedDate();
            }
        }
        #endregion
    }
    #endregion

    #region "WmsAdminProfileSettingVO"
    public class WmsAdminProfileSettingVO:AbstractValueObject
    {
        #region "Member Variable"
        /// <summary>
        /// Raw DataSet kept alongside the typed WmsAdminConfigVO. The two are assigned
        /// independently, and nothing here keeps them in step.
        /// </summary>
        private System.Data.DataSet wmsAdminConfigDS = null;
        private WmsAdminConfigVO wmsAdminConfigVO = null;
        /// <summary>
        /// Starts as an empty list with capacity 255. It becomes null after ClearLoginProfileList,
        /// until AddUserLoginProfileInfo or the setter supplies a list.
        /// </summary>
        private ArrayList wmsLoginProfileList = new ArrayList(System.Byte.MaxValue);
        #endregion

        #region "Constructor And Destructor"
        public WmsAdminProfileSettingVO()
        {
        }
        #endregion
    	
        #region "Public Properties"
        public WmsAdminConfigVO WmsAdminConfigVO
        {
            get
            {
                return this.wmsAdminConfigVO;
            }
            set
            {
            	this.wmsAdminConfigVO = value;
                // GetCurrentMethod inside a property setter yields the accessor's name, so
                // handlers receive "set_WmsAdminConfigVO" rather than "WmsAdminConfigVO".
                this.RenewalModifiedDate(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public System.Data.DataSet WmsAdminConfigDS
        {
            get
            {
                return this.wmsAdminConfigDS;
            }
            set
            {
                this.wmsAdminConfigDS = value;
                this.RenewalModifiedDate(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        public ArrayList LoginProfileList
        {
            get
            {
                return wmsLoginProfileList;
            }
            set
            {
                // Clears the old list in place before replacing it with a different list, so any
                // caller still holding the old list sees it empty.
                if (!object.ReferenceEquals(value, this.wmsLoginProfileList))
                    this.ClearLoginProfileList();
                wmsLoginProfileList = value;
                // Handlers receive "set_LoginProfileList". Value may be null here, which leaves
                // the property null until AddUserLoginProfileInfo recreates the list.
                this.RenewalModifiedDate(System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region "Public Method"
        /// <summary>
        /// Adds a login profile unless it is null or ArrayList.Contains already finds it; Contains
        /// compares with the item's Equals. When the list is null, it is recreated with the profile
        /// as its first item.
        /// </summary>
        public void AddUserLoginProfileInfo(WmsAdminUserLoginProfileVO arg)
        {
            if (arg!=null)
                if (this.wmsLoginProfileList == null)
                {
                    this.wmsLoginProfileList = new ArrayList(System.Byte.MaxValue);
                    this.wmsLoginProfileList.Add(arg);
                }
                else if(!this.wmsLoginProfileList.Contains(arg))
                {
                    this.wmsLoginProfileList.Add(arg);
                    this.RenewalModifiedDate(System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
        }
        /// <summary>
        /// Empties and drops the login profile list, then records the change through the
        /// parameterless RenewalModifiedDate, so no ValueObjectContentChanged notification is
        /// raised here.
        /// </summary>
        public void ClearContent()
        {
            this.ClearLoginProfileList();
            this.RenewalModifiedDate();
        }
        #endregion

        #region "Protected Methods"
        /// <summary>
        /// Exceptions from Clear are swallowed; on success the field is left null.
        /// </summary>
        protected void ClearLoginProfileList()
        {
            try
            {
                if (this.wmsLoginProfileList != null)
                {
                    this.wmsLoginProfileList.Clear();
                    this.wmsLoginProfileList = null;
                }
            }
            catch
            {
            }
        }
        #endregion

        #region "Protected Method"
        /// <summary>
        /// Records the change through the base RenewalModifiedDate first. Then, if any handler is
        /// attached, it raises ValueObjectContentChanged with this object as sender and the given
        /// name in the event arguments.
        /// </summary>
        protected void RenewalModifiedDate(string changedPropertyName)
        {
            this.RenewalModifiedDate();
            if (ValueObjectContentChanged != null)
            {
                ValueObjectContentChanged(this,new ValueObjectContentChangedEventArgs(changedPropertyName));
            }
        }
        #endregion

        #region "Dispose Method"
        /// <summary>
        /// Cleanup runs once and only when disposing, through ClearContent. The nested and outer
        /// empty catches keep a failure from stopping base.Dispose in the finally block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(!this.disposedValue)
                {
                    if(disposing)
                    {
                        try
                        {
                            this.ClearContent();
                        }
                        catch
                        {
                        }                        
                    }
                }
            }
            catch
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region "Public Event"
        /// <summary>
        /// A public delegate field rather than an event, so handlers are attached with += and
        /// outside code can also assign or invoke it directly. It is null until a handler is added.
        /// </summary>
        public ValueObjectContentChangedHandler  ValueObjectContentChanged;
        #endregion
    }
    #endregion

    #region "WmsAdminAppProfileSetting"
    public class WmsAdminAppProfileSetting:WmsAdminProfileSettingVO
    {
        #region "Constructor"
        /// <summary>
        /// The constructor is private, so GetInstance is the only way to obtain this type.
        /// </summary>
        private WmsAdminAppProfileSetting()
		{

		}
		#endregion

		#region "Private Property"
		/// <summary>
		/// Static state shared by all callers: mObj holds the single instance and mCheckFlag
		/// records that it has been created.
		/// </summary>
		private static WmsAdminAppProfileSetting mObj;
		private static bool mCheckFlag = false;
		#endregion

		#region "Get Instance"
		/// <summary>
		/// The first call creates the instance and sets the flag; later calls return that same
		/// object. Any settings placed on it are therefore shared across the application.
		/// </summary>
		public static WmsAdminAppProfileSetting GetInstance()
		{
			if(!mCheckFlag)
			{								
				mObj = new WmsAdminAppProfileSetting();
                mCheckFlag = true;
				return mObj;
			}
			else
			{
				return mObj;
			}
		}
        #endregion
    }
    #endregion

    #region WmsAdminUserLoginProfileVO
    [Serializable]
    public class WmsAdminUserLoginProfileVO:AbstractValueObject
    {
        #region "Constructor"
        public WmsAdminUserLoginProfileVO()
        {
        }
        #endregion

        #region "Member Variable"
        private bool wmsLastUsedFlag = false;
        private string wmsProfileName = string.Empty;
        /// <summary>
        /// A new profile starts with channel "tcp", port 5354 and formatter "binary"; the other
        /// strings start empty and the flag starts false.
        /// </summary>
        private string wmsServerChannel = "tcp";
        private string wmsServerName = string.Empty;
        private int wmsServerPort = 5354;
        private string wmsServerLogin = string.Empty;
        private string wmsServerPwd = string.Empty;
        private string wmsCommunicationFormatter = "binary";
        #endregion

        #region "Public Properties"
        /// <summary>
        /// Set per profile; nothing in this class keeps the flag unique across a profile list.
        /// </summary>
        public bool WmsLastUsedFlag
        {
            get	{return wmsLastUsedFlag;}
            set
            {
                this.wmsLastUsedFlag = value;
                this.RenewalModifiedDate();
            }
        }

        public string WmsProfileName
        {
            get	{return wmsProfileName;}
            set
            {
                this.wmsProfileName = value;
                this.RenewalModifiedDate();
            }
        }

        public string WmsServerChannel
        {
            get	{return wmsServerChannel;}
            set
            {
            	this.wmsServerChannel = value;
                this.RenewalModifiedDate();
            }
	    }

        public string WmsServerName
        {
            get	{return wmsServerName;}
            set
            {
            	this.wmsServerName = value;
                this.RenewalModifiedDate();
            }
	    }

        public int WmsServerPort
        {
            get	{return wmsServerPort;}
            set
            {
            	// Stores the absolute value, so -5354 becomes 5354. Math.Abs throws
            	// OverflowException for int.MinValue before the assignment, leaving the old port
            	// in place.
            	this.wmsServerPort = Math.Abs(value);
                this.RenewalModifiedDate();
            }
	    }

        public string WmsServerLogin
        {
            get	{return wmsServerLogin;}
            set
            {
            	this.wmsServerLogin = value;
                this.RenewalModifiedDate();
            }
	    }

        public string WmsServerPwd
        {
            get	{return wmsServerPwd;}
            set
            {
            	this.wmsServerPwd = value;
                this.RenewalModifiedDate();
            }
	    }

        public string WmsCommunicationFormatter
        {
            get	{return wmsCommunicationFormatter;}
            set
            {
            	this.wmsCommunicationFormatter = value;
                this.RenewalModifiedDate();
            }
	    }
        #endregion
    }
    #endregion
}
