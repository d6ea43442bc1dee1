/*
 * Defines serializable value objects for the files that dissemination handles: a domain data file
 * with its attachments, schema and code-list pairs, destination folders, reference mapper entries
 * and related eml file names; single file records; person and recipient records; and a conversion
 * source file with its attachments and notify recipients. Every class derives from
 * AbstractDisseminateValueObject and shares its lockObj, SetVODirtyStatus and disposedValue. Most
 * setters take TimedLock on lockObj, store the value and then mark the object dirty. The Add
 * methods scan their list for an existing key before appending, and several create the list first
 * when it is null. DomainDataFileVO and SdctConversionSourceFileVO empty their lists in Dispose
 * before dropping them.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

using Common.ObjectHelper;
using Common.StringHelper;
using Common.FileHelper;

using Evnevia.ValueObjects.WebtConfigurationVO;

namespace DisseminateValidationManager.ValueObjects
{
    #region domain data file information value object
    /// <summary>
    /// public class DomainDataFileVO
    /// </summary>
    [Serializable]
    public class DomainDataFileVO : AbstractDisseminateValueObject
    {
        /// <summary>
        /// Type, ID and version start as Nil and empty strings, so an object built with the
        /// parameterless constructor reports no domain until these are set.
        /// </summary>
        private DomainDataFileType domainFileType = DomainDataFileType.Nil;
        private String domainID = String.Empty;
        private String domainVer = String.Empty;

        /// <summary>
        /// Starts as an empty FileInfoVO rather than null. On a fresh object HasDomainDataFile is
        /// false because FileName is empty, not because the reference is missing.
        /// </summary>
        private FileInfoVO domainData = new FileInfoVO();

        /// <summary>
        /// Holds FileInfoVO entries, and the two lists below hold SchemaFileInfoVO and
        /// DisseminateDestinationFolderVO. The foreach casts in the add methods depend on these
        /// types. The 255 is only the initial capacity, and the lists grow past it.
        /// </summary>
        private ArrayList domainDataAttachments = new ArrayList(255);
        private ArrayList schemaFileList = new ArrayList(255);
        private ArrayList destFolder = new ArrayList(255);

		#region reference mapper information
		/// <summary>
		/// Entries are WebtEdmsReferenceMapperVO, kept unique by ID when added through
		/// AddWebtEdmsReferenceMapperInfo.
		/// </summary>
		private ArrayList webtEdmsReferenceMapperList = new ArrayList(255);	//Holding WEBT-eDMS reference mapper information list
		#endregion End of reference mapper information
		
		#region related received letter (eml) file names
		/// <summary>
		/// Holds plain String paths or names. GetAllRelatedAttachmentAndSchemaFiles appends them
		/// after the attachment and schema file names.
		/// </summary>
		private ArrayList domainDataFileRelatedEmlFileList = new ArrayList(255);	//Related received letter (eml) file names of DomainDataFile
		#endregion End of related received letter (eml) file names
        
		public DomainDataFileVO()
            : base()
        {
        }

        /// <summary>
        /// Stores the caller's lists by reference in place of the defaults from the field
        /// initializers, so later adds go into the caller's lists. A null list argument makes the
        /// Has... checks return false, and AddDomainDataAttachment or AddDomainSchemaFile then do
        /// nothing.
        /// </summary>
        public DomainDataFileVO(DomainDataFileType dType, String domainId, String domainVer,
									FileInfoVO domainFile, ArrayList attachments, ArrayList schemaFiles)
            : this()
        {
            domainFileType = dType;
            domainID = domainId;
            this.domainVer = domainVer;
            domainData = domainFile;
            domainDataAttachments = attachments;
            schemaFileList = schemaFiles;

            // Marks the object dirty once, after all fields are set and without the lock the
            // setters use.
            this.SetVODirtyStatus();
        }
		
		#region constructor with reference mapper and related eml file information
		/// <summary>
		/// Chains to the six-argument constructor first, so the dirty mark is already set before
		/// these two lists are stored. The fields are written directly, so the property setters'
		/// clearing of the previously held list does not happen here.
		/// </summary>
		public DomainDataFileVO(DomainDataFileType dType, String domainId, String domainVer,
									FileInfoVO domainFile, ArrayList attachments, ArrayList schemaFiles
									,ArrayList webtReferenceMapperList,ArrayList ddfRelatedEmlFileList)
            : this(dType, domainId, domainVer, domainFile, attachments, schemaFiles)
        {
			webtEdmsReferenceMapperList = webtReferenceMapperList;
			domainDataFileRelatedEmlFileList = ddfRelatedEmlFileList;
        }
		#endregion End of constructor with reference mapper and related eml file information

        #region has domain data file info...
        /// <summary>
        /// True only when a file object exists and its FileName passes StringHelper's
        /// not-null-or-empty check.
        /// </summary>
        public bool HasDomainDataFile
        {
            get
            {
                return ((domainData != null &&
                        !StringHelper.CheckNullEmptyString.IsNullEmptyString(domainData.FileName))
                        ? true
                        : false);
            }
        }


		/// <summary>
		/// Performs the same test as DomainDataFileHasRelatedEmlFileInfo. A null list and an empty
		/// list both give false.
		/// </summary>
		public bool HasRelatedEmlFileInfo
		{
			get
			{
				return ((domainDataFileRelatedEmlFileList != null && domainDataFileRelatedEmlFileList.Count > 0)
							? true
							: false);
			}
		}

        public bool HasDomainDataAttachmentInfo
        {
            get
            {
                // Reads through the Attachments property, whose getter returns the field
                // unchanged, so the result matches a direct field check.
                return ((Attachments != null && Attachments.Count > 0)
                          ? true
                            : false);
            }
        }

        public bool HasDomainDataSchemaFileInfo
        {
            get
            {
                return ((schemaFileList != null && schemaFileList.Count > 0)
                            ? true
                            : false);
            }
        }
        #endregion
		
        /// <summary>
        /// This setter takes no lock and does not call SetVODirtyStatus, so replacing the folder
        /// list leaves the dirty status as it was.
        /// </summary>
        public ArrayList DestinationFolder
        {
            get
            {
                return this.destFolder;
            }
            set
            {
                this.destFolder = value;
            }
        }

        public FileInfoVO DomainDataFile
        {
            get
            {
                return domainData;
            }
            set
            {
                // Setters share one pattern: under TimedLock on the shared lockObj, store the
                // value, then call SetVODirtyStatus so the change is recorded.
                using (TimedLock.Lock(this.lockObj))
                {
                    this.domainData = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public DomainDataFileType DomainDataFileType
        {
            get
            {
                return domainFileType;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.domainFileType = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public String DomainID
        {
            get
            {
                return domainID;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.domainID = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public String DomainVersion
        {
            get
            {
                return domainVer;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.domainVer = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public ArrayList Attachments
        {
            get
            {
                return domainDataAttachments;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.domainDataAttachments = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public ArrayList SchemaFileList
        {
            get
            {
                return schemaFileList;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.schemaFileList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        /// <summary>
        /// Empties the current list object in place, so any holder of that reference sees it empty.
        /// A null list stays null, and the dirty status is not touched.
        /// </summary>
        public void ClearDestinationFolderList()
        {
            if (this.destFolder != null)
                this.destFolder.Clear();
        }

		#region reference mapper information on EVNEVIA-WEBT-eDMS model
		public bool HasWebtEdmsReferenceMappingInfo
		{
			get
			{
				return ((webtEdmsReferenceMapperList != null && webtEdmsReferenceMapperList.Count > 0)
							? true
							: false);
			}
		}

		/// <summary>
		/// Duplicates HasRelatedEmlFileInfo's check.
		/// </summary>
		public bool DomainDataFileHasRelatedEmlFileInfo
		{
			get
			{
				return ((domainDataFileRelatedEmlFileList != null && domainDataFileRelatedEmlFileList.Count > 0)
							? true
							: false);
			}
		}

		public ArrayList WebtEdmsReferenceMapperList
		{
			get
			{
				return webtEdmsReferenceMapperList;
			}
			set
			{
				// A different list held until now is emptied in place before the new one is taken, so any
				// other reference to that old list sees it empty afterwards.
				if (!Object.ReferenceEquals(webtEdmsReferenceMapperList, value))
					this.ClearWebtEdmsReferenceMapperList();
				// If a non-null list is replaced with null, the old list is cleared and the field
				// becomes null. Assigning the same list again keeps its contents. This setter
				// takes no lock.
				webtEdmsReferenceMapperList = value;
				this.SetVODirtyStatus();
			}
		}


		public ArrayList DomainDataFileRelatedEmlFileList
		{
			get
			{
				return domainDataFileRelatedEmlFileList;
			}
			set
			{
				// Follows the same replace-and-clear rule as WebtEdmsReferenceMapperList, so a
				// caller still holding the old list finds it emptied.
				if (!Object.ReferenceEquals(domainDataFileRelatedEmlFileList, value))
					this.ClearDomainDataFileRelatedEmlFileList();
				domainDataFileRelatedEmlFileList = value;
				this.SetVODirtyStatus();
			}
		}


		/// <summary>
		/// Ignores null and creates the list on first use. Duplicates are detected by == on ID, and
		/// a match leaves the list unchanged.
		/// </summary>
		public void AddWebtEdmsReferenceMapperInfo(WebtEdmsReferenceMapperVO arg)
		{
			if (arg != null)
			{
				if (webtEdmsReferenceMapperList == null)
				{
					webtEdmsReferenceMapperList = new ArrayList(255);
					webtEdmsReferenceMapperList.Add(arg);
					//Sync. latest status of VO to Form...
					this.SetVODirtyStatus();
				}
				else
				{
					// Appending to an existing list does not call SetVODirtyStatus; only the first
					// insertion above does.
					bool addNew = true;
					// Each element is cast to WebtEdmsReferenceMapperVO, so an element of another
					// type stored through the setter throws InvalidCastException here.
					foreach (WebtEdmsReferenceMapperVO refrMapper in webtEdmsReferenceMapperList)
					{
						if (refrMapper.ID == arg.ID)
						{
							addNew = false;
							break;
						}
					}

					if (addNew)
						webtEdmsReferenceMapperList.Add(arg);
				}
			}
		}

		/// <summary>
		/// Null or empty names are ignored. fullPathCompareFlag chooses the duplicate key: either
		/// the whole string or the result of ExtractFileNameFromPathFile. Both comparisons ignore
		/// case, and only an actual append marks the object dirty.
		/// </summary>
		public void AddDomainDataFileRelatedEmlFileInfo(String emlFileName, Boolean fullPathCompareFlag)
		{
			if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(emlFileName))
			{
				if (domainDataFileRelatedEmlFileList == null)
				{
					domainDataFileRelatedEmlFileList = new ArrayList(255);
					domainDataFileRelatedEmlFileList.Add(emlFileName);
					this.SetVODirtyStatus();
				}
				else 
				{
					bool addNew = true;
					foreach (String emlFn in domainDataFileRelatedEmlFileList)
					{
						if (fullPathCompareFlag)
						{
							// With the flag set, C:\Mail\A.eml and c:\mail\a.EML compare as 0 with
							// ignoreCase true, so the second is not added, while D:\A.eml would
							// be.
							if (String.Compare(emlFn, emlFileName, true) == 0)
							{
								addNew = false;
								break;
							}
						}
						else
						{
							// Without the flag, two entries whose extracted names match
							// case-insensitively count as one even if their folders differ, and
							// the path stored first is kept.
							if (String.Compare(Common.FileHelper.FileTool.ExtractFileNameFromPathFile(emlFn),
													Common.FileHelper.FileTool.ExtractFileNameFromPathFile(emlFileName),
													true) == 0)
							{
								addNew = false;
								break;
							}
						}
					}

					if (addNew)
					{
						domainDataFileRelatedEmlFileList.Add(emlFileName);
						this.SetVODirtyStatus();
					}
				}
			}
		}
		#endregion End of reference mapper information on EVNEVIA-WEBT-eDMS model


		#region get currently all related files
		/// <summary>
		/// Builds a new list on each call, so callers may change it without touching this object.
		/// The order is attachments, then each schema entry's schema file followed by its code-list
		/// file, then related eml names, with no duplicate removal across the three sources.
		/// Example: two attachments, one schema entry with both files named and one eml name give
		/// five entries.
		/// </summary>
		public ArrayList GetAllRelatedAttachmentAndSchemaFiles(Boolean onlyFileName)
		{
			ArrayList relatedFileArrayList = new ArrayList(255);
			if (domainDataAttachments != null &&
					domainDataAttachments.Count > 0)
			{
				// Attachment names are added without an empty check, so with onlyFileName false an
				// attachment whose FileName is empty contributes an empty entry.
				foreach (FileInfoVO afi in domainDataAttachments)
					relatedFileArrayList.Add(((onlyFileName)
												? Common.FileHelper.FileTool.ExtractFileNameFromPathFile(afi.FileName)
												: afi.FileName));
			}
			

			if (schemaFileList != null &&
					schemaFileList.Count > 0)
			{
				foreach (SchemaFileInfoVO sfiVO in schemaFileList)
				{
					// Each half of a schema pair is included only if its FileName is set, so an
					// entry holding only a schema file contributes one name.
					if (sfiVO.HasSchemaFileInfo)
						relatedFileArrayList.Add(((onlyFileName)
													? Common.FileHelper.FileTool.ExtractFileNameFromPathFile(sfiVO.SchemaFileVO.FileName)
													: sfiVO.SchemaFileVO.FileName));
					if (sfiVO.HasSchemaCodeListFileInfo)
						relatedFileArrayList.Add(((onlyFileName)
														? Common.FileHelper.FileTool.ExtractFileNameFromPathFile(sfiVO.SchemaCodeListFileVO.FileName)
														: sfiVO.SchemaCodeListFileVO.FileName));
				}
			}
			
            if (domainDataFileRelatedEmlFileList != null &&
					domainDataFileRelatedEmlFileList.Count > 0)
            {
                foreach (String refEmlFileName in domainDataFileRelatedEmlFileList)
					relatedFileArrayList.Add(((onlyFileName)
												? Common.FileHelper.FileTool.ExtractFileNameFromPathFile(refEmlFileName)
												: refEmlFileName));
            }

			return relatedFileArrayList;
		}
		#endregion End of get currently all related files


		#region clear holding webt & eDMS information
		/// <summary>
		/// These protected helpers empty the list in place rather than replacing it. The list
		/// setters and Dispose rely on them.
		/// </summary>
		protected void ClearWebtEdmsReferenceMapperList()
		{
			if (webtEdmsReferenceMapperList != null)
				webtEdmsReferenceMapperList.Clear();
		}
 		protected void ClearDomainDataFileRelatedEmlFileList()
		{
			if (domainDataFileRelatedEmlFileList != null)
				domainDataFileRelatedEmlFileList.Clear();
		}
		#endregion End of clear holding webt & eDMS information


        /// <summary>
        /// Creates the list when null. The key is FolderName with surrounding whitespace trimmed
        /// and compared ignoring case, so " Out " and "OUT" are one folder. Only the append runs
        /// under the lock, not the scan, and the dirty status is not set.
        /// </summary>
        public void AddDestinationFolder(DisseminateDestinationFolderVO folderObj)
        {
            if (this.destFolder == null)
                destFolder = new ArrayList(255);

            bool addNew = true;
            foreach (DisseminateDestinationFolderVO df in this.destFolder)
            {
                if (String.Compare(df.FolderName.Trim(), folderObj.FolderName.Trim(), true) == 0)
                {
                    addNew = false;
                    break;
                }
            }

            if (addNew)
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.destFolder.Add(folderObj);
                }
            }
        }

        /// <summary>
        /// Does nothing if the attachment list is null, because it never creates one. The duplicate
        /// test compares the full FileName ignoring case, and String.Compare treats two null names
        /// as equal.
        /// </summary>
        public void AddDomainDataAttachment(FileInfoVO attachment)
        {
            if (attachment != null && this.domainDataAttachments != null)
            {
                bool addNew = true;
                foreach (FileInfoVO fi in this.domainDataAttachments)
                {
                    if (String.Compare(fi.FileName, attachment.FileName, true) == 0)
                    {
                        addNew = false;
                        break;
                    }
                }

                if (addNew)
                {
                    using (TimedLock.Lock(this.lockObj))
                    {
                        this.domainDataAttachments.Add(attachment);
                        this.SetVODirtyStatus();

                    }// End of lock
                }// End of if (addNew)
            }//End of if (attachment != null && this.domainDataAttachments != null)
        }

        /// <summary>
        /// Keyed by ObjectID, compared ignoring case, so two SchemaFileInfoVO objects with
        /// different files but the same ObjectID count as one.
        /// </summary>
        public void AddDomainSchemaFile(SchemaFileInfoVO schemaFile)
        {
            if (schemaFile != null && schemaFileList != null)
            {
                bool addNew = true;
                foreach (SchemaFileInfoVO sfi in schemaFileList)
                {
                    if (String.Compare(sfi.ObjectID, schemaFile.ObjectID, true) == 0)
                    {
                        addNew = false;
                        break;
                    }
                }

                if (addNew)
                {
                    using (TimedLock.Lock(this.lockObj))
                    {
                        schemaFileList.Add(schemaFile);
                        this.SetVODirtyStatus();
                    }// End of lock
                }// End of if (addNew)
            }//End of if (schemaFile != null && schemaFileList != null)
        }
		
        /// <summary>
        /// Clears only while disposedValue is false and disposing is true. Each list is emptied
        /// before the field is dropped, so any reference taken from a getter or passed to a
        /// constructor ends up empty too. domainData is left in place. The finally block makes
        /// base.Dispose run even if clearing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        if (domainDataAttachments != null)
                        {
                            domainDataAttachments.Clear();
							domainDataAttachments = null;
                        }
						
                        if (schemaFileList != null)
                        {
                            schemaFileList.Clear();
							schemaFileList = null;
                        }
						
                        if (destFolder != null)
                        {
                            destFolder.Clear();
                            destFolder = null;
                        }
						
						// The helpers clear the two lists in place; nulling the fields afterwards
						// makes the Has... checks return false.
						this.ClearWebtEdmsReferenceMapperList();
						this.ClearDomainDataFileRelatedEmlFileList();
						
						webtEdmsReferenceMapperList = null;
						domainDataFileRelatedEmlFileList = null;
                    }// End of if (disposing)
                }// End of if (!disposedValue)
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }// End of public class DomainDataFileVO
    #endregion

    #region public class SchemaFileInfoVO : AbstractDisseminateValueObject
    /// <summary>
    /// Pairs a schema file with its code-list file. Either half may be empty, and HasSchemaFileInfo
    /// and HasSchemaCodeListFileInfo tell which halves are set.
    /// </summary>
    [Serializable]
    public class SchemaFileInfoVO : AbstractDisseminateValueObject
    {
        private FileInfoVO schemaFileVO = new FileInfoVO();
        private FileInfoVO schemaCodeListFileVO = new FileInfoVO();

        public SchemaFileInfoVO()
            : base()
        {
        }

        /// <summary>
        /// Stores the arguments as given. A null half makes the matching Has... check false and is
        /// skipped by GetAllRelatedAttachmentAndSchemaFiles.
        /// </summary>
        public SchemaFileInfoVO(FileInfoVO schemaFileVO, FileInfoVO codeListFileVO)
            : this()
        {
            this.schemaFileVO = schemaFileVO;
            this.schemaCodeListFileVO = codeListFileVO;

            this.SetVODirtyStatus();
        }

        public FileInfoVO SchemaFileVO
        {
            get
            {
                return this.schemaFileVO;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.schemaFileVO = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public FileInfoVO SchemaCodeListFileVO
        {
            get
            {
                return this.schemaCodeListFileVO;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.schemaCodeListFileVO = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        #region has argument checker...
        public bool HasSchemaFileInfo
        {
            get
            {
                return ((schemaFileVO != null &&
                        !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaFileVO.FileName))
                        ? true
                        : false);
            }
        }

        public bool HasSchemaCodeListFileInfo
        {
            get
            {
                return ((schemaCodeListFileVO != null &&
                        !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaCodeListFileVO.FileName))
                        ? true
                        : false);
            }
        }
        #endregion End of has argument status checking...

    }// End of public class SchemaFileInfoVO : AbstractDisseminateValueObject
    #endregion

    #region public class FileInfoVO : AbstractDisseminateValueObject
    /// <summary>
    /// Describes one file by name plus encryption and signature flags, with its own list of
    /// destination folders.
    /// </summary>
    [Serializable]
    public class FileInfoVO : AbstractDisseminateValueObject
    {
        private String fileName = String.Empty;
        private Boolean isEncrypted = false;
        private Boolean isDigitalSigned = false;

        private ArrayList destFolderList = new ArrayList(255);

        public FileInfoVO()
            : base()
        {
        }

        public FileInfoVO(String fileName, Boolean isEncrypted, Boolean isDigitalSigned)
			: this()
        {
            this.fileName = fileName;
            this.isEncrypted = isEncrypted;
            this.isDigitalSigned = isDigitalSigned;

            this.SetVODirtyStatus();
        }

        public String FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.fileName = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public Boolean IsEncrypted
        {
            get
            {
                return isEncrypted;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.isEncrypted = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public Boolean IsDigitalSigned
        {
            get
            {
                return isDigitalSigned;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.isDigitalSigned = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        /// <summary>
        /// As in DomainDataFileVO, this setter takes no lock and leaves the dirty status unchanged.
        /// </summary>
        public ArrayList DestinationFolder
        {
            get
            {
                return this.destFolderList;
            }
            set
            {
                this.destFolderList = value;
            }
        }

		/// <summary>
		/// Applies the same null-or-empty test that the Has... checks of the other classes apply to
		/// FileName.
		/// </summary>
		public Boolean IsEmptyFileName()
		{
            return StringHelper.CheckNullEmptyString.IsNullEmptyString(this.fileName);
		}
		

        /// <summary>
        /// Follows the same rule as DomainDataFileVO.AddDestinationFolder: trimmed,
        /// case-insensitive FolderName match, list created when null, only the append locked, and
        /// no dirty mark.
        /// </summary>
        public void AddDestinationFolder(DisseminateDestinationFolderVO folderObj)
        {
            if (this.destFolderList == null)
                destFolderList = new ArrayList(255);

            bool addNew = true;
            foreach (DisseminateDestinationFolderVO df in this.destFolderList)
            {
                if (System.String.Compare(df.FolderName.Trim(), folderObj.FolderName.Trim(), true) == 0)
                {
                    addNew = false;
                    break;
                }
            }

            if (addNew)
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.destFolderList.Add(folderObj);
                }
            }
        }

    }// End of public class FileInfoVO : AbstractDisseminateValueObject
    #endregion End of public class FileInfoVO : AbstractDisseminateValueObject

    #region public class PersonInfoVO : AbstractDisseminateValueObject
    /// <summary>
    /// Holds a person's contact fields as protected members, so RecipientInfoVO can reach them.
    /// Each setter follows the lock, store and mark-dirty pattern.
    /// </summary>
    [Serializable]
    public class PersonInfoVO : AbstractDisseminateValueObject
    {
        protected String personName = String.Empty;
        protected String personEmail = String.Empty;
        protected String organization = String.Empty;
        protected String phoneNo = String.Empty;
        protected String faxNo = String.Empty;

        public PersonInfoVO()
            : base()
        {
        }

        public String PersonName
        {
            get
            {
                return personName;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.personName = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public String PersonEmail
        {
            get
            {
                return personEmail;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.personEmail = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public String Organization
        {
            get
            {
                return organization;
            }

            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.organization = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public String PhoneNo
        {
            get
            {
                return phoneNo;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.phoneNo = value;

                    this.SetVODirtyStatus();
                }
            }
        }

        public String FaxNo
        {
            get
            {
                return faxNo;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.faxNo = value;

                    this.SetVODirtyStatus();
                }
            }
        }


        /// <summary>
        /// Holds nothing of its own to release. The empty body and the catch-all only lead to the
        /// finally block, which passes control to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                    }// End of if (disposing)
                }// End of if (!disposedValue)
            }
            catch
            {
            }
            finally
            {
                base.Dispose();
            }
        }
    }// End of public class PersonInfoVO : AbstractDisseminateValueObject
    #endregion

    #region public class RecipientInfoVO : PersonInfoVO
    /// <summary>
    /// Adds a per-recipient domain, version, project and notification flag to the inherited contact
    /// fields.
    /// </summary>
    [Serializable]
    public class RecipientInfoVO : PersonInfoVO
    {
        protected Boolean needToSendEmailNotify = false;
        protected String domainID = String.Empty;
        protected String domainVersion = String.Empty;
        protected String projectID = String.Empty;

        public RecipientInfoVO()
            : base()
        {
        }


        /// <summary>
        /// These setters mark the object dirty without taking lockObj, unlike the inherited
        /// PersonInfoVO setters.
        /// </summary>
        public String DomainID
        {
            get
            {
                return domainID;
            }
            set
            {
                this.domainID = value;
                this.SetVODirtyStatus();
            }
        }
        public String DomainVersion
        {
            get
            {
                return domainVersion;
            }
            set
            {
                this.domainVersion = value;
                this.SetVODirtyStatus();
            }
        }

        public String ProjectID
        {
            get
            {
                return projectID;
            }
            set
            {
                this.projectID = value;
                this.SetVODirtyStatus();
            }
        }

        /// <summary>
        /// The public name differs from the backing field needToSendEmailNotify, which defaults to
        /// false.
        /// </summary>
        public Boolean IncludeToSendEmailNotify
        {
            get
            {
                return needToSendEmailNotify;
            }
            set
            {
                this.needToSendEmailNotify = value;
                this.SetVODirtyStatus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                    }// End of if (disposing)
                }// End of if (!disposedValue)
            }
            catch
            {
            }
            finally
            {
                base.Dispose();
            }
        }
    }// End of public class RecipientInfoVO : PersonInfoVO
    #endregion

    #region public class SdctConversionSourceFileVO : AbstractDisseminateValueObject
    /// <summary>
    /// Describes one conversion input: source and destination paths, the folders derived from them,
    /// signature and encryption flags, attachment names, notify recipients and a project record.
    /// </summary>
    [Serializable]
    public class SdctConversionSourceFileVO : AbstractDisseminateValueObject
    {
        private String sourceFileName = String.Empty;
        private ArrayList notifyRecipientList = new ArrayList(255);
        private ArrayList attachmentFileList = new ArrayList(255);
        /// <summary>
        /// sourceFolder and destinationFolder are caches that the folder getters recompute from the
        /// matching file name on each read.
        /// </summary>
        private String sourceFolder = String.Empty;
        private String destinationFileName = String.Empty;
        private String destinationFolder = String.Empty;
        private Boolean sourceIsDigitalSigned = false;
        private Boolean sourceIsEncrypted = false;

        /// <summary>
        /// Starts null, and its setter marks the object dirty without locking.
        /// </summary>
        private ProjectInfoVO disseminateProjectInfoVO = null;

        public SdctConversionSourceFileVO()
            : base()
        {
        }

        /// <summary>
        /// Derives the folder at once but does not call SetVODirtyStatus, unlike the other
        /// non-default constructors here.
        /// </summary>
        public SdctConversionSourceFileVO(String sourceFile)
            : this()
        {
            sourceFileName = sourceFile;
            sourceFolder = GetFolderName(sourceFile);
        }

        public ProjectInfoVO DisseminateProjectInfo
        {
            get
            {
                return disseminateProjectInfoVO;
            }
            set
            {
                this.disseminateProjectInfoVO = value;
                this.SetVODirtyStatus();
            }
        }

        public String ConversionSourceFile
        {
            get
            {
                return sourceFileName;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.sourceFileName = value;
                    // Recomputes the folder in the same locked step as the file name, so the
                    // cached folder always matches the new path.
                    this.sourceFolder = GetFolderName(value);

                    this.SetVODirtyStatus();
                }
            }
        }
        public String ConversionSourceFolder
        {
            get
            {
                // Recomputed on every read and written back to the field, so even a read refreshes
                // the cache. For a null or empty source name it returns an empty string.
                sourceFolder = GetFolderName(this.sourceFileName);
                return sourceFolder;
            }
        }

        public String DestinationFileName
        {
            get
            {
                return destinationFileName;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    destinationFileName = value;
                    destinationFolder = GetFolderName(value);
                    this.SetVODirtyStatus();
                }
            }
        }

        public String DestinationFolder
        {
            get
            {
                destinationFolder = GetFolderName(this.destinationFileName);
                return destinationFolder;
            }
        }

        public Boolean SourceFileIsDigitalSigned
        {
            get
            {
                return sourceIsDigitalSigned;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.sourceIsDigitalSigned = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public Boolean SourceFileIsEncrypted
        {
            get
            {
                return sourceIsEncrypted;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.sourceIsEncrypted = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        /// <summary>
        /// Ignores null or empty names. The duplicate key is the extracted file name, compared
        /// case-insensitively, so a second path to a same-named file in another folder is rejected.
        /// The loop keeps scanning after a match, and only the final flag decides.
        /// </summary>
        public void AddAttachmentFile(String fileName)
        {
            if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName))
            {
                if (this.attachmentFileList == null)
                    this.attachmentFileList = new ArrayList(255);

                bool pass = true;
                foreach (String attFile in this.attachmentFileList)
                {
                    if (String.Compare(Common.FileHelper.FileTool.ExtractFileNameFromPathFile(fileName),
                                            Common.FileHelper.FileTool.ExtractFileNameFromPathFile(attFile), true) == 0)
                        pass = false;
                }

                if (pass)
                {
                    this.attachmentFileList.Add(fileName);
                    this.SetVODirtyStatus();
                }
            }
        }

        /// <summary>
        /// ArrayList.Contains and Remove compare strings by exact, case-sensitive text, so the
        /// argument must equal the stored path, not just its file name. Removal leaves the dirty
        /// status unchanged.
        /// </summary>
        public void RemoveAttachmentFile(String fileName)
        {
            if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) &&
                    this.attachmentFileList != null &&
                    this.attachmentFileList.Count > 0 &&
                    this.attachmentFileList.Contains(fileName))
                this.attachmentFileList.Remove(fileName);
        }

        public ArrayList AttachmentFileList
        {
            get
            {
                return this.attachmentFileList;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.attachmentFileList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        public ArrayList RecipientList
        {
            get
            {
                return notifyRecipientList;
            }
            set
            {
                using (TimedLock.Lock(this.lockObj))
                {
                    this.notifyRecipientList = value;
                    this.SetVODirtyStatus();
                }
            }
        }

        /// <summary>
        /// Ignores null and creates the list on first use. The duplicate check uses
        /// ArrayList.Contains and so the Equals of the recipient object. The method is virtual, so
        /// derived classes can override it, and the catch only rethrows the exception unchanged.
        /// </summary>
        public virtual void AddNotifyRecipientEmail(RecipientInfoVO recipientInfoVO)
        {
            try
            {
                if (recipientInfoVO != null)
                {
                    if (this.notifyRecipientList == null)
                        this.notifyRecipientList = new ArrayList(255);

                    if (!(this.notifyRecipientList.Contains(recipientInfoVO)))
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

        #region clear ArrayList logic flow-10
        protected void ClearAttachmentFileList()
        {
            if (this.attachmentFileList != null)
                this.attachmentFileList.Clear();
        }

        protected void ClearReceipientList()
        {
            if (this.notifyRecipientList != null)
                this.notifyRecipientList.Clear();
        }
        #endregion

        /// <summary>
        /// Clears and nulls both lists on every call, whatever disposing or disposedValue are, and
        /// swallows any exception. base.Dispose(disposing) still runs in the finally block. The
        /// project record and path strings are kept.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                ClearAttachmentFileList();
                ClearReceipientList();
                attachmentFileList = null;
                notifyRecipientList = null;
            }
            catch
            {
                // Nothing...
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input without calling FileTool, so the folders
        /// read as empty until a file name is set.
        /// </summary>
        private String GetFolderName(String fileName)
        {
            String folderName = String.Empty;

            if (!(StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName)))
                folderName = FileTool.ExtractDirNameFromPathFile(fileName);

            return folderName;
        }
    }// End of public class SdctConversionSourceFileVO : AbstractDisseminateValueObject
    #endregion


}// End of namespace DisseminateValidationManager.ValueObjects
