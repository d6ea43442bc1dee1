/*
 * Starts the WMS administrator application. Main loads the configuration into shared singletons
 * through PrepareSvcConfigSetting, then configures log4net, validates the settings and shows a
 * disclaimer form. It runs the admin form only if the disclaimer reported acceptance while
 * closing. The static IsAccepted flag carries that result between the two Application.Run calls,
 * because the first call blocks until the disclaimer closes. UpdateSingleton repeats the
 * configuration load later, and GetFileDir rebuilds the service config path from the same
 * singletons; all three read the service info for "Evnevia.WMSSVC" before setting the application
 * values.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using log4net;
using log4net.Config;

using Common.ExceptionHelper;
using Common.FileHelper;
using Common.LoggerHelper;

using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects;
using Evnevia.WinSvrConfiguration;

using EvneviaDisclaimer;

namespace Evnevia.WmsAdmin
{
    /// <summary>
    /// To kick off the WMS administrator application
    /// </summary>
    public class Container
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Container() { }

        #region Main 
        /// <summary>
        /// Stays null until a configuration load succeeds or the log4net step in Main runs, which
        /// is why Main checks it before writing the start-up entry.
        /// </summary>
        private static ILog iLog = null;
        private const string ApplicationProductName = "Evnevia WMS Administrator";

        //Pupose: use it as flag to start the admin form
        //See disclaimer_Closing
        private static bool IsAccepted = false;

        /// <summary>
        /// The main entry point for the WMS administrator application.
        /// </summary>
        /// <param name="Args">standard args</param>
        [STAThread]
        static void Main(string[] Args)
        {
            // This runs before log4net is configured, so a failure here is thrown without any log
            // entry.
            if (!PrepareSvcConfigSetting())
                throw new ArgumentException("Cannot initialize application configuration setting.");

            //Pass in Configuration XML
            try
            {
                // A relative FileInfo path resolves against the current working directory, which
                // is not necessarily the executable's folder.
                XmlConfigurator.Configure(new
                    FileInfo("EvneviaWmsAdmLog4NetConfig.xml"));  //set configuration file
                iLog = LogManager.GetLogger(System.Reflection.
                    MethodBase.GetCurrentMethod().DeclaringType);
                // Validation sits inside the try so that any exception it raises is logged before
                // start-up is aborted.
                CheckConfigSettingContent();
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(e),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                // A bare throw keeps the original stack trace, so the caller sees where the
                // failure really happened.
                throw;
            }

            if (iLog != null)
                Log4NetHelper.WriteInfoLog(iLog, string.Format("WmsAdmin service starts at {0}",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));

            Disclaimer disclaimer = new Disclaimer();
            // The handler must be attached before Run, because Run blocks until the form closes
            // and acceptance is only captured during Closing.
            disclaimer.Closing += new CancelEventHandler(disclaimer_Closing);
            Application.Run(disclaimer);

            // Once the disclaimer has closed, a false flag means the process ends without ever
            // creating the admin form.
            if (Container.IsAccepted)
                Application.Run(new Evnevia.WmsAdmin.EvneviaAdmin());
        }

        /// <summary>
        /// Purpose: To activate form singleton instance from disclaimer form
        /// </summary>
        /// <param name="sender">Instance that trigger event</param>
        /// <param name="e">Event argement</param>
        private static void disclaimer_Closing(object sender, CancelEventArgs e)
        {
            // The cast assumes only Disclaimer forms raise this event. Cancel is never set, so the
            // form always closes, and the flag can only change from false to true.
            Disclaimer disclaimer = (Disclaimer)sender;
            if (disclaimer.IsAccepted)
                IsAccepted = true;
        }

        /// <summary>
        /// Private function to prepare application configuration setting
        /// </summary>
        private static bool PrepareSvcConfigSetting()
        {
            bool blnRst = true;

            WinSvrConfigSetting winSvrConfigSetting = WinSvrConfigSetting.GetInstance();
            WinSvrConfigSettingHelper winSvrConfigSettingHelper = new WinSvrConfigSettingHelper();
            // The helper is called only for its side effect. The lines below read the service path
            // and name from the WinSvrConfigSetting instance fetched above.
            winSvrConfigSettingHelper.GetWinSvrInfo("Evnevia.WMSSVC");

            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            if (appConfigSetting != null)
            {
                appConfigSetting.ApplicationPath = winSvrConfigSetting.SvrApplPath;
                appConfigSetting.ApplicationName = winSvrConfigSetting.SvrApplName;
                appConfigSetting.ApplicationDisplayName = ApplicationProductName;
                appConfigSetting.ApplicationVersion =
                    AppConfigSettingHelper.ConstructAppVersionNumber(
                    Assembly.GetExecutingAssembly().GetName().Version);
            }

            AppConfigSettingHelper appConfigSettingHelper = new AppConfigSettingHelper();
            // The helper's result replaces the initial true, so everything after this depends on
            // the settings file loading.
            blnRst = appConfigSettingHelper.GetAppConfigSettingContent();

            if (blnRst)
            {
                if (!ValueObjectHelper.WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(
                    appConfigSetting.ApplicationConfigurationFile))
                    blnRst = false;
                else
                {
                    WmsConfigurationVO.WmsAppConfigSetting wmsAppConfigSetting =
                        WmsConfigurationVO.WmsAppConfigSetting.GetInstance();
                    // The stored LoggerDb value is split into its directory and file name. Only
                    // the last sub-folder name of that directory is kept and joined under the
                    // service application path, and then the file name is joined back on.
                    wmsAppConfigSetting.WmsConfigInstance.LoggerDb = FileTool.FilePath(
                        FileTool.FilePath(winSvrConfigSetting.SvrApplPath,
                            FileTool.GetLastLevelSubFolderName(
                                FileTool.ExtractDirNameFromPathFile(wmsAppConfigSetting.WmsConfigInstance.LoggerDb))),
                        FileTool.ExtractFileNameFromPathFile(wmsAppConfigSetting.WmsConfigInstance.LoggerDb));
                    // The connection string is built only after LoggerDb has been rewritten, so it
                    // is built from the relocated value.
                    wmsAppConfigSetting.DbConnectionString = wmsAppConfigSetting.BuildupDbConnectionString();
                }
            }

            // The logger is taken only when every configuration step succeeded.
            if (blnRst)
                iLog = LogManager.GetLogger(System.Reflection.
                    MethodBase.GetCurrentMethod().DeclaringType);

            return blnRst;
        }

        //Reloads the configuration singletons so that later reads
        //use the updated configuration files
        public static bool UpdateSingleton()
        {
            bool blnRst = true;

            WinSvrConfigSetting winSvrConfigSetting = WinSvrConfigSetting.GetInstance();
            WinSvrConfigSettingHelper winSvrConfigSettingHelper = new WinSvrConfigSettingHelper();
            winSvrConfigSettingHelper.GetWinSvrInfo("Evnevia.WMSSVC");

            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            // Clears the file name left by the previous load before GetAppConfigSettingContent
            // runs again.
            appConfigSetting.ApplicationConfigurationFile = string.Empty;

            if (appConfigSetting != null)
            {
                appConfigSetting.ApplicationPath = winSvrConfigSetting.SvrApplPath;
                appConfigSetting.ApplicationName = winSvrConfigSetting.SvrApplName;
                // Unlike the start-up load, ApplicationDisplayName is not set here, so it keeps
                // the value assigned in PrepareSvcConfigSetting.
                appConfigSetting.ApplicationVersion =
                    AppConfigSettingHelper.ConstructAppVersionNumber(
                    Assembly.GetExecutingAssembly().GetName().Version);
            }

            AppConfigSettingHelper appConfigSettingHelper = new AppConfigSettingHelper();
            blnRst = appConfigSettingHelper.GetAppConfigSettingContent();

            if (blnRst)
            {
                if (!ValueObjectHelper.WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(
                    appConfigSetting.ApplicationConfigurationFile))
                    blnRst = false;
                else
                {
                    WmsConfigurationVO.WmsAppConfigSetting wmsAppConfigSetting =
                        WmsConfigurationVO.WmsAppConfigSetting.GetInstance();
                    // This is the same LoggerDb rewrite as in PrepareSvcConfigSetting; keep the
                    // two in step when changing either one.
                    wmsAppConfigSetting.WmsConfigInstance.LoggerDb = FileTool.FilePath(
                        FileTool.FilePath(winSvrConfigSetting.SvrApplPath,
                            FileTool.GetLastLevelSubFolderName(
                                FileTool.ExtractDirNameFromPathFile(wmsAppConfigSetting.WmsConfigInstance.LoggerDb))),
                        FileTool.ExtractFileNameFromPathFile(wmsAppConfigSetting.WmsConfigInstance.LoggerDb));
                    wmsAppConfigSetting.DbConnectionString = wmsAppConfigSetting.BuildupDbConnectionString();
                }
            }

            if (blnRst)
                iLog = LogManager.GetLogger(System.Reflection.
                    MethodBase.GetCurrentMethod().DeclaringType);

            return blnRst;
        }

        /// <summary>
        /// To validate whether app config file has correct setting
        /// </summary>
        private static void CheckConfigSettingContent()
        {
            // Called from Main only after log4net is configured, so any exception it throws is
            // logged there and ends start-up.
            ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.ValidateWmsAdminConfigurationSetting();
        }

        private void test()
        {
            Thread.Sleep(3000);
        }

        /// <summary>
        /// To provide the exact path to where store XML setting file
        /// </summary>
        /// <returns>string: exact path to where store XML setting file</returns>
        public static string GetFileDir()
        {
            // Returned unchanged as an empty string when the AppConfigSetting singleton is null.
            string strFileDir = "";

            WinSvrConfigSetting winSvrConfigSetting = WinSvrConfigSetting.GetInstance();
            WinSvrConfigSettingHelper winSvrConfigSettingHelper = new WinSvrConfigSettingHelper();
            winSvrConfigSettingHelper.GetWinSvrInfo(
                "Evnevia.WMSSVC");

            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            if (appConfigSetting != null)
            {
                appConfigSetting.ApplicationPath = winSvrConfigSetting.SvrApplPath;
                appConfigSetting.ApplicationName = winSvrConfigSetting.SvrApplName;
                appConfigSetting.ApplicationVersion =
                    AppConfigSettingHelper.ConstructAppVersionNumber(
                    Assembly.GetExecutingAssembly().GetName().Version);

                // Overwrites the shared singleton's file name, so later readers of
                // ApplicationConfigurationFile see this value. For example, ApplicationName
                // "WmsSvc.exe" with ApplicationPath C:\Svc gives C:\Svc\WmsSvc.exe.config.
                appConfigSetting.ApplicationConfigurationFile =
                    appConfigSetting.ApplicationName + ".config";
                strFileDir = appConfigSetting.ApplicationPath + @"\" +
                    appConfigSetting.ApplicationConfigurationFile;
            }

            return strFileDir;
        }

        #endregion
    }
}
