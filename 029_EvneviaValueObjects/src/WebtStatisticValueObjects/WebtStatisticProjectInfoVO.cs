/*
 * Holds the result of a statistics query. WebtStatisticVO carries an incoming message record, an
 * error text and a list of WebtStatisticProjectInfoVO entries. Each entry carries one project
 * record plus lists of domain data files and notification records. Items enter the lists through
 * the Add methods, which create a list on demand, skip null or duplicate items by ID, and call
 * RenewalModifiedDate only when something was actually added. The Clear methods empty a list and
 * set its field to null, so getters can return null until the next Add or assignment. Each Dispose
 * clears one list and disposes the single record the object holds directly.
 */
using System;
using System.Collections;
using Evnevia.ValueObjects.DomainObjects;
using Evnevia.ValueObjects.ValueObjectHelper;

namespace Evnevia.ValueObjects.WebtStatisticValueObjects
{
	#region "WebtStatisticProjectInfoVO"
	[Serializable]
	public class WebtStatisticProjectInfoVO:AbstractValueObject
	{
        #region "Private Properties"
        /// <summary>
        /// Project record for this entry. WebtStatisticVO.AddWebtStatisticProjectInfo refuses
        /// entries where it is null and uses its EVNEVIAProjectID as the uniqueness key.
        /// </summary>
        private EVNEVIAProjectInfoDO evneviaProjectInfoDO = null;
        /// <summary>
        /// The capacity of Byte.MaxValue (255) only presizes the ArrayList; it grows past 255 items
        /// as needed.
        /// </summary>
        private ArrayList projectDomainDataFileList = new ArrayList(System.Byte.MaxValue);
        private ArrayList notifyEmailList = new ArrayList(System.Byte.MaxValue);
        #endregion


        #region Constructor And Destructor
        public WebtStatisticProjectInfoVO()
        {
        }
        #endregion

        #region "Public Property"
        public EVNEVIAProjectInfoDO EvneviaProjectInfoDO
        {
            get
            {
                return this.evneviaProjectInfoDO;
            }
            set
            {
                this.evneviaProjectInfoDO = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList ProjectDomainDataFileList
        {
            get
            {
                return this.projectDomainDataFileList;
            }
            set
            {
                // Any value, including null or the list already held, is stored and recorded
                // through RenewalModifiedDate. A list assigned here gets none of the FileID
                // duplicate check that AddProjectDomainDataFileInfo applies.
                this.projectDomainDataFileList = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList EmailNotifyList
        {
            get
            {
                return this.notifyEmailList;
            }
            set
            {
                this.notifyEmailList = value;
                this.RenewalModifiedDate();
            }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Empties the list and then drops it, so ProjectDomainDataFileList returns null until
        /// AddProjectDomainDataFileInfo recreates it or a list is assigned. A caller still holding
        /// the old reference sees it empty.
        /// </summary>
        public void ClearProjectDomainDataFileList()
        {
            if(this.projectDomainDataFileList != null)
            {
                this.projectDomainDataFileList.Clear();
                this.projectDomainDataFileList = null;
            }
        }
        public void ClearEmailNotifyList()
        {
            if(this.notifyEmailList != null)
            {
                this.notifyEmailList.Clear();
                this.notifyEmailList = null;
            }
        }
        /// <summary>
        /// Adds a domain file entry unless it is null, lacks a file record, or an entry with the
        /// same FileID (compared with ==) is already stored. Example: with entries for FileID 4 and
        /// 9, adding another FileID 9 leaves two entries and skips RenewalModifiedDate, while
        /// adding FileID 5 makes three and calls it.
        /// </summary>
        public void AddProjectDomainDataFileInfo(WebtStatisticDomainFileInfoVO obj)
        {
            if((obj != null)&&(obj.EvneviaProjectDomainFileDO != null))
            {
                if(this.projectDomainDataFileList == null)
                    this.projectDomainDataFileList = new ArrayList(System.Byte.MaxValue);
                bool isAdd = true;
                foreach(WebtStatisticDomainFileInfoVO vo in this.projectDomainDataFileList)
                {
                    // Assumes every stored item has a non-null EvneviaProjectDomainFileDO, which
                    // holds because the entry check rejects items without one.
                    if(vo.EvneviaProjectDomainFileDO.FileID == obj.EvneviaProjectDomainFileDO.FileID)
                    {
                        isAdd = false;
                        break;
                    }
                }
                if(isAdd)
                {
                    this.projectDomainDataFileList.Add(obj);
                    RenewalModifiedDate();
                }
            }
        }
        /// <summary>
        /// Same add-if-new pattern as the domain file list, keyed on EmailNotifyID. Only a null
        /// argument is rejected, since the record itself carries the key.
        /// </summary>
        public void AddEmailNotifyRecord(EmailNotifyRecordDO obj)
        {
            if(obj != null)
            {
                if(this.notifyEmailList == null)
                    this.notifyEmailList = new ArrayList(System.Byte.MaxValue);
                bool isAdd = true;
                foreach(EmailNotifyRecordDO vo in this.notifyEmailList)
                {
                    if(vo.EmailNotifyID == obj.EmailNotifyID)
                    {
                        isAdd = false;
                        break;
                    }
                }
                if(isAdd)
                {
                    this.notifyEmailList.Add(obj);
                    RenewalModifiedDate();
                }
            }
        }
        #endregion

        #region "Dispose Method"
        /// <summary>
        /// Cleanup runs once and only when disposing is true: it empties and drops the notification
        /// list and disposes and releases the project record. Exceptions from that cleanup are
        /// swallowed, so base.Dispose in the finally block still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(!this.disposedValue)
                {
                    if(disposing)
                    {
                        this.ClearEmailNotifyList();                        
                        if(this.evneviaProjectInfoDO != null)
                        {
                            this.evneviaProjectInfoDO.Dispose();
                            this.evneviaProjectInfoDO = null;
                        }
                    }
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

    }
	#endregion

    public class WebtStatisticVO:AbstractValueObject
    {
        #region "Private Properties"
        private IncomingEVNEVIAMessageDO evneviaMsgDO = null;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string evneviaErrorMsg = string.Empty;
        private ArrayList projectInfoList = new ArrayList(System.Byte.MaxValue);        
        #endregion

        #region "Public Constructor"
        public WebtStatisticVO()
        {
        }
        #endregion

        #region "Public Properties"
        public IncomingEVNEVIAMessageDO EvneviaMessageDO
        {
            get
            {
                return this.evneviaMsgDO;
            }
            set
            {
                this.evneviaMsgDO = value;
                this.RenewalModifiedDate();
            }
        }
        public string EvneviaErrorMsg
        {
            get
            {
                return this.evneviaErrorMsg;
            }
            set
            {
                this.evneviaErrorMsg = value;
                this.RenewalModifiedDate();
            }
        }
        public ArrayList ProjectInfoList
        {
            get
            {
                return this.projectInfoList;
            }
            set
            {
                this.projectInfoList = value;
                this.RenewalModifiedDate();
            }
        }
        #endregion

        #region "Public Methods"
        /// <summary>
        /// Empties and drops the project list; ProjectInfoList then returns null until
        /// AddWebtStatisticProjectInfo recreates it or a list is assigned.
        /// </summary>
        public void ClearProjectInfoList()
        {
            if(this.projectInfoList != null)
            {
                this.projectInfoList.Clear();
                this.projectInfoList = null;
            }
        }
        /// <summary>
        /// Ignores a null item or one without a project record. Projects are unique by
        /// EVNEVIAProjectID, and stored entries whose project record has since become null are skipped
        /// in the comparison.
        /// </summary>
        public void AddWebtStatisticProjectInfo(WebtStatisticProjectInfoVO obj)
        {
            if((obj != null)&&(obj.EvneviaProjectInfoDO != null))
            {
                if(this.projectInfoList == null)
                    this.projectInfoList = new ArrayList(System.Byte.MaxValue);
                bool isAdd = true;
                foreach(WebtStatisticProjectInfoVO vo in this.projectInfoList)
                {
                    if((vo.EvneviaProjectInfoDO != null)&&(vo.EvneviaProjectInfoDO.EVNEVIAProjectID == obj.EvneviaProjectInfoDO.EVNEVIAProjectID))
                    {
                        isAdd = false;
                        break;
                    }
                }
                if(isAdd)
                {
                    this.projectInfoList.Add(obj);
                    RenewalModifiedDate();
                }
            }
        }        
        #endregion

        #region "Dispose Method"
        /// <summary>
        /// Same once-only, disposing-only cleanup: the project list is cleared and dropped, and the
        /// message record is disposed and released before base.Dispose runs in finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(!this.disposedValue)
                {
                    if(disposing)
                    {
                        this.ClearProjectInfoList();
                        if(this.evneviaMsgDO != null)
                        {
                            this.evneviaMsgDO.Dispose();
                            this.evneviaMsgDO = null;
                        }
                    }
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
    }
}
