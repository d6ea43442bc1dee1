/*
 * Loads the WMSCOMM XML configuration file into the shared WmsCommAppConfigSetting singleton,
 * checks what was loaded, and writes a changed user password back to the same file.
 * GetWmsCommAppConfigSetting clears the singleton and then reads two tables. The first row of
 * WmsCommConfig becomes a WmsCommConfigVO whose service configuration and logger names are turned
 * into paths under the service folder returned by WinSvrConfigSettingHelper. Each
 * WmsCommUserProfile row becomes a WmsCommUserProfileVO. ValidateWmsCommConfigurationSetting
 * checks the same singleton, so it tests whatever the last load left there. Inner loaders log and
 * rethrow, while the two bool entry points log and return false.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;

using DBHelper.DataTableHelper;
using DBHelper.DataSetHelper;

using Common.ObjectHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.StringHelper;

using Common.LoggerHelper;

using Evnevia.WinSvrConfiguration;
using Evnevia.ValueObjects.WmsCommRemoteConfigurationVO;


namespace Evnevia.ValueObjects.ValueObjectHelper
{
	/// <summary>
	/// Summary description for WmsCommAppConfigSettingVOHelper.
	/// </summary>
	public class WmsCommAppConfigSettingVOHelper
	{
		/// <summary>
		/// One log4net logger named after the declaring type; every catch block below writes
		/// through it together with the name of the failing method.
		/// </summary>
		private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private static object lockObj = new object();

		public WmsCommAppConfigSettingVOHelper()
		{
		}

		/// <summary>
		/// Returns true only when the file name is non-empty, the file exists and the load reports
		/// no exception. The load still runs after the first check fails, and for a missing file it
		/// only calls ClearContent, so the caller gets false.
		/// </summary>
		public static bool GetWmsCommAppConfigSetting(string configFile)
		{
			bool rb = true;

			try
			{
				if (StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) ||
					!File.Exists(configFile))
					rb = false;

				if (!LoadWmsCommConfigSettingContent(configFile))
					rb = false;
			}
			catch(Exception ex)
			{
				// Reached when LoadWmsCommConfigSettingContent throws before its own try block,
				// for example when GetInstance returns null.
				rb = false;
				Log4NetHelper.WriteExceptionLog(
					iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}

			return rb;
		}

		//WMSCOMM configuration data validation
		public static void ValidateWmsCommConfigurationSetting()
		{
			// Throws instead of returning a flag: NullReferenceException for a null singleton, and
			// any exception from CheckWmsCommConfigVOContent goes to the caller without being
			// logged here.
			WmsCommAppConfigSetting setting = WmsCommAppConfigSetting.GetInstance();

			if (setting == null)
				throw new System.NullReferenceException("WmsCommAppConfigSetting is null reference exception");

			//configuration data information validation
			CheckWmsCommConfigVOContent();
		}

		//update user login profile
		public static bool UpdateUserProfileConfigurationInfo(string configFile,string user,string password)
		{
			// Stays false when the file or user is empty, the profile table is absent or no row
			// matched the user; true once the user's password is saved.
			bool rb = false;
			
			try
			{
				// Only the file name and the user are checked; the password is written exactly as
				// given.
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) &&
					!StringHelper.CheckNullEmptyString.IsNullEmptyString(user))
				{
					// The whole file is read into one DataSet and changed in memory. That same
					// DataSet, holding every table, is what gets written back.
					DataSet configDS = DataSetFromToXML.GetDataSetFromXML(configFile);
					DataTable dt = null;

					if (configDS != null)
					{
						if (configDS.Tables.Contains("WmsCommUserProfile"))
						{
							dt = configDS.Tables["WmsCommUserProfile"];

							if (dt == null)
								throw new NullReferenceException(
									ExceptionMessageHelper.PrepareExceptionMessageNullReferenceExceptionInstance("WmsCommUserProfile datatable","UpdateUserProfileConfigurationInfo"));

							//determine login profile
							string userQry = PrepareWmsCommUserProfileDTQueryByUser(user);
							// A null row writes nothing to the file and makes the result false.
							DataRow dr = DataTableFilter.GetDataRow(dt,userQry);

							if (dr != null)
							{
								//update password value
								dr["Password"] = password;
								// AcceptChanges on both the row and the table marks the new
								// password as the current value before the DataSet is written.
								dr.AcceptChanges();
								dt.AcceptChanges();
								
								//save current xml data file
								DataSetFromToXML.PerformWriteDSToFormattedXML(configDS,configFile,System.Text.Encoding.UTF8,true);
							}	//end if (dr != null)

							//release XML DataSet resource
							DataSetDisposalHelper.DataSetDisposal(ref configDS);

							rb = (dr != null);
						}	//end if (configDS.Tables.Contains("WmsCommUserProfile"))
					}	//end if (configDS != null)
				}	//end if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) && ...
			}
			catch(Exception ex)
			{
				rb = false;
				Log4NetHelper.WriteExceptionLog(
					iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}

			return rb;
		}

		#region "protected methods"
		//WMS Svc configuration data validation
		protected static void CheckWmsCommConfigVOContent()
		{
			// Does nothing when the singleton is null. Otherwise it stops at the first unmet rule:
			// the config object must exist, the WMSSVC configuration and logger files must exist
			// at the paths set during loading, and at least one user profile must be loaded.
			WmsCommAppConfigSetting setting = WmsCommAppConfigSetting.GetInstance();
			
			if (setting != null)
			{
				if (setting.WmsCommConfig == null)
					throw new System.NullReferenceException("WmsCommConfigVO object is null reference.");

				//WMSSVC configuration file
				if (StringHelper.CheckNullEmptyString.IsNullEmptyString(setting.WmsCommConfig.WmsSvcConfigurationSetting) ||
					!File.Exists(setting.WmsCommConfig.WmsSvcConfigurationSetting))
					throw new System.ArgumentException("WMSSVC configuration is null reference or not found.");

				//WMSSVC logger file
				if (StringHelper.CheckNullEmptyString.IsNullEmptyString(setting.WmsCommConfig.WmsSvcLogger) ||
					!File.Exists(setting.WmsCommConfig.WmsSvcLogger))
					throw new System.ArgumentException("WMSSVC logger is null reference or not found.");

				//WmsComm user profile
				if (setting.WmsCommUserProfileList == null ||
					setting.WmsCommUserProfileList.Count <= 0)
					throw new System.NullReferenceException("WmsCommUserProfile object list is null reference.");
			}
		}

		//load WMSCOMM configuration setting
		protected static bool LoadWmsCommConfigSettingContent(string configFile)
		{
			WmsCommAppConfigSetting setting = WmsCommAppConfigSetting.GetInstance();

			if (setting == null)
				throw new System.NullReferenceException("WmsCommAppConfigSetting is null reference exception");

			// Runs before any reading, even when the file is then found empty or missing.
			setting.ClearContent();

			bool rb = true;
			DataSet configDS = null;

			try
			{
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) &&
					File.Exists(configFile))
				{
					configDS = DataSetFromToXML.GetDataSetFromXML(configFile);

					// A file with no tables, or with neither of the two expected table names,
					// leaves rb true and nothing loaded.
					if (configDS != null && configDS.Tables.Count > 0)
					{
						//Prepare WmsCommConfigVO
						DataTable dt = null;

						// The config table is loaded before the profiles. Either table may be
						// absent and is then skipped.
						if (configDS.Tables.Contains("WmsCommConfig"))
						{	//assemble WmsCommConfig table structure
							dt = configDS.Tables["WmsCommConfig"];
							
							LoadWmsCommConfigVOSetting(dt);
						}	//end if (configDS.Tables.Contains("WmsCommConfig")

						//Prepare WmsCommUserProfileVO
						if (configDS.Tables.Contains("WmsCommUserProfile"))
						{	//assemble run user profile table structure
							dt = configDS.Tables["WmsCommUserProfile"];

							LoadWmsCommUserProfileInfo(dt);
						}	//end if (configDS.Tables.Contains("WmsCommUserProfile")
					}	//end if (configDS != null && configDS.Tables.Count > 0)
				}	//end if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) && ....
			}
			catch(Exception ex)
			{
				// Also reached for exceptions the loaders log and rethrow, so such a failure is
				// logged once by the loader and once here.
				rb = false;
				Log4NetHelper.WriteExceptionLog(
					iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}
				
			return rb;
		}	//end protected LoadWmsCommConfigSettingContent...

		//load wmsComm User Profile setting from XML file
		protected static void LoadWmsCommUserProfileInfo(DataTable dt)
		{
			WmsCommAppConfigSetting setting = WmsCommAppConfigSetting.GetInstance();

			try
			{
				// Each row becomes one profile. A null EffectiveFrom or EffectiveTo falls back to
				// the open range MinValue to MaxValue, and null names and passwords become empty
				// strings.
				if (dt != null && dt.Rows.Count > 0)
				{
					int nLoginCounter = 0;
					WmsCommUserProfileVO profVO;

					foreach(DataRow dr in dt.Rows)
					{
						profVO = new WmsCommUserProfileVO();

						//Assemble WmsCommUserProfileVO...
						profVO.EffectiveFrom = DetermineValueHelper.NullVal.IfNullDateTimeVal(dr["EffectiveFrom"],DateTime.MinValue);
						profVO.EffectiveTo = DetermineValueHelper.NullVal.IfNullDateTimeVal(dr["EffectiveTo"],DateTime.MaxValue);
						// The fallback argument is evaluated for every row whether or not ID is
						// null, so the counter drops on each row. A null ID on the third row gets
						// -3 even if rows one and two had IDs.
						profVO.ID = DetermineValueHelper.NullVal.IfNullIntegerVal(dr["ID"],(nLoginCounter = nLoginCounter - 1));
						profVO.UserName = DetermineValueHelper.NullVal.IfNullStringVal(dr["UserName"],string.Empty);
						profVO.Password = DetermineValueHelper.NullVal.IfNullStringVal(dr["Password"],string.Empty);

						//add user profile into user profile list
						setting.AddUserProfileInfo(profVO);
					}	//end foreach(DataRow dr in dt.Rows)
				}	//end if (dt != null && dt.Rows.Count > 0)
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(
					iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				// After logging, LoadWmsCommConfigSettingContent catches this exception. Profiles
				// added before the failing row remain in the list.
				throw;
			}
		}

		//Assemble WMSSVC configuration file and logger with naming configuration under the folder defined in WinSvrConfiguration
		protected static void EstablishWMSSVCConfigFileAndLogger(WmsCommConfigVO wvObj)
		{
			try
			{
				// Nothing changes when the object is null or has no service name.
				if (wvObj != null && !CheckNullEmptyString.IsNullEmptyString(wvObj.WmsServiceName))
				{
					WinSvrConfigSettingHelper wHelper = new WinSvrConfigSettingHelper();
					// Looks up the service's path information by the configured service name. A
					// null result leaves the folder and both names as they were read from the
					// file.
					WinSvrConfigSettingVO vObj = wHelper.GetWinServicePathAndNameInfo(wvObj.WmsServiceName);

					// WmsSvcFolder is overwritten with SvrApplPath. Non-empty configuration and
					// logger names are replaced by FileTool.FilePath of that path and the name.
					// Empty names stay empty, so CheckWmsCommConfigVOContent later rejects them.
					if (vObj != null)
					{
						//service physical path
						wvObj.WmsSvcFolder = vObj.SvrApplPath;

						//WMSSVC configuration file
						if (!CheckNullEmptyString.IsNullEmptyString(wvObj.WmsSvcConfigurationSetting))
							wvObj.WmsSvcConfigurationSetting = FileTool.FilePath(vObj.SvrApplPath,wvObj.WmsSvcConfigurationSetting);

						//WMSSVC logger file
						if (!CheckNullEmptyString.IsNullEmptyString(wvObj.WmsSvcLogger))
							wvObj.WmsSvcLogger = FileTool.FilePath(vObj.SvrApplPath,wvObj.WmsSvcLogger);
					}	//end if (vObj != null)

					if (wHelper != null)
						wHelper = null;

					if (vObj != null)
						vObj = null;
				}	//end if (wvObj != null && !CheckNullEmptyString.IsNullEmptyString(wvObj.WmsServiceName))
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(
					iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}

		protected static void LoadWmsCommConfigVOSetting(DataTable dt)
		{
			WmsCommAppConfigSetting setting = WmsCommAppConfigSetting.GetInstance();

			if (dt != null && dt.Rows.Count > 0)
			{
				try
				{
					// Only the first row is read; any further rows are ignored.
					DataRow dr = dt.Rows[0];

					WmsCommConfigVO wmsCommConfigVO = new WmsCommConfigVO();
					wmsCommConfigVO.AESPrivateKey = DetermineValueHelper.NullVal.IfNullStringVal(dr["AESPrivateKey"],string.Empty);
					wmsCommConfigVO.AESPublicKey = DetermineValueHelper.NullVal.IfNullStringVal(dr["AESPublicKey"],string.Empty);
					// Null cells fall back to 8 for the reactive span, 3 for the renewal minutes,
					// Evnevia.WMSSVC for the service name and empty strings for the rest.
					wmsCommConfigVO.RemoteObjectReactiveSpan = DetermineValueHelper.NullVal.IfNullIntegerVal(dr["RemoteObjectReactiveSpan"],8);
					wmsCommConfigVO.RemoteObjectRenewalMinute = DetermineValueHelper.NullVal.IfNullIntegerVal(dr["RemoteObjectRenewalMinute"],3);
					wmsCommConfigVO.WmsServiceName = DetermineValueHelper.NullVal.IfNullStringVal(dr["WmsServiceName"],"Evnevia.WMSSVC");
					wmsCommConfigVO.WmsSvcConfigurationSetting	= DetermineValueHelper.NullVal.IfNullStringVal(dr["WmsSvcConfigurationSetting"],string.Empty);
					wmsCommConfigVO.WmsSvcFolder = DetermineValueHelper.NullVal.IfNullStringVal(dr["WmsSvcFolder"],string.Empty);
					wmsCommConfigVO.WmsSvcLogger = DetermineValueHelper.NullVal.IfNullStringVal(dr["WmsSvcLogger"],string.Empty);
					wmsCommConfigVO.EvneviaSchemaFolder = DetermineValueHelper.NullVal.IfNullStringVal(dr["EvneviaSchemaFolder"],string.Empty);
					
					//assemble logger and wmssvc configuration file name based on WinSvrConfiguration
					EstablishWMSSVCConfigFileAndLogger(wmsCommConfigVO);

					// Assigned only after path resolution succeeds, so a throw in
					// EstablishWMSSVCConfigFileAndLogger leaves this object out of the singleton.
					setting.WmsCommConfig = wmsCommConfigVO;
				}
				catch (Exception ex)
				{
					Log4NetHelper.WriteExceptionLog(
						iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
					throw;
				}
			}	//end if (dt != null && dt.Rows.Count > 0)
		}
		#endregion

		#region "private methods"
		//GetApplicationPath...
		private static string GetApplicationPath()
		{
			// Directory of the executing assembly's file on disk.
			return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
		}

		//Prepare WmsComm user profile query criteria
		private static string PrepareWmsCommUserProfileDTQueryByUser(string user)
		{
			// Single quotes in the user name are doubled so the filter expression stays well
			// formed: user O'Neil gives UserName = 'O''Neil'.
			return string.Format("{0} = '{1}'"
				,"UserName"
				,DetermineValueHelper.NullVal.IfNullStringVal(user,string.Empty).Replace("'","''"));
		}

		#endregion
	}	//end public class WmsCommAppConfigSettingVOHelper
}
