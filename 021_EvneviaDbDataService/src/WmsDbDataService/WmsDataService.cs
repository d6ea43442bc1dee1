/*
 * Writes and reads the WMS logger tables for dissemination folders, through an OLE DB data access
 * layer chosen from WmsAppConfigSetting. On the write side, InsertFolderMonitorRecord takes either
 * the full path (message row, then project, file, destination, message and recipient rows) or an
 * error-status path. Each path runs under a shared timed lock inside one transaction, and IDs
 * returned by one insert become reference IDs for the next. On the read side,
 * GetWmsStatisticInfoList loads message rows for a receive-date range and fills each one through
 * further queries with error text, grouped projects, files, destinations and recipients.
 * PrepareDelLogRecord removes the rows for a receive date across the same tables, and
 * ConstructDataAccessLayer must have set dbAccess before any of these run.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using Common.ObjectHelper;
using Common.ExceptionHelper; 
using Common.LoggerHelper;
using Common.FileHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using DataAccessLayer11;
using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.DomainObjects;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.ValueObjects.WmsStatisticValueObjects;
using DBHelper;
using DBHelper.DataSetHelper;

namespace Evnevia.DbDataService.WmsDbDataService
{
    /// <summary>
    /// WMS logger database operations are defined here.
    /// </summary>
    public class WmsDataService : AbstractDataService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WmsDataService"/> class.
        /// </summary>
        public WmsDataService()
            : base()
        {
        }

        /// <summary>
        /// Constructs the data access layer.
        /// </summary>
        public override void ConstructDataAccessLayer()
        {
            // Selects the data access layer from the logger access-layer setting and the
            // connection string held by WmsAppConfigSetting. Every query and insert below goes
            // through dbAccess, so this has to succeed before any of them is called; there is no
            // fallback layer.
            try
            {
                WmsAppConfigSetting wmsSetting = WmsAppConfigSetting.GetInstance();

                // When no configuration instance is available, dbAccess is set to null, so the
                // check below always sees the outcome of this call and not a layer left from an
                // earlier one.
                if (wmsSetting != null)
                    dbAccess = DataAccessLayerFactory.GetDataAccessLayer(
                        wmsSetting.WmsConfigInstance.LoggerDbAccessLayer, wmsSetting.DbConnectionString);

                else
                    dbAccess = null;

                // A missing configuration and a factory that returns null both end here as a
                // NullReferenceException, which the catch logs and rethrows to the caller.
                if (dbAccess == null)
                    throw new NullReferenceException("Database access layer object is null reference.");
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                // The exception is logged with the method name and rethrown unchanged, so the
                // caller still decides what to do with a failed setup.
                throw;
            }
        }

        /// <summary>
        /// Gets the WMS statistic info list.
        /// </summary>
        /// <param name="fromReceiveDate">From receive date.</param>
        /// <param name="toReceiveDate">To receive date.</param>
        /// <returns>ArrayList.</returns>
        public virtual ArrayList GetWmsStatisticInfoList(DateTime fromReceiveDate, DateTime toReceiveDate)
        {
            // Stays null when the SQL is empty, the database cannot be reached or the expected
            // table is absent. A caller must tell this apart from an empty list, which means the
            // query ran and returned no rows.
            ArrayList list = null;

            try
            {
                // retrieves the WmsStatisticDO records.
                string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticVOSQL();

                // Both conditions are checked before parameters are built, so nothing is sent when
                // the database is flagged as unreachable.
                if (CheckNullEmptyString.IsNullEmptyString(sql) == false &&
                    DbCanConnect == true)
                {
                    // Both dates go into the parameters as given; how the range bounds are
                    // compared is decided by the SQL text from WmsDbSqlBuilder.
                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticInfoParams(
                        fromReceiveDate, toReceiveDate);

                    // The DataSet table is named WmsStatisticDODT, and the check below looks it up
                    // by that same name, so the two strings have to change together.
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticDODT");

                    // Each row of this table triggers more queries while the list is built: per
                    // message one for errors, one for projects and one for recipients when its
                    // first project is created; per file row one for file messages and one for
                    // destinations; and per destination one for its messages. For 10 messages with
                    // 3 file rows each and one destination per file, that is 10 + 10 + 10 + 30 +
                    // 30 + 30 = 120 queries after this one.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticDODT"))
                        list = ConstructWmsStatisticInfoList(ds.Tables["WmsStatisticDODT"]);
                }

                return list;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the disseminate protocol into logger.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        public virtual void InsertFolderMonitorRecord(DisseminationFolderVO dfObj)
        {
            // Entry point for one dissemination folder. A folder already marked with errors goes
            // straight to the error-status path. Otherwise the full insert runs, and if it throws,
            // the exception text is added to the folder as a validation error and the error-status
            // path runs. A null folder writes nothing.
            try
            {
                if (dfObj != null)
                {
                    if (dfObj.HasError())
                        PerformInsertWithoutDisseminateProtocolRecord(dfObj);

                    else
                    {
                        try
                        {
                            // Runs the whole folder write in its own transaction. A failure inside
                            // that transaction is rolled back there before this catch sees it, so
                            // the error-status path starts without the partial rows.
                            InsertDisseminationProtocolIntoLogger(dfObj);
                        }
                        catch (Exception ex)
                        {
                            string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                            Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                            if (dfObj != null)
                            {
                                // The folder is marked with the exception text before the
                                // fallback, and the fallback writes one error row per entry of
                                // dfObj.ErrorList.
                                dfObj.AddValidationError(ValidationErrorType.ValidationError, ex.Message);

                                PerformInsertWithoutDisseminateProtocolRecord(dfObj);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes, including one raised by the fallback path, is logged
                // here and not rethrown, so callers of this method do not receive it.
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Inserts the disseminate protocol into logger.
        /// </summary>
        /// <param name="dfObj">The df obj.</param>
        protected void InsertDisseminationProtocolIntoLogger(DisseminationFolderVO dfObj)
        {
            if (dfObj != null)
            {
                // needToRepeat becomes true once the lock has been taken, which ends the loop
                // after one attempt at the transaction, whether it commits or throws. It stays
                // false only when the lock times out, so the loop retries every 5 seconds with no
                // upper bound.
                bool needToRepeat = false;

                while (needToRepeat == false)
                {
                    try
                    {
                        // The same SyncLockObj.LockObject guards this method,
                        // PerformInsertWithoutDisseminateProtocolRecord and PrepareDelLogRecord,
                        // so within one process a folder write and a log deletion never overlap on
                        // the shared dbAccess transaction.
                        using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                        {
                            // The flag is set before BeginTransaction, so an exception from
                            // starting the transaction also ends the loop instead of causing a
                            // retry.
                            needToRepeat = true;

                            // The transaction covers the message row and every project, file,
                            // destination and recipient row for the folder, so a failure in any
                            // later insert also undoes the message row.
                            dbAccess.BeginTransaction();

                            try
                            {
                                // The message row goes first because every other row written for
                                // this folder reuses dfObj.ObjectID as its MessageID.
                                PrepareInsertIncomingEvneviaMessage(dfObj);

                                PrepareInsertProjectDomainFiles(dfObj, dfObj.LastLevelSubFolderName);

                                dbAccess.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // A failed batch is rolled back, logged and rethrown, so the
                                // caller in InsertFolderMonitorRecord reaches its fallback.
                                dbAccess.RollbackTransaction();

                                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                                throw;
                            }
                        }
                    }
                    catch (LockTimeoutException)
                    {
                        // A lock timeout clears the flag, waits 5 seconds and tries the lock
                        // again; the wait blocks the calling thread.
                        needToRepeat = false;

                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                }
            }
        }

        /// <summary>
        /// Prepares to insert project domain files.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        /// <param name="lastLevelSubFolderName">Name of the last level sub folder.</param>
        protected void PrepareInsertProjectDomainFiles(DisseminationFolderVO dfObj, string lastLevelSubFolderName)
        {
            // Writes the per-file rows for a folder in a fixed order: the EML file, then the
            // dissemination protocol file, then for each project with at least one domain file its
            // project row, its domain data files with their attachments and schema files, and
            // finally its recipients. Every exception is logged and rethrown, so the transaction
            // in the caller rolls back.
            try
            {
                /**************************************************************************************
                 * insert EML File info. to logger, project ref id is set to int.MinValue to indicate
                 * this EML file info.*
                 * *************************************************************************************/
                if (dfObj != null && dfObj.EmlFileInfo != null 
                    && CheckNullEmptyString.IsNullEmptyString(dfObj.EmlFileInfo.FileName) == false)
                    InsertDomainFileToLogger(dfObj.ObjectID, int.MinValue, 
                        null, null, dfObj.EmlFileInfo, false, false, lastLevelSubFolderName);

                // The protocol file row is attempted even when DisseminateFileInfoVO is null;
                // InsertDomainFileToLogger then writes nothing, so no empty row appears.
                if (dfObj != null && dfObj.DisseminationInfo != null)
                {
                    DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    /**************************************************************************************
                     * insert Disseminate info. to logger, project ref id is set to int.MinValue to indicate
                     * this disseminate record.*
                     * *************************************************************************************/
                    InsertDomainFileToLogger(dfObj.ObjectID, int.MinValue, 
                        null, null, dpVO.DisseminateFileInfoVO, false, false, lastLevelSubFolderName); 

                    if (dpVO.ProjectList != null && dpVO.ProjectList.Count > 0)
                    {
                        foreach (ProjectInfoVO prjInfoVO in dpVO.ProjectList)
                        {
                            // A project with no domain files is skipped entirely. It gets no
                            // project row and, because InsertRecipientEmailNotifyInfo is called
                            // inside this block, no recipient rows either.
                            if (prjInfoVO != null && prjInfoVO.DomainFiles != null
                                && prjInfoVO.DomainFiles.Count > 0)
                            {
                                /***************************************
                                 * Insert Project domain file into logger *
                                 * *************************************/
                                EVNEVIAProjectInfoDO prjInfoDO = InsertProjectInfoDOToLogger(dfObj.ObjectID, prjInfoVO);

                                // prjInfoDO is null only when the message ID is empty. Its files
                                // are then skipped, and the recipient call below also writes
                                // nothing because it checks the same ID.
                                if (prjInfoDO != null)
                                {
                                    foreach (DomainDataFileVO ddVO in prjInfoVO.DomainFiles)
                                    {
                                        if (ddVO != null)
                                        {
                                            // The project's database ID, not its ProjectID string,
                                            // becomes the reference for every file of the project.
                                            // Only this call sets isDomainDataFileType;
                                            // attachments pass both flags as false, and schema and
                                            // code-list files set isSchemaFileType. When the
                                            // database cannot be reached, that ID is -1 and these
                                            // inserts also return without writing.
                                            InsertDomainFileToLogger(dfObj.ObjectID, prjInfoDO.EVNEVIAProjectID, ddVO.DomainID, ddVO.DomainVersion,
                                                ddVO.DomainDataFile, true, false, lastLevelSubFolderName);

                                            if (ddVO.Attachments != null && ddVO.Attachments.Count > 0)
                                            {
                                                foreach (FileInfoVO attachInfoVO in ddVO.Attachments)
                                                {
                                                    if (attachInfoVO != null)
                                                        InsertDomainFileToLogger(dfObj.ObjectID, prjInfoDO.EVNEVIAProjectID,
                                                            ddVO.DomainID, ddVO.DomainVersion, attachInfoVO, false, false, lastLevelSubFolderName);
                                                }
                                            }

                                            // Each schema entry can add up to two rows, the schema
                                            // file and its code-list file, both flagged as schema
                                            // type. Either one is skipped when it has no file
                                            // name.
                                            if (ddVO.SchemaFileList != null && ddVO.SchemaFileList.Count > 0)
                                            {
                                                foreach (SchemaFileInfoVO schemaInfoVO in ddVO.SchemaFileList)
                                                {
                                                    if (schemaInfoVO != null && schemaInfoVO.SchemaFileVO != null &&
                                                        CheckNullEmptyString.IsNullEmptyString(schemaInfoVO.SchemaFileVO.FileName) == false)
                                                        InsertDomainFileToLogger(dfObj.ObjectID, prjInfoDO.EVNEVIAProjectID,
                                                            ddVO.DomainID, ddVO.DomainVersion, schemaInfoVO.SchemaFileVO,
                                                            false, true, lastLevelSubFolderName);

                                                    if (schemaInfoVO != null && schemaInfoVO.SchemaCodeListFileVO != null &&
                                                        CheckNullEmptyString.IsNullEmptyString(schemaInfoVO.SchemaCodeListFileVO.FileName) == false)
                                                        InsertDomainFileToLogger(dfObj.ObjectID, prjInfoDO.EVNEVIAProjectID,
                                                            ddVO.DomainID, ddVO.DomainVersion, schemaInfoVO.SchemaCodeListFileVO,
                                                            false, true, lastLevelSubFolderName);
                                                }
                                            }


                                        }
                                    }
                                }
                                /*********************************************************************
                                 * Insert Project recipient email notification info. into log recond *
                                 * *******************************************************************/
                                InsertRecipientEmailNotifyInfo(dfObj.ObjectID, prjInfoVO);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the error status recipient email notify info.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="rList">The r list.</param>
        protected void InsertErrorStatusRecipientEmailNotifyInfo(string messageId, RecipientInfoVO[] rList)
        {
            try
            {
                // Writes one notification row per recipient for a folder that failed. Unlike
                // InsertRecipientEmailNotifyInfo, it applies no IncludeToSendEmailNotify filter.
                // Entries must be non-null because each field is read without a check; a null
                // entry throws, and the exception is logged and rethrown into the caller's
                // transaction.
                if (CheckNullEmptyString.IsNullEmptyString(messageId) == false &&
                    rList != null && rList.Length > 0)
                {
                    /*********************************************************************
                     ** Insert recipient email notification info. into email notify record table *
                     * *******************************************************************/
                    foreach (RecipientInfoVO re in rList)
                    {
                        EmailNotifyRecordDO rodo = new EmailNotifyRecordDO();

                        rodo.MessageID = messageId;

                        rodo.ProjectID = re.ProjectID;

                        rodo.EmailDomainID = re.DomainID;

                        rodo.EmailDomainVersion = re.DomainVersion;

                        rodo.RecipientEmailAddress = re.PersonEmail;

                        rodo.RecipientName = re.PersonName;

                        rodo.RecipientOrganization = re.Organization;

                        rodo.RecipientPhoneNo = re.PhoneNo;

                        rodo.RecipientFaxNo = re.FaxNo;

                        // InsertEmailNotifyRecord throws DbDataServiceInsertException when the new
                        // ID is zero or less. One failed row therefore stops the remaining
                        // recipients and makes the enclosing transaction roll back.
                        rodo.EmailNotifyID = InsertEmailNotifyRecord(rodo);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the recipient email notify info.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="prjVO">The PRJ VO.</param>
        protected void InsertRecipientEmailNotifyInfo(string messageId, ProjectInfoVO prjVO)
        {
            try
            {
                // Only recipients whose IncludeToSendEmailNotify is true get a row. With an empty
                // message ID or no recipients, nothing is written. Recipient entries are read
                // without a null check, so the list must not hold nulls.
                if (CheckNullEmptyString.IsNullEmptyString(messageId) == false &&
                    prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0)
                {
                    /*********************************************************************
                     * Insert recipient email notification info. into email notify record table *
                     * *******************************************************************/
                    foreach (RecipientInfoVO re in prjVO.RecipientList)
                        if (re.IncludeToSendEmailNotify == true)
                        {
                            EmailNotifyRecordDO rodo = new EmailNotifyRecordDO();

                            rodo.MessageID = messageId;

                            rodo.ProjectID = re.ProjectID;

                            rodo.EmailDomainID = re.DomainID;

                            rodo.EmailDomainVersion = re.DomainVersion;

                            rodo.RecipientEmailAddress = re.PersonEmail;

                            rodo.RecipientName = re.PersonName;

                            rodo.RecipientOrganization = re.Organization;

                            rodo.RecipientPhoneNo = re.PhoneNo;

                            rodo.RecipientFaxNo = re.FaxNo;

                            // ProjectID and the domain fields come from the recipient entry and
                            // not from prjVO, so each notification row carries the recipient's own
                            // project link.
                            rodo.EmailNotifyID = InsertEmailNotifyRecord(rodo);
                        }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the project info DO to logger.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="prjVO">The PRJ VO.</param>
        /// <returns>EVNEVIAProjectInfoDO.</returns>
        protected EVNEVIAProjectInfoDO InsertProjectInfoDOToLogger(string messageId, ProjectInfoVO prjVO)
        {
            try
            {
                EVNEVIAProjectInfoDO prjInfoDO = null;

                // Returns null only for an empty message ID or a null project. Otherwise the DO is
                // returned with its database ID, which InsertEVNEVIAProjectInfo gives as -1 when
                // the database cannot be reached, and for which it throws when the insert yields
                // no positive ID.
                if (CheckNullEmptyString.IsNullEmptyString(messageId) == false &&
                    prjVO != null)
                {
                    prjInfoDO = new EVNEVIAProjectInfoDO();

                    prjInfoDO.MessageID = messageId;

                    prjInfoDO.ProjectID = prjVO.ProjectID;

                    prjInfoDO.ProjectName = prjVO.ProjectName;

                    prjInfoDO.EVNEVIAProjectID = InsertEVNEVIAProjectInfo(prjInfoDO);
                }

                return prjInfoDO;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the domain file to logger.
        /// </summary>
        /// <param name="messageId">The message id.</param>
        /// <param name="evneviaProjectRefId">The EVNEVIA project ref id.</param>
        /// <param name="domainID">The domain ID.</param>
        /// <param name="domainVersion">The domain version.</param>
        /// <param name="fileVO">The file VO.</param>
        /// <param name="isDomainDataFileType">if set to true, the file type is Domain Data.</param>
        /// <param name="isSchemaFileType">if set to true, the file type is Schema xsd.</param>
        /// <param name="lastLevelSubFolderName">Name of the last level sub folder.</param>
        protected void InsertDomainFileToLogger(string messageId, long evneviaProjectRefId, string domainID,
            string domainVersion, FileInfoVO fileVO, bool isDomainDataFileType, bool isSchemaFileType,
            string lastLevelSubFolderName)
        {
            try
            {
                // Writes one file row and everything hanging off it in three steps. First the file
                // row, whose new FileID keys its message rows. Then optional destination folders
                // from configuration. Then one destination row per folder, whose new DestFileID
                // keys the destination message rows. A null file or an empty message ID writes
                // nothing.
                if (fileVO != null && CheckNullEmptyString.IsNullEmptyString(messageId) == false)
                {
                    /**********************************************************************
                     * insert FileInfoVO, DomainDataFileVO and SchemaFileVO info. into logger *
                     * *********************************************************************/
                    EVNEVIAProjectDomainFilesDO fileDO = new EVNEVIAProjectDomainFilesDO();

                    fileDO.MessageID = messageId;

                    fileDO.EVNEVIAProjectRefID = evneviaProjectRefId;

                    fileDO.DomainID = domainID;

                    fileDO.DomainVersion = domainVersion;

                    // Status and file name are stored as text. The status is the enum name from
                    // VOStatus.ToString(), and the file name passes through
                    // FileTool.ExtractFileNameFromPathFile, while the File.Exists checks below
                    // still use the full value in fileVO.FileName.
                    fileDO.FileStatus = fileVO.VOStatus.ToString();

                    fileDO.FileName = FileTool.ExtractFileNameFromPathFile(fileVO.FileName);

                    fileDO.IsEncrypted = fileVO.IsEncrypted;

                    fileDO.IsDigitalSigned = fileVO.IsDigitalSigned;

                    fileDO.IsDomainDataFileType = isDomainDataFileType;

                    fileDO.IsSchemaFileType = isSchemaFileType;

                    // FileID must be assigned before the message and destination rows below, which
                    // store it as their reference.
                    fileDO.FileID = InsertEVNEVIAProjectDomainFiles(fileDO);

                    if (fileVO.ErrorList != null && fileVO.ErrorList.Count > 0)
                    {
                        foreach (ValidationErrorVO veVO in fileVO.ErrorList)
                        {
                            EVNEVIAProjectDomainFileMsgDO ddfmDO = new EVNEVIAProjectDomainFileMsgDO();

                            ddfmDO.FileRefID = fileDO.FileID;

                            ddfmDO.FileProcessMessage = veVO.ErrorMessage;

                            ddfmDO.FileMsgID = InsertEVNEVIAProjectDomainFileMsg(ddfmDO);
                        }
                    }

                    /**********************************************************************
                     * set destination folder of disseminate files *
                     * ********************************************************************/
                    WmsAppConfigSetting wmsSetting = null;

                    // Destination folders are added only when a last-level subfolder name is
                    // given. PrepareInsertErrorStatusProjectDomainFiles passes string.Empty
                    // because it has already attached its error folder, so this block is skipped
                    // for it.
                    if (CheckNullEmptyString.IsNullEmptyString(lastLevelSubFolderName) == false)
                    {
                        wmsSetting = WmsAppConfigSetting.GetInstance(); 

                        // error status
                        if (fileVO.HasError())
                        {
                            // A file with errors that still exists on disk is routed to
                            // ProcessErrorFolder combined with the subfolder name; with subfolder
                            // msg42, the destination is the path FileTool.FilePath builds from the
                            // error folder and msg42. The folder is added to fileVO itself, so the
                            // caller's object carries it afterwards.
                            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileVO.FileName) == false && 
                                System.IO.File.Exists(fileVO.FileName))
                                fileVO.AddDestinationFolder(new DisseminateDestinationFolderVO(
                                            FileTool.FilePath(wmsSetting.WmsConfigInstance.ProcessErrorFolder, lastLevelSubFolderName), false));
                        }
                        else
                        {
                            // An error-free file gets a backup destination only when
                            // WmsEnableBackup is true and the file exists. Otherwise it keeps
                            // whatever destinations it already had, possibly none.
                            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileVO.FileName) == false &&
                                System.IO.File.Exists(fileVO.FileName) && 
                                wmsSetting.WmsConfigInstance.WmsEnableBackup == true)
                                fileVO.AddDestinationFolder(new DisseminateDestinationFolderVO(
                                            FileTool.FilePath(wmsSetting.WmsConfigInstance.ProcessBackupFolder, lastLevelSubFolderName), false));
                        }
                    }

                    // This loop covers every destination fileVO already held as well as the one
                    // just added, so an error or backup folder is logged next to the other
                    // targets.
                    if (fileVO.DestinationFolder != null && fileVO.DestinationFolder.Count > 0)
                    {
                        foreach (DisseminateDestinationFolderVO ddfVO in fileVO.DestinationFolder)
                        {
                            ProjectDomainFilesDestinationDO pddfDO = new ProjectDomainFilesDestinationDO();

                            pddfDO.DestinationFileRefID = fileDO.FileID;

                            pddfDO.DestinationFileStatus = ddfVO.VOStatus.ToString();

                            pddfDO.DestinationFolder = ddfVO.FolderName;

                            pddfDO.HasBackendSystem = ddfVO.HasBackendSystem;

                            // DestFileID must be set before the message loop below, which uses it
                            // as the reference for each destination message.
                            pddfDO.DestFileID = InsertProjectDomainFilesDestination(pddfDO);

                            /**********************************************************************
                             * insert error message here *
                             * ********************************************************************/
                            if (ddfVO.ErrorList != null && ddfVO.ErrorList.Count > 0)
                            {
                                foreach (ValidationErrorVO veVO in ddfVO.ErrorList)
                                {
                                    DomainDataFileDestinationMsgDO ddfVO2 = new DomainDataFileDestinationMsgDO();

                                    ddfVO2.DestFileRefID = pddfDO.DestFileID;

                                    ddfVO2.FileDestMsg = veVO.ErrorMessage;

                                    ddfVO2.DestFileMsgID = InsertDomainDataFileDestinationMsg(ddfVO2);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Prepares to insert incoming EVNEVIA message.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        protected void PrepareInsertIncomingEvneviaMessage(DisseminationFolderVO dfObj)
        {
            IncomingEVNEVIAMessageDO evneviaMessageDO = null;

            try
            {
                // Writes the message row with sender details taken from DisseminationInfo.Sender,
                // then one error row per ErrorList entry. Sender must be non-null because its
                // fields are read directly. With no DisseminationInfo nothing is written here, yet
                // PrepareInsertProjectDomainFiles still writes the EML file row in the same
                // transaction.
                if(dfObj != null && dfObj.DisseminationInfo != null)
                {
                    DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    // insert IncomingEVNEVIAMessageDO record
                    evneviaMessageDO = new IncomingEVNEVIAMessageDO();

                    evneviaMessageDO.MessageID = dfObj.ObjectID;

                    evneviaMessageDO.ReceiveDateTime = dfObj.ReceiveDateTime;

                    evneviaMessageDO.SenderName = dpVO.Sender.PersonName;

                    evneviaMessageDO.SenderEmail = dpVO.Sender.PersonEmail;

                    // No sender title is taken from the protocol; the column gets an empty string.
                    evneviaMessageDO.SenderTitle = string.Empty;

                    evneviaMessageDO.SenderOrganization = dpVO.Sender.Organization;

                    evneviaMessageDO.SenderPhoneNo = dpVO.Sender.PhoneNo;

                    evneviaMessageDO.SenderFaxNo = dpVO.Sender.FaxNo;

                    evneviaMessageDO.Status = dfObj.VOStatus.ToString();

                    evneviaMessageDO.MessageSubfolder = dfObj.DisseminationFolder;

                    // This insert returns no ID. The message row is keyed by dfObj.ObjectID, which
                    // the caller supplies and every later row reuses.
                    InsertIncomingEVNEVIAMessage(evneviaMessageDO);

                    // insert IncomingEVNEVIAErrorMessageDO record
                    if (dfObj.HasErrorOrWarning())
                        foreach (ValidationErrorVO veVO in dfObj.ErrorList)
                        {
                            // The gate is HasErrorOrWarning, so a folder with only warnings still
                            // gets one row per ErrorList entry.
                            IncomingEVNEVIAErrorMessageDO errMsgDO = new IncomingEVNEVIAErrorMessageDO();

                            errMsgDO.MessageID = dfObj.ObjectID;

                            errMsgDO.ErrorMessage = veVO.ErrorMessage;

                            InsertIncomingEVNEVIAErrorMessage(errMsgDO);
                        }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Prepares to insert error status project domain files.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        protected void PrepareInsertErrorStatusProjectDomainFiles(DisseminationFolderVO dfObj)
        {
            try
            {
                // Error-status counterpart of PrepareInsertProjectDomainFiles. Every path in
                // FolderFileList becomes an error-status file row with project reference
                // int.MinValue and a single destination in ProcessErrorFolder, and then the
                // folder's error recipient list is logged. That list is converted with
                // ArrayList.ToArray(typeof(RecipientInfoVO)), which throws InvalidCastException if
                // any element has another type.
                if (dfObj != null)
                {
                    if (dfObj.FolderFileList != null && dfObj.FolderFileList.Count > 0)
                    {
                        foreach (string filePath in dfObj.FolderFileList)
                        {
                            FileInfoVO fileVO = new FileInfoVO();

                            // Only the name part of the path is kept on the new FileInfoVO. The
                            // File.Exists checks in InsertDomainFileToLogger are not reached for
                            // these files anyway, because an empty subfolder name is passed.
                            fileVO.FileName = FileTool.ExtractFileNameFromPathFile(filePath);

                            fileVO.SetVOErrorStatus();

                            WmsAppConfigSetting wmsSetting = WmsAppConfigSetting.GetInstance(); 

                            DisseminateDestinationFolderVO ddfVO = new DisseminateDestinationFolderVO();

                            // The destination is built from ProcessErrorFolder and the last-level
                            // subfolder derived from dfObj.DisseminationFolder, marked as having
                            // no backend system.
                            ddfVO.FolderName = FileTool.FilePath(wmsSetting.WmsConfigInstance.ProcessErrorFolder, 
                                                    FileTool.GetLastLevelSubFolderName(dfObj.DisseminationFolder));

                            ddfVO.HasBackendSystem = false; 

                            fileVO.AddDestinationFolder(ddfVO); 

                            InsertDomainFileToLogger(dfObj.ObjectID, int.MinValue, 
                                null, null, fileVO, false, false, string.Empty);
                        }
                    }

                    /*********************************************************************
                     * Insert recipient email notification info. for EML file whose status is errorred *
                     * *******************************************************************/
                    if(dfObj.ErrorDisseminateErrorRecipientList != null && dfObj.ErrorDisseminateErrorRecipientList.Count > 0)
                        InsertErrorStatusRecipientEmailNotifyInfo(dfObj.ObjectID, 
                            dfObj.ErrorDisseminateErrorRecipientList.ToArray(typeof(RecipientInfoVO)) as RecipientInfoVO[]);
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Prepares to insert error status incoming EVNEVIA message.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        protected void PrepareInsertErrorStatusIncomingEvneviaMessage(DisseminationFolderVO dfObj)
        {
            IncomingEVNEVIAMessageDO evneviaMessageDO = null;

            try
            {
                // Unlike PrepareInsertIncomingEvneviaMessage, this writes no sender fields and
                // needs no DisseminationInfo, so it still writes a message row when
                // DisseminationInfo is null.
                if (dfObj != null)
                {
                    DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    // insert IncomingEVNEVIAMessageDO record
                    evneviaMessageDO = new IncomingEVNEVIAMessageDO();

                    evneviaMessageDO.MessageID = dfObj.ObjectID;

                    evneviaMessageDO.ReceiveDateTime = dfObj.ReceiveDateTime;

                    evneviaMessageDO.Status = dfObj.VOStatus.ToString();

                    evneviaMessageDO.MessageSubfolder = dfObj.DisseminationFolder;

                    InsertIncomingEVNEVIAMessage(evneviaMessageDO);

                    // insert IncomingEVNEVIAErrorMessageDO record
                    if (dfObj.HasErrorOrWarning())
                        foreach (ValidationErrorVO veVO in dfObj.ErrorList)
                        {
                            IncomingEVNEVIAErrorMessageDO errMsgDO = new IncomingEVNEVIAErrorMessageDO();

                            errMsgDO.MessageID = dfObj.ObjectID;

                            errMsgDO.ErrorMessage = veVO.ErrorMessage;

                            InsertIncomingEVNEVIAErrorMessage(errMsgDO);
                        }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Performs the insert without disseminate protocol record.
        /// This function is called when error occurs, so that disseminate protocol field is ignored and
        /// disseminate protocol record is missed in EVNEVIA_IncommingEVNEVIAMessage table.
        /// </summary>
        /// <param name="dfObj">The dfObj.</param>
        protected void PerformInsertWithoutDisseminateProtocolRecord(DisseminationFolderVO dfObj)
        {
            // Error-status write for a folder, using the same lock, retry loop and transaction
            // pattern as InsertDisseminationProtocolIntoLogger. Here a failure inside the
            // transaction is rolled back and logged but not rethrown, so the caller gets no
            // exception when this path also fails.
            if (dfObj != null)
            {
                bool needToRepeat = false;

                while (needToRepeat == false)
                {
                    try
                    {
                        using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                        {
                            needToRepeat = true;

                            dbAccess.BeginTransaction();

                            try
                            {
                                // The message row is written before the file rows, which reuse
                                // dfObj.ObjectID as their MessageID.
                                PrepareInsertErrorStatusIncomingEvneviaMessage(dfObj);

                                PrepareInsertErrorStatusProjectDomainFiles(dfObj);

                                dbAccess.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                dbAccess.RollbackTransaction();

                                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);
                            }
                        }
                    }
                    catch (LockTimeoutException)
                    {
                        needToRepeat = false;

                        System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                }
            }
        }

        /// <summary>
        /// Constructs the WMS statistic info list.
        /// </summary>
        /// <param name="wmsStatDT">The WMS stat DT.</param>
        /// <returns>ArrayList.</returns>
        protected ArrayList ConstructWmsStatisticInfoList(DataTable wmsStatDT)
        {
            // Always returns a list, which is empty for a null table; the capacity of 255 only
            // presizes storage.
            ArrayList list = new ArrayList(255);

            try
            {
                if (wmsStatDT != null)
                    foreach (DataRow dr in wmsStatDT.Rows)
                    {
                        // WmsStatisticVOAssignValue returns a non-null object for every non-null
                        // row, even when MessageID is empty, so such rows appear in the list as
                        // objects with no message data.
                        WmsStatisticVO obj = WmsStatisticVOAssignValue(dr);

                        if (obj != null)
                            list.Add(obj);
                    }

                return list;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Assigns the WMS statistic VO values from a data row.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns>WmsStatisticVO.</returns>
        protected WmsStatisticVO WmsStatisticVOAssignValue(DataRow dr)
        {
            WmsStatisticVO obj = null;

            try
            {
                if (dr != null)
                {
                    // Each column is read through NullVal with a default, so a database null
                    // becomes an empty string or DateTime.MinValue. A column name missing from the
                    // table would still throw from the DataRow indexer.
                    obj = new WmsStatisticVO();

                    IncomingEVNEVIAMessageDO evneviaMessageDO = new IncomingEVNEVIAMessageDO();

                    evneviaMessageDO.MessageID = NullVal.IfNullStringVal(dr["MessageID"], string.Empty);

                    evneviaMessageDO.ReceiveDateTime = NullVal.IfNullDateTimeVal(dr["ReceiveDateTime"], DateTime.MinValue);

                    evneviaMessageDO.SenderEmail = NullVal.IfNullStringVal(dr["SenderEmail"], string.Empty);

                    evneviaMessageDO.SenderName = NullVal.IfNullStringVal(dr["SenderName"], string.Empty);

                    evneviaMessageDO.SenderOrganization = NullVal.IfNullStringVal(dr["SenderOrganization"], string.Empty);

                    evneviaMessageDO.SenderFaxNo = NullVal.IfNullStringVal(dr["SenderFaxNo"], string.Empty);

                    evneviaMessageDO.SenderTitle = NullVal.IfNullStringVal(dr["SenderTitle"], string.Empty);

                    evneviaMessageDO.SenderPhoneNo = NullVal.IfNullStringVal(dr["SenderPhoneNo"], string.Empty);

                    evneviaMessageDO.Status = NullVal.IfNullStringVal(dr["Status"], string.Empty);

                    evneviaMessageDO.MessageSubfolder = NullVal.IfNullStringVal(dr["MessageSubfolder"], string.Empty);

                    // The error and project lookups run only for a non-empty MessageID, because
                    // both queries are keyed by it and ContructWmsStatisticVOErrorMsg reads
                    // obj.EvneviaMessageDO without a null check.
                    if (!CheckNullEmptyString.IsNullEmptyString(evneviaMessageDO.MessageID))
                    {
                        obj.EvneviaMessageDO = evneviaMessageDO;

                        ContructWmsStatisticVOErrorMsg(obj);

                        ConstructWmsStatisticProjectInfoList(obj);
                    }
                }

                return obj;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Contructs the WMS statistic VO error MSG.
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected void ContructWmsStatisticVOErrorMsg(WmsStatisticVO obj)
        {
            try
            {
                // Collects every ErrorMsg row for the message into one string.
                // obj.EvneviaMessageDO must be set before this is called, because its MessageID is
                // read without a check.
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticVOMsgSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticVOMsgParams(
                        obj.EvneviaMessageDO.MessageID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticDOMsgDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticDOMsgDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticDOMsgDT"];

                        if (dtable.Rows.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder(255);

                            foreach (DataRow dr in dtable.Rows)
                            {
                                string str = NullVal.IfNullStringVal(dr["ErrorMsg"], string.Empty);

                                // Non-empty messages are joined with a line break followed by a
                                // space, and the first one gets no prefix. Rows A, empty, B give
                                // A, then CR LF, a space and B.
                                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(str))
                                    if (sb.Length > 0)
                                        sb.AppendFormat("\r\n {0}", str);

                                    else
                                        sb.Append(str);
                            }

                            if (sb.Length > 0)
                                obj.EvneviaErrorMsg = sb.ToString();

                            // The builder is cleared on both paths. EvneviaErrorMsg stays unset when
                            // every row is empty.
                            sb.Length = 0;

                            sb = null;
                        }
                    }

                    // The DataSet is released through DataSetDisposalHelper on every path that
                    // reached the query without throwing, including an empty or missing table.
                    DataSetDisposalHelper.DataSetDisposal(ref ds);
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic project info DO content.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns>EVNEVIAProjectInfoDO.</returns>
        protected EVNEVIAProjectInfoDO ConstructWmsStatisticProjectInfoDOContent(DataRow dr)
        {
            EVNEVIAProjectInfoDO proj = null;

            try
            {
                // Builds the project part of a statistics row from the joined project and file
                // query; GetWmsStatisticDomainFileInfo reads the same row again for the file part.
                if (dr != null)
                {
                    proj = new EVNEVIAProjectInfoDO();

                    proj.MessageID = NullVal.IfNullStringVal(dr["MessageID"], string.Empty);

                    proj.ProjectID = NullVal.IfNullStringVal(dr["ProjectID"], string.Empty);

                    proj.ProjectName = NullVal.IfNullStringVal(dr["ProjectName"], string.Empty);

                    // A null EVNEVIAProjectID becomes 0, which ConstructWmsStatisticProjectInfoList
                    // treats as a row to skip.
                    proj.EVNEVIAProjectID = NullVal.IfNullLongVal(dr["EVNEVIAProjectID"], 0);
                }

                return proj;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic domain data info VO error message.
        /// </summary>
        /// <param name="fileID">The file ID.</param>
        /// <returns>string.</returns>
        protected string ConstructWmsStatisticDomainDataInfoVOErrorMessage(long fileID)
        {
            // Joins the FileProcessMessage rows of one file by the same rule as
            // ContructWmsStatisticVOErrorMsg: empty messages are dropped, and each message after
            // the first is preceded by a line break and a space. Returns string.Empty, never null,
            // when the database cannot be reached or no message is found.
            StringBuilder sb = new StringBuilder(255);

            try
            {
                if (DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticProjectDomainDataMsgSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticDomainDataFileMsgParams(fileID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticProjectDomainDataMsgDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticProjectDomainDataMsgDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticProjectDomainDataMsgDT"];

                        if (dtable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtable.Rows)
                            {
                                string str = NullVal.IfNullStringVal(dr["FileProcessMessage"], string.Empty);

                                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(str))
                                    if (sb.Length > 0)
                                        sb.AppendFormat("\r\n {0}", str);

                                    else
                                        sb.Append(str);
                            }
                        }
                    }

                    DataSetDisposalHelper.DataSetDisposal(ref ds);
                }

                if (sb.Length > 0)
                    return sb.ToString();

                return string.Empty;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic domain data destination folder msg.
        /// </summary>
        /// <param name="destFileID">The dest file ID.</param>
        /// <returns>string.</returns>
        protected string ConstructWmsStatisticDomainDataDestinationFolderMsg(long destFileID)
        {
            // Uses the same joining over the FileDestMsg rows of one destination ID. Messages X
            // and Y give X, a line break, a space and Y; no messages give string.Empty.
            StringBuilder sb = new StringBuilder(255);

            try
            {
                if (DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticProjectDomainDestinationFolderMsgSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticDomainDataFileDestinationMsgParams(destFileID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticProjectDDDestinationFolderDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticProjectDDDestinationFolderDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticProjectDDDestinationFolderDT"];

                        if (dtable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtable.Rows)
                            {
                                string str = NullVal.IfNullStringVal(dr["FileDestMsg"], string.Empty);

                                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(str))
                                    if (sb.Length > 0)
                                        sb.AppendFormat("\r\n {0}", str);

                                    else
                                        sb.Append(str);
                            }
                        }
                    }

                    DataSetDisposalHelper.DataSetDisposal(ref ds);
                }

                if (sb.Length > 0)
                    return sb.ToString();

                return string.Empty;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic domain data destination folder info.
        /// </summary>
        /// <param name="fileID">The file ID.</param>
        /// <returns>ArrayList.</returns>
        protected ArrayList ConstructWmsStatisticDomainDataDestinationFolderInfo(long fileID)
        {
            // Returns one destination VO per row for the file, each with its joined destination
            // messages. The list is empty, not null, when the database cannot be reached or
            // nothing matches.
            ArrayList list = new ArrayList(255);

            try
            {
                if (DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticProjectDomainDestinationFolderInfoSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticDomainDataFileDestinationInfoParams(fileID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticProjectDomainDataDestinationFolderDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticProjectDomainDataDestinationFolderDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticProjectDomainDataDestinationFolderDT"];

                        if (dtable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtable.Rows)
                            {
                                WmsStatisticFileDestinationInfoVO fdiVO = new WmsStatisticFileDestinationInfoVO();

                                // A null DestFileID becomes 0, and the message lookup below then
                                // runs with 0 as its key.
                                fdiVO.DestFileID = NullVal.IfNullLongVal(dr["DestFileID"], 0);

                                fdiVO.DestinationFileRefID = NullVal.IfNullLongVal(dr["DestinationFileRefID"], 0);

                                fdiVO.DestinationFileStatus = NullVal.IfNullStringVal(dr["DestinationFileStatus"], string.Empty);

                                fdiVO.DestinationFolder = NullVal.IfNullStringVal(dr["DestinationFolder"], string.Empty);

                                fdiVO.HasBackendSystem = NullVal.IfNullBoolVal(dr["HasBackendSystem"], false);

                                // One extra query per destination row fills in its error text.
                                fdiVO.ErrorMessage = ConstructWmsStatisticDomainDataDestinationFolderMsg(fdiVO.DestFileID);

                                list.Add(fdiVO);
                            }
                        }
                    }
                }

                return list;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Gets the WMS statistic domain file info.
        /// </summary>
        /// <param name="dr">The dr.</param>
        /// <returns>WmsStatisticDomainFileInfoVO.</returns>
        protected WmsStatisticDomainFileInfoVO GetWmsStatisticDomainFileInfo(DataRow dr)
        {
            WmsStatisticDomainFileInfoVO list = null;

            try
            {
                // Returns a new VO for any non-null row. The FileID read here keys two further
                // queries, one for the file's messages and one for its destinations. A null FileID
                // becomes 0, and those queries then run with 0.
                if (dr != null)
                {
                    list = new WmsStatisticDomainFileInfoVO();

                    EVNEVIAProjectDomainFilesDO domainFileDO = new EVNEVIAProjectDomainFilesDO();

                    domainFileDO.DomainID = NullVal.IfNullStringVal(dr["DomainID"], string.Empty);

                    domainFileDO.DomainVersion = NullVal.IfNullStringVal(dr["DomainVersion"], string.Empty);

                    domainFileDO.FileID = NullVal.IfNullLongVal(dr["FileID"], 0);

                    domainFileDO.FileName = NullVal.IfNullStringVal(dr["FileName"], string.Empty);

                    domainFileDO.FileStatus = NullVal.IfNullStringVal(dr["FileStatus"], string.Empty);

                    domainFileDO.MessageID = NullVal.IfNullStringVal(dr["MessageID"], string.Empty);

                    // The project reference is read from the EVNEVIAProjectID column of the joined
                    // row, not from a separate reference column.
                    domainFileDO.EVNEVIAProjectRefID = NullVal.IfNullLongVal(dr["EVNEVIAProjectID"], 0);

                    domainFileDO.IsDigitalSigned = NullVal.IfNullBoolVal(dr["IsDigitalSigned"], false);

                    domainFileDO.IsDomainDataFileType = NullVal.IfNullBoolVal(dr["IsDomainDataFileType"], false);

                    domainFileDO.IsEncrypted = NullVal.IfNullBoolVal(dr["IsEncrypted"], false);

                    domainFileDO.IsSchemaFileType = NullVal.IfNullBoolVal(dr["IsSchemaFileType"], false);

                    list.EvneviaProjectDomainFileDO = domainFileDO;

                    list.ErrorMessage = ConstructWmsStatisticDomainDataInfoVOErrorMessage(domainFileDO.FileID);

                    list.DestinationFolderInfoList = ConstructWmsStatisticDomainDataDestinationFolderInfo(domainFileDO.FileID);
                }

                return list;
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic project recipient info.
        /// </summary>
        /// <param name="wspObj">The WSP obj.</param>
        protected void ConstructWmsStatisticProjectRecipientInfo(WmsStatisticProjectInfoVO wspObj)
        {
            try
            {
                // Loads recipient rows using only the project's MessageID as parameter, so the
                // rows are matched for the whole message and not for one project ID.
                if (DbCanConnect == true && wspObj != null && wspObj.EvneviaProjectInfoDO != null)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticProjectEmailNotifyVOSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticProjectRecipientInfoParams(
                        wspObj.EvneviaProjectInfoDO.MessageID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticProjectRecipientInfoDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticProjectRecipientInfoDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticProjectRecipientInfoDT"];

                        if (dtable.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtable.Rows)
                            {
                                EmailNotifyRecordDO it = new EmailNotifyRecordDO();

                                it.EmailNotifyID = NullVal.IfNullLongVal(dr["EmailNotifyID"], 0);

                                it.EmailDomainID = NullVal.IfNullStringVal(dr["EmailDomainID"], string.Empty);

                                it.EmailDomainVersion = NullVal.IfNullStringVal(dr["EmailDomainVersion"], string.Empty);

                                it.MessageID = NullVal.IfNullStringVal(dr["MessageID"], string.Empty);

                                it.ProjectID= NullVal.IfNullStringVal(dr["ProjectID"], string.Empty);

                                it.RecipientEmailAddress = NullVal.IfNullStringVal(dr["RecipientEmailAddress"], string.Empty);

                                it.RecipientFaxNo = NullVal.IfNullStringVal(dr["RecipientFaxNo"], string.Empty);

                                it.RecipientName = NullVal.IfNullStringVal(dr["RecipientName"], string.Empty);

                                it.RecipientOrganization = NullVal.IfNullStringVal(dr["RecipientOrganization"], string.Empty);

                                it.RecipientPhoneNo = NullVal.IfNullStringVal(dr["RecipientPhoneNo"], string.Empty);

                                wspObj.AddEmailNotifyRecord(it);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Constructs the WMS statistic project info list.
        /// </summary>
        /// <param name="obj">The obj.</param>
        protected void ConstructWmsStatisticProjectInfoList(WmsStatisticVO obj)
        {
            try
            {
                // Groups the project and file rows of one message into WmsStatisticProjectInfoVO
                // objects. Rows with EVNEVIAProjectID 0, which is also what a null becomes, are
                // skipped entirely. For example, IDs 5, 5, 0, 7 give project 5 with two files and
                // project 7 with one, and the 0 row adds nothing.
                if (obj != null && obj.EvneviaMessageDO != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupSelectWmsStatisticProjectInfoDomainDataSQL();

                    OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructSelectWmsStatisticProjectInfoParams(
                        obj.EvneviaMessageDO.MessageID);

                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, parameters, "WmsStatisticProjectDomainDataInfoDT");

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WmsStatisticProjectDomainDataInfoDT"))
                    {
                        DataTable dtable = ds.Tables["WmsStatisticProjectDomainDataInfoDT"];

                        // This grouping depends on rows arriving sorted by EVNEVIAProjectID.
                        // Consecutive rows with the same ID are merged into one project, and a
                        // change of ID closes the current one.
                        if (dtable != null && dtable.Rows.Count > 0)
                        {
                            WmsStatisticProjectInfoVO prjObj = null;

                            foreach (DataRow dr in dtable.Rows)
                            {
                                long curEVNEVIAProjectID = NullVal.IfNullLongVal(dr["EVNEVIAProjectID"], 0);
                                
                                if (curEVNEVIAProjectID != 0)
                                {
                                    // Only this first project of the message gets its recipients
                                    // loaded. Projects started later on a change of ID are created
                                    // without calling ConstructWmsStatisticProjectRecipientInfo.
                                    if (prjObj == null)
                                    {
                                        prjObj = new WmsStatisticProjectInfoVO();

                                        prjObj.EvneviaProjectInfoDO = ConstructWmsStatisticProjectInfoDOContent(dr);

                                        ConstructWmsStatisticProjectRecipientInfo(prjObj); 
                                    }

                                    else if (prjObj != null)
                                    {
                                        if (prjObj.EvneviaProjectInfoDO == null)
                                            prjObj.EvneviaProjectInfoDO = ConstructWmsStatisticProjectInfoDOContent(dr);

                                        else if (prjObj.EvneviaProjectInfoDO.EVNEVIAProjectID != curEVNEVIAProjectID)
                                        {
                                            // A finished project is added only when the next ID
                                            // differs, so the last one still open after the loop
                                            // is added below.
                                            obj.AddWmsStatisticProjectInfo(prjObj);

                                            prjObj = new WmsStatisticProjectInfoVO();

                                            prjObj.EvneviaProjectInfoDO = ConstructWmsStatisticProjectInfoDOContent(dr);
                                        }
                                    }

                                    // Every non-zero row, including the one that started a
                                    // project, also becomes a file entry of the current project.
                                    WmsStatisticDomainFileInfoVO itemVO = GetWmsStatisticDomainFileInfo(dr);

                                    if (itemVO != null)
                                        prjObj.AddProjectDomainDataFileInfo(itemVO); 
                                }
                            }

                            // A message whose rows all have ID 0 leaves prjObj null and gets no
                            // project at all.
                            if (prjObj != null)
                                obj.AddWmsStatisticProjectInfo(prjObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        #region Database record insertion methods

        /// <summary>
        /// Gets the last record id of last inserted operation.
        /// </summary>
        /// <returns>long.</returns>
        public long GetInsertedRecordIdentity()
        {
            // Reads @@identity through dbAccess to get the ID of the row just inserted, so it has
            // to be called straight after that insert and before any other insert. It returns -1
            // when the database cannot be reached, the value is null or the query throws. The
            // insert methods treat any value of 0 or less as a failed insert.
            long identity = -1;

            string sqlClause = @"Select @@identity";

            try
            {
                if (DbCanConnect == true)
                    identity = NullVal.IfNullLongVal(dbAccess.ExecuteScalar(sqlClause, CommandType.Text), -1);
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                // Failures are logged and turned into -1 instead of being rethrown, and the
                // caller's id <= 0 check then raises the error.
                identity = -1;
            }

            return identity;
        }

        /// <summary>
        /// Inserts the incoming EVNEVIA message.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void InsertIncomingEVNEVIAMessage(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                // Writes the message row and returns nothing. When the database cannot be reached
                // or the SQL is empty, it does nothing and raises no exception.
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertIncomingEVNEVIAMessageSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertIncomingEVNEVIAMessageParams(obj);

                        // When the parameter helper returns null, the same SQL runs without
                        // parameters; every insert and delete below follows this rule.
                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Inserts the EVNEVIA project domain files.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertEVNEVIAProjectDomainFiles(EVNEVIAProjectDomainFilesDO obj)
        {
            // Returns the new FileID. It stays -1 without an exception when the database cannot be
            // reached or the SQL is empty. If the insert runs but no positive identity follows,
            // DbDataServiceInsertException is thrown, logged and rethrown.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertEVNEVIAProjectDomainFilesSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertEVNEVIAProjectDomainFilesParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        // The identity is read right after this insert and before any other insert
                        // through dbAccess, so it belongs to this file row.
                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into EVNEVIA Project domain file in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }
        /// <summary>
        /// Inserts the EVNEVIA project info.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertEVNEVIAProjectInfo(EVNEVIAProjectInfoDO obj)
        {
            // Follows the same pattern as InsertEVNEVIAProjectDomainFiles. The returned ID becomes
            // EVNEVIAProjectID, the reference stored on every file row of the project.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertEVNEVIAProjectInfoSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertEVNEVIAProjectInfoParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException(@"Error occurs during inserting record into EVNEVIA project info. in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts the EVNEVIA project domain file MSG.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertEVNEVIAProjectDomainFileMsg(EVNEVIAProjectDomainFileMsgDO obj)
        {
            // The returned ID goes into FileMsgID. InsertDomainFileToLogger calls this once per
            // validation error of a file, after that file's FileID is known.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertEVNEVIAProjectDomainFileMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertEVNEVIAProjectDomainFileMsgParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into EVNEVIA project domain file message in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts the incoming EVNEVIA error message.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertIncomingEVNEVIAErrorMessage(IncomingEVNEVIAErrorMessageDO obj)
        {
            // Returns the new error row's ID. Both message writers call this once per ErrorList
            // entry, after the message row with the same MessageID has been inserted.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertIncomingEVNEVIAErrorMessageSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertIncomingEVNEVIAErrorMessageParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts the email notify record.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertEmailNotifyRecord(EmailNotifyRecordDO obj)
        {
            // Called once per recipient by both notification writers. As with the other inserts,
            // an identity of zero or less throws DbDataServiceInsertException.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertEmailNotifyRecordSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertEmailNotifyRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts the project domain files destination.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertProjectDomainFilesDestination(ProjectDomainFilesDestinationDO obj)
        {
            // Returns the DestFileID that InsertDomainFileToLogger then uses as the reference for
            // the destination's message rows.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertProjectDomainFilesDestinationSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertProjectDomainFilesDestinationParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts the domain data file destination MSG.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns>long.</returns>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public long InsertDomainDataFileDestinationMsg(DomainDataFileDestinationMsgDO obj)
        {
            // The innermost insert of the chain; each of these rows refers to a destination
            // through DestFileRefID.
            long id = -1;

            try
            {
                if (obj != null && DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupInsertDomainDataFileDestinationMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructInsertDomainDataFileDestinationMsgParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);

                        id = GetInsertedRecordIdentity();

                        if (id <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }

            return id;
        }

        #endregion

        #region Database record deletion methods

        /// <summary>
        /// Prepares to delete log record.
        /// </summary>
        /// <param name="receiveDateTime">The receive date time.</param>
        public void PrepareDelLogRecord(DateTime receiveDateTime)
        {
            IncomingEVNEVIAMessageDO imsgDO = null;

            // Deletes log rows for a receive date in eight steps within one transaction, using the
            // same lock and 5-second retry loop as the insert paths. A failure is rolled back and
            // logged but not rethrown, so the caller gets no exception from a failed deletion.
            bool needToRepeat = false;

            while (needToRepeat == false)
            {
                try
                {
                    using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                    {
                        needToRepeat = true;

                        dbAccess.BeginTransaction();

                        try
                        {
                            // Only ReceiveDateTime is set on the filter object, so every delete
                            // step gets parameters built from that date alone.
                            imsgDO = new IncomingEVNEVIAMessageDO();

                            imsgDO.ReceiveDateTime = receiveDateTime;

                            // Steps run from the rows that point at others to the rows they point
                            // at. Destination messages (by DestFileRefID) go before destinations,
                            // destinations (by DestinationFileRefID) and file messages (by
                            // FileRefID) go before files, files go before project info, and the
                            // message row goes last. Reordering them would remove a referenced row
                            // while other rows still point at it.
                            DelLogRecord(imsgDO, "IncomingEVNEVIAErrorMessage");

                            DelLogRecord(imsgDO, "EmailNotifyRecord");

                            DelLogDomainDataFileDestinationMsg(imsgDO);

                            DelLogProjectDomainFilesDestination(imsgDO);

                            DelLogEVNEVIAProjectDomainFileMsg(imsgDO);

                            DelLogRecord(imsgDO, "EVNEVIAProjectDomainFiles");

                            DelLogRecord(imsgDO, "EVNEVIAProjectInfo");

                            DelLogIncomingEVNEVIAMessage(imsgDO);

                            dbAccess.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            dbAccess.RollbackTransaction();

                            string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                            Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);
                        }
                    }
                }
                catch (LockTimeoutException)
                {
                    // Only a lock timeout leads to a retry; the date filter is rebuilt on the next
                    // pass.
                    needToRepeat = false;

                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                }
            }
        }

        /// <summary>
        /// Dels the log record.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void DelLogRecord(IncomingEVNEVIAMessageDO obj, string tableName)
        {
            try
            {
                if (obj != null &&
                    DbCanConnect == true)
                {
                    // Deletes from the table named by tableName, whose name goes to
                    // WmsDbSqlBuilder.BuildupDelLogRecordSQL; PrepareDelLogRecord passes only
                    // fixed table names.
                    string sql = WmsDbSqlBuilder.BuildupDelLogRecordSQL(tableName);

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }


        /// <summary>
        /// Dels the log domain data file destination MSG.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void DelLogDomainDataFileDestinationMsg(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null &&
                    DbCanConnect == true)
                {
                    // The destination-message, destination, file-message and message deletes each
                    // have their own SQL builder, while the other tables share DelLogRecord. All
                    // of them take parameters from ConstructDelLogRecordParams with the same
                    // date-only object.
                    string sql = WmsDbSqlBuilder.BuildupDelLogDomainDataFileDestinationMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Dels the log project domain files destination.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void DelLogProjectDomainFilesDestination(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null &&
                    DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupDelLogProjectDomainFilesDestinationMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Dels the log EVNEVIA project domain file MSG.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void DelLogEVNEVIAProjectDomainFileMsg(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null &&
                    DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        /// <summary>
        /// Dels the log incoming EVNEVIA message.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <exception cref="System.Data.OleDb.OleDbException"/>
        public void DelLogIncomingEVNEVIAMessage(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null &&
                    DbCanConnect == true)
                {
                    string sql = WmsDbSqlBuilder.BuildupDelLogIncomingEVNEVIAMessageMsgSQL();

                    if (CheckNullEmptyString.IsNullEmptyString(sql) == false)
                    {
                        OleDbParameter[] parameters = WmsOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (parameters != null)
                            dbAccess.ExecuteQuery(sql, CommandType.Text, parameters);

                        else
                            dbAccess.ExecuteQuery(sql, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                string exceptionMsg = ExceptionMessageHelper.PrepareTracingExceptionMessage(ex);

                Log4NetHelper.WriteExceptionLog(iLog, exceptionMsg, MethodInfo.GetCurrentMethod().Name);

                throw;
            }
        }

        #endregion
    }
}
