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
using Evnevia.ValueObjects.WebtAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Common.ObjectHelper;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.ValueObjectHelper
{
    /// <summary>
    /// WebtAdminAppConfigSettingVOHelper contains features to retrieve value progresss the configuration
    /// file content into assigned business object WebtAdminAppConfigSettingVO
    /// </summary>
    public class WebtAdminAppConfigSettingVOHelper
    {
        /// <summary>
        /// Class constructor. Perform default constructor initialization if not exist through inheritance
        /// </summary>
        private WebtAdminAppConfigSettingVOHelper()
        {

        }

        /// <summary>
        /// GetWebtAdminAppConfigSetting. Invokes another class method to retrieve the configuration settings information value 
        /// progress the designated business object : WebtAdminAppConfigSetting object reference
        /// </summary>
        /// <param name="configFile"></param>
        public static bool GetWebtAdminAppConfigSetting(string configFile)
        {
            bool rtnFlag = true;

            try {
                //check and determine the configuration file existent information : null, empty and also not found
                if ((CheckNullEmptyString.IsNullEmptyString(configFile) == true) || (File.Exists(configFile) == false)) {
                    rtnFlag = false;
                }

                if (LoadWebtAdminConfigSettingContent(configFile) == false) {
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
        /// GenerateClientRemoteConfigurationFile - method that produce the client remoting configuration file content during system login process
        /// </summary>
        /// <param name="vObj"></param>
        public static bool GenerateClientRemoteConfigurationFile(WebtAdminUserLoginProfileVO vObj)
        {
            bool rtnFlag = false;

            try {
                //ensure object reference in thread safe mode
                using (TimedLock.Lock(lockObj)) {
                    //retrieve the configuration information from containter
                    WebtAdminAppProfileSetting adminAppProfile = WebtAdminAppProfileSetting.GetInstance();
                    AppConfigSetting appConfigVO = AppConfigSetting.GetInstance();

                    if ((vObj != null) && (adminAppProfile != null) && (appConfigVO != null)) {
                        string remoteConfigTemplateFile = FileTool.FilePath(appConfigVO.ApplicationPath, adminAppProfile.WebtAdminConfigVO.RemotingConfigurationTemplateFileName);

                        //if the source real template file exists, produced the content in desired client remoting configuration file
                        if (File.Exists(remoteConfigTemplateFile) == true) {
                            //read the template content
                            string remoteConfigContent = FileTool.ReadTextFileContent(remoteConfigTemplateFile, Encoding.UTF8);

                            if (CheckNullEmptyString.IsNullEmptyString(remoteConfigContent) == false) {
                                //replace the symbol and desired string
                                remoteConfigContent = remoteConfigContent.Replace(adminAppProfile.WebtAdminConfigVO.RemotingChannelReplacementSymbol, vObj.WebtServerChannel);
                                remoteConfigContent = remoteConfigContent.Replace(adminAppProfile.WebtAdminConfigVO.RemotingFormatterReplacementSymbol, vObj.WebtCommunicationFormatter);
                                remoteConfigContent = remoteConfigContent.Replace(adminAppProfile.WebtAdminConfigVO.RemotingServerReplacementSymbol, vObj.WebtServerName);
                                remoteConfigContent = remoteConfigContent.Replace(adminAppProfile.WebtAdminConfigVO.RemotingPortNoReplacementSymbol, vObj.WebtServerPort.ToString().Trim());

                                string clientRemoteConfigFile = FileTool.FilePath(appConfigVO.ApplicationPath, adminAppProfile.WebtAdminConfigVO.ClientRemotingConfigurationFile);

                                //write back content to file
                                FileTool.WriteTextToFile(clientRemoteConfigFile, remoteConfigContent, false, Encoding.UTF8);

                                //validation
                                rtnFlag = true;
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }

            return rtnFlag;
        }

        public static void ValidateWebtAdminConfigurationSetting()
        {
            WebtAdminAppProfileSetting vObj = WebtAdminAppProfileSetting.GetInstance();

            if (vObj == null) {
                throw new System.NullReferenceException("WebtAdminAppConfigSetting is null reference exception");
            }

            //validate some of them content
            CheckWebtAdminConfigVOContent();
        }

        /// <summary>
        /// GetUserLoginProfileInfo - method that return the login profile info by passing in selected profile name and 
        /// finding the equivalent login profile content
        /// </summary>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public static WebtAdminUserLoginProfileVO GetUserLoginProfileInfo(string profileName)
        {
            WebtAdminAppProfileSetting vObj = WebtAdminAppProfileSetting.GetInstance();
            WebtAdminUserLoginProfileVO tmpVObj = null;

            try {
                if ((CheckNullEmptyString.IsNullEmptyString(profileName) == false) && (vObj != null) && (vObj.LoginProfileList != null) && (vObj.LoginProfileList.Count > 0)) {
                    foreach (WebtAdminUserLoginProfileVO webtUserLoginProf in vObj.LoginProfileList) {
                        //apply case insensitive string comparison
                        if ((webtUserLoginProf != null) && (String.Compare(profileName, webtUserLoginProf.WebtProfileName, true) == 0)) {
                            tmpVObj = webtUserLoginProf;
                            break; //exit the loop
                        }
                    }//end_foreach...
                }
            } catch (Exception ex) {
                //kindly do no return any value, null
                tmpVObj = null;

                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return tmpVObj;
        }

        /// <summary>
        /// GetLastUsedLoginProfileInfo - method that return the last used login profile info by finding the one with last used 
        /// flag = true
        /// </summary>
        /// <returns></returns>
        public static WebtAdminUserLoginProfileVO GetLastUsedLoginProfileInfo()
        {
            WebtAdminAppProfileSetting vObj = WebtAdminAppProfileSetting.GetInstance();
            WebtAdminUserLoginProfileVO tmpVObj = null;

            if ((vObj != null) && (vObj.LoginProfileList != null) && (vObj.LoginProfileList.Count > 0)) {
                foreach (WebtAdminUserLoginProfileVO webtUserLoginProf in vObj.LoginProfileList) {
                    if ((webtUserLoginProf != null) && (webtUserLoginProf.WebtLastUsedFlag == true)) {
                        tmpVObj = webtUserLoginProf;
                        break; //exit the loop
                    }
                }//end_foreach...
            }

            return tmpVObj;
        }

        /// <summary>
        /// UpdateWebtAdminUserLoginProfileContent - apply the structure and contetn to the persisted
        /// xml configuration file
        /// </summary>
        public static void UpdateWebtAdminUserLoginProfileContent()
        {
            try {
                //ensure thread safe execution
                using (TimedLock.Lock(lockObj)) {
                    //retrieve the previous business object container 
                    AppConfigSetting appConfig = AppConfigSetting.GetInstance();
                    WebtAdminAppProfileSetting adminAppProfile = WebtAdminAppProfileSetting.GetInstance();

                    if ((appConfig != null) && (adminAppProfile != null) && (adminAppProfile.LoginProfileList != null)) {
                        //retrieve dataset content from config file
                        DataSet ds = DataSetFromToXML.GetDataSetFromXML(appConfig.ApplicationConfigurationFile);

                        //locate the datatable
                        DataTable dt = null;

                        if ((ds != null) && (ds.Tables.Contains("WebtAdminUserLoginProfile") == true)) {
                            dt = ds.Tables["WebtAdminUserLoginProfile"];
                        }

                        if (dt == null) {
                            throw new System.NullReferenceException("User login profile setting datatable object is null reference");
                        }

                        //remove all existing the datatable rows
                        if ((dt.Rows != null) && (dt.Rows.Count > 0)) {
                            for (int i = dt.Rows.Count - 1; i >= 0; i--) {
                                //delete the rows in table
                                dt.Rows[i].Delete();
                            }//end_for...

                            //accept changes
                            dt.AcceptChanges();
                        }

                        //iterate through each login profile of container and fill with data table
                        if ((adminAppProfile.LoginProfileList != null) && (adminAppProfile.LoginProfileList.Count > 0)) {
                            foreach (WebtAdminUserLoginProfileVO vObj in adminAppProfile.LoginProfileList) {
                                if (vObj != null) {
                                    //create a new row from data table
                                    DataRow row = dt.NewRow();

                                    //provide value to the defined column
                                    row["LastUsedFlag"] = vObj.WebtLastUsedFlag;
                                    row["ProfileName"] = vObj.WebtProfileName;
                                    row["ServerChannel"] = vObj.WebtServerChannel;
                                    row["CommunicationFormatter"] = vObj.WebtCommunicationFormatter;
                                    row["ServerName"] = vObj.WebtServerName;
                                    row["PortNumber"] = vObj.WebtServerPort;
                                    row["LoginName"] = vObj.WebtServerLogin;
                                    row["LoginPassword"] = vObj.WebtServerPwd;

                                    //add to collection
                                    dt.Rows.Add(row);
                                }
                            }//end_foreach...
                        }

                        //accept changes
                        dt.AcceptChanges();

                        //serialized back to xml file
                        DataSetFromToXML.PerformWriteDSToFormattedXML(ds, appConfig.ApplicationConfigurationFile, Encoding.UTF8, true);

                        //update back the container VO : WebtAdminAppProfileSetting
                        adminAppProfile.WebtAdminConfigDS = ds;
                    }
                }
            } catch (Exception ex) {
                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// CheckWebtAdminConfigVOContent - method to perform some of the specific value of WebtAdminAppConfigSetting content
        /// </summary>
        protected static void CheckWebtAdminConfigVOContent()
        {
            //check non-nullable info
            WebtAdminAppProfileSetting vObj = WebtAdminAppProfileSetting.GetInstance();

            //check if the user login profile not null
            if ((vObj.LoginProfileList != null) && (vObj.LoginProfileList.Count > 0)) {
                foreach (WebtAdminUserLoginProfileVO webtUserLoginProf in vObj.LoginProfileList) {
                    if (CheckNullEmptyString.IsNullEmptyString(webtUserLoginProf.WebtProfileName) == true) {
                        throw new ArgumentNullException("Webt Admin Profile Name is null reference");
                    }

                    if (CheckNullEmptyString.IsNullEmptyString(webtUserLoginProf.WebtServerChannel) == true) {
                        throw new ArgumentNullException("Webt Admin Server Channel is null reference");
                    }

                    if (CheckNullEmptyString.IsNullEmptyString(webtUserLoginProf.WebtServerName) == true) {
                        throw new ArgumentNullException("Webt Admin Server Name is null reference");
                    }

                    if (CheckNumeric.IsInteger(webtUserLoginProf.WebtServerPort) == false) {
                        throw new ArgumentNullException("Webt Admin Server Port is null reference");
                    }

                    if (CheckNullEmptyString.IsNullEmptyString(webtUserLoginProf.WebtServerLogin) == true) {
                        throw new ArgumentNullException("Webt Admin Server Login is null reference");
                    }

                    if (CheckNullEmptyString.IsNullEmptyString(webtUserLoginProf.WebtCommunicationFormatter) == true) {
                        throw new ArgumentNullException("Webt remoting connection formatter is null reference");
                    }
                }//end_foreach...
            }
        }

        /// <summary>
        /// GenerateUniqueKey - method to generate a unique key for trace code usage
        /// </summary>
        /// <returns></returns>
        private static string GenerateUniqueKey()
        {
            string tmpVal = string.Empty;

            //get unique trace number
            using (TimedLock.Lock(lockObj)) {
                tmpVal = Guid.NewGuid().ToString();
                tmpVal = tmpVal.Replace("-", string.Empty).ToUpper();
            }

            return tmpVal;
        }

        /// <summary>
        /// LoadWebtAdminConfigSettingContent - method to collect informaion and establishes related VO objects
        /// progress the container : WebtAdminAppConfigSetting object instance
        /// </summary>
        /// <param name="configFile"></param>
        /// <returns></returns>
        protected static bool LoadWebtAdminConfigSettingContent(string configFile)
        {
            //retrieve personal child reference instance
            WebtAdminAppProfileSetting vObj = WebtAdminAppProfileSetting.GetInstance();

            //determine the container instance existent
            if (vObj == null) {
                throw new System.NullReferenceException("WebtAppConfigSetting is null reference exception");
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

                    //this to detetmine if any existing to clear and then save
                    vObj.WebtAdminConfigDS = ds;

                    //check the available dataset considering that existing tables and content
                    if ((ds != null) && (ds.Tables.Count > 0)) {
                        //establish the related data table reference
                        DataTable dt = null;

                        //1. process the configuration : WebtAdminConfig dataset content
                        if (ds.Tables.Contains("WebtAdminConfig") == true) {
                            dt = ds.Tables["WebtAdminConfig"];

                            //load the webt remote configuration vo content
                            LoadWebtAdminConfigFileInfo(dt);
                        }

                        //2. process other configuration : WebtAdminUserLoginProfile
                        if (ds.Tables.Contains("WebtAdminUserLoginProfile") == true) {
                            dt = ds.Tables["WebtAdminUserLoginProfile"];

                            //load the webt admin user login profile content
                            LoadWebtAdminUserProfileInfo(dt);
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
        /// LoadWebtAdminConfigFileInfo - method to load the webt foundation config setting by performing data type
        /// conversion if necessary and assign to the VO object.
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadWebtAdminConfigFileInfo(DataTable dt)
        {
            //origin reference vo
            WebtAdminAppProfileSetting origVOContainer = WebtAdminAppProfileSetting.GetInstance();

            if ((dt != null) && (dt.Rows.Count > 0)) {
                try {
                    DataRow row = dt.Rows[0];

                    WebtAdminConfigVO vObj = new WebtAdminConfigVO();

                    vObj.ClientRemotingConfigurationFile = NullVal.IfNullStringVal(row["ClientRemotingConfigurationFile"], string.Empty);
                    vObj.HeartBeatInterval = NullVal.IfNullIntegerVal(row["HeartBeatInterval"], 2);
                    vObj.RemoteObjectLifeSpanLimitMinute = NullVal.IfNullIntegerVal(row["RemoteObjectLifeSpanLimitMinute"], 10);
                    vObj.RemoteObjectRenewalMinute = NullVal.IfNullIntegerVal(row["RemoteObjectRenewalMinute"], 3);
                    vObj.RemotingChannelReplacementSymbol = NullVal.IfNullStringVal(row["RemotingChannelReplacementSymbol"], "{%RemoteChannel%}");
                    vObj.RemotingConfigurationTemplateFileName = NullVal.IfNullStringVal(row["SourceRemotingConfigurationFile"], string.Empty);
                    vObj.RemotingFormatterReplacementSymbol = NullVal.IfNullStringVal(row["RemotingFormatterReplacementSymbol"], "{%RemoteFormatter%}");
                    vObj.RemotingPortNoReplacementSymbol = NullVal.IfNullStringVal(row["RemotingPortNoReplacementSymbol"], "{%RemotePort%}");
                    vObj.RemotingServerReplacementSymbol = NullVal.IfNullStringVal(row["RemotingServerReplacementSymbol"], "{%RemoteServer%}");

                    //assign to container
                    origVOContainer.WebtAdminConfigVO = vObj;

                } catch (Exception ex) {
                    //log the exception message information
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                    throw;
                }
            }
        }

        /// <summary>
        /// LoadWebtAdminUserProfileInfo - method to load the webt user profile base on the data stored specified the data table 
        /// by performing data type coverstion it required
        /// </summary>
        /// <param name="dt"></param>
        protected static void LoadWebtAdminUserProfileInfo(DataTable dt)
        {
            //origin reference vo
            WebtAdminAppProfileSetting origVOContainer = WebtAdminAppProfileSetting.GetInstance();

            try {
                if ((dt != null) && (dt.Rows.Count > 0)) {
                    foreach (DataRow row in dt.Rows) {
                        WebtAdminUserLoginProfileVO userProfileVO = new WebtAdminUserLoginProfileVO();

                        userProfileVO.WebtProfileName = NullVal.IfNullStringVal(row["ProfileName"], string.Empty);
                        userProfileVO.WebtServerChannel = NullVal.IfNullStringVal(row["ServerChannel"], string.Empty);
                        userProfileVO.WebtServerName = NullVal.IfNullStringVal(row["ServerName"], string.Empty);
                        userProfileVO.WebtServerPort = NullVal.IfNullIntegerVal(row["PortNumber"], 4603);
                        userProfileVO.WebtServerLogin = NullVal.IfNullStringVal(row["LoginName"], string.Empty);
                        userProfileVO.WebtServerPwd = NullVal.IfNullStringVal(row["LoginPassword"], string.Empty);
                        userProfileVO.WebtCommunicationFormatter = NullVal.IfNullStringVal(row["CommunicationFormatter"], "binary");
                        userProfileVO.WebtLastUsedFlag = NullVal.IfNullBoolVal(row["LastUsedFlag"], false);

                        //assign to container
                        origVOContainer.AddUserLoginProfileInfo(userProfileVO);
                    }//end_foreach...
                }
            } catch (Exception ex) {
                //log the exception message information
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// GetApplicationPath - method to return the executed application full path and will return the parent or 
        /// base directory path when call by child method.
        /// </summary>
        /// <returns></returns>
        private static string GetApplicationPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
        private static object lockObj = new object();

    }
}
