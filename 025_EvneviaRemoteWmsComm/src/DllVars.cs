/*
 * Provides a remotable object that loads two layers of configuration when it is built, then checks
 * users against configured profiles, updates their stored passwords, reads statistics and
 * monitored folders, creates dated subfolders and starts, stops or restarts Windows services by
 * name. Construction fills the shared AppConfigSetting singleton with this assembly's folder, name
 * and version. It then reads the application configuration file, the comm configuration that file
 * names, and the service configuration the comm configuration names in turn, before turning on
 * logging and validating the result. Passwords are compared and stored as Base64 MD5 digests, so
 * clients may send either plain text or an already hashed value. The object acts as its own lease
 * sponsor: Renewal grants the configured minutes only while KeepAlive has been called recently
 * enough. The factory hands out a fresh instance per call, and each instance repeats the whole
 * configuration load.
 */
using System;
using System.Collections;
using System.Text;
using System.ServiceProcess;

using IRemoteObjectInterface;

using Evnevia.ValueObjects;
using Evnevia.AppSettingConfiguration;

using Common;
using Common.ObjectHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.DirectoryHelper;

using Evnevia.ValueObjects.ValueObjectHelper;

using Evnevia.ValueObjects.WmsCommRemoteConfigurationVO;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.DbDataService;
using Evnevia.DbDataService.Helper;

namespace Evnevia.Remote.WmsComm
{
	/// <summary>
	/// Summary description for DllVars.
	/// </summary>
	public sealed class DllVars
	{
		#region Declaration
		/// <summary>
		/// Message of the ArgumentException the constructor throws when PrepareAppConfigSetting
		/// reports that the configuration chain could not be loaded.
		/// </summary>
		public const string WmsCommGetConfigExceptionMsg = @"Cannot initialize application configuration setting.";

		public const string WmsAppConfigSettingVONullReferenceMsg = @"Wms Application configuration setting value object is null reference.";
		public const string WmsAppConfigSettingFileNullReferenceMsg = @"Wms Application configuration file is null reference or does not exist.";
		#endregion

		#region Method

		/// <summary>
		/// The private constructor keeps this holder of message constants from being instantiated.
		/// </summary>
		private DllVars()
		{
		}
		#endregion
	}

	/// <summary>
	/// Summary description for RemoteWmsComm.
	/// </summary>
	public class RemoteWmsComm : MarshalByRefObject, IRemoteWmsComm
	{
		#region Declaration
		/// <summary>
		/// Stays null until configuration loads. PrepareAppConfigSetting assigns it only after the
		/// file chain is read, and the constructor assigns it again before validation.
		/// </summary>
		private log4net.ILog iLog = null;
		private bool disposedValue = false;

		/// <summary>
		/// Seconds UpdateLoginUserPassword waits before retrying when TimedLock cannot take the
		/// shared lock.
		/// </summary>
		private const int SleepTimeThreadSec = 5;
		/// <summary>
		/// Default minutes for both the lease renewal and the keep-alive span. It is also used when
		/// KeepAlive receives a renewal of zero or less.
		/// </summary>
		private const int DefaultKeepAliveMin = 10;
		/// <summary>
		/// Minutes to wait for Running or Stopped after Start or Stop in StartService, StopService
		/// and the start step of RestartService.
		/// </summary>
		private const int TimeoutMin = 1;
		private const string ApplicationProductName = @"Evnevia Remoting WmsComm";

		//for lifetime lease sponsor
		private object syncLockObj = new object();

		/// <summary>
		/// Read by Renewal to decide whether to extend the lease. Each KeepAlive call sets it.
		/// </summary>
		private bool _keepingAlive = true;
		private int _renewalMin = DefaultKeepAliveMin;
		/// <summary>
		/// Time of the latest KeepAlive call. It starts at construction time, so a new object is
		/// renewed for its first _reqKeepAliveSpan minutes without any call.
		/// </summary>
		private DateTime _lastReqKeepAlive = DateTime.Now;
		private int _reqKeepAliveSpan = DefaultKeepAliveMin;
		#endregion

		#region Constructor
		/// <summary>
		/// Configuration is loaded first, and a false result aborts construction with
		/// ArgumentException. Validation errors from CheckConfigSettingContent are logged and
		/// rethrown.
		/// </summary>
		public RemoteWmsComm()
		{
			if ( !this.PrepareAppConfigSetting() )
			{
				throw new ArgumentException(DllVars.WmsCommGetConfigExceptionMsg);
			}

			try
			{
				iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

				this.CheckConfigSettingContent();
			}
            catch (Exception ex)
            {
                if (iLog != null)
                {
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    throw ex;
                }
            }
        }
        #endregion

        #region Interface Routine

        #region IRemoteObjectInterface.IRemotingObject Members
#pragma warning disable 1591
        /// <summary>
        /// Both interface overloads go to the public KeepAlive with the default renewal. The flag
        /// form lets a client ask for the lease to lapse.
        /// </summary>
        void IRemotingObject.KeepAlive(bool keepAliveFlag)
		{
			this.KeepAlive(keepAliveFlag, DefaultKeepAliveMin);
		}
		void IRemotingObject.KeepAlive()
		{
			this.KeepAlive(true, DefaultKeepAliveMin);
		}
#pragma warning restore 1591

		#endregion

		#region IRemoteWmsCtrl Members
		/// <summary>
		/// Updates the password of a configured login user and reloads the configuration.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="isMD5Value"></param>
		/// <returns></returns>
		public bool UpdateLoginUserPassword(string user, string password, bool isMD5Value) 
		{
			bool result = true;
			
			try
			{
				// An empty user returns false without taking the lock or touching the file.
				if (CheckNullEmptyString.IsNullEmptyString(user))
				{
					result = false;
				}
				else
				{
					bool isRequested = false;

					// Loops until the lock is taken. Each LockTimeoutException sleeps
					// SleepTimeThreadSec seconds and tries again, so the call does not return
					// while another holder keeps the lock.
					while (!isRequested)
					{
						try
						{
							TimedLock obj;

							using (obj = TimedLock.Lock(this.syncLockObj))
							{
								// Writes the password to the application configuration file under
								// the lock. The configuration is then reread so the in-memory user
								// profiles match the file.
								result = UpdateUserProfileRecord(user, password, isMD5Value);
								isRequested = true;
							
								AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

								// The reload is on the left of &&, so it runs even when the write
								// failed. Example: a write of false and a reload of true gives
								// false.
								result = GetWmsCommConfigurationContent(appConfigSetting.ApplicationConfigurationFile) && result;
							}
						}
						catch (LockTimeoutException)
						{
							isRequested = false;
							System.Threading.Thread.Sleep(TimeSpan.FromSeconds(SleepTimeThreadSec));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
				result = false;
			}
			
			return result;
		}

		/// <summary>
		/// Gets the statistic figures between the given dates.
		/// </summary>
		/// <param name="fromDate"></param>
		/// <param name="toDate"></param>
		/// <returns></returns>
		public ArrayList GetWmsStatisticFigure (DateTime fromDate, DateTime toDate)
		{
			ArrayList result = new ArrayList(Byte.MaxValue);
			
			try
			{
				//check wms logger database connection
				DbDataServiceHelper.CheckWmsLoggerConnection();
				
				// The logger database connection is checked before querying. Any exception from
				// the check or the query is logged and null is returned, so callers must tell null
				// apart from an empty list.
				Evnevia.DbDataService.WmsDbDataService.WmsDataService service = new Evnevia.DbDataService.WmsDbDataService.WmsDataService();

				return( service.GetWmsStatisticInfoList(fromDate, toDate) );
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
				return( null );
			}
		}

		/// <summary>
		/// Creates a unique date time sub folder under the given root folder.
		/// </summary>
		/// <param name="rootFolder"></param>
		/// <returns></returns>
		public string CreateNewUniqueDateTimeSubFolder (string rootFolder)
		{
			string result = string.Empty;

			try
			{
				// A null or empty root, or a root that does not exist, returns an empty string
				// without creating anything. Any exception also returns an empty string.
				if ( !CheckNullEmptyString.IsNullEmptyString(rootFolder) )
				{

					if (System.IO.Directory.Exists(rootFolder))
					{
						//create unique root file directory base on date time
						System.IO.DirectoryInfo rootFolderInfo = new System.IO.DirectoryInfo(rootFolder);
						// DirectoryTool chooses the folder name, and the full path of the created
						// folder is returned.
						System.IO.DirectoryInfo rootCreatedFolderInfo = DirectoryTool.CreateUniqueDateTimeFolder(rootFolderInfo);

						result = rootCreatedFolderInfo.FullName;
					}
				}
			}
			catch (Exception ex)
			{
				result = string.Empty;

				if (iLog != null)
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}

			return(result);
		}
		
		/// <summary>
		/// Gets the wms application configuration setting.
		/// </summary>
		/// <param name="configFile"></param>
		/// <returns></returns>
		public WmsAppConfigSetting GetWmsAppConfigurationSetting(string configFile)
		{
			// configFile is not read. The service configuration singleton is returned as it stood
			// after the last load by the constructor or a password update.
			return(WmsAppConfigSetting.GetInstance());
		}

		/// <summary>
		/// Gets the monitored folder list.
		/// </summary>
		/// <returns></returns>
		public ArrayList GetWmsMonitorFolderList()
		{
			ArrayList result = null;

			try
			{
				//get configuration setting
				WmsCommAppConfigSetting commConfigSetting = WmsCommAppConfigSetting.GetInstance();
				// Returns null when the comm singleton or the service singleton is missing, and
				// also on error.
				if ( commConfigSetting != null )
				{
					WmsAppConfigSetting configSetting = this.GetWmsAppConfigurationSetting(
						commConfigSetting.WmsCommConfig.WmsSvcConfigurationSetting);
					
					if (configSetting != null)
					{
						result = configSetting.WmsMonitorFolderList;
					}
				}
			}
			catch (Exception ex)
			{
				result = null;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}

			return(result);
		}

		/// <summary>
		/// Checks whether the user and password match a configured login user.
		/// </summary>
		/// <returns></returns>
		public bool IsValidLoginUser(string user, string password, bool isMD5Value)
		{
			bool result = false;

			// An empty user is rejected here before any profile is searched. Any profile found by
			// GetLoginUserProfileVO counts as valid.
			if ( !CheckNullEmptyString.IsNullEmptyString(user) )
			{
				if ( GetLoginUserProfileVO(user, password, isMD5Value) != null)
				{
					result = true;  //verified
				}
			}

			return(result);
		}
		/// <summary>
		/// Gets the MD5 hash value of the given string.
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public string GetMD5HashValue(string val)
		{
			// Gives the same Base64 MD5 form the profiles store, so a client can hash once and
			// then pass isMD5Value as true.
			return(MD5(val));
		}
		/// <summary>
		/// Gets the user profile of the given login user.
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="isMD5Value"></param>
		/// <returns></returns>
		public WmsCommUserProfileVO GetConnectionUserProfileInfo(string user, string password, bool isMD5Value)
		{
			// Returns the matched profile object itself. It returns null when nothing matches, the
			// user is empty or an error occurs.
			return( GetLoginUserProfileVO(user, password, isMD5Value) );
		}
		
#pragma warning disable 1591
		public bool ServiceExist(string serviceName)
		{
			bool result = false;

			try
			{
				// An empty name returns false. Otherwise every installed service is enumerated and
				// ServiceName is compared with ordinal, case-sensitive equality, so a display name
				// or a name with different casing is not found.
				if ( !CheckNullEmptyString.IsNullEmptyString(serviceName) )
				{
					ServiceController[] svcController = ServiceController.GetServices();
					foreach (ServiceController svc in svcController)
					{
						if ( String.Equals(svc.ServiceName, serviceName) )
						{
							result = true;
							break;
						}
					}
				}
				
				return( result );
			}
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }

        public bool ServiceIsStarted(string serviceName)
        {
            bool result = false;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(serviceName))
                {
                    // Creating the controller does not check that the service exists. Reading
                    // Status for an unknown name throws, and the exception is logged and rethrown.
                    ServiceController svcController = new ServiceController(serviceName);
                    if (svcController.Status == ServiceControllerStatus.Running)
                    {
                        result = true;
                    }
                }

                return (result);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;

            }
        }

        public ServiceController GetServiceController(string serviceName)
        {
            ServiceController result = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(serviceName))
                {
                    // An empty name gives null. Any other name gets a controller without a check
                    // that the service exists.
                    result = new ServiceController(serviceName);
                }

                return (result);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }

        public bool RestartService(string serviceName)
        {
            bool result = false;

            try
            {
                // Existence is checked first, so an unknown name returns false instead of raising
                // an exception from the controller.
                if (this.ServiceExist(serviceName))
                {
                    ServiceController svcController = this.GetServiceController(serviceName);

                    if (svcController != null)
                    {
                        // Only a running service is stopped, and the wait for Stopped has no time
                        // limit. A service in any other state goes straight to Start.
                        if ( this.ServiceIsStarted(serviceName) )
                        {
                            svcController.Stop();
                            svcController.WaitForStatus(ServiceControllerStatus.Stopped);
                        }

                        svcController.Start();
                        // If Running is not reached within TimeoutMin minutes, WaitForStatus
                        // throws, and the exception is logged and rethrown rather than turned into
                        // false.
                        svcController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(TimeoutMin));

						// Status is read again through a new controller, so the result reflects
						// the service after the wait.
						result = this.ServiceIsStarted(serviceName);
                    }
                }

                return (result);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }

        public bool StartService(string serviceName)
        {
            bool result = false;

            try
            {
                if (this.ServiceExist(serviceName))
                {
                    ServiceController svcController = this.GetServiceController(serviceName);

                    if (svcController != null)
                    {
                        // A service that is already running counts as success without a Start
                        // call.
                        if ( this.ServiceIsStarted(serviceName) )
                        {
							result = true;
                        }
                        else
                        {
	                        svcController.Start();
	                        svcController.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(TimeoutMin));

							result = this.ServiceIsStarted(serviceName);
                        }
                    }
                }

                return (result);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }

        public bool StopService(string serviceName)
        {
            bool result = false;

            try
			{
                if ( this.ServiceExist(serviceName) )
				{
					ServiceController svcController = this.GetServiceController(serviceName);
                     
                    if (svcController != null)
                    {
                        // Checks this controller's own Status instead of calling ServiceIsStarted.
                        // A stopped service returns true at once, and any other state, paused
                        // included, is sent Stop.
                        if (svcController.Status == ServiceControllerStatus.Stopped)
	                    {
	                         result = true;
	                    }
                        else
                        {
	                        svcController.Stop();
	                        svcController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(TimeoutMin));

							// Reached only after the wait has seen Stopped. The state is read
							// again through a new controller and compared against Running.
							result = !this.ServiceIsStarted(serviceName);  
						}
                    }
				}

                return (result);
			}
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                throw ex;
            }
        }
#pragma warning restore 1591

		#endregion

		#region ISponsor Members

		/// <summary>
		/// Gets whether the object is kept alive.
		/// </summary>
		public bool KeepAliveFlag
		{
			get
			{
				return _keepingAlive;
			}
		}
		/// <summary>
		/// Requests the object to be kept alive for the given renewal minutes.
		/// </summary>
		/// <param name="keepAlive"></param>
		/// <param name="renewalMin"></param>
		public void KeepAlive(bool keepAlive, int renewalMin)
		{
			try
			{
				// The request time is stamped even when keepAlive is false, so a false flag makes
				// Renewal return zero from then on.
				this._keepingAlive = keepAlive;
				this._lastReqKeepAlive = DateTime.Now;

				// Example: KeepAlive(true, 0) or a negative value stores the default of 10
				// minutes, and KeepAlive(true, 30) stores 30.
				if (renewalMin > 0)
				{
					this._renewalMin = renewalMin;
				}
				else
				{
					this._renewalMin = DefaultKeepAliveMin;
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Gets or sets the lease renewal minutes.
		/// </summary>
		public int RenewalMinute
		{
			get 
			{ 
				return(this._renewalMin); 
			}
			set
			{
				// The setters take the same lock as UpdateLoginUserPassword, so they wait while a
				// password update holds it.
				using (TimedLock.Lock(this.syncLockObj))
				{
					this._renewalMin = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the keep alive request span in minutes.
		/// </summary>
		public int KeepAliveSpan
		{
			get
			{
				return(this._reqKeepAliveSpan);
			}
			set
			{
				using (TimedLock.Lock(this.syncLockObj))
				{
					this._reqKeepAliveSpan = value;
				}
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			// Only the first call releases references, because disposedValue is set in the finally
			// block.
			Dispose(true);
		}
		#endregion

		#region ISponsor Members

		/// <summary>
		/// Renews the lease while keep alive requests are recent.
		/// </summary>
		/// <param name="lease"></param>
		/// <returns></returns>
		public TimeSpan Renewal(System.Runtime.Remoting.Lifetime.ILease lease)
		{
			try
			{
				// Example: with a span of 10 minutes and the flag true, a KeepAlive 4 minutes ago
				// renews for _renewalMin minutes, while one 11 minutes ago returns zero. A zero
				// TimeSpan tells the remoting lifetime service not to extend the lease, so it
				// expires.
				TimeSpan tSpan = DateTime.Now.Subtract(this._lastReqKeepAlive);
				if (tSpan.TotalMinutes <= this._reqKeepAliveSpan)
				{
					if (this._keepingAlive)
					{
						return (TimeSpan.FromMinutes(this._renewalMin));
					}
					else
					{
						return (TimeSpan.Zero);
					}
				}
				else
				{
					return (TimeSpan.Zero);
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
				return (TimeSpan.Zero);
			}
		}

		#endregion
		
		#endregion
		
		#region Private Routine

		/// <summary>
		/// A plain password is hashed before it is written, so the stored value has the same digest
		/// form GetLoginUserProfileVO compares against. Errors are logged and returned as false.
		/// </summary>
		private bool UpdateUserProfileRecord(string user, string password, bool isMD5Value)
		{
			try
			{
				//check configuration setting
				AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

				//update user password
				return ( WmsCommAppConfigSettingVOHelper.UpdateUserProfileConfigurationInfo(
					appConfigSetting.ApplicationConfigurationFile, 
					user, 
					isMD5Value ? password : MD5(password))
				);
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
				return (false);
			}
		}

		/// <summary>
		/// Throws when the loaded settings are invalid. The constructor logs the exception and
		/// rethrows it.
		/// </summary>
		private void CheckConfigSettingContent()
		{
			//check configuration setting VO
			WmsCommAppConfigSettingVOHelper.ValidateWmsCommConfigurationSetting();
		}

		/// <summary>
		/// The singleton's path, display name, name and version are set before the helper reads the
		/// configuration file. The comm configuration is read only if that read succeeded, from the
		/// file path the read leaves on the singleton.
		/// </summary>
		private bool PrepareAppConfigSetting()
		{
			bool result = true;

			AppConfigSetting configSetting = AppConfigSetting.GetInstance();
			if (configSetting != null)
			{
				configSetting.ApplicationPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				configSetting.ApplicationDisplayName = ApplicationProductName;
				configSetting.ApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
				configSetting.ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}

			AppConfigSettingHelper configHelper = new AppConfigSettingHelper();

			//get application configuration file
			result = configHelper.GetAppConfigSettingContent();
			if (result)
			{
				//get wms comm configuration content
				result = GetWmsCommConfigurationContent(configSetting.ApplicationConfigurationFile);
			}

			//allow to load log settings
			if (result)
				iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

			// The instantiation notice is written whether or not loading succeeded.
			Log4NetHelper.WriteInfoLog(iLog, String.Format(@"Remote object {0} is instanced at {1}", 
				System.Reflection.Assembly.GetExecutingAssembly().Location, 
				DateTime.Now.ToString(@"yyyy-MMM-dd HH:mm:ss")) );

			return(result);
		}

		private bool GetWmsCommConfigurationContent(string configFile)
		{
			bool result = true;

			try
			{
				// A null, empty or missing file path skips loading and leaves result true.
				if ( !CheckNullEmptyString.IsNullEmptyString(configFile) && System.IO.File.Exists(configFile) )
				{
					//get wms comm configuration setting
					if ( !WmsCommAppConfigSettingVOHelper.GetWmsCommAppConfigSetting(configFile) )
					{
						result = false;
					}
					else
					{
						//get comm configuration setting
						WmsCommAppConfigSetting commConfigSetting = WmsCommAppConfigSetting.GetInstance();

						if ( commConfigSetting != null )
						{
							//get wms application configuration setting
							if ( !WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(commConfigSetting.WmsCommConfig.WmsSvcConfigurationSetting) )
							{
								result = false;
							}
							else
							{
								WmsAppConfigSetting configSetting = WmsAppConfigSetting.GetInstance();
								configSetting.WmsConfigInstance.LoggerDb = commConfigSetting.WmsCommConfig.WmsSvcLogger;

								configSetting.DbConnectionString = configSetting.BuildupDbConnectionString();
							}
						}
						else result = false;
					}
				}
			}
			catch (Exception ex)
			{
				result = false;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}

			return (result);
		}

		private WmsCommUserProfileVO GetLoginUserProfileVO(string user, string pwd, bool isMD5Value)
		{
			WmsCommUserProfileVO result = null;
			WmsCommAppConfigSetting configSetting = WmsCommAppConfigSetting.GetInstance();
			
			try
			{
				if ( !CheckNullEmptyString.IsNullEmptyString(user) )
				{
					// A null password is treated as empty. MD5 returns an empty string for empty
					// input.
					string newPassword = NullVal.IfNullStringVal(pwd, String.Empty);
					if ( configSetting != null && configSetting.WmsCommUserProfileList != null && configSetting.WmsCommUserProfileList.Count > 0 )
					{
						foreach (WmsCommUserProfileVO profile in configSetting.WmsCommUserProfileList)
						{
							//compare user
							if ( String.Compare(profile.UserName.Trim(), user, true) == 0 )
							{
								//comapre password
								if ( String.Equals(profile.Password.Trim(), isMD5Value ? newPassword : MD5(newPassword)) )
								{
									result = profile;
									break;
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				result = null;
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
			}

			return(result);
		}

		private string MD5(string input)
		{
			// Null or empty input returns an empty string without hashing. Other input is hashed
			// from its UTF-8 bytes into a 16-byte digest, which Base64 turns into 24 characters
			// ending in "==".
			if ( !CheckNullEmptyString.IsNullEmptyString(input) )
			{
				System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider ();
                    
				byte[] buffer = System.Text.Encoding.UTF8.GetBytes(input);
				byte[] data = md5.ComputeHash(buffer);

				return (System.Convert.ToBase64String(data));
			}
			else return(string.Empty);
		}

		private void Dispose(bool disposing)
		{
			try
			{
				// References are cleared only on the first call. The finally block marks the
				// object disposed even when the release throws.
				if (!this.disposedValue)
				{
					//release objects
					if (this.syncLockObj != null) this.syncLockObj = null;
					if (this.iLog != null) this.iLog = null;
			
					if(disposing)
					{
						// free other managed objects that implement
						// IDisposable only
					}
				}
			}
			catch
			{}
			finally
			{
				this.disposedValue = true;

				try
				{
					GC.SuppressFinalize(this);
					GC.Collect();
				}
				catch
				{}
			}
		}
		#endregion
	}

	/// <summary>
	/// Factory creating remote wms comm instances.
	/// </summary>
	public class RemoteWmsCommFactory : MarshalByRefObject, IDisposable, IRemoteWmsCommFactory
	{
		#region Declaration
		/// <summary>
		/// Set in the finally block of Dispose, so later calls skip the release step.
		/// </summary>
		private bool disposedValue = false;
		#endregion
		
		#region Constructor
		public RemoteWmsCommFactory()
		{
		}
		#endregion
		
		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

		#region IRemoteWmsCommFactory Members

		/// <summary>
		/// Creates a new remote wms comm instance.
		/// </summary>
		/// <returns></returns>
		public IRemoteWmsComm GetNewInstance()
		{
			// Each call builds a new RemoteWmsComm, which reloads all configuration and throws
			// ArgumentException when loading fails.
			return(new RemoteWmsComm() );
		}
		
		#endregion

		#region Private Routine

		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					//release objects
					if(disposing)
					{
						// free other managed objects that implement
						// IDisposable only
					}
				}
			}
			catch
			{}
			finally
			{
				this.disposedValue = true;

				// The GC calls run only on the explicit Dispose path.
				if (disposing)
				{
					try
					{
						GC.SuppressFinalize(this);
						GC.Collect();
					}
					catch
					{}
				}
			}
		}
		#endregion
	}
	
}
