using System;
using System.Collections;
using System.Data;
using System.Reflection;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.SdctAdminConfigurationVO
{

    #region class SdctAdminProfileSetting
    /// <summary>
    /// This SdctAdminProfileSettingVO contains the SDCT Admin Profile Setting. 
    /// </summary>    
    /// 
    public class SdctAdminProfileSettingVO : AbstractValueObject
    {
        public SdctAdminProfileSettingVO()
            : base()
        {
        }


        #region Properties
        /// <summary>
        /// This property is to get/set the loginProfileList of this VO.
        /// </summary>
        public ArrayList LoginProfileList
        {
            // Returns the live list; callers changing it bypass the change notification.
            get
            {
                return sdctLoginProfileList;
            }
            set
            {
                // The old list is emptied and dropped before the new one is stored, so a caller
                // still holding the old list sees it empty; assigning the same list back keeps it.
                if (!object.ReferenceEquals(sdctLoginProfileList, value))
                    ClearLoginProfileList();
                sdctLoginProfileList = value;
                // Raises ValueObjectContentChanged with the accessor name, which is
                // "set_LoginProfileList".
                RenewalModifiedDate(MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// This property is to get/set the SdctAdminConfigVO of this VO.
        /// </summary>
        public SdctAdminConfigVO SdctAdminConfigVO
        {
            get
            {
                return sdctAdminConfigVO;
            }
            set
            {
                sdctAdminConfigVO = value;
                RenewalModifiedDate(MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// This property is to get/set the sdctAdminConfigDS of this VO.
        /// </summary>
        public System.Data.DataSet SdctAdminConfigDS
        {
            get
            {
                return sdctAdminConfigDS;
            }
            set
            {
                sdctAdminConfigDS = value;
                RenewalModifiedDate(MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        /// <summary>
        /// A public delegate field rather than an event, so any caller can overwrite or invoke it.
        /// </summary>
        public ValueObjectContentChangedHandler ValueObjectContentChanged;

        #region methods
        /// <summary>
        /// Adds a login profile unless Contains finds it, which by default compares references.
        /// Null is ignored, and creating a new list skips the change notification.
        /// </summary>
        public void AddUserLoginProfileInfo(SdctAdminUserLoginProfileVO arg)
        {
            if (arg != null)
            {
                if (sdctLoginProfileList == null)
                {
                    sdctLoginProfileList = new ArrayList(255);
                    sdctLoginProfileList.Add(arg);
                }
                else
                {
                    if (!sdctLoginProfileList.Contains(arg))
                    {
                        sdctLoginProfileList.Add(arg);
                        RenewalModifiedDate(MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }
        /// <summary>
        /// Leaves the list null, so a later add creates a new one.
        /// </summary>
        public void ClearContent()
        {
            ClearLoginProfileList();
            RenewalModifiedDate();

        }
        /// <summary>
        /// Any exception during the clear is swallowed.
        /// </summary>
        protected void ClearLoginProfileList()
        {
            try
            {
                if (sdctLoginProfileList != null)
                {
                    sdctLoginProfileList.Clear();
                    sdctLoginProfileList = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renews the modified date first, then notifies any handler with the changed property
        /// name.
        /// </summary>
        protected void RenewalModifiedDate(string changedPropertyName)
        {
            RenewalModifiedDate();

            // The null check and the call read the field separately, so a handler removed in
            // between could still be invoked.
            if (ValueObjectContentChanged != null)
                ValueObjectContentChanged(this, new ValueObjectContentChangedEventArgs(changedPropertyName));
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
                    // Content is cleared only when disposing is true; base Dispose always runs.
                    if (disposing)
                    {
                        // Free managed objects here.
                        try
                        {
                            ClearContent();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            { }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Declaration

        private DataSet sdctAdminConfigDS;
        private SdctAdminConfigVO sdctAdminConfigVO;
        private ArrayList sdctLoginProfileList = new ArrayList(255);
        #endregion

    }// end of class definition
    #endregion
    /// <summary>
    /// This SdctAdminAppProfileSetting class is just a singleton class;
    /// </summary>
    public class SdctAdminAppProfileSetting : SdctAdminProfileSettingVO
    {
        private static SdctAdminAppProfileSetting mObj;
        private static bool mCheckFlag;
        private SdctAdminAppProfileSetting()
            : base()
        {

        }

        /// <summary>
        /// Lazy singleton with no lock: two threads arriving together can each get a separate
        /// instance.
        /// </summary>
        public static SdctAdminAppProfileSetting GetInstance()
        {
            if (!mCheckFlag)
            {
                mObj = new SdctAdminAppProfileSetting();
                mCheckFlag = true;
                return mObj;
            }
            else
                return (mObj);
        }
    }
}
