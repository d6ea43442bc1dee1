/*
 * Looks up a Windows service through WMI by its name, reads its PathName property and splits it
 * into a directory, a file name without extension and a config file name made by appending
 * ".config" to that name. GetWinSvrInfo writes these values into the shared WinSvrConfigSetting
 * singleton, while GetWinServicePathAndNameInfo fills and returns a new value object. Both escape
 * the service name before building the WMI object path. If reading the property throws, all three
 * fields are set to empty strings instead of the exception reaching the caller.
 */
using System;
using System.Management;
using System.Reflection;

using Common.FileHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.StringHelper;

using log4net;

namespace Evnevia.WinSvrConfiguration
{
    /// <summary>
    /// klasa jako helper do skrzynki serwerowej Windows
    /// </summary>
    public class WinSvrConfigSettingHelper
    {
        /// <summary>
        /// Win32_Service property that holds the service's executable path.
        /// </summary>
        private const string ServicePathNameAttribute = "PathName";
        private readonly ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        #region Constructors

        public WinSvrConfigSettingHelper()
        {
        }

        #endregion

        #region Public Method

        /// <summary>
        /// GetWinSvrInfo to metoda odpowiedzialna za pobranie informacji nt. skrzynki serwerowej
        /// </summary>
        /// <param name="serviceName">nazwa serwisu, z którego chcemy pobrać dane</param>
        public void GetWinSvrInfo(string serviceName)
        {
            try
            {
                // The singleton is shared, so each call overwrites the fields other callers see;
                // if PathName is null nothing is assigned and the previous values stay.
                WinSvrConfigSetting mWinSvrConfigSettingObj = WinSvrConfigSetting.GetInstance();
                // Escaping keeps quotes in the name from ending the key early, e.g. O'Svc becomes
                // Win32_Service.Name='O\'Svc'.
                string QueryWMIAsscPath = string.Format("Win32_Service.Name='{0}'", EscapeWmiKeyValue(serviceName));
                ManagementPath serviceWMIPath = new ManagementPath(QueryWMIAsscPath);
                ManagementObject serviceWMIObj = new ManagementObject(serviceWMIPath);
                

                // Failures while the object's property is read, such as a service that does not
                // exist, land here and blank the fields.
                try
                {
                    if (serviceWMIObj != null &&
                        serviceWMIObj[ServicePathNameAttribute] != null)
                    {
                        string filePathAndName = serviceWMIObj[ServicePathNameAttribute].ToString();
                        mWinSvrConfigSettingObj.SvrApplPath = FileTool.ExtractDirNameFromPathFile(filePathAndName);
                        mWinSvrConfigSettingObj.SvrApplName = FileTool.ExtractFileNameWithoutExt(filePathAndName);
                        // The config name reuses the extension-less file name, so a name of Box
                        // gives Box.config.
                        mWinSvrConfigSettingObj.SvrApplConf = string.Concat(FileTool.ExtractFileNameWithoutExt(filePathAndName), 
                            ".", "config");
                    }
                }
                catch
                {
                    mWinSvrConfigSettingObj.SvrApplPath = string.Empty;
                    mWinSvrConfigSettingObj.SvrApplName = string.Empty;
                    mWinSvrConfigSettingObj.SvrApplConf = string.Empty;
                }
            }
            catch
            {
                // Rethrows without logging, unlike GetWinServicePathAndNameInfo.
                throw;
            }
        }

        /// <summary>
        /// GetWinServicePathAndNameInfo
        /// </summary>
        public WinSvrConfigSettingVO GetWinServicePathAndNameInfo(string serviceName)
        {
            // Stays null and is returned as such when serviceName is null or empty.
            WinSvrConfigSettingVO wsCfgSettingVOobj = null;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(serviceName))
                {
                    wsCfgSettingVOobj = new WinSvrConfigSettingVO();
                    string QueryWMIAsscPath = string.Format("Win32_Service.Name='{0}'", EscapeWmiKeyValue(serviceName));
                    ManagementPath serviceWMIPath = new ManagementPath(QueryWMIAsscPath);
                    ManagementObject serviceWMIObj = new ManagementObject(serviceWMIPath);
                    

                    try
                    {
                        // When PathName is null the object is returned with its default empty
                        // strings.
                        if (serviceWMIObj != null &&
                            serviceWMIObj[ServicePathNameAttribute] != null)
                        {
                            string filePathAndName = serviceWMIObj[ServicePathNameAttribute].ToString();
                            wsCfgSettingVOobj.SvrApplPath = FileTool.ExtractDirNameFromPathFile(filePathAndName);
                            wsCfgSettingVOobj.SvrApplName = FileTool.ExtractFileNameWithoutExt(filePathAndName);
                            wsCfgSettingVOobj.SvrApplConf = string.Concat(FileTool.ExtractFileNameWithoutExt(filePathAndName), 
                                ".", "config");
                        }
                    }
                    catch
                    {
                        wsCfgSettingVOobj.SvrApplPath = string.Empty;
                        wsCfgSettingVOobj.SvrApplName = string.Empty;
                        wsCfgSettingVOobj.SvrApplConf = string.Empty;
                    }

                }
                return wsCfgSettingVOobj;
            }
            catch(Exception e)
            {
                // Logs the exception with this method's name, then rethrows it with its stack
                // trace kept.
                Log4NetHelper.WriteExceptionLog(iLog, 
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        /// are not doubled again, e.g. a\b'c becomes a\\b\'c. A null value is returned unchanged.
        /// </summary>
        private static string EscapeWmiKeyValue(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
