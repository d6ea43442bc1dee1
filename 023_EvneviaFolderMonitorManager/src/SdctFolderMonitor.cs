/*
 * Watches the source folder of one conversion profile, tracks its subfolders in the base class's
 * shared hashtable, and turns each tracked subfolder into validation, conversion, notification,
 * database logging and file copying. Folder events add, rename or flag entries under the table's
 * SyncRoot, taking an entry's own SyncRoot second whenever an entry is changed.
 * PerformFolderMonitorProcess is the per-entry entry point: it validates the folder, waits out
 * failing passes up to a configured count, runs the per-file pipeline, then flags the entry
 * Deleted. Most steps log and swallow exceptions and record problems as validation errors or
 * warnings on the value objects.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;

using Evnevia.FolderMonitorManager.ValueObjects;
using Evnevia.FolderMonitorManager.Helper;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.SdctConfigurationVO;
using Evnevia.ComposerCommon;
using Evnevia.Conversion;
using Evnevia.DbDataService;

using MineNor.IntegrityValidation;

using DisseminateValidationManager;
using DisseminateValidationManager.ValidationProcess;
using DisseminateValidationManager.ValidationProcess.SDCTConversionValidation;
using DisseminateValidationManager.ValueObjects;

using Common.DirectoryHelper;
using Common.FileHelper;
using Common.ObjectHelper;
using Common.StringHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;

using Evnevia.AppSettingConfiguration;

namespace Evnevia.FolderMonitorManager
{
#pragma warning disable 1591
    /// <summary>
    /// SdctFolderMonitor prepares all monitoring base folder and handles all folder related events.
    /// </summary>
    [Serializable]
    public class SdctFolderMonitor : AbstractFolderMonitor
    {
        #region Private constant variable declaration
        /// <summary>
        /// const int LockObjectTimeOutSecond
        /// </summary>
        private const int LockObjectTimeOutSecond = 20;
        /// <summary>
        /// WaitThreadSleepSecond
        /// </summary>
        private const int WaitThreadSleepSecond = 5;
        #endregion

        #region Private instance variable declaration
        /// <summary>
        /// Profile this monitor works for. The object constructor path or the property sets it. The
        /// effective window, MonitorFlag, ID, mapping file and backup folder are read from it
        /// during processing, and Dispose(true) disposes it.
        /// </summary>
        private SdctConversionProfileVO sdctConversionProfileVO;
        /// <summary>
        /// appSdctConfig -> SdctAppConfigSetting
        /// </summary>
        private SdctAppConfigSetting appSdctConfig = SdctAppConfigSetting.GetInstance();
        #endregion

        #region Public method declaration
        /// <summary>
        /// SdctFolderMonitor is constructor with passing the monitoring folder.
        /// </summary>
        /// <param name="monitorFolder">string as the monitoring folder.</param>
        public SdctFolderMonitor(string monitorFolder) : base(monitorFolder)
        {
        }
        /// <summary>
        /// SdctFolderMonitor is constructor with passing the conversion profile as IPC object.
        /// </summary>
        /// <param name="obj">object as the conversion profile as IPC object.</param>
        public SdctFolderMonitor(Object obj) : base(obj)
        {
        }
        /// <summary>
        /// SdctConversionProfileInfo gets or sets the conversion profile of the monitor.
        /// </summary>
        public SdctConversionProfileVO SdctConversionProfileInfo
        {
            get
            {
                return sdctConversionProfileVO;
            }
            // The setter only swaps the reference and does not dispose the instance it replaces.
            // Dispose(true) disposes whatever instance is held at the time it runs.
            set
            {
                sdctConversionProfileVO = value;
            }
        }
        #endregion

        #region Private and protected method declaration
        /// <summary>
        /// ProceedMonitorFolderObjectFromConstructor takes the conversion profile passed to the constructor and
        /// uses its source folder as monitoring folder.
        /// </summary>
        /// <param name="obj">object as the conversion profile.</param>
        protected override void ProceedMonitorFolderObjectFromConstructor(Object obj)
        {
            // Only a conversion profile is accepted here. Any other type, and null as well (since
            // `is` is false for null), goes to the else branch and raises NullReferenceException,
            // so the constructor fails instead of building a monitor with no folder.
            if (obj is SdctConversionProfileVO)
            {
                SdctConversionProfileVO profileVO = obj as SdctConversionProfileVO;
                if (profileVO == null)
                {
                    throw new NullReferenceException("SdctConversionProfileVO is null reference.");
                }

                // The profile's SourceFolder becomes the base class's monitored root. The profile
                // is also kept so that later period checks and conversions can read it.
                monitorFolder = profileVO.SourceFolder;
                sdctConversionProfileVO = profileVO;
            }
            else
            {
                throw new NullReferenceException("SdctConversionProfileVO is null reference.");
            }
        }
        /// <summary>
        /// CheckMonitoringPeriod checks the monitoring period using the properties sdctConversionProfileVO.
        /// </summary>
        protected override void CheckMonitoringPeriod()
        {
            try
            {
                // The settings singleton is fetched again on every check, so the field follows
                // whatever instance GetInstance currently returns rather than the one captured at
                // construction.
                appSdctConfig = SdctAppConfigSetting.GetInstance();
                // With no profile, none of the branches below runs and Deactivate is never called.
                // The monitor keeps its current state.
                if (sdctConversionProfileVO != null)
                {
                    SdctConversionProfileVO confProfile = sdctConversionProfileVO as SdctConversionProfileVO;
                    if (confProfile != null)
                    {
                        if (confProfile.MonitorFlag)
                        {
                            DateTime dtDateTimeNow = DateTime.Now;
                            // Both moments are formatted as fixed-width 14-digit yyyyMMddHHmmss
                            // strings, so a string compare orders them chronologically to the
                            // second. Monitoring stops when now is before EffectiveFrom or after
                            // EffectiveTo, and both bounds are inclusive. A start one second later
                            // than now compares greater than zero and deactivates; a start equal
                            // to now compares 0 and keeps the monitor running.
                            if (String.Compare(confProfile.EffectiveFrom.ToString("yyyyMMddHHmmss"), dtDateTimeNow.ToString("yyyyMMddHHmmss"), true) > 0 || 
                                String.Compare(dtDateTimeNow.ToString("yyyyMMddHHmmss"), confProfile.EffectiveTo.ToString("yyyyMMddHHmmss"), true) > 0)
                            {
                                Deactivate();
                            }
                        }
                        else
                        {
                            // A cleared MonitorFlag deactivates regardless of the effective
                            // window.
                            Deactivate();
                        }
                    }
                    else
                    {
                        Deactivate();
                    }
                }
            }
            catch (Exception exp)
            {
                // A failure while checking is only logged, so the monitor's activation state is
                // left as it was.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// GetIterationSleepTime gets the iteration sleep time from SdctAppConfig.
        /// </summary>
        /// <returns>int</returns>
        protected override int GetIterationSleepTime()
        {
            if (appSdctConfig != null)
            {
                if (appSdctConfig.SdctConfigInstance != null)
                {
                    // The configured IterationThreadWaitMinute is returned unchanged.
                    // ConstructRenameFolderInfo passes it to TimeSpan.FromSeconds.
                    return appSdctConfig.SdctConfigInstance.IterationThreadWaitMinute; 
                }

            }

            // Missing settings or a missing settings instance give 0.
            return 0;
        }
        /// <summary>
        /// ConstructFolderInfo is common abstract method for the classes derived from AbstractFolderMonitor for constructing 
        /// FolderMonitorVO object and add to hashtable subFolderScanningHt even current directory is being changed.
        /// </summary>
        /// <param name="folderName">The string parameter represents the file path.</param>
        /// <param name="fState">The FolderState parameter represents the file state.</param>
        protected override void ConstructFolderInfo(string folderName, FolderState fState)
        {
            try
            {
                // Null or empty folder names from events are ignored.
                if (!folderName.IsNullEmptyString())
                {
                    // Only folders that still exist are registered, so an event for a folder that
                    // has already disappeared is dropped.
                    if (Directory.Exists(folderName))
                    {
                        // The table's SyncRoot is the same lock used by the rename and delete
                        // handlers, so additions never interleave with those updates.
                        using (TimedLock.Lock(subFolderScanningHt.SyncRoot))
                        {
                            // A repeated event for a path that is already tracked keeps the
                            // existing entry and its state, and the new state passed in is
                            // ignored.
                            if (!subFolderScanningHt.Contains(folderName))
                            {
                                // The new entry starts with the state from the event and is keyed
                                // by the full folder path.
                                ConversionProfileFolderMonitorVO mvoObj = new ConversionProfileFolderMonitorVO(folderName);
                                mvoObj.FolderState = fState;                            
                                subFolderScanningHt.Add(folderName, mvoObj);
                                Log4NetHelper.WriteInfoLog(iLog, String.Format("Directory {0} is {1}..... ", folderName, fState.ToString()));
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// ConstructRenameFolderInfo is common abstract method for the classes derived from AbstractFolderMonitor for constructing 
        /// FolderMonitorVO object and remove the old folder in hashtable subFolderScanningHt and add the new folder into hashtable if 
        /// a directory is renamed.
        /// </summary>
        /// <param name="oldFolderName">The string parameter represents the current file path.</param>
        /// <param name="renameFolder">The string parameter represents the changed file path.</param>
        /// <param name="fState">The FolderState parameter represents the file state.</param>
        protected override void ConstructRenameFolderInfo(string oldFolderName, string renameFolder, FolderState fState)
        {
            try
            {
                // Both names must be non-empty. The case-insensitive compare then skips renames
                // that change only letter case, so such an entry keeps its old key.
                if (!oldFolderName.IsNullEmptyString() && !renameFolder.IsNullEmptyString())
                {
                    if (String.Compare(oldFolderName, renameFolder, true) != 0)
                    {
                        // The target path must exist on disk before the table is touched.
                        if (Directory.Exists(renameFolder))
                        {
                            // Only renames of folders that are already tracked are handled;
                            // renaming an untracked folder adds nothing here.
                            if (subFolderScanningHt.Contains(oldFolderName))
                            {
                                bool processStatus = true;
                                while (processStatus)
                                {
                                    // The table lock is taken first and the entry lock second.
                                    // SetFolderToDeleted uses the same order, and keeping it
                                    // avoids the two handlers deadlocking on each other.
                                    using (TimedLock.Lock(subFolderScanningHt.SyncRoot))
                                    {
                                        ConversionProfileFolderMonitorVO oldSdctConversionFolderMonitorVO = subFolderScanningHt[oldFolderName] as ConversionProfileFolderMonitorVO;
                                        using (TimedLock.Lock(oldSdctConversionFolderMonitorVO.SyncRoot))
                                        {
                                            // A fresh entry replaces the old one. Apart from the
                                            // new name and state, only DisseminationFolder is
                                            // carried over, so no other value of the old entry is
                                            // copied.
                                            ConversionProfileFolderMonitorVO newSdctConversionFolderMonitorVO = new ConversionProfileFolderMonitorVO();
                                            newSdctConversionFolderMonitorVO.FolderMonitorName = renameFolder;
                                            newSdctConversionFolderMonitorVO.FolderState = fState;
                                            if (oldSdctConversionFolderMonitorVO.DisseminationFolder != null)
                                            {
                                                newSdctConversionFolderMonitorVO.DisseminationFolder = oldSdctConversionFolderMonitorVO.DisseminationFolder;
                                            }

                                            // Add runs before Remove. If a key equal to
                                            // renameFolder already exists, Hashtable.Add throws,
                                            // the outer catch logs the exception, and the old
                                            // entry stays in place.
                                            subFolderScanningHt.Add(newSdctConversionFolderMonitorVO.FolderMonitorName, newSdctConversionFolderMonitorVO);
                                            // The old entry is removed by the name stored on it
                                            // rather than by the oldFolderName argument.
                                            subFolderScanningHt.Remove(oldSdctConversionFolderMonitorVO.FolderMonitorName);
                                            // Clearing the flag ends the loop after this single
                                            // successful pass.
                                            processStatus = false;
                                            Log4NetHelper.WriteInfoLog(iLog,
                                                String.Format("Rename monitor folder from {0} into {1} is prepared.", oldFolderName, renameFolder));

                                        }
                                    }

                                    if (processStatus)
                                    {
                                        Thread.Sleep(TimeSpan.FromSeconds(GetIterationSleepTime()));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// SetFolderToDeleted method is common abstract for the classes derived from AbstractFolderMonitor for setting the subfolder state 
        /// in the subFolderScanningHt.
        /// </summary>
        /// <param name="folder">The string parameter represents the deleted file path.</param>
        protected override void SetFolderToDeleted(string folder)
        {
            try
            {
                // A missing or empty table means there is nothing to flag.
                if (subFolderScanningHt != null && subFolderScanningHt.Count > 0)
                {
                    if (!folder.IsNullEmptyString())
                    {
                        // Paths that are not tracked are ignored.
                        if (subFolderScanningHt.Contains(folder))
                        {
                            using (TimedLock.Lock(subFolderScanningHt.SyncRoot))
                            {
                                ConversionProfileFolderMonitorVO mvoObj =  subFolderScanningHt[folder] as ConversionProfileFolderMonitorVO;
                                if (mvoObj != null)
                                {
                                    using (TimedLock.Lock(mvoObj.SyncRoot))
                                    {
                                        // The entry is only flagged, not removed from the table.
                                        // PerformFolderMonitorProcess skips entries in this state.
                                        mvoObj.FolderState = FolderState.Deleted;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// GetConversionProfileSchemaLocation returns the schema location defined in conversion profile for creating application information 
        /// logger. If the schema location is a valid URL, use the first level of the name as default schema location for integrity verification.
        /// Otherwise, use the application defined default schema folder EvneviaSchemaFolder as default schema location for 
        /// integrity verification.
        /// </summary>
        /// <returns>string</returns>
        protected virtual string GetConversionProfileSchemaLocation()
        {
            // The configured EvneviaSchemaFolder is the default. This read sits outside the try,
            // so missing settings raise an exception to the caller instead of using the fallback
            // below.
            string result = appSdctConfig.SdctConfigInstance.EvneviaSchemaFolder;
            try
            {
                // The profile's SchemaLocation is used only when it passes the URL check; in that
                // case the value returned by GetFirstLevelFolderName replaces the default.
                if (RegExpTool.IsValidURL(SdctConversionProfileInfo.SchemaLocation))
                {
                    result = FileTool.GetFirstLevelFolderName(SdctConversionProfileInfo.SchemaLocation);
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                // Any failure, including a missing profile, falls back to the configured default
                // folder.
                result = appSdctConfig.SdctConfigInstance.EvneviaSchemaFolder;
            }

            return result;
        }
        /// <summary>
        /// PerformFolderMonitorProcess preforms folder monitoring activity. Based on the
        /// SdctConversionProfile setting, the routine calls its related method to 
        /// perform the special action.
        /// </summary>
        /// <param name="fObj">FolderMonitorVO</param>
        protected override void PerformFolderMonitorProcess(FolderMonitorVO fObj)
        {
            try
            {
                // Entries of any other FolderMonitorVO type are ignored by this monitor.
                if (fObj is ConversionProfileFolderMonitorVO)
                {
                    ConversionProfileFolderMonitorVO cfObj = fObj as ConversionProfileFolderMonitorVO;
                    if (cfObj != null)
                    {
                        // Deleted entries are skipped. This covers both folders removed from disk
                        // and folders already finished by this method.
                        if (cfObj.FolderState != FolderState.Deleted)
                        {
                            // A new validator runs on every pass, and its result replaces the
                            // SdctConversionFolderVO from the previous pass, so each decision
                            // below is based on the latest scan only.
                            SdctConversionValidator convValidator = new SdctConversionValidator(SdctConversionProfileInfo, cfObj.FolderMonitorName, GetConversionProfileSchemaLocation());
                            convValidator.StartValidation();
                            cfObj.SdctConversionFolderVO = convValidator.SdctConversionFolderVO;

                            if (cfObj.SdctConversionFolderVO.HasErrorOrWarning())
                            {
                                // A pass that leaves any error or warning adds one to the entry's
                                // IterationCount. Clean passes never increment it.
                                cfObj.IterationCount = cfObj.IterationCount + 1;
                            }

                            // Finalizing happens on a clean pass, or once the count exceeds
                            // IterationCounter. With IterationCounter 3, failing passes raise the
                            // count to 1, 2 and 3 and the folder waits each time; the fourth
                            // failing pass gives 4 > 3 and is finalized with its problems. A clean
                            // pass is finalized at once, whatever the count.
                            if (cfObj.IterationCount > appSdctConfig.SdctConfigInstance.IterationCounter || 
                                !cfObj.SdctConversionFolderVO.HasErrorOrWarning())
                            {
                                // The receive time is taken from the entry's creation time before
                                // the steps below, which then read this value.
                                cfObj.SdctConversionFolderVO.ReceiveDateTime = cfObj.CreationDateTime;

                                // Conversion runs when the folder has no errors. A folder carrying
                                // only warnings, which reaches this point after its count is
                                // exceeded, is still converted.
                                if (!cfObj.SdctConversionFolderVO.HasError())
                                {
                                    PerformDataConversion(ref cfObj);
                                }

                                // Recipients are gathered before email is prepared so that the
                                // notification has addresses. Email runs before the database
                                // logging so that a warning added for a failed send is included in
                                // what is logged.
                                PrepareNotifyRecipientInfo(cfObj);
                                PrepareEmailNotification(cfObj);
                                UpdateSdctLoggerInfo(cfObj);

                                // The error state is checked again after conversion and
                                // notification, and an erroneous folder's files are copied to the
                                // process error folder.
                                if (cfObj.SdctConversionFolderVO.HasError())
                                {
                                    PerformCopyingErrorConversionFolderFilesToErrorFolder(cfObj);
                                }

                                // The entry is flagged Deleted even if some step inside failed,
                                // because those steps swallow their own exceptions. Later passes
                                // therefore never process this folder again.
                                cfObj.FolderState = FolderState.Deleted;

                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // If validation itself throws, the entry's state and IterationCount are left
                // unchanged, so the folder is tried again on a later pass.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Dispose is protected method for clean resource and suppress finalization.
        /// </summary>
        /// <param name="disposing">The bool parameter represents whether object is disposed.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!disposedValue)
                {
                    // The settings reference is released on both the dispose path and the
                    // finalizer path. The profile, however, is disposed only when disposing is
                    // true. The scanning thread reads both, so that thread is stopped first.
                    if (disposing)
                        DisposeFolderMonitorThread();
                    appSdctConfig = null;

                    if (disposing)
                    {
                        if (sdctConversionProfileVO != null)
                        {
                            sdctConversionProfileVO.Dispose();
                            sdctConversionProfileVO = null;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The base dispose always runs, even when stopping the thread or disposing the
                // profile throws. The empty catch above discards such exceptions.
                base.Dispose(disposing);
            }
        }
        /// <summary>
        /// UpdateSdctLoggerInfo is private method for updating the conversion information into logger.
        /// </summary>
        /// <param name="cfObj">ConversionProfileFolderMonitorVO</param>
        private void UpdateSdctLoggerInfo(ConversionProfileFolderMonitorVO cfObj)
        {
            try
            {
                if (cfObj != null)
                {
                    if (cfObj.SdctConversionFolderVO != null)
                    {
                        Log4NetHelper.WriteInfoLog(iLog, "Update SDCT conversion process to logger......");
                        // A new data service is created for each finalized folder and disposed
                        // right after its insert.
                        Evnevia.DbDataService.SdctDbDataService.SdctDataService sdctDS = new Evnevia.DbDataService.SdctDbDataService.SdctDataService();
                        sdctDS.InsertConversionFolderInfoToLogger(cfObj.SdctConversionFolderVO);
                        sdctDS.Dispose();
                        sdctDS = null;
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// PrepareEmailNotification is private method for preparing the email notification to related person defined in the conversion folder.
        /// </summary>
        /// <param name="cfObj">ConversionProfileFolderMonitorVO</param>
        private void PrepareEmailNotification(ConversionProfileFolderMonitorVO cfObj)
        {
            // Declared outside the try so that the finally block can dispose it when an exception
            // occurs.
            SdctEmailNotifyUtils sdctENT = null;
            try
            {
                // The configuration flag controls all sending. When it is off, no message is built
                // and no warning can be added.
                if (appSdctConfig.SdctConfigInstance.SdctSendNotifyEmailFlag)
                {
                    if (cfObj != null)
                    {
                        if (cfObj.SdctConversionFolderVO != null)
                        {
                            Log4NetHelper.WriteInfoLog(iLog, "Prepare email notification message......");
                            sdctENT = new SdctEmailNotifyUtils(cfObj.SdctConversionFolderVO);
                            // A failed send is recorded as a warning on the folder result rather
                            // than thrown. Because the database logging step runs later, that
                            // warning is logged too.
                            if (!sdctENT.ProceedEmailNotification())
                            {
                                cfObj.SdctConversionFolderVO.AddValidationError(ValidationErrorType.ValidationWarning, 
                                    "Error in sending email notification message.");
                            }

                            // Disposing and clearing the reference on the normal path stops the
                            // finally block from disposing the object a second time.
                            if (sdctENT != null)
                            {
                                sdctENT.Dispose();
                                sdctENT = null;
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                try
                {
                    if (sdctENT != null)
                    {
                        sdctENT.Dispose();
                        sdctENT = null;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// CopyAttachmentToDestinationFolder copies the attachment files of the conversion source to the destination folder.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void CopyAttachmentToDestinationFolder(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    if (sfObj.AttachmentFileList != null)
                    {
                        if (sfObj.AttachmentFileList.Count > 0)
                        {
                            foreach (string conversionSourceFile in sfObj.AttachmentFileList)
                            {
                                if (!conversionSourceFile.IsNullEmptyString())
                                {
                                    // Only the file-name part of each list entry is kept and
                                    // joined to the source folder, so any directory part in the
                                    // entry is ignored.
                                    string sourceFile = FileTool.FilePath(sfObj.ConversionSourceFolder, FileTool.ExtractFileNameFromPathFile(conversionSourceFile));
                                    if (File.Exists(sourceFile))
                                    {
                                        string destFile = FileTool.FilePath(sfObj.DestinationFolder, FileTool.ExtractFileNameFromPathFile(conversionSourceFile));
                                        Log4NetHelper.WriteInfoLog(iLog, String.Format("Copy file from {0} to {1}......", sourceFile, destFile));
                                        // Existing destination files are overwritten.
                                        File.Copy(sourceFile, destFile, true);
                                    }
                                    else
                                    {
                                        // A missing attachment becomes a warning rather than an
                                        // error and the loop goes on, so the file is still
                                        // considered converted.
                                        sfObj.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("File {0} does not exist.", sourceFile));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                // An exception, for example a failed copy, ends the loop early: later attachments
                // are not copied, and the failure is recorded as a warning.
                sfObj.AddValidationError(ValidationErrorType.ValidationWarning, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
            }
        }
        /// <summary>
        /// IntegrityCheckAndXmlDataValidation checks the integrity of the Xml data file according the appropriate schema documents.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void IntegrityCheckAndXmlDataValidation(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    // Validation runs only when the converted file exists.
                    if (File.Exists(sfObj.DestinationFileName))
                    {
                        bool processStatus = false;
                        // A shared lock object serializes validation across every caller that uses
                        // SyncLockObject. ProceedDataConversion calls this method while holding
                        // the conversion lock, so the lock order is conversion lock first, then
                        // this one.
                        SyncLockObject sfLockObj = SyncLockObject.GetInstance();
                        while (!processStatus)
                        {
                            try
                            {
                                // Each attempt waits up to LockObjectTimeOutSecond (20 seconds).
                                // On a timeout the catch below sleeps WaitThreadSleepSecond (5
                                // seconds) and tries again, so each failed attempt costs up to 25
                                // seconds and retries have no limit.
                                using (TimedLock.Lock(sfLockObj.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
                                {
                                    // The flag is set as soon as the lock is held, so the loop
                                    // ends after this pass whatever the validation finds.
                                    processStatus = true;
                                    // The schema folder is resolved for this file from the
                                    // configured namespace-to-local-folder list.
                                    string schemaFolder = SdctHelperUtils.GetXmlDataSchemaLocation(sfObj.DestinationFileName, 
                                        appSdctConfig.SdctSchemaNamespaceToLocalFolderList);

                                    // if data is not valid, the Xml data file is deleted.
                                    bool deleteDataFilesFlag = false;

                                    if (!schemaFolder.IsNullEmptyString())
                                    {
                                        IntegrityValidator integrityVal = new IntegrityValidator();
                                        integrityVal.WorkFolder = schemaFolder;
                                        integrityVal.ValidateXmlDocument(sfObj.DestinationFileName);

                                        ValidationErrorType validationErrorType = ValidationErrorType.Nil;
                                        // There are three outcomes. A validator error or an
                                        // integrity failure records errors and deletes the output.
                                        // An XML-only failure records warnings and keeps the file.
                                        // A fully valid file records nothing.
                                        if (integrityVal.HasError || !integrityVal.IsIntegrityValid)
                                        {
                                            deleteDataFilesFlag = true;
                                            validationErrorType = ValidationErrorType.ValidationError;
                                        }
                                        else if (!integrityVal.IsXmlValid)
                                        {
                                            validationErrorType = ValidationErrorType.ValidationWarning;
                                        }

                                        if (validationErrorType != ValidationErrorType.Nil)
                                        {
                                            // Every validation item is copied with the single
                                            // severity chosen above.
                                            foreach (ValidationItem vItem in integrityVal.ValidationItems)
                                            {
                                                sfObj.AddValidationError(validationErrorType, vItem.Message);
                                            }
                                        }

                                        if (deleteDataFilesFlag)
                                        {
                                            try
                                            {
                                                // A failed delete is ignored, and the errors already
                                                // recorded still mark the file as failed.
                                                File.Delete(sfObj.DestinationFileName);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without a matching schema folder the file is kept and
                                        // only a warning is recorded, so it is not treated as
                                        // failed.
                                        sfObj.AddValidationError(ValidationErrorType.ValidationWarning, 
                                            String.Format("Xml data file {0} cannot find the appropriate schema folder location.", sfObj.DestinationFileName));
                                    }
                                }
                            }
                            catch (LockTimeoutException)
                            {
                                processStatus = false;
                                Thread.Sleep(TimeSpan.FromSeconds(WaitThreadSleepSecond));
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                if (sfObj != null)
                {
                    // Unexpected failures are recorded as fatal errors so that the file counts as
                    // having errors.
                    sfObj.AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
                }
            }
        }
        /// <summary>
        /// ProceedDataConversion calls Evnevia.Conversion ConversionTool to convert the Xml data file into Word content data.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void ProceedDataConversion(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    // Without a profile there is no mapping file. The method then does nothing and
                    // records no error.
                    if (sdctConversionProfileVO != null)
                    {
                        bool processStatus = false;
                        // A separate lock serializes conversions across every caller that uses
                        // ConversionSyncLockObject. Timeouts are retried with the same 20-second
                        // wait and 5-second sleep as validation.
                        ConversionSyncLockObject convSyncLockObj = ConversionSyncLockObject.GetInstance();
                        while (!processStatus)
                        {
                            try
                            {
                                using (TimedLock.Lock(convSyncLockObj.LockObject, TimeSpan.FromSeconds(LockObjectTimeOutSecond)))
                                {
                                    processStatus = true;
                                    ConversionTool convTool;
                                    // Each conversion takes the source file, the profile's mapping
                                    // file and the precomputed destination file name.
                                    convTool = new ConversionTool(sfObj.ConversionSourceFile, sdctConversionProfileVO.ConversionMappingFile, 
                                        sfObj.DestinationFileName);
                                    // Every configured namespace-to-folder pair is passed to the
                                    // tool. When the list is missing or empty, the else branch
                                    // supplies a single pair that maps the application's
                                    // EvneviaTargetNamespace to the configured
                                    // EvneviaSchemaFolder.
                                    if (appSdctConfig != null && appSdctConfig.SdctSchemaNamespaceToLocalFolderList != null &&
                                        appSdctConfig.SdctSchemaNamespaceToLocalFolderList.Count > 0)
                                    {
                                        foreach (SdctNamespaceToLocalFolder nsToLocal in appSdctConfig.SdctSchemaNamespaceToLocalFolderList)
                                        {
                                            NamespaceToLocalDirectory nsToDirObj = new NamespaceToLocalDirectory(nsToLocal.XsdNamepsace, nsToLocal.LocalFolder);
                                            convTool.NamespaceToLocalDirectoryList.Add(nsToDirObj);
                                        }
                                    }
                                    else
                                    {

                                        AppConfigSetting appConf = AppConfigSetting.GetInstance();

                                        NamespaceToLocalDirectory nsToLocal = new NamespaceToLocalDirectory();
                                        nsToLocal.Namespace = appConf.EvneviaTargetNamespace;
                                        nsToLocal.LocalDirectory = appSdctConfig.SdctConfigInstance.EvneviaSchemaFolder;
                                        convTool.NamespaceToLocalDirectoryList.Add(nsToLocal);
                                    }

                                    try
                                    {
                                        Log4NetHelper.WriteInfoLog(iLog, String.Format("Data conversion for file {0} is starting......", 
                                            sfObj.ConversionSourceFile));

                                        if (convTool.Convert(true))
                                        {
                                            // Only outputs whose extension compares equal to xml,
                                            // ignoring case, are integrity-checked. Other outputs
                                            // are accepted without validation.
                                            if (String.Compare(FileTool.ExtractFileExtensionName(sfObj.DestinationFileName), "xml", true) == 0)
                                            {
                                                IntegrityCheckAndXmlDataValidation(sfObj);
                                            }
                                        }
                                        else
                                        {
                                            // On a failed conversion each tool error becomes a
                                            // validation error. If the tool fails but reports no
                                            // errors, nothing is recorded and the file does not
                                            // count as failed.
                                            if (convTool.ErrorList != null)
                                            {
                                                if (convTool.ErrorList.Count > 0)
                                                {
                                                    foreach (string error in convTool.ErrorList)
                                                    {
                                                        sfObj.AddValidationError(ValidationErrorType.ValidationError, error);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception exp)
                                    {
                                        Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                                        // Exceptions from the tool itself are recorded as ordinary
                                        // errors with the bare message. Only exceptions outside
                                        // this block become fatal errors.
                                        sfObj.AddValidationError(ValidationErrorType.ValidationError, exp.Message);
                                    }
                                    finally
                                    {
                                        if (convTool != null)
                                        {
                                            convTool = null;
                                        }
                                    }
                                }
                            }
                            catch (LockTimeoutException)
                            {
                                processStatus = false;
                                Thread.Sleep(TimeSpan.FromSeconds(WaitThreadSleepSecond));
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                if (sfObj != null)
                {
                    sfObj.AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
                }
            }
        }
        /// <summary>
        /// PrepareNotifyRecipientInfo prepares the recipient information for sending email notification.
        /// </summary>
        /// <param name="cfObj">ConversionProfileFolderMonitorVO</param>
        private void PrepareNotifyRecipientInfo(ConversionProfileFolderMonitorVO cfObj)
        {
            try
            {
                if (cfObj != null)
                {
                    Log4NetHelper.WriteInfoLog(iLog, "Prepare email notification recipient list......");
                    // The folder result is used here without a null check; a missing result throws
                    // and is only logged. Clean folders gather recipients for each source file,
                    // while erroneous folders get only the profile-defined officers, added at
                    // folder level.
                    if (!cfObj.SdctConversionFolderVO.HasError())
                    {
                        SdctConversionFolderVO sfVO = cfObj.SdctConversionFolderVO;

                        if (sfVO.ConversionSourceFileList != null)
                        {
                            if (sfVO.ConversionSourceFileList.Count > 0)
                            {
                                foreach (SdctConversionSourceFileVO sFileObj in sfVO.ConversionSourceFileList)
                                {
                                    GetRelatedRecipientInfo(cfObj, sFileObj);
                                }
                            }
                        }
                    }
                    else
                    {
                        AddConversionProfileDefinedReceipientsForErrorConversionFolder(cfObj);
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// PrepareAttachmentFileInfoFromDissemination prepares the support files (schema document, schema code list or airport code list,
        /// and attachment files for Conversion transformation from dissemination protocol.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void PrepareAttachmentFileInfoFromDissemination(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    if (sfObj.DisseminateProjectInfo != null)
                    {
                        // The matched project is asked for the entry that describes this source
                        // file. Its attachments, schema files and code list files are then added
                        // to the file's attachment list, in that order.
                        DomainDataFileVO convVOObj = sfObj.DisseminateProjectInfo.GetDomainDataFileInfo(sfObj.ConversionSourceFile, true);
                        if (convVOObj != null)
                        {
                            if (convVOObj.Attachments != null)
                            {
                                if (convVOObj.Attachments.Count > 0)
                                {
                                    foreach (FileInfoVO fInfoVO in convVOObj.Attachments)
                                    {
                                        sfObj.AddAttachmentFile(fInfoVO.FileName);
                                    }
                                }
                            }

                            if (convVOObj.SchemaFileList != null)
                            {
                                if (convVOObj.SchemaFileList.Count > 0)
                                {
                                    foreach (SchemaFileInfoVO schInfoVO in convVOObj.SchemaFileList)
                                    {
                                        if (schInfoVO.SchemaFileVO != null)
                                        {
                                            sfObj.AddAttachmentFile(schInfoVO.SchemaFileVO.FileName);
                                        }

                                        if (schInfoVO.SchemaCodeListFileVO != null)
                                        {
                                            sfObj.AddAttachmentFile(schInfoVO.SchemaCodeListFileVO.FileName);
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                if (sfObj != null)
                {
                    // Failures are recorded as fatal errors, which later stops this file from
                    // being converted.
                    sfObj.AddValidationError(ValidationErrorType.ValidationFatalError, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
                }
            }
        }
        /// <summary>
        /// PerformDataConversion performs the data conversion process from Xml data (word conversion schema) to HTML and Xml data (word) file.
        /// </summary>
        /// <param name="cfObj">ref ConversionProfileFolderMonitorVO</param>
        private void PerformDataConversion(ref ConversionProfileFolderMonitorVO cfObj)
        {
            try
            {
                if (cfObj != null)
                {
                    if (cfObj.SdctConversionFolderVO != null)
                    {
                        SdctConversionFolderVO sfVO = cfObj.SdctConversionFolderVO;
                        // Destination names are built for the whole folder before the loop. The
                        // loop then relies on each file's DestinationFolder and
                        // DestinationFileName.
                        sfVO.ConstructConversionDestinationFileName();
                        if (sfVO.ConversionSourceFileList != null)
                        {
                            if (sfVO.ConversionSourceFileList.Count > 0)
                            {
                                for (int i = 0; i < sfVO.ConversionSourceFileList.Count; i++)
                                {
                                    SdctConversionSourceFileVO sObj = sfVO.ConversionSourceFileList[i] as SdctConversionSourceFileVO;

                                    // A project from the dissemination protocol is matched for
                                    // each file before its attachments are gathered.
                                    GetRelatedProjectInfoFromDisseminationProtocol(sfVO, ref sObj);
                                    if (sObj.DisseminateProjectInfo != null)
                                    {
                                        PrepareAttachmentFileInfoFromDissemination(sObj);

                                        // When the dissemination file itself is named, it is also
                                        // attached to every file that has a matched project.
                                        if (sfVO.DisseminationInfo != null)
                                        {
                                            if (!sfVO.DisseminationInfo.DisseminateFileName.IsNullEmptyString())
                                            {
                                                sObj.AddAttachmentFile(sfVO.DisseminationInfo.DisseminateFileName);
                                            }
                                        }
                                    }

                                    // Files that already have errors, for example from gathering
                                    // attachments, skip conversion but are still copied by the
                                    // backup step below.
                                    if (!sObj.HasError())
                                    {
                                        // The destination folder is created before conversion so
                                        // that the tool can write its output there.
                                        DirectoryTool.CreateDirectory(sObj.DestinationFolder);
                                        
                                        Log4NetHelper.WriteInfoLog(iLog, String.Format("Perform data conversion for file {0}......", sObj.ConversionSourceFile));
                                        ProceedDataConversion(sObj);
                                        // Attachments go to the destination only after a
                                        // conversion that left no errors; warnings do not block
                                        // the copy.
                                        if (!sObj.HasError())
                                        {
                                            CopyAttachmentToDestinationFolder(sObj);
                                        }
                                    }

                                    // Backup runs for every file. The target, backup folder or
                                    // error folder, is chosen from HasError after conversion and
                                    // validation.
                                    CopySourceConversionFileToBackupFolder(sObj);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // An exception here ends the loop, so the remaining files are neither converted
                // nor backed up.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// AddConversionProfileDefinedReceipientsForErrorConversionFolder adds recipient information defined in Conversion 
        /// Profile in case conversion folder has error.
        /// </summary>
        /// <param name="cfObj">ConversionProfileFolderMonitorVO</param>
        private void AddConversionProfileDefinedReceipientsForErrorConversionFolder(ConversionProfileFolderMonitorVO cfObj)
        {
            try
            {
                if (cfObj != null)
                {
                    if (cfObj.SdctConversionFolderVO != null)
                    {
                        if (sdctConversionProfileVO != null)
                        {
                            if (appSdctConfig.SdctPredefinedSubjectOfficerList != null)
                            {
                                int profileID = sdctConversionProfileVO.ID;

                                if (appSdctConfig.SdctPredefinedSubjectOfficerList.Count > 0)
                                {
                                    foreach (SdctPredefinedSubjectOfficerEmailVO predefOfficerEmailObj in appSdctConfig.SdctPredefinedSubjectOfficerList)
                                    {
                                        // An officer matches when its ConversionProfileID equals
                                        // this profile's ID, or when it is negative, which applies
                                        // the officer to every profile. For profile ID 7, entries
                                        // with 7 and -1 are added and an entry with 3 is skipped.
                                        if (predefOfficerEmailObj.ConversionProfileID == profileID || 
                                            predefOfficerEmailObj.ConversionProfileID < 0)
			                            {
                                            RecipientInfoVO recipientInfo = new RecipientInfoVO();
                                            recipientInfo.PersonEmail = predefOfficerEmailObj.EmailAddress;
                                            recipientInfo.IncludeToSendEmailNotify = true;
                                            // For an erroneous folder the officers are added to
                                            // the folder result, not to individual files.
                                            cfObj.SdctConversionFolderVO.AddNotifyRecipientEmail(recipientInfo);
			                            }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// AddConversionProfileDefinedReceipients adds recipient information defined in Conversion Profile.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void AddConversionProfileDefinedReceipients(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    if (sdctConversionProfileVO != null)
                    {
                        if (appSdctConfig.SdctPredefinedSubjectOfficerList != null)
                        {
                            int profileID = sdctConversionProfileVO.ID;

                            if (appSdctConfig.SdctPredefinedSubjectOfficerList.Count > 0)
                            {
                                foreach (SdctPredefinedSubjectOfficerEmailVO predefOfficerEmailObj in appSdctConfig.SdctPredefinedSubjectOfficerList)
                                {
                                    // Same matching rule as the folder-level variant above: an
                                    // equal profile ID or a negative one.
                                    if (predefOfficerEmailObj.ConversionProfileID == profileID ||
                                        predefOfficerEmailObj.ConversionProfileID < 0)
                                    {
                                        RecipientInfoVO recipientInfo = new RecipientInfoVO();
                                        recipientInfo.PersonEmail = predefOfficerEmailObj.EmailAddress;
                                        recipientInfo.IncludeToSendEmailNotify = true;

                                        // This runs once for each source file, so one officer can
                                        // be added to several file results in the same folder.
                                        sfObj.AddNotifyRecipientEmail(recipientInfo);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
       /// <summary>
       /// GetRelatedProjectInfoFromDisseminationProtocol retrieves the matched project information from disseminate protocol.
       /// </summary>
       /// <param name="sfVO">Conversion folder information.</param>
       /// <param name="sfObj">ref SdctConversionSourceFileVO</param>
        private void GetRelatedProjectInfoFromDisseminationProtocol(SdctConversionFolderVO sfVO, ref SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfVO != null)
                {
                    if (sfObj != null)
                    {
                        // The project is reset only when the folder has dissemination info.
                        // Otherwise any DisseminateProjectInfo already set on the file is left as
                        // it was.
                        if (sfVO.DisseminationInfo != null)
                        {
                            Log4NetHelper.WriteInfoLog(iLog, String.Format("Check and get the related dissemination protocol for file {0}", 
                                    FileTool.ExtractFileNameFromPathFile(sfObj.ConversionSourceFile)));

                            DisseminationProtocolVO disseminationProtocolVO = sfVO.DisseminationInfo;
                            sfObj.DisseminateProjectInfo = null;
                            if (disseminationProtocolVO != null)
                            {
                                if (disseminationProtocolVO.ProjectList != null)
                                {
                                    if (disseminationProtocolVO.ProjectList.Count > 0)
                                    {
                                        // The first project that knows this source file wins, and
                                        // later projects are not examined.
                                        foreach (ProjectInfoVO prjInfoVO in disseminationProtocolVO.ProjectList)
                                        {
                                            DomainDataFileVO convVOObj = prjInfoVO.GetDomainDataFileInfo(sfObj.ConversionSourceFile, true);
                                            if (convVOObj != null)
                                            {
                                                sfObj.DisseminateProjectInfo = prjInfoVO;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// DetermineNotifyReceipientFromDisseminationProtocol retrieves the recipient information if the recipient email list is match 
        /// with the sender email address found in xml data.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void DetermineNotifyReceipientFromDisseminationProtocol(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    if (sfObj.DisseminateProjectInfo != null)
                    {
                        if (sfObj.DisseminateProjectInfo.RecipientList != null)
                        {
                            if (sfObj.DisseminateProjectInfo.RecipientList.Count > 0)
                            {
                                ProjectInfoVO prjInfoVO = sfObj.DisseminateProjectInfo;
                                // Each project recipient is compared with the organization email
                                // list and added only if some entry matches.
                                foreach (RecipientInfoVO recipientInfo in prjInfoVO.RecipientList)
                                {
                                    bool matchNotifyEmailFlag = false;
                                    if (appSdctConfig.SdctOrganizationEmailList != null)
                                    {
                                        if (appSdctConfig.SdctOrganizationEmailList.Count > 0)
                                        {
                                            foreach (SdctOrganizationEmailVO orgEmailVO in appSdctConfig.SdctOrganizationEmailList)
                                            {
                                                if (!orgEmailVO.EmailAddress.IsNullEmptyString())
                                                {
                                                    // An exact match ignores surrounding spaces and
                                                    // letter case.
                                                    if (String.Compare(recipientInfo.PersonEmail.Trim(), orgEmailVO.EmailAddress.Trim(), true) == 0)
                                                    {
                                                        matchNotifyEmailFlag = true;
                                                    }
                                                    else
                                                    {
                                                        // Without an exact match, both addresses are split
                                                        // into an ID part and a domain part. The recipient
                                                        // matches when the domains are equal, ignoring case,
                                                        // and the organization entry's ID part is *. That
                                                        // makes such an entry a wildcard for its whole
                                                        // domain.
                                                        string senderID1 = string.Empty;
                                                        string domain1 = string.Empty;
                                                        string senderID2 = string.Empty;
                                                        string domain2 = string.Empty;
                                                        EmailHelperUtils.GetEmailIDAndDomain(recipientInfo.PersonEmail, out senderID1, out domain1);
                                                        EmailHelperUtils.GetEmailIDAndDomain(orgEmailVO.EmailAddress, out senderID2, out domain2);
                                                        if (String.Compare(domain1, domain2, true) == 0)
                                                        {
                                                            if (String.Compare(senderID2, "*", true) == 0)
                                                            {
                                                                matchNotifyEmailFlag = true;
                                                            }
                                                        }
                                                    }
                                                }

                                                // The first matching organization entry flags the
                                                // recipient object from the project's list and adds
                                                // it. The break stops further scanning, so each
                                                // recipient is added at most once per call.
                                                if (matchNotifyEmailFlag)
                                                {
                                                    recipientInfo.IncludeToSendEmailNotify = true;
                                                    sfObj.AddNotifyRecipientEmail(recipientInfo);

                                                    break;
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
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// GetRelatedRecipientInfo retrieves the recipient information from Conversion profile.
        /// </summary>
        /// <param name="cfObj">ConversionProfileFolderMonitorVO</param>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void GetRelatedRecipientInfo(ConversionProfileFolderMonitorVO cfObj, SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (cfObj != null)
                {
                    if (sfObj != null)
                    {
                        // Officers defined for the profile are always added first, before any
                        // recipients taken from the protocol.
                        AddConversionProfileDefinedReceipients(sfObj);

                        if (cfObj.SdctConversionFolderVO != null)
                        {
                            if (cfObj.SdctConversionFolderVO.DisseminationInfo != null)
                            {
                                // Protocol recipients are checked only when the dissemination
                                // document was loaded and a project was matched for this file.
                                if (cfObj.SdctConversionFolderVO.DisseminationInfo.DisseminationXmlDocument != null)
                                {
                                    if (sfObj.DisseminateProjectInfo != null)
                                    {
                                        DetermineNotifyReceipientFromDisseminationProtocol(sfObj);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// CopySourceConversionFileToBackupFolder copies the source conversion folder to the backup folder or process error folder.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        private void CopySourceConversionFileToBackupFolder(SdctConversionSourceFileVO sfObj)
        {
            try
            {
                if (sfObj != null)
                {
                    string destFolder = string.Empty;

                    // The root is chosen by the file's error state: the process error folder for
                    // failed files, the profile's backup folder otherwise. The name
                    // GetLastLevelSubFolderName yields for the source folder is appended under
                    // that root.
                    if (sfObj.HasError())
                    {
                        destFolder = FileTool.FilePath(appSdctConfig.SdctConfigInstance.ProcessErrorFolder, 
                            FileTool.GetLastLevelSubFolderName(sfObj.ConversionSourceFolder));
                    }
                    else
                    {
                        destFolder = FileTool.FilePath(sdctConversionProfileVO.BackupFolder, 
                            FileTool.GetLastLevelSubFolderName(sfObj.ConversionSourceFolder));
                    }

                    CopyConversionSourceToDestinationFolder(sfObj, destFolder);
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// PerformCopyingErrorConversionFolderFilesToErrorFolder copies files from the conversion folder to the defined process error folder.
        /// </summary>
        /// <param name="cpfObj">ConversionProfileFolderMonitorVO</param>
        private void PerformCopyingErrorConversionFolderFilesToErrorFolder(ConversionProfileFolderMonitorVO cpfObj)
        {
            try
            {
                if (cpfObj != null)
                {
                    if (cpfObj.SdctConversionFolderVO != null)
                    {
                        SdctConversionFolderVO sfVO = cpfObj.SdctConversionFolderVO;
                        // The folder-level file list is used here, not the per-file attachment
                        // lists.
                        if (sfVO.FolderFileList != null)
                        {
                            if (sfVO.FolderFileList.Count > 0)
                            {
                                string destFolder = FileTool.FilePath(appSdctConfig.SdctConfigInstance.ProcessErrorFolder, 
                                    FileTool.GetLastLevelSubFolderName(sfVO.ConversionFolder));
                                // The error folder is created once before any file is copied into
                                // it.
                                DirectoryTool.CreateDirectory(destFolder);
                                foreach (string sFile in sfVO.FolderFileList)
                                {
                                    // Each copy has its own try, so one failed file is logged and
                                    // the rest are still copied, unlike the per-file copy methods,
                                    // where a failure ends the loop.
                                    try
                                    {
                                        // Paths are rebuilt from the conversion folder and the
                                        // bare file name, and existing files in the error folder
                                        // are overwritten.
                                        string sourceFile = FileTool.FilePath(sfVO.ConversionFolder, FileTool.ExtractFileNameFromPathFile(sFile));
                                        string destFile = FileTool.FilePath(destFolder, FileTool.ExtractFileNameFromPathFile(sFile));

                                        Log4NetHelper.WriteInfoLog(iLog, String.Format("Copy file from {0} to {1}......", sourceFile, destFile));

                                        File.Copy(sourceFile, destFile, true);
                                    }
                                    catch (Exception exp)
                                    {
                                        Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// CopyConversionSourceToDestinationFolder copies subscribed conversion source file to the specified destination folder. 
        /// The conversion source file list includes the source subscription data file which can be xml data types, and the 
        /// attachment file list including transformation protocol or schema document if they are defined in dissemination 
        /// protocol document.
        /// </summary>
        /// <param name="sfObj">SdctConversionSourceFileVO</param>
        /// <param name="destFolder">The string parameter represents the destination folder.</param>
        private void CopyConversionSourceToDestinationFolder(SdctConversionSourceFileVO sfObj, string destFolder)
        {
            try
            {
                if (sfObj != null)
                {
                    if (!destFolder.IsNullEmptyString())
                    {
                        DirectoryTool.CreateDirectory(destFolder);
                        string dataSourceFile = FileTool.FilePath(destFolder, FileTool.ExtractFileNameFromPathFile(sfObj.ConversionSourceFile));
                        // The data file is copied first, with overwrite. If this copy fails, none
                        // of the attachments are copied and the failure becomes a warning.
                        File.Copy(sfObj.ConversionSourceFile, dataSourceFile, true);

                        //Copy attachment files
                        if (sfObj.AttachmentFileList != null)
                        {
                            if (sfObj.AttachmentFileList.Count > 0)
                            {
                                foreach (string conversionSourceFile in sfObj.AttachmentFileList)
                                {
                                    if (!conversionSourceFile.IsNullEmptyString())
                                    {
                                        string sourceFile = FileTool.FilePath(sfObj.ConversionSourceFolder, 
                                            FileTool.ExtractFileNameFromPathFile(conversionSourceFile));
                                        if (File.Exists(sourceFile))
                                        {
                                            string destFile = FileTool.FilePath(destFolder, FileTool.ExtractFileNameFromPathFile(conversionSourceFile));
                                            Log4NetHelper.WriteInfoLog(iLog, String.Format("Copy file from {0} to {1}......", sourceFile, destFile));
                                            File.Copy(sourceFile, destFile, true);
                                        }
                                        else
                                        {
                                            // A missing attachment is recorded as a warning and
                                            // the remaining attachments are still copied.
                                            sfObj.AddValidationError(ValidationErrorType.ValidationWarning, String.Format("File {0} does not exist.", sourceFile));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodBase.GetCurrentMethod().Name);
                // Copy failures count only as warnings, so a backup problem never marks the file
                // as failed.
                sfObj.AddValidationError(ValidationErrorType.ValidationWarning, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
            }
        }
        #endregion
    }
#pragma warning restore 1591
}
