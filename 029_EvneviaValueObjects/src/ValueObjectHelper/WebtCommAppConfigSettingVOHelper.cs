/*
 * Loads the Webt remote-call communication settings from an XML file into the shared
 * WebtCommAppConfigSetting singleton, checks the loaded content, and can rewrite one user's
 * password in that file. Loading clears the singleton, reads the file into a DataSet, then fills
 * it from the first WebtCommConfig row and from every WebtCommUserProfile row. While the config
 * row is read, the service's configuration and logger paths are combined with the installed
 * Windows service folder. ValidateWebtCommConfigurationSetting belongs after loading, since it
 * throws when those files are missing or no profile was loaded. Load failures are logged and
 * returned as false rather than thrown to the caller.
 */
namespace Evnevia.ValueObjects.ValueObjectHelper
{
    using System;
    using Common.ExceptionHelper;
    using System.Reflection;
    using Common.LoggerHelper;
    using log4net;
    using Evnevia.ValueObjects.WebtCommRemoteConfigurationVO;
    using DBHelper.DataSetHelper;
    using System.Data;
    using Common;
    using Common.FileHelper;
    using System.Text;
    using Evnevia.WinSvrConfiguration;

    /// <summary>
    /// WebtCommAppConfigSettingVOHelper contains helper methods to retrieve all the 
    /// Webt remote call communication configuration information which is stored 
    /// in the EvneviaWebtCommAppConfigSetting.xml file.
    /// </summary>
    public class WebtCommAppConfigSettingVOHelper
    {
        #region Private or Protected Member

        /// <summary>
        /// Logger named after this class and shared by every static method; each catch block writes
        /// through it before returning false or rethrowing.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static object lockObj = new object();

        #endregion

        #region Constructor and destructor
        public WebtCommAppConfigSettingVOHelper()
        {
        }

        #endregion

        #region Public Method

        /// <summary>
        /// This is a helper method for Webt any class unit testing purpose only
        /// This method reads evnevia webt call communication configuration setting 
        /// from an external file. External file data is loaded to singleton object 
        /// WebtCommAppConfigSetting
        /// </summary>
        /// <param name="configFile">
        /// Request - provide xml configuration file path which contains required webt call communication
        /// configuration setting.
        /// </param>
        /// <returns>
        /// Return a status of reading evnevia webt configuration file operation
        /// </returns>
        public static Boolean GetWebtCommAppConfigSetting(String configFile)
        {
            Boolean rtnVal = true;

            try
            {
                // A blank or missing path makes the result false, but the load below still runs;
                // it clears the singleton and then finds nothing to read, so the singleton ends up
                // empty.
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) ||
                    !System.IO.File.Exists(configFile))
                    rtnVal = false;

                // LoadWebtCommConfigSettingContent catches exceptions inside its own try and
                // reports them as false, so this catch only sees failures raised before that try,
                // such as a null singleton or a failing ClearContent.
                if (!LoadWebtCommConfigSettingContent(configFile))
                    rtnVal = false;
            }
            catch (Exception ex)
            {
                rtnVal = false;
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }

            return rtnVal;
        }


        /// <summary>
        /// Validate Webt communication configuration availability
        /// </summary>
        public static void ValidateWebtCommConfigurationSetting()
        {
            WebtCommAppConfigSetting WebtCommObj = WebtCommAppConfigSetting.GetInstance();
            // The instance is checked here because CheckWebtCommConfigVOContent skips a null
            // singleton without complaint, while a missing singleton is an error at this point.
            if (WebtCommObj == null)
                throw new NullReferenceException(
                    "WebtCommAppConfigSetting is null reference exception");

            // Throws on the first missing piece of content, so callers get an exception rather
            // than a status.
            CheckWebtCommConfigVOContent();
        }


        /// <summary>
        /// Update user profile configuration information
        /// </summary>
        public static Boolean UpdateUserProfileConfigurationInfo(
                    String configFile, String user, String password)
        {
            // Starts false so a blank path or user, a file without a WebtCommUserProfile table, or
            // a user with no matching row all return false.
            Boolean rtnVal = false;

            try
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) &&
                    !StringHelper.CheckNullEmptyString.IsNullEmptyString(user))
                {
                    // The whole file is read into one DataSet so the entire set can be written
                    // back to the same path below.
                    DataSet ds = DataSetFromToXML.GetDataSetFromXML(configFile);
                    DataTable dt = null;

                    if (ds != null && ds.Tables.Contains("WebtCommUserProfile"))
                    {
                        dt = ds.Tables["WebtCommUserProfile"];
                        if (dt == null)
                        {
                            throw new NullReferenceException(
                                "WebtCommUserProfile datatable is null reference.");
                        }

                        String criteria = PrepareWebtCommUserProfileDTQueryByUser(user);
                        // The filter matches rows whose UserName equals the given user; when none
                        // match, nothing is written and the method returns false.
                        DataRow dr = DBHelper.DataTableHelper.DataTableFilter.GetDataRow(dt, criteria);
                        if (dr != null)
                        {
                            dr["Password"] = password;
                            // Commits the edit on the row and the table before the set is written
                            // out as UTF-8 XML over the file it came from.
                            dr.AcceptChanges();
                            dt.AcceptChanges();
                            DataSetFromToXML.PerformWriteDSToFormattedXML(ds, configFile, Encoding.UTF8, true);
                        }

                        // Releases the DataSet after any write, whether or not a row matched.
                        DataSetDisposalHelper.DataSetDisposal(ref ds);
                        // True only when a matching row was found and the write completed without
                        // an exception.
                        rtnVal = (dr != null);
                    }
                }
            }
            catch (Exception ex)
            {
                rtnVal = false;
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }

            return rtnVal;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Validate configuration content of WebtCommAppConfigSetting object
        /// </summary>
        protected static void CheckWebtCommConfigVOContent()
        {
            WebtCommAppConfigSetting WebtCommObj = WebtCommAppConfigSetting.GetInstance();
            // A null singleton passes with no checks here; ValidateWebtCommConfigurationSetting
            // guards that case before calling.
            if (WebtCommObj != null)
            {
                if (WebtCommObj.WebtCommConfig == null)
                    throw new NullReferenceException(
                        "WebtCommConfigVO object is null reference.");


                // These are the paths after EstablishWEBTSVCConfigFileAndLogger has combined them
                // with the service folder; when no service was found they are checked as read from
                // the file, and File.Exists resolves a relative one against the process's current
                // directory.
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(WebtCommObj.WebtCommConfig.WebtSvcConfigurationSetting) ||
                    !System.IO.File.Exists(WebtCommObj.WebtCommConfig.WebtSvcConfigurationSetting))
                    throw new ArgumentException(
                        "WEBTSVC configuration is null reference or not found.");

                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(WebtCommObj.WebtCommConfig.WebtSvcLogger) ||
                    !System.IO.File.Exists (WebtCommObj.WebtCommConfig.WebtSvcLogger))
                    throw new ArgumentException(
                        "WEBTSVC logger is null reference or not found.");

                
                // An empty profile list is rejected just like a missing one.
                if (WebtCommObj.WebtCommUserProfileList == null ||
                    WebtCommObj.WebtCommUserProfileList.Count <= 0)
                    throw new NullReferenceException(
                        "WebtCommUserProfile object list is null reference.");
            }
        }

        /// <summary>
        /// Read data from external xml configuration file
        /// </summary>
        /// <returns></returns>
        protected static Boolean LoadWebtCommConfigSettingContent(String configFile)
        {
            // This throws instead of returning false because it sits before the try block.
            WebtCommAppConfigSetting WebtCommObj = WebtCommAppConfigSetting.GetInstance();
            if (WebtCommObj == null)
                throw new NullReferenceException(
                    "WebtCommAppConfigSetting is null reference exception");

            // Clearing first means content from an earlier load does not remain; it happens even
            // when the path later turns out blank or missing.
            WebtCommObj.ClearContent();

            Boolean rtnVal = true;
            System.Data.DataSet rtnDS = null;

            try
            {
                // A blank or missing path, or a file with no tables, leaves the singleton cleared
                // and still returns true; only an exception makes the result false.
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) &&
                    System.IO.File.Exists(configFile))
                {
                    rtnDS = DataSetFromToXML.GetDataSetFromXML(configFile);

                    if (rtnDS != null && rtnDS.Tables.Count > 0)
                    {
                        DataTable dt = null;
                        // The config table is loaded before the profiles, and each table is
                        // optional; an absent one leaves its part of the singleton as ClearContent
                        // left it.
                        if (rtnDS.Tables.Contains("WebtCommConfig"))
                        {
                            dt = rtnDS.Tables["WebtCommConfig"];
                            LoadWebtCommConfigVOSetting(dt);
                        }

                        if (rtnDS.Tables.Contains("WebtCommUserProfile"))
                        {
                            dt = rtnDS.Tables["WebtCommUserProfile"];
                            LoadWebtCommUserProfileInfo(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions rethrown by the Load helpers end here, so a partial load, for example
                // the config set and some profiles added, can stay in the singleton while false is
                // returned.
                rtnVal = false;
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }

            return rtnVal;
        }

        protected static void LoadWebtCommUserProfileInfo(DataTable dt)
        {
            WebtCommAppConfigSetting WebtCommObj =
                WebtCommAppConfigSetting.GetInstance();

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Counter that supplies negative IDs for rows whose ID is null.
                    Int32 index = 0;
                    WebtCommUserProfileVO vObj;
                    foreach (DataRow rItem in dt.Rows)
                    {
                        vObj = new WebtCommUserProfileVO();
                        // Missing EffectiveFrom and EffectiveTo default to DateTime.MinValue and
                        // DateTime.MaxValue, so a profile without a date is unbounded on that
                        // side.
                        vObj.EffectiveFrom =
                            DetermineValueHelper.NullVal.IfNullDateTimeVal(
                                rItem["EffectiveFrom"], DateTime.MinValue);
                        vObj.EffectiveTo =
                            DetermineValueHelper.NullVal.IfNullDateTimeVal(
                                rItem["EffectiveTo"], DateTime.MaxValue);
                        // The pre-decrement runs for every row, whether or not its ID is null, so
                        // a null ID takes minus the row's position: a null in the third row gives
                        // -3, which keeps such IDs distinct from each other.
                        vObj.ID = DetermineValueHelper.NullVal.IfNullIntegerVal(
                                      rItem["ID"], --index);
                        vObj.UserName =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["UserName"], string.Empty);
                        vObj.Password =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["Password"], string.Empty);

                        // Each row becomes one profile, added in table order.
                        WebtCommObj.AddUserProfileInfo(vObj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                // Rethrown so LoadWebtCommConfigSettingContent logs it again and returns false;
                // profiles added before the failing row stay in the singleton.
                throw;
            }
        }

        /// <summary>
        /// Convert relative path to absolute path with the WEBTSVC windows service folder
        /// one path and construct web service configuration setting file 
        /// and his logger object property content
        /// </summary>
        protected static void EstablishWEBTSVCConfigFileAndLogger(WebtCommConfigVO wvObj)
        {
            try
            {
                // Without a service name nothing is resolved and both paths keep the values read
                // from the file.
                if (wvObj != null &&
                    !(StringHelper.CheckNullEmptyString.IsNullEmptyString(wvObj.WebtServiceName)))
                {
                    WinSvrConfigSettingHelper EvneviaWinSvrConfigHelper = new WinSvrConfigSettingHelper();
                    // Looks up the installed service by name; the config loader defaults that name
                    // to "Evnevia.WEBTSVC" when the column is null.
                    WinSvrConfigSettingVO sObj =
                        EvneviaWinSvrConfigHelper.GetWinServicePathAndNameInfo(wvObj.WebtServiceName);

                    // When the service is not found, the folder and both paths keep their file
                    // values.
                    if (sObj != null)
                    {
                        // The service's application path replaces any WebtSvcFolder read from the
                        // file.
                        wvObj.WebtSvcFolder = sObj.SvrApplPath;

                        // Blank paths stay blank so CheckWebtCommConfigVOContent still rejects
                        // them; non-blank ones are combined with the service path through
                        // FileTool.FilePath.
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(wvObj.WebtSvcConfigurationSetting))
                            wvObj.WebtSvcConfigurationSetting = FileTool.FilePath(sObj.SvrApplPath, wvObj.WebtSvcConfigurationSetting);

                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(wvObj.WebtSvcLogger))
                            wvObj.WebtSvcLogger = FileTool.FilePath(sObj.SvrApplPath, wvObj.WebtSvcLogger);
                    }

                    if (EvneviaWinSvrConfigHelper != null)
                        EvneviaWinSvrConfigHelper = null;

                    if (sObj != null)
                        sObj = null;
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Loading data from windows application configuration to WebtCommAppConfigSetting 
        /// Singleton object
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadWebtCommConfigVOSetting(DataTable dt)
        {
            WebtCommAppConfigSetting WebtCommObj =
                WebtCommAppConfigSetting.GetInstance();

            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    // Only the first row is read; any further rows in the table are ignored.
                    DataRow rItem = dt.Rows[0];

                    WebtCommConfigVO vObj = new WebtCommConfigVO();
                    vObj.AESPrivateKey =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["AESPrivateKey"], string.Empty);
                    vObj.AESPublicKey =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["AESPublicKey"], string.Empty);
                    // A null RemoteObjectReactiveSpan defaults to 8 and a null
                    // RemoteObjectRenewalMinute to 3.
                    vObj.RemoteObjectReactiveSpan =
                        DetermineValueHelper.NullVal.IfNullIntegerVal(
                            rItem["RemoteObjectReactiveSpan"], 8);
                    vObj.RemoteObjectRenewalMinute =
                        DetermineValueHelper.NullVal.IfNullIntegerVal(
                            rItem["RemoteObjectRenewalMinute"], 3);
                    vObj.WebtServiceName =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["WebtServiceName"], "Evnevia.WEBTSVC");
                    vObj.WebtSvcConfigurationSetting =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["WebtSvcConfigurationSetting"], string.Empty);
                    vObj.WebtSvcFolder =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["WebtSvcFolder"], string.Empty);
                    vObj.WebtSvcLogger =
                        DetermineValueHelper.NullVal.IfNullStringVal(
                            rItem["WebtSvcLogger"], string.Empty);
                    vObj.EvneviaSchemaFolder = DetermineValueHelper.NullVal.IfNullStringVal(
                                                rItem["EvneviaSchemaFolder"], string.Empty);

                    // Paths are resolved before the object is stored in the singleton, so an
                    // exception during resolution leaves WebtCommConfig unset and propagates to
                    // the loader.
                    EstablishWEBTSVCConfigFileAndLogger(vObj);
                    WebtCommObj.WebtCommConfig = vObj;
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                    MethodBase.GetCurrentMethod().Name);
                    throw;
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Prepare User Name which will used to search for database record
        /// </summary>
        private static String PrepareWebtCommUserProfileDTQueryByUser(String user)
        {
            // Apostrophes are doubled to form a valid DataTable filter string literal: user a'b
            // gives UserName = 'a''b'. A null user becomes an empty string, though the only caller
            // rejects blank users first.
            return String.Format("{0} = '{1}'",
                                 "UserName",
                                 DetermineValueHelper.NullVal.IfNullStringVal(user, string.Empty).Replace("'", "''"));
        }

        /// <summary>
        /// Get application working folder
        /// </summary>
        /// <returns>Executable .exe full qualify path name</returns>
        private static String GetApplicationPath()
        {
            // Returns the directory that holds the executing assembly's file, not the file path
            // itself.
            String rtnVal = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location);
            return rtnVal;
        }


        #endregion
    }
}
