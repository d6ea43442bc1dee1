/*
 * Holds the state of one conversion folder: its path, the conversion profile that sets the output
 * folder and extension, dissemination settings, a plain list of file names, a list of
 * SdctConversionSourceFileVO objects, and the error recipients. The property setters and the two
 * AddConversionSourceFile overloads take the TimedLock on the inherited lockObj and call
 * SetVODirtyStatus. Callers add source files and set the profile, then call
 * ConstructConversionDestinationFileName so that each source file object gets a destination path
 * under the profile's output folder and the folder's last subfolder name. Dispose empties and
 * drops all three lists, then disposes the profile and dissemination objects before the base
 * disposal runs.
 */
using System;
using System.Collections;


using Common;
using Common.FileHelper;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.SdctConfigurationVO;


namespace DisseminateValidationManager.ValueObjects
{
    /// <summary>
    /// Marked Serializable so instances can go through .NET serialization, which also requires
    /// every field type held here to be serializable.
    /// </summary>
    [Serializable]
    public class SdctConversionFolderVO : AbstractDisseminateValueObject
    {
        #region > Fields And Props Implementation <

        /// <summary>
        /// Stays null after the default constructor until the three-argument constructor or
        /// ConversionProfileSetting sets it, and ConstructConversionDestinationFileName does
        /// nothing while it is null.
        /// </summary>
        SdctConversionProfileVO               sdctCnvProfileVO        = null;
        /// <summary>
        /// LastLevelSubFolderName is derived from this path, so changing it also changes the folder
        /// that destination files are placed in.
        /// </summary>
        string                                folderName              = string.Empty;
        DisseminationProtocolVO               dissemVO                = new DisseminationProtocolVO();
        /// <summary>
        /// Holds plain file-name strings, unlike conversionSourceFileList, which holds objects; 255
        /// is only the initial capacity and not a limit.
        /// </summary>
        ArrayList                             folderFileList          = new ArrayList(255);
        /// <summary>
        /// Takes the local time at which the object is created unless it is overwritten through
        /// ReceiveDateTime.
        /// </summary>
        DateTime                              receiveDateTime         = DateTime.Now;
        /// <summary>
        /// Filled with RecipientInfoVO items by AddNotifyRecipientEmail and exposed as
        /// ConversionFolderErrorRecipientList.
        /// </summary>
        ArrayList                             notifyRecipientList     = new ArrayList(255);
        /// <summary>
        /// Every element is cast to SdctConversionSourceFileVO in the loops below, so an element of
        /// any other type put in through the setter raises InvalidCastException there.
        /// </summary>
        ArrayList                             conversionSourceFileList= new ArrayList(255);

        public SdctConversionFolderVO()
        {
            
        }

        /// <summary>
        /// Chaining to this() only runs the empty default constructor, because field initializers
        /// run in either case; schemaFolder is a member of the base class.
        /// </summary>
        public SdctConversionFolderVO(string conversionFilesFolder, 
                                      string schemaFolder,  
                                      SdctConversionProfileVO cpObj) : this()
        {
            this.folderName      = conversionFilesFolder;
            this.schemaFolder    = schemaFolder;
            this.sdctCnvProfileVO= cpObj;
        }

        public DateTime ReceiveDateTime
        {
            get
            {
                return receiveDateTime;
            }
            set
            {
                // Every setter here follows the same pattern: the assignment and SetVODirtyStatus
                // happen together inside the lock scope, which is released when the using block
                // ends.
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.receiveDateTime = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public string LastLevelSubFolderName
        {
            get
            {
                // Computed again from the current folderName on every read instead of being
                // cached.
                return FileTool.GetLastLevelSubFolderName(this.folderName);
            }
        }

        public SdctConversionProfileVO ConversionProfileSetting
        {
            get
            {
                return this.sdctCnvProfileVO;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.sdctCnvProfileVO = value;
                    this.SetVODirtyStatus();
                }
            }
        }


        public ArrayList ConversionSourceFileList
        {
            get
            {
                // Returns the stored list itself, so items added or removed through it bypass the
                // lock and SetVODirtyStatus.
                return this.conversionSourceFileList;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.conversionSourceFileList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public string ConversionFolder
        {
            get
            {
                return this.folderName;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.folderName = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public ArrayList FolderFileList
        {
            get
            {
                return this.folderFileList;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.folderFileList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public ArrayList ConversionFolderErrorRecipientList
        {
            get
            {
                return this.notifyRecipientList;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.notifyRecipientList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public DisseminationProtocolVO DisseminationInfo
        {
            get
            {
                return this.dissemVO;
            }
            set
            {
                using(ObjectHelper.TimedLock.Lock( this.lockObj))
                {
                    this.dissemVO = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        #endregion

        #region > Public Methods <

        /// <summary>
        /// These Clear methods empty the list in place and keep the same instance, without locking
        /// or calling SetVODirtyStatus; a null list is left null.
        /// </summary>
        public virtual void ClearFolderFileList()
        {
            if(this.folderFileList != null) folderFileList.Clear();
        }

        public virtual void ClearConversionSourceFileList()
        {
            if(this.conversionSourceFileList != null) this.conversionSourceFileList.Clear();
        }

        public virtual void ClearNotifyReceipientList()
        {
            if(this.notifyRecipientList != null) this.notifyRecipientList.Clear();
        }

        /// <summary>
        /// Fills DestinationFileName on each source file object and does nothing unless the list is
        /// non-empty and a profile is set. A file whose base name comes out empty is skipped and
        /// keeps whatever destination it had before.
        /// </summary>
        public virtual void ConstructConversionDestinationFileName()
        {
            string fileNameWithoutExt = string.Empty;

            if(this.conversionSourceFileList != null &&
                this.conversionSourceFileList.Count > 0 &&
                this.sdctCnvProfileVO != null)
            {
                foreach (SdctConversionSourceFileVO sourceFileVo in this.conversionSourceFileList)
                {
                    fileNameWithoutExt = Common.FileHelper.FileTool.ExtractFileNameWithoutExt(sourceFileVo.ConversionSourceFile);
                
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileNameWithoutExt))  
                    {
                        // If the source extension equals the output extension, ignoring case, the
                        // name comes from GetUniqueFileName in the target folder with the base
                        // name plus "-" as prefix; otherwise the extension is replaced, so base
                        // name report with output extension pdf becomes report.pdf inside
                        // OutputFolder joined with LastLevelSubFolderName.
                        if(String.Compare(FileTool.ExtractFileExtensionName(sourceFileVo.ConversionSourceFile),this.sdctCnvProfileVO.OutputFileExtension,
                                    true)==0)
                            sourceFileVo.DestinationFileName= FileTool.GetUniqueFileName(FileTool.FilePath(sdctCnvProfileVO.OutputFolder,this.LastLevelSubFolderName),
                                fileNameWithoutExt + "-", 
                                this.sdctCnvProfileVO.OutputFileExtension);
                        else
                            sourceFileVo.DestinationFileName = FileTool.FilePath(FileTool.FilePath(this.sdctCnvProfileVO.OutputFolder,
                                this.LastLevelSubFolderName), 
                                string.Format("{0}.{1}", fileNameWithoutExt, this.sdctCnvProfileVO.OutputFileExtension));
                    }
                }
            }
        }

        /// <summary>
        /// Removes only the first entry whose ConversionSourceFile equals fileName, ignoring case;
        /// the search runs without a lock and, unlike the add methods, the removal does not call
        /// SetVODirtyStatus.
        /// </summary>
        public virtual void RemoveConversionSourceFile(string fileName)
        {
            if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) && this.conversionSourceFileList != null &&
                conversionSourceFileList.Count > 0)
            {
                                
                SdctConversionSourceFileVO cvpObj = null;
                
                foreach(SdctConversionSourceFileVO item in conversionSourceFileList)
                {
                    if(string.Compare(fileName,item.ConversionSourceFile, true)==0) 
                    {
                        cvpObj = item;
                        break;
                    }
                }
                    
                if(cvpObj!= null)
                {
                    // This removal locks the list's SyncRoot rather than the lockObj that the add
                    // methods take.
                    using(ObjectHelper.TimedLock.Lock(conversionSourceFileList.SyncRoot))
                    {
                        conversionSourceFileList.Remove(cvpObj);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps fileName in a new SdctConversionSourceFileVO unless an entry with the same file
        /// name, ignoring case, already exists; a null or empty name is ignored, and a null list is
        /// recreated first.
        /// </summary>
        public virtual void AddConversionSourceFile(string fileName)
        {
            try
            {
                if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    if(this.conversionSourceFileList==null) this.conversionSourceFileList= new ArrayList(255);
                    bool itemNotFoundInTheList = true;

                    // The duplicate check runs before the lock is taken, and only the add itself
                    // happens inside the lock.
                    foreach(SdctConversionSourceFileVO item in conversionSourceFileList)
                    {
                        if(String.Compare(item.ConversionSourceFile, fileName, true)==0)
                        {
                            itemNotFoundInTheList = false;
                            break;
                        }
                    }
                        
                    if(itemNotFoundInTheList == true)
                    {
                        using(ObjectHelper.TimedLock.Lock(lockObj))
                        {
                            SdctConversionSourceFileVO cvpObj = new SdctConversionSourceFileVO(fileName);
                            conversionSourceFileList.Add(cvpObj);
                            this.SetVODirtyStatus();
                        }
                    }
                }
            }
            catch
            {
                // Rethrows the caught exception unchanged, which keeps its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Returns the first entry that matches fileName, ignoring case, or null when the name is
        /// empty, the list is null or empty, or nothing matches.
        /// </summary>
        public SdctConversionSourceFileVO GetConversionSourceFileInfo(string fileName)
        {
            SdctConversionSourceFileVO fileInfoObj = null;

            if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) &&
                this.conversionSourceFileList != null && conversionSourceFileList.Count > 0)
                    {
                                
                        
                        foreach(SdctConversionSourceFileVO item in conversionSourceFileList)
                        {
                            if(string.Compare(fileName,item.ConversionSourceFile, true)==0) 
                            {
                                fileInfoObj = item;
                                break;
                            }
                        }
            }
            
            return fileInfoObj;
        }

        /// <summary>
        /// Uses the same duplicate rule as the string overload, keyed on
        /// sourceFileVO.ConversionSourceFile; when a match already exists, the passed object is not
        /// added and the existing entry stays.
        /// </summary>
        public virtual void AddConversionSourceFile(SdctConversionSourceFileVO sourceFileVO)
        {
            try
            {
                if(sourceFileVO != null)
                {
                    if(this.conversionSourceFileList==null) this.conversionSourceFileList= new ArrayList(255);
                    bool itemNotFoundInTheList = true;

                    
                    foreach(SdctConversionSourceFileVO item in conversionSourceFileList)
                    {
                        if(String.Compare(item.ConversionSourceFile, sourceFileVO.ConversionSourceFile, true)==0)
                        {
                            itemNotFoundInTheList = false;
                            break;
                        }
                    }
                        
                    if(itemNotFoundInTheList == true)
                    {
                        using(ObjectHelper.TimedLock.Lock(lockObj))
                        {
                            conversionSourceFileList.Add(sourceFileVO);
                            this.SetVODirtyStatus();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The duplicate check uses ArrayList.Contains, so unlike the source-file list it is
        /// case-sensitive; a null name is accepted and stored, and no lock is taken.
        /// </summary>
        public virtual void AddSourceFile(string fileName)
        {

            try
            {
                if(this.folderFileList == null) this.folderFileList = new ArrayList(255);

                if (!this.folderFileList.Contains(fileName)) 
                {
                    this.folderFileList.Add(fileName);
                    this.SetVODirtyStatus();
                }
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// Duplicates are found by Contains through RecipientInfoVO's Equals, and a null argument
        /// is ignored.
        /// </summary>
        public virtual void AddNotifyRecipientEmail(RecipientInfoVO recipientInfoVO)
        {
            try
            {
                if(recipientInfoVO != null)
                {
                    if(this.notifyRecipientList == null) this.notifyRecipientList = new ArrayList(255);

                    if (!this.notifyRecipientList.Contains(recipientInfoVO)) 
                    {
                        this.notifyRecipientList.Add(recipientInfoVO);
                        this.SetVODirtyStatus();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        
        #endregion

        #region > Dispose Impelementation <
        /// <summary>
        /// An exception thrown by any cleanup step, such as disposing a member that is null, is
        /// swallowed by the empty catch and skips the steps after it, while the finally block still
        /// calls base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                try
                {
                    // The lists are cleared before their references are dropped, so any other
                    // holder of the same list instance also sees it empty.
                    this.ClearConversionSourceFileList();
                    this.ClearFolderFileList();
                    this.ClearNotifyReceipientList();


                    this.conversionSourceFileList   = null;
                    this.folderFileList             = null;
                    this.notifyRecipientList        = null;
                    this.dissemVO.Dispose();
                    this.dissemVO = null;
                    this.sdctCnvProfileVO.Dispose();
                    this.sdctCnvProfileVO = null;

                }
                catch{}
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}
