/*
 * Builds a nested statistics tree. WmsStatisticVO holds an IncomingEVNEVIAMessageDO and a list of
 * WmsStatisticProjectInfoVO. Each of those holds a project DO, a list of
 * WmsStatisticDomainFileInfoVO and a list of EmailNotifyRecordDO, and each domain file entry holds
 * a domain file DO and a list of WmsStatisticFileDestinationInfoVO. The Add methods recreate a
 * list left null by a Clear, ignore nulls, reject duplicates by a key found with a linear scan,
 * and call RenewalModifiedDate only when something is added. The Clear methods empty a list and
 * then null it. The Dispose overrides release the wrapped DO and their lists when disposing,
 * swallow any exception, and always end in base.Dispose.
 */
using System;
using System.Collections;
using Evnevia.ValueObjects.DomainObjects;

namespace Evnevia.ValueObjects.WmsStatisticValueObjects
{
    /// <summary>
    /// WmsStatisticDomainFileInfoVO 的摘要描述。
    /// </summary>
    [Serializable]
    public class WmsStatisticDomainFileInfoVO : AbstractValueObject
    {
        /// <summary>
        /// 資料領域檔
        /// </summary>
        private EVNEVIAProjectDomainFilesDO evneviaProjectDomainFileDO = null;

        /// <summary>
        /// 含有的目地檔型態清單
        /// </summary>
        private ArrayList destinationFolderInfoList = new ArrayList(255);

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        private string errorMsg = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsStatisticDomainFileInfoVO()
        {
        }

        /// <summary>
        /// 含有的計畫資料領域檔
        /// </summary>
        public EVNEVIAProjectDomainFilesDO EvneviaProjectDomainFileDO
        {
            get { return this.evneviaProjectDomainFileDO ; }
            set { this.evneviaProjectDomainFileDO = value ; this.RenewalModifiedDate(); }
        }


        /// <summary>
        /// 含有的目地檔型態清單
        /// </summary>
        public ArrayList DestinationFolderInfoList
        {
            get { return this.destinationFolderInfoList; }
            // The setter stores the caller's reference, so the list is shared. Clear or Add here
            // also changes the caller's ArrayList, and any element that is not a
            // WmsStatisticFileDestinationInfoVO makes the typed foreach in
            // AddDestionationFolderInfo throw InvalidCastException.
            set { this.destinationFolderInfoList = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMsg; }
            set { this.errorMsg = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 清空資料轉換目地檔集合
        /// </summary>
        public void ClearDestinationFolderInfoList()
        {
            // After clearing, the field is null rather than empty. DestinationFolderInfoList
            // returns null until AddDestionationFolderInfo recreates the list or the setter stores
            // a new one, and the removed items are dropped without being disposed.
            if (this.destinationFolderInfoList != null)
            {
                this.destinationFolderInfoList.Clear();
                this.destinationFolderInfoList = null;
            }
        }

        /// <summary>
        /// 加入轉換目地檔資訊
        /// </summary>
        /// <param name="obj"></param>
        public void AddDestionationFolderInfo(WmsStatisticFileDestinationInfoVO obj)
        {
            // A null argument is ignored without an exception and without touching the modified
            // date.
            if (obj != null)
            {
                // Recreates the list with an initial capacity of 255 when an earlier clear left it
                // null; an ArrayList grows past that on its own.
                if (this.destinationFolderInfoList == null)
                    this.destinationFolderInfoList = new ArrayList(255);

                bool checkFlag = true;
                // Each add compares DestFileID with == against up to n stored entries, so the
                // first item with a given ID stays and later ones are dropped.
                foreach (WmsStatisticFileDestinationInfoVO item in this.destinationFolderInfoList)
                {
                    if (obj.DestFileID == item.DestFileID)
                    {
                        checkFlag = false;
                        break;
                    }
                }

                // RenewalModifiedDate runs only when an item is actually added; a rejected
                // duplicate leaves the date alone.
                if (checkFlag == true)
                {
                    this.destinationFolderInfoList.Add(obj);
                    this.RenewalModifiedDate();
                }
            }
        }

        /// <summary>
        /// (覆寫)
        /// 資源析構函式
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // disposedValue and Dispose(bool) come from the base class. The guard stops a
                // repeated Dispose from cleaning up again here, while base.Dispose still runs
                // every time through the finally.
                if (!this.disposedValue)
                {
                    // With disposing false, only base.Dispose runs, and the list and domain file
                    // DO are left as they are.
                    if (disposing)
                    {
                        // 清除計畫資料領域轉換目地檔集合
                        this.ClearDestinationFolderInfoList();

                        // 清空其餘資源
                        if (this.evneviaProjectDomainFileDO != null)
                        {
                            // The domain file DO is disposed and the field nulled, so
                            // EvneviaProjectDomainFileDO returns null afterwards.
                            this.evneviaProjectDomainFileDO.Dispose();
                            this.evneviaProjectDomainFileDO = null;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The empty catch swallows any exception from the cleanup above, and the finally
                // makes base.Dispose run whether or not that cleanup failed.
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// WmsStatisticFileDestinationInfoVO 的摘要描述。
    /// </summary>
    [Serializable]
    public class WmsStatisticFileDestinationInfoVO : ProjectDomainFilesDestinationDO
    {
        /// <summary>
        /// 錯誤訊息
        /// </summary>
        private string errorMsg = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsStatisticFileDestinationInfoVO()
            : base()
        {
        }

        /// <summary>
        /// 錯誤訊息
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMsg; }
            // The error text sits beside the destination data inherited from
            // ProjectDomainFilesDestinationDO, and its setter calls the inherited
            // RenewalModifiedDate.
            set { this.errorMsg = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// (覆寫)
        /// 資源析構函式
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The try block is empty, so disposal is just base.Dispose(disposing); the error
            // string holds nothing to release.
            try
            {
            }
            catch
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// WmsStatisticProjectInfoVO 的摘要描述。
    /// </summary>
    [Serializable]
    public class WmsStatisticProjectInfoVO : AbstractValueObject
    {
        /// <summary>
        /// 轉換計畫物件
        /// </summary>
        private EVNEVIAProjectInfoDO evneviaProjectInfoDO = null;

        /// <summary>
        /// 含有的計畫資料領域檔集合
        /// </summary>
        private ArrayList projectDomainDataFileList = new ArrayList(255);

        /// <summary>
        /// 含有的發送Email通知歷程
        /// </summary>
        private ArrayList notifyEmailList = new ArrayList(255);

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsStatisticProjectInfoVO()
        {
        }

        /// <summary>
        /// 轉換計畫物件
        /// </summary>
        public EVNEVIAProjectInfoDO EvneviaProjectInfoDO
        {
            get { return this.evneviaProjectInfoDO ; }
            set { this.evneviaProjectInfoDO = value ; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 含有的計畫資料領域檔集合
        /// </summary>
        public ArrayList ProjectDomainDataFileList
        {
            get { return this.projectDomainDataFileList; }
            // Like the other list setters, this stores the caller's ArrayList reference unchanged.
            set { this.projectDomainDataFileList = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 含有的發送Email通知歷程
        /// </summary>
        public ArrayList EmailNotifyList
        {
            get { return this.notifyEmailList ; }
            set { this.notifyEmailList = value ; this.RenewalModifiedDate();}
        }

        /// <summary>
        /// 清空計畫資料領域集合
        /// </summary>
        public void ClearProjectDomainDataFileList()
        {
            if (this.projectDomainDataFileList != null)
            {
                this.projectDomainDataFileList.Clear();
                this.projectDomainDataFileList = null;
            }
        }

        /// <summary>
        /// 清空Email發送記錄集合
        /// </summary>
        public void ClearEmailNotifyList()
        {
            if (this.notifyEmailList  != null)
            {
                this.notifyEmailList .Clear();
                this.notifyEmailList  = null;
            }
        }

        /// <summary>
        /// 加入資料領域轉換資訊
        /// </summary>
        /// <param name="obj"></param>
        public void AddProjectDomainDataFileInfo(WmsStatisticDomainFileInfoVO obj)
        {
            // The item must carry an EvneviaProjectDomainFileDO, because the duplicate test reads
            // FileID from it. An item without one is skipped silently.
            if (obj != null &&
                obj.EvneviaProjectDomainFileDO != null)
            {
                if (this.projectDomainDataFileList == null)
                    this.projectDomainDataFileList = new ArrayList(255);

                bool checkFlag = true;
                foreach (WmsStatisticDomainFileInfoVO item in this.projectDomainDataFileList)
                {
                    // Every stored item passed the null check above, so its
                    // EvneviaProjectDomainFileDO is not null unless it was set to null after being
                    // added.
                    if (item.EvneviaProjectDomainFileDO.FileID  == obj.EvneviaProjectDomainFileDO.FileID )
                    {
                        checkFlag = false;
                        break;
                    }
                }

                if (checkFlag == true)
                {
                    this.projectDomainDataFileList.Add (obj);
                    this.RenewalModifiedDate();
                }
            }
        }

        /// <summary>
        /// 加入Email記錄
        /// </summary>
        /// <param name="obj"></param>
        public void AddEmailNotifyRecord(EmailNotifyRecordDO obj)
        {
            if (obj != null)
            {
                if (this.notifyEmailList  == null)
                    this.notifyEmailList  = new ArrayList(255);

                bool checkFlag = true;
                // Duplicates are decided by EmailNotifyID; the first record with a given ID stays
                // and later ones are skipped.
                foreach (EmailNotifyRecordDO item in this.notifyEmailList )
                {
                    if (item.EmailNotifyID == obj.EmailNotifyID)
                    {
                        checkFlag = false;
                        break;
                    }
                }

                if (checkFlag == true)
                {
                    // EmailNotifyList returns the same notifyEmailList field, which was recreated
                    // above if it was null, so adding through the property equals adding to the
                    // field.
                    this.EmailNotifyList.Add(obj);
                    this.RenewalModifiedDate();
                }
            }
        }

        /// <summary>
        /// (覆寫)
        /// 資源析構函式
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposedValue)
                {
                    // Clears the email list, whose records are dropped without being disposed, and
                    // then disposes the project DO.
                    if (disposing)
                    {
                        // 清除計畫轉換Email通知清單
                        this.ClearEmailNotifyList();

                        // 清空其餘資源
                        if (this.evneviaProjectInfoDO != null)
                        {
                            // After this, EvneviaProjectInfoDO reads null, which is why
                            // AddWmsStatisticProjectInfo passes over stored items whose DO is
                            // null.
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
    }

    /// <summary>
    /// WmsStatisticVO 的摘要描述。
    /// </summary>
    [Serializable]
    public class WmsStatisticVO : AbstractValueObject
    {
        /// <summary>
        /// 待轉換wpis 檔案事件參數
        /// </summary>
        private IncomingEVNEVIAMessageDO evneviaMsgDO = null;

        /// <summary>
        /// Wpis格式驗證訊息
        /// </summary>
        private string evneviaErrorMsg = string.Empty;

        /// <summary>
        /// 計畫清單
        /// </summary>
        private ArrayList projectInfoList = new ArrayList(255);

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsStatisticVO()
        {
        }

        /// <summary>
        /// 待轉換wpis 檔案事件參數
        /// </summary>
        public IncomingEVNEVIAMessageDO EvneviaMessageDO
        {
            get { return this.evneviaMsgDO; }
            set { this.evneviaMsgDO = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// Wpis格式驗證訊息
        /// </summary>
        public string EvneviaErrorMsg
        {
            get { return this.evneviaErrorMsg; }
            set { this.evneviaErrorMsg = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 計畫清單
        /// </summary>
        public ArrayList ProjectInfoList
        {
            get { return this.projectInfoList; }
            set { this.projectInfoList = value; this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// 清空來源*Filelist集合
        /// </summary>
        public void ClearProjectInfoList()
        {
            // As with the other Clear methods, the list becomes null, so ProjectInfoList reads
            // null until the next AddWmsStatisticProjectInfo recreates it.
            if (this.projectInfoList != null)
            {
                this.projectInfoList.Clear();
                this.projectInfoList = null;
            }
        }

        /// <summary>
        /// 加入轉換計畫物件
        /// </summary>
        /// <param name="obj"></param>
        public void AddWmsStatisticProjectInfo(WmsStatisticProjectInfoVO obj)
        {
            // A project entry without an EvneviaProjectInfoDO is skipped, because EVNEVIAProjectID
            // read from it is the duplicate key.
            if (obj != null &&
                obj.EvneviaProjectInfoDO != null)
            {
                if (this.projectInfoList == null)
                    this.projectInfoList = new ArrayList(255);

                bool checkFlag = true;
                foreach (WmsStatisticProjectInfoVO item in this.projectInfoList)
                {
                    // A stored entry whose DO was nulled after it was added, for example by
                    // disposing it, is passed over instead of throwing NullReferenceException.
                    if (item.EvneviaProjectInfoDO != null)
                    {
                        // One entry per EVNEVIAProjectID; a later object with the same ID is dropped.
                        if (item.EvneviaProjectInfoDO.EVNEVIAProjectID == obj.EvneviaProjectInfoDO.EVNEVIAProjectID )
                        {
                            checkFlag = false;
                            break;
                        }
                    }
                }

                if (checkFlag == true)
                {
                    this.projectInfoList.Add(obj);
                    this.RenewalModifiedDate();
                }
            }
        }

        /// <summary>
        /// (覆寫)
        /// 資源析構函式
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposedValue)
                {
                    // Clears the project list without disposing each WmsStatisticProjectInfoVO in
                    // it, then disposes the incoming message DO.
                    if (disposing)
                    {
                        // 清除轉換計畫物件集合
                        this.ClearProjectInfoList();

                        // 清空其餘資源
                        if (this.evneviaMsgDO != null)
                        {
                            // The message DO is disposed and the field nulled, so EvneviaMessageDO
                            // returns null afterwards.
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
    }
}
