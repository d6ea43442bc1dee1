/*
 * Holds the main service configuration: a WmsConfigVO, a database connection string derived from
 * it, and five lists. The lists hold destination folder mappings, monitored folders, organization
 * email entries, POP3 monitors and predefined subject officer entries. Assigning WmsConfigInstance
 * rebuilds the connection string through BuildupDbConnectionString, which decrypts the stored
 * database password with the config's AES private key. Each list follows one pattern: its Add
 * method skips null and items already present, its setter empties a different old list before
 * replacing it, and its Clear method empties and nulls it. WmsAppConfigSetting exposes one shared
 * instance through GetInstance.
 */
using System;
using System.Collections;

using Evnevia.ValueObjects.ValueObjectHelper;

namespace Evnevia.ValueObjects.WmsConfigurationVO
{
    #region "WmsAppConfigSettingVO"
    [Serializable]
    public class WmsAppConfigSettingVO:AbstractValueObject
    {
        #region "Constructor and Destructor"
        public WmsAppConfigSettingVO()
        {
        }
        #endregion

        #region "Private properties"
        private WmsConfigVO wmsConfigVO = null;
        /// <summary>
        /// Derived from wmsConfigVO by the WmsConfigInstance setter. A value assigned through
        /// DbConnectionString lasts only until the next WmsConfigInstance assignment overwrites it.
        /// </summary>
        private string dbConnectString = string.Empty;
        /// <summary>
        /// Each list starts empty with capacity 255; this presizes the list and does not limit it.
        /// </summary>
        private ArrayList wmsDestFolderList = new ArrayList(System.Byte.MaxValue);
        private ArrayList wmsMonitorFolderList = new ArrayList(System.Byte.MaxValue);
        private ArrayList wmsOrganizationEmailList = new ArrayList(System.Byte.MaxValue);
        private ArrayList wmsPop3MonitorList = new ArrayList(System.Byte.MaxValue);
        private ArrayList wmsPredefinedSubjectOfficerList = new ArrayList(System.Byte.MaxValue);      
        #endregion

        #region "Public Properties"
        public string DbConnectionString
        {
            get
            {
                return this.dbConnectString;
            }
            set
            {
                this.dbConnectString = value;
                this.RenewalModifiedDate();
            }
        }
        public WmsConfigVO WmsConfigInstance
        {
            get
            {
                return this.wmsConfigVO;
            }
            set
            {
                this.wmsConfigVO = value;
                // Rebuilt before RenewalModifiedDate so the connection string matches the new
                // config when the change is recorded; assigning null yields an empty string. If
                // the build throws, the new config stays assigned while the connection string
                // keeps its old value.
                this.dbConnectString = this.BuildupDbConnectionString();
                this.RenewalModifiedDate();
            }
        }
        public ArrayList WmsDestFolderList
        {
            get
            {
                return this.wmsDestFolderList;
            }
            set
            {
                // A different old list is emptied in place before being replaced, so anyone still
                // holding a reference to it sees it empty.
                if (!object.ReferenceEquals(this.wmsDestFolderList, value))
                    this.ClearDestinationFolderList();
                // Value may be null, leaving the list null until AddDestinationFolderMappingInfo
                // recreates it.
                this.wmsDestFolderList = value;
                this.RenewalModifiedDate();
            }
        }        
        public ArrayList WmsMonitorFolderList
        {
            get
            {
                return this.wmsMonitorFolderList;
            }
            set
            {
                // Same clear-then-replace rule as WmsDestFolderList. Assigning the list already
                // held skips the clear, so its items survive.
                if (!object.ReferenceEquals(this.wmsMonitorFolderList, value))
                    this.ClearMonitorFolderList();
                this.wmsMonitorFolderList = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList WmsOrganizationEmailList
        {
            get
            {
                return this.wmsOrganizationEmailList;
            }
            set
            {
                if (!object.ReferenceEquals(this.wmsOrganizationEmailList, value))
                    this.ClearOrganizationEmailList();
                this.wmsOrganizationEmailList = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList WmsPop3MonitorList
        {
            get
            {
                return this.wmsPop3MonitorList;
            }
            set
            {
                if (!object.ReferenceEquals(this.wmsPop3MonitorList, value))
                    this.ClearPop3MonitorList();
                this.wmsPop3MonitorList = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList WmsPredefinedSubjectOfficerList
        {
            get
            {
                return this.wmsPredefinedSubjectOfficerList;
            }
            set
            {
                if (!object.ReferenceEquals(this.wmsPredefinedSubjectOfficerList, value))
                    this.ClearPredefinedSubjectOfficerEmailList();
                this.wmsPredefinedSubjectOfficerList = value;
                this.RenewalModifiedDate();
            }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Adds unless the argument is null or ArrayList.Contains, which uses the item's Equals,
        /// already finds it, and recreates the list when it is null. Both adding branches call
        /// RenewalModifiedDate; a duplicate does not. The four Add methods below follow the same
        /// steps for their own lists.
        /// </summary>
        public void AddDestinationFolderMappingInfo(WmsDestinationFolderMapperVO arg)
        {
            if (arg!=null)
                if (this.wmsDestFolderList == null)
                {
                    this.wmsDestFolderList = new ArrayList(System.Byte.MaxValue);
                    this.wmsDestFolderList.Add(arg);
                    this.RenewalModifiedDate();
                }
                else if(!this.wmsDestFolderList.Contains(arg))
                {
                    this.wmsDestFolderList.Add(arg);
                    this.RenewalModifiedDate();
                }
        }
        public void AddMonitorFolderInfo(WmsFolderSettingVO arg)
        {
            if (arg!=null)
                if (this.wmsMonitorFolderList == null)
                {
                    this.wmsMonitorFolderList = new ArrayList(System.Byte.MaxValue);
                    this.wmsMonitorFolderList.Add(arg);
                    this.RenewalModifiedDate();
                }
                else if(!this.wmsMonitorFolderList.Contains(arg))
                {
                    this.wmsMonitorFolderList.Add(arg);
                    this.RenewalModifiedDate();
                }
        }   
        public void AddOrganizationEmailInfo(WmsOrganizationEmailVO arg)
        {
            if (arg!=null)
                if (this.wmsOrganizationEmailList == null)
                {
                    this.wmsOrganizationEmailList = new ArrayList(System.Byte.MaxValue);
                    this.wmsOrganizationEmailList.Add(arg);
                    this.RenewalModifiedDate();
                }
                else if(!this.wmsOrganizationEmailList.Contains(arg))
                {
                    this.wmsOrganizationEmailList.Add(arg);
                    this.RenewalModifiedDate();
                }
        }
        public void AddPop3MonitorInfo(WmsPop3SettingVO arg)
        {
            if (arg!=null)
                if (this.wmsPop3MonitorList == null)
                {
                    this.wmsPop3MonitorList = new ArrayList(System.Byte.MaxValue);
                    this.wmsPop3MonitorList.Add(arg);
                    this.RenewalModifiedDate();
                }
                else if(!this.wmsPop3MonitorList.Contains(arg))
                {
                    this.wmsPop3MonitorList.Add(arg);
                    this.RenewalModifiedDate();
                }
        }
        public void AddPredefinedSubjectOfficerEmailInfo(WmsPredefinedSubjectOfficerEmailVO arg)
        {
            if (arg!=null)
                if (this.wmsPredefinedSubjectOfficerList == null)
                {
                    this.wmsPredefinedSubjectOfficerList = new ArrayList(System.Byte.MaxValue);
                    this.wmsPredefinedSubjectOfficerList.Add(arg);
                    this.RenewalModifiedDate();
                }
                else if(!this.wmsPredefinedSubjectOfficerList.Contains(arg))
                {
                    this.wmsPredefinedSubjectOfficerList.Add(arg);
                    this.RenewalModifiedDate();
                }
        }        
        /// <summary>
        /// Returns an empty string when no config is set. Otherwise it fills a Jet OLE DB
        /// connection format. Placeholders 0 to 2 take LoggerDb, LoggerDbLoginId and the password
        /// decrypted by EncryptDecryptHelper.AESDecryptValueFromBCS64 with the config's
        /// AESPrivateKey. Placeholders 3 to 7 take the fixed strings listed.
        /// </summary>
        public string BuildupDbConnectionString()
        {
            string result = string.Empty;
            
            if(this.wmsConfigVO != null)
            {
                string connectionFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id={1};Jet OLEDB:Database Password={2};" +
                "Mode={3};Jet OLEDB:Database Locking Mode={4};Jet OLEDB:Global Partial Bulk Ops={5};" + 
                "Jet OLEDB:Global Bulk Transactions={6};Jet OLEDB:SFP={7}";

                result = String.Format(connectionFormat,
                    this.wmsConfigVO.LoggerDb,
                    this.wmsConfigVO.LoggerDbLoginId,
                    EncryptDecryptHelper.AESDecryptValueFromBCS64(this.wmsConfigVO.AESPrivateKey,this.wmsConfigVO.LoggerDbLoginPassword),
                    "3",
                    "1",
                    "2",
                    "1",
                    "False");
            }
            return result;
        }
        /// <summary>
        /// Drops the config and clears every list, each ending null, then records a single change.
        /// dbConnectString is left as it was.
        /// </summary>
        public void ClearContent()
        {
            this.wmsConfigVO = null;
            this.ClearDestinationFolderList();
            this.ClearMonitorFolderList();
            this.ClearOrganizationEmailList();
            this.ClearPop3MonitorList();
            this.ClearPredefinedSubjectOfficerEmailList();
            this.RenewalModifiedDate();
        }
        #endregion

        #region "Protected Methods"
        /// <summary>
        /// Swallows exceptions from Clear. On success the field is null, so the getter returns null
        /// until the matching Add method or setter supplies a list. The four Clear methods below
        /// behave the same for their own lists.
        /// </summary>
        protected void ClearDestinationFolderList()
        {
            try
            {
                if(this.wmsDestFolderList != null)
                {
                    this.wmsDestFolderList.Clear();
                    this.wmsDestFolderList = null;
                }
            }
            catch
            {
            }
        }
        protected void ClearMonitorFolderList()
        {
            try
            {
                if(this.wmsMonitorFolderList != null)
                {
                    this.wmsMonitorFolderList.Clear();
                    this.wmsMonitorFolderList = null;
                }
            }
            catch
            {
            }
        }
        protected void ClearOrganizationEmailList()
        {
            try
            {
                if(this.wmsOrganizationEmailList != null)
                {
                    this.wmsOrganizationEmailList.Clear();
                    this.wmsOrganizationEmailList = null;
                }
            }
            catch
            {
            }
        }
        protected void ClearPop3MonitorList()
        {
            try
            {
                if(this.wmsPop3MonitorList != null)
                {
                    this.wmsPop3MonitorList.Clear();
                    this.wmsPop3MonitorList = null;
                }
            }
            catch
            {
            }
        }
        protected void ClearPredefinedSubjectOfficerEmailList()
        {
            try
            {
                if(this.wmsPredefinedSubjectOfficerList != null)
                {
                    this.wmsPredefinedSubjectOfficerList.Clear();
                    this.wmsPredefinedSubjectOfficerList = null;
                }
            }
            catch
            {
            }
        }        
        #endregion

        #region "Dispose Method"
        /// <summary>
        /// Cleanup runs once and only when disposing, through ClearContent. Both empty catches keep
        /// a failure from stopping base.Dispose in the finally block.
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
    }
    #endregion

    #region WmsAppConfigSetting
    /// <summary>
    /// Single-instance form of WmsAppConfigSettingVO; the private constructor leaves GetInstance as
    /// the only way to create it.
    /// </summary>
    public class WmsAppConfigSetting:WmsAppConfigSettingVO
    {
        #region "Constructor"
        private WmsAppConfigSetting()
		{

		}
		#endregion

		#region "Private Property"
		private static WmsAppConfigSetting mObj;
        private static bool mCheckFlag = false;
		#endregion

		#region "Get Instance"
		/// <summary>
		/// The first call creates the instance and sets mCheckFlag; later calls return the same
		/// object, so its configuration and lists are shared by every caller.
		/// </summary>
		public static WmsAppConfigSetting GetInstance()
		{
			if(!mCheckFlag)
			{								
				mObj = new WmsAppConfigSetting();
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
}
