using System;
using Common.DetermineValueHelper;
using System.Reflection;
using Common.StringHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using System.IO;
using DBHelper.DataSetHelper;
using System.Data;
using System.Text;
using Evnevia.ValueObjects.SdctCommRemoteConfigurationVO;
using Evnevia.WinSvrConfiguration;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
    /// <summary>
    /// SdctCommAppConfigSettingVOHelper contains features to retrieve value progresss the configuration
    /// file content into assigned business object SdctCommAppConfigSettingVO
    /// </summary>
    public class SdctCommAppConfigSettingVOHelper
    {
        /// <summary>
        /// Class constructor. Perform default constructor initialization if not exist through inheritance
        /// </summary>
        public SdctCommAppConfigSettingVOHelper()
        {

        }

        /// <summary>
        /// GetSdctCommAppConfigSetting. Invokes another class method to retrieve the configuration settings information value 
        /// progress the designated business object : SdctCommAppConfigSetting object reference
        /// </summary>
        /// <param name="configFile"></param>
        public static bool GetSdctCommAppConfigSetting(string configFile)
        {
            // The file check does not return early, so the load below still runs and clears the
            // container even for a missing file. A false set here is never reset to true.
            bool rtnFlag = true;

            try {
                //check and determine the configuration file existent information : null, empty and also not found
                if ((CheckNullEmptyString.IsNullEmptyString(configFile) == true) || (File.Exists(configFile) == false)) {
                    rtnFlag = false;
                }

                // The loader swallows its own read errors and reports them as false. Only its
                // null-container exception, thrown before its try, reaches the catch below.
                if (LoadSdctCommConfigSettingContent(configFile) == false) {
                    rtnFlag = false;
                }

            } catch (System.Exception ex) {
                rtnFlag = false;

                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return rtnFlag;
        }

        /// <summary>
        /// Throws when the container is missing or when any required setting fails the checks in
        /// CheckSdctCommConfigVOContent, so call it after a load.
        /// </summary>
        public static void ValidateSdctCommConfigurationSetting()
        {
            SdctCommAppConfigSetting vObj = SdctCommAppConfigSetting.GetInstance();

            if (vObj == null) {
                throw new System.NullReferenceException("SdctCommAppConfigSetting is null reference exception");
            }

            //validate some of them content
            CheckSdctCommConfigVOContent();
        }

        /// <summary>
        /// Returns true only when a row with the given user name exists. The password is stored
        /// exactly as passed, including null or empty. A missing file, config path or user name
        /// gives false without touching the file.
        /// </summary>
        public static bool UpdateUserProfileConfigurationInfo(string configFile, string user, string password)
        {
            bool rtnFlag = false;

            try {
                if ((CheckNullEmptyString.IsNullEmptyString(configFile) == false) && (CheckNullEmptyString.IsNullEmptyString(user) == false)) {
                    //apply current configuration setting content dataset establishment

                    DataSet ds = DataSetFromToXML.GetDataSetFromXML(configFile);
                    DataTable userProfileDT = null;

                    //check dataset content and determine for further actions
                    if ((ds != null) && (ds.Tables.Contains("SdctCommUserProfile") == true)) {
                        userProfileDT = ds.Tables["SdctCommUserProfile"];

                        if (userProfileDT == null) {
                            throw new System.NullReferenceException("SdctCommUserProfile datatable is null reference.");
                        }

                        //search with user id under result DataRowCollection
                        string findCriteria = PrepareSdctCommUserProfileDTQueryByUser(user);
                        // The filter comes from PrepareSdctCommUserProfileDTQueryByUser, which
                        // escapes quotes in the user name before it goes into the expression.
                        DataRow row = DBHelper.DataTableHelper.DataTableFilter.GetDataRow(userProfileDT, findCriteria);

                        if (row != null) {
                            row["Password"] = password;

                            // Accepting the row and the table leaves the new password as the
                            // current, unmodified value before the DataSet is written out.
                            row.AcceptChanges();
                            userProfileDT.AcceptChanges();

                            //serialized back to configuration file
                            DataSetFromToXML.PerformWriteDSToFormattedXML(ds, configFile, Encoding.UTF8, true);
                        }

                        //dispose memory object
                        DataSetDisposalHelper.DataSetDisposal(ref ds);

                        //set return value to true when the user was found
                        rtnFlag = (row != null);
                    }
                }
            } catch (Exception ex) {
                rtnFlag = false;

                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                throw ex;
            }

            return rtnFlag;
        }

        /// <summary>
        /// CheckSdctCommConfigVOContent - method to perform some of the specific value of SdctCommAppConfigSetting content
        /// </summary>
        protected static void CheckSdctCommConfigVOContent()
        {
            //check non-nullable info
            SdctCommAppConfigSetting vObj = SdctCommAppConfigSetting.GetInstance();

            // A null container skips every check silently here;
            // ValidateSdctCommConfigurationSetting has already rejected that case.
            if (vObj != null) {
                //check sdct config vo setting
                if (vObj.SdctCommConfig == null) {
                    throw new NullReferenceException("SdctCommConfigVO object is null reference.");
                }

                // By now the name may have been joined with the service folder by
                // EstablishSDCTSVCConfigFileAndLogger. If the service lookup failed, it is still
                // the raw value from the file, so File.Exists resolves it against the current
                // directory.
                if ((CheckNullEmptyString.IsNullEmptyString(vObj.SdctCommConfig.SdctSvcConfigurationSetting) == true) || ((File.Exists(vObj.SdctCommConfig.SdctSvcConfigurationSetting) == false))) {
                    throw new System.ArgumentException("SDCTSVC configuration is null reference or not found.");
                }

                if ((CheckNullEmptyString.IsNullEmptyString(vObj.SdctCommConfig.SdctSvcLogger) == true) || ((File.Exists(vObj.SdctCommConfig.SdctSvcLogger) == false))) {
                    throw new System.ArgumentException("SDCTSVC logger is null reference or not found.");
                }

                //check sdct comm user profile setting
                if ((vObj.SdctCommUserProfileList == null) || (vObj.SdctCommUserProfileList.Count <= 0)) {
                    throw new NullReferenceException("SdctCommUserProfile object list is null reference.");
                }
            }
        }

        /// <summary>
        /// LoadSdctCommConfigSettingContent - method to collect informaion and establishes related VO objects
        /// progress the container : SdctCommAppConfigSetting object instance
        /// </summary>
        /// <param name="configFile"></param>
        /// <returns></returns>
        protected static bool LoadSdctCommConfigSettingContent(string configFile)
        {
            //retrieve personal child reference instance
            SdctCommAppConfigSetting vObj = SdctCommAppConfigSetting.GetInstance();

            //determine the container instance existent
            if (vObj == null) {
                throw new System.NullReferenceException("SdctCommAppConfigSetting is null reference exception");
            }

            //clear the structure info inside the object if exists
            vObj.ClearContent();

            bool rtnFlag = true;

            //establish vo custom class
            DataSet ds = null;

            try {
                //before trying to retrieve the configuration settings information, kindly check the configuration file specifiation 
                //content : null, empty string and also the file physical existent confirmation
                if ((CheckNullEmptyString.IsNullEmptyString(configFile) == false) && (File.Exists(configFile) == true)) {
                    ds = DataSetFromToXML.GetDataSetFromXML(configFile);

                    //check the available dataset considering that existing tables and content
                    if ((ds != null) && (ds.Tables.Count > 0)) {
                        //establish the related data table reference
                        DataTable dt = null;

                        //1. process the configuration : SdctCommConfig dataset content
                        if (ds.Tables.Contains("SdctCommConfig") == true) {
                            dt = ds.Tables["SdctCommConfig"];

                            //load the sdct remote configuration vo content
                            LoadSdctCommConfigVOSetting(dt);
                        }

                        //2. process other configuration : SdctCommUserProfileInfo
                        if (ds.Tables.Contains("SdctCommUserProfile") == true) {
                            dt = ds.Tables["SdctCommUserProfile"];

                            //load the sdct comm user profile content
                            LoadSdctCommUserProfileInfo(dt);
                        }
                    }
                }
            } catch (System.Exception ex) {
                rtnFlag = false;

                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return rtnFlag;
        }

        /// <summary>
        /// LoadSdctCommUserProfileInfo - method to load the sdct user profile base on the data stored specified the data table 
        /// by performing data type coverstion it required
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadSdctCommUserProfileInfo(DataTable dt)
        {
            //origin reference vo
            SdctCommAppConfigSetting origVOContainer = SdctCommAppConfigSetting.GetInstance();

            try {
                if ((dt != null) && (dt.Rows.Count > 0)) {
                    // The counter goes down once per row, not once per missing ID, because the
                    // default argument is evaluated for every row. For example, a third row with
                    // no ID gets -3 even if the first two rows had IDs.
                    int i = 0;

                    foreach(DataRow row in dt.Rows) {
                        SdctCommUserProfileVO userProfileVO = new SdctCommUserProfileVO();

                        // Missing dates give an open range from DateTime.MinValue to
                        // DateTime.MaxValue.
                        userProfileVO.EffectiveFrom = NullVal.IfNullDateTimeVal(row["EffectiveFrom"], DateTime.MinValue);
                        userProfileVO.EffectiveTo = NullVal.IfNullDateTimeVal(row["EffectiveTo"], DateTime.MaxValue);
                        userProfileVO.ID = NullVal.IfNullIntegerVal(row["ID"], --i);
                        userProfileVO.UserName = NullVal.IfNullStringVal(row["UserName"], string.Empty);
                        userProfileVO.Password = NullVal.IfNullStringVal(row["Password"], string.Empty);

                        //loaded into container
                        origVOContainer.AddUserProfileInfo(userProfileVO);
                    }//end_foreach...
                }
            } catch (Exception ex) {
                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                // Rethrowing keeps the stack trace. LoadSdctCommConfigSettingContent then turns
                // the failure into false. Profiles added before the bad row stay in the container.
                throw;
            }
        }

        /// <summary>
        /// EstablishSDCTSVCConfigFileAndLogger - method to determine the physical folder of trade system wpisamm service location
        /// and also the trade system wpisamm service for all the SDCT specified configuration setting and logger path.
        /// </summary>
        protected static void EstablishSDCTSVCConfigFileAndLogger(SdctCommConfigVO wvObj)
        {
            try {
                // Does nothing without a service name. The loader defaults a null name, so this is
                // skipped only for an explicitly empty value.
                if ((wvObj != null) && (CheckNullEmptyString.IsNullEmptyString(wvObj.SdctServiceName) == false)) {
                    //retrieve the path of SDCTSVC windows service location
                    WinSvrConfigSettingHelper ssHelper = new WinSvrConfigSettingHelper();
                    WinSvrConfigSettingVO ssVO = ssHelper.GetWinServicePathAndNameInfo(wvObj.SdctServiceName);
                    
                    // When the service is not found, the folder and both paths keep the values
                    // read from the file.
                    if (ssVO != null) {
                        //1. assign the folder path location
                        wvObj.SdctSvcFolder = ssVO.SvrApplPath;

                        //2. assign the sdct wpisamw configuration setting
                        if (CheckNullEmptyString.IsNullEmptyString(wvObj.SdctSvcConfigurationSetting) == false) {
                            // An empty setting is left empty rather than becoming the bare folder
                            // path, so the later check still rejects it.
                            wvObj.SdctSvcConfigurationSetting = FileTool.FilePath(ssVO.SvrApplPath, wvObj.SdctSvcConfigurationSetting);
                        }

                        //3. assign the sdct wpisamw logger setting
                        if (CheckNullEmptyString.IsNullEmptyString(wvObj.SdctSvcLogger) == false) {
                            wvObj.SdctSvcLogger = FileTool.FilePath(ssVO.SvrApplPath, wvObj.SdctSvcLogger);
                        }
                    }
                    
                    //perform object dispose
                    if (ssHelper != null) {
                        ssHelper = null;
                    }

                    if (ssVO != null) {
                        ssVO = null;
                    }
                }
            } catch (Exception ex) {
                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// LoadSdctCommConfigVOSetting - method to load the sdct commfoundation config setting by performing data type
        /// conversion if necessary and assign to the VO object.
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadSdctCommConfigVOSetting(DataTable dt)
        {
            //origin reference vo
            SdctCommAppConfigSetting origVOContainer = SdctCommAppConfigSetting.GetInstance();

            // Only the first row is read and any further rows are ignored. An empty or null table
            // leaves the container's config unassigned.
            if ((dt != null) && (dt.Rows.Count > 0)) {
                try {
                    DataRow row = dt.Rows[0];

                    // The VO is finished, including resolved paths, before it goes into the
                    // container, so an exception leaves the container without a config.
                    SdctCommConfigVO vObj = new SdctCommConfigVO();

                    // Every named column must exist in the table, since the DataRow indexer throws
                    // for an unknown column. Defaults apply only to null or DBNull values.
                    vObj.AESPrivateKey = NullVal.IfNullStringVal(row["AESPrivateKey"], string.Empty);
                    vObj.AESPublicKey = NullVal.IfNullStringVal(row["AESPublicKey"], string.Empty);
                    vObj.RemoteObjectReactiveSpan = NullVal.IfNullIntegerVal(row["RemoteObjectReactiveSpan"], 8);
                    vObj.RemoteObjectRenewalMinute = NullVal.IfNullIntegerVal(row["RemoteObjectRenewalMinute"], 3);
                    // A default service name means the service lookup below still runs when the
                    // column is null.
                    vObj.SdctServiceName = NullVal.IfNullStringVal(row["SdctServiceName"], "Evnevia.WSDCTSVC");
                    vObj.SdctSvcConfigurationSetting = NullVal.IfNullStringVal(row["SdctSvcConfigurationSetting"], string.Empty);
                    vObj.SdctSvcFolder = NullVal.IfNullStringVal(row["SdctSvcFolder"], string.Empty); 
                    vObj.SdctSvcLogger = NullVal.IfNullStringVal(row["SdctSvcLogger"], string.Empty);
                    vObj.EvneviaSchemaFolder = NullVal.IfNullStringVal(row["EvneviaSchemaFolder"], string.Empty);

                    //establish the missing properties informatio from sdct wpisamw remote configuration table context
                    EstablishSDCTSVCConfigFileAndLogger(vObj);

                    //assign to container
                    origVOContainer.SdctCommConfig = vObj;
                    
                } catch (Exception ex) {
                    //log the exception message information
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                    throw;
                }
            }
        }

        /// <summary>
        /// GetApplicationPath - method to return the executed application full path and will return the parent or 
        /// base directory path when call by child method.
        /// </summary>
        /// <returns></returns>
        private static string GetApplicationPath()
        {
            // This is the folder of the assembly holding this class, which need not be the host
            // application's folder.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        
        /// <summary>
        /// PrepareSdctCommUserProfileDTQueryByUser - method to prepare a SdctCommUserProfile dataset 
        /// table query parameters by user
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static string PrepareSdctCommUserProfileDTQueryByUser(string user)
        {
            // Quotes are doubled so the name stays one literal in the DataTable filter. For
            // example, ab'c becomes UserName = 'ab''c'. A null user matches the empty name.
            return string.Format("{0} = '{1}'", "UserName", NullVal.IfNullStringVal(user, string.Empty).Replace("'", "''"));
        }

        private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        private static object lockObj = new object();

    }
}
