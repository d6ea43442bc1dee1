/*
 * Wraps a search dialog (frmSearch) that shows a DataTable in a read-only DataGrid and returns the
 * row the user picks. The caller sets SearchTable first, which binds the table and builds the one
 * DataGridTableStyle. Next it adds columns to that style with one of the AddTableStyleColumn
 * overloads, which also hook cell text-box events to the dialog's handlers. ShowSearchForm then
 * installs the style, passes the column descriptors to the dialog and shows it modally. Errors are
 * caught, logged through log4net, and exposed through LastException and LastError.
 * UpDnEnterTextBox is a TextBox that rewrites Enter, Down and Up key messages before normal
 * processing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using Common.StringHelper;
using Common.FileHelper;
using static Common.CustomEnums;
using Common.CustomDataTypes;
using LanguageCaptionHelper;
using Common.LoggerHelper;

namespace SearchFormClass
{
    /// <summary>
    /// Summary description for SearchForm.
    /// </summary>
    public class SearchForm : MarshalByRefObject, IDisposable
    {
        #region Const Declartion
        private const string m_cstrClassName = "SearchFormClass.SearchForm";
        private const string m_cstrTempEnv = "TEMP";
        private const string m_cstrSelfErrorLogFileName = "ErrorLog.log";
        private const string m_cstrEnCulture = "en-US";
        #endregion
        #region Private Member
        /// <summary>
        /// The dialog is created in InitialVar and released in Dispose(bool); several property
        /// setters forward their value to it only while it is non-null.
        /// </summary>
        private frmSearch m_frmSearch = null;
        /// <summary>
        /// Logger named after the declaring type; ClassErrorHandle is its only user here.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reset only by InitialVar, so it holds the most recent caught failure across all later
        /// calls.
        /// </summary>
        private Exception m_objException = null;
        private Boolean m_blnShowMSG;
        private Boolean m_blnWriteLog;
        private String m_strErrorLogFile;
        private Boolean m_blnWriteSelfErrorLog;
        private DataTable m_dTable;
        private Int32 m_frmLeftPos;
        private Int32 m_frmTopPos;
        private String m_strLangXMLFile;

        /// <summary>
        /// Stays null until SearchTable is assigned; every AddTableStyleColumn overload adds to it,
        /// so calling them earlier throws a NullReferenceException that is caught and sets
        /// LastError to -1.
        /// </summary>
        private DataGridTableStyle m_TableStyle = null;
        /// <summary>
        /// Becomes -1 on any caught error and is cleared only by InitialVar, so LastError reports
        /// whether any call has failed since construction.
        /// </summary>
        private Int32 m_intRtn;
        private Form m_ParentForm = null;
        private Boolean m_blnAutoAdjustColumnWidth;
        /// <summary>
        /// Column descriptors that ShowSearchForm hands to the dialog; their order matches the grid
        /// columns added to m_TableStyle.
        /// </summary>
        private SearchGridColumnStyleCollection m_SearchColumnStyleCollection = null;
        private Font m_GridFont = null;
        private String m_strLangCode = null;
        private Boolean m_blnShowFormWithEffect;
        private Boolean m_blnUseClassCaptionFile;
        /// <summary>
        /// This flag and the next are read only when SearchTable is assigned, so they must be set
        /// before the table to take effect.
        /// </summary>
        private Boolean allowSearchGridNavigation = false;
        private Boolean searchGridCaptionVisible = true;

        #endregion
        #region Private Method
        /// <summary>
        /// Walks every table style on the grid and detaches CellKeyPress and the dialog's KeyDown,
        /// MouseDown and DoubleClick handlers from each key-trap column's TextBox; a freshly
        /// created delegate removes the subscription because delegates compare equal by target and
        /// method. Any exception is swallowed.
        /// </summary>
        private void RemoveDataGridHandler()
        {
			try
			{
				foreach (DataGridTableStyle dgTS in m_frmSearch.dgSearch.TableStyles)
				{
					foreach (DataGridColumnStyle dgColStyle in dgTS.GridColumnStyles)
					{
						if (dgColStyle is DataGridKeyTrapTextBoxColumn)
						{
							((DataGridKeyTrapTextBoxColumn)dgColStyle).TextBox.KeyPress -= new KeyPressEventHandler(CellKeyPress);
							((DataGridKeyTrapTextBoxColumn)dgColStyle).TextBox.KeyDown -= new KeyEventHandler(m_frmSearch.TextBoxKeyDown);
							((DataGridKeyTrapTextBoxColumn)dgColStyle).TextBox.MouseDown -= new MouseEventHandler(m_frmSearch.TextBoxMouseDownHandler);
							((DataGridKeyTrapTextBoxColumn)dgColStyle).TextBox.DoubleClick -= new EventHandler(m_frmSearch.TextBoxDoubleClickHandler);
						}
					}
				}

				// Emptying the descriptors keeps them in step with the grid columns, which are
				// discarded along with the old style.
				m_SearchColumnStyleCollection.Clear();
			}
			catch
			{
			}
        }
        /// <summary>
        /// Disposes any existing dialog, creates a new one and resets the fields to defaults:
        /// with-effect display on, class caption file on, everything else empty, zero or null. The
        /// navigation, caption-visible and language-code fields keep their declared initial values.
        /// </summary>
        private void InitialVar()
        {
            try
            {
                // The old dialog is disposed before it is replaced so its window handle is
                // released.
                if (m_frmSearch != null)
                {
                    m_frmSearch.Dispose();
                    m_frmSearch = null;
                }

                m_frmSearch = new frmSearch();

                m_objException = null;
                m_blnShowMSG = false;
                m_blnWriteLog = false;
                m_blnWriteSelfErrorLog = false;
                m_strErrorLogFile = String.Empty;
                m_dTable = null;
                m_frmLeftPos = 0;
                m_frmTopPos = 0;
                m_strLangXMLFile = String.Empty;
                m_intRtn = 0;
                m_TableStyle = null;
                m_ParentForm = null;
                m_blnAutoAdjustColumnWidth = false;
                // A fresh collection gives the single-column overload of AddTableStyleColumn
                // something to append to.
                m_SearchColumnStyleCollection = new SearchGridColumnStyleCollection();
                m_GridFont = null;
                m_blnShowFormWithEffect = true;
                m_blnUseClassCaptionFile = true;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Stores the exception for LastException and writes it to the log with the calling
        /// method's name. Logging failures are swallowed so this never throws back into the
        /// caller's catch block.
        /// </summary>
        private void ClassErrorHandle(Exception ex,String strProcName)
        {
            try
            {
                try
                {
                    m_objException = ex;
                    Log4NetHelper.WriteExceptionLog(iLog,ex,strProcName);
                }
                catch
                {

                }
            }
            finally
            {
                try
                {

                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Cancels a deletion by rejecting the row's pending change, which restores the row when
        /// the action is Delete.
        /// </summary>
        private void m_dTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Delete)
            {
                e.Row.RejectChanges();
            }
        }
        /// <summary>
        /// Marking every key press handled stops typed characters from reaching the cell text box.
        /// The cell stays read-only while the dialog's KeyDown and mouse handlers still run.
        /// </summary>
        private void CellKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
        #region Public Property Declaration
        /// <summary>
        /// The setter also pushes the value to the dialog, which the constructor has already
        /// created, so it applies immediately.
        /// </summary>
        public bool UseClassCaptionFile 
        { 
            get
            {
                return m_blnUseClassCaptionFile;
            } 
            set
            {
                m_blnUseClassCaptionFile = value;
                if (m_frmSearch != null)
                {
                    m_frmSearch.UseClassCaptionFile = value;
                }
            }
        }
        public bool ShowSearchFormWithEffect
        {
            get
            {
                return m_blnShowFormWithEffect;
            }
            set
            {
                m_blnShowFormWithEffect = value;
            }
        }
        public Font GridFont
        {
            get
            {
                return m_GridFont;
            }
            set
            {
                m_GridFont = value;
            }
        }
        /// <summary>
        /// Owner window for ShowDialog; when null the dialog is shown without an owner.
        /// </summary>
        public Form ParentForm
        {
            set
            {
                m_ParentForm = value;
            }
        }
        /// <summary>
        /// Also used by AddTableStyleColumn for header caption lookup, so set it and LanguageCode
        /// before adding columns.
        /// </summary>
        public String LangCapXMLFile
        {
            set
            {
                m_strLangXMLFile = value;
                if (m_frmSearch != null)
                {
                    m_frmSearch.LangCaptionFile = value;
                }
            }
        }
        public String LanguageCode
        {
            set
            {
                m_strLangCode = value;
                if (m_frmSearch != null)
                {
                    m_frmSearch.LanguageCode = m_strLangCode;
                }
            }
        }
        public Exception LastException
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
        /// Every other member works on whichever dialog is set here at the time that member runs.
        /// </summary>
        public frmSearch SearchFormObject
        {
            get
            {
                return m_frmSearch;
            }
            set
            {
                m_frmSearch = value;
            }
        }
        public Boolean ShowMSG
        {
            set
            {
                m_blnShowMSG = value;
            }
        }
        public Boolean WriteLog
        {
            set
            {
                m_blnWriteLog = value;
            }
        }
        public String ErrorLogFile
        {
            set
            {
                m_strErrorLogFile = value;
            }
        }
        public Boolean WriteSelfClassErrorLog
        {
            set
            {
                m_blnWriteSelfErrorLog = value;
            }
        }
        /// <summary>
        /// Together with SeachFormTopPoint this sets a manual position; leaving both at 0 centers
        /// the dialog.
        /// </summary>
        public Int32 SearchFormLeftPoint
        {
            set
            {
                m_frmLeftPos = value;
            }
        }
        public Int32 SeachFormTopPoint
        {
            set
            {
                m_frmTopPos = value;
            }
        }
        /// <summary>
        /// Passed straight to the dialog and not stored, so the value is dropped if no dialog
        /// exists.
        /// </summary>
        public String SearchDesc
        {
            set
            {
                if (m_frmSearch != null)
                {
                    m_frmSearch.SearchDesc = value;
                }
            }
        }
        public DataTable SearchTable
        {
            set
            {
                // A null table makes the DefaultView access below throw; the catch logs it and
                // sets LastError to -1.
                m_dTable = value;

                try
                {
                    // On reassignment the previous style's handlers and descriptors are removed
                    // and the style is cleared and disposed, so columns must be added again after
                    // every new table.
                    if (m_TableStyle != null)
                    {
                        RemoveDataGridHandler();
                        m_frmSearch.dgSearch.TableStyles.Clear();
                        m_TableStyle.Dispose();
                        m_TableStyle = null;
                    }

                    // Turning off delete, add and edit on the bound view makes the grid
                    // display-only.
                    m_dTable.DefaultView.AllowDelete = false;
                    m_dTable.DefaultView.AllowNew = false;
                    m_dTable.DefaultView.AllowEdit = false;

                    m_TableStyle = new DataGridTableStyle();
                    // MappingName must equal the table's name, or the grid will not apply this
                    // style when ShowSearchForm adds it.
                    m_TableStyle.MappingName = m_dTable.TableName;

                    m_frmSearch.dgSearch.DataSource = m_dTable;
                    m_frmSearch.dgSearch.AllowNavigation = allowSearchGridNavigation;
                    m_frmSearch.dgSearch.CaptionVisible = searchGridCaptionVisible;

                    m_TableStyle.AlternatingBackColor = System.Drawing.Color.Thistle;
                    m_TableStyle.BackColor = System.Drawing.Color.White;


                    // Row header width grows with the number of digits in the row count: 2,500
                    // rows give 50 and 150,000 give 80. An empty table keeps the style's default
                    // width.
                    if (m_dTable.Rows.Count > 0)
                    {
                        if (m_dTable.Rows.Count < 1000)
                            m_TableStyle.RowHeaderWidth = 40;
                        else if (m_dTable.Rows.Count >= 1000 && m_dTable.Rows.Count < 10000)
                            m_TableStyle.RowHeaderWidth = 50;
                        else if (m_dTable.Rows.Count >= 10000 && m_dTable.Rows.Count < 100000)
                            m_TableStyle.RowHeaderWidth = 70;
                        else if (m_dTable.Rows.Count >= 100000 && m_dTable.Rows.Count < 1000000)
                            m_TableStyle.RowHeaderWidth = 80;
                        else if (m_dTable.Rows.Count >= 1000000 && m_dTable.Rows.Count < 10000000)
                            m_TableStyle.RowHeaderWidth = 120;
                        else
                            m_TableStyle.RowHeaderWidth = 180;
                    }


                    // GridFont affects only the header font and must be set before SearchTable to
                    // be used.
                    if (m_GridFont != null)
						m_TableStyle.HeaderFont = m_GridFont;
                }
                catch (Exception objException)
                {
                    ClassErrorHandle(objException, MethodBase.GetCurrentMethod().Name);
                    m_intRtn = -1;
                }
            }
        }
        public Boolean AutoAdjustAllColumnWidth
        {
            set
            {
                m_blnAutoAdjustColumnWidth = value;
            }
        }
        public Boolean AllowSearchGridNavigation
        {
            get
            {
                return allowSearchGridNavigation;
            }
            set
            {
                allowSearchGridNavigation = value;
            }
        }
        public Boolean SearchGridCaptionVisible
        {
			get
			{
				return searchGridCaptionVisible;
			}
            set
            {
                searchGridCaptionVisible = value;
            }
        }

        #endregion
        #region Public Method
        public SearchForm()
        {
            InitialVar();
        }
        /// <summary>
        /// Uses the caller's collection as the column list and builds one key-trap text box column
        /// per entry on the current table style. The header text comes from the language caption
        /// file when both the container name and identity are non-empty, and from HeaderName
        /// otherwise.
        /// </summary>
        public void AddTableStyleColumn(SearchGridColumnStyleCollection SearchGridColCollection)
        {
            try
            {
                DataGridKeyTrapTextBoxColumn textboxCol;
                SearchGridColumnStyle SearchGridCol;
                // The reference is kept and later given to the dialog, so the changes written back
                // below are visible through the caller's collection.
                m_SearchColumnStyleCollection = SearchGridColCollection;

                for (Int32 j = 0; j <= m_SearchColumnStyleCollection.Count - 1; j++)
                {
                    textboxCol = new DataGridKeyTrapTextBoxColumn();
                    SearchGridCol = m_SearchColumnStyleCollection[j];

                    textboxCol.MappingName = SearchGridCol.TableFieldName;

                    if (!CheckNullEmptyString.IsNullEmptyString(SearchGridCol.LanguageCaptionContainerName) &&
                        !CheckNullEmptyString.IsNullEmptyString(SearchGridCol.LanguageCaptionIdentity))
                    {
                        textboxCol.HeaderText = LanguageCaptionTool.GetLangTextMSG(m_strLangXMLFile,
                            m_strLangCode, SearchGridCol.LanguageCaptionContainerName, SearchGridCol.LanguageCaptionIdentity);
                    }
                    else
                    {
                        textboxCol.HeaderText = SearchGridCol.HeaderName;
                    }

                    // Width is applied only in user-defined mode; in other modes the column keeps
                    // the grid's default width.
                    if (SearchGridCol.ColumnAdjustment == SearchGridColumnAdjustment.UserDefinedColumnAdjustment)
                    {
                        if (SearchGridCol.ColumnWidth >= 0)
                        {
                            textboxCol.Width = SearchGridCol.ColumnWidth;
                        }
                        else
                        {
                            textboxCol.Width = 0;

                            // A negative width under UserDefinedColumnAdjustment becomes width 0 with
                            // AutoColumnAdjustment. The changed entry is written back so the collection
                            // passed on to the form in ShowSearchForm holds Auto.
                            SearchGridCol.ColumnAdjustment = SearchGridColumnAdjustment.AutoColumnAdjustment;
                            m_SearchColumnStyleCollection[j] = SearchGridCol;
                        }
                    }

                    // A null ColumnFormat throws a NullReferenceException here; it is caught, ends
                    // the loop, and leaves the columns added so far.
                    if (SearchGridCol.ColumnFormat.Length > 0)
                    {
                        textboxCol.Format = SearchGridCol.ColumnFormat;
                    }

                    textboxCol.Alignment = SearchGridCol.ColumnAlignment;
                    m_TableStyle.GridColumnStyles.Add(textboxCol);

                    // CellKeyPress blocks typing, while the dialog's KeyDown, MouseDown and
                    // DoubleClick handlers let keys and clicks inside a cell drive the selection.
                    textboxCol.KeyTrapTextBox.KeyPress += new KeyPressEventHandler(CellKeyPress);
                    textboxCol.KeyTrapTextBox.KeyDown += new KeyEventHandler(this.m_frmSearch.TextBoxKeyDown);
                    textboxCol.KeyTrapTextBox.MouseDown += new MouseEventHandler(this.m_frmSearch.TextBoxMouseDownHandler);
                    textboxCol.KeyTrapTextBox.DoubleClick += new EventHandler(m_frmSearch.TextBoxDoubleClickHandler);
                }

            }
            catch (Exception objException)
            {
                ClassErrorHandle(objException, MethodBase.GetCurrentMethod().Name);
                m_intRtn = -1;
            }
        }
        /// <summary>
        /// Rebuilds grid columns from the stored descriptors. Unlike the first overload it applies
        /// ColumnWidth in every adjustment mode: for example a width of 120 is used even under
        /// Auto, and -5 becomes 0 and marks the entry Auto.
        /// </summary>
        public void AddTableStyleColumn()
        {
            try
            {
                DataGridKeyTrapTextBoxColumn textboxCol;
                SearchGridColumnStyle SearchGridCol;
                for (Int32 j = 0; j <= m_SearchColumnStyleCollection.Count - 1; j++)
                {
                    textboxCol = new DataGridKeyTrapTextBoxColumn();
                    SearchGridCol = m_SearchColumnStyleCollection[j];

                    textboxCol.MappingName = SearchGridCol.TableFieldName;

                    if (!CheckNullEmptyString.IsNullEmptyString(SearchGridCol.LanguageCaptionContainerName) &&
                        !CheckNullEmptyString.IsNullEmptyString(SearchGridCol.LanguageCaptionIdentity))
                    {
                        textboxCol.HeaderText = LanguageCaptionTool.GetLangTextMSG(m_strLangXMLFile,
                            m_strLangCode, SearchGridCol.LanguageCaptionContainerName, SearchGridCol.LanguageCaptionIdentity);
                    }
                    else
                    {
                        textboxCol.HeaderText = SearchGridCol.HeaderName;
                    }

                    if (SearchGridCol.ColumnWidth >= 0)
                    {
                        textboxCol.Width = SearchGridCol.ColumnWidth;
                    }
                    else
                    {
                        textboxCol.Width = 0;

                        SearchGridCol.ColumnAdjustment = SearchGridColumnAdjustment.AutoColumnAdjustment;
                        m_SearchColumnStyleCollection[j] = SearchGridCol;
                    }


                    if (SearchGridCol.ColumnFormat.Length > 0)
                    {
                        textboxCol.Format = SearchGridCol.ColumnFormat;
                    }

                    textboxCol.Alignment = SearchGridCol.ColumnAlignment;
                    m_TableStyle.GridColumnStyles.Add(textboxCol);

                    textboxCol.KeyTrapTextBox.KeyPress += new KeyPressEventHandler(CellKeyPress);
                    textboxCol.KeyTrapTextBox.KeyDown += new KeyEventHandler(m_frmSearch.TextBoxKeyDown);
                    textboxCol.KeyTrapTextBox.MouseDown += new MouseEventHandler(m_frmSearch.TextBoxMouseDownHandler);
                    textboxCol.KeyTrapTextBox.DoubleClick += new EventHandler(m_frmSearch.TextBoxDoubleClickHandler);
                }
            }
            catch (Exception objException)
            {
                ClassErrorHandle(objException, MethodBase.GetCurrentMethod().Name);
                m_intRtn = -1;
            }
        }
        /// <summary>
        /// Adds a single column from the arguments and appends a matching descriptor, so the
        /// dialog's collection stays aligned with the grid. A negative width leaves the default
        /// width and is stored unchanged with the given adjustment; a null strFormat throws, is
        /// caught, and nothing is added.
        /// </summary>
        public void AddTableStyleColumn(String strFieldName,
            String strHeader,
            SearchGridColumnAdjustment ColAdjustment,
            int intColWidth,
            String strFormat,
            HorizontalAlignment Alignment)
        {
            try
            {
                DataGridKeyTrapTextBoxColumn textboxCol = new DataGridKeyTrapTextBoxColumn();

                textboxCol.MappingName = strFieldName;
                textboxCol.HeaderText = strHeader;

                if (intColWidth >= 0)
                {
                    textboxCol.Width = intColWidth;
                }
				
                if (strFormat.Length > 0)
                {
                    textboxCol.Format = strFormat;
                }

                textboxCol.Alignment = Alignment;
                m_TableStyle.GridColumnStyles.Add(textboxCol);

                // The descriptor is appended only after the grid column has been added, so a
                // failure above leaves the two lists the same length.
                m_SearchColumnStyleCollection.Add(
                    new SearchGridColumnStyle(
                    strFieldName,
                    strHeader,
                    Alignment,
                    ColAdjustment,
                    intColWidth,
                    strFormat,
                    false,
                    false,
                    String.Empty,
                    false,
                    String.Empty,
                    String.Empty));


                textboxCol.KeyTrapTextBox.KeyPress += new KeyPressEventHandler(CellKeyPress);
                textboxCol.KeyTrapTextBox.KeyDown += new KeyEventHandler(m_frmSearch.TextBoxKeyDown);
                textboxCol.KeyTrapTextBox.MouseDown += new MouseEventHandler(m_frmSearch.TextBoxMouseDownHandler);
                textboxCol.KeyTrapTextBox.DoubleClick += new EventHandler(m_frmSearch.TextBoxDoubleClickHandler);
            }
            catch (Exception objException)
            {
                ClassErrorHandle(objException, MethodBase.GetCurrentMethod().Name);
                m_intRtn = -1;
            }
        }
        /// <summary>
        /// Returns the dialog's SelectedRow when it closes with OK, otherwise -1. An exception also
        /// returns -1 and sets LastError.
        /// </summary>
        public Int32 ShowSearchForm()
        {
            Int32 intRtn = -1;

            try
            {
                m_frmSearch.ShowFormWithEffect = m_blnShowFormWithEffect;
                // (0, 0) means no position was given, so a requested position of exactly (0, 0) is
                // shown centered instead.
                if (m_frmLeftPos != 0 || m_frmTopPos != 0)
                {
                    m_frmSearch.StartPosition = FormStartPosition.Manual;
                    m_frmSearch.Left = m_frmLeftPos;
                    m_frmSearch.Top = m_frmTopPos;
                }
                else
                {
                    m_frmSearch.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                }

                // A DataGrid refuses a second table style with the same mapping name, so clearing
                // first lets ShowSearchForm be called repeatedly with the same style.
                m_frmSearch.dgSearch.TableStyles.Clear();
                m_frmSearch.dgSearch.TableStyles.Add(m_TableStyle);
                // The dialog receives the descriptors, including any entries switched to Auto
                // while columns were added.
                m_frmSearch.SearchColumnGridStylesCollection = m_SearchColumnStyleCollection;


                // With an owner the modal dialog stays above the parent form.
                if (m_ParentForm != null)
                {
					if (m_frmSearch.ShowDialog(m_ParentForm) == DialogResult.OK)
					{
						intRtn = m_frmSearch.SelectedRow;
					}
                }
                else
                {
					if (m_frmSearch.ShowDialog() == DialogResult.OK)
					{
						intRtn = m_frmSearch.SelectedRow;
					}
                }
            }
            catch (Exception objException)
            {
                ClassErrorHandle(objException, MethodBase.GetCurrentMethod().Name);
                m_intRtn = -1;
                intRtn = -1;
            }

            return intRtn;
        }
        #endregion
        #region Dispose Method
        /// <summary>
        /// The finalizer disposes without suppressing finalization and swallows any error, since an
        /// exception must not escape finalization.
        /// </summary>
        ~SearchForm()
        {
            {
                try
                {
                    Dispose(false);
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// IDispose 的接口 2002-04-18
        /// </summary>
        public void Dispose()
        {
            // Errors from the real disposal are swallowed so Dispose never throws to the caller.
            try
            {
                Dispose(true);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 根據客戶(使用者)或finalize在viod Dispose()呼叫Dispose(bool disposing)此方法.
        /// 讓其他物件, Form,sqlconnection,messgeq,ETC, 付釋出WIN32共用Handle
        /// finalize: 物件確定一定會被垃圾回收器釋放掉, 但釋放的時間是垃圾回收器決定的,
        ///           除此之由客戶(使用者)去Dispose,
        /// 降低記憶體負擔等待客戶(使用者)去釋放, 就必須要將finalize suppress
        ///           SuppressFinalize
        /// </summary>
        private void Dispose(bool blnDisposing)
        {
            // Cleanup runs the same way for both values of the flag; the flag only controls the
            // finalizer suppression and the collection in the finally block.
            try
            {
                {
                    try
                    {
                        if (m_frmSearch != null)
                        {
                            // The grid is unbound from the table before the dialog is disposed, so
                            // disposal does not go through the table's binding.
                            if (m_frmSearch.dgSearch.DataSource != null)
                                m_frmSearch.dgSearch.DataSource = null;
                         
                            m_frmSearch.Dispose();
                            m_frmSearch = null;
                        }
                        if (m_TableStyle != null)
                        {
                            RemoveDataGridHandler();
                            m_TableStyle.Dispose();
                            m_TableStyle = null;
                        }
                    }
                    catch
                    {

                    }
                }
            }
            finally
            {
                try
                {
                    if (blnDisposing)
                    {
                        // After an explicit Dispose the finalizer is suppressed so cleanup is not
                        // repeated later.
                        GC.SuppressFinalize(this);
                        GC.Collect();
                    }
                }
                catch
                {

                }
            }
        }
        #endregion
    }
    /// <summary>
    /// A TextBox that changes key messages in PreProcessMessage before the base class handles them;
    /// the constants below are the Windows keyboard message identifiers.
    /// </summary>
    [Serializable]
    public class UpDnEnterTextBox : TextBox
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_CHAR = 0x102;
        private const int WM_SYSKEYDOWN = 0x104;

        public UpDnEnterTextBox()
            : base()
        {
        }
        /// <summary>
        /// Enter or Down, on key down or key up, is turned into Tab, so focus moves on as Tab
        /// would. Up gets a fixed replacement value, and all other messages go to the base class
        /// unchanged.
        /// </summary>
        public override bool PreProcessMessage(ref System.Windows.Forms.Message m)
        {
            // Only the low byte of WParam is kept as the key code; Keys.Enter is 13 and passes
            // through the mask unchanged.
            Keys k = (Keys)(((int)m.WParam.ToInt32()) & 0xff);
            try
            {
                // The non-short-circuit | and & work on bool operands here, so the result is the
                // same as || and &&.
                if (((m.Msg == WM_KEYDOWN) | (m.Msg == WM_KEYUP)) & ((k == Keys.Enter) || (k == Keys.Down)))
                {
                    m.WParam = (IntPtr)Keys.Tab; //將 Enter key 換成 Tab
                }
                else if ((m.Msg == WM_KEYDOWN) | (m.Msg == WM_KEYUP))
                {
                    if (k == Keys.Up)
                    {
                        m.WParam = (IntPtr)65545;
                    }
                }
            }
            catch(Exception)
            {
                // A bare throw rethrows with the original stack trace.
                throw;
            }
            return base.PreProcessMessage(ref m);
        }
    }
}
