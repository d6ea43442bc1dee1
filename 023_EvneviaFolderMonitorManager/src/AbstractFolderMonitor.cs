/*
 * Keeps a table of the subfolders of one monitored folder and runs a background loop that hands
 * each live subfolder to a subclass for processing. A FileSystemWatcher on the monitored folder
 * updates that table from its own event threads: created directories are added as Created, renamed
 * ones are re-keyed as Renamed, and deleted ones are flagged Deleted. On each pass the loop thread
 * purges Deleted entries, deleting any directory still on disk. It then copies the table values,
 * calls PerformFolderMonitorProcess for each eligible entry, and sleeps for an interval the
 * subclass chooses. Both sides coordinate through the Hashtable's SyncRoot and each entry's own
 * SyncRoot.
 */
using System;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

using log4net;

using Evnevia.FolderMonitorManager.ValueObjects;

using Common;
using Common.FileHelper;
using Common.StringHelper;
using Common.ObjectHelper;
using Common.ExceptionHelper;
using Common.DirectoryHelper;
using Common.LoggerHelper;
using Common.DetermineValueHelper;

namespace Evnevia.FolderMonitorManager 
{
	/// <summary>
	/// Subclasses supply the four abstract members. The string and object constructors start the
	/// watcher and the scan thread immediately, so an instance built through them is live as soon
	/// as construction ends.
	/// </summary>
	[Serializable()]
	public abstract class AbstractFolderMonitor : IDisposable
	{
		#region Constant Filter
		/// <summary>
		/// Default watcher filter, also used when ConstructFolderMonitorComponent gets a null or
		/// empty filter. It lets file events through too, but ConstructFolderInfo records only
		/// paths that exist as directories.
		/// </summary>
		private const string AsteriskFilterWildCard = "*.*";
        #endregion
        #region Other Constants
        /// <summary>
        /// Passed to IfNullIntegerVal as the fallback argument for the per-pass sleep, and that
        /// value is read as minutes.
        /// </summary>
        private const int DefaultThreadSleepMinute = 1;
        #endregion

        #region Instances
        /// <summary>
        /// In a field initializer the current method is this class's constructor, so every subclass
        /// logs under AbstractFolderMonitor. Dispose sets the field to null.
        /// </summary>
        protected ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        protected object lockObj = new object();

        /// <summary>
        /// Created by ConstructFolderMonitorComponent. Activate and Deactivate toggle its
        /// EnableRaisingEvents, and DisposalFolderWatcher disposes it and sets it to null.
        /// </summary>
        protected FileSystemWatcher monitorWatcher;

        /// <summary>
        /// Root path that is watched and scanned. It is set by the string constructor, by the
        /// subclass through ProceedMonitorFolderObjectFromConstructor, or by Activate(string).
        /// </summary>
        protected string monitorFolder = string.Empty;
        /// <summary>
        /// Maps each subfolder path, as given by the directory search or by the watcher, to its
        /// FolderMonitorVO. Watcher threads and the scan thread both write it, so adds, removes and
        /// replacements happen under its SyncRoot through TimedLock. Dispose sets it to null, which
        /// is why most readers test it for null first.
        /// </summary>
        protected Hashtable subFolderScanningHt = new Hashtable(255);

        /// <summary>
        /// Set true when the watcher is built and by Activate, and false by Deactivate and
        /// DisposalFolderWatcher. The scan loop never reads it.
        /// </summary>
        protected bool enableFolderMonitor = false;
        /// <summary>
        /// Loop flag for ProceedScanFolder. Once it is cleared, the thread finishes its current
        /// pass and its sleep, then leaves the loop.
        /// </summary>
        protected bool folderMonitoring = true;

        /// <summary>
        /// Background thread running ProceedScanFolder. ConstructFolderMonitorThread replaces it,
        /// and DisposeFolderMonitorThread sets it to null.
        /// </summary>
        protected Thread folderMonitorThread;

        /// <summary>
        /// Join timeout used before Abort in DisposeFolderMonitorThread. It is passed to
        /// TimeSpan.FromSeconds, so the default 15 waits 15 seconds.
        /// </summary>
        protected int threadJoinSleepMin = 15;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves the watcher and scan thread unset. Activate can start the thread later but never
        /// creates a watcher.
        /// </summary>
        public AbstractFolderMonitor()
		{
		}

        /// <summary>
        ///               Construct the folder monitor component.
        /// </summary>
        public AbstractFolderMonitor(string monitorFolder)
        {
            // A null, empty or nonexistent folder makes this throw ArgumentNullException before
            // any field is set, so no watcher or thread is started.
            if (monitorFolder.IsNullEmptyString() || !Directory.Exists(monitorFolder))
            {
                throw new ArgumentNullException(string.Format("Monitor folder {0} is null reference or does not exist.", monitorFolder));
            }

            this.monitorFolder = monitorFolder;

            // Filled before the watcher starts, so existing subfolders enter as Created. A later
            // Created event for the same path is skipped by ConstructFolderInfo.
            InitialMonitorFolderList();

            // Start the file watcher for handling deletion of folder.
            ConstructFolderMonitorComponent(AsteriskFilterWildCard);
            // Start the thread to perform folder monitoring process.
            ConstructFolderMonitorThread();
        }

        /// <summary>
        ///               Construct folder monitor component.
        /// </summary>
        /// <param name="obj"> 
        ///               Monitor folder object. Could be string monitor folder or ValueObjects.XXXSettingVO.
        /// </param>
        public AbstractFolderMonitor(object obj) : this()
        {
            // Process object based on monitoring folder.
            ProceedMonitorFolderObjectFromConstructor(obj);
            // Initial monitor folder hashtable.
            InitialMonitorFolderList();
            // Start the file watcher for handling deletion of folder.
            ConstructFolderMonitorComponent(AsteriskFilterWildCard);
            // Start the thread to perform folder monitoring process.
            ConstructFolderMonitorThread();
        }
		#endregion

        #region Property
        /// <summary>
        /// Setting this only changes the field. Unlike Activate and Deactivate, it does not touch
        /// the watcher.
        /// </summary>
        public bool EnableFolderMonitor
        {
            get
            {
                return enableFolderMonitor;
            }
            set
            {
                enableFolderMonitor = value;
            }
        }

        /// <summary>
        ///               Sets the thread join sleep time to let the thread end before aborting it.
        /// </summary>
        public int ThreadJoinWaitMin
        {
            get
            {
                return threadJoinSleepMin;
            }
            // The value counts seconds, as noted on threadJoinSleepMin, and applies to the next
            // DisposeFolderMonitorThread call.
            set
            {
                threadJoinSleepMin = value;
            }
        }
        #endregion

        #region Protected Virtual Method
        /// <summary>
        ///               Construct the folder monitor component.
        /// </summary>
        protected virtual void ConstructFolderMonitorComponent(string watcherFilter)
        {
            try
            {
                Log4NetHelper.WriteInfoLog(iLog, string.Format("Start file watcher for folder {0}......", monitorFolder));

                // Null or empty filter falls back to the all-files wildcard.
                if (watcherFilter.IsNullEmptyString())
                {
                    watcherFilter = AbstractFolderMonitor.AsteriskFilterWildCard;
                }

                enableFolderMonitor = true;

                // Each call creates a new watcher. Handlers are attached before
                // EnableRaisingEvents, so no event is raised without a handler.
                // IncludeSubdirectories keeps its default of false, so only direct children of
                // monitorFolder raise events.
                monitorWatcher = new FileSystemWatcher();
                // Watch for changes in file and directory names, size, last write and security.
                monitorWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.Security;
                // Watch for all files.
                monitorWatcher.Filter = watcherFilter;
                // Specify path for file change monitoring.
                monitorWatcher.Path = monitorFolder;

                // Register monitor folder event.
                monitorWatcher.Created += new FileSystemEventHandler(FolderMonitor_OnCreated);
                monitorWatcher.Deleted += new FileSystemEventHandler(FolderMonitor_OnDeleted);
                monitorWatcher.Renamed += new RenamedEventHandler(FolderMonitor_OnDirRename);

                // Enable raising events.
                monitorWatcher.EnableRaisingEvents = true;
            }
            catch( Exception ex )
			{
                // Logged, then rethrown, so a constructor calling this fails instead of running
                // without a watcher.
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
				throw;
			}
        }

        /// <summary>
        ///               Construct the folder monitor thread.
        /// </summary>
        protected virtual void ConstructFolderMonitorThread()
        {
            try
            {
                // Terminate current thread. Fetch new monitoring thread.
                DisposeFolderMonitorThread();

                // Set after DisposeFolderMonitorThread, which clears the flag so the old thread
                // leaves its loop. Setting it before that call would be undone.
                folderMonitoring = true;

                // Start a thread to perform folder monitoring process.
                folderMonitorThread = new Thread(new ThreadStart(ProceedScanFolder));
                // Background, so the loop never keeps the process alive at exit.
                folderMonitorThread.IsBackground = true;
                // Start the thread.
                folderMonitorThread.Start();
            }
            catch( Exception ex )
			{
                // Logged and rethrown, as in ConstructFolderMonitorComponent.
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
				throw;
			}
        }

		/// <summary>
		///				Handle scanning folder.
		/// </summary>
		protected virtual void ProceedScanFolder()
		{
            // Runs on folderMonitorThread for the thread's whole life. Each pass calls
            // CheckMonitoringPeriod, purges deleted entries, processes a copy of the rest and
            // sleeps. The loop ends when folderMonitoring is false at the top of a pass, or when
            // the thread is aborted or interrupted.
            Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} starts scanning the content of folder {1}.", System.Reflection.MethodBase.GetCurrentMethod().Name, monitorFolder));

            // Create the directory if it is not yet existed.
            DirectoryTool.CreateDirectory(monitorFolder);

			while(folderMonitoring)
			{
                #region Monitoring Period
                CheckMonitoringPeriod();
                #endregion

                // Checked again because CheckMonitoringPeriod runs subclass code while other
                // threads may clear the flag. When it is false, the pass skips all work but still
                // sleeps once before the while test ends the loop.
                if (folderMonitoring)
                {
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Determine whether has incoming subfolders in {0}.", monitorFolder));
                    try
                    {
                        #region Remove Scanned SubFolders
                        // Runs before the copy is taken, so folders flagged Deleted by the watcher
                        // or by the previous purge are released or deleted first.
                        DeleteScannedSubFolders();
                        #endregion

                        #region Operation
                        if (subFolderScanningHt != null && subFolderScanningHt.Count > 0)
                        {
                            Array subFolderScanningAy = null;
                            // Values are copied to an array under the table lock, and the lock is
                            // released before processing. Watcher events can therefore add, flag
                            // or re-key entries while a slow PerformFolderMonitorProcess runs.
                            using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                            {
                                subFolderScanningAy = Array.CreateInstance(typeof(Evnevia.FolderMonitorManager.ValueObjects.FolderMonitorVO), subFolderScanningHt.Count);
                                subFolderScanningHt.Values.CopyTo(subFolderScanningAy, 0);
                            }

                            if (subFolderScanningAy != null && subFolderScanningAy.Length > 0)
                            {
                                FolderMonitorVO fObj = null;
                                foreach (object obj in subFolderScanningAy)
                                {
                                    fObj = obj as Evnevia.FolderMonitorManager.ValueObjects.FolderMonitorVO;
                                    // Deleted entries wait for the next purge, and Initial entries
                                    // are never processed here. Example: a table holding A
                                    // (Created), B (Renamed) and C (Deleted) passes only A and B
                                    // to the subclass.
                                    if (fObj != null && fObj.FolderState != FolderState.Deleted && fObj.FolderState != FolderState.Initial)
                                    {
                                        #region Perform Folder Monitor Processing
                                        // The entry's own lock is held across the subclass call
                                        // and the write-back, so SetFolderToDeleted and the rename
                                        // handler wait on that entry until both finish.
                                        using (TimedLock lockInst2 = TimedLock.Lock(fObj.SyncRoot))
                                        {
                                            Log4NetHelper.WriteInfoLog(iLog, string.Format("Start scanning the content of folder {0}......", fObj.FolderMonitorName));

                                            // Perform folder monitoring process.
                                            PerformFolderMonitorProcess(fObj);

                                            // Update monitoring result.
                                            if (subFolderScanningHt != null && subFolderScanningHt.Contains(fObj.FolderMonitorName))
                                            {
                                                using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                                                {
                                                    // Stores fObj only while its path is still a key, so
                                                    // an entry removed during processing is not added
                                                    // back.
                                                    subFolderScanningHt[fObj.FolderMonitorName] = fObj;
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    catch (ThreadAbortException)
                    {
                        // Abort or interrupt ends the loop. Any other exception is logged in the
                        // next handler, and the loop moves on to the next pass.
                        break;
                    }
                    catch (ThreadInterruptedException)
                    {
                        break;
                    }
                    catch (Exception ex)
                    {
                        Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                    }
                }

                try
                {
                    // The subclass interval goes through IfNullIntegerVal with
                    // DefaultThreadSleepMinute as fallback and is read as minutes, so a return of
                    // 5 sleeps five minutes. An abort or interrupt during the sleep ends the loop.
                    Thread.Sleep(TimeSpan.FromMinutes(GetIterationSleepTime().IfNullIntegerVal(DefaultThreadSleepMinute)));
                }
                catch (ThreadAbortException)
                {
                    break;
                }
                catch (ThreadInterruptedException)
                {
                    break;
                }
            }
            
            // Logged when the loop exits after the flag is cleared or the thread is interrupted.
            Log4NetHelper.WriteInfoLog(iLog, string.Format("The process of monitoring folder {0} stopped.", monitorFolder));
        }
        /// <summary>
        ///               Delete scanned sub directories.
        /// </summary>
        protected virtual void DeleteScannedSubFolders()
        {
            try
            {
                if (subFolderScanningHt != null && subFolderScanningHt.Count > 0)
                {
                    // Works on an array copy of the values, as the scan loop does, so removals
                    // made through ReleaseDeletedFolderInfo do not disturb the enumeration.
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("{0} starts scanning deleted folder directory in {1}......", System.Reflection.MethodBase.GetCurrentMethod().Name, monitorFolder));

                    Array subFolderScanningAy = null;
                    using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                    {
                        subFolderScanningAy = Array.CreateInstance(typeof(Evnevia.FolderMonitorManager.ValueObjects.FolderMonitorVO), subFolderScanningHt.Count);
                        subFolderScanningHt.Values.CopyTo(subFolderScanningAy, 0);
                    }
                    
                    if (subFolderScanningAy != null && subFolderScanningAy.Length > 0)
                    {
                        Boolean deleteFSucc = false;

                        FolderMonitorVO fObj = null;
                        foreach (object obj in subFolderScanningAy)
                        {
                            fObj = obj as Evnevia.FolderMonitorManager.ValueObjects.FolderMonitorVO;
                            if (fObj != null && fObj.FolderState == FolderState.Deleted)
                            {
                                // Starts true, so an entry whose directory is already gone is
                                // released with no delete attempt. Only a failed DeleteFolder
                                // keeps the entry, and it is tried again on the next pass.
                                deleteFSucc = true;

                                if (Directory.Exists(fObj.FolderMonitorName))
                                {
                                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Directory {0} and the status is {1} and perform deletion......", fObj.FolderMonitorName, fObj.FolderState.ToString()));

                                    // Delete the specified destination folder with its containing files.
                                    using (TimedLock lockInst2 = TimedLock.Lock(fObj.SyncRoot))
                                    {
                                        // Holding the entry lock keeps this delete from
                                        // overlapping a PerformFolderMonitorProcess call still
                                        // working on that entry.
                                        deleteFSucc = DirectoryTool.DeleteFolder(fObj.FolderMonitorName);
                                    }
                                }

                                if (deleteFSucc)
                                {
                                    // Release the hashtable info.
                                    this.ReleaseDeletedFolderInfo(fObj);
                                }
                            }
                            else if (!Directory.Exists(fObj.FolderMonitorName))
                            {
                                // A tracked directory that vanished without a Deleted event is
                                // flagged here and released on the next pass. Example: B (Created)
                                // is missing on disk, so this call marks it Deleted and the next
                                // call releases it.
                                fObj.FolderState = FolderState.Deleted;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the scan loop carries on.
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        ///               To release the folder info from subfolder scanning hashtable.
        /// </summary>
        protected virtual void ReleaseDeletedFolderInfo(FolderMonitorVO fObj)
        {
            try
            {
                // Hashtable.Remove on a key that is already gone does nothing, so a removal by
                // another thread between this check and the lock does not throw.
                if (subFolderScanningHt != null && fObj != null && subFolderScanningHt.Contains(fObj.FolderMonitorName))
                {
                    using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                    {
                        subFolderScanningHt.Remove(fObj.FolderMonitorName);
                    }

                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Folder {0} is removed from the subfolder scanning list.", fObj.FolderMonitorName, fObj.FolderState.ToString()));
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        ///               Terminate the file monitor thread.
        /// </summary>
        protected virtual void DisposeFolderMonitorThread()
        {
            try
            {
                // Terminate the file monitoring thread.
                folderMonitoring = false;

                // Wait for thread to end.
                if (folderMonitorThread != null && folderMonitorThread.IsAlive)
                {
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Monitoring folder {0} is terminated......", this.monitorFolder));

                    // Waits up to threadJoinSleepMin seconds for the loop to see the cleared flag.
                    // If the loop is in its sleep of a minute or more, the default 15-second join
                    // times out and Abort follows.
                    if (!folderMonitorThread.Join(TimeSpan.FromSeconds(threadJoinSleepMin)))
                    {
                        folderMonitorThread.Abort();
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Cleared in every outcome, so Activate and ConstructFolderMonitorThread see no
                // thread and start a new one.
                folderMonitorThread = null;
            }
        }

        /// <summary>
        ///               Initial monitor folder list.
        /// </summary>
        protected virtual void InitialMonitorFolderList()
        {
            try
            {
                // A null, empty or nonexistent root leaves the table unchanged. The search fills a
                // Stack passed by ref, and each folder found enters as Created so the first pass
                // processes it. Any exception is swallowed without logging, leaving whatever was
                // already added.
                if (!monitorFolder.IsNullEmptyString() && Directory.Exists(monitorFolder))
                {
                    Stack scanFolders = null;

                    FileTool.SearchDirectoryForDirectories(ref scanFolders, monitorFolder, false);
                    if (scanFolders != null && scanFolders.Count > 0)
                    {
                        foreach (string folder in scanFolders)
                        {
                            this.ConstructFolderInfo(folder, FolderState.Created);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        ///               Construct the monitor folder info.
        /// </summary>
        protected virtual void ConstructFolderInfo(string folderName, FolderState fState)
        {
            try
            {
                // Paths that are not existing directories are ignored. This keeps file events,
                // which the all-files filter lets through, out of the table.
                if (!folderName.IsNullEmptyString() && Directory.Exists(folderName))
                {
                    FolderMonitorVO fObj = null;
                    using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                    {
                        // Contains and Add run under one lock, so two Created events for one path
                        // add it once, and a known folder keeps its current state.
                        if (!subFolderScanningHt.Contains(folderName))
                        {
                            fObj = new FolderMonitorVO(folderName);
                            fObj.FolderState = fState;

                            subFolderScanningHt.Add(folderName, fObj);
                            Log4NetHelper.WriteInfoLog(this.iLog, string.Format("Directory {0} is {1}..... ", folderName, fState.ToString()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        ///               Dispose the file watcher.
        /// </summary>
        protected virtual void DisposalFolderWatcher()
        {
            try
            {
                if (monitorWatcher != null)
                {
                    enableFolderMonitor = false;

                    // Handlers are removed before events are turned off and the watcher is
                    // disposed and set to null.
                    DisposeFolderWatcherEvents();

                    // Terminate file watcher.
                    monitorWatcher.EnableRaisingEvents = false;
                    monitorWatcher.Dispose();
                    monitorWatcher = null;
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        ///               Remove folder watcher events when dispose.
        /// </summary>
        protected virtual void DisposeFolderWatcherEvents()
        {
            try
            {
                // Dispose monitor events.
                if (monitorWatcher != null)
                {
                    // Removing with a new delegate works because delegate equality compares target
                    // and method, so each line detaches the handler attached in
                    // ConstructFolderMonitorComponent.
                    monitorWatcher.Created -= new FileSystemEventHandler(FolderMonitor_OnCreated);
                    monitorWatcher.Deleted -= new FileSystemEventHandler(FolderMonitor_OnDeleted);
                    monitorWatcher.Renamed -= new RenamedEventHandler(FolderMonitor_OnDirRename);
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        ///               Contruct FolderInfo on renamed folder.
        /// </summary>
        protected virtual void ConstructRenameFolderInfo(string oldFolderName, string renameFolder, FolderState fState)
        {
            try
            {
                // Acts only when both paths are given, they differ by more than letter case, and
                // the new path is an existing directory. A file rename or a case-only rename
                // leaves the table unchanged.
                if (!oldFolderName.IsNullEmptyString() && !renameFolder.IsNullEmptyString() && string.Compare(oldFolderName, renameFolder, true) != 0 && Directory.Exists(renameFolder))
                {
                    // Only a tracked old path is re-keyed. Renaming an untracked folder into place
                    // does not add it.
                    if (subFolderScanningHt.Contains(oldFolderName))
                    {
                        bool processRenameMonitor = true;
                        while (processRenameMonitor)
                        {
                            using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                            {
                                FolderMonitorVO oldFObj = subFolderScanningHt[oldFolderName] as FolderMonitorVO;
                                using (TimedLock lockInst2 = TimedLock.Lock(oldFObj.SyncRoot))
                                {
                                    // A new object replaces the old one under the new key and
                                    // keeps only DisseminationFolder from it. Its state becomes
                                    // fState, which is Renamed when called from the rename
                                    // handler.
                                    FolderMonitorVO renameFObj = new FolderMonitorVO();
                                    renameFObj.FolderMonitorName = renameFolder;
                                    renameFObj.FolderState = fState;

                                    if (oldFObj.DisseminationFolder != null)
                                    {
                                        renameFObj.DisseminationFolder = oldFObj.DisseminationFolder;
                                    }

                                    // Add runs before Remove. If the new path is already a key,
                                    // Add throws, the old entry stays, and the outer handler logs
                                    // the error.
                                    subFolderScanningHt.Add(renameFObj.FolderMonitorName, renameFObj);
                                    subFolderScanningHt.Remove(oldFObj.FolderMonitorName);

                                    processRenameMonitor = false;

                                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Rename monitor folder from {0} into {1} is prepared.", oldFolderName, renameFolder));
                                }
                            }

                            if (processRenameMonitor)
                            {
                                // Prevent occupying lock for a long time.
                                Thread.Sleep(TimeSpan.FromSeconds(GetIterationSleepTime()));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        ///               Set deleted folder in subFolderScanningHt to be deleted.
        /// </summary>
        protected virtual void SetFolderToDeleted(string folder)
        {
            try
            {
                // Unknown paths, including deleted files, are ignored. The entry is only flagged
                // here, and the directory purge happens on the scan thread's next pass.
                if (subFolderScanningHt != null && subFolderScanningHt.Count > 0 && !folder.IsNullEmptyString() && subFolderScanningHt.Contains(folder))
                {
                    using (TimedLock lockInst = TimedLock.Lock(subFolderScanningHt.SyncRoot))
                    {
                        FolderMonitorVO deleteFolder = subFolderScanningHt[folder] as FolderMonitorVO;
                        if (deleteFolder != null)
                        {
                            using (TimedLock lockInst2 = TimedLock.Lock(deleteFolder.SyncRoot))
                            {
                                deleteFolder.FolderState = FolderState.Deleted;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex.PrepareTracingExceptionMessage(), MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Protected Abstract Method
        /// <summary>
        ///				Process file monitoring.
        /// </summary>
        protected abstract void PerformFolderMonitorProcess(FolderMonitorVO fObj);

        /// <summary>
        ///               Handle fetching sleep time at each iteration.
        /// </summary>
        protected abstract int GetIterationSleepTime( );

        /// <summary>
        ///               Check thread alive.
        /// </summary>
        protected abstract void CheckMonitoringPeriod();

        /// <summary>
        ///               Hanlde monitor folder object constructed in class constructor.
        /// </summary>
        protected abstract void ProceedMonitorFolderObjectFromConstructor(object obj );
        #endregion

        #region Public Event
        /// <summary>
        ///				Handle folder renamed event.
        /// </summary>
        public void FolderMonitor_OnDirRename(object sender, RenamedEventArgs e )
        {
            // Runs on a watcher event thread, alongside the scan loop.
            Log4NetHelper.WriteInfoLog(iLog, string.Format("Directory renamed event is invoked in {0}. Directory \"{1}\" is changed into \"{2}\".", MethodBase.GetCurrentMethod().Name, e.OldFullPath, e.FullPath));
            
            // Folder is considered to be renamed.
            // Remove the original folder.
            this.ConstructRenameFolderInfo(e.OldFullPath, e.FullPath, FolderState.Renamed);
        }

        /// <summary>
        ///				Handle folder created event.
        /// </summary>
        public void FolderMonitor_OnCreated(object sender, FileSystemEventArgs e)
        {
            Log4NetHelper.WriteInfoLog(iLog, string.Format("Directory created event is invoked in {0}. {1} is created.", MethodBase.GetCurrentMethod().Name, e.FullPath));
            
            // Called from watcher threads while the scan loop runs; the table lock in
            // ConstructFolderInfo orders the two.
            ConstructFolderInfo(e.FullPath, FolderState.Created);
        }

        /// <summary>
        ///				Handle folder deleted event.
        /// </summary>
        public void FolderMonitor_OnDeleted(object sender, FileSystemEventArgs e)
        {
            Log4NetHelper.WriteInfoLog(iLog, string.Format("Directory deleted event is invoked in {0}. {1} is being deleted.", MethodBase.GetCurrentMethod().Name, e.FullPath));

            // Only flags the entry; removal waits for DeleteScannedSubFolders.
            this.SetFolderToDeleted(e.FullPath);
        }
        #endregion

        #region Public Function
        /// <summary>
        ///               Folder monitor activated.
        /// </summary>
        public virtual void Activate()
        {
            // Watcher events and the loop flag are turned back on. If the scan thread has
            // already exited, a new one is started.
            enableFolderMonitor = true;
            if (monitorWatcher != null)
            {
                // Path is assigned before events are enabled again, so Activate(string) points the
                // watcher at the new root first.
                monitorWatcher.Path = this.monitorFolder;
                monitorWatcher.EnableRaisingEvents = this.enableFolderMonitor;
            }

            folderMonitoring = true;
            // A new thread starts only when none is running. If Deactivate came first and the old
            // thread is still sleeping, that thread keeps going because the flag is true again.
            if (folderMonitorThread == null || !folderMonitorThread.IsAlive)
            {
                ConstructFolderMonitorThread();
            }

            Log4NetHelper.WriteInfoLog(this.iLog, string.Format("Folder {0} is activated to perform folder monitoring......", monitorFolder));
        }
        /// <summary>
        /// Changes only the root path; table entries already present stay.
        /// </summary>
        public virtual void Activate(string monitorFolder)
        {
            this.monitorFolder = monitorFolder;
            this.Activate();
        }
        /// <summary>
        ///               Folder monitor deactivated.
        /// </summary>
        public virtual void Deactivate()
        {
            // Events stop at once, but the thread is not joined, so a pass already running
            // finishes.
            enableFolderMonitor = false;
            if (monitorWatcher != null)
            {
                monitorWatcher.EnableRaisingEvents = this.enableFolderMonitor;
            }

            // The scan thread leaves its loop at the next flag check and then exits. Activate
            // starts a new one if needed.
            folderMonitoring = false;
            Log4NetHelper.WriteInfoLog(this.iLog, string.Format("Folder {0} is deactivated to perform folder monitoring......", monitorFolder));
        }
        #endregion

        #region Private Utility Method
        private void ClearSubFolderScanningHt()
        {
            try
            {
                // Called only from Dispose. Any exception is ignored.
                if (subFolderScanningHt != null)
                {
                    subFolderScanningHt.Clear();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region IDisposable Support
        public virtual void Dispose()
        {
            // Cleanup runs once. Later calls find disposedValue set and only repeat the GC calls
            // in the finally block.
            Dispose(true);
        }

		/// <summary>
		/// Set in the finally block even when cleanup throws, so the cleanup is never retried.
		/// </summary>
		protected bool disposedValue = false;		// To detect redundant calls

        protected virtual void Dispose(Boolean disposing)
        {
            try
            {
                if (!this.disposedValue)
                {
                    if (disposing)
                    {
                        #region Monitor Component
                        // Handlers are detached before the thread stops so no new entries arrive.
                        // The thread is then joined or aborted, and the table is cleared and
                        // dropped last.
                        DisposeFolderWatcherEvents();
                        #endregion

                        #region Thread
                        DisposeFolderMonitorThread();
                        #endregion

                        #region Hashtable
                        ClearSubFolderScanningHt();
                        // After this, methods that test subFolderScanningHt for null skip their
                        // work.
                        subFolderScanningHt = null;
                        #endregion

                        this.lockObj = null;

                        iLog = null;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                this.disposedValue = true;
                if (disposing)
                {
                    // Clean deleted object.
                    try
                    {
                        GC.SuppressFinalize(this);
                        GC.Collect();
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion IDisposable Support
	}
}
