/*
 * Reads an XML settings file into a DataSet and copies the first SdctAdminConfig row and every
 * SdctAdminUserLoginProfile row into the SdctAdminAppProfileSetting singleton, which is the shared
 * state every method here reads or writes. After loading, ValidateSdctAdminConfigurationSetting
 * checks each profile's fields, and the lookup methods pick one profile by name or by its
 * last-used flag. GenerateClientRemoteConfigurationFile fills a template's placeholders from a
 * chosen profile and writes the result beside the application.
 * UpdateSdctAdminUserLoginProfileContent rebuilds the profile table from the in-memory list, saves
 * it to the application configuration file and swaps in the new DataSet. The two writers take the
 * same static lock, so they never overlap.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Common.ObjectHelper;
using Common.DetermineValueHelper;
using Common.FileHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.NumericHelper;
using Common.StringHelper;
using log4net;
using log4net.Appender;
using log4net.Repository;
using Evnevia.ValueObjects.SdctAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using DBHelper.DataSetHelper;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
    /// <summary> Helper class to read and use configuration File Setting settings. 
    /// </summary>
    public class SdctAdminAppConfigSettingVOHelper
    {
        #region declaration section

        /// <summary>
        /// One logger for the class, keyed by its type; every catch block below writes to it.
        /// </summary>
        private static ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by every TimedLock in this class, so generating the remoting file and saving
        /// profiles run one at a time.
        /// </summary>
        private static object lockObj = new object();
        #endregion

        #region Constructor section

        /// <summary>
        /// Private, so the class cannot be instantiated and is used only through its static
        /// methods.
        /// </summary>
        private SdctAdminAppConfigSettingVOHelper()
        {
        }
        #endregion

        #region public static methods section

        /// <summary> Method for validation of setting file access.
        /// </summary>
        /// <param name="configFile">configFile Xml File name.</param>
        /// <returns> true - ok; false - Failed  </returns>
        public static Boolean GetSdctAdminAppConfigSetting(string configFile)
        {
            // Starts true; either check below can clear it, and nothing sets it back to true.
            bool retVal = true;

            try
            {
                // A null, empty or missing path makes the result false, but the load below still
                // runs. It clears the singleton and returns true without reading, so the false
                // stands: for "missing.xml" the caller gets false and an emptied setting.
                if ((CheckNullEmptyString.IsNullEmptyString(configFile)) || (!File.Exists(configFile)))
                    retVal = false;

                // The loader returns false when reading or parsing threw inside it; a null
                // singleton throws out of it instead and is caught below.
                if (!LoadSdctAdminConfigSettingContent(configFile))
                    retVal = false;
            }
            catch (Exception exp)
            {
                // Every exception becomes a false result plus a log entry, so callers only ever
                // see a boolean.
                retVal = false;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
            }
            return retVal;
        }

        /// <summary> Method for generating the client remoting configuration file from the template.
        /// </summary>
        /// <param name="vObj">User login profile.</param>
        /// <returns> true - ok; false - Failed  </returns>
        public static Boolean GenerateClientRemoteConfigurationFile(SdctAdminUserLoginProfileVO vObj)
        {
            // Stays false unless every check passes and the file is written.
            bool retVal = false;
            try
            {
                // Holding lockObj keeps two callers from writing the remoting file at once, and
                // keeps this from overlapping a profile save.
                using (TimedLock.Lock(lockObj))
                {
                    SdctAdminAppProfileSetting appSetting = SdctAdminAppProfileSetting.GetInstance();
                    AppConfigSetting sConfig = AppConfigSetting.GetInstance();

                    // do checking
                    if ((vObj != null) && (appSetting != null) && (sConfig != null))
                    {
                        // The template path is the application path joined with the name read from
                        // the SourceRemotingConfigurationFile column; a missing template returns
                        // false without error.
                        string tplFile = FileTool.FilePath(sConfig.ApplicationPath, appSetting.SdctAdminConfigVO.RemotingConfigurationTemplateFileName);
                        if (System.IO.File.Exists(tplFile))
                        {
                            // An empty template also returns false and writes nothing.
                            string txtbuff = FileTool.ReadTextFileContent(tplFile, Encoding.UTF8);
                            if (!CheckNullEmptyString.IsNullEmptyString(txtbuff))
                            {
                                txtbuff = txtbuff.Replace(appSetting.SdctAdminConfigVO.RemotingChannelReplacementSymbol, vObj.SdctServerChannel);
                                txtbuff = txtbuff.Replace(appSetting.SdctAdminConfigVO.RemotingFormatterReplacementSymbol, vObj.SdctCommunicationFormatter);
                                txtbuff = txtbuff.Replace(appSetting.SdctAdminConfigVO.RemotingServerReplacementSymbol, vObj.SdctServerName);
                                // The integer port is turned into text before it is substituted.
                                txtbuff = txtbuff.Replace(appSetting.SdctAdminConfigVO.RemotingPortNoReplacementSymbol, vObj.SdctServerPort.ToString().Trim());

                                // The output goes to ClientRemotingConfigurationFile under the
                                // same application path as the template.
                                string remotingFile = FileTool.FilePath(sConfig.ApplicationPath, appSetting.SdctAdminConfigVO.ClientRemotingConfigurationFile);
                                FileTool.WriteTextToFile(remotingFile, txtbuff, false, Encoding.UTF8);

                                retVal = true;
                            }
                        }
                    }
                }
                // Returned after the using block has released the lock.
                return retVal;
            }
            catch (Exception exp)
            {
                // Unlike the loader, this logs and then rethrows, so callers see the failure as an
                // exception.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
                throw (exp);
            }
        }

        /// <summary> Method for validation of Setting app configuration File contents.
        /// </summary>
        public static void ValidateSdctAdminConfigurationSetting()
        {
            // Requires the singleton to exist; the content check relies on it and is only reached
            // once this test passes.
            SdctAdminAppProfileSetting appSetting = SdctAdminAppProfileSetting.GetInstance();

            if (appSetting == null)
                throw new NullReferenceException("SdctAdminAppConfigSetting is null reference exception");

            // post setup the file paths
            CheckSdctAdminConfigVOContent();
        }

        /// <summary> Method for get the user login name profile info.
        /// </summary>
        /// <returns> the matching profile; null if not found  </returns>
        public static SdctAdminUserLoginProfileVO GetUserLoginProfileInfo(string profileName)
        {
            // Returns null for an empty name, a missing setting or an empty profile list.
            SdctAdminAppProfileSetting appSetting = SdctAdminAppProfileSetting.GetInstance();
            SdctAdminUserLoginProfileVO loginProfile = null;

            try
            { 
                // Names are compared case-insensitively, and the first match wins, so with
                // duplicate names the earlier profile in the list is returned.
                if ((!CheckNullEmptyString.IsNullEmptyString(profileName)) && (appSetting != null)
                    && (appSetting.LoginProfileList != null) && (appSetting.LoginProfileList.Count > 0))
                {
                    foreach (SdctAdminUserLoginProfileVO pObj in appSetting.LoginProfileList)
                        if ((pObj != null) && (string.Compare(profileName, pObj.SdctProfileName, true) == 0))
                        { loginProfile = pObj; break; }
                }
            }
            catch (Exception exp)
            {
                // Any exception during the search yields null after logging.
                loginProfile = null;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
            }
            return loginProfile;
        }

        /// <summary>
        /// Returns the first profile whose last-used flag is set, or null if none is; if several
        /// are flagged, the earliest wins. With no try block, exceptions reach the caller.
        /// </summary>
        public static SdctAdminUserLoginProfileVO GetLastUsedLoginProfileInfo()
        {
            SdctAdminAppProfileSetting appSetting = SdctAdminAppProfileSetting.GetInstance();
            SdctAdminUserLoginProfileVO loginProfile = null;

            if ((appSetting != null)
                    && (appSetting.LoginProfileList != null) && (appSetting.LoginProfileList.Count > 0))
            {
                foreach (SdctAdminUserLoginProfileVO pObj in appSetting.LoginProfileList)
                    if ((pObj != null) && (pObj.SdctLastUsedFlag))
                    { loginProfile = pObj; break; }
            }
            return loginProfile;
        }

        /// <summary>
        /// Replaces every row of the profile table with the current in-memory list, writes the
        /// whole DataSet back and caches it. Exceptions are logged and swallowed, so a failed save
        /// is invisible to the caller.
        /// </summary>
        public static void UpdateSdctAdminUserLoginProfileContent()
        {
            try
            {
                using (TimedLock.Lock(lockObj))
                {
                    AppConfigSetting appSetting = AppConfigSetting.GetInstance();
                    SdctAdminAppProfileSetting sdctSetting = SdctAdminAppProfileSetting.GetInstance();

                    if ((appSetting != null) && (sdctSetting != null) && (sdctSetting.LoginProfileList != null))
                    {

                        // The file is read again from disk rather than taken from the cached
                        // DataSet, so the other tables are written back as they are on disk.
                        DataSet ds = DataSetFromToXML.GetDataSetFromXML(appSetting.ApplicationConfigurationFile);
                        DataTable lgInfToUpdate = null;
                        if ((ds != null) && (ds.Tables.Contains("SdctAdminUserLoginProfile")))
                            lgInfToUpdate = ds.Tables["SdctAdminUserLoginProfile"];

                        // A missing profile table throws, which the catch below logs, and the file
                        // is left untouched.
                        if (lgInfToUpdate == null)
                            throw new NullReferenceException("User login profile setting datatable object is null reference");

                        if ((lgInfToUpdate.Rows != null) && (lgInfToUpdate.Rows.Count > 0))
                        {
                            // Deleting every row from the last one; AcceptChanges below then drops the
                            // deleted rows.
                            for (int i = lgInfToUpdate.Rows.Count - 1; i >= 0; i--)
                                lgInfToUpdate.Rows[i].Delete();
                            lgInfToUpdate.AcceptChanges();
                        }

                        // With an empty list no row is added, and the emptied table is still
                        // written, so profiles removed in memory are removed from the file too.
                        if ((sdctSetting.LoginProfileList != null) && (sdctSetting.LoginProfileList.Count > 0))
                        {
                            // Null entries are skipped. Each named column must exist in the table,
                            // or the indexer throws and nothing is written.
                            foreach (SdctAdminUserLoginProfileVO pObj in sdctSetting.LoginProfileList)
                                if (pObj != null)
                                {
                                    DataRow newRow = lgInfToUpdate.NewRow();
                                    newRow["LastUsedFlag"] = pObj.SdctLastUsedFlag;
                                    newRow["ProfileName"] = pObj.SdctProfileName;
                                    newRow["ServerChannel"] = pObj.SdctServerChannel;
                                    newRow["CommunicationFormatter"] = pObj.SdctCommunicationFormatter;
                                    newRow["ServerName"] = pObj.SdctServerName;
                                    newRow["PortNumber"] = pObj.SdctServerPort;
                                    newRow["LoginName"] = pObj.SdctServerLogin;
                                    newRow["LoginPassword"] = pObj.SdctServerPwd;
                                    lgInfToUpdate.Rows.Add(newRow);
                                }
                        }

                        // Marks the added rows as unchanged before the DataSet is written out.
                        lgInfToUpdate.AcceptChanges();

                        // Writes the full DataSet in UTF-8 to the same file it was read from; the
                        // cache is replaced only after this succeeds.
                        DataSetFromToXML.PerformWriteDSToFormattedXML(ds, appSetting.ApplicationConfigurationFile, System.Text.Encoding.UTF8, true);
                        // udpate the related dataset in AppConfigSetting Object Context
                        sdctSetting.SdctAdminConfigDS = ds;
                    }
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region protected methods section
        /// <summary>
        /// Throws on the first profile with a missing required field, checked in list order; an
        /// empty or null list passes. The password is not checked, so it may be empty. Example: a
        /// profile with an empty login name throws the "Server Login" ArgumentNullException.
        /// </summary>
        protected static void CheckSdctAdminConfigVOContent()
        {
            SdctAdminAppProfileSetting appSetting = SdctAdminAppProfileSetting.GetInstance();

            // Validate the sdct user login profile items
            if ((appSetting.LoginProfileList != null) && (appSetting.LoginProfileList.Count > 0))
            {
                foreach (SdctAdminUserLoginProfileVO pObj in appSetting.LoginProfileList)
                {
                    if (CheckNullEmptyString.IsNullEmptyString(pObj.SdctProfileName))
                        throw new ArgumentNullException("Sdct Admin Profile Name is null reference");

                    if (CheckNullEmptyString.IsNullEmptyString(pObj.SdctServerChannel))
                        throw new ArgumentNullException("Sdct Admin Server Channel is null reference");

                    if (CheckNullEmptyString.IsNullEmptyString(pObj.SdctServerName))
                        throw new ArgumentNullException("Sdct Admin Server Name is null reference");

                    if (!CheckNumeric.IsInteger(pObj.SdctServerPort))
                        throw new ArgumentNullException("Sdct Admin Server Port is null reference");

                    if (CheckNullEmptyString.IsNullEmptyString(pObj.SdctServerLogin))
                        throw new ArgumentNullException("Sdct Admin Server Login is null reference");

                    if (CheckNullEmptyString.IsNullEmptyString(pObj.SdctCommunicationFormatter))
                        throw new ArgumentNullException("Sdct remoting connection formatter is null reference");
                }
            }
        }

        private static string GenerateUniqueKey()
        {
            string key = string.Empty;
            using (TimedLock.Lock(lockObj))
            {
                key = Guid.NewGuid().ToString();
                key = key.Replace("-", string.Empty).ToUpper();
            }
            return key;
        }

        /// <summary>
        /// Clears the singleton before reading, so a missing file or a failed parse leaves it empty
        /// rather than holding earlier values. A null singleton throws before the try, so that case
        /// reaches the caller.
        /// </summary>
        protected static Boolean LoadSdctAdminConfigSettingContent(string configFile)
        {
            SdctAdminAppProfileSetting settingVO = SdctAdminAppProfileSetting.GetInstance();
            if (settingVO == null)
                throw new NullReferenceException("SdctAppConfigSetting is null reference exception");

            settingVO.ClearContent();
            Boolean retVal = true;
            DataSet ds = null;
            try
            {
                if ((!CheckNullEmptyString.IsNullEmptyString(configFile)) && (System.IO.File.Exists(configFile)))
                {
                    ds = DataSetFromToXML.GetDataSetFromXML(configFile);
                    // The DataSet is cached even if it turns out to hold neither expected table.
                    settingVO.SdctAdminConfigDS = ds;

                    if ((ds != null) && (ds.Tables.Count > 0))
                    {
                        DataTable dt = null;
                        // Each table is optional; a missing one leaves that part of the setting as
                        // cleared.
                        if (ds.Tables.Contains("SdctAdminConfig"))
                        {
                            dt = ds.Tables["SdctAdminConfig"];
                            LoadSdctAdminConfigFileInfo(dt);
                        }
                        if (ds.Tables.Contains("SdctAdminUserLoginProfile"))
                        {
                            dt = ds.Tables["SdctAdminUserLoginProfile"];
                            LoadSdctAdminUserProfileInfo(dt);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                retVal = false;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
            }
            return retVal;
        }

        protected static void LoadSdctAdminConfigFileInfo(DataTable dt)
        {
            SdctAdminAppProfileSetting settingVO = SdctAdminAppProfileSetting.GetInstance();

            try
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    // Only the first row is read; any further rows are ignored.
                    DataRow dr = dt.Rows[0];
                    SdctAdminConfigVO pObj = new SdctAdminConfigVO();

                    pObj.ClientRemotingConfigurationFile = NullVal.IfNullStringVal(dr["ClientRemotingConfigurationFile"], string.Empty);
                    // Null cells fall back to defaults: heartbeat 2, lifespan 10 and renewal 3. A
                    // column absent from the table makes the indexer throw, which is rethrown
                    // below and turns the load into false.
                    pObj.HeartBeatInterval = NullVal.IfNullIntegerVal(dr["HeartBeatInterval"], 2);
                    pObj.RemoteObjectLifeSpanLimitMinute = NullVal.IfNullIntegerVal(dr["RemoteObjectLifeSpanLimitMinute"], 10);
                    pObj.RemoteObjectRenewalMinute = NullVal.IfNullIntegerVal(dr["RemoteObjectRenewalMinute"], 3);
                    pObj.RemotingChannelReplacementSymbol = NullVal.IfNullStringVal(dr["RemotingChannelReplacementSymbol"], "{%RemoteChannel%}");
                    // The template file name is read from the SourceRemotingConfigurationFile
                    // column.
                    pObj.RemotingConfigurationTemplateFileName = NullVal.IfNullStringVal(dr["SourceRemotingConfigurationFile"], string.Empty);
                    pObj.RemotingFormatterReplacementSymbol = NullVal.IfNullStringVal(dr["RemotingFormatterReplacementSymbol"], "{%RemoteFormatter%}");
                    pObj.RemotingPortNoReplacementSymbol = NullVal.IfNullStringVal(dr["RemotingPortNoReplacementSymbol"], "{%RemotePort%}");
                    pObj.RemotingServerReplacementSymbol = NullVal.IfNullStringVal(dr["RemotingServerReplacementSymbol"], "{%RemoteServer%}");

                    // Assigned only when a row exists, so an empty table leaves the setting's
                    // config object as cleared.
                    settingVO.SdctAdminConfigVO = pObj;
                }
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        protected static void LoadSdctAdminUserProfileInfo(DataTable dt)
        {
            SdctAdminAppProfileSetting settingVO = SdctAdminAppProfileSetting.GetInstance();

            try
            {
                // Each row becomes a new profile appended to the singleton in table order, which
                // fixes the order the lookups search.
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        SdctAdminUserLoginProfileVO pObj = new SdctAdminUserLoginProfileVO();

                        pObj.SdctProfileName = NullVal.IfNullStringVal(dr["ProfileName"], string.Empty);
                        pObj.SdctServerChannel = NullVal.IfNullStringVal(dr["ServerChannel"], string.Empty);
                        pObj.SdctServerName = NullVal.IfNullStringVal(dr["ServerName"], string.Empty);
                        // A null port becomes 4604, a null formatter becomes "binary" and a null
                        // flag becomes false. Null strings become empty, so the content check
                        // later rejects a profile missing its name, channel, server or login.
                        pObj.SdctServerPort = NullVal.IfNullIntegerVal(dr["PortNumber"], 4604);
                        pObj.SdctServerLogin = NullVal.IfNullStringVal(dr["LoginName"], string.Empty);
                        pObj.SdctServerPwd = NullVal.IfNullStringVal(dr["LoginPassword"], string.Empty);
                        pObj.SdctCommunicationFormatter=NullVal.IfNullStringVal(dr["CommunicationFormatter"],
                            "binary");
                        pObj.SdctLastUsedFlag = NullVal.IfNullBoolVal(dr["LastUsedFlag"], false);

                        settingVO.AddUserLoginProfileInfo(pObj);
                    }
                }
            }
            catch (Exception exp)
            {
                // Logged here and rethrown to the loader, which logs again and returns false.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exp), MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        private static string GetApplicationPath()
        {
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        #endregion
    }
}
