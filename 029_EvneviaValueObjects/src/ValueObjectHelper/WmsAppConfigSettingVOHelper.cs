/*
 * Loads a WMS application configuration from an XML file into the shared WmsAppConfigSetting
 * singleton, then checks and completes that configuration before use. GetWmsAppConfigSetting
 * clears the singleton and reads the file as a DataSet. Each known table is handed to its own
 * loader, which turns rows into value objects and adds them to the singleton.
 * ValidateWmsConfigurationSetting must run after loading because it reads the loaded WmsConfigVO.
 * It throws on the first missing required setting, and it also fills empty folder settings with
 * generated paths and creates missing directories on disk.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;

using log4net;

using DBHelper;
using DBHelper.DataTableHelper;
using DBHelper.DataSetHelper;

using Common;
using Common.DateTimeHelper;
using Common.StringHelper;
using Common.ObjectHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.SystemHelper;
using Common.DetermineValueHelper;

using Evnevia.ValueObjects.WmsConfigurationVO;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
	/// <summary>
	/// WmsAppConfigSettingVOHelper
	/// </summary>
	public class WmsAppConfigSettingVOHelper
	{
		#region Class Implementation
		/// <summary>
		/// The constructor is private, so the class is never instantiated and every member is used
		/// through the class name.
		/// </summary>
		private WmsAppConfigSettingVOHelper()
		{
		}
		#endregion

		#region GetWmsAppConfigSetting()
		/// <summary>
		/// GetWmsAppConfigSetting()
		/// </summary>
		/// <param name="configFile">
		/// string
		/// </param>
		/// <returns>
		/// bool
		/// </returns>
		public static bool GetWmsAppConfigSetting(string configFile)
		{
			// Reports success by return value instead of throwing, so callers only need to check
			// the flag. Exceptions are logged, not rethrown.
			bool resultFlag = true;

			try
			{
				// An empty path or a missing file only marks the result false. Loading is still
				// attempted below, and the loader repeats the same check, so it skips reading and
				// leaves the singleton cleared.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile)
					|| (File.Exists(configFile) == false) )
				{
					resultFlag = false;
				}

				// A load failure, for example an exception caught inside the loader, also turns
				// the result false.
				if (LoadWmsConfigSettingContent(configFile) == false)
				{ resultFlag = false; }
			}
			catch (Exception eX)
			{
				// Catches what the loader lets escape, such as the null-singleton exception thrown
				// before its own try block.
				resultFlag = false;
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
			}

			return resultFlag;
		}

		#endregion

		#region ValidateWmsSystemSetting()
		/// <summary>
		/// ValidateWmsConfigurationSetting()
		/// </summary>
		public static void ValidateWmsConfigurationSetting()
		{
			// Fails fast when the singleton is unavailable, so CheckWmsConfigVOContent can use the
			// instance without a null check.
			WmsAppConfigSetting wmsAppConfig = WmsAppConfigSetting.GetInstance();
			if (wmsAppConfig == null)
			{
				throw new NullReferenceException("WmsAppConfigSetting is null reference exception");
			}
			
			CheckWmsConfigVOContent();
		}
		#endregion

		#region CheckWmsConfigVOContent()
		/// <summary>
		/// CheckWmsConfigVOContent()
		/// </summary>
		protected static void CheckWmsConfigVOContent()
		{
			// Runs the checks in a fixed order, and the first failing one stops the rest. Folders
			// created or paths filled by earlier checks are kept even when a later check throws.
			// Several checks write generated paths back into the WmsConfigVO, so after this call
			// the object may differ from what the file held.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();
			try
			{
				// This is null when no WmsConfig row was loaded, for example when the file has no
				// WmsConfig table.
				WmsConfigVO wmsConfigVO = wmsConfigSetting.WmsConfigInstance;
				if (wmsConfigVO == null)
				{
					throw new ArgumentNullException("WmsConfigVO is null reference.");
				}

				// check aes
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(wmsConfigVO.AESPublicKey)
					|| Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(wmsConfigVO.AESPrivateKey))
				{
					throw new ArgumentException("AES public / private key is invalid.");
				}

				// check the evnevia schema section
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(wmsConfigVO.EvneviaSchemaFolder)
					|| (Directory.Exists(wmsConfigVO.EvneviaSchemaFolder) == false) )
				{
					throw new ArgumentException("Invalid Evnevia schmea folder location.");
				}

				// check the backup folder
				CheckWmsConfigVOBackupFolder(wmsConfigVO);

				// check the error folder
				CheckWmsConfigVOErrorFolder(wmsConfigVO);

				// check the email notify
				CheckWmsConfigVOSendEmailNotifySetting(wmsConfigVO);

				//check the temp incoming email folder
				CheckWmsConfigVOTempIncomingEmailFolder(wmsConfigVO);

				// check the db Logger
				CheckWmsConfigVODbLogger(wmsConfigVO);

				// check the monitoring folder if they exist
				CheckWmsMonitorFolderRecords();

				// check the RawEvneviaMessageBackupFolder
				CheckWmsRawEvneviaMessageBackupFolder(wmsConfigVO);
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);

				// Rethrows after logging, so the caller of ValidateWmsConfigurationSetting sees
				// the original exception.
				throw;
			}
		}
		#endregion

		#region CheckWmsMonitorFolderRecords()
		/// <summary>
		/// CheckWmsMonitorFolderRecords()
		/// This function will double check the configure monitor folders
		/// are exist, if not, create it !! 
		/// </summary>
		private static void CheckWmsMonitorFolderRecords()
		{
			// Reads the monitor folder list from the singleton, not from the WmsConfigVO, so it
			// only sees folders added by LoadWmsFolderSettingInfo.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();
			if ( (wmsConfigSetting.WmsMonitorFolderList != null)
				&& (wmsConfigSetting.WmsMonitorFolderList.Count > 0) )
			{
				foreach (WmsFolderSettingVO wfsVo in wmsConfigSetting.WmsMonitorFolderList)
				{
					// Rows with an empty folder name are skipped silently.
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(wfsVo.FolderName) == false)
					{
						// A missing folder is created only when monitoring is enabled for it. A
						// folder with MonitorFlag false that does not exist is left absent and
						// does not raise an error.
						if ( (Directory.Exists(wfsVo.FolderName) == false)
							&& (wfsVo.MonitorFlag == true) )
						{
							DirectoryTool.CreateDirectory(wfsVo.FolderName);
						}
					}
				}
			}
		}
		#endregion

		#region GenerateUniqueKey()
		/// <summary>
		/// GenerateUniqueKey()
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		private static string GenerateUniqueKey()
		{
			// Builds a 32-character uppercase hex key from a new GUID. For example,
			// 1b4e28ba-2fa1-11d2-883f-0016d3cca427 becomes 1B4E28BA2FA111D2883F0016D3CCA427.
			String uniqueKey = String.Empty;
			// Generation runs while holding the shared lockObj through TimedLock, so concurrent
			// callers are serialized.
			using (TimedLock TL = TimedLock.Lock(lockObj))
			{
				uniqueKey = Guid.NewGuid().ToString();
				
				// replace the '-'
				uniqueKey = uniqueKey.Replace("-", String.Empty).ToUpper();
			}

			return uniqueKey;
		}
		#endregion

		#region CheckWmsRawEvneviaMessageBackupFolder()
		/// <summary>
		/// CheckWmsRawEvneviaMessageBackupFolder()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsRawEvneviaMessageBackupFolder(WmsConfigVO obj)
		{
			// A null config is ignored rather than rejected.
			if (obj != null)
			{
				// The loader already gives a null column a default path under the application
				// folder. This branch therefore mainly handles a configured empty value, which is
				// replaced with a fresh folder under %TEMP% with a unique suffix on every
				// validation run.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.RawEvneviaMessageBackupFolder))
				{
					obj.RawEvneviaMessageBackupFolder = FileTool.FilePath(SystemTool.GetEnvVariable("TEMP"),
						string.Format("RawEvneviaMessageBackup-{0}", GenerateUniqueKey()));
				}

				// The folder is created when missing, whether the path was configured or
				// generated.
				if (Directory.Exists(obj.RawEvneviaMessageBackupFolder) == false)
				{
					DirectoryTool.CreateDirectory(obj.RawEvneviaMessageBackupFolder);
				}
			}
		}
		#endregion

		#region CheckWmsConfigVODbLogger()
		/// <summary>
		/// CheckWmsConfigVODbLogger()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsConfigVODbLogger(WmsConfigVO obj)
		{
			if (obj != null)
			{
				// A logger database path is required, and it is never generated or created.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.LoggerDb) )
				{
					throw new ArgumentNullException("Wms logger database name is null reference "
						);
				}

				// The database must already exist as a file. The loader has already joined the
				// configured value onto the application folder, so this checks that combined path.
				if (File.Exists(obj.LoggerDb) == false)
				{ throw new ArgumentNullException("Wms logger database {0} is not found."); }
			}
		}
		#endregion

		#region CheckWmsConfigVOTempIncomingEmailFolder()
		/// <summary>
		/// CheckWmsConfigVOTempIncomingEmailFolder()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsConfigVOTempIncomingEmailFolder(WmsConfigVO obj)
		{
			if (obj != null)
			{
				// An empty value is replaced with WmsIncomeEmail-<key> under %TEMP%. Because the
				// key is new each time, two validation runs on empty input produce two different
				// folders.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.IncomingEmailBackupFolder) )
				{
					obj.IncomingEmailBackupFolder = FileTool.FilePath(
						SystemTool.GetEnvVariable("TEMP"), 
						"WmsIncomeEmail-"+GenerateUniqueKey());
				}
				
				// The folder is created if missing. Failures in DirectoryTool propagate to
				// CheckWmsConfigVOContent, which logs them and rethrows.
				if (Directory.Exists(obj.IncomingEmailBackupFolder) == false)
				{
					DirectoryTool.CreateDirectory(obj.IncomingEmailBackupFolder);
				}
			}
		}
		#endregion

		#region CheckWmsConfigVOErrorFolder()
		/// <summary>
		/// CheckWmsConfigVOErrorFolder()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsConfigVOErrorFolder(WmsConfigVO obj)
		{
			if (obj != null)
			{
				// The error folder must be named, either by the file or by the loader's default
				// under the application folder. An explicit empty value therefore fails here
				// instead of being generated.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.ProcessErrorFolder))
				{ throw new ArgumentNullException("Wms error folder is null reference."); }
				
				// if not path not found ... create it !
				if (Directory.Exists(obj.ProcessErrorFolder) == false)
				{
					DirectoryTool.CreateDirectory(obj.ProcessErrorFolder);
				}
			}
		}
		#endregion

		#region CheckWmsConfigVOSendEmailNotifySetting()
		/// <summary>
		/// CheckWmsConfigVOSendEmailNotifySetting()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsConfigVOSendEmailNotifySetting(WmsConfigVO obj)
		{
			// The email checks apply only when notification sending is enabled. With the flag
			// false, empty SMTP settings are accepted.
			if (obj != null)
			{ 
				// check the email notify
				if (obj.WmsSendNotifyEmailFlag == true)
				{
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString
						(obj.NotificationSMTPServer) )
					{
						throw new ArgumentNullException
							("Wms email notification SMTP server is null reference / invalid setting.");
					}

					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.NotificationSenderEmail))
					{
						throw new ArgumentNullException
							("Wms email notification sender information is null reference."); 
					}

					// A login ID is required only when authentication is not anonymous. A null
					// authentication column maps to anonymous in the loader, so an empty login ID
					// passes in that case.
					if ( (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.NotificationSMTPLoginID)== true)
						&& (obj.NotificationSMTPAuthentication != CDO.CdoProtocolsAuthentication.cdoAnonymous) )
					{
						throw new ArgumentNullException
							("Wms email notification SMTP server login id is null reference.");
					}
				}
			}
		}
		#endregion

		#region CheckWmsConfigVOBackupFolder()
		/// <summary>
		/// CheckWmsConfigVOBackupFolder()
		/// </summary>
		/// <param name="obj">
		/// WmsConfigVO
		/// </param>
		private static void CheckWmsConfigVOBackupFolder(WmsConfigVO obj)
		{
			if (obj != null)
			{
				// An empty backup folder is an error only when backup is enabled. With backup
				// disabled it is allowed and no folder is created.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.ProcessBackupFolder) 
					&& (obj.WmsEnableBackup == true) )
				{ throw new ArgumentNullException("Wms backup folder is null reference."); }

				// A configured folder is created even when backup is disabled.
				if ( (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.ProcessBackupFolder) == false)
					&& (Directory.Exists(obj.ProcessBackupFolder) == false) )
				{
					DirectoryTool.CreateDirectory(obj.ProcessBackupFolder);
				}
			}
		}
		#endregion

		#region LoadWmsConfigSettingContent()
		/// <summary>
		/// LoadWmsConfigSettingContent()
		/// </summary>
		/// <param name="configFile">
		/// string
		/// </param>
		/// <returns>
		/// Boolean
		/// </returns>
		protected static bool LoadWmsConfigSettingContent(string configFile)
		{
			// The singleton is fetched outside the try block, so a null instance raises an
			// exception to GetWmsAppConfigSetting instead of returning false here.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();
			if (wmsConfigSetting == null)
			{
				throw new NullReferenceException("WmsAppConfigSetting is null reference exception");
			}

			// Clears earlier content before loading, so reloading does not add duplicate list
			// entries. If a table loader throws, the tables loaded before it stay in the
			// singleton.
			wmsConfigSetting.ClearContent();

			// setting the result flag to be true
			bool resultFlag = true;

			// define the resulting dataset variable to hold the configuration content
			DataSet monitorResultDs = null;
		
			// Any exception from reading the XML or from a table loader makes the method return
			// false after logging.
			try
			{ 
				// load the dataset from xml file
				if ( (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) == false)
					&& (File.Exists(configFile) == true ))
				{
					// Each table name below matches an element name in the XML file. Tables that
					// are missing are skipped, so a file with none of them loads nothing and still
					// returns true.
					monitorResultDs = DataSetFromToXML.GetDataSetFromXML(configFile);
				
					// A null DataSet or one with no tables leaves the singleton as it was after
					// clearing.
					if ( (monitorResultDs != null) && (monitorResultDs.Tables.Count > 0) )
					{
						DataTable dt = null;
					
						// load the Wms Config
						if (monitorResultDs.Tables.Contains("WmsConfig"))
						{
							dt = monitorResultDs.Tables["WmsConfig"];
							LoadWmsConfigVOSetting(dt);
						}

						// load the Wms Setting Folder
						if (monitorResultDs.Tables.Contains("WmsFolderSetting"))
						{
							dt = monitorResultDs.Tables["WmsFolderSetting"];
							LoadWmsFolderSettingInfo(dt);
						}

						// load the Wms destination folder setting
						if (monitorResultDs.Tables.Contains("WmsDestinationFolderMapper"))
						{
							dt = monitorResultDs.Tables["WmsDestinationFolderMapper"];
							LoadWmsDestinationFolderMappingInfo(dt);
						}

						// load the Wms Pop3 Monitor setting
						if (monitorResultDs.Tables.Contains("WmsPop3Setting"))
						{
							dt = monitorResultDs.Tables["WmsPop3Setting"];
							LoadWmsPop3EmailMonitorInfo(dt);
						}

						// load the Wms organization email info
						if (monitorResultDs.Tables.Contains("WmsOrganizationEmail"))
						{
							dt = monitorResultDs.Tables["WmsOrganizationEmail"];
							LoadWmsOrganizationEmailInfo(dt);
						}

						// load the Wms predefined subject officer email
						if (monitorResultDs.Tables.Contains("WmsPredefinedSubjectOfficerEmail"))
						{
							dt = monitorResultDs.Tables["WmsPredefinedSubjectOfficerEmail"];
							LoadWmsPredefinedSubjectOfficerEmailInfo(dt);
						}
					}
				}
			}
			catch (Exception eX)
			{
				// set resultFlag to be false
				resultFlag = false;

				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
			}

			return resultFlag;
		}
		#endregion

		#region LoadWmsFolderSettingInfo()
		/// <summary>
		/// LoadWmsFolderSettingInfo()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsFolderSettingInfo(DataTable dt)
		{
			// Each row is appended as a new WmsFolderSettingVO. Reading a column that the table
			// lacks throws ArgumentException, which is logged and rethrown.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			try
			{
				if ( (dt != null ) && (dt.Rows.Count > 0))
				{
					// tempID supplies fallback IDs. The argument --tempID is evaluated for every
					// row whether or not the ID column is null, so a null ID gets the negative of
					// the row's position. For example, if row 3 has a null ID it gets -3, even
					// when rows 1 and 2 had real IDs. Negative IDs therefore never collide with
					// each other.
					int tempID = 0;

					WmsFolderSettingVO wmsFolderVO;
					foreach (DataRow dr in dt.Rows)
					{
						wmsFolderVO	= new WmsFolderSettingVO();
						// Null dates fall back to MinValue and MaxValue, so an unset range means
						// always effective.
						wmsFolderVO.EffectiveFrom = NullVal.IfNullDateTimeVal
							(dr["EffectiveFrom"], DateTime.MinValue);

						wmsFolderVO.EffectiveTo = NullVal.IfNullDateTimeVal
							(dr["EffectiveTo"], DateTime.MaxValue);

						wmsFolderVO.FolderDescription = NullVal.IfNullStringVal
							(dr["FolderDesc"], string.Empty);

						wmsFolderVO.FolderName = NullVal.IfNullStringVal
							(dr["FolderName"], string.Empty);

						wmsFolderVO.ID = NullVal.IfNullIntegerVal(dr["ID"], --tempID);

						// A null MonitorFlag defaults to true, so CheckWmsMonitorFolderRecords
						// creates the folder if it does not exist.
						wmsFolderVO.MonitorFlag = NullVal.IfNullBoolVal
							(dr["MonitorFlag"], true);

						wmsConfigSetting.AddMonitorFolderInfo(wmsFolderVO);
					}
				}
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
				
				throw;
			}			
		}
		#endregion

		#region LoadWmsOrganizationEmailInfo()
		/// <summary>
		/// LoadWmsOrganizationEmailInfo()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsOrganizationEmailInfo(DataTable dt)
		{
			// Same pattern as the folder loader. Each row becomes one WmsOrganizationEmailVO, and
			// null IDs get position-based negative values.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			try
			{
				if ( (dt != null ) && (dt.Rows.Count > 0))
				{
					int tempID = 0;

					WmsOrganizationEmailVO wmsOrgVO;
					foreach (DataRow dr in dt.Rows)
					{
						wmsOrgVO = new WmsOrganizationEmailVO();

						wmsOrgVO.ID = NullVal.IfNullIntegerVal(dr["ID"], --tempID);

						// A null address becomes an empty string and is added anyway. No address
						// format check is made here.
						wmsOrgVO.EmailAddress = NullVal.IfNullStringVal(dr["EmailAddress"], string.Empty);

						wmsConfigSetting.AddOrganizationEmailInfo(wmsOrgVO);
					}
				}
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
				
				throw;
			}			
		}
		#endregion

		#region LoadWmsPredefinedSubjectOfficerEmail()
		/// <summary>
		/// LoadWmsPredefinedSubjectOfficerEmail()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsPredefinedSubjectOfficerEmailInfo(DataTable dt)
		{
			// Each row becomes one WmsPredefinedSubjectOfficerEmailVO keyed by domain and project
			// IDs. Null strings become empty, and null IDs get negative values based on position.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			try
			{
				if ( (dt != null ) && (dt.Rows.Count > 0))
				{
					int tempID = 0;

					WmsPredefinedSubjectOfficerEmailVO wmsPredefinedVO;
					foreach (DataRow dr in dt.Rows)
					{
						wmsPredefinedVO = new WmsPredefinedSubjectOfficerEmailVO();
						wmsPredefinedVO.DomainID = NullVal.IfNullStringVal(dr["DomainID"], string.Empty);
						wmsPredefinedVO.EmailAddress = NullVal.IfNullStringVal(dr["EmailAddress"], string.Empty);
						wmsPredefinedVO.ID = NullVal.IfNullIntegerVal(dr["ID"], --tempID);
						wmsPredefinedVO.ProjectID = NullVal.IfNullStringVal(dr["ProjectID"], string.Empty);
						wmsConfigSetting.AddPredefinedSubjectOfficerEmailInfo(wmsPredefinedVO);
					}
				}
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
				
				throw;
			}			
		}
		#endregion

		#region LoadWmsPop3EmailMonitorInfo()
		/// <summary>
		/// LoadWmsPop3EmailMonitorInfo()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsPop3EmailMonitorInfo(DataTable dt)
		{
			// Each row describes one POP3 mailbox to monitor and is added to the singleton. This
			// method does not look at WmsEnablePop3Monitor.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			try
			{
				if ( (dt != null ) && (dt.Rows.Count > 0))
				{
					int tempID = 0;

					WmsPop3SettingVO wpvo;
					foreach (DataRow dr in dt.Rows)
					{
						wpvo = new WmsPop3SettingVO();
						// Same negative fallback ID scheme as the other loaders: row n with a null
						// ID gets -n.
						wpvo.ID = NullVal.IfNullIntegerVal(dr["ID"], --tempID);
						wpvo.MonitorFolder = NullVal.IfNullStringVal(dr["MonitorFolder"], string.Empty);
						wpvo.Pop3AccountName = NullVal.IfNullStringVal(dr["Pop3AccountName"], string.Empty);
						wpvo.Pop3EmailAddress = NullVal.IfNullStringVal(dr["Pop3EmailAddress"], string.Empty);
						// The password is stored exactly as read from the file.
						wpvo.Pop3Password = NullVal.IfNullStringVal(dr["Pop3Password"], string.Empty);
						// A null Pop3Port column gets 110, the standard POP3 port.
						wpvo.Pop3Port = NullVal.IfNullIntegerVal(dr["Pop3Port"], 110);
						wpvo.Pop3Server = NullVal.IfNullStringVal(dr["Pop3Server"], string.Empty);
						wpvo.Pop3UserName = NullVal.IfNullStringVal(dr["Pop3UserName"], string.Empty);
						wmsConfigSetting.AddPop3MonitorInfo(wpvo);
					}
				}
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
				
				throw;
			}			
		}
		#endregion

		#region LoadWmsDestinationFolderMappingInfo()
		/// <summary>
		/// LoadWmsDestinationFolderMappingInfo()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsDestinationFolderMappingInfo(DataTable dt)
		{
			// Each row maps a domain, version, project and file extension to a destination folder.
			// Missing strings become empty, and HasBackendSystem defaults to false.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			try
			{
				if ( (dt != null ) && (dt.Rows.Count > 0))
				{
					int tempID = 0;

					WmsDestinationFolderMapperVO wmsDFM;
					foreach (DataRow dr in dt.Rows)
					{
						wmsDFM = new WmsDestinationFolderMapperVO();
						wmsDFM.DestinationFolder = NullVal.IfNullStringVal(dr["DestinationFolder"], string.Empty);
						wmsDFM.DomainID = NullVal.IfNullStringVal(dr["DomainID"], string.Empty);
						wmsDFM.DomainVersion = NullVal.IfNullStringVal(dr["DomainVersion"], string.Empty);
						wmsDFM.FileExtension = NullVal.IfNullStringVal(dr["FileExtension"], string.Empty);
						wmsDFM.HasBackendSystem = NullVal.IfNullBoolVal(dr["HasBackendSystem"], false);
						wmsDFM.ID = NullVal.IfNullIntegerVal(dr["ID"], --tempID);
						wmsDFM.ProjectID = NullVal.IfNullStringVal(dr["ProjectID"], string.Empty);
						wmsConfigSetting.AddDestinationFolderMappingInfo(wmsDFM);
					}
				}
			}
			catch (Exception eX)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
				, MethodBase.GetCurrentMethod().Name);
				
				throw;
			}			
		}
		#endregion

		#region LoadWmsConfigVOSetting()
		/// <summary>
		/// LoadWmsConfigVOSetting()
		/// </summary>
		/// <param name="dt">
		/// DataTable
		/// </param>
		protected static void LoadWmsConfigVOSetting(DataTable dt)
		{
			// Only the first row is read. Any extra WmsConfig rows are ignored, and an empty table
			// leaves WmsConfigInstance untouched.
			WmsAppConfigSetting wmsConfigSetting = WmsAppConfigSetting.GetInstance();

			if ( (dt != null ) && (dt.Rows.Count > 0))
			{
				try
				{
					DataRow dr = dt.Rows[0];
					
					WmsConfigVO wmsConfigVO = new WmsConfigVO();
					// Fallbacks are passed as arguments, so each default expression, including the
					// Build...Folder calls, is evaluated for every load even when the column has a
					// value.
					wmsConfigVO.DeleteOldLogDay = NullVal.IfNullIntegerVal
						(dr["DeleteOldLogDay"], 120);

					wmsConfigVO.IterationCounter = NullVal.IfNullIntegerVal
						(dr["IterationCounter"], 5);

					wmsConfigVO.IterationThreadWaitMinute = NullVal.IfNullIntegerVal
						(dr["IterationThreadWaitMinute"], 1);

					wmsConfigVO.NotificationSenderEmail = NullVal.IfNullStringVal
						(dr["NotificationSenderEmail"], string.Empty);

					wmsConfigVO.NotificationSenderName = NullVal.IfNullStringVal
						(dr["NotificationSenderName"], string.Empty);

					// The column is read as text, defaulting to "Anonymous", and converted to the
					// CDO authentication enum by WmsConfigVO.
					wmsConfigVO.NotificationSMTPAuthentication = WmsConfigVO.CovertToCdoProtocolsAuthentication
						(NullVal.IfNullStringVal(dr["NotificationSMTPAuthentication"],"Anonymous"));

					wmsConfigVO.NotificationSMTPLoginID = NullVal.IfNullStringVal
						(dr["NotificationSMTPLoginID"], string.Empty);

					wmsConfigVO.NotificationSMTPLoginPassword = NullVal.IfNullStringVal
						(dr["NotificationSMTPLoginPassword"], string.Empty);

					wmsConfigVO.NotificationSMTPPort = NullVal.IfNullIntegerVal
						(dr["NotificationSMTPPort"], 25);

					wmsConfigVO.NotificationSMTPServer = NullVal.IfNullStringVal
						(dr["NotificationSMTPServer"], string.Empty);
					
					wmsConfigVO.ProcessBackupFolder = NullVal.IfNullStringVal
						(dr["ProcessBackupFolder"], string.Empty);
					
					// A null error folder gets the ErrorEvneviaMessage folder under the
					// application path. The folder is created later during validation if missing.
					wmsConfigVO.ProcessErrorFolder = NullVal.IfNullStringVal
						(dr["ProcessErrorFolder"], BuildDefaultErrorFolder());

					wmsConfigVO.IncomingEmailBackupFolder = NullVal.IfNullStringVal
						(dr["IncomingEmailBackupFolder"], BuildDefaultBackupEmailFolder());

					wmsConfigVO.WmsEnableBackup = NullVal.IfNullBoolVal
						(dr["WmsEnableBackup"], false);
					
					wmsConfigVO.WmsEnablePop3Monitor = NullVal.IfNullBoolVal
						(dr["WmsEnablePop3Monitor"], false);

					// A null schema folder defaults to the directory of the executing assembly.
					wmsConfigVO.EvneviaSchemaFolder = NullVal.IfNullStringVal
						(dr["EvneviaSchemaFolder"], Path.GetDirectoryName(
						Assembly.GetExecutingAssembly().Location));

					wmsConfigVO.AESPublicKey = NullVal.IfNullStringVal
						(dr["AESPublicKey"], string.Empty);

					wmsConfigVO.AESPrivateKey = NullVal.IfNullStringVal
						(dr["AESPrivateKey"], string.Empty);

					// The configured or default LoggerDb value is always joined onto the
					// application folder by FileTool.FilePath. The default supplies a
					// Log\LoggerDB.MDB file under the application folder.
					wmsConfigVO.LoggerDb = FileTool.FilePath(GetApplicationPath(),
						NullVal.IfNullStringVal(dr["LoggerDb"], "\\Log\\LoggerDB.MDB"));

					wmsConfigVO.LoggerDbLoginId = NullVal.IfNullStringVal
						(dr["LoggerDbLoginId"], string.Empty);

					wmsConfigVO.LoggerDbLoginPassword = NullVal.IfNullStringVal
						(dr["LoggerDbLoginPassword"], string.Empty);

					wmsConfigVO.LoggerDbPort = NullVal.IfNullIntegerVal
						(dr["LoggerDbPort"], 0);

					wmsConfigVO.LoggerDbServer = NullVal.IfNullStringVal
						(dr["LoggerDbServer"], string.Empty);

					// A null access layer defaults to the named OLE DB access layer class.
					wmsConfigVO.LoggerDbAccessLayer = NullVal.IfNullStringVal
						(dr["LoggerDbAccessLayer"], "DataAccessLayer11.OleDbDataAccessLayer");
					
					wmsConfigVO.WmsSendNotifyEmailFlag = NullVal.IfNullBoolVal
						(dr["WmsSendNotifyEmailFlag"], false);

					// A null column gets RawEvneviaMessageBackup under the application folder. An
					// empty value is replaced later with a %TEMP% path.
					wmsConfigVO.RawEvneviaMessageBackupFolder = NullVal.IfNullStringVal
						(dr["RawEvneviaMessageBackupFolder"], BuildDefaultRawEvneviaMessageBackupFolder());

					// The VO is assigned only after every field is read, so an exception in an
					// earlier line leaves the previous instance in place.
					wmsConfigSetting.WmsConfigInstance = wmsConfigVO;
				}
				catch (Exception eX)
				{
					Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(eX)
						, MethodBase.GetCurrentMethod().Name);

					throw;
				}
			}
		}
		#endregion

		#region GetApplicationPath()
		/// <summary>
		/// GetApplicationPath()
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		private static string GetApplicationPath()
		{
			// Returns the directory of the assembly that contains this class, which is not
			// necessarily the process's working directory. It is the base for all default folders
			// below.
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}
		#endregion


		#region BuildDefaultErrorFolder()
		/// <summary>
		/// BuildDefaultErrorFolder()
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		private static string BuildDefaultErrorFolder()
		{
			// Default error folder: ErrorEvneviaMessage under the application folder.
			return FileTool.FilePath(GetApplicationPath(), "ErrorEvneviaMessage");
		}
		#endregion

		#region BuildDefaultBackupEmailFolder()
		/// <summary>
		/// BuildDefaultBackupEmailFolder()
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		private static string BuildDefaultBackupEmailFolder()
		{
			// Default incoming email backup folder: IncomingWmsEmailBackup under the application
			// folder.
			return FileTool.FilePath(GetApplicationPath(), "IncomingWmsEmailBackup");
		}
		#endregion

		#region BuildDefaultRawEvneviaMessageBackupFolder()
		/// <summary>
		/// BuildDefaultRawEvneviaMessageBackupFolder()
		/// </summary>
		/// <returns>
		/// string
		/// </returns>
		private static string BuildDefaultRawEvneviaMessageBackupFolder()
		{
			// Default raw message backup folder: RawEvneviaMessageBackup under the application
			// folder.
			return FileTool.FilePath(GetApplicationPath(), "RawEvneviaMessageBackup");
		}
		#endregion

		#region Class Variables
		/// <summary>
		/// variable declarations
		/// </summary>
		private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Shared by all callers of GenerateUniqueKey, so key generation is serialized across
		/// threads.
		/// </summary>
		private static Object lockObj = new Object();
		#endregion
	}
}
