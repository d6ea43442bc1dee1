/*
 * Holds the communication service settings: one WmsCommConfigVO plus a list of
 * WmsCommUserProfileVO entries whose user names are unique regardless of case. The two property
 * setters take a TimedLock on the base syncRoot around the assignment and RenewalModifiedDate. The
 * add and clear methods run without that lock. WmsCommAppConfigSetting exposes one shared instance
 * through GetInstance.
 */
using System;
using System.Collections;
using Common.ObjectHelper;

using Evnevia.ValueObjects.WmsCommRemoteConfigurationVO;

namespace Evnevia.ValueObjects.WmsCommRemoteConfigurationVO
{
    #region "WmsCommAppConfigSettingVO"
    public class WmsCommAppConfigSettingVO:AbstractValueObject
    {
        #region "Constructor And Destructor"
        public WmsCommAppConfigSettingVO()
        {

        }
        #endregion

        #region "Private property"
        private WmsCommConfigVO wmsCommConfig = null;
        private ArrayList wmsCommUserProfileList = new ArrayList(System.Byte.MaxValue);

        #endregion

        #region "Public Property"
        public WmsCommConfigVO WmsCommConfig
        {
            get
            {
                return this.wmsCommConfig;
            }
            set
            {
                // The lock is released in finally through Dispose, so a throw from
                // RenewalModifiedDate still frees it.
                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsCommConfig = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public ArrayList WmsCommUserProfileList
        {
            get
            {
                return this.wmsCommUserProfileList;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.wmsCommUserProfileList = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Ignores null, and any profile whose UserName matches a stored one under a
        /// case-insensitive String.Compare, so "Admin" and "admin" count as the same user.
        /// Recreates the list if it was set to null.
        /// </summary>
        public void AddUserProfileInfo(WmsCommUserProfileVO obj)
        {
            if(obj != null)
            {
                if(this.wmsCommUserProfileList == null)
                    this.wmsCommUserProfileList = new ArrayList(System.Byte.MaxValue);
                bool isAdd = true;
                foreach(WmsCommUserProfileVO vo in this.wmsCommUserProfileList)
                {
                    if(String.Compare(vo.UserName,obj.UserName,true)==0)
                    {
                        isAdd = false;
                        break;
                    }
                }
                if(isAdd)
                    this.wmsCommUserProfileList.Add(obj);
            }
        }

        /// <summary>
        /// Drops the config reference and empties the profile list. The same list object is kept,
        /// so the getter returns an empty list rather than null.
        /// </summary>
        public void ClearContent()
        {          
            this.wmsCommConfig = null;
            this.ClearUserProfileList();
        }
        #endregion

        #region "Dispose Method"
        /// <summary>
        /// On the first dispose, ClearContent runs whatever the disposing flag is. Exceptions are
        /// swallowed and base.Dispose still runs in finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(!this.disposedValue)
                {
                    this.ClearContent();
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

        #region "Private Method"
        private void ClearUserProfileList()
        {
            if(this.wmsCommUserProfileList != null)
                this.wmsCommUserProfileList.Clear();            
        }

        #endregion
    }      
    #endregion

    #region "WmsCommAppConfigSetting"
    public class WmsCommAppConfigSetting:WmsCommAppConfigSettingVO
    {
        #region "Constructor"
        private WmsCommAppConfigSetting()
		{

		}
		#endregion

		#region "Private Property"
		private static WmsCommAppConfigSetting mObj;
		private static bool mCheckFlag = false;
		#endregion

		#region "Get Instance"
		/// <summary>
		/// The first call creates the instance and sets mCheckFlag; later calls return the same
		/// object, shared by every caller.
		/// </summary>
		public static WmsCommAppConfigSetting GetInstance()
		{
			if(!mCheckFlag)
			{								
				mObj = new WmsCommAppConfigSetting();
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
