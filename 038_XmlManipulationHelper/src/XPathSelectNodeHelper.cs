using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;

namespace XmlManipulationHelper
{
    using Common.StringHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using log4net;

    /// <summary>
    /// 提供由 XPath Select傳回 Xml相關節點的物件
    /// </summary>
    public sealed class XPathSelectNodeHelper
    {
        #region Declare Class file Variables
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Only static members; the private constructor keeps the class from being instantiated.
        /// </summary>
        private XPathSelectNodeHelper()
        {
        }

        #region XPathSelectNodes...

        #region XPathSelectNodes From IO file...

        /// <summary>
        /// Xml File Selects a list of nodes matching the XPath expression using declare NamespaceURI(as nsURI)
        /// </summary>
        /// <param name="xmlFile">IO file</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNodeList</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XmlNodeList XPathSelectNodes(string xmlFile,
                                                   string nsPrefix,
                                                   string nsURI,
                                                   string xPath)
        {
            XmlNodeList xNodes = null;

            try
            {
                // A null, empty or missing file returns null instead of throwing, so callers must
                // check the result.
                if (!CheckNullEmptyString.IsNullEmptyString(xmlFile)
                    && File.Exists(xmlFile))
                {
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities referenced
                    // by the file.
                    xDoc.XmlResolver = null;
                    xDoc.Load(xmlFile);

                    xNodes = XPathSelectNodes(xDoc,
                                              nsPrefix,
                                              nsURI,
                                              xPath);
                }

                return xNodes;
            }
            catch (Exception ex)
            {
                // Logged here, then rethrown with a bare throw so the original stack trace is
                // kept.
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion

        #region XPathSelectNodes from XmlDocument...

        /// <summary>
        /// Xml File Selects a list of nodes matching the XPath expression using declare NamespaceURI(as nsURI)
        /// </summary>
        /// <param name="xDoc">XMLDocument</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNodeList</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XmlNodeList XPathSelectNodes(XmlDocument xDoc,
                                                   string nsPrefix,
                                                   string nsURI,
                                                   string xPath)
        {
            XmlNodeList xNodes = null;

            try
            {
                if (xDoc != null)
                {
                    // XPath 1.0 has no default namespace. Names in xPath must carry nsPrefix to
                    // match elements in nsURI, and unprefixed names match only elements in no
                    // namespace.
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                    // A null prefix or URI makes AddNamespace throw, which is logged and rethrown
                    // below.
                    nsmgr.AddNamespace(nsPrefix, nsURI);

                    // Evaluated from the root element, so a relative path such as "p:Item" finds
                    // children of the root element, not the root itself.
                    xNodes = xDoc.DocumentElement.SelectNodes(xPath, nsmgr);
                }

                return xNodes;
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

        #region XPathSelectSingleNode..

        #region XPathSelectSingleNodes From IO file...

        /// <summary>
        /// Selects the first XmlNode that matches the XPath expression using declare NamespaceURI(as nsURI)
        /// </summary>
        /// <param name="xmlFile">IO file</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNode</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XmlNode XPathSelectSingleNode(string xmlFile,
                                                    string nsPrefix,
                                                    string nsURI,
                                                    string xPath)
        {
            XmlNode xNode = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(xmlFile)
                    && File.Exists(xmlFile))
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;
                    xDoc.Load(xmlFile);

                    xNode = XPathSelectSingleNode(xDoc,
                                                  nsPrefix,
                                                  nsURI,
                                                  xPath);
                }

                return xNode;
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

        #region XPathSelectSingleNodes from XmlDocument...

        /// <summary>
        /// Selects the first XmlNode that matches the XPath expression using declare NamespaceURI(as nsURI)
        /// </summary>
        /// <param name="xDoc">XMLDocument</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNode</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XmlNode XPathSelectSingleNode(XmlDocument xDoc,
                                                    string nsPrefix,
                                                    string nsURI,
                                                    string xPath)
        {
            XmlNode xNode = null;

            try
            {
                if (xDoc != null)
                {
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xDoc.NameTable);
                    nsmgr.AddNamespace(nsPrefix, nsURI);

                    // Returns the first match in document order, or null when nothing matches.
                    xNode = xDoc.DocumentElement.SelectSingleNode(xPath, nsmgr);
                }

                return xNode;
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

        #region XPathNodeIterator

        /// <summary>
        /// XPathNodeIterator (IO XmlDocument file and XPath Syntax support)
        /// </summary>
        /// <param name="xmlFile">Xml Document</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNode</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XPathNodeIterator GetXPathNodeIterator(string xmlFile,
                                                             string nsPrefix,
                                                             string nsURI,
                                                             string xPath)
        {
            XPathNodeIterator xPathIterator = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(xmlFile)
                    && File.Exists(xmlFile))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are parsed rather than rejected. With the resolver null, external DTD
                    // and entity references are not loaded.
                    settings.DtdProcessing = DtdProcessing.Parse;
                    settings.XmlResolver = null;

                    XPathDocument xpDoc;
                    // XPathDocument holds the whole document in memory, so the iterator stays
                    // usable after the reader is disposed.
                    using (XmlReader reader = XmlReader.Create(xmlFile, settings))
                    {
                        xpDoc = new XPathDocument(reader);
                    }
                    xPathIterator = GetXPathNodeIterator(xpDoc, nsPrefix, nsURI, xPath);
                }

                return xPathIterator;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// XPathNodeIterator (IO XmlDocument file and XPath Syntax support)
        /// </summary>
        /// <param name="xpDoc">XPathDocument</param>
        /// <param name="nsPrefix">Target Xml Namespace Prefix</param>
        /// <param name="nsURI">Target Xml URI</param>
        /// <param name="xPath">Target search Xml Path string</param>
        /// <returns>XmlNode</returns>
        /// <remarks> Object Based Static Method </remarks>
        public static XPathNodeIterator GetXPathNodeIterator(XPathDocument xpDoc,
                                                             string nsPrefix,
                                                             string nsURI,
                                                             string xPath)
        {
            XPathNodeIterator xPathIterator = null;

            try
            {
                if (xpDoc != null)
                {
                    // This navigator starts at the document node, not at the root element as in
                    // the XmlDocument overloads. The same relative path therefore selects from one
                    // level higher.
                    XPathNavigator xpNavigator = xpDoc.CreateNavigator();

                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xpNavigator.NameTable);
                    nsmgr.AddNamespace(nsPrefix, nsURI);

                    XPathExpression xNodes = xpNavigator.Compile(xPath);
                    // Without this context a prefixed expression cannot resolve its prefix, and
                    // Select throws.
                    xNodes.SetContext(nsmgr);

                    // The iterator is positioned before the first node; MoveNext must be called
                    // before reading Current.
                    xPathIterator = xpNavigator.Select(xNodes);
                }
                
                return xPathIterator;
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
    }
}
