/*
 * Records the outcome of processing a dissemination folder into a logging database, reads that log
 * back as nested statistic objects, and deletes old log rows. InsertFolderMonitorRecord sends a
 * folder with no errors down the full path and a folder with errors down a reduced error-status
 * path. Each path runs in one transaction while holding SyncLockObj.LockObject. Every Insert
 * method that returns a long reads its new key back with Select @@identity, and the rows written
 * after it use that key. GetWebtStatisticInfoList issues follow-up queries per message, project
 * and file row. PrepareDelLogRecord removes child rows before parents. All of this relies on
 * dbAccess, which ConstructDataAccessLayer assigns.
 */
#region [NameSpace Reference]

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Text;
using System.Threading;

using DataAccessLayer11;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.ObjectHelper;
using Common.FileHelper;
using Common.DateTimeHelper;
using Common.DetermineValueHelper;
using Common.StringHelper;
using DBHelper.DataSetHelper;
using LoggerHelper = Common.LoggerHelper;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.WebtConfigurationVO;
using Evnevia.ValueObjects.DomainObjects;
using Evnevia.ValueObjects.WebtStatisticValueObjects;

using DisseminateValidationManager.ValueObjects;

#endregion

namespace Evnevia.DbDataService.WebtDbDataService
{
    /// <summary>
    /// Inherited from AbstractDataService, responsible for preparing database connection object 
    /// and CRUD on database object.
    /// </summary>
    public class WebtDataService : AbstractDataService
    {
        #region Constructor
        /// <summary>
        /// Does no setup of its own. The dbAccess object that every database method here uses is
        /// assigned in ConstructDataAccessLayer.
        /// </summary>
        public WebtDataService()
        {
        }
        #endregion

        #region Public/Override Methods
        /// <summary>
        /// construct data access layer object according to config option.
        /// </summary>
        public override void ConstructDataAccessLayer()
        {
            try
            {
                // When GetInstance returns null, the factory is not called and dbAccess becomes
                // null. The check below turns that into an exception.
                WebtAppConfigSetting sysConfig = WebtAppConfigSetting.GetInstance();
                // The factory is given LoggerDbAccessLayer to choose the data access
                // implementation and DbConnectionString for it.
                dbAccess = sysConfig != null ? DataAccessLayerFactory.GetDataAccessLayer(sysConfig.WebtConfigInstance.LoggerDbAccessLayer, sysConfig.DbConnectionString) : null;

                // A null dbAccess would otherwise surface later as a NullReferenceException inside
                // a transaction or query. Failing here gives a clear message at construction time
                // instead.
                if (dbAccess == null)
                    throw new NullReferenceException("Database access layer object is null reference.");
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                // The exception is logged and then rethrown, so the caller learns that the service
                // has no usable dbAccess.
                throw;
            }
        }

        /// <summary>
        /// prepare to insert record band to (Normal Status row, no error row and no destination row), (Error Status row, no destination row), (No Status row, no error row and no row destination), 
        /// </summary>
        /// <param name="dfObj"></param>
        public virtual void InsertFolderMonitorRecord(DisseminationFolderVO dfObj)
        {
            try
            {
                // A null folder object is ignored without logging anything.
                if (dfObj != null)
                {
                    // Only HasError picks the path. A folder with only warnings therefore takes
                    // the full protocol insert, and its warnings still become
                    // IncomingEVNEVIAErrorMessage rows because that path checks HasErrorOrWarning.
                    // A folder with errors gets the reduced error-status rows instead.
                    if (!dfObj.HasError())
                        InsertDisseminationProtocolIntoLogger(dfObj);
                    else
                        PerformInsertWithoutDisseminateProtocolRecord(dfObj);
                }
            }
            catch (Exception ex)
            {
                // Both insert paths log and swallow their own transaction failures. This handler
                // sees only exceptions raised outside those inner handlers, such as one from
                // BeginTransaction or RollbackTransaction. It logs them and does not rethrow.
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// IncomingEVNEVIAMessage insert into db logger 
        /// the incoming messageId is the parent record of EVNEVIAProjectInfo
        /// </summary>
        /// <param name="dfObj"></param>
        protected void InsertDisseminationProtocolIntoLogger(DisseminationFolderVO dfObj)
        {
            if (dfObj != null)
            {
                // The loop stops only once the lock has been taken. A timeout leaves the flag
                // false and the attempt repeats, with no retry limit.
                bool isLockedAcquired = false;
                while (!isLockedAcquired)
                {
                    try
                    {
                        // The lock on SyncLockObj.LockObject is held for the whole transaction.
                        // The error-status insert and the retention delete use the same object, so
                        // those batches do not run while this one holds it. The catch below
                        // handles the LockTimeoutException raised when the wait of
                        // lockObjectTimeSpan runs out.
                        using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                        {
                            // The flag is set as soon as the lock is held, so the loop ends after
                            // this pass whether the transaction commits or rolls back. A failed
                            // insert is not retried.
                            isLockedAcquired = true;

                            // BeginTransaction sits outside the inner try. An exception it raises
                            // gets no rollback and, unless it is a LockTimeoutException, leaves
                            // this method.
                            dbAccess.BeginTransaction();
                            try
                            {
                                // The message row goes in first because project, file, error and
                                // notification rows all carry its MessageID. Project rows in turn
                                // supply EVNEVIAProjectID to their file rows.
                                PrepareInsertIncomingEvneviaMessage(dfObj);
                                // Runs only after the message row is written. If it throws, that
                                // message row is rolled back together with everything written
                                // after it.
                                PrepareInsertProjectDomainFiles(dfObj, dfObj.LastLevelSubFolderName);
                                // The commit is reached only if both steps finish. Every helper
                                // they call logs and rethrows, so any failed insert lands in the
                                // catch below.
                                dbAccess.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                // The rollback removes every row written for this message in this
                                // transaction. The exception is logged but not rethrown, so the
                                // method returns normally after a failed insert.
                                dbAccess.RollbackTransaction();

                                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                                    , MethodBase.GetCurrentMethod().Name);
                            }
                        }
                    }
                    catch (LockTimeoutException)
                    {
                        // A timed-out wait is retried after a 5-second pause. Each failed attempt
                        // costs lockObjectTimeSpan plus 5 seconds, for example 35 seconds in total
                        // if the span is 30 seconds.
                        isLockedAcquired = false;
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                }
            }
        }

        /// <summary>
        /// EVNEVIAProjectInfo insert into db logger 
        /// evneviaProjectRefId is the parent of EVNEVIAProjectDomainFiles
        /// </summary>
        /// <param name="dfObj"></param>
        protected void PrepareInsertProjectDomainFiles(DisseminationFolderVO dfObj, string lastLevelSubFolderName)
        {
            try
            {
                // Without DisseminationInfo there is nothing project-related to write, and the
                // method returns silently.
                if (dfObj != null && dfObj.DisseminationInfo != null)
                {
                    DisseminateValidationManager.ValueObjects.DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    if (dpVO.HasProjectInfo)
                    {
                        foreach (ProjectInfoVO pi in dpVO.ProjectList)
                        {
                            // A project with no domain files is skipped completely. It gets no
                            // EVNEVIAProjectInfo row, and its recipients get no EmailNotifyRecord
                            // rows, because the recipient insert below sits inside this check.
                            if (pi != null && pi.DomainFiles != null && pi.DomainFiles.Count > 0)
                            {
                                // The returned object carries the new EVNEVIAProjectID, which every
                                // file row of this project references. It is null only when the
                                // message id is empty.
                                EVNEVIAProjectInfoDO pr = InsertProjectInfoDOToLogger(dfObj.ObjectID, pi);
                                if (pr != null)
                                {
                                    foreach (DomainDataFileVO ddfVO in pi.DomainFiles)
                                    {
                                        if (ddfVO != null)
                                        {

                                            #region Get WebtEdmsReferenceMapper List
                                            // Each EDMS reference mapper on a domain file causes
                                            // one full pass over that file's content with the
                                            // mapper attached, so every file row is repeated per
                                            // mapper. For example, 2 mappers on a domain file with
                                            // 1 attachment and no schema, disseminate or eml files
                                            // give 4 EVNEVIAProjectDomainFiles rows and 4 register
                                            // rows.
                                            if (ddfVO.HasWebtEdmsReferenceMappingInfo)
                                            {
                                                foreach (WebtEdmsReferenceMapperVO werVO in ddfVO.WebtEdmsReferenceMapperList)
                                                {
                                                    InsertDomainFileContentToLogger(dfObj.DisseminationInfo
                                                             , dfObj.ObjectID
                                                             , pr.EVNEVIAProjectID
                                                             , ddfVO.DomainID
                                                             , ddfVO.DomainVersion
                                                             , ddfVO
                                                             , lastLevelSubFolderName
                                                             , werVO);
                                                }
                                            }
                                            else
                                            {
                                                // Without mapping info the content is written once
                                                // and null is passed as the mapper, so none of these
                                                // file rows gets a register row.
                                                InsertDomainFileContentToLogger(dfObj.DisseminationInfo
                                                         , dfObj.ObjectID
                                                         , pr.EVNEVIAProjectID
                                                         , ddfVO.DomainID
                                                         , ddfVO.DomainVersion
                                                         , ddfVO
                                                         , lastLevelSubFolderName
                                                         , null);
                                            }
                                            #endregion
                                        }
                                    }//foreach project file content
                                }

                                // Recipients are written once per project that has domain files,
                                // after that project's file rows. Their rows carry the message id,
                                // not the project's new EVNEVIAProjectID.
                                InsertRecipientEmailNotifyInfo(dfObj.ObjectID, pi);
                            }
                        }//foreach Project
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                // The rethrow lets the transaction owner roll back. Because every level logs
                // before rethrowing, one failure is logged once for each method it passes through.
                throw;
            }
        }

        /// <summary>
        /// EmailNotifyRecord insert into db logger 
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="rList"></param>
        protected void InsertErrorStatusRecipientEmailNotifyInfo(string messageId, RecipientInfoVO[] rList)
        {
            try
            {
                // An empty message id, or a null or empty array, makes this method do nothing.
                if (!messageId.IsNullEmptyString() && rList != null && rList.Length > 0)
                {
                    // Unlike InsertRecipientEmailNotifyInfo, every recipient in the array is
                    // written. This error path has no IncludeToSendEmailNotify filter.
                    foreach (RecipientInfoVO r in rList)
                    {
                        EmailNotifyRecordDO emObj = new EmailNotifyRecordDO();
                        emObj.MessageID = messageId;
                        emObj.ProjectID = r.ProjectID;
                        emObj.EmailDomainID = r.DomainID;
                        emObj.EmailDomainVersion = r.DomainVersion;
                        emObj.RecipientEmailAddress = r.PersonEmail;
                        emObj.RecipientName = r.PersonName;
                        emObj.RecipientOrganization = r.Organization;
                        emObj.RecipientPhoneNo = r.PhoneNo;
                        emObj.RecipientFaxNo = r.FaxNo;

                        // InsertEmailNotifyRecord throws when no positive identity comes back.
                        // That stops the loop, and the rethrow below carries the failure to the
                        // transaction owner, which rolls back.
                        emObj.EmailNotifyID = InsertEmailNotifyRecord(emObj);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// EmailNotifyRecord insert into db logger 
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="prjVO"></param>
        protected void InsertRecipientEmailNotifyInfo(string messageId, ProjectInfoVO prjVO)
        {
            try
            {
                // A null or empty message id, a null project, or a null or empty RecipientList
                // makes this method do nothing.
                if (!messageId.IsNullEmptyString() && prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0)
                {
                    foreach (RecipientInfoVO r in prjVO.RecipientList)
                    {
                        // Only recipients flagged IncludeToSendEmailNotify get a row. For example,
                        // 3 recipients with one flag off yield 2 EmailNotifyRecord rows.
                        if (r.IncludeToSendEmailNotify)
                        {
                            EmailNotifyRecordDO emObj = new EmailNotifyRecordDO();
                            emObj.MessageID = messageId;
                            emObj.ProjectID = r.ProjectID;
                            emObj.EmailDomainID = r.DomainID;
                            emObj.EmailDomainVersion = r.DomainVersion;
                            emObj.RecipientEmailAddress = r.PersonEmail;
                            emObj.RecipientName = r.PersonName;
                            emObj.RecipientOrganization = r.Organization;
                            emObj.RecipientPhoneNo = r.PhoneNo;
                            emObj.RecipientFaxNo = r.FaxNo;

                            // The field-by-field copy is identical to the one in
                            // InsertErrorStatusRecipientEmailNotifyInfo. A mapping change made in
                            // one place needs the same change in the other.
                            emObj.EmailNotifyID = InsertEmailNotifyRecord(emObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// EVNEVIAProjectInfo insert into db logger 
        /// return evneviaProjectRefId to child recprd of EVNEVIAProjectDomainFiles ()
        /// </summary>
        /// <param name="prjVO"></param>
        protected EVNEVIAProjectInfoDO InsertProjectInfoDOToLogger(string messageId, ProjectInfoVO prjVO)
        {
            try
            {
                EVNEVIAProjectInfoDO obj = null;
                // With an empty message id or a null project nothing is inserted and null is
                // returned. The caller then skips this project's file rows.
                if (!messageId.IsNullEmptyString() && prjVO != null)
                {
                    //insert into EVNEVIAProjectInfo table
                    obj = new EVNEVIAProjectInfoDO();
                    obj.MessageID = messageId;
                    obj.ProjectID = prjVO.ProjectID;
                    obj.ProjectName = prjVO.ProjectName;

                    // InsertEVNEVIAProjectInfo throws when the identity is not positive, so a
                    // returned object always has a usable EVNEVIAProjectID.
                    obj.EVNEVIAProjectID = InsertEVNEVIAProjectInfo(obj);
                }
                return obj;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// insert domain data file, attachments, schema files, disseminate file and email files to EVNEVIAProjectDomainFiles
        /// messageId is parent of EVNEVIAProjectInfo and EVNEVIAProjectDomainFiles
        /// </summary>
        /// <param name="ddfVO"></param>
        protected void InsertDomainFileContentToLogger(DisseminationProtocolVO dpObj, string messageId, long evneviaProjectRefId, string domainID, string domainVersion, DomainDataFileVO ddfVO, string lastLevelSubFolderName, WebtEdmsReferenceMapperVO werVO)
        {
            // A null domain file writes nothing. Otherwise the rows are written in this order: the
            // domain data file, attachments, schema and code list files, the disseminate file,
            // then eml files. Each goes through InsertDomainFileToLogger with its own pair of type
            // flags.
            if (ddfVO != null)
            {
                #region Domain Data File
                // This is the only call in this method that passes isDomainDataFileType as true.
                // DomainDataFile is passed as is, and InsertDomainFileToLogger writes nothing for
                // a null file.
                InsertDomainFileToLogger(messageId, 
                    evneviaProjectRefId, 
                    domainID, 
                    domainVersion, 
                    ddfVO.DomainDataFile, 
                    true, 
                    false, 
                    lastLevelSubFolderName,
                    werVO);
                #endregion

                #region Attachment
                // Null attachment entries are skipped. Attachments are flagged as neither domain
                // data files nor schema files.
                if (ddfVO.HasDomainDataAttachmentInfo)
                {
                    foreach (FileInfoVO f in ddfVO.Attachments)
                    {
                        if (f != null)
                        {
                            InsertDomainFileToLogger(messageId
                                    , evneviaProjectRefId
                                    , domainID
                                    , domainVersion
                                    , f
                                    , false
                                    , false
                                    , lastLevelSubFolderName, 
                                    werVO);
                        }
                    }
                }
                #endregion

                #region Schema File Content
                if (ddfVO.SchemaFileList != null && ddfVO.SchemaFileList.Count > 0)
                {
                    foreach (SchemaFileInfoVO schemaVO in ddfVO.SchemaFileList)
                    {
                        // A schema entry can add up to two rows, the schema file and its code list
                        // file, both flagged IsSchemaFileType. Each half is checked separately, so
                        // one can be written without the other.
                        if (schemaVO != null && schemaVO.SchemaFileVO != null && schemaVO.HasSchemaFileInfo)
                            InsertDomainFileToLogger(messageId
                                    , evneviaProjectRefId
                                    , domainID
                                    , domainVersion
                                    , schemaVO.SchemaFileVO
                                    , false
                                    , true
                                    , lastLevelSubFolderName, 
                                    werVO);

                        if (schemaVO != null && schemaVO.SchemaCodeListFileVO != null && schemaVO.HasSchemaCodeListFileInfo)
                            InsertDomainFileToLogger(messageId
                                    , evneviaProjectRefId
                                    , domainID
                                    , domainVersion
                                    , schemaVO.SchemaCodeListFileVO
                                    , false
                                    , true
                                    , lastLevelSubFolderName, 
                                    werVO);
                    }
                }
                #endregion

                #region Disseminate File Content
                // The disseminate file belongs to the whole protocol, not to this domain file, yet
                // it is written on every call and flagged as a schema file type. It therefore
                // appears once per domain file and mapper pass. A project with 3 domain files and
                // no mappers gets 3 disseminate-file rows.
                if (
                    dpObj != null
                    && dpObj.DisseminateFileInfoVO != null
                    && !dpObj.DisseminateFileInfoVO.FileName.IsNullEmptyString()
                   )
                    InsertDomainFileToLogger(messageId
                            , evneviaProjectRefId
                            , domainID
                            , domainVersion
                            , dpObj.DisseminateFileInfoVO
                            , false
                            , true
                            , lastLevelSubFolderName, 
                            werVO);
                #endregion

                #region Email file
                // Eml files arrive as plain name strings. A FileInfoVO is built for each one,
                // marked unsigned and unencrypted. Its status is whatever a new FileInfoVO holds.
                if (ddfVO.HasRelatedEmlFileInfo)
                {
                    FileInfoVO f = null;
                    foreach (string f1 in ddfVO.DomainDataFileRelatedEmlFileList)
                    {
                        f = new FileInfoVO();
                        f.FileName = f1;
                        f.IsDigitalSigned = false;
                        f.IsEncrypted = false;

                        InsertDomainFileToLogger(messageId
                            , evneviaProjectRefId
                            , domainID
                            , domainVersion
                            , f
                            , false
                            , false
                            , lastLevelSubFolderName, 
                            werVO);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// 1.    Insert into EVNEVIAProjectDomainFiles
        /// 2.    Insert into EVNEVIAProjectDomainFileMsg
        /// 3.    Insert edms file register info
        /// </summary>
        /// <param name="fileVO"></param>
        protected void InsertDomainFileToLogger(string messageId, long evneviaProjectRefId, string domainID, string domainVersion, FileInfoVO fileVO, bool isDomainDataFileType, bool isSchemaFileType, string lastLevelSubFolderName, WebtEdmsReferenceMapperVO werVO)
        {
            try
            {
                // Nothing is written for a null file or an empty message id. The error and
                // register rows that depend on FileID are then skipped as well.
                if (fileVO != null && !messageId.IsNullEmptyString())
                {
                    EVNEVIAProjectDomainFilesDO pdf = new EVNEVIAProjectDomainFilesDO();
                    pdf.MessageID = messageId;
                    pdf.EVNEVIAProjectRefID = evneviaProjectRefId;
                    pdf.DomainID = domainID;
                    pdf.DomainVersion = domainVersion;
                    // FileStatus stores the name of the file's VOStatus as text.
                    pdf.FileStatus = fileVO.VOStatus.ToString();
                    pdf.FileName = FileTool.ExtractFileNameFromPathFile(fileVO.FileName);

                    pdf.IsEncrypted = fileVO.IsEncrypted;
                    pdf.IsDigitalSigned = fileVO.IsDigitalSigned;
                    pdf.IsDomainDataFileType = isDomainDataFileType;
                    pdf.IsSchemaFileType = isSchemaFileType;

                    // FileID becomes the parent key for the error message rows and the register
                    // row below. InsertEVNEVIAProjectDomainFiles throws rather than return zero or
                    // less.
                    pdf.FileID = InsertEVNEVIAProjectDomainFiles(pdf);

                    if (fileVO.ErrorList != null && fileVO.ErrorList.Count > 0)
                    {
                        EVNEVIAProjectDomainFileMsgDO msgObj = null;
                        // Each validation error on the file becomes one
                        // EVNEVIAProjectDomainFileMsg row pointing at the new FileID. For example,
                        // 3 errors give 3 rows, each followed by its own identity lookup.
                        foreach (ValidationErrorVO aErr in fileVO.ErrorList)
                        {
                            msgObj = new EVNEVIAProjectDomainFileMsgDO();
                            msgObj.FileRefID = pdf.FileID;
                            msgObj.FileProcessMessage = aErr.ErrorMessage;

                            msgObj.FileMsgID = InsertEVNEVIAProjectDomainFileMsg(msgObj);
                        }
                    }

                    //insert logger recrod regarding edms file refernece data
                    if (pdf != null && pdf.FileID > 0 && werVO != null)
                    {
                        // A register row is made only when a mapper was passed and the file row
                        // got a positive id. The file's FileID is reused as EdmsFileReferenceID.
                        WebtEdmsReferenceDO rDO = new WebtEdmsReferenceDO();

                        rDO.EdmsFileReferenceID = pdf.FileID;
                        // The four lookup values are stored as text in the form code, space,
                        // hyphen, space, description. A code X1 with description Y becomes "X1 -
                        // Y".
                        rDO.EdmsReferenceMapperDocCategory = string.Format("{0} - {1}", werVO.EdmsDocCategory.CategoryCode, werVO.EdmsDocCategory.CategoryDescription);
                        rDO.EdmsReferenceMapperDocIOType = string.Format("{0} - {1}", werVO.EdmsDocIOType.IOTypeCode, werVO.EdmsDocIOType.IOTypeDescription);
                        rDO.EdmsReferenceMapperDocSource = string.Format("{0} - {1}", werVO.EdmsDocSource.SourceCode, werVO.EdmsDocSource.SourceDescription);
                        rDO.EdmsReferenceMapperDocStatus = string.Format("{0} - {1}", werVO.EdmsDocStatus.EdmsStatusCode, werVO.EdmsDocStatus.EdmsStatusDescription);
                        rDO.EdmsReferenceMapperDocumentNo = werVO.EdmsDocumentNumber;
                        rDO.EdmsReferenceMapperFileRef = werVO.EdmsFileReference;
                        rDO.EdmsReferenceMapperPrefixRef = werVO.EdmsPrefixReference;
                        rDO.EdmsReferenceMapperDocumentName = werVO.EdmsDocumentName;

                        rDO.RegisterStatusMessage = werVO.GetErrorMessage();
                        // Any non-empty error text from the mapper marks the register row Error;
                        // otherwise it is Nil. The same text is stored as the status message.
                        if (!werVO.GetErrorMessage().IsNullEmptyString())
                            rDO.RegisterStatus = ValueObjectStatus.Error.ToString();
                        else
                            rDO.RegisterStatus = ValueObjectStatus.Nil.ToString();

                        // InsertEdmsFileRegisterInfo throws when no positive identity comes back,
                        // and that failure leaves this method through the rethrow below.
                        rDO.EdmsReferenceMapperID = InsertEdmsFileRegisterInfo(rDO);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Writes the IncomingEVNEVIAMessage row with full sender details, then one error row per
        /// ErrorList entry. It must run before any child rows, because they all carry this
        /// MessageID.
        /// </summary>
        protected void PrepareInsertIncomingEvneviaMessage(DisseminationFolderVO dfObj)
        {
            IncomingEVNEVIAMessageDO imObj = null;
            try
            {
                if (dfObj != null && dfObj.DisseminationInfo != null)
                {
                    DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    //insert the EVNEVIAMessage
                    imObj = new IncomingEVNEVIAMessageDO();
                    // MessageID is the folder's ObjectID rather than a database identity, so no
                    // identity is read back for this row.
                    imObj.MessageID = dfObj.ObjectID;
                    imObj.ReceiveDateTime = dfObj.ReceiveDateTime;
                    // Sender details come from the protocol's Sender object, and SenderTitle is
                    // always stored as an empty string.
                    imObj.SenderName = dpVO.Sender.PersonName;
                    imObj.SenderEmail = dpVO.Sender.PersonEmail;
                    imObj.SenderTitle = string.Empty;
                    imObj.SenderOrganization = dpVO.Sender.Organization;
                    imObj.SenderPhoneNo = dpVO.Sender.PhoneNo;
                    imObj.SenderFaxNo = dpVO.Sender.FaxNo;
                    // Status stores the name of the folder's VOStatus as text.
                    imObj.Status = dfObj.VOStatus.ToString();
                    imObj.MessageSubfolder = dfObj.DisseminationFolder;

                    InsertIncomingEVNEVIAMessage(imObj);

                    #region if Disseminate protocol object has IncomingEVNEVIA Error
                    // Errors and warnings both produce IncomingEVNEVIAErrorMessage rows keyed by
                    // MessageID.
                    if (dfObj.HasErrorOrWarning())
                    {
                        IncomingEVNEVIAErrorMessageDO errMsgObj = null;
                        // ErrorList is iterated whenever HasErrorOrWarning is true. For example, 2
                        // warnings give 2 IncomingEVNEVIAErrorMessage rows even on this no-error
                        // path.
                        foreach (ValidationErrorVO dpVO_ErrVO in dfObj.ErrorList)
                        {
                            errMsgObj = new IncomingEVNEVIAErrorMessageDO();

                            errMsgObj.MessageID = dfObj.ObjectID;
                            errMsgObj.ErrorMessage = dpVO_ErrVO.ErrorMessage;

                            InsertIncomingEVNEVIAErrorMessage(errMsgObj);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #region Insert Error Status
        /// <summary>
        /// EVNEVIAProjectDomainFiles , EmailNotifyRecord tables insert record only
        /// </summary>
        /// <param name="dfObj"></param>
        protected void PrepareInsertErrorStatusProjectDomainFiles(DisseminationFolderVO dfObj)
        {
            try
            {
                if (dfObj != null)
                {
                    // Each file path listed for the folder becomes one error-status file row. The
                    // folder's protocol content is not consulted here.
                    if (dfObj.FolderFileList != null && dfObj.FolderFileList.Count > 0)
                    {
                        FileInfoVO filevo = null;
                        foreach (string f in dfObj.FolderFileList)
                        {
                            filevo = new FileInfoVO();
                            // Only the file name part is kept. SetVOErrorStatus changes the
                            // VOStatus, so the FileStatus written later reflects it.
                            filevo.FileName = FileTool.ExtractFileNameFromPathFile(f);
                            filevo.SetVOErrorStatus();

                            WebtAppConfigSetting webtConfig = WebtAppConfigSetting.GetInstance();
                            DisseminateDestinationFolderVO destFolderVO = new DisseminateDestinationFolderVO();
                            // The destination is the configured ProcessErrorFolder combined with
                            // the last-level subfolder name of the dissemination folder. It is
                            // flagged as having no backend system.
                            destFolderVO.FolderName = FileTool.FilePath(webtConfig.WebtConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dfObj.DisseminationFolder));
                            destFolderVO.HasBackendSystem = false;
                            filevo.AddDestinationFolder(destFolderVO);

                            // The arguments are the message id, int.MinValue as the project
                            // reference because no project row exists on this path, a null domain
                            // id and version, false for both file-type flags, an empty subfolder
                            // name and no mapper. With no mapper, no register row is written.
                            InsertDomainFileToLogger(
                                dfObj.ObjectID
                                , int.MinValue
                                , null
                                , null
                                , filevo
                                , false
                                , false
                                , string.Empty
                                , null
                                );
                        }
                    }

                    #region Email and UploadedReceiptNotify
                    // ToArray with a type argument produces a typed array. The as cast yields null
                    // if the result is not a RecipientInfoVO array, and the helper treats null as
                    // nothing to write.
                    if (dfObj.ErrorDisseminateErrorRecipientList != null && dfObj.ErrorDisseminateErrorRecipientList.Count > 0)
                        InsertErrorStatusRecipientEmailNotifyInfo(dfObj.ObjectID, dfObj.ErrorDisseminateErrorRecipientList.ToArray(typeof(RecipientInfoVO)) as RecipientInfoVO[]);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// IncomingEVNEVIAMessage 
        /// </summary>
        /// <param name="dfObj"></param>
        protected void PrepareInsertErrorStatusIncomingEvneviaMessage(DisseminationFolderVO dfObj)
        {
            IncomingEVNEVIAMessageDO imObj = null;
            try
            {
                if (dfObj != null && dfObj.DisseminationInfo != null)
                {
                    DisseminationProtocolVO dpVO = dfObj.DisseminationInfo;

                    //insert the EVNEVIAMessage
                    imObj = new IncomingEVNEVIAMessageDO();
                    // Unlike the full path, only the id, receive time, status and subfolder are
                    // set. The sender fields are left unset.
                    imObj.MessageID = dfObj.ObjectID;
                    imObj.ReceiveDateTime = dfObj.ReceiveDateTime;
                    imObj.Status = dfObj.VOStatus.ToString();
                    imObj.MessageSubfolder = dfObj.DisseminationFolder;

                    InsertIncomingEVNEVIAMessage(imObj);

                    #region if Disseminate protocol object has IncomingEVNEVIA Error
                    // Error and warning texts are recorded exactly as on the full path, one row
                    // per ErrorList entry keyed by MessageID.
                    if (dfObj.HasErrorOrWarning())
                    {
                        IncomingEVNEVIAErrorMessageDO errMsgObj = null;
                        foreach (ValidationErrorVO dpVO_ErrVO in dfObj.ErrorList)
                        {
                            errMsgObj = new IncomingEVNEVIAErrorMessageDO();

                            errMsgObj.MessageID = dfObj.ObjectID;
                            errMsgObj.ErrorMessage = dpVO_ErrVO.ErrorMessage;

                            InsertIncomingEVNEVIAErrorMessage(errMsgObj);
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Reduced insert for a folder with errors. It uses the same lock and retry loop as
        /// InsertDisseminationProtocolIntoLogger and, in one transaction, writes the message and
        /// its error rows, one error-status file row per folder file, and the error recipients'
        /// notify rows.
        /// </summary>
        protected void PerformInsertWithoutDisseminateProtocolRecord(DisseminationFolderVO dfObj)
        {
            if (dfObj != null)
            {
                bool isLockedAcquired = false;
                while (!isLockedAcquired)
                {
                    try
                    {
                        using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                        {
                            isLockedAcquired = true;

                            dbAccess.BeginTransaction();
                            try
                            {
                                string fileMessageId = dfObj.ObjectID;

                                // The message row comes first because the file rows and notify
                                // rows written next carry its MessageID.
                                PrepareInsertErrorStatusIncomingEvneviaMessage(dfObj);
                                PrepareInsertErrorStatusProjectDomainFiles(dfObj);

                                // A failure in either step rolls back both steps and is logged,
                                // not rethrown.
                                dbAccess.CommitTransaction();
                            }
                            catch (Exception ex)
                            {
                                dbAccess.RollbackTransaction();
                                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                                    , MethodBase.GetCurrentMethod().Name);
                            }
                        }
                    }
                    catch (LockTimeoutException)
                    {
                        isLockedAcquired = false;
                        Thread.Sleep(TimeSpan.FromSeconds(5));
                    }
                }
            }
        }
        #endregion

        #region Get Webt Statistic report info - start
        /// <summary>
        /// Searching criteria
        /// 1) From receive date
        /// 2) To receive date
        /// </summary>
        /// <returns></returns>
        public virtual ArrayList GetWebtStatisticInfoList(DateTime fromReceiveDate, DateTime toReceiveDate)
        {
            // Returns null, not an empty list, when the SQL is empty, DbCanConnect is false or the
            // expected table is absent. Otherwise it returns a list, which may be empty.
            ArrayList list = null;
            try
            {
                string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticVOSQL();
                if (!sql.IsNullEmptyString() && DbCanConnect)
                {
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticInfoParams(fromReceiveDate, toReceiveDate);
                    // The result table is named WebtStatisticDODT, and the same name is checked
                    // and read below. Renaming one without the other makes the method return null.
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticDODT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticDODT"))
                        list = ConstructWebtStatisticInfoList(ds.Tables["WebtStatisticDODT"]);
                }

                return list;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        protected ArrayList ConstructWebtStatisticInfoList(DataTable webtStatDT)
        {
            // The capacity of 255 only sizes the initial buffer; the list still grows past it.
            ArrayList objList = new ArrayList(255);

            try
            {
                if (webtStatDT != null)
                {
                    WebtStatisticVO wsObj = null;
                    foreach (DataRow dr in webtStatDT.Rows)
                    {
                        // Each row triggers further queries: one for the message's error text and
                        // one for its project rows, then more per project and per file inside
                        // those helpers.
                        wsObj = WebtStatisticVOAssignValue(dr);
                        if (wsObj != null)
                            objList.Add(wsObj);
                    }
                }

                return objList;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        protected WebtStatisticVO WebtStatisticVOAssignValue(DataRow dr)
        {
            WebtStatisticVO wsObj = null;
            try
            {
                if (dr != null)
                {
                    wsObj = new WebtStatisticVO();

                    IncomingEVNEVIAMessageDO imObj = new IncomingEVNEVIAMessageDO();
                    // Each column is read with a fallback value: string.Empty for text columns and
                    // DateTime.MinValue for ReceiveDateTime.
                    imObj.MessageID = dr["MessageID"].IfNullStringVal(string.Empty);
                    imObj.ReceiveDateTime = dr["ReceiveDateTime"].IfNullDateTimeVal(DateTime.MinValue);
                    imObj.SenderEmail = dr["SenderEmail"].IfNullStringVal(string.Empty);
                    imObj.SenderName = dr["SenderName"].IfNullStringVal(string.Empty);
                    imObj.SenderOrganization = dr["SenderOrganization"].IfNullStringVal(string.Empty);
                    imObj.SenderFaxNo = dr["SenderFaxNo"].IfNullStringVal(string.Empty);
                    imObj.SenderTitle = dr["SenderTitle"].IfNullStringVal(string.Empty);
                    imObj.SenderPhoneNo = dr["SenderPhoneNo"].IfNullStringVal(string.Empty);
                    imObj.Status = dr["Status"].IfNullStringVal(string.Empty);
                    imObj.MessageSubfolder = dr["MessageSubfolder"].IfNullStringVal(string.Empty);

                    // A row with an empty MessageID still yields a WebtStatisticVO, just without
                    // EvneviaMessageDO, error text or projects, and the caller adds it to the
                    // list.
                    if (!imObj.MessageID.IsNullEmptyString())
                    {
                        wsObj.EvneviaMessageDO = imObj;

                        // Both helpers read EvneviaMessageDO.MessageID, so they can run only after
                        // it is assigned on the line above.
                        ContructWebtStatisticVOErrorMsg(wsObj);
                        ConstructWebtStatisticProjectInfoList(wsObj);
                    }
                }

                return wsObj;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// insert all the error message as a single string of WebtStatistic  
        /// </summary>
        /// <param name="obj"></param>
        protected void ContructWebtStatisticVOErrorMsg(WebtStatisticVO obj)
        {
            try
            {
                // EvneviaMessageDO is read without its own check. WebtStatisticVOAssignValue calls
                // this method only after setting it.
                if (obj != null && DbCanConnect)
                {
                    string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticVOMsgSQL();
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticVOMsgParams(obj.EvneviaMessageDO.MessageID);
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticDOMsgDT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticDOMsgDT"))
                    {
                        DataTable dt = ds.Tables["WebtStatisticDOMsgDT"];
                        if (dt.Rows.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder(255);
                            string aMsg = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                aMsg = dr["ErrorMsg"].IfNullStringVal(string.Empty);

                                if (!aMsg.IsNullEmptyString())
                                {
                                    // Messages are joined with CR LF plus a space before each
                                    // later one, and empty texts are dropped. Rows "A", "" and "B"
                                    // give A, a line break, a space and B.
                                    if (sb.Length > 0)
                                        sb.AppendFormat("\r\n {0}", aMsg);
                                    else
                                        sb.Append(aMsg);
                                }
                            }

                            // EvneviaErrorMsg is left untouched when no non-empty message was found.
                            if (sb.Length > 0)
                                obj.EvneviaErrorMsg = sb.ToString();

                            sb.Length = 0;
                            sb = null;
                        }
                    }

                    // The data set is passed to DataSetDisposalHelper whether or not the named
                    // table was found.
                    DataSetDisposalHelper.DataSetDisposal(ref ds);
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Groups the joined project and file rows of one message into project objects, each
        /// holding its file entries, and adds them to the statistic object.
        /// </summary>
        protected void ConstructWebtStatisticProjectInfoList(WebtStatisticVO obj)
        {
            try
            {
                if (obj != null && obj.EvneviaMessageDO != null && DbCanConnect)
                {
                    string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticProjectInfoDomainDataSQL();
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticProjectInfoParams(obj.EvneviaMessageDO.MessageID);
                    // The rows are expected grouped by EVNEVIAProjectID. A new project object starts
                    // whenever the id changes from the previous row, and an id that reappears
                    // later becomes a separate object.
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticProjectDomainDataInfoDT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticProjectDomainDataInfoDT"))
                    {
                        DataTable dt = ds.Tables["WebtStatisticProjectDomainDataInfoDT"];
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            WebtStatisticProjectInfoVO wspObj = null;
                            long wsProjectId = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                // A null EVNEVIAProjectID is read as 0, and the check below skips
                                // that row.
                                wsProjectId = dr["EVNEVIAProjectID"].IfNullLongVal(0);

                                // Rows with a null or zero EVNEVIAProjectID are skipped entirely.
                                if (wsProjectId != 0)
                                {
                                    // Recipient rows are loaded only for the first project object.
                                    // Project objects started later at an id change do not call
                                    // ConstructWebtStatisticProjectRecipientInfo.
                                    if (wspObj == null)
                                    {
                                        wspObj = new WebtStatisticProjectInfoVO();

                                        wspObj.EvneviaProjectInfoDO = ConstructWebtStatisticProjectInfoDOContent(dr);

                                        // The recipient query receives only the MessageID of the
                                        // project's row.
                                        ConstructWebtStatisticProjectRecipientInfo(wspObj);
                                    }
                                    else if (wspObj != null)
                                    {
                                        if (wspObj.EvneviaProjectInfoDO == null)
                                            wspObj.EvneviaProjectInfoDO = ConstructWebtStatisticProjectInfoDOContent(dr);
                                        else if (wspObj.EvneviaProjectInfoDO.EVNEVIAProjectID != wsProjectId)
                                        {
                                            // The finished project is added when the id changes.
                                            // With ids 5, 5, 7, 0, 5 the first object 5 holds 2
                                            // files, object 7 holds 1, the 0 row is skipped, and
                                            // the final 5 starts a third object.
                                            obj.AddWebtStatisticProjectInfo(wspObj);

                                            wspObj = new WebtStatisticProjectInfoVO();
                                            wspObj.EvneviaProjectInfoDO = ConstructWebtStatisticProjectInfoDOContent(dr);
                                        }
                                    }

                                    // Every kept row adds one file entry to the current project,
                                    // including the row that started that project.
                                    WebtStatisticDomainFileInfoVO wddfVO = GetWebtStatisticDomainFileInfo(dr);
                                    if (wddfVO != null) wspObj.AddProjectDomainDataFileInfo(wddfVO);
                                }
                            }

                            // The last project is added here, because inside the loop a project is
                            // added only when a following row has a different id.
                            if (wspObj != null) obj.AddWebtStatisticProjectInfo(wspObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds the project part of a statistic from a joined row; a null row gives null.
        /// </summary>
        protected EVNEVIAProjectInfoDO ConstructWebtStatisticProjectInfoDOContent(DataRow dr)
        {
            EVNEVIAProjectInfoDO pdo = null;
            try
            {
                if (dr != null)
                {
                    pdo = new EVNEVIAProjectInfoDO();
                    pdo.MessageID = dr["MessageID"].IfNullStringVal(string.Empty);
                    pdo.ProjectID = dr["ProjectID"].IfNullStringVal(string.Empty);
                    pdo.ProjectName = dr["ProjectName"].IfNullStringVal(string.Empty);
                    // EVNEVIAProjectID falls back to zero, which the caller treats as no project.
                    pdo.EVNEVIAProjectID = dr["EVNEVIAProjectID"].IfNullLongVal(0);
                }

                return pdo;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        protected void ConstructWebtStatisticProjectRecipientInfo(WebtStatisticProjectInfoVO wspObj)
        {
            try
            {
                // Reads the EmailNotifyRecord rows for the project's MessageID and appends one
                // record per row. Numeric columns fall back to 0 and text columns to string.Empty.
                if (DbCanConnect && wspObj != null && wspObj.EvneviaProjectInfoDO != null)
                {
                    string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticProjectEmailNotifyVOSQL();
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticProjectRecipientInfoParams(wspObj.EvneviaProjectInfoDO.MessageID);
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticProjectRecipientInfoDT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticProjectRecipientInfoDT"))
                    {
                        DataTable dt = ds.Tables["WebtStatisticProjectRecipientInfoDT"];
                        if (dt.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                EmailNotifyRecordDO em = new EmailNotifyRecordDO();
                                em.EmailNotifyID = dr["EmailNotifyID"].IfNullLongVal(0);
                                em.EmailDomainID = dr["EmailDomainID"].IfNullStringVal(string.Empty);
                                em.EmailDomainVersion = dr["EmailDomainVersion"].IfNullStringVal(string.Empty);
                                em.MessageID = dr["MessageID"].IfNullStringVal(string.Empty);
                                em.ProjectID = dr["ProjectID"].IfNullStringVal(string.Empty);
                                em.RecipientEmailAddress = dr["RecipientEmailAddress"].IfNullStringVal(string.Empty);
                                em.RecipientFaxNo = dr["RecipientFaxNo"].IfNullStringVal(string.Empty);
                                em.RecipientName = dr["RecipientName"].IfNullStringVal(string.Empty);
                                em.RecipientOrganization = dr["RecipientOrganization"].IfNullStringVal(string.Empty);
                                em.RecipientPhoneNo = dr["RecipientPhoneNo"].IfNullStringVal(string.Empty);

                                wspObj.AddEmailNotifyRecord(em);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Builds one file entry from a joined row, then runs two more queries keyed by its FileID:
        /// one for the file's messages and one for its register rows. A message whose project query
        /// returns 3 file rows therefore costs 6 of these queries.
        /// </summary>
        protected WebtStatisticDomainFileInfoVO GetWebtStatisticDomainFileInfo(DataRow dr)
        {
            WebtStatisticDomainFileInfoVO wddfVO = null;
            try
            {
                if (dr != null)
                {
                    wddfVO = new WebtStatisticDomainFileInfoVO();

                    EVNEVIAProjectDomainFilesDO wpdf = new EVNEVIAProjectDomainFilesDO();
                    wpdf.DomainID = dr["DomainID"].IfNullStringVal(string.Empty);
                    wpdf.DomainVersion = dr["DomainVersion"].IfNullStringVal(string.Empty);
                    // A null FileID becomes 0, and the two follow-up queries below still run with
                    // that value.
                    wpdf.FileID = dr["FileID"].IfNullLongVal(0);
                    wpdf.FileName = dr["FileName"].IfNullStringVal(string.Empty);
                    wpdf.FileStatus = dr["FileStatus"].IfNullStringVal(string.Empty);
                    wpdf.MessageID = dr["MessageID"].IfNullStringVal(string.Empty);
                    // The file's project reference is read from the EVNEVIAProjectID column, the
                    // same column used for grouping.
                    wpdf.EVNEVIAProjectRefID = dr["EVNEVIAProjectID"].IfNullLongVal(0);
                    wpdf.IsDigitalSigned = dr["IsDigitalSigned"].IfNullBoolVal(false);
                    wpdf.IsDomainDataFileType = dr["IsDomainDataFileType"].IfNullBoolVal(false);
                    wpdf.IsEncrypted = dr["IsEncrypted"].IfNullBoolVal(false);
                    wpdf.IsSchemaFileType = dr["IsSchemaFileType"].IfNullBoolVal(false);

                    wddfVO.EvneviaProjectDomainFileDO = wpdf;
                    wddfVO.ErrorMessage = ConstructWebtStatisticProjectDomainFileMsg(wpdf.FileID);
                    wddfVO.EdmsReferenceInfoList = ConstructWebtStatisticDomainFilesRegisterInfo(wpdf.FileID);
                }

                return wddfVO;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Joins the file's FileProcessMessage texts in the same way as the message-level error
        /// text. Returns string.Empty when there are none or DbCanConnect is false.
        /// </summary>
        protected string ConstructWebtStatisticProjectDomainFileMsg(long fileID)
        {
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (DbCanConnect)
                {
                    string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticProjectDomainDataMsgSQL();
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticDomainDataFileMsgParams(fileID);
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticProjectDomainDataMsgDT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticProjectDomainDataMsgDT"))
                    {
                        DataTable dt = ds.Tables["WebtStatisticProjectDomainDataMsgDT"];
                        if (dt.Rows.Count > 0)
                        {
                            string aMsg = string.Empty;
                            foreach (DataRow dr in dt.Rows)
                            {
                                aMsg = dr["FileProcessMessage"].IfNullStringVal(string.Empty);

                                if (!aMsg.IsNullEmptyString())
                                {
                                    if (sb.Length > 0)
                                        sb.AppendFormat("\r\n {0}", aMsg);
                                    else
                                        sb.Append(aMsg);
                                }
                            }
                        }
                    }

                    DataSetDisposalHelper.DataSetDisposal(ref ds);
                }

                if (sb.Length > 0)
                    return sb.ToString();
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when no register rows exist or DbCanConnect is false.
        /// Exceptions are logged and rethrown.
        /// </summary>
        protected ArrayList ConstructWebtStatisticDomainFilesRegisterInfo(long fileID)
        {
            ArrayList objList = new ArrayList(255);
            try
            {
                if (DbCanConnect)
                {
                    string sql = WebtDbSqlBuilder.BuildupSelectWebtStatisticDomainFilesRegisterInfoSQL();
                    OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructSelectWebtStatisticDomainFilesRegisterInfoParams(fileID);
                    DataSet ds = dbAccess.ExecuteDataSet(sql, CommandType.Text, prms, new string[1] { "WebtStatisticProjectDomainDataEdmsReferenceMapperDT" });
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables.Contains("WebtStatisticProjectDomainDataEdmsReferenceMapperDT"))
                    {
                        DataTable dt = ds.Tables["WebtStatisticProjectDomainDataEdmsReferenceMapperDT"];
                        if (dt.Rows.Count > 0)
                        {
                            WebtStatisticEdmsReferenceInfoVO wsegVO = null;
                            foreach (DataRow dr in dt.Rows)
                            {
                                wsegVO = new WebtStatisticEdmsReferenceInfoVO();

                                // Column names differ from property names. RegisterFileID feeds
                                // EdmsReferenceMapperID, and the Document columns feed the
                                // matching EdmsReferenceMapperDoc properties.
                                wsegVO.EdmsReferenceMapperID = dr["RegisterFileID"].IfNullLongVal(0);
                                wsegVO.EdmsReferenceMapperDocStatus = dr["DocumentStatus"].IfNullStringVal(string.Empty);
                                wsegVO.EdmsReferenceMapperDocIOType = dr["DocumentIOType"].IfNullStringVal(string.Empty);
                                wsegVO.EdmsReferenceMapperDocCategory = dr["DocumentCategory"].IfNullStringVal(string.Empty);
                                wsegVO.EdmsReferenceMapperDocSource = dr["DocumentSource"].IfNullStringVal(string.Empty);

                                wsegVO.EdmsReferenceMapperFileRef = dr["FileReference"].IfNullStringVal(string.Empty);
                                wsegVO.EdmsReferenceMapperDocumentName = dr["EdmsDocumentName"].IfNullStringVal(string.Empty);
                                wsegVO.EdmsReferenceMapperDocumentNo = dr["EdmsDocumentNo"].IfNullStringVal(string.Empty);
                                wsegVO.RegisterStatus = dr["RegisterStatus"].IfNullStringVal(string.Empty);
                                wsegVO.RegisterStatusMessage = dr["RegisterStatusMessage"].IfNullStringVal(string.Empty);

                                objList.Add(wsegVO);
                            }
                        }
                    }
                }

                return objList;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion - end
        #endregion

        #region Public Database functionalities
        public long GetInsertedRecordIdentity()
        {
            long iIdentity = -1;
            string sqlStr = "Select @@identity";

            try
            {
                // Without a connection, or with a null scalar result, the value stays or becomes
                // -1.
                if (DbCanConnect)
                    iIdentity = dbAccess.ExecuteScalar(sqlStr, CommandType.Text).IfNullLongVal(-1);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                // Errors are swallowed here. The calling insert turns the -1 into a
                // DbDataServiceInsertException.
                iIdentity = -1;
            }
            return iIdentity;
        }

        /// <param name="obj"></param>
        public void InsertIncomingEVNEVIAMessage(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                // Does nothing when obj is null or DbCanConnect is false. No identity is read,
                // because the caller supplies MessageID.
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertIncomingEVNEVIAMessageSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertIncomingEVNEVIAMessageParams(obj);

                        // When the parameter helper returns null, the statement runs without
                        // parameters. Every insert and delete below uses the same pattern.
                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertEdmsFileRegisterInfo(WebtEdmsReferenceDO obj)
        {
            // Returns -1 without an exception when obj is null, DbCanConnect is false or the SQL
            // builder returns empty text.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertProjectDomainFilesRegister();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertProjectDomainFilesRegister(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        // A non-positive identity, including the -1 from
                        // GetInsertedRecordIdentity, becomes an exception. Callers inside a
                        // transaction rely on this to roll back instead of writing child rows
                        // under a bad key.
                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs when inserting into PorjectDomainFilesRegister table.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertEVNEVIAProjectDomainFiles(EVNEVIAProjectDomainFilesDO obj)
        {
            // Returns the new FileID, which keys the EVNEVIAProjectDomainFileMsg and register
            // rows. A non-positive identity is raised as an exception rather than returned.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertEVNEVIAProjectDomainFilesSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertEVNEVIAProjectDomainFilesParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into EVNEVIA Project domain file in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertEVNEVIAProjectInfo(EVNEVIAProjectInfoDO obj)
        {
            // Returns the new EVNEVIAProjectID, which InsertProjectInfoDOToLogger places on the
            // project object for its file rows.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertEVNEVIAProjectInfoSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertEVNEVIAProjectInfoParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into EVNEVIA project info. in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertEVNEVIAProjectDomainFileMsg(EVNEVIAProjectDomainFileMsgDO obj)
        {
            // Returns the new message row id, which InsertDomainFileToLogger stores in FileMsgID.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertEVNEVIAProjectDomainFileMsgSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertEVNEVIAProjectDomainFileMsgParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into EVNEVIA project domain file message in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertIncomingEVNEVIAErrorMessage(IncomingEVNEVIAErrorMessageDO obj)
        {
            // Same pattern for message-level error rows. The identity is read and checked even
            // though the caller does not use the returned id.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertIncomingEVNEVIAErrorMessageSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertIncomingEVNEVIAErrorMessageParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertEmailNotifyRecord(EmailNotifyRecordDO obj)
        {
            // Called once per recipient. When the identity read fails, it throws, so the remaining
            // recipients are not written.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertEmailNotifyRecordSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertEmailNotifyRecordParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertProjectDomainFilesDestination(ProjectDomainFilesDestinationDO obj)
        {
            // Writes a ProjectDomainFilesDestination row with the same insert, identity read and
            // non-positive check as the other inserts.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertProjectDomainFilesDestinationSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertProjectDomainFilesDestinationParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }

        /// <param name="obj"></param>
        /// <returns></returns>
        public long InsertDomainDataFileDestinationMsg(DomainDataFileDestinationMsgDO obj)
        {
            // Writes a DomainDataFileDestinationMsg row with the same insert, identity read and
            // non-positive check as the other inserts.
            long insResId = -1;
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupInsertDomainDataFileDestinationMsgSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructInsertDomainDataFileDestinationMsgParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);

                        insResId = GetInsertedRecordIdentity();

                        if (insResId <= 0)
                            throw new DbDataServiceInsertException("Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.");
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }

            return insResId;
        }
        #endregion

        #region Report log retention
        /// <summary>
        /// Deletes log rows selected by receiveDateTime in one transaction, using the same lock and
        /// retry loop as the inserts. Child tables go first, in the reverse of the insert order. A
        /// failure rolls back every delete and is logged but not rethrown, so the caller cannot
        /// tell a failed purge from a successful one.
        /// </summary>
        public void PrepareDelLogRecord(DateTime receiveDateTime)
        {
            IncomingEVNEVIAMessageDO imObj = null;
            bool isLockedAcquired = false;
            while (!isLockedAcquired)
            {
                try
                {
                    using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
                    {
                        isLockedAcquired = true;

                        dbAccess.BeginTransaction();
                        try
                        {
                            // Only ReceiveDateTime is set on this object, and the same object
                            // supplies the parameters for every delete.
                            imObj = new IncomingEVNEVIAMessageDO();
                            imObj.ReceiveDateTime = receiveDateTime;

                            // The four tables passed by name all have MessageID set on insert and
                            // share the generic delete. Register and file-message rows hold FileID
                            // instead, so their dedicated statements run before
                            // EVNEVIAProjectDomainFiles rows are deleted.
                            DelLogRecord(imObj, "IncomingEVNEVIAErrorMessage");
                            DelLogRecord(imObj, "EmailNotifyRecord");
                            DelLogProjectDomainFilesRegister(imObj);
                            DelLogEVNEVIAProjectDomainFileMsg(imObj);
                            DelLogRecord(imObj, "EVNEVIAProjectDomainFiles");
                            DelLogRecord(imObj, "EVNEVIAProjectInfo");
                            // The message rows go last, after every table that carries their
                            // MessageID.
                            DelLogIncomingEVNEVIAMessage(imObj);

                            dbAccess.CommitTransaction();
                        }
                        catch (Exception ex)
                        {
                            // Rolling back restores every table touched above. The exception is
                            // logged and the loop ends, because the lock had already been
                            // acquired.
                            dbAccess.RollbackTransaction();
                            LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                                , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                                , MethodBase.GetCurrentMethod().Name);
                        }
                    }
                }
                catch (LockTimeoutException)
                {
                    // A timed-out wait is retried after a 5-second pause, with no retry limit.
                    isLockedAcquired = false;

                    Thread.Sleep(TimeSpan.FromSeconds(5));
                }
            }
        }

        /// <summary>
        /// The table name is given to the SQL builder to form the statement. The parameters come
        /// from the same message object for every table.
        /// </summary>
        public void DelLogRecord(IncomingEVNEVIAMessageDO obj, string tableName)
        {
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupDelLogRecordSQL(tableName);

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Register rows hold FileID rather than MessageID, so this dedicated statement runs while
        /// the file rows still exist.
        /// </summary>
        public void DelLogProjectDomainFilesRegister(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupDelLogProjectDomainFilesRegisterMsgSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        public void DelLogEVNEVIAProjectDomainFileMsg(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null && DbCanConnect)
                {
                    // File message rows have their own statement and must go before
                    // EVNEVIAProjectDomainFiles.
                    string sqlStr = WebtDbSqlBuilder.BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Deletes the parent message rows. PrepareDelLogRecord calls it after all child tables
        /// have been cleared.
        /// </summary>
        public void DelLogIncomingEVNEVIAMessage(IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null && DbCanConnect)
                {
                    string sqlStr = WebtDbSqlBuilder.BuildupDelLogIncomingEVNEVIAMessageMsgSQL();

                    if (!sqlStr.IsNullEmptyString())
                    {
                        OleDbParameter[] prms = WebtOleDbParametersHelper.ConstructDelLogRecordParams(obj);

                        if (prms != null)
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text, prms);
                        else
                            dbAccess.ExecuteQuery(sqlStr, CommandType.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog
                    , ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
                    , MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion
    }//end of class
}
