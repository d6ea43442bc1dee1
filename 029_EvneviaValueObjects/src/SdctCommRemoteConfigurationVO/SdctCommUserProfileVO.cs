using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.SdctCommRemoteConfigurationVO
{
	/// <summary>
	/// This SdctCommUserProfileVO contains the user profile for the Sdct Communication. 
	/// </summary>	
	public class SdctCommUserProfileVO : AbstractValueObject
	{

        public SdctCommUserProfileVO():base()
        {            
        }

        #region Properties
        /// <summary>
        /// This property will get/set the ID that represents the property ID of this VO.
        /// </summary>
        public long ID
        {
            get
            {
                return vID;
            }
            set
            {
                // Setters take syncRoot; getters read without locking.
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    vID = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This property will get/set the UserName that represents the property UserName of this VO.
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    // A null name makes IsAdminUser throw on Trim, because the setter does not
                    // guard against null.
                    userName = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This property will get/set the Password that represents the property Password of this VO.
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    // The password string is stored as given.
                    password = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This property will get/set the EffectiveFrom that represents the property EffectiveFrom of this VO.
        /// </summary>
        public DateTime EffectiveFrom
        {
            get
            {
                return effectiveFrom;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    effectiveFrom = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }
        /// <summary>
        /// This property will get/set the EffectiveTo that represents the property EffectiveTo of this VO.
        /// </summary>
        public DateTime EffectiveTo
        {
            get
            {
                return effectiveTo;
            }
            set
            {
                TimedLock timedLock = TimedLock.Lock(this.syncRoot);
                try
                {
                    effectiveTo = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    timedLock.Dispose();
                }
            }
        }


        #endregion

        #region methods

        #endregion

        #region Declaration
        private const string AdminUser = "admin";
        /// <summary>
        /// -1 marks a profile with no id assigned.
        /// </summary>
        private long vID = -1;
        private string userName = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// The default span from MinValue to MaxValue means no time limit unless one is set.
        /// </summary>
        private DateTime effectiveFrom = DateTime.MinValue;
        private DateTime effectiveTo = DateTime.MaxValue;

        #endregion


        /// <summary>
        /// True when the trimmed name equals "admin" ignoring case; " Admin " counts as admin.
        /// </summary>
        public bool IsAdminUser()
        {
            return ( string.Compare (userName.Trim(), AdminUser, true) == 0);
        }
    }// end of class definition
}
