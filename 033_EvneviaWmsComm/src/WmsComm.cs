/*
 * Runs as a Windows service that hosts .NET Remoting objects described in a configuration file
 * next to the executable, and keeps logging what it hosts. On start, StartProcessHandler gets the
 * executable's folder and name, loads a log4net file whose name comes from the assembly name, and
 * checks that the remoting file exists. It then applies the remoting configuration and starts a
 * worker thread. The worker runs ShowInfoMSG, which logs the host, the registered types and the
 * channels every three minutes while showMsgFlag stays true. On stop or dispose, StopShowMsgThread
 * clears the flag, waits up to one minute, aborts the thread if it is still running, and drops the
 * reference.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Net;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.ServiceProcess;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.StringHelper;
using log4net.Config;

namespace Evnevia.WmsComm
{
    public class WmsComm : System.ServiceProcess.ServiceBase
    {
        #region Member variables
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Stays null when the log4net file is missing. Only the final start message checks for
        /// null; the other logging calls pass the value on unchanged.
        /// </summary>
        log4net.ILog iLog = null;        
        string log4netConfigFile = string.Empty;
        string remotingConfigFile = string.Empty;
        string appExePath = string.Empty;
        string appExeName = string.Empty;
        Thread showMsgThread;
        /// <summary>
        /// Minutes between two info dumps; 3.0 becomes a 180-second sleep through
        /// TimeSpan.FromMinutes.
        /// </summary>
        private const double SleepTimeToShowMsg = 3.0;
        /// <summary>
        /// Minutes StopShowMsgThread waits for the worker to end before it aborts the thread.
        /// </summary>
        private const double ThreadJoinWaitMin = 1.0;
        /// <summary>
        /// Read by the worker on each loop pass and set to false only in StopShowMsgThread.
        /// </summary>
        private bool showMsgFlag = true;
        private const string ApplicationProductName = "Evnevia Message Remoting Communication Service";        
        #endregion
                
        public WmsComm() { InitializeComponent(); }       

        /// <summary>
        /// The main entry point for the process.
        /// </summary>
        static void Main() { ServiceBase.Run(new WmsComm()); }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "WmsComm";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (components != null) components.Dispose();
                // Disposing also stops the worker thread, so the thread does not outlive the
                // service object.
                if (showMsgThread != null) StopShowMsgThread();
            }
            base.Dispose(disposing);
        }

        protected override void OnStart(string[] args) { StartProcessHandler(); }
        protected override void OnStop() { StopShowMsgThread(); }
        

        #region Private methods
        private void ListClientActivatedServiceTypes()
        {
            foreach (ActivatedServiceTypeEntry entry in RemotingConfiguration.GetRegisteredActivatedServiceTypes())
                Log4NetHelper.WriteInfoLog(iLog,string.Format("Registered ActivatedServiceType: {0}", entry.TypeName));
        }
        private void ListWellKnownServiceTypes()
        {
            foreach (WellKnownServiceTypeEntry entry in RemotingConfiguration.GetRegisteredWellKnownServiceTypes())
                Log4NetHelper.WriteInfoLog(iLog,string.Format("{0} is available at {1}...... ", entry.TypeName, entry.ObjectUri));
        }
        private void ListRegisteredChannels()
        {
            IChannel[] channels = ChannelServices.RegisteredChannels;
            foreach (IChannel channel in channels)
                Log4NetHelper.WriteInfoLog(iLog, string.Format("Channel-Name='{0}'; Priority='{1}'", channel.ChannelName, channel.ChannelPriority));
        }
        private void ShowInfoMSG()
        {
            try
            {
                while (showMsgFlag)
                {
                    // Logs only the first address resolved for the local host name.
                    Log4NetHelper.WriteInfoLog(iLog, string.Format("Host Name {0} with IP address {1}", Dns.GetHostByName(Dns.GetHostName()).HostName, Dns.Resolve(Dns.GetHostName()).AddressList[0].ToString()));
                    Log4NetHelper.WriteInfoLog(iLog, "Remote object(s) are running as follows :-");
                    ListClientActivatedServiceTypes();
                    ListWellKnownServiceTypes();
                    ListRegisteredChannels();
                    GC.Collect();
                    // The flag is checked only after this sleep, so a stop request can wait up to
                    // three minutes. That is longer than the one-minute join, so the worker is
                    // then aborted.
                    Thread.Sleep(TimeSpan.FromMinutes(SleepTimeToShowMsg));                    
                }
            }
            catch { }
        }

        private void StartProcessHandler()
        {
            appExePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            appExeName = Assembly.GetExecutingAssembly().GetName().Name;
            // Throwing here makes the service fail to start instead of running without a
            // configuration.
            if (!(this.PrepareAppConfigSetting()))
                  throw new ArgumentException(ClassVars.WmsCommGetConfigExceptionMsg);
            try
            {
                showMsgThread = new Thread(new ThreadStart(ShowInfoMSG));
                // Reads channels and service types from host.exe.config. This must run before the
                // worker starts, so that the first dump lists them.
                RemotingConfiguration.Configure(this.remotingConfigFile);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                showMsgThread.Start();
                showMsgThread.IsBackground = true;
            }
            catch(Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(e),MethodInfo.GetCurrentMethod().Name);
                // Rethrows after logging, so a bad remoting configuration also fails the service
                // start.
                throw;
            }
            if (iLog != null)
            Log4NetHelper.WriteInfoLog(iLog,string.Format(ClassVars.WmsCommStartMsg,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));
        } 

        /// <summary>
        /// Turns any setup exception into false, and StartProcessHandler turns that into an
        /// ArgumentException.
        /// </summary>
        private bool PrepareAppConfigSetting()
        {
            bool isSuccessfulFlag = true;
            try
            {
                this.SetupLog4NetConfigFile();
                this.SetupRemotingConfigFile();
            }
            catch (Exception e)
            {
                // There is not iLog available for write log message.
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(e),MethodInfo.GetCurrentMethod().Name);
                isSuccessfulFlag = false;
            }
            return isSuccessfulFlag;
        }

        private void SetupLog4NetConfigFile()
        {
            // For example, the assembly name WmsComm gives the file name WmsCommLog4NetConfig.xml.
            string log4netFileName = string.Format("{0}{1}",this.appExeName,ClassVars.Log4NetConfigFileSuffix);
            this.log4netConfigFile = FileTool.FilePath(this.appExePath, log4netFileName);
            // A missing log4net file is not an error: no logger is created and start continues
            // with iLog null.
            if (!(CheckNullEmptyString.IsNullEmptyString(this.log4netConfigFile))
                && (File.Exists(this.log4netConfigFile)))
            {
                XmlConfigurator.Configure(new System.IO.FileInfo(this.log4netConfigFile));
                this.iLog = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
            }
        }

        private void SetupRemotingConfigFile()
        {
            this.remotingConfigFile = FileTool.FilePath(this.appExePath,ClassVars.RemotingConfigFileName);
            // A missing remoting file, unlike the log4net file, is fatal. PrepareAppConfigSetting
            // catches this exception and returns false.
            if ((CheckNullEmptyString.IsNullEmptyString(this.remotingConfigFile))
                || (!System.IO.File.Exists(this.remotingConfigFile)))
                throw new ArgumentNullException(ClassVars.WmsCommRemotingConfigFileNotExistException);
        }

        private void StopShowMsgThread() 
        {
            // Any exception is swallowed, and the finally block clears the reference, so later
            // calls from OnStop or Dispose do nothing.
            try
            {
                // Signals only a thread that is still running; a thread that was never started or
                // has already ended is just released.
                if ((showMsgThread != null) && (showMsgThread.IsAlive))
                {
                    this.showMsgFlag = false;
                    // Join returns false when the one-minute timeout passes with the worker still
                    // running.
                    if (!showMsgThread.Join(TimeSpan.FromMinutes(ThreadJoinWaitMin)))
                        showMsgThread.Abort();
                }
            }
            catch { }
            finally { showMsgThread = null; }
        }
    }
    #endregion
}
