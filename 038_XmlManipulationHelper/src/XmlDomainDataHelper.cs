/*
 * Reads one namespace declaration from the root element of a Domain Data XML file and returns its
 * URI, or an empty string if none is found. The attribute name to look for comes from application
 * settings. Any load or parse failure is logged and rethrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace XmlManipulationHelper
{
    using Common.DetermineValueHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using Evnevia.AppSettingConfiguration;
    using log4net;

    /// <summary>
    /// Domain Data XML custom helper
    /// </summary>
    public sealed class XmlDomainDataHelper
    {
        #region Declare Class file Variables
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructors 

        /// <summary>
        /// Private so the class is never instantiated.
        /// </summary>
        private XmlDomainDataHelper()
        {
            
        }

        #endregion

        #region Public Methods..

        #region Domain Data XML Helper..

        /// <summary>
        /// 取得 Ddomain Data XML File 的 Namespace 宣告
        /// </summary>
        /// <param name="xmlFile">Domain Data XML File</param>
        /// <returns>Domain Data XML 中的 Namespace 字串</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static string GetNamespaceFromDomainDataFile(string xmlFile)
        {
            AppConfigSetting appSetting = AppConfigSetting.GetInstance();

            // The configured W3CXmlNS value names the declaration attribute, and "xmlns" is used
            // when the setting is null.
            string nsAttrName = NullVal.IfNullStringVal(((AppConfigSettingVO)appSetting).W3CXmlNS, "xmlns");
            string nsRtn = string.Empty;
            try
            {
                // A null, empty or missing file yields an empty string without loading anything.
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(xmlFile)
                    && File.Exists(xmlFile))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(xmlFile);

                    XmlElement rootNode = xDoc.DocumentElement;
                    for (int i = 0; i < rootNode.Attributes.Count; i++)
                    {
                        XmlAttribute att = rootNode.Attributes[i];
                        // The test compares LocalName, so with "xmlns" only the default
                        // declaration matches. For <Data xmlns="urn:a" xmlns:p="urn:b"> the result
                        // is "urn:a", because the prefixed declaration has LocalName "p". The
                        // first match ends the loop.
                        if (att.LocalName.Equals(nsAttrName))
                        {
                            nsRtn = att.Value;
                            break;
                        }
                    }
                }

                return nsRtn;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);

                throw;
            }
        }
        #endregion


        #endregion
    }
}
