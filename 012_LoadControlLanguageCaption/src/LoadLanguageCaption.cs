/*
 * Applies language-specific captions, tooltips, a font size and an icon to Windows Forms controls
 * by looking up keys in a caption DataTable through LanguageCaptionTool. A caller passes a Form or
 * a container Control to LoadControlResourceText. The Form path first sets the font, title and
 * icon. Both paths then walk the direct children, send each one to a handler for ListSelectGrid,
 * TextEditBox, TabControl, StatusBar, Panel, GroupBox or ToolBar, and recurse into nested children
 * under the same section name. Lookup keys are control names joined by a dot to fixed part names.
 * Each private loading method and GetControlToolTip catches its own exceptions and records them in
 * one shared flag and list, so a failure inside one handler does not stop its caller's loop.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using log4net;

using Common.DetermineValueHelper;
using Common.NumericHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using FlatButtonControl;
using TextEditBoxControl;
using ListSelectGridControl;

using LanguageCaptionHelper;

namespace LoadControlLanguageCaption
{
    /// <summary>
    /// Holds no language state of its own: the caption table, language code and tooltip component
    /// arrive as arguments on every call. Only the error flag and error list live on the instance,
    /// and they build up over every call made on it.
    /// </summary>
    public class LoadLanguageCaption
    {
        private const string cstrToolTipKey = ".TOOLTIP";
        /// <summary>
        /// Joins a control name to a part name to form a lookup key, e.g. "txtCode" + "." +
        /// "TextBox" gives "txtCode.TextBox".
        /// </summary>
        private const string cstrNameSpaceSplit = ".";
        /// <summary>
        /// Used in status bar panel keys of the form name.StatusBarPanel(index), e.g.
        /// "statusBar1.StatusBarPanel(2)" for the third panel, because panels have no names of
        /// their own.
        /// </summary>
        private const string cstrStatusBarPanelKey = "StatusBarPanel";
        /// <summary>
        /// Used in toolbar button keys of the form name.ToolBarButton(index), e.g.
        /// "toolBar1.ToolBarButton(0)" for the first button, so captions follow the position of the
        /// button in the Buttons collection.
        /// </summary>
        private const string cstrToolBarButtonKey = "ToolBarButton";
        //TextEditBox fields...
        private const string cstrTextBoxPart = "TextBox";
        /// <summary>
        /// Has the same text as cstrSearchButton below, so a TextEditBox and a ListSelectGrid build
        /// keys of the same shape for their search buttons, told apart only by the control name in
        /// front.
        /// </summary>
        private const string cstrSearchButtonPart = "SearchButton";
        private const string cstrLabelDescPart = "LabelDesc";
        /// <summary>
        /// Read only by the TextEditBox loader, and only as caption text; no tooltip is looked up
        /// for this part.
        /// </summary>
        private const string cstrSearchFormCaption = "SearchFormCaption";
        //ListGrid fields...
        private const string cstrListGridToolTip = "ListGridToolTip";
        /// <summary>
        /// Each grid button key is looked up once for both caption and tooltip through
        /// GetLangTextAndToolTip.
        /// </summary>
        private const string cstrAddButton = "AddButton";
        private const string cstrEditButton = "EditButton";
        private const string cstrCopyButton = "CopyButton";
        private const string cstrDeleteButton = "DeleteButton";
        private const string cstrRefreshButton = "RefreshButton";
        private const string cstrSearchButton = "SearchButton";
        private const string cstrViewButton = "ViewButton";
        private const string cstrPrintButton = "PrintButton";
        private const string cstrExitButton = "ExitButton"; 
        //context menu...
        private const string cstrAddContextMenuText = "AddContextMenuText";
        private const string cstrEditContextMenuText = "EditContextMenuText";
        private const string cstrCopyContextMenuText = "CopyContextMenuText";
        private const string cstrDeleteContextMenuText = "DeleteContextMenuText";
        private const string cstrRefreshContextMenuText = "RefreshContextMenuText";
        private const string cstrSearchContextMenuText = "SearchContextMenuText";
        private const string cstrViewContextMenuText = "ViewContextMenuText";
        private const string cstrPrintContextMenuText = "PrintContextMenuText";
        private const string cstrExitContextMenuText = "ExitContextMenuText";

        /// <summary>
        /// Key looked up in the form's own section; its value must pass both the empty check and
        /// IsNumeric before SetupFormFont parses it as a point size.
        /// </summary>
        private const string cstrFontSizeIdentifier = "FontSize";

        /// <summary>
        /// Logger named after this class; every catch block hands it to Log4NetHelper together with
        /// the failing method's name.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Collects the error text written by Log4NetHelper.WriteExceptionLog. The 255 is only a
        /// starting capacity. The list is passed by ref, so the list that the helper leaves in this
        /// field is the one that ErrorList and GetErrorMessage read.
        /// </summary>
        private ArrayList mErrorList = new ArrayList(255);
        /// <summary>
        /// Set in every catch block and never cleared anywhere in the class, so one failure leaves
        /// it true for all later calls on the same instance.
        /// </summary>
        private bool mHasError = false;

        /// <summary>
        /// Nothing to set up: fields start with an empty error list and no error.
        /// </summary>
        public LoadLanguageCaption()
        {}

        /// <summary>
        /// True once any loading method on this instance has caught an exception. Check it after
        /// LoadControlResourceText, because failures are recorded here and are not thrown.
        /// </summary>
        public bool HasError
        {
            get { return mHasError; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller that changes it changes what
        /// GetErrorMessage reports.
        /// </summary>
        public ArrayList ErrorList
        {
            get { return mErrorList; }
        }

        /// <summary>
        /// Joins every recorded error into one string, or returns string.Empty while no error has
        /// been flagged.
        /// </summary>
        public string GetErrorMessage()
        {
            if (mHasError)
            {
                StringBuilder errTextSB = new StringBuilder(255);
                foreach (string errText in mErrorList)
                {
                    // The two characters "\n\r", in that order, go between entries but not before
                    // the first, e.g. entries "A" and "B" give "A\n\rB".
                    if (errTextSB.Length > 0)
                        errTextSB.Append("\n\r");
                    errTextSB.Append(errText);
                }

                return errTextSB.ToString();
            }
            else return string.Empty;
        }

        #region PERFORM SELF CHECKING, THEN CALL ACTUAL MAIN METHOD...
        /// <summary>
        /// Entry point for a container that is not handled as a Form. The section name comes from
        /// this control's own name, and no font, title or icon is touched. Overloads are chosen at
        /// compile time, so a Form held in a Control-typed variable lands here and not in the Form
        /// overload.
        /// </summary>
        public void LoadControlResourceText(DataTable langDT, string langCode, Control ctlObj, ToolTip toolTipCtl, string langCapFile)
        {
            PerformLoadResourceControlText(langDT, langCode, ctlObj, toolTipCtl, langCapFile);
        }

        /// <summary>
        /// Entry point for a whole form. Beyond the control captions it also applies the FontSize
        /// entry, the window title and the icon, all from the form's section.
        /// </summary>
        public void LoadControlResourceText(DataTable langDT, string langCode, Form frmObj, ToolTip toolTipCtl, string langCapFile)
        {
            PerformLoadResourceText(langDT, langCode, frmObj, toolTipCtl, langCapFile);
        }

        /// <summary>
        /// Sets the tooltip stored under the control's plain name on the control itself. Then, by
        /// control type, it fills in the finer tooltips: tab pages, status bar panels, the parts of
        /// a TextEditBox, or the inner parts of a FlatButton. Every handler except the
        /// ListSelectGrid one ends by calling this method, and the walkers call it for plain
        /// controls.
        /// </summary>
        public void GetControlToolTip(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip toolTipCtl)
        {
            string controlName = string.Empty;
            string langTextToolTip = string.Empty;
            try
            {
                if (langDT != null && ctl != null && toolTipCtl != null)
                {
                    // The trimmed name is the lookup key within sectName, e.g. control "btnSave"
                    // in section "frmMain".
                    controlName = ctl.Name.Trim();

                    langTextToolTip = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                    // A missing or empty entry leaves any tooltip already on the control unchanged
                    // rather than clearing it.
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        toolTipCtl.SetToolTip(ctl, langTextToolTip); // as default tooltip...no need to add tooltip key...

                    // Only one branch runs per control. The checks are tried in this order, so a
                    // type that matches more than one test gets only the first matching branch.
                    if (ctl is TabControl || ctl.GetType().BaseType == typeof(TabControl))
                        GetTabContolToolTip(langDT, langCode, sectName, ctl, toolTipCtl);
                    else
                        if (ctl is StatusBar || ctl.GetType().BaseType == typeof(StatusBar))
                            GetStatusBarContolToolTip(langDT, langCode, sectName, ctl, toolTipCtl);
                        else
                            if (ctl is TextEditBox || ctl.GetType().BaseType == typeof(TextEditBox))
                                GetTextBoxContolToolTip(langDT, langCode, sectName, ctl);
                            else 
                                if (ctl is FlatButton || ctl.GetType().BaseType == typeof(FlatButton))
                                {
                                    // The same text from the control-name lookup is also
                                    // registered on the button's ButtonLabel and PictureBox
                                    // members.
                                    toolTipCtl.SetToolTip(((FlatButton) ctl).ButtonLabel, langTextToolTip);
                                    toolTipCtl.SetToolTip(((FlatButton)ctl).PictureBox, langTextToolTip);
                                }
                }
            }
            catch (Exception exc)
            {
                // Same pattern as every other catch here: flag the instance, log with this
                // method's name, and let the caller go on with its next control.
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Sets ToolTipText on each StatusBarPanel by position, because panels are not Controls and
        /// cannot be given a tooltip through the ToolTip component.
        /// </summary>
        private void GetStatusBarContolToolTip(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip toolTipCtl)
        {
            StatusBar sbCtl = null;
            string controlName = string.Empty;
            string langTextToolTip = string.Empty;
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (langDT != null && ctl != null && toolTipCtl != null)
                {
                    sbCtl = (StatusBar)ctl;

                    // Key per panel, e.g. bar "statusBar1" with three panels gives
                    // "statusBar1.StatusBarPanel(0)", "(1)" and "(2)".
                    foreach (StatusBarPanel panel in sbCtl.Panels)
                    {
                        sb.Append(sbCtl.Name.Trim());
                        sb.Append(cstrNameSpaceSplit);
                        sb.Append(cstrStatusBarPanelKey);
                        sb.Append("(");
                        // IndexOf searches the collection again on each pass, so the index is the
                        // panel's current position in Panels.
                        sb.Append(sbCtl.Panels.IndexOf(panel).ToString().Trim());
                        sb.Append(")");

                        controlName = sb.ToString().Trim();

                        langTextToolTip = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                        if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                            panel.ToolTipText = langTextToolTip;

                        // The builder is reused across panels. Without this reset the keys would
                        // run together, e.g.
                        // "statusBar1.StatusBarPanel(0)statusBar1.StatusBarPanel(1)", and no
                        // lookup after the first would match.
                        if (sb.Length > 0)
                            sb.Length = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
            finally
            {
                // Clears the local builder; any failure here is swallowed so it cannot hide an
                // exception already logged above.
                try
                {
                    if (sb != null)
                    {
                        sb.Length = 0;
                        sb = null;
                    }
                }
                catch
                {   
                }
            }
        }

        /// <summary>
        /// Reads tooltips for three parts of a TextEditBox under the keys name.TextBox,
        /// name.LabelDesc and name.SearchButton. Each part that has text goes to the control's own
        /// tooltip property, not to a ToolTip component, which is why no ToolTip is passed in.
        /// </summary>
        private void GetTextBoxContolToolTip(DataTable langDT, string langCode, string sectName, Control ctl)
        {
            TextEditBox txtCtl = null;
            string langText = string.Empty;
            string controlName = string.Empty;

            try
            {
                if (langDT != null && ctl != null)
                {
                    // The cast is reached only through the type test in GetControlToolTip. Called
                    // any other way with a control of another type, it throws and is logged like
                    // any other failure.
                    txtCtl = (TextEditBox)ctl;

                    // Check TextBox Caption Exists...
                    controlName = txtCtl.Name.Trim() + cstrNameSpaceSplit + cstrTextBoxPart;
                    // Example: control "txtCode" looks up "txtCode.TextBox"; the two steps below
                    // use "txtCode.SearchButton" and "txtCode.LabelDesc".
                    langText = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        txtCtl.TextBoxToolTip = langText;

                    // Check SearchButton Caption Exists...
                    controlName = txtCtl.Name.Trim() + cstrNameSpaceSplit + cstrSearchButtonPart;
                    langText = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        txtCtl.SearchButtonToolTip = langText;

                    // Check DescLabel Caption Exists...
                    controlName = txtCtl.Name.Trim() + cstrNameSpaceSplit + cstrLabelDescPart;
                    langText = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        txtCtl.LabelToolTip = langText;
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Gives each TabPage its own tooltip on the ToolTip component, using the same
        /// tabControl.tabPage key that LoadResourceTabControl uses for the page caption.
        /// </summary>
        private void GetTabContolToolTip(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip toolTipCtl)
        {
            TabControl tabCtl = null;
            string controlName = string.Empty;
            string langTextToolTip = string.Empty;
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (langDT != null && ctl != null && toolTipCtl != null)
                {
                    tabCtl = (TabControl)ctl;

                    // Example: tab control "tabMain" with page "tpGeneral" builds the key
                    // "tabMain.tpGeneral"; pages are matched by name, not by position.
                    foreach (TabPage tp in tabCtl.TabPages)
                    {
                        sb.Append(tabCtl.Name.Trim());
                        sb.Append(cstrNameSpaceSplit);
                        sb.Append(tp.Name.Trim());

                        controlName = sb.ToString().Trim();

                        langTextToolTip = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, controlName);
                        if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                            toolTipCtl.SetToolTip(tp, langTextToolTip);

                        // Resets the shared builder so that each page's key starts empty.
                        if (sb.Length > 0)
                            sb.Length = 0;
                    }
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
            finally
            {
                try
                {
                    if (sb != null)
                    {
                        sb.Length = 0;
                        sb = null;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region PERFORM COMMON LOADING OF FORM...
        /// <summary>
        /// Prepares a whole form. It applies the font size first, then the title and icon, then the
        /// control captions, all in the section named after the form. Nothing happens unless the
        /// form and table are non-null and langCode passes the empty check.
        /// </summary>
        private void PerformLoadResourceText(DataTable langDT, string langCode, Form frmObj, ToolTip toolTipCtl, string langCapFile)
        {
            string sectName = string.Empty;
            string fontSize = string.Empty;

            try
            {
                if (frmObj != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    // The section name is the form's trimmed Name, given to
                    // NullVal.IfNullStringVal together with the class name as the alternative. The
                    // same expression is used again in GetFormResourceText, GetFormResourceBlob
                    // and PerformLoadResourceControlText, so all four read the same section.
                    sectName = NullVal.IfNullStringVal(frmObj.Name.Trim(), frmObj.GetType().Name);

                    if (langDT != null)
                    {
                        fontSize = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, cstrFontSizeIdentifier);
                        // Trimmed before the checks so that padding in the stored value, such as "
                        // 10 ", still passes IsNumeric.
                        fontSize = fontSize.Trim();
                        
                        // Font size is applied before any caption is loaded; a value that is empty
                        // or fails IsNumeric leaves the form's current font unchanged.
                        if ((!CheckNullEmptyString.IsNullEmptyString(fontSize)) && (CheckNumeric.IsNumeric(fontSize)))
                            SetupFormFont(frmObj, fontSize);

                        // Title and icon come from the form's own entry, whose key is the section
                        // name itself.
                        GetFormResourceText(langDT, langCode, frmObj);
                        GetFormResourceBlob(langDT, langCode, frmObj);

                        // Runs last, so control captions are written after the font change.
                        PerformLoadResourceControlText(langDT, langCode, frmObj, toolTipCtl, langCapFile);
                    }
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            } 
        }

        /// <summary>
        /// Sets a GroupBox's caption from the entry under its name and then its tooltips. The steps
        /// run only when the control, table, section and language code are all present.
        /// </summary>
        private void PerformGroupBoxControlResources(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl)
        {
            GroupBox tctl = null;
            string langText = string.Empty;
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (GroupBox)ctl;
                    // The key is the GroupBox's Name as it stands; unlike the Panel handler it is
                    // not trimmed. The caption found is trimmed before it is shown.
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, tctl.Name);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.Text = langText.Trim();

                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Sets a Panel's Text from the entry under its trimmed name, then its tooltip. TabPage
        /// derives from Panel, so tab pages met while recursing come here too. A page with an entry
        /// under its plain name gets that caption in place of the tabControl.tabPage one set
        /// earlier by LoadResourceTabControl.
        /// </summary>
        private void PerformPanelControlResources(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl)
        {
            Panel tctl = null;
            string langText = string.Empty;
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (Panel)ctl;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, tctl.Name.Trim());
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        ctl.Text = langText.Trim();

                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Captions a StatusBar in three passes: its own Text from the entry under its name, then
        /// each panel's Text and ToolTipText under name.StatusBarPanel(index), and finally
        /// GetControlToolTip for the bar itself.
        /// </summary>
        private void LoadResourceStatusBarControl(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl)
        {
            StatusBar tctl = null;
            string searchKey = string.Empty;
            string controlName = string.Empty;
            string langText = string.Empty;
            string langTextToolTip = string.Empty;
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (StatusBar)ctl;
                    controlName = tctl.Name;

                    // The bar's own text uses its untrimmed Name, while the panel keys below trim
                    // it.
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.Text = langText;

                    foreach (StatusBarPanel panel in tctl.Panels)
                    {
                        sb.Append(tctl.Name.Trim());
                        sb.Append(cstrNameSpaceSplit);
                        sb.Append(cstrStatusBarPanelKey);
                        sb.Append("(");
                        sb.Append(tctl.Panels.IndexOf(panel).ToString().Trim());
                        sb.Append(")");

                        controlName = sb.ToString();
                        // Both outputs are cleared before each lookup, so each panel starts from
                        // empty strings instead of the previous panel's values.
                        langText = string.Empty;
                        langTextToolTip = string.Empty;

                        // One lookup gives both caption and tooltip for the panel, e.g. key
                        // "statusBar1.StatusBarPanel(1)".
                        LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode,
                                                                  sectName, controlName,
                                                                  ref langText, ref langTextToolTip);

                        if (!CheckNullEmptyString.IsNullEmptyString(langText))
                            panel.Text = langText;
                        
                        if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                            panel.ToolTipText = langTextToolTip;

                        if (sb.Length > 0)
                            sb.Length = 0;
                    }
                    
                    // Runs after the panel loop. GetControlToolTip walks the panels again through
                    // GetLangToolTip, so a non-empty tooltip found there replaces the one set just
                    // above.
                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
            finally
            {
                try
                {
                    if (sb != null)
                    {
                        sb.Length = 0;
                        sb = null;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Captions each ToolBarButton by position under name.ToolBarButton(index), setting both
        /// Text and ToolTipText from one lookup. The toolbar's own Text is not looked up.
        /// </summary>
        private void LoadResourceToolBarControl(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl)
        {
            ToolBar tctl = null;
            string searchKey = string.Empty;
            string controlName = string.Empty;
            string langText = string.Empty;
            string langTextToolTip = string.Empty;
            StringBuilder sb = new StringBuilder(255);
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (ToolBar)ctl;
                    controlName = tctl.Name;

                    // Example: toolbar "toolBar1" with two buttons reads
                    // "toolBar1.ToolBarButton(0)" and "toolBar1.ToolBarButton(1)". Reordering the
                    // buttons moves their captions with them.
                    foreach (ToolBarButton tb in tctl.Buttons)
                    {
                        sb.Append(tctl.Name.Trim());
                        sb.Append(cstrNameSpaceSplit);
                        sb.Append(cstrToolBarButtonKey);
                        sb.Append("(");
                        sb.Append(tctl.Buttons.IndexOf(tb).ToString().Trim());
                        sb.Append(")");

                        controlName = sb.ToString();
                        langText = string.Empty;
                        langTextToolTip = string.Empty;

                        LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode,
                                                                  sectName, controlName,
                                                                  ref langText, ref langTextToolTip);

                        if (!CheckNullEmptyString.IsNullEmptyString(langText))
                            tb.Text = langText;

                        if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                            tb.ToolTipText = langTextToolTip;

                        // Resets the builder so that the next button's key is built from scratch.
                        if (sb.Length > 0)
                            sb.Length = 0;
                    }

                    // GetControlToolTip has no ToolBar branch, so this adds only the default
                    // tooltip stored under the toolbar's own name.
                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
            finally
            {
                try
                {
                    if (sb != null)
                    {
                        sb.Length = 0;
                        sb = null;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Sets each tab page's caption from the key tabControl.tabPage, then the tab control's
        /// tooltips, which include per-page tooltips under the same keys.
        /// </summary>
        private void LoadResourceTabControl(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl)
        {
            TabControl tctl = null;
            string searchKey = string.Empty;
            string controlName = string.Empty;
            string langText = string.Empty;
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (TabControl)ctl;
                    foreach (TabPage tp in tctl.TabPages)
                    {
                        // Example: "tabMain" and page "tpGeneral" give "tabMain.tpGeneral"; a page
                        // without an entry keeps its designer text.
                        controlName = tctl.Name.Trim() + cstrNameSpaceSplit + tp.Name.Trim();

                        langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                        if (!CheckNullEmptyString.IsNullEmptyString(langText))
                            tp.Text = langText;
                    }

                    // Nested controls on the pages are not captioned here; the walkers reach them
                    // through recursion after this handler returns.
                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Hands the language to a ListSelectGrid and then overrides its list tooltip and its eight
        /// buttons (Add, Edit, Copy, Delete, Refresh, Search, View, Print and Exit). Each button
        /// takes a caption and tooltip plus a context menu caption, all keyed name.Part. No ToolTip
        /// component is used, and GetControlToolTip is not called for this control.
        /// </summary>
        private void LoadResourceListSelectGridControl(DataTable langDT, string langCode, string sectName, Control ctl)
        {
            ListSelectGrid tctl = null;
            string searchKey = string.Empty;
            string listToolTip = string.Empty;
            string langText = string.Empty;
            string langTextToolTip = string.Empty;
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (ListSelectGrid)ctl;
                    // LanguageCode is set before LoadSelfLangXML runs, and the caption table is
                    // handed over after it. The button texts assigned below come after both steps,
                    // so where a key exists they are the last values written.
                    tctl.LanguageCode = langCode;        // set the language text...
                    tctl.LoadSelfLangXML();             // also reload its resource SelfLang.xml file...
                    tctl.LangCapDataTable = langDT;     // set the lang caption data table to list selectt grid ctrl...

                    // Example: grid "gridItems" looks up "gridItems.ListGridToolTip" for the list
                    // tooltip, then "gridItems.AddButton", "gridItems.AddContextMenuText" and so
                    // on.
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrListGridToolTip;
                    listToolTip = LanguageCaptionTool.GetLangToolTip(langDT, langCode, sectName, searchKey);

                    if (!CheckNullEmptyString.IsNullEmptyString(listToolTip))
                        tctl.ListSearchGridToolTip = listToolTip;

                    // AddButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrAddButton;
                    // Caption and tooltip for the Add button come from a single lookup on
                    // "name.AddButton"; each is applied only if it is non-empty.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.AddButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.AddButtonToolTip = langTextToolTip;
                    // The context menu caption uses a separate key, so the menu item and the
                    // button can carry different wording.
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrAddContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.AddContextMenuText = langText;

                    // EditButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrEditButton;
                    // Same three lookups for Edit: button caption and tooltip, then context menu
                    // caption.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.EditButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.EditButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrEditContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.EditContextMenuText = langText;

                    // CopyButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrCopyButton;
                    // Same three lookups for Copy.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.CopyButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.CopyButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrCopyContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.CopyContextMenuText = langText;

                    // DeleteButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrDeleteButton;
                    // Same three lookups for Delete.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.DeleteButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.DeleteButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrDeleteContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.DeleteContextMenuText = langText;

                    // RefreshButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrRefreshButton;
                    // Same three lookups for Refresh.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.RefreshButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.RefreshButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrRefreshContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.RefreshContextMenuText = langText;

                    // SearchButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrSearchButton;
                    // Same three lookups for Search; the key "name.SearchButton" has the same
                    // shape as the TextEditBox search-button key.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.SearchButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.SearchButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrSearchContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.SearchContextMenuText = langText;

                    // ViewButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrViewButton;
                    // Same three lookups for View.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.ViewButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.ViewButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrViewContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.ViewContextMenuText = langText;
                    
                    // PrintButton Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrPrintButton;
                    // Same three lookups for Print.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.PrintButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.PrintButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrPrintContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.PrintContextMenuText = langText;

                    // Exit Update...
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrExitButton;
                    // Same three lookups for Exit.
                    LanguageCaptionTool.GetLangTextAndToolTip(langDT, langCode, sectName, searchKey,
                                                              ref langText, ref langTextToolTip);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.ExitButtonText = langText;
                    if (!CheckNullEmptyString.IsNullEmptyString(langTextToolTip))
                        tctl.ExitButtonToolTip = langTextToolTip;
                    searchKey = tctl.Name.Trim() + cstrNameSpaceSplit + cstrExitContextMenuText;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, searchKey);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.ExitContextMenuText = langText;
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Sets the caption file and language on a TextEditBox and then the captions of its text
        /// box, search button, description label and search form. It ends with GetControlToolTip,
        /// which fills in the tooltips for the same parts.
        /// </summary>
        private void LoadResourceTextEditBoxControl(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip tpCtl, string langCapFile)
        {
            TextEditBox tctl = null;
            string langText = string.Empty;
            string controlName = string.Empty;
            try
            {
                if (ctl != null && langDT != null && !CheckNullEmptyString.IsNullEmptyString(sectName) && !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    tctl = (TextEditBox)ctl;
                    // An empty langCapFile keeps whatever caption file the control already has;
                    // the language code, by contrast, is always overwritten.
                    if (!CheckNullEmptyString.IsNullEmptyString(langCapFile))
                        tctl.ControlCaptionFileName = langCapFile;      // this only applies to TextEditBoxControl...
                    tctl.LanguageCode = langCode;

                    // Load TextBox Caption...
                    controlName = tctl.Name.Trim() + cstrNameSpaceSplit + cstrTextBoxPart;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.TextBoxText = langText;

                    // Load SearchButton Caption...
                    controlName = tctl.Name.Trim() + cstrNameSpaceSplit + cstrSearchButtonPart;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.SearchButtonText = langText;
                    
                    // Load DescLabel Caption...
                    controlName = tctl.Name.Trim() + cstrNameSpaceSplit + cstrLabelDescPart;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.LabelText = langText;

                    // Load SearchFormCaption...
                    controlName = tctl.Name.Trim() + cstrNameSpaceSplit + cstrSearchFormCaption;
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        tctl.SearchFormCaption = langText;

                    // The type test in GetControlToolTip sends this control on to
                    // GetTextBoxContolToolTip for the part tooltips.
                    GetControlToolTip(langDT, langCode, sectName, ctl, tpCtl);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Walks every descendant of ctl depth-first, giving each child to the matching handler and
        /// then descending into that child's own Controls. The sectName of the top-level form or
        /// control is kept at every depth, so keys in one section must be unique by control name
        /// whatever the nesting.
        /// </summary>
        private void RecursivelyLoadResourceControlText(DataTable langDT, string langCode, string sectName, Control ctl, ToolTip toolTipCtl, string langCapFile)
        {
            string langText = string.Empty;
            try
            {
                // An index loop over the live collection. A handler that added or removed children
                // during the walk would shift which controls are visited.
                for (int i = 0; i <= ctl.Controls.Count - 1; i++)
                {
                    // Only "is" tests are used here, and they are tried in order, so a control
                    // matching several types gets only the first handler. For example, a TabPage
                    // is handled as a Panel, because TabPage derives from Panel.
                    if (ctl.Controls[i] is ListSelectGrid)
                        LoadResourceListSelectGridControl(langDT, langCode, sectName, ctl.Controls[i]);
                    else 
                        if (ctl.Controls[i] is TextEditBox)
                            LoadResourceTextEditBoxControl(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl, langCapFile);
                        else
                            if (ctl.Controls[i] is TabControl)
                                LoadResourceTabControl(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);
                            else
                                if (ctl.Controls[i] is StatusBar)
                                    LoadResourceStatusBarControl(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);
                                else
                                    if (ctl.Controls[i] is Panel )
                                        PerformPanelControlResources(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);
                                    else
                                        if (ctl.Controls[i] is GroupBox)
                                            PerformGroupBoxControlResources(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);
                                        else
                                            if (ctl.Controls[i] is ToolBar)
                                                LoadResourceToolBarControl(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);      
                                                    else
                                                    {
                                                        // Fallback for all other controls: caption under the
                                                        // control's untrimmed Name, then its tooltip.
                                                        langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, ctl.Controls[i].Name);
                                                        // Unlike the top-level walkers, this branch tests
                                                        // with the ref overload of IsNullEmptyString and
                                                        // does not trim the text before assigning it.
                                                        if (!CheckNullEmptyString.IsNullEmptyString(ref langText, true))
                                                            ctl.Controls[i].Text = langText;

                                                        GetControlToolTip(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl);
                                                    }

                    // Recursion happens after the handler, so a container's own caption is set
                    // before its children's. The children of a handled TabControl, StatusBar,
                    // ToolBar or grid are also walked.
                    if (ctl.Controls[i].Controls.Count > 0)
                        RecursivelyLoadResourceControlText(langDT, langCode, sectName, ctl.Controls[i], toolTipCtl, langCapFile);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Walks the form's direct children under the form's section and dispatches each by type.
        /// The same dispatch is used for the Control overload and for the recursive walk, so a new
        /// control type needs a branch in all three.
        /// </summary>
        private void PerformLoadResourceControlText(DataTable langDT, string langCode, Form frmObj, ToolTip toolTipCtl, string langCapFile)
        {
            string langText = string.Empty;
            string sectName = string.Empty;
            try
            {
                if (langDT != null && frmObj != null &&
                    !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    // Every caption on this form, at any depth, is looked up in this one section.
                    sectName = NullVal.IfNullStringVal(frmObj.Name.Trim(), frmObj.GetType().Name);
                    foreach (Control ctl in frmObj.Controls)
                    {
                        // The BaseType comparison adds nothing beyond "is", which already matches
                        // derived types; the test order decides which handler a control gets.
                        if (ctl is ListSelectGrid || ctl.GetType().BaseType == typeof(ListSelectGrid))
                            LoadResourceListSelectGridControl(langDT, langCode, sectName, ctl);
                        else
                            if (ctl is TextEditBox || ctl.GetType().BaseType == typeof(TextEditBox))
                                LoadResourceTextEditBoxControl(langDT, langCode, sectName, ctl, toolTipCtl, langCapFile);
                            else
                                if (ctl is TabControl || ctl.GetType().BaseType == typeof(TabControl))
                                    LoadResourceTabControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                else
                                    if (ctl is StatusBar || ctl.GetType().BaseType == typeof(StatusBar))
                                        LoadResourceStatusBarControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                    else
                                        if (ctl is Panel || ctl.GetType().BaseType == typeof(Panel))
                                            PerformPanelControlResources(langDT, langCode, sectName, ctl, toolTipCtl);
                                        else
                                            if (ctl is GroupBox || ctl.GetType().BaseType == typeof(GroupBox))
                                                PerformGroupBoxControlResources(langDT, langCode, sectName, ctl, toolTipCtl);
                                            else
                                                if (ctl is ToolBar || ctl.GetType().BaseType == typeof(ToolBar))
                                                    LoadResourceToolBarControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                                else
                                                {
                                                    // Plain controls such as labels and buttons: Text is
                                                    // replaced by the trimmed entry under the control's
                                                    // Name, if that entry is non-empty.
                                                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, ctl.Name);
                                                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                                                        ctl.Text = langText.Trim();

                                                    // Tooltips are skipped for plain controls when no
                                                    // ToolTip component was given; the typed handlers
                                                    // call GetControlToolTip without this check and rely
                                                    // on its own null test.
                                                    if (toolTipCtl != null)
                                                        GetControlToolTip(langDT, langCode, sectName, ctl, toolTipCtl);
                                                }

                        // Children are walked after the parent is captioned, including the pages
                        // of a TabControl and the contents of Panels and GroupBoxes.
                        if (ctl.Controls.Count > 0)
                            RecursivelyLoadResourceControlText(langDT, langCode, sectName, ctl, toolTipCtl, langCapFile);
                    }
                }
            }
            catch (Exception exc)
            {

                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Same dispatch as the Form version, but the section is named after ctlObj itself, e.g. a
        /// user control "ucAddress" reads its keys from section "ucAddress" rather than from the
        /// hosting form's section.
        /// </summary>
        private void PerformLoadResourceControlText(DataTable langDT, string langCode, Control ctlObj, ToolTip toolTipCtl, string langCapFile)
        {
            string langText = string.Empty;
            string sectName = string.Empty;
            try
            {
                if (langDT != null && ctlObj != null &&
                    !CheckNullEmptyString.IsNullEmptyString(langCode))
                {
                    // Trimmed Name of the container, with its class name passed to
                    // NullVal.IfNullStringVal as the alternative.
                    sectName = NullVal.IfNullStringVal(ctlObj.Name.Trim(), ctlObj.GetType().Name);
                    foreach (Control ctl in ctlObj.Controls)
                    {
                        if (ctl is ListSelectGrid || ctl.GetType().BaseType == typeof(ListSelectGrid))
                            LoadResourceListSelectGridControl(langDT, langCode, sectName, ctl);
                        else
                            if (ctl is TextEditBox || ctl.GetType().BaseType == typeof(TextEditBox))
                                LoadResourceTextEditBoxControl(langDT, langCode, sectName, ctl, toolTipCtl, langCapFile);
                            else
                                if (ctl is TabControl || ctl.GetType().BaseType == typeof(TabControl))
                                    LoadResourceTabControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                else
                                    if (ctl is StatusBar || ctl.GetType().BaseType == typeof(StatusBar))
                                        LoadResourceStatusBarControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                    else
                                        if (ctl is Panel || ctl.GetType().BaseType == typeof(Panel))
                                            PerformPanelControlResources(langDT, langCode, sectName, ctl, toolTipCtl);
                                        else
                                            if (ctl is GroupBox || ctl.GetType().BaseType == typeof(GroupBox))
                                                PerformGroupBoxControlResources(langDT, langCode, sectName, ctl, toolTipCtl);
                                            else
                                                if (ctl is ToolBar || ctl.GetType().BaseType == typeof(ToolBar))
                                                    LoadResourceToolBarControl(langDT, langCode, sectName, ctl, toolTipCtl);
                                                else
                                                {
                                                    // Fallback caption for plain child controls, trimmed
                                                    // before it is assigned.
                                                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, sectName, ctl.Name);
                                                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                                                        ctl.Text = langText.Trim();

                                                    if (toolTipCtl != null)
                                                        GetControlToolTip(langDT, langCode, sectName, ctl, toolTipCtl);
                                                }

                        // Nested children use the container's section as well, not the name of
                        // their immediate parent.
                        if (ctl.Controls.Count > 0)
                            RecursivelyLoadResourceControlText(langDT, langCode, sectName, ctl, toolTipCtl, langCapFile);
                    }
                }
            }
            catch (Exception exc)
            {

                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }
        #endregion

        #region EXTERNAL FORM PROPERTY STUFFS...
        /// <summary>
        /// Sets the form's title bar text. The form name serves as both section and key, e.g. form
        /// "frmMain" reads key "frmMain" in section "frmMain".
        /// </summary>
        private void GetFormResourceText(DataTable langDT, string langCode, Form frmObj)
        {
            string langText = string.Empty;
            string controlName = string.Empty;
            try
            {
                // Unlike the handlers, this does not test langCode; it relies on
                // PerformLoadResourceText having checked it already.
                if (langDT != null && frmObj != null)
                {
                    controlName = NullVal.IfNullStringVal(frmObj.Name.Trim(), frmObj.GetType().Name);
                    langText = LanguageCaptionTool.GetLangTextMSG(langDT, langCode, controlName, controlName);
                    if (!CheckNullEmptyString.IsNullEmptyString(langText))
                        frmObj.Text = langText;
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }

        /// <summary>
        /// Replaces the form's icon with one built from the binary entry stored under the form's
        /// own section and key. A null stream leaves the current icon unchanged.
        /// </summary>
        private void GetFormResourceBlob(DataTable langDT, string langCode, Form frmObj)
        {
            string langText = string.Empty;
            string controlName = string.Empty;
            Icon langIcon = null;

            Stream blobMS = null;
            try
            {
                if (langDT != null && frmObj != null)
                {
                    controlName = NullVal.IfNullStringVal(frmObj.Name.Trim(), frmObj.GetType().Name);
                    // The section and key are both the form name, the same entry that
                    // GetFormResourceText reads for the title.
                    blobMS = LanguageCaptionTool.GetLangBlobMemoryStream(langDT, langCode, controlName, controlName);
                    if (blobMS != null)
                    {
                        // The Icon constructor reads icon data from the stream, and the result is
                        // assigned to the form at once; data that is not a valid icon throws here
                        // and is logged.
                        langIcon = new Icon(blobMS);
                        frmObj.Icon = langIcon;     // assign the caption sys error icon...
                    }
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
            finally
            {
                try
                {
                    // The stream is closed whether or not building the icon succeeded; errors
                    // while closing are ignored.
                    if (blobMS != null)
                    {
                        blobMS.Close();
                        blobMS = null;
                    }
                }
                catch
                {   
                }
            }
        }

        /// <summary>
        /// Changes only the size of the form's font, keeping its family and style.
        /// </summary>
        private void SetupFormFont(Form frmObj, string fontSize)
        {
            try
            {
                if (frmObj != null)
                {
                    Font frmFont = frmObj.Font;
                    // The Font(FontFamily, float, FontStyle) constructor measures in points, so
                    // "10.5" gives a 10.5 pt font. float.Parse follows the current culture, and
                    // any parse failure is caught and logged below.
                    frmObj.Font = new Font(frmFont.FontFamily, float.Parse(fontSize), frmFont.Style);
                }
            }
            catch (Exception exc)
            {
                mHasError = true;
                Log4NetHelper.WriteExceptionLog(iLog, exc, MethodBase.GetCurrentMethod().Name, ref mErrorList);
            }
        }
        #endregion
    }
}
