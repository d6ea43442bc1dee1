/*
 * Value objects for folder monitoring. FolderMonitorVO tracks a monitored folder's name, state,
 * iteration count and dissemination folder. ConversionProfileFolderMonitorVO adds conversion
 * profile and folder settings and a list of conversion file names with case-insensitive duplicates
 * dropped. ConversionSyncLockObject hands out one lock object through a singleton created on first
 * use. The setters for name, state, dissemination folder and conversion settings call
 * RenewalModifiedDate, but the IterationCount and ConversionFileList setters do not.
 */
using System;
using System.Collections;
using Common.LoggerHelper;

using DisseminateValidationManager.ValueObjects;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.ValueObjects.SdctConfigurationVO;

namespace Evnevia.FolderMonitorManager.ValueObjects
{
    [Serializable]
    public class FolderMonitorVO : Evnevia.ValueObjects.AbstractValueObject
    {
        protected string folderName = string.Empty;
        protected int iterationCount = 0;
        protected FolderState folderState = FolderState.Nil;
        protected DisseminationFolderVO dissemFolderVO = null;

        public FolderMonitorVO()
        {
        }

        public FolderMonitorVO(string folderName) : this()
        {
            this.folderName = folderName;
        }

        /// <summary>
        /// Unlike the other setters, changing the count does not renew the modified date.
        /// </summary>
        public int IterationCount
        {
            get	{ return this.iterationCount; }
            set	{ this.iterationCount = value; }
        }

        public string FolderMonitorName
        {
            get	
            { 
                return this.folderName;
            }
            set	
            { 
                this.folderName = value;
                this.RenewalModifiedDate();
            }
        }

        public FolderState FolderState
        {
            get	
            { 
                return this.folderState;
            }
            set	
            { 
                this.folderState = value;
                this.RenewalModifiedDate();
            }
        }

        public DisseminationFolderVO DisseminationFolder
        {
            get	
            { 
                return this.dissemFolderVO;
            }
            set	
            { 
                this.dissemFolderVO = value;
                this.RenewalModifiedDate();
            }
        }
    }


    [Serializable]
    public class ConversionProfileFolderMonitorVO : FolderMonitorVO
    {
        protected SdctConversionProfileVO sdctConversionProfileVO = null;
        protected SdctConversionFolderVO sdctConversionFolderVO = null;
        /// <summary>
        /// 255 is only the starting capacity, not a limit on the list size.
        /// </summary>
        protected ArrayList conversionFileList = new ArrayList(255);

        public ConversionProfileFolderMonitorVO()
        {
        }

        public ConversionProfileFolderMonitorVO(string folderName) : this()
        {
            this.folderName = folderName;
        }

        /// <summary>
        /// True only when the dissemination folder, its info and its XML document are all present.
        /// </summary>
        public bool HasDisseminateProtocolFile
        {
            get
            {
                bool hasXmlProtocol = false;
                if (this.dissemFolderVO != null && this.dissemFolderVO.DisseminationInfo != null && this.dissemFolderVO.DisseminationInfo.DisseminationXmlDocument != null)
                    hasXmlProtocol = true;

                return hasXmlProtocol;
            }
        }

        public SdctConversionProfileVO SdctConversionProfile
        {
            get	
            { 
                return this.sdctConversionProfileVO;
            }
            set	
            { 
                this.sdctConversionProfileVO = value;
                this.RenewalModifiedDate();
            }
        }

        public SdctConversionFolderVO SdctConversionFolderVO
        {
            get	
            { 
                return this.sdctConversionFolderVO;
            }
            set	
            { 
                this.sdctConversionFolderVO = value;
                this.RenewalModifiedDate();
            }
        }

        public ArrayList ConversionFileList
        {
            get { return this.conversionFileList; }
            // The setter accepts null. AddConversionFileList creates a new list when it finds
            // null.
            set { this.conversionFileList = value; }
        }



        /// <summary>
        /// Null or empty names are ignored, and a name already present ignoring case is not added
        /// again. For example, with "A.txt" stored, adding "a.TXT" leaves the list unchanged. The
        /// check scans the whole list on each add.
        /// </summary>
        public void AddConversionFileList(string fileName)
        {
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) == false)
            {
                if (this.conversionFileList == null)
                    this.conversionFileList = new ArrayList(255);

                bool add = true;
                foreach (string cfileName in this.conversionFileList)
                {
                    if (string.Compare(cfileName, fileName, true) == 0)
                    {
                        add = false;
                        break;
                    }
                }
                if (add == true)
                    this.conversionFileList.Add(fileName);
            }
        }
    }

    /// <summary>
    /// Each instance owns its own lock object, so code must share one instance to share the lock.
    /// </summary>
    public class ConversionSyncLockObjectVO
    {
        private object lockObj = new object();

        public ConversionSyncLockObjectVO()
        {
        }

        public object LockObject
        {
            get	{ return this.lockObj; }
        }
    }

    public class ConversionSyncLockObject : ConversionSyncLockObjectVO
    {
        /// <summary>
        /// Stays null until the first GetInstance call. mCheckFlag records that the instance has
        /// been created.
        /// </summary>
        private static ConversionSyncLockObject mObj = null;
        private static bool mCheckFlag = false;
        private static readonly object mInitLock = new object();

        /// <summary>
        /// The constructor is private, so GetInstance is the only way to obtain an instance.
        /// </summary>
        private ConversionSyncLockObject() : base()
        {
        }
         
        /// <summary>
        /// Creates the instance on the first call and returns the same instance after that. The
        /// check-then-create runs under a lock, so first calls on different threads share one
        /// instance and so one lock object.
        /// </summary>
        public static ConversionSyncLockObject GetInstance()
        {
            lock (mInitLock)
            {
                if (mCheckFlag == false)
                {
                    mObj = new ConversionSyncLockObject();
                    mCheckFlag = true;
                    return mObj;
                }
                else
                    return mObj;
            }
        }
    }
}
