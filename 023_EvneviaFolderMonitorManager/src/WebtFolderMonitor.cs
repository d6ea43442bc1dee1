/*
 * Watches one configured folder and, for each dissemination folder found there, validates it
 * against the dissemination protocol. It then registers it through an Edms library loaded at run
 * time, copies its files to error or backup folders, sends email notification and writes a record
 * to the logger database. The overrides supply the pieces the AbstractFolderMonitor base needs:
 * CheckMonitoringPeriod deactivates the monitor when its folder setting is missing, switched off
 * or outside its effective window; GetIterationSleepTime gives the wait;
 * PerformFolderMonitorProcess handles one FolderMonitorVO. A folder with errors or warnings is
 * retried until its IterationCount passes the configured counter, then handled anyway and marked
 * Deleted. All methods share the webtAppConfig reference, and most catch and log their own
 * exceptions so a failing step does not stop the ones after it.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;

using Common.StringHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.ObjectHelper;
using Common.FileHelper;
using Common.DirectoryHelper;

using Evnevia.ValueObjects.WebtConfigurationVO;
using Evnevia.DbDataService.WebtDbDataService;
using DisseminateValidationManager;
using DisseminateValidationManager.ValueObjects;
using DisseminateValidationManager.ValidationProcess.WebtDisseminationProtocolValidation;
using Evnevia.FolderMonitorManager.ValueObjects;
using Evnevia.FolderMonitorManager.Helper;

namespace Evnevia.FolderMonitorManager {
    [Serializable()]
    public class WebtFolderMonitor : AbstractFolderMonitor {
        /// <summary>
        /// Starts as the configuration singleton and is fetched again on every
        /// CheckMonitoringPeriod call, so later steps see the current settings; Dispose sets it to
        /// null.
        /// </summary>
        private WebtAppConfigSetting webtAppConfig = WebtAppConfigSetting.GetInstance();
        //=================================================
        public WebtFolderMonitor(string monitorFolder) : base (monitorFolder) {}
        /// <summary>
        /// The object goes to the base constructor; the override
        /// ProceedMonitorFolderObjectFromConstructor below accepts only a WebtFolderSettingVO.
        /// </summary>
        public WebtFolderMonitor(object obj) : base(obj) { }

        //=================================================
        protected override void ProceedMonitorFolderObjectFromConstructor(object obj) {
            // The `is` test is false for null as well as for any other type, so every argument
            // that is not a WebtFolderSettingVO ends in the NullReferenceException of the else
            // branch.
            if (obj is WebtFolderSettingVO) {
                if (obj == null) throw new NullReferenceException("WebtFolderSettingVO is null reference.");
                WebtFolderSettingVO folderVO = obj as WebtFolderSettingVO;
                // monitorFolder is the key later passed to GetWebtFolderSettingVO, which matches
                // it against the configured folder names without regard to case.
                monitorFolder = folderVO.FolderName;
            } else throw new NullReferenceException("WebtFolderSettingVO is null reference.");
        }
        //----------------------------------------------
        protected override void CheckMonitoringPeriod() {
            try {
                // Fetched again here so that a changed configuration takes effect on the next
                // period check and in every step that follows.
                webtAppConfig = WebtAppConfigSetting.GetInstance();
                //---------
                if (!CheckNullEmptyString.IsNullEmptyString(monitorFolder)) {
                    // Null when the folder is no longer in the configured list, which deactivates
                    // the monitor below; an empty monitorFolder skips the whole check and leaves
                    // the monitor running.
                    WebtFolderSettingVO folderVO = GetWebtFolderSettingVO(monitorFolder);
                    if (folderVO != null) {
                        if (folderVO.MonitorFlag) {
                           DateTime currentDateTime = DateTime.Now;
                           // Both times become fixed-width 14-digit strings, so comparing the
                           // strings gives the same order as comparing the times, with fractions
                           // of a second dropped. The monitor is deactivated when the current time
                           // is before EffectiveFrom or after EffectiveTo; a time equal to either
                           // end, to the second, stays active.
                           if (string.Compare(folderVO.EffectiveFrom.ToString("yyyyMMddHHmmss"), currentDateTime.ToString("yyyyMMddHHmmss"), true) > 0 || string.Compare(currentDateTime.ToString("yyyyMMddHHmmss"), folderVO.EffectiveTo.ToString("yyyyMMddHHmmss"), true) > 0)
                                Deactivate();
                        } else Deactivate();
                    } else Deactivate();
                }
            } catch (Exception e) {
                // A failed check is only logged; the monitor is not deactivated in that case.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //--------------------------------------
        protected override int GetIterationSleepTime() {
            // The configured wait is returned as is; 0 comes back when the configuration or its
            // instance is null, for example after Dispose.
            if (webtAppConfig != null && webtAppConfig.WebtConfigInstance != null) return webtAppConfig.WebtConfigInstance.IterationThreadWaitMinute;
            else return 0;
        }
        //--------------------------------------------------------
        protected override void PerformFolderMonitorProcess(FolderMonitorVO fObj) {
            try {
                // A folder already marked Deleted has finished processing and is skipped, as is a
                // null entry.
                if (fObj != null && fObj.FolderState != FolderState.Deleted) {
                    // StartValidation fills DisseminationFolderVO with the parsed protocol, the
                    // file list and any errors or warnings found.
                    WebtDisseminationProtocolValidator validator = new WebtDisseminationProtocolValidator(fObj.FolderMonitorName, webtAppConfig.WebtConfigInstance.EvneviaSchemaFolder);
                    validator.StartValidation();
                    fObj.DisseminationFolder = validator.DisseminationFolderVO;
                    // Only passes with errors or warnings count, and warnings alone are enough to
                    // hold a folder back for another pass.
                    if (fObj.DisseminationFolder.HasErrorOrWarning()) fObj.IterationCount += 1;
                    // A clean folder is processed at once. With IterationCounter 3, a folder that
                    // keeps failing reaches counts 1, 2 and 3 without passing the test; on the
                    // fourth pass the count is 4, greater than 3, and it is processed with its
                    // errors.
                    if (fObj.IterationCount > webtAppConfig.WebtConfigInstance.IterationCounter || !fObj.DisseminationFolder.HasErrorOrWarning()) {
                        // The receive time recorded with the result is the creation time of the
                        // monitored folder, not the time of this pass.
                        fObj.DisseminationFolder.ReceiveDateTime = fObj.CreationDateTime;
                        // Recipients are built first from the validation outcome; registration and
                        // copying may later change the status, and PrepareWebtEmailNotificaton
                        // adds the error recipients if the folder has become an error by then.
                        ConstructRecipientInfo(fObj.DisseminationFolder, fObj.DisseminationFolder.HasError());
                        // Runs before registration so that each domain file carries its matching
                        // Edms reference entries when the library is invoked.
                        SetupDisseminateToEdmsReference(fObj.DisseminationFolder);
                        // ProceedEdmsRegistration has no catch of its own, so an exception there
                        // reaches the catch below. The copying, email and logger steps are then
                        // skipped, and FolderState stays as it was, so the folder is picked up
                        // again on a later pass.
                        ProceedEdmsRegistration(fObj.DisseminationFolder);

                        // Copy failures are added as validation errors, which is why the email and
                        // logger steps come after this one and see the final status.
                        PerformCopyingToBackupOrErrorFolder(fObj.DisseminationFolder);
                        PrepareWebtEmailNotificaton(fObj.DisseminationFolder);
                        UpdateDisseminateInfoIntoLogger(fObj.DisseminationFolder);
                        // The raw backup copies every file in the folder's file list whatever its
                        // status, but only when backup is enabled.
                        if (webtAppConfig.WebtConfigInstance.WebtEnableBackup) PerformCopyingToRawEvneviaMessageBackupFolder(fObj.DisseminationFolder);
                        // Marking the folder Deleted makes the check at the top of this method
                        // skip it on later passes.
                        fObj.FolderState = FolderState.Deleted;
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //--------------------------------------------------------
        protected void ProceedEdmsRegistration(DisseminationFolderVO dObj) {
            // The setting is treated as a file path; when it is empty or no such file exists,
            // registration is skipped without any status change.
            string edmsAssemblyName = webtAppConfig.WebtConfigInstance.EdmsAssemblyName;
            Log4NetHelper.WriteInfoLog(iLog, string.Format("Loading Edms library assembly: {0}......", edmsAssemblyName));
            if (!CheckNullEmptyString.IsNullEmptyString(edmsAssemblyName) && File.Exists(edmsAssemblyName)) {
                // Assembly.LoadFile takes the path as given and needs it to be absolute.
                Assembly ass = Assembly.LoadFile(edmsAssemblyName);
                // GetTypes can throw when some types fail to load; nothing here catches that, so
                // it reaches PerformFolderMonitorProcess.
                Type[] types = ass.GetTypes();
                object inst = null;
                if (types != null && types.Length > 0) {
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Invoking Edms library to register EVNEVIA message (Folder : {0})......", dObj.DisseminationFolder));
                    foreach (Type tp in types) {
                        // The configured class name may be given either with or without its
                        // namespace, compared without regard to case; the first type that matches
                        // is used.
                        if (string.Compare(tp.FullName, webtAppConfig.WebtConfigInstance.EdmsClassName, true) == 0 || string.Compare(tp.Name, webtAppConfig.WebtConfigInstance.EdmsClassName, true) == 0) {
                            Log4NetHelper.WriteInfoLog(iLog, string.Format("Creating Edms library class: {0}......", webtAppConfig.WebtConfigInstance.EdmsClassName));
                            // No constructor arguments are passed, so the type needs a
                            // parameterless constructor; if no type matches, inst stays null and
                            // nothing is invoked.
                            inst = ass.CreateInstance(tp.FullName, true, BindingFlags.CreateInstance, null, null, null, null);
                            break;
                        }
                    }
                    //---------
                    if (inst != null) {
                        Type tInst = inst.GetType();
                        // The method name is checked before GetMethod so that a missing method
                        // skips the call instead of throwing on a null MethodInfo.
                        if(MethodPropertyChecker.CheckMethodPropertyExists(tInst, webtAppConfig.WebtConfigInstance.EdmsInvokeMethod)) {
                            Log4NetHelper.WriteInfoLog(iLog, string.Format("Invoking Edms library method {0}......", webtAppConfig.WebtConfigInstance.EdmsInvokeMethod));
                            MethodInfo methodInfo = tInst.GetMethod(webtAppConfig.WebtConfigInstance.EdmsInvokeMethod);
                            // The method receives the parsed protocol and the folder path; its
                            // return value is ignored, and the outcome is read from a result
                            // property afterwards.
                            methodInfo.Invoke(inst, new object[] { dObj.DisseminationInfo, dObj.DisseminationFolder });

                            //------ Checking the error status -----
                            if (MethodPropertyChecker.CheckMethodPropertyExists(tInst, webtAppConfig.WebtConfigInstance.EdmsRegisterResultProperty)) {
                                // The result property is read by name and cast to
                                // ValueObjectStatus, so the library's property must return that
                                // enum.
                                ValueObjectStatus edmsRegisterResult = (ValueObjectStatus)tInst.InvokeMember(webtAppConfig.WebtConfigInstance.EdmsRegisterResultProperty, BindingFlags.GetProperty, null, inst, null);
                                Log4NetHelper.WriteInfoLog(iLog, string.Format("Getting back Edms library registration result: {0}......", edmsRegisterResult.ToString()));
                                // Nil means the library reported nothing, and the folder keeps the
                                // status it had from validation and the reference search.
                                if (edmsRegisterResult != ValueObjectStatus.Nil) {
                                    // Warning lowers the folder to warning. Error and any
                                    // other non-Nil value mark it as an error.
                                    switch (edmsRegisterResult) {
                                        case ValueObjectStatus.Warning:
                                            dObj.SetVOWarningStatus();
                                            break;
                                        case ValueObjectStatus.Error:
                                        default:
                                            dObj.SetVOErrorStatus();
                                            break;
                                    }
                                }

                                //------ Collect the error message if have any -----
                                if (dObj.HasErrorOrWarning() && MethodPropertyChecker.CheckMethodPropertyExists(tInst, webtAppConfig.WebtConfigInstance.EdmsRegisterErrorContentProperty)) {
                                    ArrayList errorContentList = tInst.InvokeMember(webtAppConfig.WebtConfigInstance.EdmsRegisterErrorContentProperty, BindingFlags.GetProperty, null, inst, null) as ArrayList;
                                    if (errorContentList != null && errorContentList.Count > 0) {
                                        // The typed foreach casts each list item, so an item that
                                        // is not a ValidationErrorVO raises InvalidCastException.
                                        foreach (ValidationErrorVO vErr in errorContentList)
                                            dObj.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationError, vErr.ErrorMessage);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        //------------------------------------------------------------------
        protected void PrepareWebtEmailNotificaton(DisseminationFolderVO dObj) {
            try {
                // A failed copy raises the folder to error after its recipients were prepared.
                if (dObj.HasError()) ConstructRecipientInfo(dObj, true);
                // As WMS does: a failed send is recorded as a warning, which the logger then stores.
                using (WebtEmailNotifyUtils notifyUtils = new WebtEmailNotifyUtils(dObj))
                    if (!notifyUtils.ProceedEmailNotification()) dObj.AddValidationError(ValidationErrorType.ValidationWarning, "Error in sending email notification message.");
            } catch (Exception e) {
                // A failure here is only logged; the logger step still runs afterwards.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //-----------------------------------------------------
        //----- Check whether the raw email file existing in the folder ----
        protected void CheckWhetherHasEmailRawFile(DisseminationFolderVO dObj) {
            try {
                if (dObj != null) {
                    // The expected file is named after the folder's last-level sub-folder with an
                    // eml extension, for example a folder ending in MSG1 looks for MSG1.eml inside
                    // it.
                    string emailFile = FileTool.FilePath(dObj.DisseminationFolder,string.Format("{0}.{1}", dObj.LastLevelSubFolderName, "eml"));
                    if (File.Exists(emailFile)) {
                        // The file is recorded as neither digitally signed nor encrypted, and an
                        // existing EmlFileInfo is reused instead of replaced.
                        if (dObj.EmlFileInfo == null) dObj.EmlFileInfo = new FileInfoVO();
                        dObj.EmlFileInfo.FileName = emailFile;
                        dObj.EmlFileInfo.IsDigitalSigned = false;
                        dObj.EmlFileInfo.IsEncrypted = false;
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------------------------
        protected void UpdateDisseminateInfoIntoLogger(DisseminationFolderVO dObj) {
            try {
                if (dObj != null) {
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} - Update the dissemination result to logger database......", dObj.DisseminationFolder));
                    // A new data service is made on each call, and one folder monitor record is
                    // inserted for the whole dissemination folder with its final status.
                    WebtDataService dataService = new WebtDataService();
                    dataService.InsertFolderMonitorRecord(dObj);
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------------------------
        protected void ConstructRecipientInfo(DisseminationFolderVO dObj, bool dissemProtocolError) {
            //----- determine the email recipients -----
            try {
                if (dObj != null) Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} - Prepare the email notification recipient list.......", dObj.DisseminationFolder));
                // The error path uses only the predefined officers that apply to every project and
                // domain; the normal path works out recipients per project and domain file.
                if (dissemProtocolError) PrepareErrorStatusNotifyRecipient(dObj);
                else PrepareNotifyRecipientInfo(dObj);
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //-----------------------------------
        protected void PrepareNotifyRecipientInfo(DisseminationFolderVO dObj) {
            try {
                // Nothing is added when the protocol has no projects.
                if (dObj != null && dObj.DisseminationInfo != null && dObj.DisseminationInfo.ProjectList != null && dObj.DisseminationInfo.ProjectList.Count > 0) {
                    foreach (ProjectInfoVO prjVO in dObj.DisseminationInfo.ProjectList) {
                        // The project's own recipients are flagged first, then the officers for
                        // each domain file are appended; the appended officers always have their
                        // notify flag set.
                        DetermineNotifyEmailRecipients(prjVO);
                        if (prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0) {
                            foreach (DomainDataFileVO ddf in prjVO.DomainFiles) {
                                // An officer entry with an empty ProjectID or DomainID matches any
                                // value, so the same officer can be appended once for each domain
                                // file it covers.
                                RecipientInfoVO[] recipientInfoList = GetPredefineSubjectOfficer(prjVO.ProjectID, ddf.DomainID);
                                if (recipientInfoList != null && recipientInfoList.Length > 0) {
                                    foreach (RecipientInfoVO recipient in recipientInfoList)
                                        prjVO.AddRecipientInfo(recipient);
                                }
                            }
                        }
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------
        protected void DetermineNotifyEmailRecipients(ProjectInfoVO prjVO) {
            try {
                // Recipients are only flagged here; none are added or removed.
                if (prjVO != null && prjVO.RecipientList != null && prjVO.RecipientList.Count > 0) {
                    foreach (RecipientInfoVO recipient in prjVO.RecipientList) {
                        bool notifyFindRecipient = false;
                        // An empty organization list leaves every recipient excluded, since the
                        // flag stays false.
                        if (webtAppConfig.WebtOrganizationEmailList != null && webtAppConfig.WebtOrganizationEmailList.Count > 0) {
                            foreach (WebtOrganizationEmailVO orgEmail in webtAppConfig.WebtOrganizationEmailList) {
                                if (!CheckNullEmptyString.IsNullEmptyString(recipient.PersonEmail) && !CheckNullEmptyString.IsNullEmptyString(orgEmail.EmailAddress)) {
                                    // An exact match ignores surrounding spaces and case.
                                    if (string.Compare(recipient.PersonEmail.Trim(), orgEmail.EmailAddress.Trim(), true) == 0) { notifyFindRecipient = true; }
                                    else {
                                        string emailRIdAdd = string.Empty, emailRDomain = string.Empty;
                                        string emailOIdAdd = string.Empty, emailODomain = string.Empty;
                                        EmailHelperUtils.GetEmailIDAndDomain(recipient.PersonEmail, out emailRIdAdd, out emailRDomain);
                                        EmailHelperUtils.GetEmailIDAndDomain(orgEmail.EmailAddress, out emailOIdAdd, out emailODomain);
                                        // An organization entry whose ID part is "*" matches any
                                        // recipient on the same domain, compared without regard to
                                        // case.
                                        if (string.Compare(emailRDomain, emailODomain, true) == 0 && string.Compare(emailOIdAdd, "*", true) == 0) notifyFindRecipient = true;
                                    }
                                }
                                
                                // The first organization entry that matches is enough; the rest
                                // are not checked.
                                if (notifyFindRecipient) { break; }
                            }
                        }
                        // The flag is overwritten for every recipient, so a recipient that matches
                        // no organization entry is excluded even if it was included before.
                        recipient.IncludeToSendEmailNotify = notifyFindRecipient;
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }

        //----------------------------------------
        protected void PrepareErrorStatusNotifyRecipient(DisseminationFolderVO dObj) {
            try {
                if (dObj != null) {
                    // With empty IDs only officer entries whose ProjectID and DomainID are both
                    // empty match, because a filled ID is compared with the empty string and
                    // fails.
                    RecipientInfoVO[] recipientInfoList = GetPredefineSubjectOfficer(string.Empty, string.Empty);
                    if (recipientInfoList != null && recipientInfoList.Length > 0) {
                        foreach (RecipientInfoVO recipient in recipientInfoList)
                            dObj.AddErrorDisseminateRecipientEmail(recipient);
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------------
        protected RecipientInfoVO[] GetPredefineSubjectOfficer(string prjID, string domainID) {
            RecipientInfoVO[] recipientInfoArray = null;
            ArrayList list = new ArrayList(255);
            try {
                // A null ID is treated as empty, so it then matches only entries whose own ID is
                // empty.
                if (CheckNullEmptyString.IsNullString(prjID)) prjID = string.Empty;
                if (CheckNullEmptyString.IsNullString(domainID)) domainID = string.Empty;
                if (webtAppConfig != null && webtAppConfig.WebtPredefinedSubjectOfficerList != null && webtAppConfig.WebtPredefinedSubjectOfficerList.Count > 0) {
                    foreach (WebtPredefinedSubjectOfficerEmailVO obj in webtAppConfig.WebtPredefinedSubjectOfficerList) {
                        bool goFlag = true;
                        if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.ProjectID) && string.Compare(obj.ProjectID, prjID, true) != 0) goFlag = false;
                        if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.DomainID) && string.Compare(obj.DomainID, domainID, true) != 0) goFlag = false;
                        if (goFlag) {
                            RecipientInfoVO recipientInfo = new RecipientInfoVO();
                            // The new recipient takes the IDs that were asked for, not those of
                            // the configuration entry.
                            recipientInfo.DomainID = domainID;
                            recipientInfo.ProjectID = prjID;
                            recipientInfo.PersonEmail = obj.EmailAddress;
                            recipientInfo.IncludeToSendEmailNotify = true;
                            list.Add(recipientInfo);
                        }
                    }
                }
                // Null is returned when nothing matches or an exception occurs, never an empty
                // array, which is why callers check for null and length.
                if (list.Count > 0) recipientInfoArray = list.ToArray(typeof(RecipientInfoVO)) as RecipientInfoVO[];
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
            return recipientInfoArray;
        }
        //---------------------------------------------
        protected void PerformCopyingToBackupOrErrorFolder(DisseminationFolderVO dObj) {
            try {
                if (dObj != null) {
                    // An error folder goes to the error folder in one piece, whatever the backup
                    // setting; otherwise each domain file is routed by its own status.
                    if (dObj.HasError()) {
                        //---- move all files to error folder ----
                        ConstructRecipientInfo(dObj, dObj.HasError());
                        // The destination is the error folder joined with the last sub-folder name
                        // of the dissemination folder, so each message keeps its own sub-folder
                        // there.
                        MoveAllFilesToSpecifiedFolder(dObj, FileTool.FilePath(webtAppConfig.WebtConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)));
                    } else {
                        // Recipients were prepared before registration; preparing them again
                        // would clear the officers' notify flags.
                        PerformMoveFilesToBackupErrorFolder(dObj);
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------------------
        protected void PerformCopyingToRawEvneviaMessageBackupFolder(DisseminationFolderVO dObj) {
            try {
                // The whole file list goes to the raw message backup folder under the same
                // last-level sub-folder name.
                if (dObj != null) MoveAllFilesToSpecifiedFolder(dObj, FileTool.FilePath(webtAppConfig.WebtConfigInstance.RawEvneviaMessageBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)));
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //--------------------------------------------------
        protected void MoveAllFilesToSpecifiedFolder(DisseminationFolderVO dObj, string destFolderName) {
            try {
                // An empty file list creates no destination directory.
                if (dObj != null && dObj.FolderFileList != null && dObj.FolderFileList.Count > 0) {
                    DirectoryTool.CreateDirectory(destFolderName);
                    foreach (string fileName in dObj.FolderFileList) {
                        string srcFileFullName = FileTool.FilePath(dObj.DisseminationFolder, fileName);
                        string destFileFullName = FileTool.FilePath(destFolderName, fileName);
                        // A listed file that no longer exists is skipped without any message.
                        if (File.Exists(srcFileFullName)) {
                            try {
                                Log4NetHelper.WriteInfoLog(iLog, string.Format("Copy file {0} to {1}......", srcFileFullName, destFileFullName));
                                DirectoryTool.CreateDirectory(destFolderName);
                                // Existing destination files are overwritten.
                                File.Copy(srcFileFullName, destFileFullName, true);
                            } catch (Exception ex) {
                                // Unlike CopySourceFileToDestinationFolder, a failed copy here is
                                // only logged and adds no validation error; the partial
                                // destination file is removed and the next file is tried.
                                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                                try {
                                    if (File.Exists(destFileFullName)) File.Delete(destFileFullName);
                                } catch { }
                            }
                        }
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //------------------------------------------------------
        protected void PerformMoveFilesToBackupErrorFolder(DisseminationFolderVO dObj) {
            try {
                bool hasSuccessProtocolMsg = false;
                bool hasErrorProtocolMsg = false;

                // Only folders without errors are handled here; the caller routes error folders to
                // MoveAllFilesToSpecifiedFolder instead.
                if (dObj != null && dObj.DisseminationInfo != null && dObj.DisseminationInfo.ProjectList != null && !dObj.HasError()) {
                    // The protocol file is held here so it can be copied once after all domain
                    // files, to whichever folders received domain files.
                    FileInfoVO disseminationProtcolVO = dObj.DisseminationInfo.DisseminateFileInfoVO;
                    foreach (ProjectInfoVO prjVO in dObj.DisseminationInfo.ProjectList) {
                        if (prjVO.DomainFiles != null && prjVO.DomainFiles.Count > 0) {
                            foreach (DomainDataFileVO ddFile in prjVO.DomainFiles) {
                                DisseminateDestinationFolderVO destFolder = null;
                                bool hasErrorInDomainDataFiles = false;
                                bool hasSuccessInDomainDataFiles = false;
                                // Each domain file follows its own status: one with an error goes
                                // to the error folder, any other to the backup folder.
                                if (ddFile.HasError()) {
                                    destFolder = new DisseminateDestinationFolderVO(FileTool.FilePath(webtAppConfig.WebtConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
                                    hasErrorProtocolMsg = true;
                                    hasErrorInDomainDataFiles = true;
                                } else {
                                    destFolder = new DisseminateDestinationFolderVO(FileTool.FilePath(webtAppConfig.WebtConfigInstance.ProcessBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
                                    hasSuccessProtocolMsg = true;
                                    hasSuccessInDomainDataFiles = true;
                                }

                                //------ Start to move error / well processed file to error / backup folder -----
                                if (hasErrorInDomainDataFiles || (hasSuccessInDomainDataFiles && webtAppConfig.WebtConfigInstance.WebtEnableBackup)) {
                                    //--- domain data file
                                    CopySourceFileToDestinationFolder(dObj, ddFile.DomainDataFile, destFolder);
                                    //--- attachments
                                    foreach (FileInfoVO attachFile in ddFile.Attachments) CopySourceFileToDestinationFolder(dObj, attachFile, destFolder);
                                    //--- schema & reference schema files
                                    foreach (SchemaFileInfoVO schFileInfo in ddFile.SchemaFileList) {
                                        // Schema and code list files are copied only when their
                                        // entries say the file info is present.
                                        if (schFileInfo != null && schFileInfo.SchemaFileVO != null && schFileInfo.HasSchemaFileInfo) CopySourceFileToDestinationFolder(dObj, schFileInfo.SchemaFileVO, destFolder);
                                        if (schFileInfo != null && schFileInfo.SchemaCodeListFileVO != null && schFileInfo.HasSchemaCodeListFileInfo) CopySourceFileToDestinationFolder(dObj, schFileInfo.SchemaCodeListFileVO, destFolder);
                                    }
                                    //--- related email files
                                    if (ddFile.HasRelatedEmlFileInfo) {
                                        // Each related eml name is wrapped in a FileInfoVO marked
                                        // neither signed nor encrypted so it can use the same copy
                                        // routine.
                                        foreach (string emlFileName in ddFile.DomainDataFileRelatedEmlFileList) {
                                            FileInfoVO fileVO = new FileInfoVO(emlFileName, false, false);
                                            CopySourceFileToDestinationFolder(dObj, fileVO, destFolder);
                                        }
                                    }
                                }
                                //------ End of start to move error / well processed file to error / backup folder -----
                            }
                        }
                    }
                    
                    //------ Also include settlement / protocol file in the validation ------
                    DisseminateDestinationFolderVO destFolderVO = null;
                    // A folder whose domain files are mixed gets the protocol file and the eml
                    // file in both places: the error folder always, and the backup folder when
                    // backup is enabled.
                    if (hasErrorProtocolMsg) {
                        destFolderVO = new DisseminateDestinationFolderVO(FileTool.FilePath(webtAppConfig.WebtConfigInstance.ProcessErrorFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
                        CopySourceFileToDestinationFolder(dObj, disseminationProtcolVO, destFolderVO); //--- Copying settlement file ---
                        if (dObj.EmlFileInfo != null && !CheckNullEmptyString.IsNullEmptyString(dObj.EmlFileInfo.FileName) && File.Exists(dObj.EmlFileInfo.FileName)) CopySourceFileToDestinationFolder(dObj, dObj.EmlFileInfo, destFolderVO); //--- Copy Eml file ---
                    }
                    // With backup disabled, a folder whose domain files are all correct gets
                    // nothing copied here.
                    if (hasSuccessProtocolMsg && webtAppConfig.WebtConfigInstance.WebtEnableBackup) {
                        destFolderVO = new DisseminateDestinationFolderVO(FileTool.FilePath(webtAppConfig.WebtConfigInstance.ProcessBackupFolder, FileTool.GetLastLevelSubFolderName(dObj.DisseminationFolder)), false);
                        CopySourceFileToDestinationFolder(dObj, disseminationProtcolVO, destFolderVO); //--- Copying settlement file ---
                        if (dObj.EmlFileInfo != null && !CheckNullEmptyString.IsNullEmptyString(dObj.EmlFileInfo.FileName) && File.Exists(dObj.EmlFileInfo.FileName)) CopySourceFileToDestinationFolder(dObj, dObj.EmlFileInfo, destFolderVO); //--- Copy Eml file ---
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //-----------------------------------------------------------
        protected void DisseminateProjectsDomainDataToDestinationFolder(DisseminationFolderVO dObj) {}
        //------------------------------------------
        protected void CopySourceFileToDestinationFolder(DisseminationFolderVO dfVO, FileInfoVO fileVO, DisseminateDestinationFolderVO destFolderVO) {
            // Stays empty when fileVO or dfVO is null, which then raises the missing-file
            // exception below.
            string srcFile=string.Empty;
            try {
                bool goFlag = true;
                // Only the file name part of fileVO is used, and it is looked for inside the
                // dissemination folder, so a directory in fileVO.FileName has no effect.
                if (fileVO != null && dfVO != null) srcFile = FileTool.FilePath(dfVO.DisseminationFolder, FileTool.ExtractFileNameFromPathFile(fileVO.FileName));
                // A missing source is raised as an exception so the catch below records it as a
                // validation error on the folder.
                if (CheckNullEmptyString.IsNullEmptyString(srcFile) || !File.Exists(srcFile)) {
                    goFlag = false;
                    throw new ArgumentException(string.Format("File {0} does not exist.", srcFile));
                }

                if (destFolderVO == null || CheckNullEmptyString.IsNullEmptyString(destFolderVO.FolderName)) {
                    goFlag = false;
                    throw new ArgumentException(string.Format("Destination folder {0} does not exist.", destFolderVO.FolderName));
                }

                if (goFlag) {
                    DirectoryTool.CreateDirectory(destFolderVO.FolderName);
                    // The destination keeps the source file name inside the destination folder.
                    string destFile = FileTool.FilePath(destFolderVO.FolderName, FileTool.ExtractFileNameFromPathFile(srcFile));
                    try {
                        Log4NetHelper.WriteInfoLog(iLog, string.Format("Copy file {0} to {1}......", srcFile, destFile));
                        // Existing destination files are overwritten.
                        File.Copy(srcFile, destFile, true);
                    } catch (Exception ex) {
                        // A partial destination file is removed before the exception is thrown
                        // again to the outer catch, which records it.
                        try {
                            if (File.Exists(destFile)) File.Delete(destFile);
                        } catch { }

                        throw ex;
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                // Every failed copy adds a ValidationError to the folder, which can turn a folder
                // that passed validation into an error before email and logging.
                if(dfVO != null) dfVO.AddValidationError(DisseminateValidationManager.ValidationErrorType.ValidationError, ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
                Log4NetHelper.WriteExceptionLog(iLog, string.Format("Error in copying {0} to {1}.", srcFile, destFolderVO.FolderName), MethodBase.GetCurrentMethod().Name);
            }
        }
        //---------------------------------------------------------
        protected void CheckDiskSpaceAndCopyDomainDataToDestination(DisseminationFolderVO dObj, FileInfoVO fileVO) {}
        //---------------------------------------------------
        protected void CopyDomainDataToDestinationFolder(DisseminationFolderVO dObj) {}
        //---------------------------------------------
        protected bool HasEnoughFileSpace(DisseminationFolderVO dObj, FileInfoVO fileVO, DisseminateDestinationFolderVO currentDestFolderVO) {
            bool returnVal = true;

            return returnVal;
        }
        //-------------------------------------------
        protected long GetFreeDiskSpaceAvailable(string unc) {
            // Out-parameters for FileTool.GetDiskFreeSpace; only the bytes available to the caller
            // are returned.
            long FreeBytesAvailable = 0;
            long TotalNumberOfBytes = 0;
            long TotalNumberOfFreeBytes = 0;

            try {
                if (!CheckNullEmptyString.IsNullEmptyString(unc)) {
                    FileTool.GetDiskFreeSpace(unc, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
                }
            } catch (Exception e) {
                // 0 is returned on failure and also for an empty path, so callers cannot tell "no
                // space" from "unknown".
                FreeBytesAvailable = 0;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }

            return FreeBytesAvailable;
        }
        //-------------------------------------------
        //----------------------------
        protected void SetupDisseminateToEdmsReference(DisseminationFolderVO dObj) {
            try {
                // Folders that already have errors get no Edms reference lookup.
                if (dObj != null && !dObj.HasError()) {
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Establish Edms registration reference......", dObj.DisseminationFolder));
                    DetermineDomainFilesEdmsReference(dObj, dObj.DisseminationInfo);
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //---------------------------------------------
        protected void DetermineDomainFilesEdmsReference(DisseminationFolderVO dObj, DisseminationProtocolVO dpObj) {
            try {
                //------------- Checking for substantial Edms reference point ---------------
                //----------- if no reference point, change the status to warning -----------
                if (dpObj != null) {
                    // Each project's domain files are searched in turn; one file's failure does
                    // not stop the others.
                    foreach (ProjectInfoVO prjVO in dpObj.ProjectList) {
                        if (prjVO != null) {
                            //---- Domain Data Files ----
                            foreach (DomainDataFileVO ddFile in prjVO.DomainFiles) {
                                try {
                                    // A domain file with Error status is left without references.
                                    if (ddFile.VOStatus != ValueObjectStatus.Error) SearchEdmsReference(dObj, dpObj, prjVO, ddFile);
                                } catch (Exception ex) {
                                    if (dpObj != null) {
                                        // A failed lookup is recorded as two warnings on the
                                        // domain file, one general and one with the trace, and the
                                        // protocol is set to warning.
                                        ddFile.AddValidationError(ValidationErrorType.ValidationWarning, "Error occurs in finding Edms registration reference information.");
                                        ddFile.AddValidationError(ValidationErrorType.ValidationWarning, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
                                        dpObj.SetVOWarningStatus();
                                    }
                                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                                }
                            }
                        }
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //----------------------------
        protected void AddValidationMessageToDomainDataFiles(DomainDataFileVO ddfVO, ValidationErrorType vType, string msg) {
            try {
                // A null file or an empty message adds nothing.
                if (ddfVO != null && !CheckNullEmptyString.IsNullEmptyString(msg)) {
                    ddfVO.AddValidationError(vType, msg);
                    // The message is copied onto the domain data file, its named attachments and
                    // any schema and code list files present only when DomainDataFile is not null.
                    if (ddfVO.DomainDataFile != null) {
                        ddfVO.DomainDataFile.AddValidationError(vType, msg);
                        //----- Attachment ----
                        foreach (FileInfoVO fVO in ddfVO.Attachments) if (fVO != null && !CheckNullEmptyString.IsNullEmptyString(fVO.FileName)) fVO.AddValidationError(vType, msg);
                        foreach (SchemaFileInfoVO sFileVO in ddfVO.SchemaFileList) {
                            if (sFileVO != null) {
                                if (sFileVO.HasSchemaFileInfo) sFileVO.SchemaFileVO.AddValidationError(vType, msg);
                                if (sFileVO.HasSchemaCodeListFileInfo) sFileVO.SchemaCodeListFileVO.AddValidationError(vType, msg);
                            }
                        }
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }
        //-------------------------------------------
        protected void SearchEdmsReference(DisseminationFolderVO dObj, DisseminationProtocolVO dpObj, ProjectInfoVO prjVO, DomainDataFileVO ddfVO) {
            try {
                if (dObj != null && dpObj != null && prjVO != null && ddfVO != null) {
                    bool wellFound = false;
                    // All matching entries are attached, not only the first. Empty ProjectID,
                    // DomainID, DomainVersion or extension in an entry match any value; filled
                    // ones must equal the domain file's values, compared without regard to case.
                    // An entry with only ProjectID P1 matches every domain file of P1.
                    foreach (WebtEdmsReferenceMapperVO obj in webtAppConfig.WebtEmdsReferenceList) {
                        if (obj != null) {
                            bool goFlag = true;
                            if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.ProjectID) && string.Compare(obj.ProjectID, prjVO.ProjectID, true) != 0) goFlag = false;
                            if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.DomainID) && string.Compare(obj.DomainID, ddfVO.DomainID, true) != 0) goFlag = false;
                            if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.DomainVersion) && string.Compare(obj.DomainVersion, ddfVO.DomainVersion, true) != 0) goFlag = false;
                            // The extension is taken from the domain data file's name, so a null
                            // DomainDataFile throws here and the catch below logs it.
                            if (goFlag && !CheckNullEmptyString.IsNullEmptyString(obj.DomainDataFileExtension) && string.Compare(obj.DomainDataFileExtension, FileTool.ExtractFileExtensionName(ddfVO.DomainDataFile.FileName), true) != 0) goFlag = false;
                            if (goFlag) {
                                // Each match is added through
                                // SerializeCloneObject.BinarySerializeCloneObject before it is
                                // attached to the domain file.
                                ddfVO.AddWebtEdmsReferenceMapperInfo(SerializeCloneObject.BinarySerializeCloneObject(obj) as WebtEdmsReferenceMapperVO);
                                wellFound = true;
                            }
                        }                        
                    }

                    // With no match, the domain file and its related files get a warning and the
                    // folder becomes a warning. This happens after the retry decision in
                    // PerformFolderMonitorProcess, so it does not hold the folder back.
                    if (!wellFound) {
                        AddValidationMessageToDomainDataFiles(ddfVO, ValidationErrorType.ValidationWarning, string.Format("No Edms registration reference for project {0}, domain id {1} and domain version {2} in folder {3}.",prjVO.ProjectID, ddfVO.DomainID, ddfVO.DomainVersion, dObj.DisseminationFolder));
                        dObj.SetVOWarningStatus();
                    }
                }
            } catch (Exception e) {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }
        }

        //-----------------------------------------
        protected virtual WebtFolderSettingVO GetWebtFolderSettingVO(string folderName) {
            WebtFolderSettingVO obj = null;

            try {
                // The first configured folder whose name matches without regard to case is
                // returned; null when the name is empty or the list is missing or empty.
                if (!CheckNullEmptyString.IsNullEmptyString(folderName) && webtAppConfig != null && webtAppConfig.WebtMonitorFolderList != null && webtAppConfig.WebtMonitorFolderList.Count > 0) {
                    foreach (WebtFolderSettingVO folderVO in webtAppConfig.WebtMonitorFolderList) {
                        if (string.Compare(folderName, folderVO.FolderName, true) == 0) {
                            obj = folderVO;
                            break;
                        }
                    }
                }
            } catch (Exception e) {
                // A failed lookup returns null, which makes CheckMonitoringPeriod deactivate the
                // monitor.
                obj = null;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
            }

            return obj;
        }
        //-------------------------------------
        protected override void Dispose(bool disposing) {
            try {
                if (!disposedValue) {
                    // The configuration reference is dropped once, guarded by disposedValue; the scanning
                    // thread reads it, so that thread is stopped first.
                    if (disposing) DisposeFolderMonitorThread();
                    // After this, GetIterationSleepTime returns 0, and the other steps that read
                    // the configuration fail and log instead of running.
                    webtAppConfig = null;

                    //---------------------------------
                    // Release managed resources
                    //---------------------------------
                    if (disposing) { }
                }
            } catch {
            } finally {
                // Any exception in the steps above is swallowed, and base disposal still runs in
                // every case.
                base.Dispose(disposing);
            }
        }
    }
}
