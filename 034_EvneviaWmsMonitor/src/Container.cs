/*
 * Runs the monitor tool's startup. Main first loads and validates configuration, then reads the
 * remotereconnect argument. Without it, the disclaimer, the remote setting form and the monitor
 * form run one after another. With it, remoting is configured from the last-used login profile and
 * the login is checked before the monitor form opens. Static flags set by the forms' Closing
 * handlers pass each form's outcome to the next step. Socket errors from the monitor are routed to
 * a handler that offers a relogin through the remote setting form. Successfully configuring
 * remoting marks the shared connection monitor as established. After that, confirming the setting
 * form restarts the application instead of configuring remoting again.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Management;
using System.Net.Sockets;

using Microsoft.Win32;
using Common;
using Common.FileHelper;
using LanguageCaptionHelper;
using Common.DetermineValueHelper;
using log4net;
using log4net.Appender;
using Common.LoggerHelper;
using Common.CommandLineHelper;
using TimerMessageBoxComponent;
using EvneviaDisclaimer;

using Evnevia.Remote.WmsComm;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects.ValueObjectHelper;

namespace Evnevia.WmsMonitor
{
	public class Container
	{
        #region declaration section
        /// <summary>
        /// Assigned only after PrepareAppConfigSetting succeeds, and again in Main, so it is null
        /// until configuration has loaded.
        /// </summary>
        private static ILog iLog = null;
        /// <summary>
        /// Set to true by rs_Closing when the setting form is cancelled, or when a restart is
        /// triggered; Main reads it after Application.Run returns. The shown code only ever sets it
        /// to true.
        /// </summary>
        private static bool IsCancelled = false;
        /// <summary>
        /// Set only by disclaimer_Closing, and only when the disclaimer was accepted.
        /// </summary>
        private static bool IsAccepted = false;
        private const string ApplicationProductName = "Evnevia WMS Monitoring Tool";
		#endregion
		
        public Container()
        {
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its COM-based features such as
        /// dialogs and the clipboard.
        /// </summary>
        [System.STAThreadAttribute()]
        private static void Main(string[] Args)
        {
            try
            {
                // Configuration must load first because the logger and every later step depend on
                // it. A failure throws into the outer catch, which shows the message.
                if (!PrepareAppConfigSetting())
                    throw new ArgumentException(ClassVars.WmsAdminGetConfigExceptionMsg);

                try
                {
                    iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                    // A validation failure is logged here and then rethrown, so the outer catch
                    // also shows it to the user.
                    CheckConfigSettingContent();
                }
                catch (Exception e)
                {
                    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw;
                }

                if (iLog != null)
                    Log4NetHelper.WriteInfoLog(iLog, string.Format(ClassVars.WmsMonitorStartMsg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));

                CommandLineArguments cmdArgs = new CommandLineArguments(Args);

                // "Y" takes the reconnect path, which skips the disclaimer; any other value takes
                // the normal path.
                if (!CheckRemoteReconnect(cmdArgs))
                {
                    // Each Application.Run blocks until its form closes, so the disclaimer,
                    // setting and monitor forms appear strictly one after another.
                    Disclaimer dmf = new Disclaimer();
                    dmf.Closing += new System.ComponentModel.CancelEventHandler(disclaimer_Closing);
                    Application.Run(dmf);

                    if (IsAccepted)
                    {
                        RemoteSetting rs = new RemoteSetting();
                        rs.Closing += new System.ComponentModel.CancelEventHandler(rs_Closing);
                        // rs_Closing may keep this form open by setting e.Cancel until the entries
                        // validate or the user cancels.
                        Application.Run(rs);
                        if (!IsCancelled)
                        {
                            EvneviaMonitor wmFrm = new EvneviaMonitor();
                            try
                            {
                                Application.Run(wmFrm);
                            }
                            catch (System.Net.Sockets.SocketException skex)
                            {
                                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(skex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                                ProceedRemotingSocketErrorHandling(skex, wmFrm);
                            }
                            catch (Exception ex)
                            {
                                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                                MessageBox.Show(wmFrm, ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                if (wmFrm != null)
                                {
                                    // NormalFormCloseFlag is set before every Close this class
                                    // performs on the monitor form.
                                    wmFrm.NormalFormCloseFlag = true;
                                    wmFrm.Close();
                                }
                            }
                            finally
                            {
                                if (wmFrm != null)
                                    wmFrm = null;
                            }
                        }
                    }
                }
                else
                {
                    // Reconnect path: remoting is set up directly from the saved profile without
                    // the disclaimer.
                    bool proceedToConstruct = true;
                    // A configuration failure has already been shown by
                    // ConstructRemoteConnectionConfiguration, so it only stops here.
                    if (ConstructRemoteConnectionConfiguration())
                    {
                        // On an invalid login, the user sees the message and gets the setting form
                        // to correct it; cancelling that form stops startup.
                        if (!IsValidUserLogin())
                        {
                            AppConfigSetting configSetting = AppConfigSetting.GetInstance();
                            string inValidLoginMessage = "Invalid login information";
                            // Looks up the localized InvalidUserLogin text under the application
                            // name, with the fixed English text passed as the alternative.
                            if (configSetting != null)
                                inValidLoginMessage = NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, configSetting.ApplicationName, "InvalidUserLogin"), inValidLoginMessage);

                            MessageBox.Show(inValidLoginMessage, "Error login", System.Windows.Forms.MessageBoxButtons.OK);
                            RemoteSetting rs = new RemoteSetting();
                            rs.Closing += new System.ComponentModel.CancelEventHandler(rs_Closing);
                            Application.Run(rs);
                            if (IsCancelled)
                                proceedToConstruct = false;
                        }
                    }
                    else
                        proceedToConstruct = false;

                    if (proceedToConstruct)
                    {
                        EvneviaMonitor wmFrm = new EvneviaMonitor();
                        try
                        {
                            Application.Run(wmFrm);
                        }
                        catch (System.Net.Sockets.SocketException skex)
                        {
                            Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(skex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                            ProceedRemotingSocketErrorHandling(skex, wmFrm);
                        }
                        catch (Exception ex)
                        {
                            Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                            MessageBox.Show(wmFrm, ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                            wmFrm.NormalFormCloseFlag = true;
                            wmFrm.Close();
                        }
                        finally
                        {
                            if (wmFrm != null)
                                wmFrm = null;
                        }
                    }
                }
            }
            catch (System.Net.Sockets.SocketException skex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(skex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                ProceedRemotingSocketErrorHandling(skex, null);
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops the heartbeat so the timer no longer calls a failed connection. Builds a localized
        /// message when the monitor form is known, or fixed English text otherwise. OK on the timed
        /// message box starts a relogin, and any other result closes the monitor form.
        /// </summary>
        private static void ProceedRemotingSocketErrorHandling(System.Net.Sockets.SocketException skex, EvneviaMonitor wmFrm)
        {
            if (skex != null)
            {
                if (wmFrm != null)
                    wmFrm.DisableRemoteObjectHeartBeat();

                AppConfigSetting configSetting = AppConfigSetting.GetInstance();

                StringBuilder sb = new StringBuilder(255);
                string messageHeader = "Error in establishing the construction of remoting object"; 
                string messageTitle = "Message Content";
                if (wmFrm != null)
                {
                    // Caption keys are looked up under the monitor form's Name. Each message is
                    // the localized text followed by the socket error message on a new line.
                    sb.AppendFormat("{0}\r\n{1}", LanguageCaptionTool.GetLangTextMSG(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, wmFrm.Name, "EstablishRemoteObjectError"),
                        skex.Message);
                    messageHeader = LanguageCaptionTool.GetLangTextMSG(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, wmFrm.Name, "EstablishRemoteObjectErrorCaption");
                    messageTitle = LanguageCaptionTool.GetLangTextMSG(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, wmFrm.Name, "EstablishRemoteObjectErrorMessageTitle");
                }
                else
                    sb.AppendFormat("{0}\r\n{1}", "Establish the construction of remoting object has error and need to reconnect again.",
                            skex.Message);

                if (TimerMessageBox.Show(sb.ToString(), messageHeader, messageTitle) == DialogResult.OK)
                    ReloginProcessInvoke(wmFrm);
                else if (wmFrm != null)
                {
                    wmFrm.NormalFormCloseFlag = true;
                    wmFrm.Close();
                }
            }
        }

        /// <summary>
        /// Shows the setting form modally, owned by the monitor form when there is one, with
        /// rs_Closing doing the validation. If the user did not cancel, the current monitor form is
        /// closed.
        /// </summary>
        private static void ReloginProcessInvoke(EvneviaMonitor fObj)
        {
            RemoteSetting rm = new RemoteSetting();
            rm.Closing += new System.ComponentModel.CancelEventHandler(rs_Closing);
            if (fObj != null)
                rm.ShowDialog(fObj);
            else
                rm.ShowDialog();

            if (!rm.IsCancelled)
            {
                if (fObj != null)
                {
                    fObj.NormalFormCloseFlag = true;
                    fObj.Close();
                }
            }
        }

        /// <summary>
        /// Fills path, name, version and display name from the executing assembly, then loads the
        /// settings. The admin settings file name is read from configSetting only after
        /// GetAppConfigSettingContent has run, and &amp;&amp; skips that load when the first one
        /// failed.
        /// </summary>
        private static bool PrepareAppConfigSetting()
        {
            AppConfigSetting configSetting = AppConfigSetting.GetInstance();
            WmsAdminAppProfileSetting wmsAdminProfileSetting = WmsAdminAppProfileSetting.GetInstance();

            bool ret = true;

            if (configSetting != null)
            {
                configSetting.ApplicationPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                configSetting.ApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                configSetting.ApplicationVersion = AppConfigSettingHelper.ConstructAppVersionNumber(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
                configSetting.ApplicationDisplayName = ApplicationProductName;
            }

            AppConfigSettingHelper appConfigSettingHelper = new AppConfigSettingHelper();
            ret = appConfigSettingHelper.GetAppConfigSettingContent();
            if (ret && !Evnevia.ValueObjects.ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetWmsAdminAppConfigSetting(configSetting.ApplicationConfigurationFile))
                ret = false;

            // The logger is fetched only once both loads succeed.
            if (ret)
                iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

            return ret;
        }

        private static void CheckConfigSettingContent()
        {
            WmsAdminAppConfigSettingVOHelper.ValidateWmsAdminConfigurationSetting();
        }

        /// <summary>
        /// Compares the remotereconnect value to "Y" ignoring case, so "y" and "Y" both return true
        /// and anything else returns false.
        /// </summary>
        private static bool CheckRemoteReconnect(CommandLineArguments cmdArgs)
        {
            bool remoteReconnect = false;
            string configArgs = string.Empty;

            if (cmdArgs != null)
                configArgs = cmdArgs["remotereconnect"].ToString();

            remoteReconnect = string.Compare(configArgs, "Y", true) == 0;
            return remoteReconnect;
        }

        /// <summary>
        /// Returns the config argument's value, or an empty string when no arguments object is
        /// given.
        /// </summary>
        private static string CheckCmdLineArguments(CommandLineArguments cmdArgs)
        {
            string ret = string.Empty;
            if (cmdArgs != null)
                ret = cmdArgs["config"].ToString();
            return ret;
        }
  
        /// <summary>
        /// Decides whether the setting form may close. A cancel always closes it. A confirm either
        /// restarts the application, when remoting is already set up in this process, or configures
        /// remoting and checks the login, keeping the form open on failure so the user can correct
        /// the entries.
        /// </summary>
        public static void rs_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            RemoteSetting remoteSettingFrm = (RemoteSetting)sender;

            if (remoteSettingFrm.IsCancelled)
            {
                IsCancelled = true;
                // Mono validates every field before closing; a cancel closes all the same.
                e.Cancel = false;
            }
            else
            {
                // Shows a wait cursor during the connection work; the finally block restores it on
                // every path.
                remoteSettingFrm.Cursor = Cursors.WaitCursor;
                try
                {
                    RemoteConnectionMonitor rm = RemoteConnectionMonitor.GetInstance();
                    // Set by SetupRemoteConnection once remoting has been configured in this
                    // process.
                    if (rm.RemoteConnectionEstablished)
                    {
                        IsCancelled = true;
                        // IsCancelled is set first so Main does not go on to open a monitor form.
                        EvneviaMonitorUtility.RestartApplication();
                    }
                    else
                    {
                        // A failed configuration or an invalid login sets e.Cancel, so the form
                        // stays open for another attempt.
                        if (ConstructRemoteConnectionConfiguration())
                        {
                            if (!IsValidUserLogin())
                            {
                                AppConfigSetting configSetting = AppConfigSetting.GetInstance();
                                string inValidLoginMessage = "Invalid login information";
                                if (configSetting != null)
                                    inValidLoginMessage = NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, configSetting.ApplicationName, "InvalidUserLogin"), inValidLoginMessage);

                                MessageBox.Show(inValidLoginMessage, "Error login", System.Windows.Forms.MessageBoxButtons.OK);
                                e.Cancel = true;
                            }
                        }
                        else
                            e.Cancel = true;

                        remoteSettingFrm.Cursor = Cursors.Default;                        
                    }                    
                }
                catch (Exception ex)
                {
                    // Any exception keeps the form open, and is logged and shown.
                    e.Cancel = true;
                    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                    MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                finally
                {
                    if (sender is Form)
                        ((Form)sender).Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Returns true only when a last-used login profile exists, the factory yields a remote
        /// object and the server accepts the stored login and password. A missing profile, a null
        /// object or an exception gives false; an exception is also logged and shown.
        /// </summary>
        private static bool IsValidUserLogin()
        {
            bool isValidLogin = false;
            WmsAdminUserLoginProfileVO loginProfileVO = WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();
            if (loginProfileVO != null)
            {
                try
                {
                    IRemoteWmsCommFactory commFactory = new RemoteWmsCommFactory();
                    if (commFactory != null)
                    {
                        IRemoteWmsComm remoteObject = commFactory.GetNewInstance();
                        if (remoteObject != null)
                            isValidLogin = remoteObject.IsValidLoginUser(loginProfileVO.WmsServerLogin, loginProfileVO.WmsServerPwd, true);
                    }
                }
                catch (Exception e)
                {
                    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
                    MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            } 

            return isValidLogin;
        }
        
        /// <summary>
        /// Does nothing for an empty name or a missing file. On success it marks the shared monitor
        /// as established, which later makes rs_Closing restart the application instead of
        /// configuring again. Errors are logged and rethrown to the caller.
        /// </summary>
        private static void SetupRemoteConnection(string configFile)
        {
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile))
            {
                if (System.IO.File.Exists(configFile))
                {
                    try
                    {
                        RemotingConfiguration.Configure(configFile);
                        RemoteConnectionMonitor rm = RemoteConnectionMonitor.GetInstance();
                        rm.RemoteConnectionEstablished = true;
                    }
                    catch (Exception e)
                    {
                        Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Generates the client remoting file from the last-used profile, then configures remoting
        /// from it. It returns false only when an exception occurs, after showing the message. A
        /// missing profile, a false generation result or an absent file all still return true
        /// without configuring remoting.
        /// </summary>
        private static bool ConstructRemoteConnectionConfiguration()
        {
            bool ret = true;
            try
            {
                WmsAdminUserLoginProfileVO loginProfileVO = WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();
                if (loginProfileVO != null && WmsAdminAppConfigSettingVOHelper.GenerateClientRemoteConfigurationFile(loginProfileVO))
                {
                    WmsAdminProfileSettingVO wmsAdminProfileSettingVO = WmsAdminAppProfileSetting.GetInstance();
                    if (wmsAdminProfileSettingVO != null && wmsAdminProfileSettingVO.WmsAdminConfigVO != null)
                    {
                        AppConfigSetting configSetting = AppConfigSetting.GetInstance();

                        // Joins the application directory with the configured client remoting file
                        // name; existence is checked here and again in SetupRemoteConnection.
                        string configFile = FileTool.FilePath(configSetting.ApplicationPath, wmsAdminProfileSettingVO.WmsAdminConfigVO.ClientRemotingConfigurationFile);
                        if (File.Exists(configFile))
                            SetupRemoteConnection(configFile);
                    }
                }
            }
            catch (Exception e)
            {
                ret = false;
                MessageBox.Show(e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return ret;
        }

        /// <summary>
        /// Only records acceptance; it never sets e.Cancel, so the disclaimer always closes.
        /// </summary>
        private static void disclaimer_Closing(object sender, CancelEventArgs e)
        {
            Disclaimer disclaimer = (Disclaimer)sender;
            if (disclaimer.IsAccepted)
                IsAccepted = true;
        }
    }
}
