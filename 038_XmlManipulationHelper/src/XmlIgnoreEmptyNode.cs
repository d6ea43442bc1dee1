/*
 * Rewrites XML text so that empty elements are removed and the rest is re-indented, then can save
 * the result to a file. Text from a string or a file goes through ProceedIgnoreEmptyNode, which
 * streams it with a fragment reader and rebuilds the markup by hand. It repeats whole passes until
 * a pass removes nothing, because dropping a child can leave its parent empty.
 * IgnoreWhitespaceRead moves the reader past whitespace between nodes, and ConvertXmlSpecialSymbol
 * re-escapes text and attribute values that the reader had unescaped. WriteOutputFile stores the
 * outcome, and the Generate methods log any failure and return false.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace XmlManipulationHelper
{
    using Common.ExceptionHelper;
    using Common.FileHelper;
    using Common.LoggerHelper;
    using Common.StringHelper;
    using log4net;
    using System.Reflection;

    /// <summary>
    /// XML檔去除空白類別
    /// </summary>
    public class XmlIgnoreEmptyNode
    {
        #region Declare Class Level Variables

        /// <summary>
        /// XML的縮排字元
        /// </summary>
        private int mIndentSpaceLength = 3;

        /// <summary>
        /// Protected and per instance, so subclasses that override the virtual steps can log
        /// through the same logger.
        /// </summary>
        protected ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion Declare Class Level Variables

        #region Constructors

        public XmlIgnoreEmptyNode()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// 設定去除空白的字元數
        /// </summary>
        public int IndentationLength
        {
            get { return mIndentSpaceLength; }
            // The value is used as given, with no range check, and is multiplied by the reader
            // depth to size each indent.
            set { mIndentSpaceLength = value; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// 建立 XML File
        /// </summary>
        /// <param name="xmlFrag">來源XML</param>
        /// <param name="outFile">輸出XML</param>
        /// <param name="encoding">編碼格式</param>
        /// <returns></returns>
        public bool GenerateIgnoreEmptyNodeXmlFileFromXmlFragment(string xmlFrag, string outFile, Encoding encoding)
        {
            // Any exception from processing or writing is logged and reported as false, never
            // rethrown.
            try
            {
                string content = IgnoreEmptyNodeFromXmlFragment(xmlFrag);
                // Also returns false when every node was removed, because empty content is not
                // written.
                return WriteOutputFile(content, outFile, encoding);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// 經去除空白後的XML輸入一個新檔
        /// </summary>
        /// <param name="inFile">欲輸入的檔名</param>
        /// <param name="outFile">輸入一個新檔</param>
        /// <returns></returns>
        public bool GenerateIgnoreEmptyNodeXmlFile(string inFile, string outFile, Encoding encoding)
        {
            try
            {
                // The same encoding is used to read the input and to write the output.
                string content = IgnoreEmptyNodeFromXmlFile(inFile, encoding);
                return WriteOutputFile(content, outFile, encoding);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// 將指定的XML檔去除空白
        /// </summary>
        /// <param name="fileName">欲處理檔案</param>
        /// <param name="encoding">檔案內文字編碼</param>
        /// <returns></returns>
        public string IgnoreEmptyNodeFromXmlFile(string fileName, Encoding encoding)
        {
            string retValue = string.Empty;

            // A missing file gives an empty string; the file text is trimmed before it is parsed.
            if (File.Exists(fileName))
                retValue = ProceedIgnoreEmptyNode(FileTool.ReadTextFileContent(fileName, encoding).Trim());

            return retValue;
        }

        /// <summary>
        /// 將置入的XML Fragment去除空白
        /// </summary>
        /// <param name="xmlFrag">XML Fragment</param>
        /// <returns></returns>
        public string IgnoreEmptyNodeFromXmlFragment(string xmlFrag)
        {
            // No trimming is applied here, unlike the file variant.
            return ProceedIgnoreEmptyNode(xmlFrag);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// 將輸出內容寫入到檔案
        /// </summary>
        /// <param name="content">輸出內容</param>
        /// <param name="fileName">檔名</param>
        /// <param name="encoding">檔案編碼</param>
        protected virtual bool WriteOutputFile(string content, string fileName, Encoding encoding)
        {
            StreamWriter sw = null;
            // UTF-8 is the default and is replaced by the caller's encoding when one is given.
            Encoding enc = UTF8Encoding.UTF8;
            try
            {
                // Empty content or an empty file name writes nothing and returns false.
                if (!CheckNullEmptyString.IsNullEmptyString(content) && !CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    if (encoding != null)
                        enc = encoding;

                    // Append is false, so an existing file is overwritten; WriteLine adds a
                    // trailing line break after the content.
                    sw = new StreamWriter(fileName, false, enc);
                    sw.AutoFlush = true;
                    sw.WriteLine(content);
                    sw.Flush();
                    sw.Close();

                    if (sw != null)
                        sw = null;

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
                return false;
            }
            finally
            {
                // Closes the writer again only if the success path did not release it, for example
                // when WriteLine threw. Close errors are swallowed so the result from the catch
                // block stands.
                try
                {
                    if (sw != null)
                    {
                        try { sw.Close(); }
                        catch { }
                    }

                    sw = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 去除XML欲空白的主要運作程式
        /// </summary>
        /// <param name="xmlFrag">輸入XML Fragment</param>
        /// <returns></returns>
        protected virtual string ProceedIgnoreEmptyNode(string xmlFrag)
        {
            // Starts as true so the first pass runs; each pass clears it, and only a removal sets
            // it again.
            bool tryAgain = true;
            string workData = string.Empty;
            XmlTextReader xr = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(xmlFrag))
                {
                    // workData holds the current text; each pass parses it and replaces it with
                    // that pass's output.
                    workData = xmlFrag;
                    while (tryAgain)
                    {
                        // A fresh name table and namespace manager for each pass predeclare the
                        // emptynode prefix, so names using it parse without their own declaration.
                        NameTable nt = new NameTable();
                        XmlNamespaceManager mgr = new XmlNamespaceManager(nt);
                        mgr.AddNamespace("emptynode", "urn:trimemptynode");

                        XmlParserContext context =
                            new XmlParserContext(null, mgr, null, XmlSpace.None);
                        // The text is parsed as element content rather than as a document, so
                        // several top-level elements are accepted.
                        xr = new XmlTextReader(workData, XmlNodeType.Element, context);
                        xr.XmlResolver = null;

                        tryAgain = false;

                        StringBuilder sb = new StringBuilder(255);
                        sb.Length = 0;

                        string indStr = string.Empty;
                        // Positions the reader on the first node that is not whitespace.
                        IgnoreWhitespaceRead(xr);
                        while (!xr.EOF)
                        {
                            switch (xr.NodeType)
                            {
                                case XmlNodeType.XmlDeclaration:
                                    // Discards anything built so far before writing the
                                    // declaration on its own line.
                                    sb.Length = 0;
                                    sb.AppendFormat("<?xml {0}?>\r\n", xr.Value);
                                    IgnoreWhitespaceRead(xr);
                                    break;

                                case XmlNodeType.Element:
                                    // Only elements with a separate end tag are handled here.
                                    // Self-closing elements go to the else branch and are dropped
                                    // even if they carry attributes.
                                    if (!xr.IsEmptyElement)
                                    {
                                        StringBuilder elm = new StringBuilder(255);
                                        // Depth 0 gets no indent. Deeper levels get a pad length
                                        // of depth times mIndentSpaceLength, for example 2 × 3 = 6
                                        // with the default.
                                        indStr = xr.Depth == 0
                                                     ? string.Empty
                                                     : StringPadHelper.PadStringValue(" ",
                                                                                      " ",
                                                                                      xr.Depth * mIndentSpaceLength,
                                                                                      StringPadHelper.StringPadDirection.
                                                                                          PadLeft);
                                        elm.AppendFormat("{0}<{1}", indStr, xr.Name);
                                        if (xr.HasAttributes)
                                        {
                                            for (int i = 0; i < xr.AttributeCount; i++)
                                            {
                                                xr.MoveToAttribute(i);
                                                // The reader returns attribute values unescaped, so
                                                // they are escaped again. Quotes become &quot;
                                                // because each value is written between double
                                                // quotes.
                                                elm.AppendFormat(" {0}=\"{1}\"", xr.Name, ConvertXmlSpecialSymbol(xr.Value).Replace("\"", "&quot;"));
                                            }
                                            xr.MoveToElement();
                                        }
                                        elm.Append(">");

                                        // Reads the first non-whitespace node inside the element
                                        // to decide how the start tag is finished.
                                        IgnoreWhitespaceRead(xr);
                                        
                                        // Text or CDATA directly after the start tag is written on
                                        // the same line, trimmed and escaped, so CDATA comes out
                                        // as plain escaped text.
                                        if (xr.NodeType == XmlNodeType.Text || xr.NodeType == XmlNodeType.CDATA)
                                        {
                                            if (xr.HasValue)
                                                elm.Append(ConvertXmlSpecialSymbol(xr.Value.ToString().Trim()));
                                            
                                            IgnoreWhitespaceRead(xr);
                                        }
                                        else
                                        {
                                            // Any other next node ends the start tag's line; an
                                            // indent follows only when that node is an end tag
                                            // below the top level.
                                            indStr = !(xr.Depth != 0 && xr.NodeType == XmlNodeType.EndElement)
                                                         ? string.Empty
                                                         : StringPadHelper.PadStringValue(" ",
                                                                                          " ",
                                                                                          xr.Depth * mIndentSpaceLength,
                                                                                          StringPadHelper.
                                                                                              StringPadDirection.PadLeft);
                                            elm.AppendFormat("\r\n{0}", indStr);
                                        }

                                        switch(xr.NodeType)
                                        {
                                            case XmlNodeType.EndElement :
                                                // A start tag with no attributes and no text equals
                                                // "<name>" after trimming, and the comparison
                                                // ignores case. Such an element is dropped and
                                                // another pass is requested, because its parent may
                                                // now be empty. For example, with <p><c/></p> the
                                                // first pass drops c and leaves <p> and </p>, and
                                                // the second pass drops p.
                                                if (string.Compare(elm.ToString().Trim(), "<" + xr.Name + ">", true) == 0)
                                                {
                                                    elm.Length = 0;
                                                    tryAgain = true;
                                                }
                                                else
                                                {
                                                    indStr = xr.Depth == 0
                                                                 ? string.Empty
                                                                 : StringPadHelper.PadStringValue(" ",
                                                                                                  " ",
                                                                                                  xr.Depth *
                                                                                                  mIndentSpaceLength,
                                                                                                  StringPadHelper.
                                                                                                      StringPadDirection.
                                                                                                      PadLeft);
                                                    // The end tag is appended right after any text, so
                                                    // an element with text stays on one line, such as
                                                    // <a>x</a>.
                                                    elm.AppendFormat("</{0}>\r\n", xr.Name);
                                                }
                                                IgnoreWhitespaceRead(xr);
                                                break;
                                        }

                                        // When the next node was a child element, only the start
                                        // tag and a line break are added here; the outer loop then
                                        // handles the child without another read.
                                        sb.Append(elm.ToString());
                                        elm.Length = 0;
                                    }
                                    else
                                    {
                                        // Skips the self-closing element and asks for another
                                        // pass.
                                        IgnoreWhitespaceRead(xr);
                                        tryAgain = true;
                                    }
                                    break;

                                // End tags reached by the outer loop belong to elements that had
                                // children, and they are indented by their depth.
                                case XmlNodeType.EndElement:
                                    indStr = xr.Depth == 0
                                                 ? string.Empty
                                                 : StringPadHelper.PadStringValue(" ",
                                                                                  " ",
                                                                                  xr.Depth * mIndentSpaceLength,
                                                                                  StringPadHelper.StringPadDirection.
                                                                                      PadLeft);
                                    sb.AppendFormat("{0}</{1}>\r\n", indStr, xr.Name);
                                    IgnoreWhitespaceRead(xr);
                                    break;

                                // Text reached here follows a child element rather than a start
                                // tag, as in mixed content.
                                case XmlNodeType.Text:
                                case XmlNodeType.CDATA:
                                    sb.Append(ConvertXmlSpecialSymbol(xr.Value.Trim()));
                                    IgnoreWhitespaceRead(xr);
                                    break;

                                // Comments, processing instructions and any other node types are
                                // skipped and so left out of the output.
                                default:
                                    IgnoreWhitespaceRead(xr);
                                    break;
                            }
                        }

                        // The trimmed output of this pass becomes the input of the next one; when
                        // no removal set the flag, the loop ends and this text is the result.
                        workData = sb.ToString().Trim();

                        /* Clean-up */
                        try { if (xr != null) xr.Close(); }
                        catch { }
                        
                        xr = null;
                    }
                }

                // Null or empty input is returned as an empty string.
                return workData;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
                // Parse errors are logged and rethrown. The public Generate methods turn them into
                // false, while the IgnoreEmptyNode methods pass them on.
                throw;
            }
            finally
            {
                try { if (xr != null) xr.Close(); }
                catch { }
            }
        }

        /// <summary>
        /// 忽略讀取的空白
        /// </summary>
        /// <param name="rObj"></param>
        protected virtual void IgnoreWhitespaceRead(XmlTextReader rObj)
        {
            // Always advances at least one node, then keeps reading while the node is whitespace;
            // it stops on the first other node or at the end of input.
            if(rObj != null)
                while (!rObj.EOF)
                {
                    rObj.Read();
                    // Only Whitespace nodes are skipped; a SignificantWhitespace node, for
                    // instance, still stops the loop.
                    if (rObj.NodeType != XmlNodeType.Whitespace)
                        return;
                }
        }
        #endregion Protected Methods

        #region Private Methods

        private string ConvertXmlSpecialSymbol(string val)
        {
            string retVal = val;

            try
            {
                // Null or empty values are returned unchanged.
                if (!CheckNullEmptyString.IsNullEmptyString(val))
                {
                    // Ampersands are replaced first so that the &gt; and &lt; entities added next
                    // are not escaped a second time.
                    if (retVal.IndexOf("&") >= 0)
                        retVal = retVal.Replace("&", "&amp;");

                    if (retVal.IndexOf(">") >= 0)
                        retVal = retVal.Replace(">", "&gt;");

                    if (retVal.IndexOf('<') >= 0)
                        retVal = retVal.Replace("<", "&lt;");
                }

                return retVal;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog,
                                                ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
                                                MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion
    }
}
