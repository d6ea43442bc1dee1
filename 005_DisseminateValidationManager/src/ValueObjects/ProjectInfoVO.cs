/*
 * Holds one project of a dissemination: its ID and name, domain data files, recipients, EML file
 * entries, WebtEdmsReferenceMapperVO entries and related EML file names. Add methods append to
 * these lists while skipping duplicates, each by its own key: object ID, e-mail, mapper ID or file
 * name. The Has… members report whether a list has entries, or whether any domain data file
 * carries an Error or Warning status. Dispose clears the lists in place before the base cleanup.
 */
using System;
using System.Collections;
using System.Threading;
using System.Text;

using Common.ObjectHelper;
using Common.ExceptionHelper;
using Common.StringHelper;
using Common.FileHelper;
using Evnevia.ValueObjects.WebtConfigurationVO;

namespace DisseminateValidationManager.ValueObjects
{
	[Serializable]
	public class ProjectInfoVO : AbstractDisseminateValueObject
	{
		private string projectID = string.Empty;
		private string projectName = string.Empty;
		private ArrayList domainFiles = new ArrayList(255);
		private ArrayList recipientList = new ArrayList(255);
		private ArrayList disseminateEmlList = new ArrayList(255);
        private ArrayList webtEdmsReferenceMapperList = new ArrayList(255);
        private ArrayList projectRelatedEmlFileList = new ArrayList(255);

		/// <summary>
		/// Each new project gets its own generated ObjectID from the base constructor, which is the
		/// key DisseminationProtocolVO.AddProjectInfo deduplicates on.
		/// </summary>
		public ProjectInfoVO() : base()
		{
		}

		/// <summary>
		/// The lists are stored by reference, not copied, so Dispose later clears the caller's
		/// domain file and recipient lists as well.
		/// </summary>
		public ProjectInfoVO(string projectId, string projectName, 
			                 ArrayList fileList, ArrayList recipientList) : this()
		{
			this.projectID = projectId;
			this.projectName = projectName;
			this.domainFiles = fileList;
			this.recipientList = recipientList;
			SetVODirtyStatus();
		}

        /// <summary>
        /// Chains to the four-argument constructor first, then stores the mapper and related EML
        /// lists, again by reference.
        /// </summary>
        public ProjectInfoVO(string projectId, string projectName, ArrayList fileList, 
                             ArrayList recipientList, ArrayList webtEdmsRefMapList, 
                             ArrayList relatedEmlFileList) : this(projectId, projectName, fileList, recipientList)
        {
            this.webtEdmsReferenceMapperList = webtEdmsRefMapList;
            this.projectRelatedEmlFileList = relatedEmlFileList;
            SetVODirtyStatus();
        }

		public string ProjectID
		{
			get { return projectID; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					projectID = value; 
					SetVODirtyStatus();
				}
			}
		}

		public string ProjectName
		{
			get { return projectName; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
                    projectName = value; 
					SetVODirtyStatus();
				}
			}
		}

		public ArrayList DomainFiles
		{
			get { return domainFiles; }
			set 
			{
				using (TimedLock.Lock(this.lockObj))
				{
					domainFiles = value; 
					SetVODirtyStatus();
				}
			}
		}

		public ArrayList DisseminateEmlList
		{
			get { return disseminateEmlList; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					disseminateEmlList = value; 
					SetVODirtyStatus();
				}
			}
		}

		/// <summary>
		/// Only recipients with IncludeToSendEmailNotify set are joined with ", ". For example, A
		/// (included), B (excluded) and C (included) give "A, C". A null or empty list, or one with
		/// no included recipient, gives an empty string.
		/// </summary>
		public string GetRecipientString()
		{
			string recStr = string.Empty;

			if( recipientList != null && recipientList.Count > 0 )
			{
				StringBuilder builder = new StringBuilder(255);

				foreach(RecipientInfoVO recipeintVO in recipientList)
				{
                    if (recipeintVO.IncludeToSendEmailNotify)
                    {
                        if (builder.Length == 0)
                            builder.Append(recipeintVO.PersonEmail);
                        else
                            builder.AppendFormat(", {0}", recipeintVO.PersonEmail);
                    }
				}

				recStr = builder.ToString();
				builder.Length = 0;
				builder = null;
			}

			return recStr;
		}

		public ArrayList RecipientList
		{
			get { return recipientList; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					recipientList = value; 
					SetVODirtyStatus();
				}
			}
		}

        /// <summary>
        /// False for a null list as well as an empty one, like the other Has… properties here.
        /// </summary>
        public bool HasEdmsReferenceMappingInfo
        {
            get
            {
                return this.webtEdmsReferenceMapperList != null && 
                       this.webtEdmsReferenceMapperList.Count > 0;
            }
        }

        public bool HasProjectRelatedEmlFileInfo
        {
            get
            {
                return this.projectRelatedEmlFileList != null && 
                       this.projectRelatedEmlFileList.Count > 0;
            }
        }

		public bool HasDomainDataInfo
		{
			get
			{
				return this.domainFiles != null && this.domainFiles.Count > 0;
			}
		}

        public ArrayList WebtEdmsReferenceMapperList
        {
            get { return this.webtEdmsReferenceMapperList; }
            set
            {
                // Clears the old list in place before replacing it with a different list, so another
                // holder of that same list also sees it emptied.
                if (!object.ReferenceEquals(value, this.webtEdmsReferenceMapperList))
                    ClearWebtEdmsReferenceMapperList();
                this.webtEdmsReferenceMapperList = value;
                SetVODirtyStatus();
            }
        }

        public ArrayList ProjectRelatedEmlFileList
        {
            get { return this.projectRelatedEmlFileList; }
            set
            {
                // Assigning the list already held leaves it intact; only a different list causes
                // the old one to be emptied first.
                if (!object.ReferenceEquals(value, this.projectRelatedEmlFileList))
                    ClearProjectRelatedEmlFileList();
                this.projectRelatedEmlFileList = value;
                SetVODirtyStatus();
            }
        }

        /// <summary>
        /// Null input is ignored. A null list is recreated holding just this entry and marked
        /// dirty. Otherwise the entry is added only when no existing mapper's ID equals its ID
        /// under ==.
        /// </summary>
        public void AddWebtEdmsReferenceMapperInfo(WebtEdmsReferenceMapperVO webtEdmsRefMap)
        {
            if( webtEdmsRefMap != null )
            {
                if( this.webtEdmsReferenceMapperList == null )
                {
                    this.webtEdmsReferenceMapperList = new ArrayList(255);
                    this.webtEdmsReferenceMapperList.Add(webtEdmsRefMap);
                    SetVODirtyStatus();
                }
                else
                {
                    bool hasAdded = true;

                    foreach(WebtEdmsReferenceMapperVO refMapVO in webtEdmsReferenceMapperList)
                    {
                        if( refMapVO.ID == webtEdmsRefMap.ID )
                        {
                            hasAdded = false;
                            break;
                        }
                    }

                    if( hasAdded ) 
                        this.webtEdmsReferenceMapperList.Add(webtEdmsRefMap);
                }
            }
        }

        /// <summary>
        /// Null or empty names are ignored, and a null list is recreated with the name. With
        /// fullPathCompareFlag, whole strings are compared case-insensitively, so "Dir\A.eml"
        /// matches "dir\a.EML". Without it, only what FileTool.ExtractFileNameFromPathFile returns
        /// for each side is compared, also ignoring case. The name is added only if nothing
        /// matched.
        /// </summary>
        public void AddProjectRelatedEmlFileInfo(string emlFileName, 
                                                 bool fullPathCompareFlag)
        {
            if (!CheckNullEmptyString.IsNullEmptyString(emlFileName))
            {
                if (this.projectRelatedEmlFileList == null)
                {
                    this.projectRelatedEmlFileList = new ArrayList(255);
                    this.projectRelatedEmlFileList.Add(emlFileName);
                    SetVODirtyStatus();
                }
                else
                {
                    bool hasFound = false;

                    foreach (string emlfileName in this.projectRelatedEmlFileList)
                    {
                        if (fullPathCompareFlag)
                        {
                            if (string.Compare(emlfileName, emlFileName, true) == 0)
                            {
                                hasFound = true;
                                break;
                            }
                        }
                        else
                        {
                            if (string.Compare(FileTool.ExtractFileNameFromPathFile(emlfileName),
                                               FileTool.ExtractFileNameFromPathFile(emlFileName), true) == 0)
                            {
                                hasFound = true;
                                break;
                            }
                        }
                    }

                    if (!hasFound) 
                    {
                        this.projectRelatedEmlFileList.Add(emlFileName);
                        SetVODirtyStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Empties the list in place, so any other holder of the same list sees it emptied; the
        /// field itself still points to the list.
        /// </summary>
        protected void ClearWebtEdmsReferenceMapperList()
        {
            if (this.webtEdmsReferenceMapperList != null) 
                this.webtEdmsReferenceMapperList.Clear();
        }

        protected void ClearProjectRelatedEmlFileList()
        {
            if (this.projectRelatedEmlFileList != null)
                this.projectRelatedEmlFileList.Clear();
        }

        /// <summary>
        /// Returns the first domain data file whose DomainDataFile.FileName matches, ignoring case.
        /// Returns null when the name is null or empty, the list is null or empty, or nothing
        /// matches. With onlyFileNameCompare, just what FileTool.ExtractFileNameFromPathFile
        /// returns for each side is compared.
        /// </summary>
        public DomainDataFileVO GetDomainDataFileInfo(string domainDataFile, bool onlyFileNameCompare)
        {
            DomainDataFileVO domainDataVO = null;

            if (!CheckNullEmptyString.IsNullEmptyString(domainDataFile) &&
                this.domainFiles != null && this.domainFiles.Count > 0)
            {
                foreach (DomainDataFileVO domainDataInfoVO in this.domainFiles)
                {
                    if (onlyFileNameCompare)
                    {
                        if (string.Compare(FileTool.ExtractFileNameFromPathFile(domainDataFile),
                                           FileTool.ExtractFileNameFromPathFile(domainDataInfoVO.DomainDataFile.FileName), true) == 0)
                        {
                            domainDataVO = domainDataInfoVO;
                            break;
                        }
                    }
                    else
                    {
                        if (string.Compare(domainDataFile, domainDataInfoVO.DomainDataFile.FileName, true) == 0)
                        {
                            domainDataVO = domainDataInfoVO;
                            break;
                        }
                    }
                }
            }

            return domainDataVO;
        }

        /// <summary>
        /// Adds are dropped when domainFiles is null, unlike AddProjectRelatedEmlFileInfo, which
        /// recreates its list. Duplicates are judged by ObjectID ignoring case. Each instance
        /// generates its own ObjectID, so this rejects the same object or one with an identical
        /// ObjectID, not one with equal data.
        /// </summary>
        public void AddProjectDomainFile(DomainDataFileVO domainFile)
        {
            if( domainFile != null && domainFiles != null )
            {
                bool bFlag = true;

                foreach(DomainDataFileVO domainFileVO in this.domainFiles)
                {
                    if( string.Compare(domainFile.ObjectID, domainFileVO.ObjectID, true) == 0 ) 
                    {
                        bFlag = false;
                        break;
                    }
                }

                if( bFlag ) 
                {
                    using (TimedLock.Lock(this.lockObj))
                    {
                        this.domainFiles.Add(domainFile);
                        SetVODirtyStatus();
                    }
                }
            }
        }

		/// <summary>
		/// Same rules as AddProjectDomainFile: nothing happens when the list or the entry is null,
		/// and an entry whose ObjectID is already present, ignoring case, is skipped.
		/// </summary>
		public void AddDisseminateEmlInfo(FileInfoVO fileVO)
		{
			if( disseminateEmlList != null && fileVO != null )
			{
				bool bFlag = true;

				foreach(FileInfoVO fInfoVO in disseminateEmlList)
				{
					if( string.Compare(fInfoVO.ObjectID, fileVO.ObjectID, true) == 0 ) 
					{
						bFlag = false;
						break;
					}
				}

				if( bFlag ) 
				{
					using (TimedLock.Lock(this.lockObj))
					{
						this.disseminateEmlList.Add(fileVO);
						SetVODirtyStatus();
					}
				}
			}
		}

		/// <summary>
		/// Recipients are unique by PersonEmail ignoring case, so "A@X" is rejected when "a@x" is
		/// present, and the first one added is kept.
		/// </summary>
		public void AddRecipientInfo(RecipientInfoVO recipient)
		{
			if( recipient != null && recipientList != null )
			{
				bool bFlag = true;

				foreach(RecipientInfoVO recVO in this.recipientList)
				{
					if( string.Compare(recVO.PersonEmail, recipient.PersonEmail, true) == 0 ) 
					{
						bFlag = false;
						break;
					}
				}

				if( bFlag ) 
				{
					using (TimedLock.Lock(this.lockObj))
					{
						this.recipientList.Add(recipient);
						SetVODirtyStatus();
					}
				}
			}
		}

		/// <summary>
		/// True as soon as one domain data file has Error status; Warning and PartialError do not
		/// count.
		/// </summary>
		public bool HasErrorStatusDomainDataInfo()
		{
			bool hasError = false;

			if( this.domainFiles != null && this.domainFiles.Count > 0 )
			{
                foreach (DomainDataFileVO domainDataVO in this.domainFiles)
                {
                    if (domainDataVO.HasError())
                    {
                        hasError = true;
                        break;
                    }
                }
			}

			return hasError;
		}

        /// <summary>
        /// Counts Error and Warning but not PartialError, since HasErrorOrWarning checks only those
        /// two statuses.
        /// </summary>
        public bool HasErrorOrWarningStatusDomainDataInfo()
        {
            bool hasError = false;

            if (this.domainFiles != null && this.domainFiles.Count > 0)
            {
                foreach (DomainDataFileVO domainDataVO in this.domainFiles)
                {
                    if (domainDataVO.HasErrorOrWarning())
                    {
                        hasError = true;
                        break;
                    }
                }
            }

            return hasError;
        }

		#region IDisposable thing
		/// <summary>
		/// Domain files and recipients are cleared in place, which also empties lists the caller
		/// passed to a constructor. The mapper and related EML lists go through the protected clear
		/// helpers before being dropped. base.Dispose runs in finally even if clearing throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue) 
				{
					if (disposing) 
					{
						if (this.domainFiles != null)
						{
							this.domainFiles.Clear();
							this.domainFiles = null;
						}

						if (this.recipientList != null)
						{
							this.recipientList.Clear();
							this.recipientList = null;
						}

                        ClearWebtEdmsReferenceMapperList();
                        ClearProjectRelatedEmlFileList();
                        this.webtEdmsReferenceMapperList = null;
                        this.projectRelatedEmlFileList = null;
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
	}
}
