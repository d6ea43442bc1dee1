/*
 * Applies localized captions, a form font size and tooltips to a Windows Forms form, using
 * language XML loaded into a DataSet. A constructor or the LanguageXMLFile and LanguageXMLStream
 * setters load the data set and remember the name of its first table. FormObject, a language code
 * and, if wanted, ToolTipControl are set before LoadControlResourceText walks the form. The walk
 * sets the font size, then the form title, then each child control's Text, recursing through
 * panels, group boxes and tab pages and building composite keys for tab pages and status bar
 * panels. Failures during loading and the walk are logged and kept in ErrorException instead of
 * being thrown.
 */
using System;
using System.Text;
using DBHelper.DataSetHelper;
using Common;
using Common.StringHelper;
using System.Data;
using LanguageCaptionHelper;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using System.IO;
using Common.LoggerHelper;

namespace SearchCriteriaClass
{
    /// <summary>
    /// Dispose releases only the cached data set; the stream, form and ToolTip handed to this class
    /// are never disposed here.
    /// </summary>
    public class LangCapXML : IDisposable
    {
        #region "Constant"

        private const string m_cstrClassName = "LangCapXML";
        private const string cstrToolTipKey = ".TOOLTIP";
        /// <summary>
        /// Separator in composite keys, such as 'tabMain.tpGeneral' for a tab page or
        /// 'sbMain.StatusBarPanel(0)' for a status bar panel.
        /// </summary>
        private const string cstrNameSpaceSplit = ".";
        /// <summary>
        /// Middle part of every status bar panel key; the panel's zero-based index follows in
        /// parentheses.
        /// </summary>
        private const string cstrStatusBarPanelKey = "StatusBarPanel";
        private const string cstrTextBoxPart = "TextBox";
        private const string cstrSearchButtonPart = "SearchButton";
        private const string cstrLabelDescPart = "LabelDesc";
        private const String m_cstrEnCulture = "en-US";

        #endregion


        #region "Logger file for this class"

        /// <summary>
        /// Logger for this class's type; ClassErrorHandle writes each recorded exception through
        /// it.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(
            System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        #endregion


        #region "Data Member"
        /// <summary>
        /// Path set by the file constructors and LanguageXMLFile; only InitialVar resets it to
        /// empty.
        /// </summary>
        private String m_strXMLFile;
        /// <summary>
        /// Form whose texts are replaced; its trimmed Name is the section for every caption and
        /// tooltip lookup.
        /// </summary>
        private Form m_FrmObj;
        /// <summary>
        /// Optional; while it is null the walk skips tooltips and GetControlToolTip does nothing.
        /// </summary>
        private ToolTip m_ToolTipCtl;
        private String m_cstrErrLogFile;
        private Int32 m_intRtn;
        /// <summary>
        /// First exception caught by any private step; while it is set, later failures are neither
        /// stored nor logged, and nothing clears it after construction.
        /// </summary>
        private Exception m_objException;
        /// <summary>
        /// Caption data read from the XML; each reload disposes the previous data set before
        /// loading again.
        /// </summary>
        private DataSet m_DS;
        /// <summary>
        /// Name of the data set's first table, passed to every lookup.
        /// </summary>
        private String m_strTableName;
        /// <summary>
        /// Language code passed to every caption and tooltip lookup.
        /// </summary>
        private String m_strLangCode;
        /// <summary>
        /// Stream last supplied through a constructor or LanguageXMLStream and read by
        /// EstablishDataSetFromStream.
        /// </summary>
        private Stream m_XmlIOStream;

        #endregion


        #region "Constructor"

        /// <summary>
        /// Runs InitialVar so every field starts empty; each other constructor chains here first.
        /// </summary>
        public LangCapXML()
        {
            InitialVar();
        }

        /// <summary>
        /// The data set is loaded before the language code is checked, so an empty code throws
        /// ArgumentNullException after the data is already in memory; a load failure does not throw
        /// here but is kept in ErrorException.
        /// </summary>
        public LangCapXML(Stream strmLangXML, String strLangCode)
            : this()
        {
            if (strmLangXML != null)
            {
                m_XmlIOStream = strmLangXML;
                EstablishDataSetFromStream();
            }
            else
                throw new NullReferenceException("Langugae Caption stream is refered to null reference !");
            m_strLangCode = strLangCode;
            if (StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strLangCode))
                throw new ArgumentNullException("Language Code is referenced null value !");
        }


        /// <summary>
        /// An empty path or a missing file throws FileNotFoundException before anything loads; a
        /// file that exists but cannot be parsed is only recorded in ErrorException, and the
        /// language code is checked after the load.
        /// </summary>
        public LangCapXML(String strXMLFile, String strLangCode)
            : this()
        {
            m_strXMLFile = strXMLFile;
            if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strXMLFile))
            {
                // File.Exists also returns false for a path that cannot be accessed, so that case
                // is reported as not found too.
                if (File.Exists(m_strXMLFile))
                    EstablishDataSet();
                else
                    throw new FileNotFoundException("Source XML File: {0} not found !", m_strXMLFile);
            }
            else
                throw new FileNotFoundException("Invalid Source XML Filename: {0} !", m_strXMLFile);
            m_strLangCode = strLangCode;
            if (StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strLangCode))
                throw new ArgumentNullException("Language Code is referenced null value !");
        }


        /// <summary>
        /// Same checks as the path-and-code constructor, but the language code stays empty until
        /// LanguageCode is set.
        /// </summary>
        public LangCapXML(String strXMLfile)
            : this()
        {
            m_strXMLFile = strXMLfile;
            if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strXMLFile))
            {
                if (File.Exists(m_strXMLFile))
                    EstablishDataSet();
                else
                    throw new FileNotFoundException("Source XML File: {0} not found !", m_strXMLFile);
            }
            else
                throw new FileNotFoundException("Invalid Source XML Filename: {0} !", m_strXMLFile);

        }


        /// <summary>
        /// Stream counterpart of the single-path constructor; the language code stays empty until
        /// LanguageCode is set.
        /// </summary>
        public LangCapXML(Stream strmXML)
            : this()
        {
            if (strmXML != null)
            {
                m_XmlIOStream = strmXML;
                EstablishDataSetFromStream();
            }
            else 
                throw new NullReferenceException("Langugae Caption stream is refered to null reference !");
        }


        #endregion


        #region "Destructor"


        /// <summary>
        /// Disposes the data set through Dispose(true), then suppresses finalization and forces a
        /// collection again; any exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Dispose(true);
            }
            catch { }
            finally
            {
                try
                {
                    System.GC.SuppressFinalize(this);
                    System.GC.Collect();
                }
                catch { }
                finally
                {
                }
            }
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Write-only; a null or empty value clears the stored code before throwing, so a rejected
        /// assignment leaves the code empty instead of keeping the old one.
        /// </summary>
        public String LanguageCode
        {
            set
            {
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                {
                    m_strLangCode = String.Empty;
                    throw new ArgumentNullException("Language Code is referenced null value !");
                }
                else
                    m_strLangCode = value;
            }
        }

        /// <summary>
        /// First exception recorded since construction; null while every step has succeeded.
        /// </summary>
        public Exception ErrorException
        {
            get
            {
                return m_objException;
            }
        }

        public Int32 LastError
        {
            get
            {
                return m_intRtn;
            }
        }

        /// <summary>
        /// Assigning reloads the data set at once; a parse failure is recorded rather than thrown,
        /// and it is not recorded at all if an earlier error is already held.
        /// </summary>
        public Stream LanguageXMLStream
        {
            set
            {
                if (value != null)
                {
                    m_XmlIOStream = value;
                    EstablishDataSetFromStream();
                }
                else
                    throw new NullReferenceException("Langugae Caption stream is refered to null reference !");
            }
        }

        /// <summary>
        /// The path is stored before the existence check, so a missing file still replaces
        /// m_strXMLFile before the throw; an empty value throws and leaves the stored path
        /// unchanged.
        /// </summary>
        public String LanguageXMLFile
        {
            set
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                {
                    m_strXMLFile = value;
                    if (File.Exists(m_strXMLFile))
                        EstablishDataSet();
                    else
                        throw new FileNotFoundException("Source XML File: {0} not found !", m_strXMLFile);
                }
                else
                    throw new FileNotFoundException("Invalid Source XML Filename: {0} !", m_strXMLFile);
            }
        }

        /// <summary>
        /// Set this before LoadControlResourceText: the walk reads the form's Name without a null
        /// check, and a missing form ends up as a recorded NullReferenceException.
        /// </summary>
        public Form FormObject
        {
            set
            {
                m_FrmObj = value;
            }
        }

        /// <summary>
        /// Only needed for tooltips; without it the walk sets captions only.
        /// </summary>
        public ToolTip ToolTipControl
        {
            set
            {
                m_ToolTipCtl = value;
            }
        }
        #endregion


        #region "Methods"

        /// <summary>
        /// Entry point for the walk; failures inside it are not thrown, so callers check
        /// ErrorException afterwards.
        /// </summary>
        public void LoadControlResourceText()
        {
            PerformLoadResourceText();
        }


        #endregion


        #region "Data Private"

        /// <summary>
        /// Disposes any earlier data set, loads the file and caches the first table's name; a data
        /// set with no tables makes Tables[0] throw, which is recorded like any other load failure.
        /// </summary>
        private void EstablishDataSet()
        {
            try
            {
                if (m_DS != null)
                    DataSetDisposalHelper.DataSetDisposal(ref m_DS);

                m_DS = DataSetFromToXML.GetDataSetFromXML(m_strXMLFile);
                if (m_DS != null)
                    m_strTableName = m_DS.Tables[0].TableName;

            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Same steps as EstablishDataSet, but reads from m_XmlIOStream instead of the file.
        /// </summary>
        private void EstablishDataSetFromStream()
        {
            try
            {

                if (m_DS != null)
                    DataSetDisposalHelper.DataSetDisposal(ref m_DS);

                m_DS = DataSetFromToXML.GetDataSetFromXML(m_XmlIOStream);
                if (m_DS != null)
                    m_strTableName = m_DS.Tables[0].TableName;

            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }


        #endregion


        #region "Data Provite Method"

        /// <summary>
        /// Runs the steps in a fixed order: optional font size, form title, then child controls.
        /// After each step it rethrows m_objException so the first failure stops the rest. Because
        /// that field is never cleared, an error recorded earlier, even during loading, makes any
        /// later call stop at the first of these checks.
        /// </summary>
        private void PerformLoadResourceText()
        {
            String strSect = String.Empty;
            String strFontSize;

            try
            {
                // The form name is the section for all captions; a null m_FrmObj throws here and
                // is recorded.
                strSect = m_FrmObj.Name.Trim();
                // With no data set there is nothing to look up, so the else branch throws; that
                // error is recorded only if no earlier load failure is already held.
                if (m_DS != null)
                {
                    // Optional entry keyed FORM_FONTSIZE in the form's section; a numeric value
                    // such as '12' resizes the form font to 12 points, while an empty or
                    // non-numeric value leaves the font as it is.
                    strFontSize = LanguageCaptionTool.GetLangTextMSG(m_DS,
                        m_strLangCode, strSect, "FORM_FONTSIZE", m_strTableName);
                    strFontSize = strFontSize.Trim();
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strFontSize) &&
                        NumericHelper.CheckNumeric.IsNumeric(strFontSize))
                    {
                        SetUpFormFont(strFontSize);
                        if (m_objException != null)
                            throw m_objException;
                    }

                    GetFormResourceText();
                    if (m_objException != null)
                        throw m_objException;

                    PerformLoadResourceControlText(strSect);
                    if (m_objException != null)
                        throw m_objException;
                }
                else
                    throw new Exception(
                        "Cannot establish to read language resource XML file !");
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Sets the form title from the entry whose section and key are both the form's name, for
        /// example section 'frmMain' with key 'frmMain'; an empty result keeps the current title.
        /// </summary>
        private void GetFormResourceText()
        {
            String strSect = String.Empty;
            String strResSect = String.Empty;
            String strText = String.Empty;

            try
            {
                if (m_DS != null && m_FrmObj != null)
                {
                    strSect = m_FrmObj.Name.Trim();
                    strResSect = m_FrmObj.Name.Trim();
                    strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                       strSect, strResSect, m_strTableName);
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                        m_FrmObj.Text = strText;
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Applies captions to the children of a group box. Nested panels and group boxes are
        /// reached through mutual recursion with PerformPanelControlResources. All three walkers
        /// share the same dispatch and differ only in which collection they iterate.
        /// </summary>
        private void PerformGroupBoxControlResources(string strSect,
            GroupBox gbObj)
        {
            String strText = String.Empty;

            try
            {
                foreach (Control ctl in gbObj.Controls)
                {
                    // TabControl and StatusBar are tested before Panel so they get their own
                    // handlers; a control of any other type gets its Text set, but its children
                    // are not visited.
                    if (ctl is TabControl)
                        LoadResourceTabControl(strSect, ctl);
                    else if (ctl is StatusBar)
                        LoadResourceStatusBarControl(strSect, ctl);
                    else if (ctl is Panel)
                    {
                        // The caption key is the control's Name within the form section, and the
                        // looked-up text is trimmed before it is assigned.
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            // GetControlToolTip records its own failure without throwing, so this
                            // check turns that failure into a throw that ends the loop.
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        // A failure inside the recursive call is recorded there and does not end
                        // this loop; it is only rethrown at the next tooltip check, which runs
                        // only when a ToolTip is set.
                        PerformPanelControlResources(strSect, (Panel)ctl);
                    }
                    else if (ctl is GroupBox)
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                            strSect, ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        PerformGroupBoxControlResources(strSect, (GroupBox)ctl);
                    }
                    else
                    {
                        // Plain controls such as buttons or labels take their Text from their Name
                        // key; an empty lookup leaves the current text.
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Same dispatch as PerformGroupBoxControlResources, applied to a panel's children; tab
        /// pages are also walked here.
        /// </summary>
        private void PerformPanelControlResources(String strSect,
            Panel panObj)
        {
            String strText = String.Empty;

            try
            {
                foreach (Control ctl in panObj.Controls)
                {
                    if (ctl is TabControl)
                        LoadResourceTabControl(strSect, ctl);
                    else if (ctl is StatusBar)
                        LoadResourceStatusBarControl(strSect, ctl);
                    else if (ctl is Panel)
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        PerformPanelControlResources(strSect, (Panel)ctl);
                    }
                    else if (ctl is GroupBox)
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                            strSect, ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        PerformGroupBoxControlResources(strSect, (GroupBox)ctl);
                    }
                    else
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Top-level walk over the form's direct children; deeper containers are reached through
        /// the panel and group box walkers.
        /// </summary>
        private void PerformLoadResourceControlText(String strSect)
        {
            String strText = String.Empty;

            try
            {
                foreach (Control ctl in m_FrmObj.Controls)
                {
                    if (ctl is TabControl)
                        LoadResourceTabControl(strSect, ctl);
                    else if (ctl is StatusBar)
                        LoadResourceStatusBarControl(strSect, ctl);
                    else if (ctl is Panel)
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        PerformPanelControlResources(strSect, (Panel)ctl);
                    }
                    else if (ctl is GroupBox)
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                            strSect, ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                        PerformGroupBoxControlResources(strSect, (GroupBox)ctl);
                    }
                    else
                    {
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode, strSect,
                            ctl.Name, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            ctl.Text = strText.Trim();
                        if (m_ToolTipCtl != null)
                        {
                            GetControlToolTip(ctl);
                            if (m_objException != null)
                                throw m_objException;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Sets each tab page's text, untrimmed, from the key 'tabName.pageName', for example
        /// 'tabMain.tpGeneral', then walks the page's children. Tooltips for the control are loaded
        /// last; GetControlToolTip itself checks whether a ToolTip was supplied.
        /// </summary>
        private void LoadResourceTabControl(String strSect,
            Control ctl)
        {
            TabControl tc;
            String strText = String.Empty;
            String strKey = String.Empty;

            try
            {
                tc = (TabControl)ctl;
                if (m_DS != null)
                {
                    foreach (TabPage tp in tc.TabPages)
                    {
                        strKey = tc.Name.Trim() + cstrNameSpaceSplit + tp.Name.Trim();
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                            strSect, strKey, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            tp.Text = strText;
                        // TabPage derives from Panel, so a page's children go through the panel
                        // walker.
                        PerformPanelControlResources(strSect, tp);
                    }

                    GetControlToolTip(ctl);
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Sets the status bar's own text from its Name, then sets each panel's text from a key
        /// built from the bar name and the panel's zero-based index.
        /// </summary>
        private void LoadResourceStatusBarControl(String strSect,
           Control ctl)
        {
            StatusBar sb = null;
            String strText = String.Empty;
            String strKey = String.Empty;
            String strSubKey = String.Empty;
            StringBuilder sbFormGroupPane = new StringBuilder(255);

            try
            {
                sb = (StatusBar)ctl;
                if (m_DS != null)
                {
                    strKey = sb.Name;
                    strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                        strSect, ctl.Name, m_strTableName);
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                        sb.Text = strText;

                    foreach (StatusBarPanel sbp in sb.Panels)
                    {
                        // The key for panel 0 of bar 'sbMain' is 'sbMain.StatusBarPanel(0)'.
                        sbFormGroupPane.Append(sb.Name.Trim());
                        sbFormGroupPane.Append(cstrNameSpaceSplit);
                        sbFormGroupPane.Append(cstrStatusBarPanelKey);
                        sbFormGroupPane.Append("(");
                        sbFormGroupPane.Append(
                            sb.Panels.IndexOf(sbp).ToString().Trim());
                        sbFormGroupPane.Append(")");
                        strKey = sbFormGroupPane.ToString();
                        strText = LanguageCaptionTool.GetLangTextMSG(m_DS, m_strLangCode,
                            strSect, strKey, m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strText))
                            sbp.Text = strText;
                        // Clears the builder so the next panel's key does not get appended to this
                        // one.
                        if (sbFormGroupPane.Length > 0)
                            sbFormGroupPane.Length = 0;
                    }
                    // The tooltips for the bar and its panels are loaded after all panel texts are
                    // set.
                    GetControlToolTip(ctl);
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            finally
            {
                try
                {
                    if (sbFormGroupPane != null)
                    {
                        sbFormGroupPane.Length = 0;
                        sbFormGroupPane = null;
                    }
                }
                catch { }
                finally
                { }
            }
        }

        /// <summary>
        /// Public so a caller can refresh one control's tooltip. The key is the control's trimmed
        /// Name in the form's section. Does nothing unless the data set, the form and the ToolTip
        /// are all set.
        /// </summary>
        public void GetControlToolTip(Control ctl)
        {
            String strFrmName = string.Empty;
            String strCtlKey = string.Empty;
            String strValue = string.Empty;

            try
            {
                if (m_DS != null && m_FrmObj != null && m_ToolTipCtl != null)
                {
                    strFrmName = m_FrmObj.Name.Trim();
                    strCtlKey = ctl.Name.Trim();
                    strValue = LanguageCaptionTool.GetLangToolTip(m_DS,
                        m_strLangCode, strFrmName, strCtlKey,m_strTableName);
                    if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strValue))
                        m_ToolTipCtl.SetToolTip(ctl, strValue);
                    // Tab pages and status bar panels get their tooltips from the same composite
                    // keys that their captions use.
                    if (ctl is TabControl)
                        GetTabContolToolTip(ctl);
                    else if (ctl is StatusBar)
                        GetStatusBarContolToolTip(ctl);
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Puts a ToolTip entry on each tab page, keyed 'tabName.pageName' like its caption; the
        /// builder is cleared after each page.
        /// </summary>
        private void GetTabContolToolTip(Control ctl)
        {
            TabControl tc = null;
            String strFrmName = string.Empty;
            String strCtlName = string.Empty;
            String strCtlKey = string.Empty;
            String strValue = string.Empty;
            StringBuilder sbFormGroupPane = new StringBuilder(255);

            try
            {
                if (m_DS != null && m_FrmObj != null && m_ToolTipCtl != null)
                {
                    //Getting Tool Tip from Resource
                    strFrmName = m_FrmObj.Name.Trim();
                    tc = (TabControl)ctl;
                    foreach (TabPage tp in tc.TabPages)
                    {
                        sbFormGroupPane.Append(tc.Name.Trim());
                        sbFormGroupPane.Append(cstrNameSpaceSplit);
                        sbFormGroupPane.Append(tp.Name.Trim());
                        strCtlKey = sbFormGroupPane.ToString().Trim();

                        strValue = LanguageCaptionTool.GetLangToolTip(m_DS, m_strLangCode,
                            strFrmName, strCtlKey,m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strValue))
                            m_ToolTipCtl.SetToolTip(tp, strValue);
                        if (sbFormGroupPane.Length > 0)
                            sbFormGroupPane.Length = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            finally
            {
                try
                {
                    if (sbFormGroupPane != null)
                    {
                        sbFormGroupPane.Length = 0;
                        sbFormGroupPane = null;
                    }
                }
                catch { }
                finally
                { }
            }
        }

        /// <summary>
        /// Writes each panel's tooltip into that panel's own ToolTipText instead of the shared
        /// ToolTip, keyed like its caption, for example 'sbMain.StatusBarPanel(1)' for the second
        /// panel.
        /// </summary>
        private void GetStatusBarContolToolTip(Control ctl)
        {
            StatusBar sbBar = null;
            String strFrmName = string.Empty;
            String strCtlName = string.Empty;
            String strCtlKey = string.Empty;
            String strValue = string.Empty;
            StringBuilder sbFormGroupPane = new StringBuilder(255);

            try
            {
                if (m_DS != null && m_FrmObj != null)
                {
                    //Getting Tool Tip from Resource
                    strFrmName = m_FrmObj.Name.Trim();
                    sbBar = (StatusBar)ctl;
                    foreach (StatusBarPanel sbp in sbBar.Panels)
                    {
                        sbFormGroupPane.Append(sbBar.Name.Trim());
                        sbFormGroupPane.Append(cstrNameSpaceSplit);
                        sbFormGroupPane.Append(cstrStatusBarPanelKey);
                        sbFormGroupPane.Append("(");
                        sbFormGroupPane.Append(
                            sbBar.Panels.IndexOf(sbp).ToString().Trim());
                        sbFormGroupPane.Append(")");
                        strCtlKey = sbFormGroupPane.ToString().Trim();
                        strValue = LanguageCaptionTool.GetLangToolTip(m_DS, m_strLangCode,
                            strFrmName, strCtlKey,m_strTableName);
                        if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strValue))
                            sbp.ToolTipText = strValue;
                        if (sbFormGroupPane.Length > 0)
                            sbFormGroupPane.Length = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler clears the field first, but ClassErrorHandle then stores ex, so the
                // result matches the other handlers.
                if (m_objException == null)
                {
                    m_objException = null;
                    ClassErrorHandle(ex,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
            finally
            {
                try
                {
                    if (sbFormGroupPane != null)
                    {
                        sbFormGroupPane.Length = 0;
                        sbFormGroupPane = null;
                    }
                }
                catch { }
                finally
                { }
            }
        }

        /// <summary>
        /// Keeps the current font family and style and changes only the size; float.Parse uses the
        /// current culture, so a value like '10.5' depends on that culture's decimal separator.
        /// Controls that inherit the form's font change with it.
        /// </summary>
        private void SetUpFormFont(String strFontSize)
        {
            Font newFont = null;

            try
            {
                newFont = m_FrmObj.Font;
                m_FrmObj.Font = new Font(newFont.FontFamily,
                    float.Parse(strFontSize), newFont.Style);
            }
            catch (Exception ex)
            {
                if (m_objException == null)
                {
                    m_objException = ex;
                    ClassErrorHandle(ex,
                        System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Resets every field; it runs only through the parameterless constructor, which every
        /// other constructor chains to.
        /// </summary>
        private void InitialVar()
        {
            m_strXMLFile = String.Empty;
            m_FrmObj = null;
            m_DS = null;
            m_strTableName = String.Empty;
            m_ToolTipCtl = null;
            m_objException = null;
            m_cstrErrLogFile = String.Empty;
            m_intRtn = 0;
            m_strLangCode = String.Empty;
            m_XmlIOStream = null;
        }


        /// <summary>
        /// Stores the exception and writes it to the class logger with the name of the failing
        /// method; errors from logging are swallowed, so error handling never throws.
        /// </summary>
        private void ClassErrorHandle(Exception ex,
            String strProcName)
        {
            try
            {
                m_objException = ex;
                Log4NetHelper.WriteExceptionLog(iLog, 
                    ex, strProcName);
            }
            catch { }
            finally
            {
                try
                {
                    
                }
                catch { }
                finally
                { }
            }
        }

        #endregion


        #region "Destructor Private"


        /// <summary>
        /// Disposes the cached data set on both paths; only the explicit path, with blnDisposing
        /// true, suppresses finalization and forces a collection.
        /// </summary>
        private void Dispose(bool blnDisposing)
        {
            try
            {
                try
                {
                    //Dispose DataSet 
                    if (m_DS != null)
                        DataSetDisposalHelper.DataSetDisposal(ref m_DS);
                }
                catch { }
                finally
                {
                }
            }
            finally
            {
                try
                {
                    if (blnDisposing)
                    {
                        System.GC.SuppressFinalize(this);
                        System.GC.Collect();
                    }
                }
                catch { }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Finalizer path: releases only the data set and swallows any exception.
        /// </summary>
        ~LangCapXML()
        {
            try
            {
                Dispose(false);
            }
            catch { }
            finally
            {
            }
        }
        #endregion
    }
}
