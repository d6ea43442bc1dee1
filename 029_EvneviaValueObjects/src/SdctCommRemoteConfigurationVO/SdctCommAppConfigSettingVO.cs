/*
 * Holds the communication settings object and a list of user profiles, shared through the
 * SdctCommAppConfigSetting subclass, whose GetInstance hands back one stored instance. Property
 * setters swap whole references under a TimedLock on syncRoot and then refresh the modified date.
 * Profiles are added one at a time through AddUserProfileInfo, which skips user names already
 * present. ClearContent and Dispose drop the config and empty the list.
 */
using System.Collections;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.SdctCommRemoteConfigurationVO
{
	/// <summary>
	/// This SdctCommAppConfigSettingVO contains the setting info for the Sdct Communication. 
	/// </summary>	
	public class SdctCommAppConfigSettingVO : AbstractValueObject
	{

        public SdctCommAppConfigSettingVO():base()
        {            
        }

        #region Properties
        public SdctCommConfigVO SdctCommConfig
        {
            get
            {
                return sdctCommConfig;
            }
            set
            {
                // The lock is released in finally, so a throw from RenewalModifiedDate still frees
                // syncRoot.
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctCommConfig = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }

        public ArrayList SdctCommUserProfileList
        {
            get
            {
                return sdctCommUserProfileList;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    sdctCommUserProfileList = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// A null profile is ignored, and a list set to null through the setter is recreated before
        /// the duplicate scan.
        /// </summary>
        public void AddUserProfileInfo(SdctCommUserProfileVO obj)
        {
            if (obj != null)
            {
                if (sdctCommUserProfileList == null)
                    sdctCommUserProfileList = new ArrayList(255);

                bool addFlag = true;
                // check for user name duplication
                foreach (SdctCommUserProfileVO x in sdctCommUserProfileList)
                {
                    // Names match ignoring case, so with "Ops" stored a new "OPS" is not added;
                    // the scan stops at the first match.
                    if (string.Compare(x.UserName, obj.UserName, true) == 0)
                    {
                        addFlag = false;
                        break;
                    }
                }
                // Adding here does not refresh the modified date, unlike the setters.
                if (addFlag)
                    sdctCommUserProfileList.Add(obj);
            }
        }
        /// <summary>
        /// The list is emptied, not replaced, so a list passed in through the
        /// SdctCommUserProfileList setter is emptied for its caller as well.
        /// </summary>
        public void ClearContent()
        {
            sdctCommConfig = null;
            ClearUserProfileList();

        }
        /// <summary>
		/// This method will dispose components which are referenced to important external resources.
		/// </summary>
		/// <param name="disposing">bool</param>
		protected override void Dispose(bool disposing)			
		{
			try
			{
				if (!disposedValue)
				{
					// Clearing runs for both values of disposing, gated only by disposedValue.
					ClearContent();

					if (disposing)
					{
					}
				}
			}
			catch
			{}
			finally
			{
				base.Dispose(disposing);
			}
        }

        #region methods
        private void ClearUserProfileList()
        {
            if (sdctCommUserProfileList != null)
                sdctCommUserProfileList.Clear();
        }
        #endregion
		#region Declaration
        private SdctCommConfigVO sdctCommConfig;
        private ArrayList sdctCommUserProfileList = new ArrayList(255);
		#endregion

    }// end of class definition

    /// <summary>
    /// This SdctCommAppConfigSetting class is just a singleton class;
    /// </summary>
    public class SdctCommAppConfigSetting : SdctCommAppConfigSettingVO
    {
        private static SdctCommAppConfigSetting mObj;
        private static bool mCheckFlag;
        private SdctCommAppConfigSetting()
            : base()
        {
        }
        public static SdctCommAppConfigSetting GetInstance()
        {
            // The flag marks creation: the first call builds and stores the object, and later
            // calls return that stored object.
            if (!mCheckFlag)
            {
                mObj = new SdctCommAppConfigSetting();
                mCheckFlag = true;
                return mObj;
            }
            else
                return (mObj);
        }
    }
}
