/*
 * Watches one configured folder and handles each detected subfolder passed in as a
 * FolderMonitorVO. For each one it validates the dissemination protocol, assigns destination
 * folders to the domain data files and their related files, and copies them there. It then copies
 * the set to error or backup folders, prepares an email notification and writes a record through
 * WmsDataService. PerformFolderMonitorProcess drives this chain, and every step reads and
 * annotates the same DisseminationFolderVO, so later steps see the destinations, errors and
 * warnings added by earlier ones. The WmsAppConfigSetting instance supplies folders, mapping
 * rules, recipient lists and flags, and CheckMonitoringPeriod refreshes it and deactivates the
 * monitor when its configured flag or period says so.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using log4net;
using Common.LoggerHelper;
using Common.DirectoryHelper;
using Common.FileHelper;
using Common.StringHelper;
using Common.ObjectHelper;
using Common.ExceptionHelper;
using StringHelper = Common.StringHelper;
using ObjectHelper = Common.ObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.FolderMonitorManager.ValueObjects;
using Evnevia.FolderMonitorManager.Helper;
using Evnevia.DbDataService.WmsDbDataService;
using DisseminateValidationManager;
using DisseminateValidationManager.ValidationProcess.DisseminationProtocolValidation;
using DisseminateValidationManager.ValueObjects;

namespace Evnevia.FolderMonitorManager
{
	/// <summary>
	/// 監視資料夾並將資料檔案發佈到目的資料夾。
	/// </summary>
	[Serializable]
	public class WmsFolderMonitor : AbstractFolderMonitor
	{
		/// <summary>
		/// Re-read in CheckMonitoringPeriod and set to null by Dispose, after which
		/// GetIterationSleepTime returns 0.
		/// </summary>
		private WmsAppConfigSetting wmsAppConfig = WmsAppConfigSetting.GetInstance();
		public WmsFolderMonitor(string monitorFolder) : base(monitorFolder)
		{
		}

		/// <summary>
		/// The object form is resolved by ProceedMonitorFolderObjectFromConstructor below, which
		/// accepts only a WmsFolderSettingVO.
		/// </summary>
		public WmsFolderMonitor(object obj) : base(obj)
		{
		}

		protected override void ProceedMonitorFolderObjectFromConstructor(object obj)
		{
			// A null obj fails the is test as well, so null and any other type both reach the else
			// branch and throw NullReferenceException.
			if (obj is WmsFolderSettingVO)
			{
				if (obj == null)
					throw new System.NullReferenceException("WmsFolderSettingVO is null reference.");
				WmsFolderSettingVO monitorFolderVO = obj as WmsFolderSettingVO;
				// Only the name is kept; the flag and the period are looked up again by this name
				// in CheckMonitoringPeriod.
				this.monitorFolder = monitorFolderVO.FolderName;
			}
			else
				throw new System.NullReferenceException("WmsFolderSettingVO is null reference.");
		}

		/// <summary>
		/// 檢察監視期間
		/// </summary>
		protected override void CheckMonitoringPeriod()
		{
			// Calls Deactivate when the folder has no entry in WmsMonitorFolderList, when its
			// MonitorFlag is false, or when the current time lies outside
			// EffectiveFrom..EffectiveTo. An empty monitorFolder skips all checks and leaves the
			// monitor as it is.
			try
			{
				// Refreshed here so the lookup below and the later processing steps read the
				// instance that GetInstance returns now.
				this.wmsAppConfig = WmsAppConfigSetting.GetInstance();
				if ( !StringHelper.CheckNullEmptyString.IsNullEmptyString(monitorFolder))
				{
					WmsFolderSettingVO _vo = GetWmsFolderSettingVO(monitorFolder);
					if (_vo != null)
					{
						if (_vo.MonitorFlag)
						{
							System.DateTime _currentTime = System.DateTime.Now;
							// Both times are formatted as fixed-width 14-digit strings, so string
							// order matches time order to the second, and the ignore-case flag has
							// no effect on digits. Both bounds are inclusive: a current time equal
							// to EffectiveFrom or EffectiveTo at second precision stays active,
							// because anything below a second is dropped before comparing.
							if (System.String.Compare(_vo.EffectiveFrom.ToString("yyyyMMddHHmmss") ,_currentTime.ToString("yyyyMMddHHmmss"), true) > 0 ||
								System.String.Compare(_currentTime.ToString("yyyyMMddHHmmss") ,_vo.EffectiveTo.ToString("yyyyMMddHHmmss"), true) > 0)
								this.Deactivate();
						}
						else
							this.Deactivate();
					}
					else
						this.Deactivate();
				}
			}
			catch (System.Exception exc)
			{
				// A failure here is only logged; Deactivate is not called, so the monitor keeps
				// its current state.
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// 執行每次iteration的等待時間
		/// </summary>
		/// <returns>等待時間</returns>
		protected override int GetIterationSleepTime()
		{
			// Returns the configured IterationThreadWaitMinute value unchanged; with no
			// configuration loaded it returns 0.
			if (this.wmsAppConfig!= null && this.wmsAppConfig.WmsConfigInstance != null)
				return this.wmsAppConfig.WmsConfigInstance.IterationThreadWaitMinute;
			else
				return 0;
		}

		/// <summary>
		/// Handles one detected subfolder per call. A folder whose validation shows errors or
		/// warnings is left untouched and retried on later calls until its IterationCount exceeds
		/// the configured IterationCounter, after which it is processed anyway. A clean folder is
		/// processed at once. Example with IterationCounter 3: a folder with warnings counts 1, 2
		/// and 3 on three calls without processing, and on the fourth call the count reaches 4 and
		/// the chain runs.
		/// </summary>
		protected override void PerformFolderMonitorProcess(FolderMonitorVO fObj)
		{
			try
			{
				if (fObj != null)
				{
					// Folders already marked Deleted by a finished run below are skipped, so a
					// subfolder is disseminated only once per FolderMonitorVO.
					if (fObj.FolderState != FolderState.Deleted)
					{
						// A new validator runs on each call, so the folder is re-validated from
						// its current contents and DisseminationFolder is replaced with a fresh
						// result every time.
						DisseminationProtocolValidator _dpValidator = new DisseminationProtocolValidator(fObj.FolderMonitorName, this.wmsAppConfig.WmsConfigInstance.EvneviaSchemaFolder);
						_dpValidator.StartValidation();
						fObj.DisseminationFolder = _dpValidator.DisseminationFolderVO;
						// The counter grows only on a call that finds errors or warnings; a call
						// that validates clean processes the folder regardless of the count.
						if (fObj.DisseminationFolder.HasErrorOrWarning())
							fObj.IterationCount++;
						// Processing starts either when the retry budget is spent or when the
						// folder is clean. The Deleted state set at the end of this block is what
						// the check above uses to skip the folder afterwards.
						if (fObj.IterationCount > this.wmsAppConfig.WmsConfigInstance.IterationCounter || !fObj.DisseminationFolder.HasErrorOrWarning())
						{
							// Runs first so EmlFileInfo is already set when the copy steps below
							// decide whether to copy the .eml file.
							this.CheckWhetherHasEmailRawFile(fObj.DisseminationFolder);
							// ############################# 2006/10/12 ############################
							fObj.DisseminationFolder.ReceiveDateTime = fObj.CreationDateTime;
							// ############################# 2006/10/12 ############################
							this.SetupDisseminateToDestinationFolder(fObj.DisseminationFolder);
							// Reads the destination lists filled by
							// SetupDisseminateToDestinationFolder just above, so these two calls
							// must stay in this order.
							this.DisseminateProjectsDomainDataToDestinationFolder(fObj.DisseminationFolder);
							// Also fills the recipient flags and lists through
							// ConstructRecipientInfo before the notification step below is
							// reached.
							this.PerformCopyingToBackupOrErrorFolder(fObj.DisseminationFolder);
							this.PrepareWmsEmailNotificaton(fObj.DisseminationFolder);
							// Receives the folder object after the copy and email steps have added
							// their warnings to it.
							this.UpdateDisseminateInfoIntoLogger(fObj.DisseminationFolder);
							// ############################# 2006/1/26 ############################
							if (this.wmsAppConfig.WmsConfigInstance.WmsEnableBackup)
								this.PerformCopyingToRawEvneviaMessageBackupFolder(fObj.DisseminationFolder);
							// ############################# 2006/1/26 ############################
							// ############################# 2006/11/11 ############################
							fObj.FolderState = FolderState.Deleted;
							// ############################# 2006/11/11 ############################
						}
					}
				}

			}
			catch (System.Exception exc)
			{
				// An exception that escapes the chain is only logged. If it happens before the
				// state change above, the folder is not marked Deleted, so the Deleted check does
				// not skip it on a later call.
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Runs only when notification is enabled in configuration and the protocol was parsed into
		/// DisseminationInfo. A send that reports failure does not stop processing; it adds a
		/// warning to the folder object instead.
		/// </summary>
		protected void PrepareWmsEmailNotificaton(DisseminationFolderVO dObj)
		{
			WmsEmailNotifyUtils notifyUtils = null;
			try
			{
				if (this.wmsAppConfig.WmsConfigInstance.WmsSendNotifyEmailFlag && dObj.DisseminationInfo != null)
				{
					// ################################ 2006/4/15 ################################
					Log4NetHelper.WriteInfoLog(iLog, "Prepare email notification message......");	
					notifyUtils = new WmsEmailNotifyUtils(dObj);
					if (!notifyUtils.ProceedEmailNotification())
						dObj.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationWarning, "Error in sending email notification message.");
					// Disposed and cleared on the normal path, so the finally block below disposes
					// the helper only when an exception left it set.
					notifyUtils.Dispose();
					notifyUtils = null;
					// ################################ 2006/4/15 ################################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
			// ########################### 2006/4/15 ##################################
			finally
			{
				// Errors while disposing are swallowed so that no second exception can escape from
				// the finally block.
				try
				{
					if(notifyUtils !=null)
					{
						notifyUtils.Dispose();
						notifyUtils = null;
					}
				}
				catch{}
			}
			// ########################### 2006/4/15 ##################################
		}

		// ######################### 2006/3/15 #################################
		protected void CheckWhetherHasEmailRawFile(DisseminationFolderVO dObj)
		{
			// Looks inside the folder itself for a raw email file named after the last-level
			// subfolder; for a subfolder named ABC that file name is ABC.eml. When found, the path
			// is recorded in EmlFileInfo, reusing an existing object, and marked neither signed
			// nor encrypted. When absent, EmlFileInfo is left unchanged.
			try
			{
				if (dObj != null)
				{
					string emlFileName = FileTool.FilePath(dObj.DisseminationFolder, string.Format("{0}.{1}", dObj.LastLevelSubFolderName, "eml"));
					if (File.Exists(emlFileName))
					{
						if (dObj.EmlFileInfo == null)
							dObj.EmlFileInfo = new FileInfoVO();
						dObj.EmlFileInfo.FileName = emlFileName;
						dObj.EmlFileInfo.IsDigitalSigned = false;
						dObj.EmlFileInfo.IsEncrypted = false;
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}
		// ######################### 2006/3/15 #################################

		protected void UpdateDisseminateInfoIntoLogger(DisseminationFolderVO dObj)
		{
			try
			{
				// Writes the folder's outcome through a WmsDataService created and disposed for
				// this single insert; failures are logged and do not change the folder object.
				if (dObj != null)
				{
					Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} - Update the dissemination result to logger database......", dObj.DisseminationFolder));
					// ################ 2006/6/7 #################
					WmsDataService dataService = new WmsDataService();
					dataService.InsertFolderMonitorRecord(dObj);
					dataService.Dispose();
					dataService = null;
					// ################ 2006/6/7 #################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}
		
		// ############################# 2006/3/11 ############################
		protected void ConstructRecipientInfo(DisseminationFolderVO dObj, bool dissemProtocolError)
		{
			// Chooses the recipient source by the error flag. For a folder-level error it uses
			// only the predefined officers that have no project or domain set. Otherwise it flags
			// each project's recipients and adds matching officers per domain file. Both callees
			// accept a null folder object, and logging is skipped for it.
			try
			{
				if (dObj != null)
					Log4NetHelper.WriteInfoLog(iLog,string.Format("{0} - Prepare the email notification recipient list.......", dObj.DisseminationFolder));
				if (dissemProtocolError)
					this.PrepareErrorStatusNotifyRecipient(dObj);
				else
					this.PrepareNotifyRecipientInfo(dObj);
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		// ############################# 2006/3/11 ############################
		protected void PrepareNotifyRecipientInfo(DisseminationFolderVO dObj)
		{
			// For each project, first flags which listed recipients may be emailed, then adds
			// predefined subject officers matched on the project and on each domain file's
			// DomainID. An officer matching several domain files of one project is passed to
			// AddRecipientInfo once per matching file.
			try
			{
				if (dObj != null && dObj.DisseminationInfo != null && 
					dObj.DisseminationInfo.ProjectList != null && dObj.DisseminationInfo.ProjectList.Count > 0)
				{
					foreach (ProjectInfoVO pVO in dObj.DisseminationInfo.ProjectList)
					{
						this.DetermineNotifyEmailRecipients(pVO);
						// ############### 2006/4/4 ###############
						if (pVO.DomainFiles != null && pVO.DomainFiles.Count > 0)
						{
							foreach (DomainDataFileVO dataFileVO in pVO.DomainFiles)
							{
								RecipientInfoVO[] _predefineSubjectOfficer = this.GetPredefineSubjectOfficer(pVO.ProjectID, dataFileVO.DomainID);
								if (_predefineSubjectOfficer != null && _predefineSubjectOfficer.Length > 0)
								{
									foreach (RecipientInfoVO _userVO in _predefineSubjectOfficer)
										pVO.AddRecipientInfo(_userVO);
								}
							}
						}
						// ############### 2006/4/4 ###############
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Sets IncludeToSendEmailNotify on every recipient of the project. It is true only when
		/// the recipient's address matches an entry of WmsOrganizationEmailList, and false
		/// otherwise, including when that list is empty or missing. The flag is overwritten, so an
		/// earlier true value does not survive.
		/// </summary>
		protected void DetermineNotifyEmailRecipients(ProjectInfoVO prjVO)
		{
			try
			{
				if (prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0)
				{
					foreach (RecipientInfoVO userVO in prjVO.RecipientList)
					{
						// Reset for each recipient, so one recipient's match never carries over to
						// the next.
						bool includeFlag = false;
						if (this.wmsAppConfig.WmsOrganizationEmailList != null && this.wmsAppConfig.WmsOrganizationEmailList.Count > 0)
						{
							foreach (WmsOrganizationEmailVO emailVO in this.wmsAppConfig.WmsOrganizationEmailList)
							{
								if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(userVO.PersonEmail) && !StringHelper.CheckNullEmptyString.IsNullEmptyString(emailVO.EmailAddress))
								{
									// An exact match ignores case and surrounding spaces.
									if (System.String.Compare(userVO.PersonEmail.Trim(), emailVO.EmailAddress.Trim(), true) == 0)
										includeFlag = true;
									else	// ######################## 2006/4/15 ########################
									{
										// Otherwise both addresses are split into ID and domain
										// parts. An organisation entry whose ID part is "*"
										// matches any recipient with the same domain part,
										// ignoring case.
										string _emailAddress = string.Empty, _emailDomain = string.Empty;
										string _emailAddressToBeCheck = string.Empty, _emailDomainToBeCheck = string.Empty;
										EmailHelperUtils.GetEmailIDAndDomain(userVO.PersonEmail, out _emailAddress, out _emailDomain);
										EmailHelperUtils.GetEmailIDAndDomain(emailVO.EmailAddress, out _emailAddressToBeCheck, out _emailDomainToBeCheck);
										if (System.String.Compare(_emailDomain, _emailDomainToBeCheck, true) == 0 && System.String.Compare(_emailAddressToBeCheck, "*", true) == 0)
											includeFlag = true;
									}	// ######################## 2006/4/15 ########################
								}
								// The first matching organisation entry ends the search for this
								// recipient.
								if (includeFlag)
									break;
							}
						}
						userVO.IncludeToSendEmailNotify = includeFlag; // ############ 2006/4/15 #############
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		// ############################# 2006/3/11 ############################
		// ########## 根據error type到重config file中讀取
		protected void PrepareErrorStatusNotifyRecipient(DisseminationFolderVO dObj)
		{
			try
			{
				if (dObj != null)
				{
					// Because GetPredefineSubjectOfficer drops entries whose non-empty ProjectID
					// or DomainID differs from the query, only entries with both fields blank are
					// returned for this empty query.
					RecipientInfoVO[] predefineSubjectOfficer = this.GetPredefineSubjectOfficer(string.Empty, string.Empty);
					if (predefineSubjectOfficer != null && predefineSubjectOfficer.Length >0)
					{
						foreach (RecipientInfoVO rVO in predefineSubjectOfficer)
							dObj.AddErrorDisseminateRecipientEmail(rVO);
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Filters WmsPredefinedSubjectOfficerList with blank fields acting as wildcards: an entry
		/// is kept when each of its non-empty ProjectID and DomainID equals the query, ignoring
		/// case. For example, an entry with ProjectID P1 and no DomainID matches project p1 with
		/// any domain, while an entry with DomainID D1 does not match domain D2. Returns null
		/// rather than an empty array when nothing matches or an error occurs.
		/// </summary>
		protected RecipientInfoVO[] GetPredefineSubjectOfficer(string prjID, string domainID)
		{
			RecipientInfoVO[] userList = null;
			// The 255 is only an initial capacity; the list grows past it.
			ArrayList references = new ArrayList(255);
			try
			{
				// A null argument is treated as empty, so it matches only entries whose field is
				// blank.
				if (StringHelper.CheckNullEmptyString.IsNullString(prjID))  prjID = string.Empty;
				if (StringHelper.CheckNullEmptyString.IsNullString(domainID)) domainID = string.Empty;
				if (this.wmsAppConfig != null && this.wmsAppConfig.WmsPredefinedSubjectOfficerList != null && this.wmsAppConfig.WmsPredefinedSubjectOfficerList.Count > 0)
				{
					foreach (WmsPredefinedSubjectOfficerEmailVO userVO in this.wmsAppConfig.WmsPredefinedSubjectOfficerList)
					{
						bool includeFlag = true;
						if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(userVO.ProjectID) && System.String.Compare(userVO.ProjectID, prjID, true) != 0)
							includeFlag = false;
						if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(userVO.DomainID) && System.String.Compare(userVO.DomainID, domainID, true) != 0)
							includeFlag = false;
						if (includeFlag)
						{
							// The new recipient carries the queried project and domain, not the
							// entry's own possibly blank values, and is always marked for email.
							RecipientInfoVO officerVO = new RecipientInfoVO();
							officerVO.DomainID = domainID;
							officerVO.ProjectID = prjID;
							officerVO.PersonEmail = userVO.EmailAddress;
							officerVO.IncludeToSendEmailNotify = true;
							references.Add(officerVO);
						}
					}
				}
				if (references.Count > 0)
					userList = (references.ToArray(typeof(RecipientInfoVO)) as RecipientInfoVO[]);

			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
			return userList;
		}

		protected void PerformCopyingToBackupOrErrorFolder(DisseminationFolderVO dObj)
		{
			try
			{
				// With a folder-level error, recipients are set up for the error case and every
				// listed file is copied into a subfolder of ProcessErrorFolder named after the
				// last-level subfolder. Otherwise recipients are built per project, and the files
				// are routed per domain file.
				if (dObj != null)
				{
					// ############################# 2006/3/9 ############################
					if (dObj.HasError())
					{
						//  ###################### 2006/3/13 ####################
						this.ConstructRecipientInfo(dObj, dObj.HasError());
						// ############################ 2006/4/15 ################################
						this.MoveAllFilesToSpecifiedFolder(dObj, FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)));
						// ############################ 2006/4/15 ################################
						//  ###################### 2006/3/13 ####################
					}
					else
					{
						// ############################ 2006/3/11 ############################
						this.ConstructRecipientInfo(dObj, dObj.HasError());
						// Decides per domain file between the error and backup folders.
						this.PerformMoveFilesToBackupErrorFolder(dObj);
						// ############################ 2006/3/11 ############################
					}
					// ############################# 2006/3/9 ############################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		// ################################ 2006/1/26 ################################
		protected void PerformCopyingToRawEvneviaMessageBackupFolder(DisseminationFolderVO dObj)
		{
			try
			{
				// Copies every listed file into a subfolder of RawEvneviaMessageBackupFolder named
				// after the last-level subfolder; called only when WmsEnableBackup is set.
				if (dObj != null)
				{
					// ################################ 2004/4/16 ###############################
					this.MoveAllFilesToSpecifiedFolder(dObj, FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.RawEvneviaMessageBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)));
					// ################################ 2004/4/16 ###############################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}
		// ################################ 2006/1/26 ################################

		// ################################ 2006/3/13 ################################
		protected void MoveAllFilesToSpecifiedFolder(DisseminationFolderVO dObj, string destFolderName)
		{
			// Copies each name in FolderFileList from the dissemination folder into
			// destFolderName, overwriting existing files; the source files are not removed here. A
			// missing source is skipped silently. A failed copy is logged, any partial destination
			// file is deleted, and the loop continues with the next file. Nothing happens when the
			// list is empty.
			try
			{
				if (dObj != null && dObj.FolderFileList != null && dObj.FolderFileList.Count > 0)
				{
					DirectoryTool.CreateDirectory(destFolderName);
					foreach (string fileName in dObj.FolderFileList)
					{
						string sourceFile = FileTool.FilePath(dObj.DisseminationFolder, fileName);
						string destFile = FileTool.FilePath(destFolderName, fileName);
						if (File.Exists(sourceFile))
						{
							// The destination folder is ensured again before each copy, not only
							// once above.
							try
							{
								// ################################ 2004/5/16 ###############################
								Log4NetHelper.WriteInfoLog(iLog, string.Format("Copy file {0} to {1}......", sourceFile, destFile));
								// ################################ 2004/5/16 ###############################
								DirectoryTool.CreateDirectory(destFolderName);
								File.Copy(sourceFile, destFile, true);
							}
							catch(System.Exception exc)
							{
								Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
								try
								{
									if (File.Exists(destFile))
										File.Delete(destFile);
								}
								catch{}
							}
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}
		// ################################ 2006/3/13 ################################

		protected void PerformMoveFilesToBackupErrorFolder(DisseminationFolderVO dObj)
		{
			// Runs only for a folder without a folder-level error. Each domain file with its own
			// error sends its data, attachment, schema and code-list files to the error subfolder,
			// and each clean one sends them to the backup subfolder only when WmsEnableBackup is
			// set. The protocol and .eml files then go to the error subfolder if any domain file
			// failed, and to the backup subfolder if any succeeded with backup enabled. Example:
			// three domain files, one failed, backup on: one set goes to error, two to backup, and
			// the protocol file to both.
			try
			{
				// Folder-wide flags recording whether any domain file went to the error or backup
				// side; the per-file flags below steer only the current domain file.
				bool backupFlag = false, errorFlag = false;
				if (dObj != null && dObj.DisseminationInfo != null && dObj.DisseminationInfo.ProjectList != null 
					&& !dObj.HasError())
				{
					FileInfoVO dProtocolVO = dObj.DisseminationInfo.DisseminateFileInfoVO;
					foreach (ProjectInfoVO prjVO in dObj.DisseminationInfo.ProjectList)
					{
						if (prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0)
						{
							foreach (DomainDataFileVO ddfVO in prjVO.DomainFiles)
							{
								DisseminateDestinationFolderVO destFolderVO = null;
								bool backupFolderFlag = false, errorFolderFlag = false;
								if (ddfVO.HasError())
								{
									destFolderVO = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
									errorFlag = true;		//  ############# 2006/3/16 ##############
									errorFolderFlag = true;
								}
								else
								{
									destFolderVO = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
									backupFlag = true;		//  ############# 2006/3/16 ##############
									backupFolderFlag = true;
								}
								// ########################### 2006/3/11 ###########################
								if (errorFolderFlag || (backupFolderFlag && this.wmsAppConfig.WmsConfigInstance.WmsEnableBackup))
								{
									// Copy failures do not stop the loop:
									// CopySourceFileToDestinationFolder logs them and gives the
									// folder object warning status.
									this.CopySourceFileToDestinationFolder(dObj, ddfVO.DomainDataFile, destFolderVO);
									foreach (FileInfoVO attachVO in ddfVO.Attachments)
										this.CopySourceFileToDestinationFolder(dObj, attachVO, destFolderVO);
									//  ################################## 2006/4/15 #################################
									foreach (SchemaFileInfoVO schemaVO in ddfVO.SchemaFileList)
									{
										// Schema and code-list entries without a file name are
										// skipped.
										if (schemaVO != null && schemaVO.SchemaFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaFileVO.FileName))
											this.CopySourceFileToDestinationFolder(dObj, schemaVO.SchemaFileVO, destFolderVO);
										if (schemaVO != null && schemaVO.SchemaCodeListFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaCodeListFileVO.FileName))
											this.CopySourceFileToDestinationFolder(dObj, schemaVO.SchemaCodeListFileVO, destFolderVO);
									}
									//  ################################## 2006/4/15 #################################
								}
								// ########################### 2006/3/11 ###########################
							}
						}
					}
					DisseminateDestinationFolderVO disseminateProtocolDestFolder = null;
					if (errorFlag)
					{
						disseminateProtocolDestFolder = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
						this.CopySourceFileToDestinationFolder(dObj, dProtocolVO, disseminateProtocolDestFolder);
						//  ################################## 2006/4/15 #################################
						if (dObj.EmlFileInfo != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(dObj.EmlFileInfo.FileName) && File.Exists(dObj.EmlFileInfo.FileName))
							this.CopySourceFileToDestinationFolder(dObj, dObj.EmlFileInfo, disseminateProtocolDestFolder);
						//  ################################## 2006/4/15 #################################
					}

					if (backupFlag && this.wmsAppConfig.WmsConfigInstance.WmsEnableBackup)
					{
						disseminateProtocolDestFolder = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
						this.CopySourceFileToDestinationFolder(dObj, dProtocolVO, disseminateProtocolDestFolder);
						//  ################################## 2006/4/15 #################################
						if (dObj.EmlFileInfo != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(dObj.EmlFileInfo.FileName) && File.Exists(dObj.EmlFileInfo.FileName))
							this.CopySourceFileToDestinationFolder(dObj, dObj.EmlFileInfo, disseminateProtocolDestFolder);
						//  ################################## 2006/4/15 #################################
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		protected void DisseminateProjectsDomainDataToDestinationFolder(DisseminationFolderVO dObj)
		{
			try
			{
				// Copies only when the folder has no folder-level error and the protocol was
				// parsed into DisseminationInfo.
				if (dObj != null && dObj.DisseminationInfo != null && 
					dObj.DisseminationInfo.ProjectList != null && !dObj.HasError())
				{
					// ############################### 2006/4/14 ###############################
					Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} - Start copying the domain data files to specified destination folder......", dObj.DisseminationFolder));
					this.CopyDomainDataToDestinationFolder(dObj);
					// ############################### 2006/4/14 ###############################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Copies one file into one destination folder. The source is rebuilt from the
		/// dissemination folder and the file-name part of fileVO.FileName, so any directory stored
		/// in FileName is not used. The destination keeps that same name and overwrites an existing
		/// file. A missing source, a missing destination name or a failed copy is logged, recorded
		/// as a ValidationError on destFolderVO, and gives the folder object warning status; the
		/// method does not throw to its caller.
		/// </summary>
		protected void CopySourceFileToDestinationFolder(DisseminationFolderVO dfVO, FileInfoVO fileVO, DisseminateDestinationFolderVO destFolderVO)
		{
			string sourceFile = string.Empty;
			try
			{
				bool proceedFlag = true;
				if (fileVO != null && dfVO != null)
					sourceFile = FileTool.FilePath(dfVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(fileVO.FileName));
				// A null fileVO or dfVO leaves sourceFile empty and takes this path. The
				// ArgumentExceptions thrown here are caught by this method's own catch block
				// below.
				if ( StringHelper.CheckNullEmptyString.IsNullEmptyString(sourceFile) || !File.Exists(sourceFile))
				{
					proceedFlag = false;
					throw new ArgumentException(string.Format("File {0} does not exist.", sourceFile));
				}
				if (destFolderVO == null || StringHelper.CheckNullEmptyString.IsNullEmptyString(destFolderVO.FolderName))
				{
					proceedFlag = false;
					throw new ArgumentException(string.Format("Destination folder {0} does not exist.", destFolderVO != null ? destFolderVO.FolderName : string.Empty));
				}
				if (proceedFlag)
				{
					// ##################################### 2004/3/11 #####################################
					DirectoryTool.CreateDirectory(destFolderVO.FolderName);
					// ##################################### 2004/3/11 #####################################
					string destFile = FileTool.FilePath(destFolderVO.FolderName, FileTool.ExtractFileNameFromPathFile(sourceFile));
					try
					{
						// ################################ 2004/5/16 ###############################
						Log4NetHelper.WriteInfoLog(iLog, string.Format("Copy file {0} to {1}......", sourceFile, destFile));
						// ################################ 2004/5/16 ###############################
						File.Copy(sourceFile, destFile, true);
					}
					catch(System.Exception exc)
					{
						// On a failed copy, any partial destination file is removed before the
						// exception passes on to the outer handler.
						try
						{
							if (File.Exists(destFile))
								File.Delete(destFile);
						}
						catch{}
						throw exc;
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
				// The error is stored on the destination object passed in, while the folder object
				// receives only warning status, not an error.
				if (destFolderVO != null)
					destFolderVO.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationError, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc));
				if (dfVO != null)
					dfVO.SetVOWarningStatus();
				Log4NetHelper.WriteExceptionLog(iLog, string.Format("Error in copying {0} to {1}.", sourceFile, destFolderVO != null ? destFolderVO.FolderName : string.Empty), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Copies one file to each of its assigned destination folders, skipping any destination
		/// that HasEnoughFileSpace rejects. A rejected or failed destination does not stop the
		/// others, and nothing happens when the file has no destinations.
		/// </summary>
		protected void CheckDiskSpaceAndCopyDomainDataToDestination(DisseminationFolderVO dObj, FileInfoVO fileVO)
		{
			try
			{
				if (dObj != null && fileVO != null && fileVO.DestinationFolder != null && fileVO.DestinationFolder.Count > 0)
				{
					foreach (DisseminateDestinationFolderVO destVO in fileVO.DestinationFolder)
					{
						if ( this.HasEnoughFileSpace(dObj, fileVO, destVO))
							this.CopySourceFileToDestinationFolder(dObj, fileVO, destVO);
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Copies, in this order, the protocol file, the .eml file when one exists, and for every
		/// domain file without its own error its data file, attachments, schema file and code-list
		/// file. Each goes to the destination list assigned by DetermineDomainFilesDestination.
		/// Domain files with errors are skipped here.
		/// </summary>
		protected void CopyDomainDataToDestinationFolder(DisseminationFolderVO dObj)
		{
			try
			{
				if (dObj != null && dObj.DisseminationInfo != null)
				{
					DisseminationProtocolVO dpVO = dObj.DisseminationInfo;
					if (dpVO.DisseminateFileInfoVO != null)
					{
						FileInfoVO dpVO_FileVO = dpVO.DisseminateFileInfoVO;
						this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, dpVO_FileVO);
					}
					// #################################### 2006/4/15 ####################################
					if (dObj.EmlFileInfo != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(dObj.EmlFileInfo.FileName) && File.Exists(dObj.EmlFileInfo.FileName))
					{
						FileInfoVO emlFileInfo = dObj.EmlFileInfo;
						// The .eml file is given the protocol file's destination list, so it
						// follows the protocol file; without a protocol file it keeps whatever
						// list it already had.
						if( dpVO.DisseminateFileInfoVO != null)
							emlFileInfo.DestinationFolder = dpVO.DisseminateFileInfoVO.DestinationFolder;
						this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, emlFileInfo);
					}
					// #################################### 2006/4/15 ####################################
					if(dpVO.ProjectList != null && dpVO.ProjectList.Count > 0)
					{
						foreach (ProjectInfoVO prjVO in dpVO.ProjectList)
						{
							if (prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0)
							{
								foreach (DomainDataFileVO ddfVO in prjVO.DomainFiles)
								{
									if (!ddfVO.HasError())
									{
										FileInfoVO domainDataFileVO = ddfVO.DomainDataFile;
										this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, domainDataFileVO);
										// ##################################### 2006/3/13 #################################
										if (ddfVO.Attachments != null && ddfVO.Attachments.Count > 0)
										{
											foreach (FileInfoVO attachVO in ddfVO.Attachments)
												this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, attachVO);
										}
										// ##################################### 2006/3/13 #################################
										if (ddfVO.SchemaFileList != null && ddfVO.SchemaFileList.Count > 0)
										{
											foreach (SchemaFileInfoVO schemaVO in ddfVO.SchemaFileList)
											{
												if (schemaVO != null)
												{
													if (schemaVO.SchemaFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaFileVO.FileName))
														this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, schemaVO.SchemaFileVO);
													// ######################################## 2006/4/16 #######################################
													if (schemaVO.SchemaCodeListFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaCodeListFileVO.FileName))
														this.CheckDiskSpaceAndCopyDomainDataToDestination(dObj, schemaVO.SchemaCodeListFileVO);
													// ######################################## 2006/4/16 #######################################
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Returns false when the destination's free space is zero or less, when the source file is
		/// larger than that free space, or when any step throws. In each of these cases it also
		/// logs, adds a ValidationError to the destination and gives the folder object warning
		/// status. A missing destination folder is created first. Example: with 1,000,000 bytes
		/// free, a 2,000,000-byte file is rejected and a 500,000-byte file passes.
		/// </summary>
		protected bool HasEnoughFileSpace(DisseminationFolderVO dObj, FileInfoVO fileVO, DisseminateDestinationFolderVO currentDestFolderVO)
		{
			bool hasSpace = true;
			try
			{
				if (dObj != null && fileVO != null && currentDestFolderVO != null)
				{
					// Stays 0 when the destination has no name, so the size test below then
					// rejects any non-empty file while a zero-byte file passes.
					long freeDiskSpace = 0;
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(currentDestFolderVO.FolderName))
					{
						if (!Directory.Exists(currentDestFolderVO.FolderName))
							DirectoryTool.CreateDirectory(currentDestFolderVO.FolderName);
						freeDiskSpace = GetFreeDiskSpaceAvailable(currentDestFolderVO.FolderName);
						if (freeDiskSpace <= 0)
						{
							throw new System.IO.IOException(string.Format("{0} does not have enough free disk space.", currentDestFolderVO.FolderName));
						}
					}
					if (hasSpace)
					{
						// The size is read from the file inside the dissemination folder, the same
						// path CopySourceFileToDestinationFolder copies from.
						long currentFileSize = FileTool.GetFileByteSize(FileTool.FilePath(dObj.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(fileVO.FileName)));
						if (currentFileSize > freeDiskSpace)
						{
							throw new System.IO.IOException(string.Format("{0} does not have enough free disk space.", currentDestFolderVO.FolderName));
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				hasSpace = false;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
				if (currentDestFolderVO != null)
					currentDestFolderVO.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationError, exc.Message);
				if (dObj != null)
					dObj.SetVOWarningStatus();
			}
			return hasSpace;
		}

		/// <summary>
		/// Returns the free-bytes-available value that FileTool.GetDiskFreeSpace reports for the
		/// path and ignores the two totals. A blank path or a failed query yields 0, which
		/// HasEnoughFileSpace treats as no space.
		/// </summary>
		protected long GetFreeDiskSpaceAvailable(string unc)
		{
			long freeBytesAvailable = 0;
			long totalNumOfBytes = 0;
			long totalNumOfFreeBytes = 0;
			try
			{
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(unc))
					Common.FileHelper.FileTool.GetDiskFreeSpace(unc, out freeBytesAvailable,out totalNumOfBytes,out totalNumOfFreeBytes);
			}
			catch (System.Exception exc)
			{
				freeBytesAvailable = 0;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
			return freeBytesAvailable;
		}

		protected void SetupDisseminateToDestinationFolder(DisseminationFolderVO dObj)
		{
			try
			{
				// Destinations are worked out only for folders without a folder-level error; the
				// others are copied to the error folder by PerformCopyingToBackupOrErrorFolder
				// instead.
				if (dObj != null && !dObj.HasError())
				{
					Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} - Determine the dissemination destination folder for domain data files......", dObj.DisseminationFolder));
					this.DetermineDomainFilesDestination(dObj, dObj.DisseminationInfo, dObj.LastLevelSubFolderName);
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Gives every domain file a destination list. Files already in error status get the error
		/// subfolder named after lastLevelFolderName, and the others go through
		/// SearchDestinationFolder. Each destination is also added to the protocol file's list,
		/// once per routed domain file, so the protocol file reaches every folder that receives a
		/// domain file. An exception for one domain file is handled inside the loop, and the
		/// remaining files are still processed.
		/// </summary>
		protected void DetermineDomainFilesDestination(DisseminationFolderVO dObj, DisseminationProtocolVO dpObj, string lastLevelFolderName)
		{
			try
			{
				if (dpObj != null)
				{
					foreach (ProjectInfoVO prjVO in dpObj.ProjectList)
					{
						if (prjVO != null)
						{
							foreach (DomainDataFileVO ddfVO in prjVO.DomainFiles)
							{
								try
								{
									if (ddfVO.VOStatus != ValueObjectStatus.Error)
										this.SearchDestinationFolder(dObj, dpObj, prjVO, ddfVO, lastLevelFolderName);
									else
									{
										DisseminateDestinationFolderVO destVO = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, lastLevelFolderName), false);
										this.AssignDisseminateDestinationFolderToDomainDataFiles(ddfVO, destVO);
										// Each holder gets its own copy from
										// BinarySerializeCloneObject instead of sharing destVO, so
										// errors later recorded on one holder's destination stay
										// off the others.
										dpObj.DisseminateFileInfoVO.AddDestinationFolder(SerializeCloneObject.BinarySerializeCloneObject(destVO) as DisseminateDestinationFolderVO);
									}
								}
								catch (System.Exception exc)
								{
									// On failure, the destinations found so far are cleared, the
									// message and trace are attached to the domain file, and the
									// file is rerouted to the error subfolder. The protocol object
									// gets warning status rather than error.
									if (dpObj != null)
									{
										ArrayList message = new ArrayList(255);
										message.Add("Error occurs in finding dissemination destination folder.");
										message.Add(ExceptionMessageHelper.PrepareTracingExceptionMessage(exc));
										ddfVO.ClearDestinationFolderList();
										ddfVO.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationError, message);
										// ############################ 2006/4/7 ############################
										DisseminateDestinationFolderVO destVO = new DisseminateDestinationFolderVO(FileTool.FilePath(this.wmsAppConfig.WmsConfigInstance.ProcessErrorFolder, lastLevelFolderName), false);
										this.AssignDisseminateDestinationFolderToDomainDataFiles(ddfVO, destVO);
										dpObj.SetVOWarningStatus();
										dpObj.DisseminateFileInfoVO.AddDestinationFolder(SerializeCloneObject.BinarySerializeCloneObject(destVO) as DisseminateDestinationFolderVO);
										// ############################ 2006/4/7 ############################
									}
									Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
								}
							}
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// 配置destination file
		/// </summary>
		protected void AssignDisseminateDestinationFolderToDomainDataFiles(DomainDataFileVO ddfVO, DisseminateDestinationFolderVO dFolderVO)
		{
			try
			{
				// Adds a separate copy of the destination to the data file, to every attachment
				// with a file name, and to every schema and code-list file with a file name.
				// Nothing is added when the data file is missing.
				if (ddfVO != null && dFolderVO != null && ddfVO.DomainDataFile != null)
				{
					ddfVO.DomainDataFile.AddDestinationFolder(ObjectHelper.SerializeCloneObject.BinarySerializeCloneObject(dFolderVO) as DisseminateDestinationFolderVO);
					foreach (FileInfoVO attVO in ddfVO.Attachments)
					{
						if (attVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(attVO.FileName))
							attVO.AddDestinationFolder(ObjectHelper.SerializeCloneObject.BinarySerializeCloneObject(dFolderVO) as DisseminateDestinationFolderVO);
					}
					// ####################################### 2006/3/15 #######################################
					foreach (SchemaFileInfoVO schemaVO in ddfVO.SchemaFileList)
					{
						if (schemaVO != null)
						{
							if (schemaVO.SchemaFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaFileVO.FileName))
								schemaVO.SchemaFileVO.AddDestinationFolder(ObjectHelper.SerializeCloneObject.BinarySerializeCloneObject(dFolderVO) as DisseminateDestinationFolderVO);
							// ######################################## 2006/4/16 #######################################
							if (schemaVO.SchemaCodeListFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaCodeListFileVO.FileName))
								schemaVO.SchemaCodeListFileVO.AddDestinationFolder(ObjectHelper.SerializeCloneObject.BinarySerializeCloneObject(dFolderVO) as DisseminateDestinationFolderVO);
							// ######################################## 2006/4/16 #######################################
						}
					}
					// ####################################### 2006/3/15 #######################################
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		protected void AddValidationMessageToDomainDataFiles(DomainDataFileVO ddfVO, ValidationErrorType vType, string msg)
		{
			try
			{
				// Puts the same message on the domain file object and on each of its named files;
				// a blank message is ignored. Attachments and schema files receive it only when
				// the data file itself exists.
				if (ddfVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(msg))
				{
					ddfVO.AddValidationError(vType, msg);
					if (ddfVO.DomainDataFile != null)
					{
						ddfVO.DomainDataFile.AddValidationError(vType, msg);
						foreach (FileInfoVO attVO in ddfVO.Attachments)
						{
							if (attVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(attVO.FileName))
								attVO.AddValidationError(vType, msg);
						}
						// ####################################### 2006/3/15 #######################################
						foreach (SchemaFileInfoVO schemaVO in ddfVO.SchemaFileList)
						{
							if (schemaVO != null)
							{
								if (schemaVO.SchemaFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaFileVO.FileName))
									schemaVO.SchemaFileVO.AddValidationError(vType, msg);
								// ######################################## 2006/4/16 #######################################
								if (schemaVO.SchemaCodeListFileVO != null && !StringHelper.CheckNullEmptyString.IsNullEmptyString(schemaVO.SchemaCodeListFileVO.FileName))
									schemaVO.SchemaCodeListFileVO.AddValidationError(vType, msg);
								// ######################################## 2006/4/16 #######################################
							}
						}
						// ####################################### 2006/3/15 #######################################
					}
				}
			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Tests every entry of WmsDestFolderList against the domain file. Blank entry fields act
		/// as wildcards; each non-blank one must equal the project ID, domain ID, domain version or
		/// data file extension, ignoring case. All matching entries are used, so one file can go to
		/// several folders, each a subfolder named lastLevelFolderName under the entry's
		/// DestinationFolder. Example: an entry with only ProjectID P1 and one with only DomainID
		/// D2 both match a file of project p1 and domain D2, giving two destinations.
		/// </summary>
		protected void SearchDestinationFolder(DisseminationFolderVO dObj, DisseminationProtocolVO dpObj, ProjectInfoVO prjVO, DomainDataFileVO ddfVO, string lastLevelFolderName)
		{
			try
			{
				if (dObj != null && dpObj != null && prjVO != null && ddfVO != null)
				{
					bool isDestinationExist = false;
					foreach (WmsDestinationFolderMapperVO wildcardVO in this.wmsAppConfig.WmsDestFolderList)
					{
						if (wildcardVO != null)
						{
							// ################### support wild card checking 2006/03/09 ###################
							bool includeFlag = true;
							if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(wildcardVO.ProjectID) && System.String.Compare(wildcardVO.ProjectID, prjVO.ProjectID, true) != 0)
								includeFlag = false;
							if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(wildcardVO.DomainID) && System.String.Compare(wildcardVO.DomainID, ddfVO.DomainID, true) != 0)
								includeFlag = false;
							if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(wildcardVO.DomainVersion) && System.String.Compare(wildcardVO.DomainVersion, ddfVO.DomainVersion, true) != 0)
								includeFlag = false;
							if (includeFlag && !StringHelper.CheckNullEmptyString.IsNullEmptyString(wildcardVO.FileExtension) && System.String.Compare(wildcardVO.FileExtension, FileTool.ExtractFileExtensionName(ddfVO.DomainDataFile.FileName), true) != 0)
								includeFlag = false;
							if (includeFlag)
							{
								// The entry's HasBackendSystem flag is carried on the destination
								// object.
								DisseminateDestinationFolderVO destVO = new DisseminateDestinationFolderVO(FileTool.FilePath(wildcardVO.DestinationFolder, lastLevelFolderName), wildcardVO.HasBackendSystem);
								this.AssignDisseminateDestinationFolderToDomainDataFiles(ddfVO, destVO);
								dpObj.DisseminateFileInfoVO.AddDestinationFolder(ObjectHelper.SerializeCloneObject.BinarySerializeCloneObject(destVO) as DisseminateDestinationFolderVO);
								isDestinationExist = true;							
							}
						}
					}
					// With no matching entry, the whole file set gets a ValidationError and the
					// folder object gets warning status.
					if (!isDestinationExist)
					{
						this.AddValidationMessageToDomainDataFiles(ddfVO, ValidationErrorType.ValidationError, string.Format("No disseminated destination folder for project {0}, domain id {1} and domain version {2} in folder {3}.", prjVO.ProjectID, ddfVO.DomainID, ddfVO.DomainVersion, dObj.DisseminationFolder));
						dObj.SetVOWarningStatus();
					}
				}

			}
			catch (System.Exception exc)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Returns the first entry of WmsMonitorFolderList whose FolderName equals folderName,
		/// ignoring case. It returns null when no entry matches, the name is blank, the list is
		/// empty or the lookup throws. A null result makes CheckMonitoringPeriod deactivate the
		/// monitor. It is declared virtual so a subclass can supply the setting another way.
		/// </summary>
		protected virtual WmsFolderSettingVO GetWmsFolderSettingVO(string folderName)
		{
			WmsFolderSettingVO monitorFolderVO = null;
			try
			{
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(folderName) && this.wmsAppConfig != null && this.wmsAppConfig.WmsMonitorFolderList != null && this.wmsAppConfig.WmsMonitorFolderList.Count > 0)
				{
					foreach (WmsFolderSettingVO vo in this.wmsAppConfig.WmsMonitorFolderList)
					{
						if (System.String.Compare(folderName, vo.FolderName, true) ==0)
						{
							monitorFolderVO = vo;
							break;
						}
					}
				}
			}
			catch (System.Exception exc)
			{
				monitorFolderVO = null;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodBase.GetCurrentMethod().Name);
			}
			return monitorFolderVO;
		}

		protected override void Dispose(bool disposing)
		{
			// Exceptions from stopping the thread or clearing the field are swallowed, and
			// base.Dispose runs in the finally block in every case, so it is reached even when
			// this part fails.
			try
			{
				if(!this.disposedValue)
				{
					// The configuration reference is dropped even when called from a finalizer,
					// since it is a shared instance and is not disposed here. The scanning thread reads it,
					// so that thread is stopped first.
					if(disposing)
						DisposeFolderMonitorThread();
					this.wmsAppConfig = null;
					if(disposing)
					{
						// 清除任何Managed Object
					}
				}
			}
			catch{}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}
