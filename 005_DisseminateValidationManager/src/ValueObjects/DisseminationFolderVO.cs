/*
 * Describes one dissemination folder: its path, the files found in it, when it was received, an
 * EML file's info, the recipients to notify of errors and the DisseminationProtocolVO for it. The
 * default constructor keys the nested protocol object under this folder's key. Setters mark the
 * folder dirty under the shared lock. Dispose releases the nested protocol object before the base
 * cleanup runs.
 */
using System;
using System.Collections;
using System.Threading;
using System.Text;

using Common.ObjectHelper;
using Common.DateTimeHelper;
using Common.FileHelper;
using Common.StringHelper;
using Common.ExceptionHelper;
using XmlManipulationHelper;

namespace DisseminateValidationManager.ValueObjects
{
	[Serializable]
	public class DisseminationFolderVO : AbstractDisseminateValueObject
	{
		private string folderName = string.Empty;
		private DisseminationProtocolVO dissemVO = new DisseminationProtocolVO();
		private ArrayList folderFileList = new ArrayList(255);
		/// <summary>
		/// Fixed when the object is built; the ReceiveDateTime setter can replace it.
		/// </summary>
		private DateTime receiveDateTime = DateTime.Now;
        private ArrayList disseminateErrorRecipientList = new ArrayList(255);
		private FileInfoVO emlFileInfo = new FileInfoVO();

		#region Constructor
		/// <summary>
		/// At this point keyID still equals objectID, so the default protocol object's key is built
		/// from this folder's objectID.
		/// </summary>
		public DisseminationFolderVO() : base()
		{
			this.dissemVO.BuildupKeyIDValue(this.keyID);
		}

		/// <summary>
		/// The passed protocol object replaces the default one after that keying, so its own keyID
		/// is left as the caller built it.
		/// </summary>
		public DisseminationFolderVO(string folderName, DisseminationProtocolVO dVO) : this()
		{
			this.folderName = folderName;
			this.dissemVO = dVO;
		}
		#endregion

		#region value object properties
		public FileInfoVO EmlFileInfo
		{
			get { return this.emlFileInfo; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					this.emlFileInfo = value; 
					SetVODirtyStatus();
				}
			}
		}

		public string DisseminationFolder
		{
			get { return folderName; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					folderName = value; 
					SetVODirtyStatus();
				}
			}
		}

		public ArrayList FolderFileList
		{
			get { return folderFileList; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					folderFileList = value; 
					SetVODirtyStatus();
				}
			}
		}

		public ArrayList ErrorDisseminateErrorRecipientList
		{
			get { return disseminateErrorRecipientList; }
			set 
			{
				using (TimedLock.Lock(this.lockObj))
				{
					disseminateErrorRecipientList = value; 
					SetVODirtyStatus();
				}
			}
		}

		public DateTime ReceiveDateTime
		{
			get { return receiveDateTime; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					receiveDateTime = value; 
					SetVODirtyStatus();
				}
			}
		}

		public DisseminationProtocolVO DisseminationInfo
		{
			get { return dissemVO; }
			set 
			{ 
				using (TimedLock.Lock(this.lockObj))
				{
					dissemVO = value; 
					SetVODirtyStatus();
				}
			}
		}

        /// <summary>
        /// Recomputed from folderName on every read, so it follows later DisseminationFolder
        /// changes.
        /// </summary>
        public string LastLevelSubFolderName
        {
            get { return FileTool.GetLastLevelSubFolderName(folderName); }
        }
		#endregion

		#region Folder file dealing
		public virtual void ClearFolderFileList()
		{
			if( this.folderFileList != null )
			{
				this.folderFileList.Clear();
			}
		}

		/// <summary>
		/// Recreates the list if it was set to null. Duplicates are skipped by ArrayList.Contains,
		/// which compares strings ordinally and case-sensitively, so "a.xml" and "A.xml" are both
		/// kept. Only an actual add marks the object dirty.
		/// </summary>
		public virtual void AddSourceFile(string fileName)
		{
            try
            {
                if (this.folderFileList == null)
                {
                    this.folderFileList = new ArrayList(255);
                }

                if (this.folderFileList.Contains(fileName) == false)
                {
                    this.folderFileList.Add(fileName);
                    SetVODirtyStatus();
                }
            }
            catch
            {

                throw;
            }
		}

        /// <summary>
        /// A null recipient is ignored; duplicates are judged by RecipientInfoVO equality through
        /// Contains.
        /// </summary>
        public virtual void AddErrorDisseminateRecipientEmail(RecipientInfoVO recipientInfoVO)
		{
            try
            {
                if (recipientInfoVO != null)
                {
                    if (this.disseminateErrorRecipientList == null)
                    {
                        this.disseminateErrorRecipientList = new ArrayList(255);
                    }

                    if (this.disseminateErrorRecipientList.Contains(recipientInfoVO) == false)
                    {
                        this.disseminateErrorRecipientList.Add(recipientInfoVO);
                        SetVODirtyStatus();
                    }
                }
            }
            catch
            {
                throw;
            }
		}

        /// <summary>
        /// Joins every recipient's PersonEmail with ", ", so recipients A and B give "A, B"; a null
        /// or empty list gives an empty string. The separator test looks at the builder's length,
        /// so if the first address is empty, the next one is appended without a leading separator.
        /// </summary>
        public string GetErrorRecipientEmailListString()
        {
            string recipientEmailString = string.Empty;

            if (this.disseminateErrorRecipientList != null &&
                this.disseminateErrorRecipientList.Count > 0)
            {
                StringBuilder builder = new StringBuilder(255);

                foreach (RecipientInfoVO recipientVO in this.disseminateErrorRecipientList)
                {
                    if (builder.Length == 0)
                    {
                        builder.Append(recipientVO.PersonEmail);
                    }
                    else
                    {
                        builder.AppendFormat(string.Format(", {0}", recipientVO.PersonEmail));
                    }
                }

                recipientEmailString = builder.ToString();
                builder.Length = 0;
                builder = null;
            }

            return recipientEmailString;
        }
		#endregion

		#region IDisposable thing
		/// <summary>
		/// The nested protocol object is disposed here, before base.Dispose in finally marks this
		/// object disposed. An exception from it is swallowed, and the base cleanup still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try 
			{
				if (!disposedValue) 
				{
					if (disposing) 
					{
						if (dissemVO!=null)
						{
							dissemVO.Dispose();
							dissemVO = null;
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
	}
}
