/*
 * Loads the WMSADMIN GUI configuration from an XML file into the WmsAdminAppProfileSetting
 * singleton. It also checks and looks up login profiles, writes edited profiles back to XML, and
 * builds a client remoting configuration file from a template. Loading reads the file into a
 * DataSet that the singleton keeps, then maps the first WmsAdminConfig row into a WmsAdminConfigVO
 * and each WmsAdminUserLoginProfile row into a profile object. The lookup, validation, template
 * and save methods read what that load left in the singleton, so a load must run before them. The
 * template and save methods take lockObj, so they cannot interleave while rewriting files.
 */
namespace Evnevia.ValueObjects.ValueObjectHelper
{
    using System;
    using Common.LoggerHelper;
    using Common.ExceptionHelper;
    using System.Reflection;
    using log4net;
    using Evnevia.ValueObjects.WmsAdminConfigurationVO;
    using DBHelper.DataSetHelper;
    using System.Data;
    using Common;
    using Evnevia.AppSettingConfiguration;
    using Common.FileHelper;
    using Common.ObjectHelper;
    using System.Text;

    /// <summary>
    /// WmsAdminAppConfigSettingVOHelper contains helper methods to retrieve all the 
    /// WMSADMIN GUI system configuration information which is stored 
    /// in the EvneviaWmsAdminAppConfigSetting.xml file.
    /// </summary>
    public class WmsAdminAppConfigSettingVOHelper
    {
        #region Private or Protected Member

        /// <summary>
        /// Logger named after this class; every catch block in the class writes to it through
        /// Log4NetHelper.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared monitor used by GenerateClientRemoteConfigurationFile,
        /// UpdateWmsAdminUserLoginProfileContent and GenerateUniqueKey; the load and lookup methods
        /// do not take it.
        /// </summary>
        private static object lockObj = new object();

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Private so the class cannot be instantiated; every member is static and works on the
        /// singletons.
        /// </summary>
        private WmsAdminAppConfigSettingVOHelper()
        {
            ;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// This is a helper method for WMS any class unit testing purpose only
        /// This method reads evnevia wms communication configuration setting 
        /// from an external file. External file data is loaded to singleton object 
        /// WmsAdminAppConfigSetting
        /// </summary>
        /// <param name="configFile">
        /// Request - provide xml configuration file path which contains required wms call communication
        /// configuration setting.
        /// </param>
        /// <returns>
        /// Return a status of reading evnevia wms configuration file operation
        /// </returns>
        public static Boolean GetWmsAdminAppConfigSetting(String configFile)
        {
            // Starts true and can only be turned false, so any failed check below makes the result
            // false.
            Boolean rtnVal = true;

            try
            {
                // A missing or empty path sets false but does not return, so the load below still
                // runs; that load clears the singleton first and then skips reading, so a bad path
                // leaves the singleton empty.
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) ||
                    !System.IO.File.Exists(configFile))
                    rtnVal = false;

                // The load returns false only when reading or mapping throws; a file whose tables
                // are missing still counts as success.
                if (!LoadWmsAdminConfigSettingContent(configFile))
                    rtnVal = false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false rather than passed to the caller.
                rtnVal = false;
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }

            return rtnVal;
        }

        /// <summary>
        /// Regenerate WMSADMIN client side remoting configuration file based on server object singleton data
        /// </summary>
        /// <param name="vObj">
        /// Request - server logon info value object, which contain server login channel, port number , 
        ///           communication formatter, server name etc
        /// </param>
        public static Boolean GenerateClientRemoteConfigurationFile(WmsAdminUserLoginProfileVO vObj)
        {
            // Stays false for a null vObj, a null singleton, a missing template file or an empty
            // template; true only after the output file is written.
            Boolean rtnVal = false;
            try
            {
                // Held around the whole read-replace-write, so two callers cannot write the
                // destination file at the same time.
                using (TimedLock.Lock(lockObj))
                {
                    WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();
                    AppConfigSetting WmsAdminConfigObj = AppConfigSetting.GetInstance();

                    if (vObj != null && wmsConfigObj != null && WmsAdminConfigObj != null)
                    {
                        // The template path is the application folder joined with the template
                        // name, which the load took from the SourceRemotingConfigurationFile
                        // column.
                        String remotingConfigTemplateFile = FileTool.FilePath(
                                                                WmsAdminConfigObj.ApplicationPath,
                                                                wmsConfigObj.WmsAdminConfigVO.RemotingConfigurationTemplateFileName);
                        if (System.IO.File.Exists(remotingConfigTemplateFile))
                        {
                            // The whole template is read as UTF-8 text; each placeholder below is
                            // replaced everywhere it occurs.
                            String fileContents = FileTool.ReadTextFileContent(remotingConfigTemplateFile, Encoding.UTF8);
                            if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(fileContents))
                            {
                                // String.Replace throws when the old value is null or empty, so
                                // each replacement symbol must be a non-empty string; the loader's
                                // defaults, such as "{%RemoteChannel%}", meet this.
                                fileContents = fileContents.Replace(
                                    wmsConfigObj.WmsAdminConfigVO.RemotingChannelReplacementSymbol,
                                    vObj.WmsServerChannel);
                                fileContents = fileContents.Replace(
                                    wmsConfigObj.WmsAdminConfigVO.RemotingFormatterReplacementSymbol,
                                    vObj.WmsCommunicationFormatter);
                                fileContents = fileContents.Replace(
                                    wmsConfigObj.WmsAdminConfigVO.RemotingServerReplacementSymbol,
                                    vObj.WmsServerName);
                                // The port is an integer turned into text, e.g. 4603 makes every
                                // "{%RemotePort%}" in the template read "4603".
                                fileContents = fileContents.Replace(
                                    wmsConfigObj.WmsAdminConfigVO.RemotingPortNoReplacementSymbol,
                                    vObj.WmsServerPort.ToString().Trim());

                                // Written beside the template in the application folder, under the
                                // ClientRemotingConfigurationFile name from the config row.
                                String  destinatedFile = FileTool.FilePath(
                                                                WmsAdminConfigObj.ApplicationPath,
                                                                wmsConfigObj.WmsAdminConfigVO.ClientRemotingConfigurationFile);
                                FileTool.WriteTextToFile(destinatedFile,
                                                         fileContents,
                                                         false,
                                                         Encoding.UTF8);
                                rtnVal = true;
                            }
                        }
                    }
                }

                return rtnVal;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                // Unlike most methods here, this one logs and then rethrows, so callers see file
                // and replacement errors.
                throw ex;
            }
        }

        /// <summary>
        /// Validate WMSADMIN GUI configuration setting
        /// </summary>
        public static void ValidateWmsAdminConfigurationSetting()
        {
            // GetInstance is checked for null here, so CheckWmsAdminConfigVOContent, which does
            // not check, is reached only with a live singleton.
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance ();
            if ( wmsConfigObj == null )
                throw new NullReferenceException(
                    "WmsAdminAppConfigSetting is null reference exception" );

            // Throws on the first profile with a missing required field; returns normally when
            // there are no profiles.
            CheckWmsAdminConfigVOContent();
        }

        /// <summary>
        /// Finds a login profile by name, ignoring case; returns null for an empty name, an empty
        /// list, no match or an exception.
        /// </summary>
        public static WmsAdminUserLoginProfileVO GetUserLoginProfileInfo(String profileName)
        {
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();
            WmsAdminUserLoginProfileVO vObj = null;
            try
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(profileName) &&
                    wmsConfigObj != null && wmsConfigObj.LoginProfileList != null && wmsConfigObj.LoginProfileList.Count > 0)
                {
                    foreach (WmsAdminUserLoginProfileVO vObjItem in wmsConfigObj.LoginProfileList)
                    {
                        if (vObjItem != null)
                        {
                            // Case-insensitive compare, e.g. "prod" matches a profile stored as
                            // "PROD"; the first match wins if names repeat.
                            if (String.Compare(profileName, vObjItem.WmsProfileName, true) == 0)
                            {
                                vObj = vObjItem;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a null result, the same as not found.
                vObj = null;
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }

            return vObj;
        }

        /// <summary>
        /// Returns the first profile whose last-used flag is true, or null if none is set or no
        /// profiles are loaded.
        /// </summary>
        public static WmsAdminUserLoginProfileVO GetLastUsedLoginProfileInfo()
        {
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();
            WmsAdminUserLoginProfileVO vObj = null;

            if (wmsConfigObj != null && wmsConfigObj.LoginProfileList != null && wmsConfigObj.LoginProfileList.Count > 0)
            {
                foreach (WmsAdminUserLoginProfileVO vObjItem in wmsConfigObj.LoginProfileList)
                {
                    if (vObjItem != null)
                    {
                        if (vObjItem.WmsLastUsedFlag)
                        {
                            vObj = vObjItem;
                            break;
                        }
                    }
                }
            }

            return vObj;
        }

        /// <summary>
        /// Rewrites the login profile table in the application configuration file from the
        /// in-memory profile list, then makes the rewritten DataSet the singleton's cached copy.
        /// </summary>
        public static void UpdateWmsAdminUserLoginProfileContent()
        {
            try
            {
                using (TimedLock.Lock(lockObj))
                {
                    AppConfigSetting WmsAdminConfigObj = AppConfigSetting.GetInstance();
                    WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();

                    if (WmsAdminConfigObj != null && wmsConfigObj != null && wmsConfigObj.LoginProfileList != null)
                    {
                        // The file is re-read from disk rather than taken from the cached DataSet,
                        // so other tables keep their on-disk contents when it is written back.
                        DataSet ds = DataSetFromToXML.GetDataSetFromXML(WmsAdminConfigObj.ApplicationConfigurationFile);

                        DataTable dt = null;
                        if (ds != null && ds.Tables.Contains("WmsAdminUserLoginProfile"))
                            dt = ds.Tables["WmsAdminUserLoginProfile"];

                        // A file without the profile table raises this, but the catch below only
                        // logs it, so the file is left unchanged and the caller is not told.
                        if (dt == null)
                            throw new NullReferenceException(
                                "User login profile setting datatable object is null reference");

                        if (dt.Rows != null && dt.Rows.Count > 0)
                        {
                            // Deletes from the last row to the first; Delete on a newly added row
                            // removes it from the collection, and going backwards keeps the
                            // remaining indexes valid when that happens.
                            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                                dt.Rows[i].Delete();

                            // Commits the deletes so the rows are gone before new ones are added,
                            // leaving the table holding only the list rebuilt below.
                            dt.AcceptChanges();
                        }

                        if (wmsConfigObj.LoginProfileList != null && wmsConfigObj.LoginProfileList.Count > 0)
                        {
                            DataRow drItem = null;

                            // One row per non-null profile, in list order; null entries are
                            // skipped and so drop out of the saved file.
                            foreach (WmsAdminUserLoginProfileVO vObjItem in wmsConfigObj.LoginProfileList)
                            {
                                if (vObjItem != null)
                                {
                                    drItem = dt.NewRow();
                                    // Each column name must exist in the table read from the file,
                                    // otherwise the indexer throws and the whole save is abandoned
                                    // by the catch.
                                    drItem["LastUsedFlag"] = vObjItem.WmsLastUsedFlag;
                                    drItem["ProfileName"] = vObjItem.WmsProfileName;
                                    drItem["ServerChannel"] = vObjItem.WmsServerChannel;
                                    drItem["CommunicationFormatter"] = vObjItem.WmsCommunicationFormatter;
                                    drItem["ServerName"] = vObjItem.WmsServerName;
                                    drItem["PortNumber"] = vObjItem.WmsServerPort;
                                    drItem["LoginName"] = vObjItem.WmsServerLogin;
                                    drItem["LoginPassword"] = vObjItem.WmsServerPwd;

                                    dt.Rows.Add(drItem);
                                }
                            }
                        }

                        // Marks the new rows as unchanged before the DataSet is serialized.
                        dt.AcceptChanges();

                        DataSetFromToXML.PerformWriteDSToFormattedXML(ds,
                            WmsAdminConfigObj.ApplicationConfigurationFile,
                            Encoding.UTF8,
                            true);

                        // Keeps the singleton's DataSet matching what was just written.
                        wmsConfigObj.WmsAdminConfigDS = ds;
                    }
                }
            }
            catch (Exception ex)
            {
                // Save errors are only logged; the method returns nothing, so a failed save is
                // invisible to the caller.
                Log4NetHelper.WriteExceptionLog(iLog,
                   ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                   MethodBase.GetCurrentMethod().Name);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Validate configuration content of WMSADMIN GUI object
        /// </summary>
        protected static void CheckWmsAdminConfigVOContent()
        {
            // No null check here; ValidateWmsAdminConfigurationSetting checks the singleton before
            // calling this.
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();
            if (wmsConfigObj.LoginProfileList != null && wmsConfigObj.LoginProfileList.Count > 0)
            {
                // Validate login profile
                foreach (WmsAdminUserLoginProfileVO vObjItem in wmsConfigObj.LoginProfileList)
                {
                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(vObjItem.WmsProfileName))
                        throw new ArgumentNullException("Wms Admin Profile Name is null reference");

                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(vObjItem.WmsServerChannel))
                        throw new ArgumentNullException("Wms Admin Server Channel is null reference");

                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(vObjItem.WmsServerName))
                        throw new ArgumentNullException("Wms Admin Server Name is null reference");

                    // Port is checked for being an integer rather than for emptiness; the password
                    // field is not checked at all, so an empty password passes.
                    if (!NumericHelper.CheckNumeric.IsInteger(vObjItem.WmsServerPort))
                        throw new ArgumentNullException("Wms Admin Server Port is null reference");

                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(vObjItem.WmsServerLogin))
                        throw new ArgumentNullException("Wms Admin Server Login is null reference");

                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(vObjItem.WmsCommunicationFormatter))
                        throw new ArgumentNullException("Wms remoting connection formatter is null reference");
                }
            }
        }

        /// <summary>
        /// Generate Unique Key
        /// </summary>
        /// <returns></returns>
        private static String GenerateUniqueKey()
        {
            // Builds a key from a new GUID with its dashes removed and letters upper-cased, so a
            // 36-character GUID string becomes 32 upper-case hex characters.
            String rtnVal = String.Empty;
            using (TimedLock.Lock(lockObj))
            {
                rtnVal = Guid.NewGuid().ToString();
                // Loose the unqualify character for display of string of Guid Key
                rtnVal = rtnVal.Replace("-", String.Empty).ToUpper();
            }
            return rtnVal;
        }

        /// <summary>
        /// Read data from external xml configuration file
        /// </summary>
        /// <returns></returns>
        protected static Boolean LoadWmsAdminConfigSettingContent(String configFile)
        {
            // Throws before the try block, so a null singleton reaches the caller as an exception
            // instead of a false result.
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();
            if (wmsConfigObj == null)
                throw new NullReferenceException(
                    "WmsAppConfigSetting is null reference exception");

            // Clears before any read, so even when the file is missing or unreadable the old
            // content is gone.
            wmsConfigObj.ClearContent();

            Boolean rtnVal = true;
            System.Data.DataSet rtnDS = null;

            try
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(configFile) &&
                    System.IO.File.Exists(configFile))
                {
                    rtnDS = DataSetFromToXML.GetDataSetFromXML(configFile);
                    // The DataSet is cached on the singleton before its tables are mapped, so it
                    // stays cached even if mapping then throws.
                    wmsConfigObj.WmsAdminConfigDS = rtnDS;

                    if (rtnDS != null && rtnDS.Tables.Count > 0)
                    {
                        DataTable dt = null;
                        // Both tables are optional; a missing one is skipped and the related part
                        // of the singleton stays as cleared.
                        if (rtnDS.Tables.Contains("WmsAdminConfig"))
                        {
                            dt = rtnDS.Tables["WmsAdminConfig"];
                            // The config table is mapped before the profile table; each mapper
                            // logs and rethrows, so a failure is logged there and again here
                            // before returning false.
                            LoadWmsAdminConfigFileInfo(dt);
                        }

                        if (rtnDS.Tables.Contains("WmsAdminUserLoginProfile"))
                        {
                            dt = rtnDS.Tables["WmsAdminUserLoginProfile"];
                            LoadWmsAdminUserProfileInfo(dt);
                        }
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

        /// <summary>
        /// Loading data from application configuration file to WmsAdminAppProfileSetting singleton object 
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadWmsAdminConfigFileInfo(DataTable dt)
        {
            WmsAdminAppProfileSetting wmsConfigObj = WmsAdminAppProfileSetting.GetInstance();

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first row is used; any further rows in this table are ignored.
                    DataRow rItem = dt.Rows[0];

                    WmsAdminConfigVO vObj = new WmsAdminConfigVO();
                    // Each IfNull call substitutes its second argument when the column value is
                    // null; an empty file name default means the template path built later is just
                    // the application folder.
                    vObj.ClientRemotingConfigurationFile = DetermineValueHelper.NullVal.IfNullStringVal(
                    					rItem["ClientRemotingConfigurationFile"], string.Empty);
                    // Defaults when the columns are null: heartbeat 2, object lifespan 10 minutes,
                    // renewal 3 minutes.
                    vObj.HeartBeatInterval = DetermineValueHelper.NullVal.IfNullIntegerVal(
                    					rItem["HeartBeatInterval"], 2);
                    vObj.RemoteObjectLifeSpanLimitMinute = DetermineValueHelper.NullVal.IfNullIntegerVal(
                    					rItem["RemoteObjectLifeSpanLimitMinute"], 10);
                    vObj.RemoteObjectRenewalMinute = DetermineValueHelper.NullVal.IfNullIntegerVal(
                    					rItem["RemoteObjectRenewalMinute"], 3);
                    vObj.RemotingChannelReplacementSymbol = DetermineValueHelper.NullVal.IfNullStringVal(
                    					rItem["RemotingChannelReplacementSymbol"], "{%RemoteChannel%}");
                    // The template name comes from the SourceRemotingConfigurationFile column, not
                    // a column matching the property name.
                    vObj.RemotingConfigurationTemplateFileName = DetermineValueHelper.NullVal.IfNullStringVal(
                    				rItem["SourceRemotingConfigurationFile"], string.Empty);
                    vObj.RemotingFormatterReplacementSymbol = DetermineValueHelper.NullVal.IfNullStringVal(
                    					rItem["RemotingFormatterReplacementSymbol"], "{%RemoteFormatter%}");
                    vObj.RemotingPortNoReplacementSymbol = DetermineValueHelper.NullVal.IfNullStringVal(
                    				rItem["RemotingPortNoReplacementSymbol"], "{%RemotePort%}");
                    vObj.RemotingServerReplacementSymbol = DetermineValueHelper.NullVal.IfNullStringVal(
                    				rItem["RemotingServerReplacementSymbol"], "{%RemoteServer%}");
                    // Replaced only when the table has a row; with no rows the value left by
                    // ClearContent stays.
                    wmsConfigObj.WmsAdminConfigVO = vObj;
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                // Rethrows after logging so LoadWmsAdminConfigSettingContent can turn the failure
                // into a false result.
                throw;
            }
        }

        /// <summary>
        /// Loading data from application configuration file to WmsAdminAppProfileSetting singleton object 
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadWmsAdminUserProfileInfo(DataTable dt)
        {
            WmsAdminAppProfileSetting wmsConfigObj =
                WmsAdminAppProfileSetting.GetInstance();

            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    WmsAdminUserLoginProfileVO vObj;
                    // Each row becomes a new profile object added to the singleton; rows with an
                    // empty name are still added, and only validation rejects them.
                    foreach (DataRow rItem in dt.Rows)
                    {
                        vObj = new WmsAdminUserLoginProfileVO();
                        vObj.WmsProfileName =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["ProfileName"], string.Empty);
                        vObj.WmsServerChannel =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["ServerChannel"], string.Empty);
                        vObj.WmsServerName =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["ServerName"], string.Empty);
                        // A null port falls back to 4603 and a null formatter to "binary"; a null
                        // last-used flag counts as false.
                        vObj.WmsServerPort =
                            DetermineValueHelper.NullVal.IfNullIntegerVal(
                                rItem["PortNumber"], 4603);
                        vObj.WmsServerLogin =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["LoginName"], string.Empty);
                        vObj.WmsServerPwd =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["LoginPassword"], string.Empty);
                        vObj.WmsCommunicationFormatter =
                            DetermineValueHelper.NullVal.IfNullStringVal(
                                rItem["CommunicationFormatter"], "binary");
                        vObj.WmsLastUsedFlag =
                            DetermineValueHelper.NullVal.IfNullBoolVal(
                                rItem["LastUsedFlag"], false);

                        // Rows are added in table order, which is the order
                        // GetUserLoginProfileInfo and GetLastUsedLoginProfileInfo search and the
                        // save writes back.
                        wmsConfigObj.AddUserLoginProfileInfo(vObj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                // Rethrow means a bad row stops the loop, so profiles from earlier rows are kept
                // and later rows are not loaded.
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Get application working folder
        /// </summary>
        /// <returns>Executable .exe full qualify path name</returns>
        private static String GetApplicationPath()
        {
            // Returns the folder that holds the executing assembly, i.e. the directory of its
            // Location, without a trailing file name.
            String rtnVal = System.IO.Path.GetDirectoryName(
                System.Reflection.Assembly.GetExecutingAssembly().Location);
            return rtnVal;
        }

        #endregion
    }
}
