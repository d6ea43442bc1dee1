/*
 * Writes SDCT conversion results into a logger database through an OLE DB data access layer, and
 * reads them back as statistics. On the write path, InsertConversionFolderInfoToLogger either logs
 * each source file of a folder or, when there are none, logs the folder itself. Each log step
 * takes the shared lock and opens a transaction. It inserts the parent SDCTLog row and reads its
 * identity, inserts the child message, email notification and attachment rows keyed by that ID,
 * and then commits or rolls back. On the read path, GetSdctStatisticInfoList selects log rows and
 * runs three more queries per row for their messages, attachments and recipients.
 * ConstructDataAccessLayer must have set dbAccess before any of these run.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Text;

using Evnevia.ValueObjects.SdctConfigurationVO;
using Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;
using Evnevia.ValueObjects.SdctStatisticValueObjects;

using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.ObjectHelper;
using Common.DetermineValueHelper;
using Common.StringHelper;
using Common.FileHelper;

using DataAccessLayer11;
using DBHelper.DataSetHelper;

using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;

namespace Evnevia.DbDataService.SdctDbDataService
{

	/// <summary>
	/// Uses the base class's dbAccess, iLog, DbCanConnect, SyncLockObj and lockObjectTimeSpan. All
	/// writes that open transactions go through the same lock object, so only one of them runs at a
	/// time.
	/// </summary>
	public class SdctDataService : AbstractDataService
	{
		#region Class Constructor
		public SdctDataService()
		{}
		#endregion
		#region override property method
		#endregion
		/// <summary>
		/// Builds dbAccess from the singleton configuration's LoggerDbAccessLayer setting and
		/// connection string. Both a missing configuration and a null from the factory end in the
		/// NullReferenceException below, which is logged and rethrown, so callers never go on with
		/// a null dbAccess from here.
		/// </summary>
		public override void ConstructDataAccessLayer()
		{
			try
			{
				SdctAppConfigSetting appSetting = SdctAppConfigSetting.GetInstance();
				if (appSetting != null)
					dbAccess = DataAccessLayerFactory.GetDataAccessLayer(appSetting.SdctConfigInstance.LoggerDbAccessLayer,appSetting.DbConnectionString);
				else
					dbAccess = null;

				if (dbAccess == null)
					throw new System.NullReferenceException("Database access layer object is null reference.");
			}
			catch (System.Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				// A bare throw keeps the original stack trace for the caller.
				throw;
			}
		}
		/*=======================================================
		-- method	: InsertConversionFolderInfoToLogger
		-- purpose	: Public method to insert Conversion Folder info  to system logger database.
		-- param	: 
		-- return	: none
		=========================================================*/
		public virtual void InsertConversionFolderInfoToLogger(SdctConversionFolderVO scfVO)
		{
			// Each source file is logged in its own transaction, so one file's failure does not
			// undo rows already committed for earlier files. Any exception that escapes the whole
			// method is only logged, so the caller gets no signal of it.
			try
			{
				if (scfVO != null)
				{
					// A null or empty file list still produces a folder-level row, so every folder
					// that reaches this method leaves a record.
					if (scfVO.ConversionSourceFileList != null && scfVO.ConversionSourceFileList.Count > 0)
					{
						foreach(SdctConversionSourceFileVO ssfVO in scfVO.ConversionSourceFileList)
						{
							try
							{
								InsertSDCTConversionFileInfo(scfVO,ssfVO);
							}
							catch (Exception ePassErrors)
							{
								// When a per-file insert throws, the message is added to the
								// folder's validation errors and a folder-level row is written.
								// This happens inside the loop, so each failing file produces one
								// more folder-level row.
								scfVO.AddValidationError(ValidationErrorType.ValidationError, ePassErrors.Message);
								InsertConversionFolderInfoToSDCTLog(scfVO);
							}
						}
					}
					else
						InsertConversionFolderInfoToSDCTLog(scfVO);
				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Writes one folder-level SDCTLog row and its child rows in a single transaction under the
		/// shared lock. It does nothing when scfVO is null or DbCanConnect is false.
		/// </summary>
		private void  InsertConversionFolderInfoToSDCTLog(SdctConversionFolderVO scfVO)
		{
			try
			{
				if (scfVO != null && this.DbCanConnect )
				{
					bool lockObjCaptured = false;
					// Retries until the timed lock is obtained. The only exception that loops is
					// LockTimeoutException; every other path sets the flag and leaves after one
					// pass.
					while(!lockObjCaptured)
					{
						try
						{
							using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
							{
								// The flag is set before the database work starts, so the loop
								// ends after this pass whether the work commits or rolls back.
								lockObjCaptured = true;
								dbAccess.BeginTransaction();
								try
								{
									// PrepareErrorSDCTLogDO returns null when it fails. Nothing is
									// then inserted, but the empty transaction is still committed.
									SDCTLogDO logDO =  PrepareErrorSDCTLogDO(scfVO);
									if (logDO != null)
									{
										InsertSDCTLogDOToLogger(logDO);
										// InsertSDCTLogDOToLogger throws when the identity read
										// back is 0 or less. So LogID stays unset here only when
										// that insert was skipped, because DbCanConnect was false
										// or the SQL was empty. The child tables need this ID as
										// their reference.
										if (logDO.LogID > 0)
										{
											// The message insert also requires a non-empty
											// ErrorList, so both checks must pass before any
											// message rows are written.
											if (scfVO.HasErrorOrWarning())
												InsertSDCTLogMessage(logDO.LogID, logDO.LogDateTime, scfVO);

											if (scfVO.ConversionFolderErrorRecipientList != null && scfVO.ConversionFolderErrorRecipientList.Count > 0)
												InsertSDCTEmailNotification(logDO.LogID, scfVO);

											// Every file in FolderFileList is recorded, including
											// .dis files; only the per-file overload filters them
											// out.
											if (scfVO.FolderFileList != null && scfVO.FolderFileList.Count > 0)//insert source attachment file as well
												InsertSDCTSourceAttachmentFiles(logDO.LogID, scfVO);
										}
									}
									// The commit comes only after every child insert has
									// succeeded. Any child helper that throws makes the catch
									// below roll back the parent row as well, so no parent row is
									// kept without its children.
									dbAccess.CommitTransaction();
								}
								catch (Exception eThrown)
								{
									dbAccess.RollbackTransaction();
									// The failure is logged but not rethrown, so the caller cannot
									// tell a rolled-back log from a committed one.
									iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
								}//end try DB
							}
						}
						catch (LockTimeoutException)
						{
							lockObjCaptured = false;
							// Waits five seconds before the next lock attempt. A busy lock
							// therefore delays the caller in five-second steps plus the lock
							// timeout, with no limit on the number of tries.
							System.Threading.Thread.Sleep(System.TimeSpan.FromSeconds(5));//sleep for 5 seconds
						}
					}
				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Follows the same lock, transaction and identity sequence as the folder version, but
		/// writes one row per source file from that file's own errors, recipients and attachments.
		/// Nothing happens when either argument is null.
		/// </summary>
		private void InsertSDCTConversionFileInfo(SdctConversionFolderVO scfVO,SdctConversionSourceFileVO ssfVO)
		{
			try
			{
				if (scfVO != null && ssfVO != null)
				{
					bool lockObjCaptured = false;
					while(!lockObjCaptured)
					{
						try
						{
							using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
							{
								lockObjCaptured = true;
								dbAccess.BeginTransaction();
								try
								{
									SDCTLogDO logDO = PrepareSDCTLogDO(scfVO,ssfVO);
									if (logDO != null)
									{
										InsertSDCTLogDOToLogger(logDO);
										if (logDO.LogID > 0)
										{
											if (ssfVO.HasErrorOrWarning())
												InsertSDCTLogMessage(logDO.LogID,logDO.LogDateTime,ssfVO);

											if (ssfVO.RecipientList != null && ssfVO.RecipientList.Count > 0)
												InsertSDCTEmailNotification(logDO.LogID,ssfVO);

											// The attachment helper skips files whose extension is
											// .dis, so a list made only of .dis files inserts no
											// rows.
											if (ssfVO.AttachmentFileList != null && ssfVO.AttachmentFileList.Count > 0)
												InsertSDCTSourceAttachmentFiles(logDO.LogID,ssfVO);
										}
									}
									dbAccess.CommitTransaction();
								}
								catch (Exception eThrown)
								{
									dbAccess.RollbackTransaction();
									iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
								}//end try DB
							}
						}
						catch (LockTimeoutException)
						{
							lockObjCaptured = false;
							System.Threading.Thread.Sleep(System.TimeSpan.FromSeconds(5));//sleep for 5 seconds
						}
					}//end while lock the object
				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Builds the parent row for a folder without source files. It uses a fixed placeholder for
		/// the source file name, sets no destination fields, and takes the status from the folder
		/// VO.
		/// </summary>
		private SDCTLogDO  PrepareErrorSDCTLogDO(SdctConversionFolderVO scfVO)
		{
			SDCTLogDO logDO = null;
			// The configuration is read outside the try. If it is null, SenderEmailAddress is
			// simply left unset.
			SdctAppConfigSetting configVOs = SdctAppConfigSetting.GetInstance();
			try
			{
				if (scfVO != null)
				{
					logDO = new SDCTLogDO();
					logDO.LogDateTime = scfVO.ReceiveDateTime;
					
					logDO.SourceConversionFolder = scfVO.ConversionFolder;
					logDO.SourceConversionFileName = "*** No conversion source file ***";
					if (scfVO.DisseminationInfo != null)
						logDO.DisseminationFileName = FileTool.ExtractFileNameFromPathFile(scfVO.DisseminationInfo.DisseminateFileName);
					
					// The status is stored as the string form of VOStatus, and the read path gives
					// it back as text in LogStatus.
					logDO.LogStatus = scfVO.VOStatus.ToString();
					if (configVOs != null)
						logDO.SenderEmailAddress = configVOs.SdctConfigInstance.NotificationSenderEmail;
				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				// Returns null on any failure, and the caller then inserts nothing for this
				// folder.
				logDO = null;
			}
			return logDO;
		}
		/// <summary>
		/// Builds the parent row for one source file. Its time comes from the folder's
		/// ReceiveDateTime, so every file row from one folder shares the same LogDateTime.
		/// </summary>
		private SDCTLogDO  PrepareSDCTLogDO(SdctConversionFolderVO scfVO, SdctConversionSourceFileVO ssfVO)
		{
			SDCTLogDO logDO = null;
			SdctAppConfigSetting configVOs = SdctAppConfigSetting.GetInstance();
			try
			{
				if (scfVO != null && ssfVO != null)
				{
					logDO = new SDCTLogDO();
					logDO.LogDateTime = scfVO.ReceiveDateTime;

					logDO.SourceConversionFolder = ssfVO.ConversionSourceFolder;
					// Only the value returned by FileTool.ExtractFileNameFromPathFile is stored;
					// the folder goes in a separate column.
					logDO.SourceConversionFileName = FileTool.ExtractFileNameFromPathFile(ssfVO.ConversionSourceFile);
					logDO.DestinationConversionFolder = ssfVO.DestinationFolder;
					logDO.DestinationConversionFileName = FileTool.ExtractFileNameFromPathFile(ssfVO.DestinationFileName);
					if (scfVO.DisseminationInfo != null)
						logDO.DisseminationFileName = FileTool.ExtractFileNameFromPathFile(scfVO.DisseminationInfo.DisseminateFileName);

					logDO.LogStatus = ssfVO.VOStatus.ToString();
					// The signed and encrypted flags are copied from the source file VO so the
					// statistics query can return them.
					logDO.SourceFileIsDigitalSigned = ssfVO.SourceFileIsDigitalSigned;
					logDO.SourceFileIsEncrypted = ssfVO.SourceFileIsEncrypted;
					if (configVOs != null)
						logDO.SenderEmailAddress = configVOs.SdctConfigInstance.NotificationSenderEmail;

				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				logDO = null;
			}
			return logDO;
		}

		public long  GetInsertedRecordIdentity()
		{
			long idNumber = -1;
			string strSQL = "Select @@identity";
			try
			{
				if (this.DbCanConnect)
					idNumber = NullVal.IfNullLongVal(dbAccess.ExecuteScalar(strSQL, CommandType.Text), -1);
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				idNumber = -1;
			}
			return idNumber;
		}
		/// <summary>
		/// Inserts the parent SDCTLog row and writes its identity back into sLogDO.LogID, where the
		/// caller reads it to link the child rows.
		/// </summary>
		private void  InsertSDCTLogDOToLogger(SDCTLogDO sLogDO)
		{
			try
			{
				if (sLogDO != null && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTLogSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructInsertSDCTLogParams(sLogDO);
						// When the helper builds no parameters, the statement runs without any.
						if (parameters != null)
							dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
						else
							dbAccess.ExecuteQuery(strSQL, CommandType.Text);

						// The long identity is narrowed to int. A failed read of -1 stays -1 and
						// triggers the exception below.
						sLogDO.LogID = (int) GetInsertedRecordIdentity();
						if (sLogDO.LogID <= 0)
							throw new DbDataServiceInsertException("Error occurs when inserting record into SDCTLog table.");
					}
				}
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				// Rethrows so the transaction owner rolls back.
				throw;
			}
		}

		/// <summary>
		/// Copies one recipient into a notification row that refers to logID. It returns null when
		/// rVO is null or logID is 0 or less, and that recipient is then skipped.
		/// </summary>
		private SDCTEmailNotificationDO PrepareSDCTEmailNotificationDO(RecipientInfoVO rVO, int logID)
		{
			SDCTEmailNotificationDO emailNotifyDO = null;
			try
			{
				if (rVO != null && logID > 0)
				{
					emailNotifyDO = new SDCTEmailNotificationDO();
					emailNotifyDO.SdctLogRefID = logID;
					emailNotifyDO.RecipientName = rVO.PersonName;
					emailNotifyDO.RecipientEmailAddress = rVO.PersonEmail;
					emailNotifyDO.RecipientOrganization = rVO.Organization;
					emailNotifyDO.RecipientPhoneNo = rVO.PhoneNo;
					emailNotifyDO.RecipientFaxNo = rVO.FaxNo;
				}
			}
			catch(Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				emailNotifyDO = null;
			}
			return emailNotifyDO;
		}

		/// <summary>
		/// Returns null when logID is 0 or less or the message is empty, so blank validation
		/// messages never become rows.
		/// </summary>
		private SDCTLogMessageDO  PrepareSDCTLogMessageDO(int logID, DateTime logDateTime,string msg)
		{
			SDCTLogMessageDO logMsgDO = null;
			try
			{
				if (logID > 0 && !CheckNullEmptyString.IsNullEmptyString(msg))
				{
					logMsgDO = new SDCTLogMessageDO();
					logMsgDO.SDCTLogRefID = logID;
					logMsgDO.MessageLogDateTime = logDateTime;
					logMsgDO.LogMessage = msg;
				}
			}
			catch(Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				logMsgDO = null;
			}
			return logMsgDO;
		}

		/// <summary>
		/// Only the file name of the attachment path is stored. The process status is always
		/// Nil, because only attachments already handled are recorded.
		/// </summary>
		private SDCTSourceAttachmentDO PrepareSDCTSourceAttachmentDO(int logID, string attachment)
		{
			SDCTSourceAttachmentDO attachDO = null;
			try
			{
				// Returns null when logID is 0 or less or the path is empty, and that entry is
				// then skipped.
				if (logID > 0 && !CheckNullEmptyString.IsNullEmptyString(attachment))
				{
					attachDO = new SDCTSourceAttachmentDO();
					attachDO.SDCTLogRefID = logID;
					attachDO.AttachmentFileName = FileTool.ExtractFileNameFromPathFile(attachment);
					attachDO.ProcessStatus = ValueObjectStatus.Nil.ToString();
				}
			}
			catch(Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				attachDO = null;
			}
			return attachDO;
		}
		/// <summary>
		/// Records each attachment of one source file. Entries whose extension equals ".dis"
		/// ignoring case, such as ".DIS", are skipped.
		/// </summary>
		private void InsertSDCTSourceAttachmentFiles(int logID,SdctConversionSourceFileVO ssfVO)
		{
			try
			{
				if (logID > 0 && ssfVO != null && ssfVO.AttachmentFileList != null && ssfVO.AttachmentFileList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTSourceAttachmentFileSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTSourceAttachmentDO attachmentDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(string attachment in ssfVO.AttachmentFileList)
						{
							// String.Compare with ignoreCase true returns 0 on a match, so any
							// other result means a file to record.
							if (String.Compare(FileTool.ExtractFileNameExtension(attachment),".dis",true) != 0)// not *.dis file
							{
								attachmentDO = PrepareSDCTSourceAttachmentDO(logID,attachment);
								if (attachmentDO != null)
								{
									parameters = SdctOleDbParametersHelper.ConstructInsertSDCTSourceAttachmentParams(attachmentDO);
									if (parameters != null)
										dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
									else
										dbAccess.ExecuteQuery(strSQL, CommandType.Text);
									// The identity is checked after each row. Any failure throws,
									// and through the caller's catch the whole log, parent row
									// included, is rolled back.
									identityNo = GetInsertedRecordIdentity();
									if (identityNo <= 0)
										throw new DbDataServiceInsertException("Error occurs when inserting into SourceAttachmentFile table.");
								}//end if attach <> null
							}//end if <> *.dis
						}///end foreach
					}
				}
			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// The folder-level version of the attachment insert; it records every entry of
		/// FolderFileList without the .dis filter.
		/// </summary>
		private void InsertSDCTSourceAttachmentFiles(int logID,SdctConversionFolderVO scfVO)
		{
			try
			{
				if (logID > 0 && scfVO != null && scfVO.FolderFileList != null && scfVO.FolderFileList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTSourceAttachmentFileSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTSourceAttachmentDO attachmentDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(string attachment in scfVO.FolderFileList)
						{
								attachmentDO = PrepareSDCTSourceAttachmentDO(logID,attachment);
								if (attachmentDO != null)
								{
									parameters = SdctOleDbParametersHelper.ConstructInsertSDCTSourceAttachmentParams(attachmentDO);
									if (parameters != null)
										dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
									else
										dbAccess.ExecuteQuery(strSQL, CommandType.Text);
									identityNo = GetInsertedRecordIdentity();
									if (identityNo <= 0)
										throw new DbDataServiceInsertException("Error occurs when inserting into SourceAttachmentFile table.");
								}//end if attach <> null
						}///end foreach
					}
				}
			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}

		/// <summary>
		/// Writes one message row per folder validation error, all stamped with the parent row's
		/// LogDateTime.
		/// </summary>
		private void InsertSDCTLogMessage(int logID, DateTime logDateTime, SdctConversionFolderVO scfVO)
		{
			try
			{
				if (logID > 0 && scfVO != null && scfVO.ErrorList != null && scfVO.ErrorList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTLogMessageSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTLogMessageDO logMesageDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(ValidationErrorVO errVO in scfVO.ErrorList)
						{
							// An error with an empty ErrorMessage yields null and is skipped, so
							// the number of rows can be smaller than ErrorList.Count.
							logMesageDO = PrepareSDCTLogMessageDO(logID,logDateTime,errVO.ErrorMessage);
							if (logMesageDO != null)
							{
								parameters = SdctOleDbParametersHelper.ConstructInsertSDCTLogMessageParams(logMesageDO);
								if (parameters != null)
									dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
								else
									dbAccess.ExecuteQuery(strSQL, CommandType.Text);
								identityNo = GetInsertedRecordIdentity();
								if (identityNo <= 0)
									throw new DbDataServiceInsertException("Error occurs when inserting record into SDCTLogMessage table.");
							}//end if logMessage <> null
						}///end foreach
					}
				}

			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Writes one message row per validation error of a single source file, with the same skip
		/// and identity-check rules as the folder overload.
		/// </summary>
		private void InsertSDCTLogMessage(int logID, DateTime logDateTime, SdctConversionSourceFileVO ssfVO)
		{
			try
			{
				if (logID > 0 && ssfVO != null && ssfVO.ErrorList != null && ssfVO.ErrorList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTLogMessageSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTLogMessageDO logMesageDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(ValidationErrorVO errVO in ssfVO.ErrorList)
						{
							logMesageDO = PrepareSDCTLogMessageDO(logID,logDateTime,errVO.ErrorMessage);
							if (logMesageDO != null)
							{
								parameters = SdctOleDbParametersHelper.ConstructInsertSDCTLogMessageParams(logMesageDO);
								if (parameters != null)
									dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
								else
									dbAccess.ExecuteQuery(strSQL, CommandType.Text);
								identityNo = GetInsertedRecordIdentity();
								if (identityNo <= 0)
									throw new DbDataServiceInsertException("Error occurs when inserting record into SDCTLogMessage table.");
							}//end if logMessage <> null
						}///end foreach
					}
				}

			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Writes one notification row per recipient of a source file. Recipients that are null are
		/// skipped through PrepareSDCTEmailNotificationDO.
		/// </summary>
		private void InsertSDCTEmailNotification(int logID, SdctConversionSourceFileVO ssfVO)
		{
			try
			{
				if (logID > 0 && ssfVO != null && this.DbCanConnect && ssfVO.RecipientList != null && ssfVO.RecipientList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTEmailNotificationSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTEmailNotificationDO emailNotifyDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(RecipientInfoVO rVO in ssfVO.RecipientList)
						{
							emailNotifyDO = PrepareSDCTEmailNotificationDO(rVO, logID);
							if (emailNotifyDO != null)
							{
								parameters = SdctOleDbParametersHelper.ConstructInsertSDCTEmailNotificationParams(emailNotifyDO);
								if (parameters != null)
									dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
								else
									dbAccess.ExecuteQuery(strSQL, CommandType.Text);
								identityNo = GetInsertedRecordIdentity();
								// A missing identity throws, which rolls back the parent row along
								// with the notifications.
								if (identityNo <= 0)
									throw new DbDataServiceInsertException("Error occurs when inserting record into SDCTEmailNotification tables.");

							}///end if emailNotifyDO != null
						}///end foreach
					}
				}
			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Writes the folder's error recipients as notification rows, with the same rules as the
		/// source file overload.
		/// </summary>
		private void InsertSDCTEmailNotification(int logID, SdctConversionFolderVO scfVO)
		{
			try
			{
				if (logID > 0 && scfVO != null && this.DbCanConnect && scfVO.ConversionFolderErrorRecipientList != null && scfVO.ConversionFolderErrorRecipientList.Count > 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupInsertSDCTEmailNotificationSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						SDCTEmailNotificationDO emailNotifyDO;
						OleDbParameter[] parameters;
						long identityNo;
						foreach(RecipientInfoVO rVO in scfVO.ConversionFolderErrorRecipientList)
						{
							emailNotifyDO = PrepareSDCTEmailNotificationDO(rVO, logID);
							if (emailNotifyDO != null)
							{
								parameters = SdctOleDbParametersHelper.ConstructInsertSDCTEmailNotificationParams(emailNotifyDO);
								if (parameters != null)
									dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
								else
									dbAccess.ExecuteQuery(strSQL, CommandType.Text);
								identityNo = GetInsertedRecordIdentity();
								if (identityNo <= 0)
									throw new DbDataServiceInsertException("Error occurs when inserting record into SDCTEmailNotification tables.");

							}///end if emailNotifyDO != null
						}///end foreach
					}
				}
			}
			catch(Exception eThrow)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrow), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		
		/// <summary>
		/// Unlike the insert methods, this one logs and rethrows failures. It returns null, not an
		/// empty list, when the SQL is empty, when DbCanConnect is false, or when the result lacks
		/// the expected table.
		/// </summary>
		public virtual ArrayList GetSdctStatisticInfoList(DateTime fromReceiveDate, DateTime toReceiveDate)
		{
			ArrayList sdctStatisticInfo = null;
			try
			{
				string strSQL = SdctDbSqlBuilder.BuildupSelectSdctStatisticVOSQL();
				if (!CheckNullEmptyString.IsNullEmptyString(strSQL) && this.DbCanConnect)
				{
					OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructSelectSdctStatisticInfoParams(fromReceiveDate, toReceiveDate);
					// The table name passed here must match the name checked and read below, or no
					// list is built.
					DataSet resultDS = dbAccess.ExecuteDataSet(strSQL, CommandType.Text, parameters, "SdctStatisticDODT");
					
					if (resultDS != null && resultDS.Tables.Count > 0 && resultDS.Tables.Contains("SdctStatisticDODT"))
						sdctStatisticInfo = ConstructSdctStatisticInfoList(resultDS.Tables["SdctStatisticDODT"]);
				}
				return sdctStatisticInfo;
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		
		/// <summary>
		/// The 255 is only the list's starting capacity. A null table gives an empty list, and rows
		/// for which SdctStatisticVOAssignValue returns null are left out.
		/// </summary>
		protected ArrayList ConstructSdctStatisticInfoList(DataTable wmsStatDT)
		{
			ArrayList wmsStatList = new ArrayList(255);
			try
			{
				if (wmsStatDT != null)
				{
					SdctStatisticVO wmsStatVO;
					foreach(DataRow row in wmsStatDT.Rows)
					{
						wmsStatVO = SdctStatisticVOAssignValue(row);
						if (wmsStatVO != null)
							wmsStatList.Add(wmsStatVO);
					}
				}
				return wmsStatList;
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Maps one log row, replacing NULL columns with empty strings, zero, DateTime.MinValue or
		/// false. It then runs three more queries, for messages, attachments and recipients. For
		/// example, 10 log rows lead to 1 + 3 × 10 = 31 queries.
		/// </summary>
		protected SdctStatisticVO SdctStatisticVOAssignValue(DataRow dr)
		{
			SdctStatisticVO sdctStatVO = null;
			try
			{
				if (dr != null)
				{
					sdctStatVO = new SdctStatisticVO();
					SDCTLogDO logDO = new SDCTLogDO();
					logDO.LogID = NullVal.IfNullIntegerVal(dr["LogID"],0);
					logDO.LogDateTime = NullVal.IfNullDateTimeVal(dr["RecDatetime"],DateTime.MinValue);
					logDO.SourceConversionFolder = NullVal.IfNullStringVal(dr["SourceFolder"],String.Empty);
					logDO.SourceConversionFileName = NullVal.IfNullStringVal(dr["SourceFileName"],String.Empty);
					logDO.DestinationConversionFolder = NullVal.IfNullStringVal(dr["DestFolder"],String.Empty);
					logDO.DestinationConversionFileName = NullVal.IfNullStringVal(dr["DestFileName"],String.Empty);
					logDO.DisseminationFileName = NullVal.IfNullStringVal(dr["DisseminationFile"],String.Empty);
					logDO.LogStatus = NullVal.IfNullStringVal(dr["LogStatus"],String.Empty);
					logDO.EmailSenderName = NullVal.IfNullStringVal(dr["EmailSenderName"],String.Empty);
					logDO.SenderEmailAddress = NullVal.IfNullStringVal(dr["SenderEmailAddress"],String.Empty);
					logDO.SourceFileIsDigitalSigned = NullVal.IfNullBoolVal(dr["SourceIsDigitalSigned"], false);
					logDO.SourceFileIsEncrypted = NullVal.IfNullBoolVal(dr["SourceIsEncrypted"], false);

					// The three child queries run only when this check on LogID passes; otherwise
					// the VO is returned without its SDCTLogDO.
					if (!CheckNullEmptyString.IsNullEmptyString(logDO.LogID))
					{
						sdctStatVO.SDCTLogDO = logDO;
						ContructSdctStatisticVOLogMsg(sdctStatVO);
						ContructSdctStatisticSourceAttachmentFile(sdctStatVO); 
						sdctStatVO.SdctEmailNotifyList= ContructSdctEmailNotification(sdctStatVO);		
					}
				}//end if dr != null
				return sdctStatVO;
			}
			catch(Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}

		/*=======================================================
		-- method	: ContructSdctStatisticVOLogMsg
		-- purpose	: Join the log messages of the SdctStatisticVO log record into its log message text
		-- param	: SdctStatisticVO obj
		-- return	: void
		=========================================================*/
		protected void ContructSdctStatisticVOLogMsg(SdctStatisticVO obj)
		{
			try
			{
				// logID is read from obj.SDCTLogDO before the null check below, so obj and its
				// SDCTLogDO must be set when this is called.
				int logID = obj.SDCTLogDO.LogID;
				if (obj != null && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupSelectSdctLogMsgSQL();
					OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructSelectSdctLogMsgParams(logID);
					DataSet resultDS = dbAccess.ExecuteDataSet(strSQL, CommandType.Text, parameters, "SdctStatisticVOLogMsgDT");
					if (resultDS != null && resultDS.Tables.Count > 0 && resultDS.Tables.Contains("SdctStatisticVOLogMsgDT"))
					{
						DataTable logMsgDT = resultDS.Tables["SdctStatisticVOLogMsgDT"];
						if (logMsgDT.Rows.Count > 0)
						{
							StringBuilder strMsgBuilder = new StringBuilder(255);
							string aMessage;
							foreach(DataRow row in logMsgDT.Rows)
							{
								aMessage = NullVal.IfNullStringVal(row["LogMessage"],String.Empty);
								if (!CheckNullEmptyString.IsNullEmptyString(aMessage))
								{
									// The first message is added as is, and each later one gets a
									// line break and a space before it. For example, the rows "A",
									// empty and "B" give "A\r\n B".
									if (strMsgBuilder.Length > 0)
										strMsgBuilder.AppendFormat("\r\n {0}",aMessage);
									else
										strMsgBuilder.Append(aMessage);
								}//end if not null
							}
							// When no row has a non-empty message, SDCTLogMsg keeps its previous
							// value.
							if (strMsgBuilder.Length > 0)
								obj.SDCTLogMsg = strMsgBuilder.ToString();
							strMsgBuilder.Length = 0;
							strMsgBuilder = null;
						}//end if rowcount > 0
					}//end if is not null
					// Releases the DataSet through the helper once the messages have been copied
					// out.
					DataSetDisposalHelper.DataSetDisposal(ref resultDS);
				}//end if
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Joins the attachment file names of one log row with the same rules as the message join
		/// and stores them in SDCTSourceAttachmentFileName. The same requirement that obj and
		/// SDCTLogDO be set applies.
		/// </summary>
		protected void ContructSdctStatisticSourceAttachmentFile(SdctStatisticVO obj)
		{
			try
			{
				int logID = obj.SDCTLogDO.LogID;
				if (obj != null && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupSelectSdctStatisticVOSourceAttachmentFileSQL();
					OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructSelectSdctSourceAttachmentInfoParams(logID);
					DataSet resultDS = dbAccess.ExecuteDataSet(strSQL, CommandType.Text, parameters, "SdctStatisticVOSourceAttachFileDT");
					if (resultDS != null && resultDS.Tables.Count > 0 && resultDS.Tables.Contains("SdctStatisticVOSourceAttachFileDT"))
					{
						DataTable logMsgDT = resultDS.Tables["SdctStatisticVOSourceAttachFileDT"];
						if (logMsgDT.Rows.Count > 0)
						{
							StringBuilder strMsgBuilder = new StringBuilder(255);
							string aMessage;
							foreach(DataRow row in logMsgDT.Rows)
							{
								aMessage = NullVal.IfNullStringVal(row["AttachmentFileName"],String.Empty);
								if (!CheckNullEmptyString.IsNullEmptyString(aMessage))
								{
									if (strMsgBuilder.Length > 0)
										strMsgBuilder.AppendFormat("\r\n {0}",aMessage);
									else
										strMsgBuilder.Append(aMessage);
								}//end if not null
							}
							if (strMsgBuilder.Length > 0)
								obj.SDCTSourceAttachmentFileName = strMsgBuilder.ToString();
							strMsgBuilder.Length = 0;
							strMsgBuilder = null;
						}//end if rowcount > 0
					}//end if is not null
					DataSetDisposalHelper.DataSetDisposal(ref resultDS);
				}//end if
			}
			catch (Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown),MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}
		/// <summary>
		/// Returns one SdctEmailNotificationVO per recipient row. A logID of 0 or DbCanConnect
		/// being false gives an empty list. On failure the error is logged and rethrown.
		/// </summary>
		protected ArrayList ContructSdctEmailNotification(SdctStatisticVO obj)
		{
			ArrayList sdctEmailList = new ArrayList(255);
			int logID = obj.SDCTLogDO.LogID;
			try
			{
				if (logID != 0 && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupSelectSdctEmailNotifyInfoSQL();
					OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructSelectSdctEmailNotifyInfoParams(logID);
					DataSet resultDS = dbAccess.ExecuteDataSet(strSQL, CommandType.Text, parameters, "SdctStatisticEmailNotificationDT");
						
					if (resultDS != null && resultDS.Tables.Count > 0 && resultDS.Tables.Contains("SdctStatisticEmailNotificationDT"))
					{
						DataTable emailNotifyDT = resultDS.Tables["SdctStatisticEmailNotificationDT"];
						if (emailNotifyDT != null)
						{
							SdctEmailNotificationVO emailNotifyVO;
							SDCTEmailNotificationDO emailNotifyDO;
							foreach(DataRow row in emailNotifyDT.Rows)
							{
								// The VO is created before the row is checked, so a row without an
								// email address still adds a VO, just with no
								// SdctEmailNotificationDO attached.
								emailNotifyVO = new SdctEmailNotificationVO();
								if (row != null)
								{
									emailNotifyDO = new SDCTEmailNotificationDO();
									emailNotifyDO.RecipientName = NullVal.IfNullStringVal(row["RecipientName"],String.Empty);
									emailNotifyDO.RecipientEmailAddress = NullVal.IfNullStringVal(row["RecipientEmailAddress"],String.Empty);
									emailNotifyDO.RecipientOrganization = NullVal.IfNullStringVal(row["RecipientOrganization"],String.Empty);
									emailNotifyDO.RecipientPhoneNo = NullVal.IfNullStringVal(row["RecipientPhoneNo"],String.Empty);
									emailNotifyDO.RecipientFaxNo = NullVal.IfNullStringVal(row["RecipientFaxNo"],String.Empty);
									if (!CheckNullEmptyString.IsNullEmptyString(emailNotifyDO.RecipientEmailAddress))//invalid if email address is null or empty.
										emailNotifyVO.SdctEmailNotificationDO = emailNotifyDO;	
								}
								if (emailNotifyVO != null)
									sdctEmailList.Add(emailNotifyVO);
							}
						}//end if 
						return sdctEmailList;
					}
					DataSetDisposalHelper.DataSetDisposal(ref resultDS);
				}//end if 
			}
			catch (Exception eThrown)
			{
				sdctEmailList = null;
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				throw;
			}
			return sdctEmailList;
		}
		/// <summary>
		/// Deletes log records for one receive time under the shared lock and in one transaction.
		/// Only LogDateTime is set on the object passed to DelLogRecord. A lock timeout waits five
		/// seconds and retries.
		/// </summary>
		public void PrepareDelLogRecord(DateTime receiveDateTime)
		{
			SDCTLogDO logDO = null;
			bool lockObjCaptured = false;
			while(!lockObjCaptured)
			{
				try
				{
					using (TimedLock.Lock(SyncLockObj.LockObject, lockObjectTimeSpan))
					{
						// Because the flag is set here, a database failure below rolls back, is
						// logged, and ends the loop instead of retrying. The caller gets no
						// exception.
						lockObjCaptured = true;
						dbAccess.BeginTransaction();
						logDO = new SDCTLogDO();
					
						logDO.LogDateTime = receiveDateTime;
						DelLogRecord(logDO, "SDCTLog");
						dbAccess.CommitTransaction();
					}
				}
				catch (LockTimeoutException)
				{
					lockObjCaptured = false;
					System.Threading.Thread.Sleep(System.TimeSpan.FromSeconds(5));//sleep for 5 seconds
				}
				catch(Exception eThrown)
				{
					dbAccess.RollbackTransaction();
					iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);				
				}
			}//end while lock the object
		}

		/// <summary>
		/// Runs the delete statement with parameters built from obj. It opens no transaction of its
		/// own, so PrepareDelLogRecord supplies one. Failures are logged and rethrown so that
		/// caller can roll back.
		/// </summary>
		public void DelLogRecord(SDCTLogDO obj,string tableName)
		{
			try
			{
				if (obj != null && this.DbCanConnect)
				{
					string strSQL = SdctDbSqlBuilder.BuildupDelLogRecordSQL();
					if (!CheckNullEmptyString.IsNullEmptyString(strSQL))
					{
						OleDbParameter[] parameters = SdctOleDbParametersHelper.ConstructDelLogRecordParams(obj);
						if (parameters != null)
							dbAccess.ExecuteQuery(strSQL, CommandType.Text, parameters);
						else
							dbAccess.ExecuteQuery(strSQL, CommandType.Text);
					}
				}
			}
			catch(Exception eThrown)
			{
				iLog.WriteExceptionLog(ExceptionMessageHelper.PrepareTracingExceptionMessage(eThrown), MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}//end DelLogRecord
	
	}
}
