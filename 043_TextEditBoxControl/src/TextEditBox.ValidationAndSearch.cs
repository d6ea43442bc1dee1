/*
 * Validates the text box's input and runs its search button. Validation first applies the built-in
 * whole-field check, then lets subscribers of TextEditBoxValidating cancel the input with either a
 * message or a language tag. The search button either opens a file, save or folder dialog, or
 * starts a lookup chain that can pass through a criteria dialog before showing a result grid. Most
 * lookup stages pass the shared fields m_DSType, m_DataSource, m_SrhColStyleCollection,
 * m_srhQueryCollection and m_strTableName to a subscriber in a TextEditBoxEventArgs and copy the
 * values back, so a handler can swap the data at each stage. A grid pick or a typed match stores
 * its row index in m_SearchedRow, which GetTableValue and the output steps read. Most failures go
 * to ClassErrorHandle instead of propagating, and the method then returns its default result.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Common;
using DBHelper;
using DBHelper.DataSetHelper;
using LanguageCaptionHelper;
using SearchCriteriaClass;
using SearchFormClass;
using Common.CustomDataTypes;
using static Common.CustomEnums;
using Common.StringHelper;
using Common.NumericHelper;
using Common.DetermineValueHelper;

namespace TextEditBoxControl
{
    /// <summary> 
    /// 文字框(提供搜尋及字產生設定及格式化輸出功能)
    /// </summary>
	public partial class TextEditBox : System.Windows.Forms.UserControl
	{
        #region 驗證檢查
        
        /// <summary>
        /// TextEditor控件驗證
        /// </summary>
        /// <returns>驗證控件輸入狀態</returns>
  		private bool InternalInputValidation()
		{
            #region 驗證情況

			// blnValidate starts true, so only a failed built-in check or a cancelled event turns
			// it false. An exception caught below returns the flag as it stood when the exception
			// was thrown.
			bool blnValidate=true;
			// strError stays empty when a subscriber cancels without giving a message or a tag. In
			// that case no error indicator is set, although validation still fails.
			string strError=string.Empty;
  
			#endregion //驗證情況
            
			#region 控件驗證
			
			// The argument object is created before the try block so that the finally block can
			// always reach it.
			TextEditBoxCancelEventArgs myValidateEventArgs = new TextEditBoxCancelEventArgs();
			
			try
			{
				// Only when the built-in whole-field check passes does the TextEditBoxValidating event run, so
				// a subscriber never sees input that has already failed the built-in check.
				if(!this.WholeValidation(System.Convert.ToString("1")))
				{
					blnValidate=false;
				}
				else
				{
					#region 自訂Validate事件

                    // LangCode is handed to the subscriber so that it can choose or build a
                    // message in the control's current language.
                    myValidateEventArgs.LangCode = this.m_strLangCode;
                    if (this.TextEditBoxValidating != null)
					{
						// Every subscriber receives the same argument object with the control as
						// sender. Whatever Cancel, ErrorMessage and ErrorTag hold after the last
						// subscriber has run decides the outcome.
						this.TextEditBoxValidating(this, myValidateEventArgs);
					}
                    if(myValidateEventArgs.Cancel)
					{
						blnValidate=false;

                        // An explicit ErrorMessage takes precedence over ErrorTag. The tag is
                        // looked up in the control's own language data under the current language
                        // code and control name only when the message is empty. Both last-error
                        // fields are then updated. For example, Cancel with ErrorTag set and no
                        // message makes strError the localized text stored for that tag.
                        if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(myValidateEventArgs.ErrorMessage))
						{																			
							if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(myValidateEventArgs.ErrorTag))
							{
                                strError = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, myValidateEventArgs.ErrorTag);
								m_strLastValidateErrorMSGTag = myValidateEventArgs.ErrorTag;
								m_strLastValidateErrorMSG = strError;
							}
						}
						else
						{
							// Only the message field is updated on this branch.
							// m_strLastValidateErrorMSGTag is left as it was.
							strError = myValidateEventArgs.ErrorMessage;
							m_strLastValidateErrorMSG = strError;
						}

                        // The error mark is skipped when the indicator is switched off or when no
                        // text was produced. Otherwise the previous mark is cleared before the new
                        // message is attached to txtEdit.
                        if (m_blnShowErrorIndicator && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strError))
						{
							this.ClearTextBoxErrorProvider();
                            this.errPTextEditBox.SetError(this.txtEdit, strError);
						}
					}

					#endregion //自訂Validate事件
					
				}
			}
			catch(Exception myException)
			{
                // The method name is taken through reflection, so the report names this method
                // without a hard-coded string. The exception does not propagate.
                ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try
				{
					if(myValidateEventArgs!=null)
						myValidateEventArgs=null;
				}
				catch
				{
				}
			}
			return blnValidate;

			#endregion //控件驗證
		}

        #endregion //驗證檢查

        #region UserControl Event
        
        /// <summary>
        /// Runs when the control loads. The description label is emptied, and the button and label
        /// are hidden according to the configured mode before layout is computed, because
        /// CalculateControlHeightWidth reads their Visible properties.
        /// </summary>
        private void TextEditBox_Load(object sender, EventArgs e)
        {
            this.lblDesc.Text = string.Empty;

            // NotSearchable both disables and hides the button, so none of the search paths can be
            // started from the control itself.
            if (this.m_SearchField == enumSearchableField.NotSearchable)
            {
                this.btnSearch.Enabled = false;
                this.btnSearch.Visible = false;
            }

            // When the label is switched off, it is disabled and hidden, and the layout below then
            // skips the label branch.
            if (!this.m_blnShowDescLabel)
            {
                this.lblDesc.Enabled = false;
                this.lblDesc.Visible = false;
            }
            this.CalculateControlHeightWidth();
        }

        /// <summary>
        /// Places the children in one row. txtEdit starts at the left edge and takes the full
        /// height, the search button follows it, and the description label, when visible, takes the
        /// remainder. intMinusFactor is the width held back at the right for the button and the
        /// error icon.
        /// </summary>
        private void CalculateControlHeightWidth()
        {
            int intOriginalControlWidth = this.Width;
            int intMinusFactor = 0;
            
            // Any layout exception is swallowed, and the children keep whatever geometry they had
            // reached.
            try
            {
                this.txtEdit.Left = 0;
                this.txtEdit.Height = this.Height;
                this.txtEdit.Top = 0;
                
                // The button either follows the text box height or stays at a fixed 24 pixels. Its
                // width is always 24.
                if(this.m_blnBtnHeightFollowTxtBoxHeight)
                    this.btnSearch.Height = this.txtEdit.Height;
                else
                    this.btnSearch.Height = 24;
                this.btnSearch.Top = this.txtEdit.Top;
                this.btnSearch.Width = 24;
                this.lblDesc.Height = this.txtEdit.Height;
                this.lblDesc.Top = this.txtEdit.Top;

                // A space is reserved only when the error indicator is on. It is the button width
                // plus 24 when the button is visible, 34 when only the label is visible, and
                // otherwise 24. With the indicator off, the reserve is 0.
                if(this.m_blnShowErrorIndicator)
                {
                    if (this.btnSearch.Visible)
                        intMinusFactor = this.btnSearch.Width + 24;
                    else if (this.lblDesc.Visible)
                        intMinusFactor = 34;
                    else
                        intMinusFactor = 24;
                }

                // Example: a 200-pixel-wide control with the indicator on and the button visible
                // reserves 24 + 24 = 48. The text box becomes 152 wide, and the button starts at x
                // = 152.
                this.txtEdit.Width = this.Width - intMinusFactor;
                if (this.btnSearch.Visible)
                    this.btnSearch.Left = this.txtEdit.Left + this.txtEdit.Width;

                if (this.lblDesc.Visible)
                {
                    // When the label is visible, the text box width is scaled by
                    // m_dblEditLabelRatio. Example: Width 300, reserve 48, ratio 0.5 gives a text
                    // box of (300-48)*0.5 = 126, the button at 126, and the label at 126+48 = 174
                    // with width 300-126-48 = 126. InitialVar sets the ratio to 0.0, so it must be
                    // configured before a visible label gets a usable text box.
                    this.txtEdit.Width = (int)((this.Width - intMinusFactor) * this.m_dblEditLabelRatio);
                    this.btnSearch.Left = this.txtEdit.Left + this.txtEdit.Width;
                    this.lblDesc.Left = this.txtEdit.Left + this.txtEdit.Width + intMinusFactor;
                    this.lblDesc.Width = this.Width - this.txtEdit.Width - intMinusFactor;
                }
                // A repaint is requested so that the new geometry is drawn.
                this.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the control's font to all three children so that they stay in step. On failure,
        /// the exception is kept in m_objException and rethrown to the caller.
        /// </summary>
        private void TextEditBox_FontChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtEdit.Font = this.Font;
                this.lblDesc.Font = this.Font;
                this.btnSearch.Font = this.Font;
            }
            catch (Exception myException)
            {
                this.m_objException = myException;
                throw;
            }
        }

        #endregion

        #region Control Event

        #region TextEditBox Combination
        
        /// <summary>
        /// Handles the search button. Unless m_UseOwnSearchAction is set, it runs the built-in
        /// dialog or lookup and then raises TextEditBoxButtonClicked with the button as sender.
        /// With the flag set, only OnSearchButtonClick is called, with the control as sender.
        /// Exceptions are rethrown unchanged.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // While the built-in search runs, m_blnValidTextContent is forced to false and
                // then restored after the search and the TextEditBoxButtonClicked event, so text written
                // by the search is not content-validated mid-action. If an exception escapes, the
                // flag is not restored.
                if (!this.m_UseOwnSearchAction)
                {
                    // The flag's current value is saved here so that it can be put back once the
                    // search and the click event have finished.
                    bool blnValidTextContent = this.m_blnValidTextContent;
                    this.m_blnValidTextContent = false;

                    this.PerformSearchDataAction();

                    if (this.TextEditBoxButtonClicked != null)
                        this.TextEditBoxButtonClicked(sender, e);
                    this.m_blnValidTextContent = blnValidTextContent;
                }
                else
                    this.OnSearchButtonClick(this, e);
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Runs the lookup path that skips the criteria dialog. It gives OnSearchActiviated a
        /// chance to supply or replace data, then opens the result grid from the shared fields.
        /// </summary>
        private void PerformSearchSection()
        {
            TextEditBoxEventArgs oSearchBtnSearchRecordEvent = null;

            try
            {
                // The event arguments start from the current lookup state. A handler that changes
                // nothing therefore leaves the fields as they were.
                oSearchBtnSearchRecordEvent = new TextEditBoxEventArgs();
                oSearchBtnSearchRecordEvent.SearchColumnQueries = this.m_srhQueryCollection;
                oSearchBtnSearchRecordEvent.SearchGridColumnStyles = this.m_SrhColStyleCollection;
                oSearchBtnSearchRecordEvent.DataSourceType = this.m_DSType;
                oSearchBtnSearchRecordEvent.DataSource = this.m_DataSource;
                oSearchBtnSearchRecordEvent.QueryTableName = this.m_strTableName;

                // The AppStarting cursor and forced repaints give visible feedback while a handler
                // may be loading data. If Parent is null, this line throws, the catch reports it,
                // and no grid is shown.
                this.Cursor = Cursors.AppStarting;
                this.Invalidate();
                this.Parent.Invalidate();
                this.Update();

                // An OnSearchActiviated handler may replace the data source, its type, the
                // grid column styles, the criteria and the table name. Everything it set is copied
                // back before the grid is built from it.
                if (this.OnSearchActiviated != null)
                    this.OnSearchActiviated(this, oSearchBtnSearchRecordEvent);

                this.m_DSType = oSearchBtnSearchRecordEvent.DataSourceType;
                this.m_DataSource = oSearchBtnSearchRecordEvent.DataSource;
                this.m_SrhColStyleCollection = oSearchBtnSearchRecordEvent.SearchGridColumnStyles;
                this.m_srhQueryCollection = oSearchBtnSearchRecordEvent.SearchColumnQueries;
                this.m_strTableName = oSearchBtnSearchRecordEvent.QueryTableName;

                // The cursor is reset before the grid is built, so the result form opens with the
                // normal cursor.
                this.Cursor = Cursors.Default;
                this.EstablishSearchGridForm();
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Whether or not the lookup failed, the arguments are disposed and the cursor is
                // reset. Errors during this cleanup are ignored.
                try
                {
                    if (oSearchBtnSearchRecordEvent != null)
                    {
                        oSearchBtnSearchRecordEvent.Dispose();
                        oSearchBtnSearchRecordEvent = null;
                    }
                    this.Cursor = Cursors.Default;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Lets an OnBeforeSearchCriteriaInvoke handler prepare the lookup state before
        /// PerformSearchDataAction decides between the criteria dialog and the direct grid. The
        /// state is copied back only when a subscriber exists.
        /// </summary>
        private void PerformBeforeSearchCriteriaAction()
        {
            TextEditBoxEventArgs oSearchCriteriaActionEvent = null;

            try
            {
                oSearchCriteriaActionEvent = new TextEditBoxEventArgs();
                oSearchCriteriaActionEvent.SearchColumnQueries = this.m_srhQueryCollection;
                oSearchCriteriaActionEvent.SearchGridColumnStyles = this.m_SrhColStyleCollection;
                oSearchCriteriaActionEvent.DataSourceType = this.m_DSType;
                oSearchCriteriaActionEvent.DataSource = this.m_DataSource;
                oSearchCriteriaActionEvent.QueryTableName = this.m_strTableName;

                // With no subscriber, the shared fields are left exactly as they were.
                if (this.OnBeforeSearchCriteriaInvoke != null)
                {
                    this.OnBeforeSearchCriteriaInvoke(this, oSearchCriteriaActionEvent);
                    if (oSearchCriteriaActionEvent != null)
                    {
                        this.m_DSType = oSearchCriteriaActionEvent.DataSourceType;
                        this.m_DataSource = oSearchCriteriaActionEvent.DataSource;
                        this.m_SrhColStyleCollection = oSearchCriteriaActionEvent.SearchGridColumnStyles;
                        this.m_srhQueryCollection = oSearchCriteriaActionEvent.SearchColumnQueries;
                        this.m_strTableName = oSearchCriteriaActionEvent.QueryTableName;
                    }
                }
            }
            catch(Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs the lookup path that may show the criteria dialog. A non-empty criteria collection
        /// opens the dialog. An empty or null collection skips it and goes straight to
        /// OnSearchCriteriaActiviated and the grid.
        /// </summary>
        private void PerformSearchCriteriaSection()
        {
            // The dialog object is created before the try block so that the finally block can
            // always dispose it.
            SearchCriteria oSearchCriteriaForm = new SearchCriteria();
            // The flag starts false. If the dialog runs and does not set it to true, no event is
            // raised and no grid is shown.
            bool blnOmitSearchCritiria = false;
            TextEditBoxEventArgs oSearchEvent=null;

            try
            {
                // The criteria dialog is only shown when criteria exist. It may return with the
                // collection edited through the ref argument, and its ref flag decides whether the
                // lookup goes on.
                if (this.m_srhQueryCollection != null && this.m_srhQueryCollection.Count > 0)
                {
                    // The dialog receives the control's logging, font, language and error-message
                    // settings, plus the two brushes that colour unavailable criteria cells.
                    oSearchCriteriaForm.ErrorLogFile = this.m_strErrorLogFile;
                    oSearchCriteriaForm.GridFont = this.Font;
                    oSearchCriteriaForm.LangCapXMLFile = this.m_strLangCapFile;
                    oSearchCriteriaForm.LanguageCode = this.m_strLangCode;
                    oSearchCriteriaForm.ParentForm = this.ParentForm;
                    oSearchCriteriaForm.SearchQueryCriteriaCollection = this.m_srhQueryCollection;
                    oSearchCriteriaForm.ShowMSG = this.m_blnShowErrMSG;
                    oSearchCriteriaForm.FieldColumnUnableBrush = this.m_brhCriteriaFieldColumnUnable;
                    oSearchCriteriaForm.InputColumnUnableBrush = this.m_brhCriteriaInputColumnUnable;
                    // Both arguments are passed by ref. The dialog can set the go-on flag and can
                    // also replace m_srhQueryCollection itself, so the code below sees the edited
                    // criteria.
                    oSearchCriteriaForm.ShowSearchForm(ref blnOmitSearchCritiria, ref this.m_srhQueryCollection);
                }
                else
                    blnOmitSearchCritiria = true;

                // blnOmitSearchCritiria is true both when there were no criteria and when the
                // dialog reported it. Only then is OnSearchCriteriaActiviated raised and the result
                // grid shown.
                if (blnOmitSearchCritiria)
                {
                    oSearchEvent = new TextEditBoxEventArgs();
                    oSearchEvent.SearchColumnQueries = this.m_srhQueryCollection;
                    oSearchEvent.SearchGridColumnStyles = this.m_SrhColStyleCollection;
                    oSearchEvent.DataSourceType = this.m_DSType;
                    oSearchEvent.DataSource = this.m_DataSource;
                    oSearchEvent.QueryTableName = this.m_strTableName;

                    // The same busy-cursor feedback as the direct path, except that ParentForm is
                    // used with a null check.
                    this.Cursor = Cursors.AppStarting;
                    this.Invalidate();
                    if (this.ParentForm != null)
                        this.ParentForm.Invalidate();
                    this.Update();

                    if (this.OnSearchCriteriaActiviated != null)
                        this.OnSearchCriteriaActiviated(this, oSearchEvent);

                    // The copy-back always runs, because the arguments were created just above.
                    // The handler's changes therefore always reach the shared fields before the
                    // grid is built.
                    if (oSearchEvent != null)
                    {
                        this.m_DSType = oSearchEvent.DataSourceType;
                        this.m_DataSource = oSearchEvent.DataSource;
                        this.m_SrhColStyleCollection = oSearchEvent.SearchGridColumnStyles;
                        this.m_srhQueryCollection = oSearchEvent.SearchColumnQueries;
                        this.m_strTableName = oSearchEvent.QueryTableName;

                        // The cursor is reset before the grid form opens.
                        this.Cursor = Cursors.Default;
                        if (this.ParentForm != null)
                            this.ParentForm.Invalidate();
                        this.EstablishSearchGridForm();
                    }
                }
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                try
                {
                    // The dialog and the arguments are disposed in every case, and the cursor is
                    // reset. Cleanup errors are ignored.
                    if (oSearchCriteriaForm != null)
                        oSearchCriteriaForm.Dispose();
                    oSearchCriteriaForm = null;
                    if (oSearchEvent != null)
                    {
                        oSearchEvent.Dispose();
                        oSearchEvent = null;
                    }
                    this.Cursor = Cursors.Default;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes the collected dialog file names into txtEdit, separated by ";". Example: a list
        /// holding a.txt and b.txt gives "a.txt;b.txt". An empty list empties the text.
        /// </summary>
        private void ShowOutToTextBox() 
        {
            StringBuilder strFiles = new StringBuilder(255);
            try
            {
                if (this.m_strDialogFileNames.Count > 0)
                {
                    for (int i = 0; i <= this.m_strDialogFileNames.Count - 1; i++)
                    {
                        // The separator goes before every name except the first, so the text has
                        // no leading or trailing ";".
                        if (i > 0)
                            strFiles.Append(";");
                        strFiles.Append(this.m_strDialogFileNames[i]);
                    }
                    this.txtEdit.Text = strFiles.ToString();
                }
                else
                    this.txtEdit.Text = string.Empty;
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs the save-file dialog. On OK, the name list is reduced to the single chosen file,
        /// shown in the text box, and OnDialogBoxActivated is raised with empty EventArgs. Cancel
        /// leaves the list and the text unchanged.
        /// </summary>
        private void PerformSaveDialogSection()
        {
            try
            {
                if (this.SaveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The list is cleared first, so a save always ends with exactly one name.
                    this.m_strDialogFileNames.Clear();
                    if(!this.m_strDialogFileNames.Contains(this.SaveFileDialog.FileName))
                        this.m_strDialogFileNames.Add(this.SaveFileDialog.FileName);
                    this.ShowOutToTextBox();

                    if (this.OnDialogBoxActivated != null)
                    {
                        System.EventArgs oAfterActionColumnChangeEvent = new EventArgs();
                        this.OnDialogBoxActivated(this, oAfterActionColumnChangeEvent);
                    }
                }
            }
            catch(Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Runs the open-file dialog and writes the result to the name list and the text box.
        /// </summary>
        private void PerformFileDialogSection()
        {
            try
            {
                // Only an OK result writes the chosen names and raises OnDialogBoxActivated.
                // Cancel leaves the text untouched.
                if (this.OpenFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                // With multiselect, the chosen names are appended to whatever BuildUpFileList
                // returns, skipping any name already present. Example: a rebuilt list holding x,
                // plus picks x and y, gives x and y, shown as "x;y".
                if (this.OpenFileDialog.Multiselect)
                {
                    this.m_strDialogFileNames = this.BuildUpFileList();
                    if (this.OpenFileDialog.FileNames.Length > 0)
                    {
                        for (int i = 0; i <= this.OpenFileDialog.FileNames.Length - 1; i++)
                        {
                            if(!this.m_strDialogFileNames.Contains(this.OpenFileDialog.FileNames[i]))
                                this.m_strDialogFileNames.Add(this.OpenFileDialog.FileNames[i]);
                        }
                    }
                }
                else
                {
                    // Without multiselect, the list is replaced by the single chosen name.
                    this.m_strDialogFileNames.Clear();
                    if(!this.m_strDialogFileNames.Contains(this.OpenFileDialog.FileName))
                        this.m_strDialogFileNames.Add(this.OpenFileDialog.FileName);
                }

                // The text is rewritten from the list, and the dialog event follows, so a handler
                // sees the new text.
                this.ShowOutToTextBox();

                if (this.OnDialogBoxActivated != null)
                {
                    System.EventArgs oAfterActionColumnChangeEvent = new EventArgs();
                    this.OnDialogBoxActivated(this, oAfterActionColumnChangeEvent);
                }
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs the folder browser. Its description and the new-folder button are applied from the
        /// control's fields each time, so later changes to those fields take effect on the next
        /// click.
        /// </summary>
        private void PerformFolderDialogSection()
        {
            try
            {
                this.FolderBrowserDialog.Description = this.m_FolderBrowerDesc;
                this.FolderBrowserDialog.ShowNewFolderButton = this.m_ShowNewFolderButton;

                if(this.FolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result writes the selected path and raises
                    // OnDialogBoxActivated. Cancel leaves the text untouched.
                    this.txtEdit.Text = this.FolderBrowserDialog.SelectedPath;

                    if (this.OnDialogBoxActivated != null)
                    {
                        System.EventArgs oAfterActionColumnChangeEvent = new EventArgs();
                        this.OnDialogBoxActivated(this, oAfterActionColumnChangeEvent);
                    }
                }
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Chooses the search action from m_SearchField. The three dialog modes handle file and
        /// folder choice. Every other mode, including NotSearchable when reached this way, goes
        /// through the data lookup.
        /// </summary>
        private void PerformSearchDataAction()
        {
            if (this.m_SearchField == enumSearchableField.OpenFileDialog)
                this.PerformFileDialogSection();
            else if (this.m_SearchField == enumSearchableField.SaveFileDialog)
                this.PerformSaveDialogSection();
            else if (this.m_SearchField == enumSearchableField.OpenFolderDialog)
                this.PerformFolderDialogSection();
            else
            {
                // OnBeforeSearchCriteriaInvoke runs first so that a handler can supply criteria. Either
                // the criteria-selection flag or a non-empty collection then routes to the
                // criteria dialog instead of going straight to the grid.
                this.PerformBeforeSearchCriteriaAction();
                // InitialVar sets m_SearchCriteriaSelection to true. By default the criteria
                // section is therefore used, and with no criteria it skips its dialog and opens
                // the grid directly.
                if (this.m_SearchCriteriaSelection
                    || (this.m_srhQueryCollection != null && this.m_srhQueryCollection.Count > 0))
                    this.PerformSearchCriteriaSection();
                else this.PerformSearchSection();
            }
        }
        /// <summary>
        /// blnFound starts as true, so the method reports found when there is no data source, when
        /// the type is NotDefined, when no table resolves, or when an exception occurs. Only an actual
        /// search can return false.
        /// </summary>
        private bool InstantSearchRecord(string strFind) 
        {
            // dt stays null for a type outside the three cases, and the search is then skipped.
            DataTable dt = null;
            bool blnFound = true;


            try
            {
                // The table is resolved the same way EstablishSearchGridForm resolves it. DataSet
                // and DataView sources go through helpers with m_strTableName.
                if (this.m_DSType != DataSourceType.NotDefined && this.m_DataSource != null)
                {
                    switch (this.m_DSType)
                    {
                        case DataSourceType.DataSet:
                            dt = this.SearchTableFromDataSet(this.m_strTableName);
                            break;
                        case DataSourceType.DataTable:
                            // For DataTable, m_DataSource must really be a DataTable, or this cast
                            // throws and the method reports found.
                            dt = (DataTable)this.m_DataSource;
                            break;
                        case DataSourceType.DataView:
                            dt = this.SearchTableFromDataView(this.m_strTableName);
                            break;
                    }
                    // The search runs only against a resolved table. A null table keeps the
                    // default result.
                    if (dt != null)
                            blnFound = this.EstablishSearchAction(strFind, dt);
                }
            }
            catch(Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return blnFound;
        }

        #endregion //TextEditBox Combination
        
        #endregion //Control Event

        #region Control Funcions

        #region 初始化 語言檔 及欄位檢查

        /// <summary> 變數初始化</summary>
        private void InitialVar()
        {
            // Sets every field to its default state. Because it reads txtEdit and btnSearch, it
            // must run after the child controls have been created.
            try
            {
                this.m_nullContextMenu = new ContextMenu();
                this.m_DSSelfLang = null;
		        this.m_txtStyle = enumTextStyle.AlphaNumeric;
                this.m_SearchField = enumSearchableField.NotSearchable;
                // The ratio starts at 0.0, which only matters once the description label is shown.
                this.m_dblEditLabelRatio = 0.0;
                this.m_DataSource = null;
                this.m_DSType = DataSourceType.NotDefined;
                this.m_Font = this.Font;
                this.m_SrhColStyleCollection = new SearchGridColumnStyleCollection();
                this.m_blnShowErrMSG = true;
                this.m_strErrorLogFile = string.Empty;
                this.m_blnWriteLog = false;
                this.m_strTableName = string.Empty;
                this.m_strLangCapFile = string.Empty;
                this.m_objException = null;
                this.m_strSearchCaption = string.Empty;
                
                // -1 means no row has been matched or picked yet. Readers of m_SearchedRow then
                // index an invalid row.
                this.m_SearchedRow = -1;
                this.m_blnShowSearchButton = false;

                // The language code starts as "en-us". It is also the code used for the button
                // caption and tooltip further down.
                this.m_strLangCode = "en-us";

                this.m_strTxtEditToolTip = string.Empty;
                this.m_strButtonToolTip = string.Empty;
                this.m_strLabelToolTip = string.Empty;
                this.m_strTextFieldDelimiter = " ";
                this.m_strLabelDescDelimiter = " ";
                this.m_srhQueryCollection = new SearchColumnQueryCollection();
                this.m_IsNullable = true;
                this.m_SearchCriteriaSelection = true;
                this.m_blnShowSearchFormWithEffect = false;
                this.m_blnBtnHeightFollowTxtBoxHeight = true;
                this.m_clsNumRound = null;
                this.m_blnUseDefineRoundClass = false;
                this.m_enumPad = enumPadding.NoPad;
                this.m_strPadChar = string.Empty;
                this.m_strOutputFormatPattern = string.Empty;
                this.m_enumFormatCulture = enumCultureInfo.English_United_States;
                this.m_blnSelectTextWhenFocus = true;
                this.m_blnShowErrorIndicator = true;
                this.m_strErrorInputMSG = string.Empty;
                // The thread culture at initialization is kept, and a second culture is built from
                // the integer value of the culture enum as a culture identifier, with user
                // overrides turned off.
                this.m_cultOriginal = System.Threading.Thread.CurrentThread.CurrentCulture;
                this.m_cultChanged = new System.Globalization.CultureInfo((int)this.m_enumFormatCulture, false);
                this.m_strDialogFileNames = new StringList();
                this.m_blnValidateSearchRecordExist = false;
                this.m_blnPerformPatternInValidating = true;
                this.m_strLastValidateErrorMSGTag = string.Empty;
                this.m_strLastValidateErrorMSG = string.Empty;
                this.m_brhCriteriaFieldColumnUnable = Brushes.LightPink;
                this.m_brhCriteriaInputColumnUnable = Brushes.LightSlateGray;
                this.m_blnShowErrorWhenFileNotExist = true;
                this.m_blnValidTextContent = true;
                // The text box background at initialization is saved, so txtEdit must already
                // exist at this point.
                this.m_txtEditBG = txtEdit.BackColor;
                this.m_blnChangeColorWhenStopValidation = true;
                this.m_FolderBrowerDesc = string.Empty;
                
                // The language data loads after all defaults are set. The button caption and
                // tooltip are localized only when the data is available; otherwise the designer
                // text stays.
                this.LoadSelfLangXML();

                
                if(this.m_DSSelfLang != null)
                {
                    this.btnSearch.Text = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(this.m_DSSelfLang, this.m_strLangCode, m_cstrControlName, this.btnSearch.Name);
                    this.ttpTextEditBox.SetToolTip(this.btnSearch, LanguageCaptionHelper.LanguageCaptionTool.GetLangToolTip(this.m_DSSelfLang, this.m_strLangCode, m_cstrControlName, this.btnSearch.Name));
                }
            }
            catch(Exception)
            {
                // Unlike most methods here, initialization failures are rethrown to the caller.
                throw;
            }
        }
        
        /// <summary> 載入本控件語言檔</summary>
        void LoadSelfLangXML()
        {
            // The control's language data is read from a resource embedded in the executing
            // assembly under the name m_cstrSelfLangCaptionFile. Any failure is swallowed, so
            // m_DSSelfLang can stay null. Every user of m_DSSelfLang in this file either checks
            // for null or only reaches it during validation.
            try
            {
                System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(m_cstrSelfLangCaptionFile);
                this.m_DSSelfLang = DataSetFromToXML.GetDataSetFromXML(stream);
                if (stream != null)
                    stream.Close();
                stream = null;
            }
            catch
            {
            }
        }

        #endregion //初始化 語言檔 及欄位檢查

        #region Actions

        #region Search Record

        /// <summary>
        /// Finds the first row whose value in a search-output column equals the trimmed input,
        /// ignoring case. On a match it stores the row in m_SearchedRow and fills the output, and
        /// it returns whether a match was found.
        /// </summary>
        private bool EstablishSearchAction(string strFind, DataTable dt)
        {
            int rowcount = -1;
            string strFieldName = string.Empty;
            int intFieldNumber = -1;
            bool blnFound = false;

            try
	        {
                this.Cursor = Cursors.AppStarting;
                // Surrounding spaces are ignored. Example: " ab1 " is compared as "ab1".
                strFind = strFind.Trim(); //Search String

                // Column styles are checked in collection order, and only those marked
                // IsSearchOutputColumn take part. The first column that yields a match ends both
                // loops.
                for (int i = 0; i <= this.m_SrhColStyleCollection.Count - 1; i++)
                {
                    if (this.m_SrhColStyleCollection[i].IsSearchOutputColumn)
                    {
                        strFieldName = this.m_SrhColStyleCollection[i].TableFieldName;

                        // A numeric TableFieldName is treated as a column position. Otherwise the
                        // name is used as a column name.
                        if (Common.NumericHelper.CheckNumeric.IsNumeric(strFieldName))
                            intFieldNumber = int.Parse(strFieldName);

                        if (dt.Rows.Count > 0)
                        {
                            blnFound = false;
                            for (rowcount = 0; rowcount <= dt.Rows.Count - 1; rowcount++)
                            {
                                // Position lookup is used only while the number falls inside the
                                // table's columns. Otherwise the cell is read by the name string.
                                // Each cell passes through NullVal.IfNullStringVal with an empty
                                // default before the case-insensitive comparison.
                                if (intFieldNumber >= 0 & intFieldNumber < dt.Columns.Count)
                                {
                                    if(string.Compare(Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[rowcount][intFieldNumber], string.Empty), strFind, true)==0)
                                    {
                                        // Example: input "ab1", with the first output column
                                        // holding "AB1" in row 2, stores 2 and stops scanning.
                                        this.m_SearchedRow = rowcount;
                                        blnFound = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (string.Compare(Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[rowcount][strFieldName], string.Empty), strFind, true) == 0)
                                    {
                                        this.m_SearchedRow = rowcount;
                                        blnFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (blnFound)
                        break;
                }
                // After a match, the output uses the pattern path when either output layout string
                // is set. Otherwise it uses the plain value path, the same rule that
                // EstablishSearchForm applies after a grid pick.
                if (blnFound)
                        if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strTextEditOutputLayout)
                            || !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strLabelDescOutputLayout))
                            this.GetSearchedResultValueInPattern(dt);
                        else
                            this.GetSearchedResultValue(dt);

                this.Cursor = Cursors.Default;
            }
	        catch(Exception myException)
	        {
                // Errors raised while reporting are ignored, so the method still returns its
                // current result.
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                }
	        }
	        finally
	        {
                // The cursor is reset even when the search throws.
                this.Cursor = Cursors.Default;
	        }
            return blnFound;
        }

        #endregion //Search Record

        #region EstablishSearchForm

        /// <summary>
        /// Resolves the lookup table from the shared fields and either opens the result grid or
        /// reports that no record exists. Nothing happens at all when the source type is NotDefined
        /// or the source is null.
        /// </summary>
        private void EstablishSearchGridForm()
        {
            DataTable dt = null;
            
            try
            {
                if (this.m_DSType != DataSourceType.NotDefined && this.m_DataSource != null)
                {
                    switch (this.m_DSType)
                    {
                        case DataSourceType.DataSet:
                            dt = this.SearchTableFromDataSet(this.m_strTableName);
                            break;
                        case DataSourceType.DataTable:
                            dt = (DataTable)this.m_DataSource;
                            break;
                        case DataSourceType.DataView:
                            dt = this.SearchTableFromDataView(this.m_strTableName);
                            break;
                    }
                    // An empty or unresolved table goes down the not-found path. There, a handler
                    // of OnTextEditBoxValidatingError may rewrite ErrorMessage before it is
                    // stored and shown.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        this.EstablishSearchForm(dt);
                    }
                    else
                    {
                        #region Search Record not found

                        // The tag field is set before the event is raised, so it holds
                        // NoSearchRecordTAG whatever a handler does with the arguments' ErrorTag.
                        TextEditBoxErrorEventArgs oSearchBtnErrorEvent = new TextEditBoxErrorEventArgs();
                        oSearchBtnErrorEvent.ErrorTag = NoSearchRecordTAG;
                        this.m_strLastValidateErrorMSGTag = NoSearchRecordTAG;
                        // The message is localized only when the control's language data loaded.
                        // Otherwise ErrorMessage keeps the value the argument object starts with.
                        if(this.m_DSSelfLang != null)
                            oSearchBtnErrorEvent.ErrorMessage = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(this.m_DSSelfLang, this.m_strLangCode, m_cstrControlName, NoSearchRecordTAG);
                        oSearchBtnErrorEvent.LangCode = this.m_strLangCode;

                        if (this.OnTextEditBoxValidatingError != null)
                            this.OnTextEditBoxValidatingError(this, oSearchBtnErrorEvent);
                        
                        // Whatever message the handler left becomes the last error and, when the
                        // indicator is on, replaces any earlier mark on txtEdit.
                        this.m_strLastValidateErrorMSG = oSearchBtnErrorEvent.ErrorMessage;
                        if (this.m_blnShowErrorIndicator)
                        {
                            this.ClearTextBoxErrorProvider();
                            this.errPTextEditBox.SetError(this.txtEdit, oSearchBtnErrorEvent.ErrorMessage);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception myException)
            {
                this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// Configures the result grid form from the control's settings and the column styles, then
        /// shows it. A non-negative returned row is turned into output text.
        /// </summary>
        private void EstablishSearchForm(DataTable dt)
        {
            SearchForm oSearchForm = new SearchForm();
            int intSearchRowIndex = -1;

            try
            {
                this.Cursor = Cursors.AppStarting;

                oSearchForm.ParentForm = this.ParentForm;
                oSearchForm.LangCapXMLFile = this.m_strLangCapFile;
                oSearchForm.LanguageCode = this.m_strLangCode;
                oSearchForm.ShowMSG = this.m_blnShowErrMSG;
                oSearchForm.WriteLog = this.m_blnWriteLog;
                oSearchForm.ErrorLogFile = this.m_strErrorLogFile;
                oSearchForm.SearchDesc = this.m_strSearchCaption;
                oSearchForm.GridFont = this.Font;
                oSearchForm.ShowSearchFormWithEffect = this.m_blnShowSearchFormWithEffect;
                oSearchForm.SearchTable = dt;
                oSearchForm.AddTableStyleColumn(this.m_SrhColStyleCollection);
                
                // The cursor is reset before ShowSearchForm, so the user sees the normal cursor
                // while choosing.
                this.Cursor = Cursors.Default;
                
                intSearchRowIndex = oSearchForm.ShowSearchForm();

                // The returned index is stored even when it is negative, so a grid closed without
                // a pick replaces any earlier match.
                this.m_SearchedRow = intSearchRowIndex;
                // Output is written only for a real row. The same layout rule as in
                // EstablishSearchAction chooses between pattern output and plain output.
                if (intSearchRowIndex >= 0)
                {
                    this.Cursor = Cursors.AppStarting;
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strTextEditOutputLayout)
                        || !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strLabelDescOutputLayout))
                        this.GetSearchedResultValueInPattern(dt);
                    else
                        this.GetSearchedResultValue(dt);
                    this.Cursor = Cursors.Default;
                }
                if (this.ParentForm != null)
                    this.ParentForm.Invalidate();
            }
            catch (Exception myException)
            {
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    // Focus goes back to txtEdit and the form is disposed whether the pick
                    // succeeded or failed. Errors here are ignored.
                    this.txtEdit.Focus();
                    this.Cursor = Cursors.Default;
                    if (oSearchForm != null)
                    {
                        oSearchForm.Dispose();
                        oSearchForm = null;
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Splits a layout token at its first ":" into a column variable and a format pattern,
        /// returned through the ref arguments. Examples: "Price:#,##0.00" gives "Price" and
        /// "#,##0.00". "Price" gives "Price" with an empty pattern. "Time:HH:mm" keeps the later
        /// colon and gives "Time" and "HH:mm".
        /// </summary>
        private void GetVariableAndPattern(string strVar, ref string strVariable, ref string strPattern)
        {
            int inex = -1;
            string strTemp = string.Empty;
            string strTmpVariable = string.Empty;
            int strlength = ":".Length;

            try
            {
                inex = strVar.IndexOf(":");
                // Both outputs are cleared first, so a token starting with ":" (colon at index 0)
                // returns two empty strings.
                strVariable = string.Empty;
                strPattern = string.Empty;

                if (inex >= 0)
                {
                    if (inex > 0)
                    {
                        strVariable = strVar.Substring(0, inex);
                        strPattern = strVar.Substring(inex + 1);
                    }
                }
                else
                    strVariable = strVar;
            }
            catch (Exception myException)
            {
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    // On failure, both outputs are reset to empty, so the caller never gets
                    // half-split values.
                    strVariable = string.Empty;
                    strPattern = string.Empty;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Formats one cell, addressed by column name, according to the runtime type of its value.
        /// Strings and chars go through StringPattern.FillStringPattern. Booleans use plain
        /// ToString. DateTime and the listed integer and floating types use ToString(pattern) under
        /// the thread's current culture. Example: a Decimal 1234.5 with "#,##0.00" gives "1,234.50"
        /// under en-US. Unlisted types, including DBNull, fall back to plain ToString.
        /// </summary>
        private string ConvertToRelevantDataType(DataRow myRow, string strField, string strPattern)
        {
            StringPattern oSetStringPattern = new StringPattern();
            string strOutput = string.Empty;

            try
            {

                if (myRow[strField] is string || myRow[strField] is char)
                    strOutput = oSetStringPattern.FillStringPattern(myRow[strField].ToString(), strPattern);
                else if (myRow[strField] is System.Boolean)
                    strOutput = myRow[strField].ToString();
                else if (myRow[strField] is System.DateTime)
                    strOutput = Convert.ToDateTime(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Int32)
                    strOutput = Convert.ToInt32(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Int16)
                    strOutput = Convert.ToInt16(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Int64)
                    strOutput = Convert.ToInt64(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Single)
                    strOutput = Convert.ToSingle(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Double)
                    strOutput = Convert.ToDouble(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.Decimal)
                    strOutput = Convert.ToDecimal(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.UInt32)
                    strOutput = Convert.ToUInt32(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.UInt16)
                    strOutput = Convert.ToUInt16(myRow[strField]).ToString(strPattern);
                else if (myRow[strField] is System.UInt64)
                    strOutput = Convert.ToUInt64(myRow[strField]).ToString(strPattern);
                else
                    strOutput = myRow[strField].ToString();
            }
            catch (Exception myException)
            {
                // An invalid pattern or an unknown column ends up here and yields an empty string.
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    strOutput = string.Empty;
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    // The pattern helper is disposed on every path. Errors during disposal are
                    // ignored.
                    if (oSetStringPattern != null)
                    {
                        oSetStringPattern.Dispose();
                        oSetStringPattern = null;
                    }
                }
                catch
                {
                }
            }
            return strOutput;
        }
        /// <summary>
        /// The same type ladder as the name overload, with the column addressed by position.
        /// </summary>
        private string ConvertToRelevantDataType(DataRow myRow, int intField, string strPattern)
        {
            StringPattern oSetStringPattern = new StringPattern();
            string strOutput = string.Empty;

            try
            {

                if (myRow[intField] is string || myRow[intField] is char)
                    strOutput = oSetStringPattern.FillStringPattern(myRow[intField].ToString(), strPattern);
                else if (myRow[intField] is System.Boolean)
                    strOutput = myRow[intField].ToString();
                else if (myRow[intField] is System.DateTime)
                    strOutput = Convert.ToDateTime(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Int32)
                    strOutput = Convert.ToInt32(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Int16)
                    strOutput = Convert.ToInt16(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Int64)
                    strOutput = Convert.ToInt64(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Single)
                    strOutput = Convert.ToSingle(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Double)
                    strOutput = Convert.ToDouble(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.Decimal)
                    strOutput = Convert.ToDecimal(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.UInt32)
                    strOutput = Convert.ToUInt32(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.UInt16)
                    strOutput = Convert.ToUInt16(myRow[intField]).ToString(strPattern);
                else if (myRow[intField] is System.UInt64)
                    strOutput = Convert.ToUInt64(myRow[intField]).ToString(strPattern);
                else
                    strOutput = myRow[intField].ToString();
            }
            catch (Exception myException)
            {
                // Out-of-range positions and invalid patterns yield an empty string.
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    strOutput = string.Empty;
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if (oSetStringPattern != null)
                    {
                        oSetStringPattern.Dispose();
                        oSetStringPattern = null;
                    }
                }
                catch
                {
                }
            }
            return strOutput;
        }
        /// <summary>
        /// Reads one value from the row stored in m_SearchedRow. A numeric variable is used as a
        /// column position and anything else as a column name, and the value is then formatted with
        /// the pattern. Example: "2" reads column 2, while "Name" reads the column called Name.
        /// </summary>
        private string GetTableValue(DataTable dt, string strVariable, string strPattern)
        {
            string strVariableValue = string.Empty;

            try
            {
                // A match or grid pick must come first. With m_SearchedRow at -1 the row lookup
                // throws, and the catch returns an empty string.
                if (Common.NumericHelper.CheckNumeric.IsNumeric(strVariable))
                    strVariableValue = this.ConvertToRelevantDataType(dt.Rows[this.m_SearchedRow], int.Parse(strVariable), strPattern);
                else
                    strVariableValue = this.ConvertToRelevantDataType(dt.Rows[this.m_SearchedRow], strVariable, strPattern);
            }
            catch (Exception myException)
            {
                try
                {
                    this.ClassErrorHandle(myException, System.Reflection.MethodBase.GetCurrentMethod().Name);
                    strVariableValue = string.Empty;
                }
                catch
                {
                }
            }
            // An empty string means either an empty value or a failed lookup. Callers cannot tell
            // the two apart.
            return strVariableValue;
        }
        #endregion //EstablishSearchForm
        
        #endregion //Actions

        #endregion
    }
}
