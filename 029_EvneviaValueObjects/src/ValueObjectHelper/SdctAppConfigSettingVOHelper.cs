/*
 * Loads an XML configuration file into the shared SdctAppConfigSetting singleton, then validates
 * what was loaded. GetSdctAppConfigSetting clears the singleton and fills it table by table, one
 * loader per table, each building value objects from DataRows with a default for every null
 * column. ValidateSdctConfigurationSetting runs a fixed chain of checks over that state; some
 * steps create missing folders on disk and others throw. Loading must come before validating,
 * because the checks read only what the loaders stored. Every method reads and writes the same
 * singleton.
 */
using System;
using System.IO;
using System.Data;
using System.Reflection;

using log4net;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.StringHelper;
using DBHelper.DataSetHelper;
using Common.DetermineValueHelper;
using Evnevia.ValueObjects.SdctConfigurationVO;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
    /// <summary>
    /// Static-only helper; the private constructor prevents instances, so callers use the class
    /// name.
    /// </summary>
    public class SdctAppConfigSettingVOHelper
    {
        /// <summary>
		/// object lock. To ensure only one singleton always be created. 
		/// </summary>
		private static readonly object lockObj = new object();

        /// <summary>
        /// Logger named after the declaring type, found by reflection. Every catch block in this
        /// class passes it to Log4NetHelper.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region Constructor
        private SdctAppConfigSettingVOHelper()
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// Returns true only when the path is non-empty, the file exists and the load reports
        /// success. Any exception is logged and turned into false rather than passed to the caller.
        /// </summary>
        public static bool GetSdctAppConfigSetting(string configFile)
        {
            bool flag = true;
            try
            {
                // A missing or empty path sets the result to false but does not stop the load call
                // below. That call still clears the singleton's content before it checks the path
                // itself.
                if ((CheckNullEmptyString.IsNullEmptyString(configFile)) || (!File.Exists(configFile)))
                    flag = false;

                // This also catches the NullReferenceException that LoadSdctConfigSettingContent
                // throws outside its own try when the singleton is missing.
                if (!LoadSdctConfigSettingContent(configFile))
                    flag = false;
            }
            catch (Exception ex)
            {
                flag = false;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
            }

            return flag;
        }

        /// <summary>
        /// Throws instead of returning a flag. The singleton is checked for null here, before the
        /// content checks read its members.
        /// </summary>
        public static void ValidateSdctConfigurationSetting()
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            if (cfgSetting == null)
                throw new NullReferenceException("SdctAppConfigSetting object is null reference.");

            CheckSdctConfigVOContent();
        }

        #endregion

        #region Helper Class
        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, which is logged and
        /// rethrown. A bad AES key therefore means the error folder and the monitored source
        /// folders are never created.
        /// </summary>
        protected static void CheckSdctConfigVOContent()
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();

            try
            {
                SdctConfigVO obj = cfgSetting.SdctConfigInstance;
                if (obj == null)
                    throw new ArgumentNullException("SdctConfigVO object is null reference.");

                // Both keys must be non-empty. Only their presence is checked, not their format.
                if ((CheckNullEmptyString.IsNullEmptyString(obj.AESPublicKey)) ||
                    (CheckNullEmptyString.IsNullEmptyString(obj.AESPrivateKey)))
                    throw new ArgumentException("AES public / private key is invalid.");

                // The schema folder must already exist. Unlike the error and source folders, it is
                // never created here. When the setting is absent, the loader defaults it to the
                // assembly's folder, which does exist.
                if ((CheckNullEmptyString.IsNullEmptyString(obj.EvneviaSchemaFolder)) ||
                    (!Directory.Exists(obj.EvneviaSchemaFolder)))
                    throw new ArgumentException("Invalid Evnevia schmea folder location.");

                CheckSdctConfigVOErrorFolder(obj);

                CheckSdctConfigVOSendEmailNotifySetting(obj);

                CheckSdctConfigVODbLogger(obj);

                // This step and the next read their lists from the singleton, not from the
                // SdctConfigVO passed to the earlier steps.
                CheckSdctConversionProfileMonitorFolder();

                CheckSdctSchemaNamespaceToLocalFolder();
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Only creates folders and never throws for bad values. A null singleton, a null list or
        /// an empty list simply skips the loop.
        /// </summary>
        private static void CheckSdctConversionProfileMonitorFolder()
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            if ((cfgSetting != null) && (cfgSetting.SdctConversionProfileList != null) && (cfgSetting.SdctConversionProfileList.Count > 0))
            {
                foreach (SdctConversionProfileVO convInst in cfgSetting.SdctConversionProfileList)
                {
                    // A folder is created only when all three hold: the path is non-empty,
                    // MonitorFlag is true and the folder is missing. A profile with MonitorFlag
                    // false and a missing folder is left as it is.
                    if (!CheckNullEmptyString.IsNullEmptyString(convInst.SourceFolder) && convInst.MonitorFlag &&
                        !Directory.Exists(convInst.SourceFolder))
                    {
                        DirectoryTool.CreateDirectory(convInst.SourceFolder);
                    }
                }
            }
        }

        /// <summary>
        /// check whether the namespace to schema folder information is availabl. 
        /// </summary>
        private static void CheckSdctSchemaNamespaceToLocalFolder()
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            if (cfgSetting == null)
                return;

            // A null or empty mapping list is an error, so the config file must have at least one
            // SdctSchemaNamespaceToLocalDirectory row to pass validation.
            if (cfgSetting.SdctSchemaNamespaceToLocalFolderList == null || cfgSetting.SdctSchemaNamespaceToLocalFolderList.Count <= 0)
                throw new System.ArgumentNullException("Null reference for schema namespace to local folder mapping information.");

            foreach (SdctNamespaceToLocalFolder namespaceToLocalFolderVO in cfgSetting.SdctSchemaNamespaceToLocalFolderList)
            {
                // Each mapping needs both a namespace and a folder. The folder is not checked for
                // existence.
                if (CheckNullEmptyString.IsNullEmptyString(namespaceToLocalFolderVO.XsdNamepsace) ||
                    CheckNullEmptyString.IsNullEmptyString(namespaceToLocalFolderVO.LocalFolder))
                    throw new System.ArgumentException("Schema namespace to local folder information contains invalid mapping value.");
            }
        }

        /// <summary>
        /// The path tested here is the one the loader built from the application folder and the
        /// LoggerDb column through FileTool.FilePath. A relative value in the file is therefore
        /// looked up under the application folder.
        /// </summary>
        private static void CheckSdctConfigVODbLogger(SdctConfigVO obj)
        {
            if (obj != null)
            {
                if (CheckNullEmptyString.IsNullEmptyString(obj.LoggerDb))
                    throw new ArgumentNullException("Sdct logger database name is null reference ");

                // A missing file throws ArgumentNullException, not FileNotFoundException, with the
                // resolved path in the message.
                if (!File.Exists(obj.LoggerDb))
                    throw new ArgumentNullException(string.Format("Sdct logger database {0} is not found.", obj.LoggerDb));
            }
        }

        /// <summary>
        /// Nothing is checked unless SdctSendNotifyEmailFlag is true. With the flag off, an empty
        /// SMTP server passes.
        /// </summary>
        private static void CheckSdctConfigVOSendEmailNotifySetting(SdctConfigVO obj)
        {
            if ((obj != null) && (obj.SdctSendNotifyEmailFlag))
            {
                if (CheckNullEmptyString.IsNullEmptyString(obj.NotificationSMTPServer))
                    throw new ArgumentNullException("Sdct email notification SMTP server is null reference / invalid setting.");

                if (CheckNullEmptyString.IsNullEmptyString(obj.NotificationSenderEmail))
                    throw new ArgumentNullException("Sdct email notification sender information is null reference.");

                // The login ID is required only for authenticated SMTP. Example: with the mode
                // cdoAnonymous and an empty ID, validation passes; with any other mode and an
                // empty ID, it throws.
                if ((CheckNullEmptyString.IsNullEmptyString(obj.NotificationSMTPLoginID)) &&
                    (obj.NotificationSMTPAuthentication != CDO.CdoProtocolsAuthentication.cdoAnonymous))
                    throw new ArgumentNullException("Sdct email notification SMTP server login id is null reference.");
            }
        }

        /// <summary>
        /// Unlike the schema folder, a missing error folder is created rather than rejected. Only
        /// an empty path throws.
        /// </summary>
        private static void CheckSdctConfigVOErrorFolder(SdctConfigVO obj)
        {
            if (null != obj)
            {
                if (CheckNullEmptyString.IsNullEmptyString(obj.ProcessErrorFolder))
                    throw new ArgumentNullException("Sdct error folder is null reference.");

                if (!Directory.Exists(obj.ProcessErrorFolder))
                    DirectoryTool.CreateDirectory(obj.ProcessErrorFolder);
            }
        }

        /// <summary>
        /// Returns false only when an exception escapes a loader. A missing file or a file without
        /// tables still returns true, leaving the singleton cleared.
        /// </summary>
        protected static bool LoadSdctConfigSettingContent(string configFile)
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            // This throw is outside the try, so it reaches the caller instead of becoming false.
            if (cfgSetting == null)
                throw new NullReferenceException("SdctAppConfigSetting object is null reference.");

            // Clearing first stops profile, email and mapping rows from an earlier load from
            // piling up, since the loaders only append. Once cleared, a failure leaves whatever
            // was loaded before it.
            cfgSetting.ClearContent();
            bool result = true;
            DataSet ds = null;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(configFile) && File.Exists(configFile))
                {
                    ds = DataSetFromToXML.GetDataSetFromXML(configFile);

                    if ((ds != null) && (ds.Tables.Count > 0))
                    {
                        DataTable dt = null;

                        // Each table is optional; an absent one is skipped. The order matters,
                        // because a loader that throws stops every table after it. Its exception
                        // is logged twice: once in the loader and once in the catch here.
                        if (ds.Tables.Contains("SdctConfig"))
                        {
                            dt = ds.Tables["SdctConfig"];
                            LoadSdctConfigVOSetting(dt);
                        }

                        if (ds.Tables.Contains("SdctConversionProfile"))
                        {
                            dt = ds.Tables["SdctConversionProfile"];
                            LoadSdctConversionProfileInfo(dt);
                        }

                        if (ds.Tables.Contains("SdctOrganizationEmail"))
                        {
                            dt = ds.Tables["SdctOrganizationEmail"];
                            LoadSdctOrganizationEmailInfo(dt);
                        }

                        if (ds.Tables.Contains("SdctPredefinedSubjectOfficerEmail"))
                        {
                            dt = ds.Tables["SdctPredefinedSubjectOfficerEmail"];
                            LoadSdctPredefinedSubjectOfficerEmailInfo(dt);
                        }

                        if (ds.Tables.Contains("SdctSchemaNamespaceToLocalDirectory"))
                        {
                            dt = ds.Tables["SdctSchemaNamespaceToLocalDirectory"];
                            LoadSdctSchemaNamespaceToLocalDirectoryInfo(dt);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                result = false;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
            }
            return result;
        }


        /// <summary>
        ///  Load Sdct system configruation setting.
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadSdctConfigVOSetting(DataTable dt)
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            // A null or empty table leaves SdctConfigInstance unset, which the validation then
            // reports as a null SdctConfigVO.
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                try
                {
                    // Only the first row is read; any further SdctConfig rows are ignored.
                    DataRow dr = dt.Rows[0];
                    SdctConfigVO obj = new SdctConfigVO();

                    // Each column named here must exist in the table, even if its value is null.
                    // The DataRow indexer throws ArgumentException for an unknown column name, and
                    // that aborts the whole load.
                    obj.DeleteOldLogDay = NullVal.IfNullIntegerVal(dr["DeleteOldLogDay"], 120);
                    obj.IterationCounter = NullVal.IfNullIntegerVal(dr["IterationCounter"], 5);
                    obj.IterationThreadWaitMinute = NullVal.IfNullIntegerVal(dr["IterationThreadWaitMinute"], 1);
                    obj.NotificationSenderEmail = NullVal.IfNullStringVal(dr["NotificationSenderEmail"], string.Empty);
                    obj.NotificationSenderName = NullVal.IfNullStringVal(dr["NotificationSenderName"], string.Empty);
                    // The string from the file goes through
                    // SdctConfigVO.CovertToCdoProtocolsAuthentication. A missing value becomes
                    // "Anonymous" before conversion.
                    obj.NotificationSMTPAuthentication = SdctConfigVO.CovertToCdoProtocolsAuthentication(NullVal.IfNullStringVal(dr["NotificationSMTPAuthentication"], "Anonymous"));

                    obj.NotificationSMTPLoginID = NullVal.IfNullStringVal(dr["NotificationSMTPLoginID"], string.Empty);
                    obj.NotificationSMTPLoginPassword = NullVal.IfNullStringVal(dr["NotificationSMTPLoginPassword"], string.Empty);

                    obj.NotificationSMTPPort = NullVal.IfNullIntegerVal(dr["NotificationSMTPPort"], 25);
                    obj.NotificationSMTPServer = NullVal.IfNullStringVal(dr["NotificationSMTPServer"], string.Empty);
                    // The default folder path is built on every call, even when the column has a
                    // value, because it is passed as an argument.
                    obj.ProcessErrorFolder = NullVal.IfNullStringVal(dr["ProcessErrorFolder"], BuildDefaultErrorFolder());
                    obj.EvneviaSchemaFolder = NullVal.IfNullStringVal(dr["EvneviaSchemaFolder"], Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

                    obj.AESPublicKey = NullVal.IfNullStringVal(dr["AESPublicKey"], string.Empty);
                    obj.AESPrivateKey = NullVal.IfNullStringVal(dr["AESPrivateKey"], string.Empty);

                    // The default value starts with a backslash and is joined to the application
                    // folder. LoggerDb is never taken as given, so the checks see the joined path.
                    obj.LoggerDb = FileTool.FilePath(GetApplicationPath(), NullVal.IfNullStringVal(dr["LoggerDb"], @"\Log\LoggerDB.MDB"));
                    obj.LoggerDbLoginId = NullVal.IfNullStringVal(dr["LoggerDbLoginId"], string.Empty);
                    obj.LoggerDbLoginPassword = NullVal.IfNullStringVal(dr["LoggerDbLoginPassword"], string.Empty);
                    obj.LoggerDbPort = NullVal.IfNullIntegerVal(dr["LoggerDbPort"], 0);
                    obj.LoggerDbServer = NullVal.IfNullStringVal(dr["LoggerDbServer"], string.Empty);
                    obj.LoggerDbAccessLayer = NullVal.IfNullStringVal(dr["LoggerDbAccessLayer"], @"DataAccessLayer11.OleDbDataAccessLayer");

                    obj.SdctSendNotifyEmailFlag = NullVal.IfNullBoolVal(dr["SdctSendNotifyEmailFlag"], false);

                    // The object is published only after every field has been read, so an
                    // exception partway never leaves a half-filled SdctConfigVO in the singleton.
                    cfgSetting.SdctConfigInstance = obj;
                }
                catch (Exception ex)
                {
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                       MethodInfo.GetCurrentMethod().Name);
                    throw;
                }
            }
        }

        /// <summary>
        /// Load SdctConversionProfile information.
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadSdctConversionProfileInfo(DataTable dt)
        {
            // Each row becomes one profile appended to the singleton's list. Any bad row is logged
            // and rethrown, leaving earlier rows of the table already added.
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            try
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    // Counter for rows without an ID, counting down from zero so that generated
                    // IDs are negative.
                    int defaultID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        SdctConversionProfileVO obj = new SdctConversionProfileVO();
                        obj.BackupFolder = NullVal.IfNullStringVal(dr["BackupFolder"], string.Empty);
                        obj.ConversionMappingFile = NullVal.IfNullStringVal(dr["ConversionMappingFile"], string.Empty);
                        obj.ConvertFromSourceFileExtension = NullVal.IfNullStringVal(dr["ConvertFromSourceFileExtension"], string.Empty);
                        // A missing start or end date becomes DateTime.MinValue or
                        // DateTime.MaxValue, leaving that side of the range open.
                        obj.EffectiveFrom = NullVal.IfNullDateTimeVal(dr["EffectiveFrom"], DateTime.MinValue);
                        obj.EffectiveTo = NullVal.IfNullDateTimeVal(dr["EffectiveTo"], DateTime.MaxValue);
                        // The counter is decremented for every row, because the argument is
                        // evaluated even when ID has a value. Example: rows with ID null, 7, null
                        // get -1, 7, -3.
                        obj.ID = NullVal.IfNullIntegerVal(dr["ID"], --defaultID);
                        // A missing MonitorFlag counts as true, so the validation step will create
                        // that profile's source folder if it is missing.
                        obj.MonitorFlag = NullVal.IfNullBoolVal(dr["MonitorFlag"], true);
                        obj.OutputFileExtension = NullVal.IfNullStringVal(dr["OutputFileExtension"], string.Empty);
                        obj.OutputFolder = NullVal.IfNullStringVal(dr["OutputFolder"], string.Empty);
                        obj.ProfileName = NullVal.IfNullStringVal(dr["ProfileName"], string.Empty);
                        obj.SchemaLocation = NullVal.IfNullStringVal(dr["SchemaLocation"], string.Empty);
                        obj.SourceFolder = NullVal.IfNullStringVal(dr["SourceFolder"], string.Empty);
                        obj.XmlRootTagName = NullVal.IfNullStringVal(dr["XmlRootTagName"], string.Empty);

                        cfgSetting.AddConversionProfileInfo(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Same row-to-object pattern as the profile loader, with a negative counter supplying
        /// missing IDs.
        /// </summary>
        protected static void LoadSdctOrganizationEmailInfo(DataTable dt)
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            try
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    int defaultID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        SdctOrganizationEmailVO obj = new SdctOrganizationEmailVO();
                        obj.ID = NullVal.IfNullIntegerVal(dr["ID"], --defaultID);
                        obj.EmailAddress = NullVal.IfNullStringVal(dr["EmailAddress"], string.Empty);

                        cfgSetting.AddOrganizationEmailInfo(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Each row links an email address to a conversion profile by ID and is appended to the
        /// singleton.
        /// </summary>
        protected static void LoadSdctPredefinedSubjectOfficerEmailInfo(DataTable dt)
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();
            try
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    int defaultID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        SdctPredefinedSubjectOfficerEmailVO obj = new SdctPredefinedSubjectOfficerEmailVO();

                        obj.EmailAddress = NullVal.IfNullStringVal(dr["EmailAddress"], string.Empty);
                        obj.ID = NullVal.IfNullIntegerVal(dr["ID"], --defaultID);
                        // A missing profile ID becomes -1. That is the same value the counter
                        // gives the first conversion profile row that has no ID.
                        obj.ConversionProfileID = NullVal.IfNullIntegerVal(dr["ConversionProfileID"], -1);

                        cfgSetting.AddPredefinedSubjectOfficerEmailInfo(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The XML column is named Namespace, but it is stored in the XsdNamepsace property that
        /// the validation checks.
        /// </summary>
        protected static void LoadSdctSchemaNamespaceToLocalDirectoryInfo(DataTable dt)
        {
            SdctAppConfigSetting cfgSetting = SdctAppConfigSetting.GetInstance();

            try
            {
                if ((dt != null) && (dt.Rows.Count > 0))
                {
                    int defaultID = 0;

                    foreach (DataRow dr in dt.Rows)
                    {
                        SdctNamespaceToLocalFolder obj = new SdctNamespaceToLocalFolder();

                        obj.ID = NullVal.IfNullIntegerVal(dr["ID"], --defaultID);
                        obj.XsdNamepsace = NullVal.IfNullStringVal(dr["Namespace"], string.Empty);
                        obj.LocalFolder = NullVal.IfNullStringVal(dr["LocalFolder"], string.Empty);

                        cfgSetting.AddSchemaNamespaceToLocalFolderInfo(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                   MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Directory of the executing assembly's file. It is the base for the logger database path
        /// and the default error folder.
        /// </summary>
        private static string GetApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Default error folder under the application folder, used when ProcessErrorFolder is null
        /// in the file.
        /// </summary>
        private static string BuildDefaultErrorFolder()
        {
            string folderLocation = FileTool.FilePath(GetApplicationPath(), @"SdctErrorConversion");

            return folderLocation;
        }

        private static string BuildDefaultMonitorBackupFolder()
        {
            string folderLocation = FileTool.FilePath(GetApplicationPath(), @"SdctBackupFolder");

            return folderLocation;
        }
        #endregion
    }
}
