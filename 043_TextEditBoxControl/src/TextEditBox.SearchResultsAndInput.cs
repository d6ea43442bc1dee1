/*
 * Turns the row picked from a search table into the text box value and the description label, and
 * handles the box's keys, focus and validation. The text and label are built either by filling a
 * layout string whose placeholders name table fields, or by joining the columns flagged in the
 * search column styles. GetSearchedResultValueInPattern picks the route: the two layout methods
 * call GetOutputValue in a loop until no placeholder pair is left, and the column route reads row
 * m_SearchedRow of the given table. Key presses are filtered by the text style, F3 and Ctrl+F
 * start the search action, and the validation helpers report failures through
 * OnTextEditBoxValidatingError, the error provider and the m_strLastValidateErrorMSG fields.
 * Numeric parsing and formatting run between ChangeCultureInfo(true) and ChangeCultureInfo(false),
 * so the thread culture is swapped only for that span, and each method passes caught exceptions to
 * ClassErrorHandle.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO;

namespace TextEditBoxControl
{
	public partial class TextEditBox : System.Windows.Forms.UserControl
	{
        #region "GetOutputValue : rev 2009/09/28
        /// <summary>
        /// Replaces only the first placeholder in strIn with the value GetTableValue reads from dt,
        /// and returns the rebuilt string in strRtn; the layout methods call it repeatedly until no
        /// placeholder is left. The placeholder is the text between the first begin symbol and the
        /// first end symbol. When no usable pair is found, strRtn is strIn unchanged; when an
        /// exception is caught, strRtn keeps whatever value the caller passed in.
        /// </summary>
        private void GetOutputValue(DataTable dt, string strIn, ref string strRtn, ref string strFieldVar, ref string strFormatPattern)
        {
            string strInput = string.Empty;
            string strPart1 = string.Empty;
            string strPart2 = string.Empty;
            int iPatternIdxBegin = -1;
            int iPatternIdxEnd = -1;
            int iPartialLen = 0;
            // This one length is used both to step past the begin symbol and, below, to step past
            // the end symbol when the tail is cut.
            int iPatternBeginLen = m_cstrOutputVarBeginSymbol.Length;

            string strFieldVar2 = string.Empty;
            string strFormatBuff = string.Empty;
            string strBuff = string.Empty;
            System.Text.StringBuilder sbFinalBuff = new System.Text.StringBuilder(255);
            try
            {
                // Only the first occurrence of each symbol is looked at, so a text with several
                // placeholders needs one call per placeholder.
                iPatternIdxBegin = strIn.IndexOf(m_cstrOutputVarBeginSymbol);
                iPatternIdxEnd = strIn.IndexOf(m_cstrOutputVarEndSymbol);
                // A pair counts only when both symbols are present and the end index is at least
                // two past the begin index. If the first end symbol comes before the first begin
                // symbol, nothing is replaced, even when a later valid pair exists.
                if ((iPatternIdxBegin >= 0) & (iPatternIdxEnd >= 0) & (iPatternIdxEnd >= iPatternIdxBegin + 2))
                {
                    // When the begin symbol is at index 0 there is no leading text, and strPart1
                    // stays empty.
                    if (iPatternIdxBegin > 0)
                    {
                        strPart1 = strIn.Substring(0, iPatternIdxBegin);
                    }
                    // Number of characters left after the end symbol. Example: a two-character
                    // begin symbol at index 3 and an end symbol at index 10 in a 15-character
                    // string leave 15 - (10 + 2) = 3 tail characters, starting at index 12.
                    iPartialLen = strIn.Length - (iPatternIdxEnd + iPatternBeginLen);
                    // A zero or negative length means the placeholder ends the string, so there is
                    // no tail and strPart2 stays empty.
                    if (iPartialLen > 0)
                    {
                        strPart2 = strIn.Substring(iPatternIdxEnd + iPatternBeginLen, iPartialLen);
                    }
                    // The placeholder body runs from just after the begin symbol up to the end
                    // symbol. In the example above it is Substring(5, 10 - 5), the five characters
                    // at indices 5 to 9.
                    strInput = strIn.Substring(iPatternIdxBegin + iPatternBeginLen, iPatternIdxEnd - (iPatternIdxBegin + iPatternBeginLen));
                    // The body is split into a field name and a format pattern, which are used
                    // only for the lookup on the next line.
                    GetVariableAndPattern(strInput, ref strFieldVar2, ref strFormatBuff);
                    // Reads the named field from dt and formats it with the pattern; this value
                    // takes the placeholder's place.
                    strBuff = GetTableValue(dt, strFieldVar2, strFormatBuff);
                    sbFinalBuff.Append(strPart1);
                    sbFinalBuff.Append(strBuff);
                    sbFinalBuff.Append(strPart2);
                    // The result is the leading text, then the looked-up value, then the tail, so
                    // the next call on this result finds the following placeholder.
                    strRtn = sbFinalBuff.ToString();
                }
                else
                {
                    strRtn = strIn;
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    // A failure while logging is swallowed, so this error path never throws back
                    // to the caller.
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((sbFinalBuff != null))
                    {
                        // Empties the builder before dropping the reference. This runs on success
                        // and on failure.
                        sbFinalBuff.Length = 0;
                        sbFinalBuff = null;
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region "GetSearchedOutputLayout : revised 2009/09/28"
        /// <summary>
        /// Builds the description label text from m_strLabelDescOutputLayout by expanding every
        /// placeholder against dt. Returns an empty string when the trimmed layout is null or
        /// empty, or when an exception is caught.
        /// </summary>
        private string GetSearchedResultLabelDescOutputLayout(DataTable dt)
        {
            // The layout is trimmed before the search, so leading or trailing spaces never reach
            // the output.
            string strPattern = m_strLabelDescOutputLayout.Trim();
            int iIdxBegin = 0;
            int iIdxEnd = 0;
            string strRtnBuff = "";
            string strFileVar = "";
            string strFormat = "";
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strPattern))
                {
                    // Each pass replaces one placeholder and feeds the result back in as the new
                    // pattern. If a looked-up value itself contains a begin and end symbol pair,
                    // that pair is expanded on a later pass.
                    while (true)
                    {
                        iIdxBegin = strPattern.IndexOf(m_cstrOutputVarBeginSymbol);
                        iIdxEnd = strPattern.IndexOf(m_cstrOutputVarEndSymbol);
                        // This is the same pair test GetOutputValue applies, so a pass is made
                        // only when that call will really replace something.
                        if (iIdxBegin >= 0 & iIdxEnd >= 0 & iIdxEnd >= (iIdxBegin + 2))
                        {
                            this.GetOutputValue(dt, strPattern, ref strRtnBuff, ref strFileVar, ref strFormat);
                            strPattern = strRtnBuff;
                        }
                        else
                        {
                            // No pair is left: the expanded text, trimmed, is the result and the
                            // loop ends.
                            strRtnBuff = strPattern.Trim();
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    // The caller receives an empty string rather than a partly expanded layout.
                    strRtnBuff = string.Empty;
                }
                catch
                {
                }
            }
            return strRtnBuff;
        }

        /// <summary>
        /// Does for the text box what the label method above does for the label, but reads
        /// m_strTextEditOutputLayout. It also returns an empty string for an empty layout or a
        /// caught exception.
        /// </summary>
        private string GetSearchedResultTextOuputLayout(DataTable dt)
        {
            string strPattern = m_strTextEditOutputLayout.Trim();
            int iIdxBegin = 0;
            int iIdxEnd = 0;
            string strRtnBuff = "";
            string strFileVar = "";
            string strFormat = "";
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strPattern))
                {
                    while (true)
                    {
                        iIdxBegin = strPattern.IndexOf(m_cstrOutputVarBeginSymbol);
                        iIdxEnd = strPattern.IndexOf(m_cstrOutputVarEndSymbol);
                        // Each pass expands the first placeholder only. The loop stops when the
                        // first begin and end symbols no longer form a pair.
                        if (iIdxBegin >= 0 && iIdxEnd >= 0 && iIdxEnd >= (iIdxBegin + 2))
                        {
                            this.GetOutputValue(dt, strPattern, ref strRtnBuff, ref strFileVar, ref strFormat);
                            strPattern = strRtnBuff;
                        }
                        else
                        {
                            // The fully expanded, trimmed text becomes the return value.
                            strRtnBuff = strPattern.Trim();
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    // On failure the box receives an empty string rather than a partly expanded
                    // layout.
                    strRtnBuff = string.Empty;
                }
                catch
                {
                }
            }
            return strRtnBuff;
        }

        #endregion

        #region "GetSearchedResultValueInPattern : revised 2009/09/28"
        /// <summary>
        /// Fills txtEdit and lblDesc from the picked row. Each target uses its own layout string
        /// when one is set; otherwise it falls back to joining the flagged columns through the
        /// column style collection. The text and the label are decided independently, so one can
        /// use a layout while the other uses the columns.
        /// </summary>
        private void GetSearchedResultValueInPattern(DataTable dt)
        {
            try
            {
                // The busy cursor is put back to Default in the finally block. The column helpers
                // called here also reset it in their own finally blocks.
                this.Cursor = Cursors.AppStarting;
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strTextEditOutputLayout))
                {
                    // A layout is set, so the placeholders are expanded against dt and the column
                    // style flags are ignored for the text.
                    txtEdit.Text = this.GetSearchedResultTextOuputLayout(dt);
                }
                else
                {
                    // Without a layout, the columns marked IsSearchOutputColumn are joined with
                    // m_strTextFieldDelimiter.
                    this.GetSearchedResultText(dt);
                }
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strLabelDescOutputLayout))
                {
                    // A label layout is set, so its placeholders are expanded against dt.
                    lblDesc.Text = this.GetSearchedResultLabelDescOutputLayout(dt);
                }
                else
                {
                    // Without a layout, the columns marked IsShowInDescriptionLabel are joined
                    // with m_strLabelDescDelimiter.
                    this.GetSearchedResultDesc(dt);
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "GetSearchedResultText : revised 2009/09/28"
        /// <summary>
        /// Builds the text box value from row m_SearchedRow of dt. It joins, in collection order,
        /// the values of every column style flagged IsSearchOutputColumn. When the collection is
        /// empty, txtEdit keeps its current text.
        /// </summary>
        private void GetSearchedResultText(DataTable dt)
        {
            Common.CustomDataTypes.SearchGridColumnStyle srhgStyle = null;
            string strBuff = string.Empty;
            System.Text.StringBuilder sbBuff = new System.Text.StringBuilder(255);

            try
            {
                this.Cursor = Cursors.AppStarting;
                if (m_SrhColStyleCollection.Count > 0)
                {
                    // The box is emptied before the loop, so if a row or column lookup throws
                    // partway through, the box is left empty rather than showing stale text.
                    txtEdit.Text = string.Empty;
                    for (int i = 0; i <= m_SrhColStyleCollection.Count - 1; i++)
                    {
                        srhgStyle = m_SrhColStyleCollection[i];
                        if (srhgStyle.IsSearchOutputColumn)
                        {
                            // The delimiter is added only when something is already in the buffer,
                            // so an empty first value produces no delimiter. Example: values "",
                            // "A" and "B" with delimiter "," give "A,B".
                            if (sbBuff.Length > 0)
                            {
                                sbBuff.Append(m_strTextFieldDelimiter);
                            }
                            // A numeric TableFieldName is treated as a column index and any other
                            // name as a column name. For example, "2" reads the third column.
                            if (Common.NumericHelper.CheckNumeric.IsNumeric(srhgStyle.TableFieldName))
                            {
                                // A null or DBNull cell becomes an empty string through
                                // IfNullStringVal before it is formatted.
                                strBuff = Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[m_SearchedRow][int.Parse(srhgStyle.TableFieldName)], string.Empty);
                            }
                            else
                            {
                                strBuff = Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[m_SearchedRow][srhgStyle.TableFieldName], string.Empty);
                            }
                            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(srhgStyle.ColumnFormat))
                            {
                                // A non-empty ColumnFormat is placed into a composite format item,
                                // "{0:" + format + "}", around the cell's string value.
                                sbBuff.Append(string.Format("{0:" + srhgStyle.ColumnFormat + "}", strBuff));
                            }
                            else
                            {
                                sbBuff.Append(strBuff);
                            }
                        }
                    }
                    // The joined result replaces the box text in one assignment.
                    txtEdit.Text = sbBuff.ToString();
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((sbBuff != null))
                    {
                        sbBuff.Length = 0;
                        sbBuff = null;
                    }
                }
                catch
                {
                }
                // Restored even when an exception was caught above.
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region "GetSearchedResultDesc : revised 2009/09/28"
        /// <summary>
        /// Builds the description label from row m_SearchedRow of dt. It works like
        /// GetSearchedResultText, but selects columns flagged IsShowInDescriptionLabel and joins
        /// them with m_strLabelDescDelimiter. When the collection is empty, lblDesc keeps its
        /// current text.
        /// </summary>
        private void GetSearchedResultDesc(DataTable dt)
        {
            Common.CustomDataTypes.SearchGridColumnStyle srhgStyle;
            string strBuff = string.Empty;
            System.Text.StringBuilder sbBuff = new System.Text.StringBuilder(255);

            try
            {
                this.Cursor = Cursors.AppStarting;
                if (m_SrhColStyleCollection.Count > 0)
                {
                    // Emptied first, so a failure partway through leaves a blank label.
                    lblDesc.Text = string.Empty;
                    for (int i = 0; i <= m_SrhColStyleCollection.Count - 1; i++)
                    {
                        srhgStyle = m_SrhColStyleCollection[i];
                        if (srhgStyle.IsShowInDescriptionLabel)
                        {
                            // The delimiter goes only between values that added text. An empty
                            // first value is therefore not followed by a delimiter.
                            if (sbBuff.Length > 0)
                            {
                                sbBuff.Append(m_strLabelDescDelimiter);
                            }
                            // A numeric field name selects the column by index; any other name
                            // selects it by column name.
                            if (Common.NumericHelper.CheckNumeric.IsNumeric(srhgStyle.TableFieldName))
                            {
                                strBuff = Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[m_SearchedRow][int.Parse(srhgStyle.TableFieldName)], string.Empty);
                            }
                            else
                            {
                                strBuff = Common.DetermineValueHelper.NullVal.IfNullStringVal(dt.Rows[m_SearchedRow][srhgStyle.TableFieldName], string.Empty);
                            }
                            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(srhgStyle.ColumnFormat))
                            {
                                // The style's format string is wrapped as a composite format item
                                // around the cell text.
                                sbBuff.Append(string.Format("{0:" + srhgStyle.ColumnFormat + "}", strBuff));
                            }
                            else
                            {
                                sbBuff.Append(strBuff);
                            }
                        }
                    }
                    // The label receives the whole joined string at once.
                    lblDesc.Text = sbBuff.ToString();
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((sbBuff != null))
                    {
                        sbBuff.Length = 0;
                        sbBuff = null;
                    }
                }
                catch
                {
                }
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region "GetSearchedResultValue : revised 2009/09/28"
        /// <summary>
        /// Column-based fill of both the text box and the label, ignoring any layout strings. It
        /// does nothing when the column style collection is empty.
        /// </summary>
        private void GetSearchedResultValue(DataTable dt)
        {
            string BuffLabel = string.Empty;

            try
            {
                this.Cursor = Cursors.AppStarting;
                if (m_SrhColStyleCollection.Count > 0)
                {
                    this.GetSearchedResultText(dt);
                    this.GetSearchedResultDesc(dt);
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region "SearchTableFromDataSet: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Returns the table named strTableName when m_DataSource is a DataSet that contains it,
        /// and null otherwise.
        /// </summary>
        private DataTable SearchTableFromDataSet(string strTableName)
        {
            DataSet ds = null;
            try
            {
                // If m_DataSource holds anything other than a DataSet, this cast throws. The
                // exception is logged below and null is returned.
                ds = (DataSet)m_DataSource;
                if ((ds != null))
                {
                    // A DataSet without a table of that name yields null rather than an exception.
                    if (ds.Tables.Contains(strTableName))
                    {
                        return ds.Tables[strTableName];
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        #endregion

        #region "SearchTableFromDataView: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Returns the table behind m_DataSource when it is a DataView whose table name equals
        /// strTableName, ignoring case. Otherwise it returns null.
        /// </summary>
        private DataTable SearchTableFromDataView(string strTableName)
        {
            DataView dv = null;
            try
            {
                // A data source of another type makes this cast throw, which ends in the catch
                // below with a null result.
                dv = (DataView)m_DataSource;
                if ((dv != null))
                {
                    // The third argument makes the comparison ignore case. For example, "Orders"
                    // matches "ORDERS".
                    if (string.Compare(dv.Table.TableName, strTableName, true) == 0)
                    {
                        return dv.Table;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        #endregion

        #region "ClassErrorHandle: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Central error sink for this class. It keeps the last exception in m_objException and
        /// writes it, with the calling method's name, to the log through iLog. Any failure while
        /// logging is swallowed, so callers can call it from inside their own catch blocks.
        /// </summary>
        private void ClassErrorHandle(Exception ex, string strProcName)
        {
            try
            {
                m_objException = ex;
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, strProcName);
            }
            catch
            {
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
        #endregion

        #region "HotKeyPerformSearchAction: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Starts the search action bound to the box's search button. This happens only when
        /// m_SearchField is the searchable mode or one of the open-file, open-folder or save-file
        /// dialog modes; any other mode makes the hot key do nothing.
        /// </summary>
        private void HotKeyPerformSearchAction()
        {
            try
            {
                if ((m_SearchField == enumSearchableField.IsSearchable)
                  | (m_SearchField == enumSearchableField.OpenFileDialog)
                  | (m_SearchField == enumSearchableField.OpenFolderDialog)
                  | (m_SearchField == enumSearchableField.SaveFileDialog))
                {
                    // Built-in search path: the control runs its own search action and then raises
                    // TextEditBoxButtonClicked, as a button click would.
                    if (!m_UseOwnSearchAction)
                    {
                        // m_blnValidTextContent is held false while the search action and the
                        // click event run, then set back to the value saved here.
                        bool blnTempValidStatus = m_blnValidTextContent;
                        m_blnValidTextContent = false;
                        this.PerformSearchDataAction();
                        if (TextEditBoxButtonClicked != null)
                        {
                            TextEditBoxButtonClicked(this, new System.EventArgs());
                        }
                        // The saved flag is written back only when both calls above returned
                        // normally.
                        m_blnValidTextContent = blnTempValidStatus;
                    }
                    else
                    {
                        // With an own search action, OnSearchButtonClick is raised without a null check; an
                        // exception from that call is caught and logged below.
                        OnSearchButtonClick(this, new System.EventArgs());
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region "txtEdit_KeyDown: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Handles the box's hot keys and then forwards every key, hot key or not, to
        /// TextEditBoxTextKeyDown.
        /// </summary>
        protected virtual void txtEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                switch ((int)e.KeyCode)
                {
                    // F3 alone starts the search.
                    case (int)Keys.F3:
                        this.HotKeyPerformSearchAction();
                        break;
                    // Plain F is ignored here; it starts the search only when Ctrl is held, as
                    // Ctrl+F.
                    case (int)Keys.F:
                        if (e.Control)
                        {
                            this.HotKeyPerformSearchAction();
                        }
                        break;
                    // F11 clears the error provider messages and sets m_blnValidTextContent to
                    // true. When m_blnChangeColorWhenStopValidation is set, it also puts back the
                    // stored background colour m_txtEditBG.
                    case (int)Keys.F11:
                        this.ClearErrorProviderMSG();
                        m_blnValidTextContent = true;
                        if (m_blnChangeColorWhenStopValidation)
                        {
                            txtEdit.BackColor = m_txtEditBG;
                        }
                        break;
                    // F12 clears the error provider messages and sets the flag to false. When
                    // colour changes are enabled, it also tints the box beige so that state is
                    // visible.
                    case (int)Keys.F12:
                        this.ClearErrorProviderMSG();
                        m_blnValidTextContent = false;
                        if (m_blnChangeColorWhenStopValidation)
                        {
                            txtEdit.BackColor = Color.Beige;
                        }
                        break;
                }
                // Subscribers receive the original sender and key arguments after the control's
                // own handling.
                if (TextEditBoxTextKeyDown != null)
                {
                    TextEditBoxTextKeyDown(sender, e);
                }
            }
            catch (Exception ex)
            {
                this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region "txtEdit_Enter: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Prepares the text for editing when the box gets focus. Numeric styles lose their display
        /// formatting by being re-parsed into a plain number, and alphabetic styles have their
        /// output pattern removed.
        /// </summary>
        protected virtual void txtEdit_Enter(object sender, System.EventArgs e)
        {
            Common.StringHelper.StringPattern clsPattern = null;
            try
            {
                if (m_blnSelectTextWhenFocus)
                {
                    txtEdit.SelectionStart = 0;
                    // The selection starts at 0 and is as long as the trimmed text. If the text
                    // has leading spaces, the last characters are left unselected.
                    txtEdit.SelectionLength = txtEdit.Text.Trim().Length;
                }
                // Digit, Numeric, CurrencyDecimal and MoneyDecimal styles are the ones that hold a
                // formatted number.
                if (m_txtStyle == enumTextStyle.Digit | m_txtStyle == enumTextStyle.Numeric | m_txtStyle == enumTextStyle.CurrencyDecimal | m_txtStyle == enumTextStyle.MoneyDecimal)
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        try
                        {
                            // Both the parse and the ToString below run under the swapped culture.
                            // Example: in a culture with "," as group separator and "." as decimal
                            // separator, "1,234.50" parses with NumberStyles.Any to 1234.5 and is
                            // written back as "1234.5".
                            this.ChangeCultureInfo(true);
                            txtEdit.Text = double.Parse(txtEdit.Text, NumberStyles.Any).ToString();
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // The culture is restored whether or not parsing succeeded. Text that
                            // does not parse is left as it was, because that exception is
                            // swallowed.
                            this.ChangeCultureInfo(false);
                        }

                    }
                }
                else if (m_txtStyle == enumTextStyle.Alphabetic | m_txtStyle == enumTextStyle.AlphaNumeric)
                {
                    // Alphabetic and AlphaNumeric styles set this flag on every focus, whether or
                    // not an output pattern is defined.
                    m_blnPerformPatternInValidating = true;
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strOutputFormatPattern))
                    {
                        clsPattern = new Common.StringHelper.StringPattern();
                        // UnFillStringPattern reverses the output format pattern, so the user
                        // edits the raw characters. The helper instance is disposed in the finally
                        // block.
                        txtEdit.Text = clsPattern.UnFillStringPattern(txtEdit.Text, m_strOutputFormatPattern);
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            finally
            {
                try
                {
                    if ((clsPattern != null))
                    {
                        clsPattern.Dispose();
                        clsPattern = null;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region "txtEdit_KeyPress: created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Filters each typed character by the text style. A rejected character is marked Handled
        /// and the method returns early, so TextEditBoxTextKeyPress is raised only for characters
        /// that are let through. Control characters such as backspace always pass the style checks.
        /// </summary>
        protected virtual void txtEdit_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            int iPos = 0;
            int iLen = 0;

            try
            {
                // Enter is swallowed in a single-line box that does not accept returns, before any
                // style check runs.
                if ((!txtEdit.Multiline) & (!txtEdit.AcceptsReturn) && (e.KeyChar == '\r'))
                {
                    e.Handled = true;
                    return;
                }
                switch (m_txtStyle)
                {
                    // Alphabetic style: only letters and control characters pass.
                    case enumTextStyle.Alphabetic:
                        if (!System.Char.IsLetter(e.KeyChar) && !System.Char.IsControl(e.KeyChar))
                        {
                            e.Handled = true;
                            return;
                        }
                        break;
                    // Digit style: only decimal digits and control characters pass.
                    case enumTextStyle.Digit:
                        if (!System.Char.IsDigit(e.KeyChar) && !System.Char.IsControl(e.KeyChar))
                        {
                            e.Handled = true;
                            return;
                        }
                        break;
                    // The three numeric styles share the rules below for '.', signs and the
                    // exponent letter. Any other non-digit, non-control character is rejected.
                    // Styles with no case here, such as AlphaNumeric, accept every character.
                    case enumTextStyle.Numeric:
                    case enumTextStyle.CurrencyDecimal:
                    case enumTextStyle.MoneyDecimal:
                        //only one "." can be contained
                        if ((e.KeyChar.Equals('.')) & !System.Char.IsControl(e.KeyChar))
                        {
                            if ((txtEdit.Text.Length > 0))
                            {
                                //ie: 12.3.3
                                if (txtEdit.Text.ToUpper().IndexOf(".") >= 0)
                                {
                                    // A second '.' is accepted only when the whole text is
                                    // selected from position 0, because typing then replaces it
                                    // all. Example: with "12.3" and the caret at the end, '.' is
                                    // rejected.
                                    if ((txtEdit.SelectionStart != 0) | (txtEdit.SelectedText.Length != txtEdit.Text.Length))
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                }
                            }

                        }
                        //only one "-" or "+" should be included and "-" or "+" must be included adjecent to [e/E] 
                        else if ((e.KeyChar.Equals('-') & !System.Char.IsControl(e.KeyChar)) | (e.KeyChar.Equals('+') & !System.Char.IsControl(e.KeyChar)))
                        {
                            // In an empty box a sign is always accepted.
                            if ((txtEdit.Text.Length > 0))
                            {
                                // Index of the first 'E' in any case. When it is 0 or missing, the
                                // no-exponent branch below is taken.
                                iPos = txtEdit.Text.ToUpper().IndexOf("E");
                                // Caret at the start: this is where a sign for the mantissa would
                                // go.
                                if ((txtEdit.SelectionStart == 0))
                                {
                                    if (iPos > 0)
                                    {
                                        //12E3: 2 didgits before [e/E], 3 didgits behind [e/E]
                                        if (txtEdit.Text.IndexOf("+", 0, iPos) >= 0 | txtEdit.Text.IndexOf("-", 0, iPos) >= 0)
                                        {
                                            e.Handled = true;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        //123
                                        if (txtEdit.Text.IndexOf("+") >= 0 | txtEdit.Text.IndexOf("-") >= 0)
                                        {
                                            e.Handled = true;
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Caret not at the start: a sign is then only meaningful as
                                    // the exponent's sign.
                                    iPos = txtEdit.Text.ToLower().IndexOf("e");
                                    //only when the [e]'s position is not the last char and cursor is just behind [e] can [-] or [+] be input
                                    //ie: 12E3 : [-] or [+] could not be input except just behind [e]
                                    if (iPos >= 0 & iPos != (txtEdit.Text.Length - 1))
                                    {
                                        // The sign must go directly after the 'e'; any other caret
                                        // position is rejected below.
                                        if ((txtEdit.SelectionStart == iPos + 1))
                                        {
                                            // iLen is the number of characters after the 'e'. The
                                            // text from the 'e' over iLen characters is searched
                                            // for an existing sign only when iLen exceeds the 'e'
                                            // index. Example: "1e-5" with the caret at 2 gives
                                            // iPos 1 and iLen 2; the searched text "e-" holds '-',
                                            // so the key is rejected.
                                            iLen = txtEdit.Text.Length - 1 - iPos;
                                            //check: "+" or "-" could not be input twice
                                            if ((iLen > iPos))
                                            {
                                                if (txtEdit.Text.IndexOf("+", iPos, iLen) >= 0 | txtEdit.Text.IndexOf("-", iPos, iLen) >= 0)
                                                {
                                                    e.Handled = true;
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            e.Handled = true;
                                            return;
                                        }
                                    }

                                }
                            }
                        }
                        //Scientotif E format is like: mantissa & exponent ;
                        // 123.213E8 =[x.xxx]E[n] ; 123.213E8=[0.12321]E[10]
                        else if ((e.KeyChar.Equals('e') & !System.Char.IsControl(e.KeyChar)) | (e.KeyChar.Equals('E') & !System.Char.IsControl(e.KeyChar)))
                        {
                            //only one "[e/E]" should be input
                            if ((txtEdit.Text.IndexOf(e.KeyChar) >= 0))
                            {
                                e.Handled = true;
                                return;
                            }
                            //""
                            if ((txtEdit.Text.Length <= 0))
                            {
                                e.Handled = true;
                                return;
                            }
                            //-123
                            if ((txtEdit.SelectionStart == 0))
                            {
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (!System.Char.IsDigit(e.KeyChar) && !System.Char.IsControl(e.KeyChar))
                        {
                            e.Handled = true;
                            return;
                        }
                        break;
                }
                // Raised only for characters that passed every check above.
                if (TextEditBoxTextKeyPress != null)
                {
                    TextEditBoxTextKeyPress(sender, e);
                }
            }
            catch (System.Exception ex)
            {
                this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region "CheckWhetherIsNullable : created at 23-03-2009, revised 29-09-2009"
        /// <summary>
        /// Checks the required-value rule for an empty box. It returns false only when the text is
        /// empty, m_IsNullable is false and strOpt is not "0"; any other input returns true, except
        /// when an exception is caught. A strOpt of "0" therefore skips the required check.
        /// </summary>
        private bool CheckWhetherIsNullable(string strOpt)
        {
            bool blnReturn = true;
            TextEditBoxErrorEventArgs objError = new TextEditBoxErrorEventArgs();

            try
            {
                if (txtEdit.Text.Length <= 0)
                {

                    // An empty box in open-file or save-file mode drops the file list chosen
                    // before. The folder mode keeps its list here.
                    if ((m_SearchField == enumSearchableField.OpenFileDialog) | (m_SearchField == enumSearchableField.SaveFileDialog))
                    {
                        m_strDialogFileNames.Clear();
                    }
                    if (!m_IsNullable && (!string.Equals(strOpt, "0")))
                    {
                        blnReturn = false;
                        // The error tag is recorded before the event is raised, so handlers can
                        // read it through the control.
                        m_strLastValidateErrorMSGTag = TextEditBox.NotNullValueTAG;
                        objError.ErrorTag = TextEditBox.NotNullValueTAG;
                        if (m_DSSelfLang != null)
                        {
                            // The message text comes from the control's own language dataset only
                            // when one is loaded. Otherwise ErrorMessage keeps the default value
                            // of the event arguments.
                            objError.ErrorMessage = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, TextEditBox.NotNullValueTAG);
                            m_strLastValidateErrorMSG = objError.ErrorMessage;
                        }
                        objError.LangCode = m_strLangCode;
                        if (OnTextEditBoxValidatingError != null)
                        {
                            // Handlers receive the error arguments and may change ErrorMessage.
                            // The line after the event takes the possibly changed text as the last
                            // error message.
                            OnTextEditBoxValidatingError(this, objError);
                        }
                        m_strLastValidateErrorMSG = objError.ErrorMessage;
                        if (m_blnShowErrorIndicator)
                        {
                            this.ClearTextBoxErrorProvider();
                            // The error provider is cleared first, so only this message is shown
                            // next to the box.
                            errPTextEditBox.SetError(txtEdit, objError.ErrorMessage);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    // Any exception counts as a failed check, and the exception's own message is
                    // shown on the error provider.
                    blnReturn = false;
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    if (m_blnShowErrorIndicator)
                    {
                        this.ClearTextBoxErrorProvider();
                        errPTextEditBox.SetError(txtEdit, ex.Message);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((objError != null))
                    {
                        objError = null;
                    }
                }
                catch
                {
                }
            }
            return blnReturn;
        }
        #endregion

        #region "ChangeCultureInfo : created in 2009/09/28
        /// <summary>
        /// Swaps the current thread's culture. true switches to m_cultChanged; false puts back
        /// m_cultOriginal. Calls are meant to come in true then false pairs around parse or format
        /// code. A neutral m_cultChanged is skipped, because a neutral culture cannot be set as the
        /// thread's CurrentCulture.
        /// </summary>
        private void ChangeCultureInfo(bool blnChangeNew)
        {
            try
            {
                if (blnChangeNew)
                {
                    if (m_cultChanged.IsNeutralCulture == false)
                    {
                        System.Threading.Thread.CurrentThread.CurrentCulture = m_cultChanged;
                    }
                }
                else
                {
                    // The restore is unconditional and does not depend on whether the earlier
                    // switch actually happened.
                    System.Threading.Thread.CurrentThread.CurrentCulture = m_cultOriginal;
                }
            }
            catch (System.Exception ex)
            {
                this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region "IsValidNumericValue : revised 2009/09/28"
        /// <summary>
        /// Validates the box as a number and rewrites it in the display format. The text is parsed
        /// under the swapped culture, optionally rounded, and formatted back into txtEdit. Returns
        /// false when the text is not numeric or when any step throws; the failure is reported
        /// through the validating error event and the error provider.
        /// </summary>
        private bool IsValidNumericValue()
        {
            bool blnReturn = true;
            TextEditBoxErrorEventArgs objError = new TextEditBoxErrorEventArgs();
            double dblBuff = 0d;
            try
            {
                // A text that IsNumeric rejects follows the error path and is never parsed.
                if (!Common.NumericHelper.CheckNumeric.IsNumeric(txtEdit.Text))
                {
                    blnReturn = false;
                    objError.ErrorTag = TextEditBox.InvalidNumericValueTAG;
                    m_strLastValidateErrorMSGTag = TextEditBox.InvalidNumericValueTAG;
                    if (m_DSSelfLang != null)
                    {
                        objError.ErrorMessage = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, TextEditBox.InvalidNumericValueTAG);
                        m_strLastValidateErrorMSG = objError.ErrorMessage;
                    }
                    objError.LangCode = m_strLangCode;
                    if (OnTextEditBoxValidatingError != null)
                    {
                        // Handlers may change ErrorMessage; the stored last message is taken from
                        // the arguments after the event.
                        OnTextEditBoxValidatingError(this, objError);
                    }
                    m_strLastValidateErrorMSG = objError.ErrorMessage;
                    if (m_blnShowErrorIndicator)
                    {
                        this.ClearTextBoxErrorProvider();
                        errPTextEditBox.SetError(txtEdit, objError.ErrorMessage);
                    }
                }
                if (blnReturn)
                {
                    // The restore sits in a finally block, so the thread gets its culture back
                    // even when Parse throws.
                    this.ChangeCultureInfo(true);
                    try
                    {
                        // NumberStyles.Any accepts signs, group and decimal separators, currency
                        // symbols and exponents, as defined by the swapped culture.
                        dblBuff = double.Parse(txtEdit.Text, NumberStyles.Any);
                    }
                    finally
                    {
                        this.ChangeCultureInfo(false);
                    }
                    // Rounding applies only when a rounding object exists and
                    // m_blnUseDefineRoundClass is set.
                    if (m_clsNumRound != null & m_blnUseDefineRoundClass)
                    {
                        dblBuff = m_clsNumRound.GetRoundValue(dblBuff);
                    }
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strOutputFormatPattern))
                    {
                        this.ChangeCultureInfo(true);
                        // The output pattern is applied under the swapped culture. Example: 1234.5
                        // with "N2" gives "1,234.50" in a culture using "," for groups and "." for
                        // decimals.
                        txtEdit.Text = dblBuff.ToString(m_strOutputFormatPattern);
                        this.ChangeCultureInfo(false);
                    }
                    else
                    {
                        this.ChangeCultureInfo(true);
                        // Without a pattern, the default double text of the swapped culture is
                        // used, so 1234.5 becomes "1234.5".
                        txtEdit.Text = dblBuff.ToString();
                        this.ChangeCultureInfo(false);
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    // Any exception counts as invalid, and the exception's own message is shown.
                    blnReturn = false;
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    if (m_blnShowErrorIndicator)
                    {
                        this.ClearTextBoxErrorProvider();
                        errPTextEditBox.SetError(txtEdit, ex.Message);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((objError != null))
                    {
                        objError = null;
                    }
                }
                catch
                {
                }
            }
            return blnReturn;
        }
        #endregion

        #region "BuildUpFileList : revised 2009/09/28"
        /// <summary>
        /// Returns the entries of the box text, split on ';', that name existing files. Empty
        /// entries and paths that do not exist are left out. The list object is created before the
        /// try block, so the method never returns null.
        /// </summary>
        private Common.StringHelper.StringList BuildUpFileList()
        {
            Common.StringHelper.StringList strFiles = new Common.StringHelper.StringList();
            string[] strBuffFiles = null;
            System.Text.StringBuilder sbBuff1 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder sbBuff2 = new System.Text.StringBuilder(255);
            try
            {
                strFiles.Clear();
                if (txtEdit.Text != null)
                {
                    // Each ';' separates one path. Example: "a.txt;;b.txt" gives the three entries
                    // "a.txt", "" and "b.txt".
                    strBuffFiles = txtEdit.Text.Split(char.Parse(";"));
                    if (strBuffFiles.Length > 0)
                    {
                        for (int i = 0; i <= strBuffFiles.Length - 1; i++)
                        {
                            // Entries are checked as written, without trimming, and only those for
                            // which File.Exists is true are kept.
                            if ((strBuffFiles[i] != null) && (strBuffFiles[i].Length > 0) && System.IO.File.Exists(strBuffFiles[i]))
                            {
                                strFiles.Add(strBuffFiles[i]);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    if (strFiles != null)
                    {
                        // On failure the list is disposed and emptied before it is returned.
                        strFiles.Dispose();
                        strFiles.Clear();
                    }
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                }
                catch
                {
                }
            }
            finally
            {
            }
            return strFiles;
        }
        #endregion

        #region "ValidateFileName : revised 2009/09/28 "
        /// <summary>
        /// Rebuilds m_strDialogFileNames from the ';'-separated box text and reports entries that
        /// do not exist. Open-file mode checks each entry as a file and open-folder mode checks it
        /// as a folder; in any other mode no entry is added. Returns false when a missing entry is
        /// reported with m_blnShowErrorWhenFileNotExist set, or when an exception is caught.
        /// </summary>
        private bool ValidateFileName()
        {
            bool blnReturn = true;
            TextEditBoxErrorEventArgs objError = new TextEditBoxErrorEventArgs();
            string[] strBuffFiles = null;
            System.Text.StringBuilder sbBuff1 = new System.Text.StringBuilder(255);
            System.Text.StringBuilder sbBuff2 = new System.Text.StringBuilder(255);
            try
            {
                // The stored list is cleared first, so it always reflects only the current text.
                m_strDialogFileNames.Clear();
                strBuffFiles = txtEdit.Text.Split(char.Parse(";"));
                if (strBuffFiles.Length > 0)
                {
                    for (int i = 0; i <= strBuffFiles.Length - 1; i++)
                    {
                        // Empty entries, such as the one between ";;", are skipped without error.
                        if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(strBuffFiles[i]))
                        {
                            //test with one of our designed dialog for reading file and another one for reading folder
                            if (m_SearchField == enumSearchableField.OpenFileDialog)
                            {
                                // Existing files are collected. A missing file is silently dropped
                                // unless m_blnShowErrorWhenFileNotExist is set.
                                if (File.Exists(strBuffFiles[i]))
                                {
                                    m_strDialogFileNames.Add(strBuffFiles[i]);
                                }
                                else if (m_blnShowErrorWhenFileNotExist)
                                {
                                    blnReturn = false;
                                    objError.ErrorTag = TextEditBox.InvalidFileNameValueTAG;
                                    m_strLastValidateErrorMSGTag = TextEditBox.InvalidFileNameValueTAG;
                                    // The failing path is passed in the event arguments, so
                                    // handlers know which entry is missing.
                                    objError.ErrorObjectName = strBuffFiles[i];
                                    if (m_DSSelfLang != null)
                                    {
                                        sbBuff1.Length = 0;
                                        sbBuff1.Append(strBuffFiles[i]);
                                        sbBuff1.Append(" :- ");
                                        sbBuff1.Append(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, TextEditBox.InvalidFileNameValueTAG));
                                        // The message has the form "path :- text", with the text
                                        // taken from the language dataset.
                                        objError.ErrorMessage = sbBuff1.ToString();
                                    }
                                    objError.LangCode = m_strLangCode;
                                    if (OnTextEditBoxValidatingError != null)
                                    {
                                        // The event is raised once for each missing entry. The
                                        // same argument object is reused for every entry.
                                        OnTextEditBoxValidatingError(this, objError);
                                    }
                                    if (sbBuff2.Length > 0)
                                    {
                                        sbBuff2.Append("\r\n");
                                    }
                                    // The messages of all missing entries are gathered with CRLF
                                    // between them. Example: two missing files give "a.txt :-
                                    // msg", a line break, then "b.txt :- msg".
                                    sbBuff2.Append(objError.ErrorMessage);
                                }
                            }
                            else if (m_SearchField == enumSearchableField.OpenFolderDialog)
                            {
                                // Folder mode applies the same rules with Directory.Exists in
                                // place of File.Exists.
                                if (Directory.Exists(strBuffFiles[i]))
                                {
                                    m_strDialogFileNames.Add(strBuffFiles[i]);
                                }
                                else if (m_blnShowErrorWhenFileNotExist)
                                {
                                    blnReturn = false;
                                    objError.ErrorTag = TextEditBox.InvalidFolderValueTAG;
                                    m_strLastValidateErrorMSGTag = TextEditBox.InvalidFolderValueTAG;
                                    // The missing folder's path is passed to handlers in the event
                                    // arguments.
                                    objError.ErrorObjectName = strBuffFiles[i];
                                    if (m_DSSelfLang != null)
                                    {
                                        sbBuff1.Length = 0;
                                        sbBuff1.Append(strBuffFiles[i]);
                                        sbBuff1.Append(" :- ");
                                        sbBuff1.Append(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, TextEditBox.InvalidFolderValueTAG));
                                        objError.ErrorMessage = sbBuff1.ToString();
                                    }
                                    objError.LangCode = m_strLangCode;
                                    if (OnTextEditBoxValidatingError != null)
                                    {
                                        OnTextEditBoxValidatingError(this, objError);
                                    }

                                    if (sbBuff2.Length > 0)
                                    {
                                        sbBuff2.Append("\r\n");
                                    }
                                    // Folder messages join the same list as file messages, one per
                                    // line.
                                    sbBuff2.Append(objError.ErrorMessage);
                                }
                            }
                        }
                    }
                    // After all entries are checked, the combined messages become the last error
                    // message and are shown once on the error provider.
                    if (!blnReturn)
                    {
                        m_strLastValidateErrorMSG = sbBuff2.ToString();
                        if (m_blnShowErrorIndicator)
                        {
                            this.ClearTextBoxErrorProvider();
                            errPTextEditBox.SetError(txtEdit, sbBuff2.ToString());
                        }
                    }
                }
                else
                {
                    if (!m_IsNullable)
                    {
                        objError.ErrorTag = TextEditBox.InvalidInputValueTAG;
                        m_strLastValidateErrorMSGTag = TextEditBox.InvalidInputValueTAG;
                        if (m_DSSelfLang != null)
                        {
                            objError.ErrorMessage = LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, m_cstrControlName, TextEditBox.InvalidInputValueTAG);
                        }
                        objError.LangCode = m_strLangCode;
                        if (OnTextEditBoxValidatingError != null)
                        {
                            OnTextEditBoxValidatingError(this, objError);
                        }
                        m_strLastValidateErrorMSG = objError.ErrorMessage;
                        if (m_blnShowErrorIndicator)
                        {
                            this.ClearTextBoxErrorProvider();
                            errPTextEditBox.SetError(txtEdit, objError.ErrorMessage);
                            blnReturn = false;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    // Any exception counts as a failed check, and its own message is shown on the
                    // error provider.
                    blnReturn = false;
                    this.ClassErrorHandle(ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    if (m_blnShowErrorIndicator)
                    {
                        this.ClearTextBoxErrorProvider();
                        errPTextEditBox.SetError(txtEdit, ex.Message);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                try
                {
                    if ((objError != null))
                    {
                        objError = null;
                    }
                    if ((sbBuff1 != null))
                    {
                        sbBuff1.Length = 0;
                        sbBuff1 = null;
                    }
                    if ((sbBuff2 != null))
                    {
                        sbBuff2.Length = 0;
                        sbBuff2 = null;
                    }
                }
                catch
                {
                }
            }
            // true when every entry passed, or when missing entries were dropped without
            // reporting.
            return blnReturn;
        }
        #endregion
    }



}
