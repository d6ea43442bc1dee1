/*
 * Runs the Windows service, which on start loads and validates configuration and checks the logger
 * connection. It then creates one folder monitor per configured folder and one POP3 scanner per
 * configured mailbox. The created monitors are kept in two ArrayLists, the state shared between
 * start and stop. On stop, each list is emptied from the front and each monitor of the expected
 * type is disposed. Start failures are logged and rethrown, so the service does not start; stop
 * failures are logged and swallowed.
 */
using System;
using System.ServiceProcess;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;
using Evnevia.FolderMonitorManager;
using Evnevia.EmailMonitorManager.WmsEmailMonitor;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Common;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.SystemHelper;

namespace Evnevia.WMSSVC
{
    public class WMSSVC : ServiceBase
    {
        private Container components = null;
        private ILog iLog = null;
        /// <summary>
        /// Holds the WmsFolderMonitor objects created at start; 255 is only the initial capacity,
        /// not a limit.
        /// </summary>
        private ArrayList threadList = new ArrayList(255);
        /// <summary>
        /// Holds the Pop3EmailScanner objects, one per configured POP3 setting.
        /// </summary>
        private ArrayList threadPop3List = new ArrayList(255);

        private const string ApplicationProductName = "Evnevia Message Service";

        public WMSSVC()
        {
            InitializeComponent();
        }

        private void StartProcessHandler()
        {
            // Configuration is loaded before the try block, so a failure here throws without going
            // through the exception log below, and the exception leaves OnStart.
            if (!PrepareAppConfigSetting())
                throw new ArgumentException("Cannot initialize application configuration setting.");

            try
            {
                iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

                // Validation, the logger connection check and the two startups run in this order;
                // any exception ends the sequence, so no POP3 scanner is created if folder
                // monitoring fails.
                CheckConfigSettingContent();

                Evnevia.DbDataService.Helper.DbDataServiceHelper.CheckWmsLoggerConnection();

                StartupFolderMonitoring();

                StartupPop3Monitoring();
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                // Rethrowing lets the exception leave OnStart, so the service control manager
                // treats the start as failed.
                throw;
            }
            finally
            {                
            }

            if (iLog != null)
                Log4NetHelper.WriteInfoLog(iLog, String.Format(ClassVars.WmsStartMsg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));
        }

        private void StopProcessHandler()
        {
            try
            {
                // Folder monitors are stopped before POP3 scanners; an exception escaping the
                // first call skips the second.
                StopFolderMonitorProcess();

                StopEmailMonitorProcess();
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
            }
        }

        private void StopFolderMonitorProcess()
        {
            if (threadList != null && threadList.Count > 0)
            {                
                // Always removes index 0 until the list is empty; the catch also removes it, so a
                // failing Dispose cannot make the loop repeat on the same item.
                while (threadList.Count > 0)
                {
                    try
                    {
                        // An entry that is not a WmsFolderMonitor yields null from as, and is
                        // removed without being disposed.
                        WmsFolderMonitor wmsFolderMonitor = threadList[0] as WmsFolderMonitor;

                        if (wmsFolderMonitor != null)
                        {
                            wmsFolderMonitor.Dispose();

                            wmsFolderMonitor = null;
                        }

                        threadList.RemoveAt(0);
                    }
                    catch
                    {
                        threadList.RemoveAt(0);
                    }
                }                
            }
        }

        private void StopEmailMonitorProcess()
        {
            if (threadPop3List != null && threadPop3List.Count > 0)
            {                
                while (threadPop3List.Count > 0)
                {
                    try
                    {
                        Pop3EmailScanner pop3EmailScanner = threadPop3List[0] as Pop3EmailScanner;

                        if (pop3EmailScanner != null)
                        {
                            pop3EmailScanner.Dispose();

                            pop3EmailScanner = null;
                        }

                        threadPop3List.RemoveAt(0);
                    }
                    catch
                    {
                        threadPop3List.RemoveAt(0);
                    }
                }                
            }
        }        

        private void StartupPop3Monitoring()
        {
            try
            {
                WmsAppConfigSetting wmsAppConfigSetting = WmsAppConfigSetting.GetInstance();

                // Scanners are created only when the POP3 monitor flag is enabled, and the log
                // line is written only then, unlike folder monitoring, which always logs its start
                // message.
                if (wmsAppConfigSetting.WmsConfigInstance.WmsEnablePop3Monitor)
                {
                    Log4NetHelper.WriteInfoLog(iLog, ClassVars.WmsMonitorPop3Msg);

                    if (wmsAppConfigSetting.WmsPop3MonitorList != null && wmsAppConfigSetting.WmsPop3MonitorList.Count > 0)
                    {
                        foreach (WmsPop3SettingVO wmsPop3Setting in wmsAppConfigSetting.WmsPop3MonitorList)
                        {
                            // Each scanner gets its own setting object and is kept in the list so
                            // OnStop can dispose it.
                            Pop3EmailScanner pop3EmailScanner = new Pop3EmailScanner(wmsPop3Setting);

                            threadPop3List.Add(pop3EmailScanner);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                throw;
            }
            finally
            {
            }
        }

        private void StartupFolderMonitoring()
        {
            try
            {
                Log4NetHelper.WriteInfoLog(iLog, ClassVars.WmsMonitorFolderMsg);

                WmsAppConfigSetting wmsAppConfigSetting = WmsAppConfigSetting.GetInstance();

                // A null or empty folder list leaves threadList empty, and start still succeeds.
                if (wmsAppConfigSetting.WmsMonitorFolderList != null && wmsAppConfigSetting.WmsMonitorFolderList.Count > 0)
                {
                    foreach (WmsFolderSettingVO wmsFolderSetting in wmsAppConfigSetting.WmsMonitorFolderList)
                    {
                        WmsFolderMonitor wmsFolderMonitor = new WmsFolderMonitor( wmsFolderSetting.FolderName );
                    
                        threadList.Add(wmsFolderMonitor);
                    }                    
                }                
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                throw;
            }
            finally
            {
            }
        }

        private void CheckConfigSettingContent()
        {
            WmsAppConfigSettingVOHelper.ValidateWmsConfigurationSetting();
        }

        /// <summary>
        /// Returns true only when both the general settings and the WMS settings load; the logger
        /// is created only on success.
        /// </summary>
        private bool PrepareAppConfigSetting()
        {
            bool isOk = true;

            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            if (appConfigSetting != null)
            {
                // The application path is the directory containing the executing assembly file.
                appConfigSetting.ApplicationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                appConfigSetting.ApplicationDisplayName = ApplicationProductName;
                appConfigSetting.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;
                appConfigSetting.ApplicationVersion = AppConfigSettingHelper.ConstructAppVersionNumber(Assembly.GetExecutingAssembly().GetName().Version);
            }

            AppConfigSettingHelper appConfigSettingHelper = new AppConfigSettingHelper();

            isOk = appConfigSettingHelper.GetAppConfigSettingContent();
            if (isOk)
            {
                // WMS settings are read from the configuration file path held by the shared
                // settings object, so the general settings must be loaded first.
                if (!WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(appConfigSetting.ApplicationConfigurationFile))
                    isOk = false;
            }
            
            if (isOk)
                iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

            return isOk;
        }

        /// <summary>
        /// ServiceBase.Run hands control to the service control manager and returns only after the
        /// service stops.
        /// </summary>
        static void Main()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new WMSSVC() };
            ServiceBase.Run(ServicesToRun);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "WMSSVC";
        }

        /// <summary>
        /// Guards Dispose so the cleanup inside runs at most once.
        /// </summary>
        private bool disposedValue = false;
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposedValue)
                {
                    // The lists are only cleared here; the monitors in them are disposed by
                    // OnStop, not by Dispose.
                    if (threadList != null)
                    {
                        threadList.Clear();
                        threadList = null;
                    }

                    if (threadPop3List != null)
                    {
                        threadPop3List.Clear();
                        threadPop3List = null;
                    }

                    if (disposing && (components != null))
                    {
                        components.Dispose();
                    }

                    // Passes the current process id to the helper as the last cleanup step; any
                    // exception here or above is swallowed by the empty catch.
                    ProcessTerminateTool.KillAllChildProcesses(Process.GetCurrentProcess().Id);
                }
            }
            catch
            {
            }
            finally
            {
                // Set in finally so the flag and base.Dispose apply even when cleanup throws.
                this.disposedValue = true;

                base.Dispose(disposing);
            }
        }

        protected override void OnStart(string[] args)
        {
            StartProcessHandler();
        }

        protected override void OnStop()
        {
            // Exceptions from stopping are logged and not rethrown, so the stop message below is
            // still written.
            try
            {
                StopProcessHandler();
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }
            finally
            { 
            }

            if (iLog != null)
                Log4NetHelper.WriteInfoLog(iLog, String.Format(ClassVars.WmsStopMsg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));
        }        
    }
}
