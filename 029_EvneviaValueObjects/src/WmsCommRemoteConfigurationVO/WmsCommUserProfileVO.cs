/*
 * Describes one user of the communication service: an ID, user name, password and a validity
 * window. Setters take a TimedLock on the base syncRoot around the assignment and
 * RenewalModifiedDate and release it in finally; getters read without the lock. IsAdminUser
 * classifies a profile by its user name alone.
 */
using System;
using Common.ObjectHelper;

using Evnevia.ValueObjects;

namespace Evnevia.ValueObjects.WmsCommRemoteConfigurationVO
{
    #region "WmsCommUserProfileVO"
    [Serializable]
    public class WmsCommUserProfileVO:AbstractValueObject
    {
        #region "Constructor And Destructor"
        public WmsCommUserProfileVO()
        {
        }
        #endregion

        #region "Private Property"
        /// <summary>
        /// Defaults to -1 until ID is set.
        /// </summary>
        private long vID = -1;
        private String userName = String.Empty;
        private String password = String.Empty;
        /// <summary>
        /// The window defaults to DateTime.MinValue through DateTime.MaxValue, the widest range the
        /// type allows. This class does not check that EffectiveFrom precedes EffectiveTo or
        /// compare either with the current time.
        /// </summary>
        private DateTime effectiveFrom = DateTime.MinValue;
        private DateTime effectiveTo = DateTime.MaxValue;
        private const string AdminUser = "admin";
        #endregion

        #region "Public Property"
        public long ID
        {
            get
            {
                return this.vID;
            }
            set
            {

                // The lock is released through Dispose in finally, so it is freed even if
                // RenewalModifiedDate throws.
                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.vID = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public String UserName
        {
            get
            {
                return this.userName;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.userName = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public String Password
        {
            get
            {
                return this.password;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.password = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public DateTime EffectiveFrom
        {
            get
            {
                return this.effectiveFrom;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.effectiveFrom = value;
                    RenewalModifiedDate();
                }
                finally
                {
                    lockObj.Dispose();
                }
            }
        }
        public DateTime EffectiveTo
        {
            get
            {
                return this.effectiveTo;
            }
            set
            {

                TimedLock lockObj = TimedLock.Lock(this.syncRoot);
                try
                {
                    this.effectiveTo = value;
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
        /// Trims the user name and compares it with "admin" ignoring case, so " Admin " returns
        /// true and "administrator" returns false. Requires a non-null UserName, since Trim is
        /// called on it.
        /// </summary>
        public bool IsAdminUser()
        {
            return (String.Compare(this.userName.Trim(),AdminUser,true)==0);
        }
        #endregion
    }
    #endregion
}
