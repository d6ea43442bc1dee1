/*
 * Checks whether a file is well-formed XML by reading it as UTF-8 text and parsing it twice. The
 * first parse treats the text as an element fragment with a streaming reader, and the second loads
 * the whole file as a document with XmlDocument. The result is true only when both parses succeed;
 * failures are logged, not thrown.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Reflection;
using log4net;

namespace XmlManipulationHelper
{
    using Common.FileHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using Common.StringHelper;
    using Common.DetermineValueHelper;

    /// <summary>
    /// XML操作類別
    /// </summary>
    public sealed class XmlParseTool
    {
        #region Declare Class Variables
        private static ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Private so the class is never instantiated.
        /// </summary>
        private XmlParseTool()
        {
        }

        /// <summary>
        /// 檢驗目標檔案是XML語法檔
        /// </summary>
        /// <param name="xmlFile">檔案名稱</param>
        /// <returns></returns>
        public static bool IsXmlSyntaxFile(string xmlFile)
        {
            bool isValidSyntax = false;

            XmlTextReader xReader = null;
            XmlParserContext context = null;
            XmlDocument xDoc = null;

            // A null, empty or missing path, or a file that is blank after trimming, gives false
            // without logging.
            if (!CheckNullEmptyString.IsNullEmptyString(xmlFile) &&  File.Exists(xmlFile))
            {
                string xmlData = FileTool.ReadTextFileContent(xmlFile, Encoding.UTF8).Trim();

                if (!CheckNullEmptyString.IsNullEmptyString(xmlData))
                {
                    NameTable nt = new NameTable();
                    XmlNamespaceManager mgr = new XmlNamespaceManager(nt);
                    mgr.AddNamespace("xmlValidCheck", "urn:xmlValidCheckNode");


                    try
                    {
                        context = new XmlParserContext(null, mgr, null, XmlSpace.None);
                        // Fragment mode accepts content such as several top-level elements or the
                        // predeclared xmlValidCheck prefix, which the document load below can
                        // still reject.
                        xReader = new XmlTextReader(xmlData, XmlNodeType.Element, context);
                        xReader.XmlResolver = null;

                        // Reading to the end is what raises any syntax error; nothing is kept from
                        // the nodes.
                        while (xReader.Read())
                        {
                        }

                        xDoc = new XmlDocument();
                        xDoc.XmlResolver = null;
                        // The second parse needs a single root element and loads the file itself,
                        // using its own encoding detection rather than the UTF-8 text read above.
                        xDoc.Load(xmlFile);
                        xDoc = null;

                        isValidSyntax = true;
                    }
                    catch (Exception ex)
                    {
                        // Any exception from either parse is logged and turned into false.
                        isValidSyntax = false;
                        Log4NetHelper.WriteExceptionLog(iLog,
                                                        ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                        MethodBase.GetCurrentMethod().Name);
                    }
                    finally
                    {
                        try 
                        {
                            if (context != null)
                                context = null;

                            if (xDoc != null)
                                xDoc = null;
                        }
                        catch
                        {
                        }

                        try
                        {
                            // The reader is closed whether or not parsing failed, and errors on
                            // close are ignored.
                            if (xReader != null)
                                xReader.Close();

                            xReader = null;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return isValidSyntax;
        }
    }
}
