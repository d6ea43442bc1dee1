/*
 * Shows an XML document as indented text with syntax coloring in a rich text box. Load(string) and
 * LoadXmlFile parse their input into an XmlDocument and pass it to Load(XmlDocument). That method
 * re-serializes it with four-space indentation, reflows the lines, sets Text, colors it and
 * records the result as originalText. Highlight colors the text in passes through regex matches
 * and selection changes, and later passes overwrite earlier ones. The shared iNext index carries
 * the position through the recursive comment and error scans. Key and text events mark the text as
 * edited and re-color it after a Ctrl+V paste, and DataChanged compares the current text with
 * originalText.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Text.RegularExpressions;
using System.IO;
using log4net;
using System.Reflection;

namespace Evnevia.UI.Controls.EControls
{
    public class EXmlViewer : ERichTextBox
    {
        /// <summary>
        /// Logger for this type; every catch block in the coloring helpers writes to it through
        /// Log4NetHelper.
        /// </summary>
        ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        string originalText;                                                            // 原始文本

        Color m_color_bracket = Color.Blue;                                             // 括号的颜色
        Color m_color_tag_name = Color.Brown;                                           // 标签名的颜色
        Color m_color_attribute_name = Color.Red;                                       // 属性名的颜色
        Color m_color_attribute_value = Color.Magenta;                                  // 属性值的颜色
        Color m_color_text = Color.Black;                                               // 文本的颜色
        Color m_color_comment = Color.Green;                                            // 注释的颜色
        /// <summary>
        /// ForeColor set by LoadErrorMessage, and the color process_errormessage gives to text
        /// between the error markers.
        /// </summary>
        Color m_color_error = Color.LightCoral;

        /// <summary>
        /// Matches one bracketed run with no nested angle brackets; group 0 covers both brackets.
        /// </summary>
        Regex m_regex_tag = new Regex(@"<([^<>]+)>");                                   // 查找标签的正则表达式
        Regex m_regex_split = new Regex(@"\s+");                                        // 查找分隔符的正则表达式
        Regex m_regex_attribute = new Regex(@"=");                                      // 查找属性的正则表达式
        /// <summary>
        /// Lazily matches a double- or single-quoted string, which stops at the first closing quote
        /// of the same kind.
        /// </summary>
        Regex m_regex_attribute_value = new Regex("\".*?\"|'.*?'");                     // 查找属性值的正则表达式

        string strOComment = "<!--";
        string strEComment = "-->";
        /// <summary>
        /// Error text is wrapped in these two markers so process_errormessage can find it. Both
        /// markers are three characters long, like the comment end marker, which is why both scans
        /// step forward by 3.
        /// </summary>
        string errorBegin = "{!%";
        string errorEnd = "%!}";

        /// <summary>
        /// Cleared while Highlight colors the text and set again when the coloring finishes.
        /// </summary>
        public bool m_paint = false;                                                    // 是否重绘
        public bool UseNewLine = false;

        bool bHighLight = true;                                                         // 是否高亮显示
        /// <summary>
        /// Start index for the comment and error scans. Highlight resets it to 0, and each scan
        /// moves it past the last span it colored.
        /// </summary>
        int iNext = 0;
        bool isUserInteractModified = false;
        bool isCtrlV = false;

        public EXmlViewer()
        {
            InitializeComponent();
            // Runs on the still-empty text; WordWrap is then turned off so each indented XML line
            // stays on one screen line.
            Highlight(true);
            this.WordWrap = false;
        }

        #region Init
        private void InitializeComponent()
        {
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(EXmlViewer_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(EXmlViewer_KeyDown);
            this.TextChanged += new EventHandler(EXmlViewer_TextChanged);
        }
        #endregion

        #region Main
        /// <summary>
        /// Load error message
        /// </summary>
        /// <param name="strMessage"></param>
        public void LoadErrorMessage(string strMessage)
        {
            this.ForeColor = m_color_error;
            // Example: a message "x" becomes "{!%Error: x%!}".
            this.Text = string.Format("{0}Error: {1}{2}", errorBegin, strMessage, errorEnd);
        }

        /// <summary>
        /// Load from string
        /// </summary>
        /// <param name="strXml"></param> 
        public void Load(string strXml)
        {
            try
            {
                this.Cursor = Cursors.AppStarting;
                isUserInteractModified = false;

                // Format Xml string
                XmlDocument doc = new XmlDocument();
                // A parse failure goes to the catch below, which shows the exception message in
                // place of the XML.
                doc.LoadXml(strXml);

                this.Load(doc);
            }
            catch (System.Exception ex)
            {
                this.LoadErrorMessage(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
            }
            finally
            {
                this.Cursor = Cursors.IBeam;
            }
        }

        /// <summary>
        /// Load Xml document
        /// </summary>
        /// <param name="doc"></param>
        public void Load(XmlDocument doc)
        {
            try
            {
                this.Cursor = Cursors.AppStarting;
                isUserInteractModified = false;

                // Format Xml string
                MemoryStream stream = new MemoryStream();
                XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
                // Child elements are indented four spaces per level when the document is written
                // back out.
                writer.Indentation = 4;
                writer.Formatting = System.Xml.Formatting.Indented;                         // Format
                doc.Save(writer);
                StreamReader reader = new StreamReader(new MemoryStream(stream.ToArray()), System.Text.Encoding.UTF8);
                string strContent = reader.ReadToEnd();
                reader.Close();
                stream.Close();
                stream = null;

                if (UseNewLine)
                {
                    // Removing every carriage return before splitting on line feeds leaves one
                    // array entry per line, whatever line endings the writer used.
                    strContent = strContent.Replace("\r", string.Empty);
                    string[] aryContent = strContent.Split('\n');
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (string item in aryContent)
                    {
                        sb.AppendFormat("{0}\r\n", item);
                        // A blank line follows every line except those containing "<!", such as
                        // comments. Example: "<a>" is written as "<a>" followed by two line
                        // breaks.
                        if (item.LastIndexOf("<!") < 0)
                            sb.Append("\r\n");
                    }
                    this.Text = sb.ToString();
                }
                else
                {
                    strContent = strContent.Replace("\r", string.Empty);
                    string[] aryContent = strContent.Split('\n');
                    if (aryContent.Length > 0)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder(255);		//default length: 255
                        for (int i = 0; i < aryContent.Length; )
                        {
                            string item = aryContent[i];
                            string itemNext = string.Empty;
                            if (i + 1 < aryContent.Length)
                                itemNext = aryContent[i + 1].Trim();

                            bool isAppendNewLineNeeded = true;                              // 用于comment的换行
                            // Joins a start-tag line with the next line when that line, trimmed,
                            // begins a closing tag. Example: "    <name>" followed by "
                            // </name>" becomes "    <name></name>" and uses up both lines. The
                            // empty-string check is done first, so Substring is never called on an
                            // empty line.
                            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(item) &&
                                !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(itemNext) &&
                                !item.EndsWith("/>") &&                                     // item!="<sample />"
                                item.Substring(item.Length - 1, 1).Equals(">") &&           // item!="<sample>"
                                !item.Trim().StartsWith("</") &&                            // item!="</sample>"
                                itemNext.IndexOf("</") == 0)
                            {
                                int pos = item.IndexOf('>');
                                int iCount = 0;
                                // Counts the '>' characters in the line; a line with two or more,
                                // such as "<a>text</a>", is never joined with the next line.
                                while (pos > 0)
                                {
                                    iCount++;
                                    pos = item.IndexOf(">", pos + 1);
                                }
                                if (iCount < 2)
                                    isAppendNewLineNeeded = false;
                            }

                            sb.Append(item);
                            if (isAppendNewLineNeeded)
                            {
                                sb.Append("\r\n");
                                i++;
                            }
                            else
                            {
                                sb.Append(itemNext);
                                sb.Append("\r\n");
                                // Two source lines were used, so the loop skips past the
                                // closing-tag line.
                                i += 2;
                            }
                        }
                        this.Text = sb.ToString();
                    }
                    else
                        this.Text = strContent;
                }

                // XML Color Style Coding
                Highlight(bHighLight);
            }
            catch (Exception ex)
            {
                this.LoadErrorMessage(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
            }
            finally
            {
                // Runs even after an error, so the baseline becomes whatever text is then shown,
                // including an error message.
                originalText = this.Text;
                this.Cursor = Cursors.IBeam;
            }
        }


        public void LoadXmlFile(string strFile)
        {
            try
            {
                this.Cursor = Cursors.AppStarting;
                isUserInteractModified = false;

                XmlDocument doc = new XmlDocument();
                doc.Load(strFile);

                this.Load(doc);
            }
            catch (System.Exception ex)
            {
                this.LoadErrorMessage(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
            }
            finally
            {
                this.Cursor = Cursors.IBeam;
            }
        }


        /// <summary>
        /// Highlight
        /// </summary>
        public void Highlight(bool highlight)
        {
            // Set read only
            bool b = this.ReadOnly;

            try
            {
                // The control is read-only while selections are recolored, and its previous
                // setting is restored in finally, even if the coloring throws.
                this.ReadOnly = true;

                if (highlight)
                {
                    // Order matters because each pass overwrites earlier colors. The whole text is
                    // set to plain color first, then tags, then every quoted string, then
                    // comments, then error markers. A comment is first colored as a tag and then
                    // turns comment-colored.
                    iNext = 0;
                    this.SelectionStart = 0;
                    this.SelectionLength = this.TextLength;
                    this.SelectionColor = m_color_text;

                    m_paint = false;

                    // 高亮标签
                    for (Match m = m_regex_tag.Match(this.Text); m.Success; m = m.NextMatch())
                    {
                        Group g = m.Groups[0];
                        this.SelectionStart = g.Index;
                        this.SelectionLength = 1;
                        this.SelectionColor = m_color_bracket;
                        // Passes only the inside of the brackets. Example: "<book id=\"1\">" at
                        // index 0 with length 13 has brackets at 0 and 12, and the inside starts
                        // at 1 with length 11.
                        process_inside_tag(this.Text, m.Index + 1, m.Length - 2);
                        this.SelectionStart = g.Index + g.Length - 1;
                        this.SelectionLength = 1;
                        this.SelectionColor = m_color_bracket;
                        iNext = 0;   // not very efficient ...........
                    }

                    // 高亮属性值
                    process_AttributeValue(this.Text);

                    // 高亮注释
                    process_comment();

                    // 高亮错误消息
                    process_errormessage();
                    
                    m_paint = true;
                }
                else
                {
                    this.SelectionStart = 0;
                    this.SelectionLength = this.TextLength;
                    this.SelectionColor = m_color_text;
                }

                // Collapses the selection to the start, so no text is left selected and the caret
                // sits at the start of the text.
                this.SelectionStart = 0;
                this.SelectionLength = 0;
            }
            catch (System.Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                this.ReadOnly = b;
            }
        }

        #endregion

        #region Sub method
        /// <summary>
        /// 处理错误消息
        /// </summary>
        private void process_errormessage()
        {
            try
            {
                int pos_1 = Text.IndexOf(errorBegin, iNext);
                // Finds the first complete marker pair from iNext on, colors it, and recurses
                // until no complete pair is left. Example: "{!%Error: x%!}" gives pos_1 0 and
                // pos_2 11, moved to 14, so 14 characters are colored.
                int pos_2 = Text.IndexOf(errorEnd, Math.Max(iNext, pos_1));

                if (pos_1 == -1) return;

                if (pos_2 > pos_1)
                {
                    pos_2 += 3;
                    this.SelectionStart = pos_1;
                    this.SelectionLength = pos_2 - pos_1;
                    this.SelectionColor = m_color_error;

                    iNext = pos_2;
                }
                else
                    return;

                process_errormessage();
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 处理注释
        /// </summary>
        private void process_comment()
        {
            try
            {
                // Same scan as process_errormessage, for comments. Example: "<!-- a -->" gives
                // pos_1 0 and pos_2 7, moved to 10, so all 10 characters are colored. The method
                // recurses once for each comment found.
                int pos_1 = Text.IndexOf(strOComment, iNext);
                int pos_2 = Text.IndexOf(strEComment, Math.Max(iNext, pos_1));

                if (pos_1 == -1) return;

                if (pos_2 > pos_1)
                {
                    pos_2 += 3;
                    this.SelectionStart = pos_1;
                    this.SelectionLength = pos_2 - pos_1;
                    this.SelectionColor = m_color_comment;

                    iNext = pos_2;
                }
                else
                    return;

                process_comment();
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 处理标签内部段
        /// </summary>
        /// <param name="text"></param>
        /// <param name="start_pos"></param>
        /// <param name="len"></param>
        private void process_inside_tag(string text, int start_pos, int len)
        {
            try
            {
                // Whitespace runs split the tag's inside into segments. The first segment is the
                // tag name and each later one goes to process_attribute. A value containing spaces
                // is split here, but process_AttributeValue later recolors the whole quoted
                // string.
                Match m = m_regex_split.Match(text, start_pos, len);
                int segment_start = start_pos;
                int segment_len = 0;
                bool process_tag_name = true;

                for (; m.Success; m = m.NextMatch())
                {
                    if (process_tag_name)  // 第一个segment写的是标签名
                    {
                        segment_start = start_pos;
                        segment_len = m.Index - start_pos;
                        this.SelectionStart = segment_start;
                        this.SelectionLength = segment_len;
                        this.SelectionColor = m_color_tag_name;
                    }
                    else
                        process_attribute(text, segment_start, m.Index - segment_start);

                    segment_start = m.Index + m.Length;
                    process_tag_name = false;
                }
                // No whitespace was found, as in "/book" or "?xml", so the whole inside is colored
                // as the tag name.
                if (process_tag_name)
                {
                    this.SelectionStart = segment_start;
                    this.SelectionLength = start_pos + len - segment_start;
                    this.SelectionColor = m_color_tag_name;
                }
                else
                    process_attribute(text, segment_start, start_pos + len - segment_start);
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 处理属性段
        /// </summary>
        private void process_attribute(string text, int start_pos, int len)
        {
            try
            {
                string m1 = text.Substring(start_pos, len);
                // Looks for the first '=' in the segment. Text before it is colored as the name,
                // and everything after it up to the segment end is colored as the value.
                Match m = m_regex_attribute.Match(text, start_pos, len);

                if (m.Success)  // 比如 <book genre="novel" ISBN="1-8613-5113-5" >
                {
                    this.SelectionStart = start_pos;
                    this.SelectionLength = m.Index - start_pos;
                    this.SelectionColor = m_color_attribute_name;

                    int posOfEq = m.Index + m.Length;
                    this.SelectionStart = posOfEq;
                    this.SelectionLength = start_pos + len - posOfEq;
                    this.SelectionColor = m_color_attribute_value;
                }
                else
                {
                    this.SelectionStart = start_pos;
                    this.SelectionLength = len;
                    this.SelectionColor = m_color_attribute_name;
                }
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// 处理属性值部分
        /// </summary>
        /// <param name="text"></param>
        private void process_AttributeValue(string text)
        {
            // Colors every quoted string in the whole text, including any quoted string that
            // appears outside a tag.
            for (Match m = m_regex_attribute_value.Match(text, 0, text.Length); m.Success; m = m.NextMatch())
            {
                this.SelectionStart = m.Index;
                this.SelectionLength = m.Length;
                this.SelectionColor = m_color_attribute_value;
            }
        }
        #endregion

        #region User Events
        private void EXmlViewer_KeyPress(object sender, KeyPressEventArgs e)
        {
            //字母或特殊字符
            int KeyCode = (int)e.KeyChar;
            // Character codes 32 through 128 mark the text as edited by the user.
            if (KeyCode >= 32 && KeyCode <= 128)
                isUserInteractModified = true;
        }

        private void EXmlViewer_KeyDown(object sender, KeyEventArgs e)
        {
            KeyEventArgs arg = e;
            // Compares the key names as strings. The flag makes the next TextChanged re-run
            // Highlight, so the pasted text gets colored.
            if (arg.Control && arg.KeyCode.ToString() == Keys.V.ToString())
                isCtrlV = true;
        }

        private void EXmlViewer_TextChanged(object sender, EventArgs e)
        {
            if (isCtrlV)
            {
                Highlight(bHighLight);
                isCtrlV = false;
            }
            // Any text change sets the flag, including text assigned by the Load methods.
            isUserInteractModified = true;
        }
        #endregion

        #region Properties
        public bool IsHighLight
        {
            get { return bHighLight; }
            set
            {
                bHighLight = value;
                // Re-colors at once; false resets all text to m_color_text.
                Highlight(value);
            }
        }

        public bool IsUserInteractModified
        {
            get
            {
                // The flag set by the key and text handlers is replaced here by the result of
                // DataChanged whenever this property is read.
                isUserInteractModified = this.DataChanged;
                return isUserInteractModified;
            }
        }

        public string OriginalText
        {
            get
            {
                // Baseline for DataChanged; Load(XmlDocument) sets it to the formatted text, and
                // callers may replace it.
                return originalText;
            }
            set
            {
                originalText = value;
            }
        }

        public bool DataChanged
        {
            get
            {
                // Uses an ordinal comparison. Until originalText is set it is null and compares
                // unequal to any text.
                return !string.Equals(this.Text, originalText);
            }
        }

        #endregion
    }
}
