/*
 * Holds the designer-facing settings of a Windows Forms user control made of an edit text box, a
 * description label, a search button and one shared tooltip component. Most settings live in
 * private fields that the rest of the class reads. Their setters store the value, and on failure
 * they record the exception for LastException and rethrow it. The label and search-button
 * properties instead pass straight through to those child controls; on failure they put the
 * previous value back and swallow the error without recording it. A few setters depend on each
 * other's state: a new output pattern can demote the text style to Numeric, the pad character is
 * checked against the padding mode, and the label's visibility and enabled state together drive
 * HasDescriptionField.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Common.CustomDataTypes;
using SearchCriteriaClass;
using FlatButtonControl;
using SearchFormClass;
using log4net;
using Common;
using Common.StringHelper;
using Common.NumberRoundingHelper;


namespace TextEditBoxControl
{
    /// <summary>
    /// This is textbox that can be linked to a table
    /// for searching criteria
    /// </summary>
    public partial class TextEditBox : UserControl
    {
        #region Control Setting

        /// <summary>
        /// Textbox output format pattern
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DescriptionAttribute("TextBox output format pattern")]
        [DefaultValue("")]
        public string OutputFormatPattern
        {
            get
            {
                // Returns the last pattern that got past the empty check below, already trimmed,
                // so callers never see surrounding blanks from the designer.
                return m_strOutputFormatPattern;
            }
            set
            {
                try
                {
                    // A value that CheckNullEmptyString.IsNullEmptyString flags is skipped without
                    // any error. Clearing the pattern therefore leaves both the previous pattern
                    // and the current text style untouched.
                    if (!CheckNullEmptyString.IsNullEmptyString(value))
                    {
                        // Trimming happens before the comparisons below, so surrounding blanks
                        // never cause a mismatch; for example '  abc ' is stored and compared as
                        // 'abc'.
                        m_strOutputFormatPattern = value.Trim();

                        //AS this property is changed, there is possibility that you cannot run the following piece of code to set
                        //FormatPattern Property, therefore, you need to check the format patter. If necessary, then we change the 
                        //TextStyle property to "Numeric".

                        //invalid pattern ..... format by numeric only.
                        switch (this.m_txtStyle)
                        {
                            // Only the two predefined decimal styles are tied to a fixed pattern.
                            // A pattern that differs from the style's constant switches the style
                            // to Numeric; the comparison ignores letter case because the third
                            // argument is true. Any other style is left as it is whatever the
                            // pattern.
                            case enumTextStyle.CurrencyDecimal:
                                if (string.Compare(this.m_strOutputFormatPattern, m_cstrCurrencyDecimalFormat, true) != 0)
                                    this.m_txtStyle = enumTextStyle.Numeric;
                                break;
                            // Same rule for the money style: a case-insensitive match against
                            // m_cstrMoneyDecimalFormat keeps MoneyDecimal and anything else falls
                            // back to Numeric. This setter never switches the style back when a
                            // matching pattern is set later.
                            case enumTextStyle.MoneyDecimal:
                                if (string.Compare(this.m_strOutputFormatPattern, m_cstrMoneyDecimalFormat, true) != 0)
                                    this.m_txtStyle = enumTextStyle.Numeric;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is kept in m_objException so LastException can report it, and
                    // the bare throw passes the same exception on with its original stack trace.
                    // Every setter below that catches into m_objException follows this same
                    // pattern.
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Character used for padding the output
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DescriptionAttribute("Character used for padding the output")]
        [DefaultValue("")]
        public string PadChar
        {
            get
            {
                return m_strPadChar;
            }
            set
            {
                try
                {
                    // An empty pad character is accepted only while OutputPadding is NoPad; under
                    // any other mode it raises NullReferenceException, which is recorded and
                    // rethrown. Accepting an empty value does not clear the stored character, and
                    // the order of assignment matters: choose NoPad before clearing PadChar.
                    if (CheckNullEmptyString.IsNullEmptyString(value))
                    {
                        //if empty string ... check text stype ...
                        //if padding required for pre-defined text style .... raise exception for upper layer...
                        if (this.m_enumPad != enumPadding.NoPad)
                            throw new NullReferenceException();
                        else
                        {
                            //empty char ==> no padding required.
                        }
                    }
                    else
                    {
                        // Only a single character is stored; for example '*' is kept, while '**'
                        // raises FormatException and the earlier character stays in place. The
                        // value is not trimmed, so a single blank is a valid pad character.
                        if (value.Length > 1)
                            throw new System.FormatException();
                        else
                        {
                            m_strPadChar = value;
                        }
                    }

                    //if predefined text style has been defined by user... NO NEED care whether the padding char is empty
                    //as the function has handled that ... in case, the padding char is empty....by right, we need to 
                    //keep the output without any padding => m_enumPad = enumPadding.NoPad
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether need padding the string output
        /// defined in enumPadding class
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DescriptionAttribute("Whether need to pad the textbox output")]
        [DefaultValue(enumPadding.NoPad)]
        public enumPadding OutputPadding
        {
            get
            {
                return m_enumPad;
            }
            set
            {
                // The mode is stored without looking at PadChar, so a mode that needs padding can
                // sit with an empty pad character. Choosing NoPad wipes the character; for example
                // PadChar='0', then NoPad, then another mode leaves PadChar empty until it is set
                // again.
                try
                {
                    //set padding property
                    m_enumPad = value;

                    //if no padding set ==> reinitialise padding char... (remove just in case)
                    if (m_enumPad == enumPadding.NoPad)
                        m_strPadChar = string.Empty;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }


        /// <summary>
        /// Whether use the user defined NumberRoundingClass to perform rounding
        /// If true ==> will use NumberRounding property defined
        /// Otherwise .... use decimal.Round(value,dp) in C#
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DescriptionAttribute("Use the defined number rounding class to perform rounding")]
        [DefaultValue(false)]
        public bool IsUseDefinedRoundingClass
        {
            get
            {
                return m_blnUseDefineRoundClass;
            }
            set
            {
                // Only the flag is stored. Nothing here checks that NumberRoundingClass holds an
                // object, so the two properties can be assigned in either order.
                try
                {
                    //either set to true or false ... automatically handle at background....
                    //no need consider whether the NumberRounding class has been defined or not....run time
                    //no need ....only console application only need consider that.
                    m_blnUseDefineRoundClass = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Number rounding class
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DescriptionAttribute("Number Rounding Class Setting")]
        public NumberRounding NumberRoundingClass
        {
            get
            {
                return m_clsNumRound;
            }
            set
            {
                try
                {
                    // The old reference is dropped and replaced by value, which may be null;
                    // nothing is disposed here, and the control keeps the very instance the caller
                    // passed.
                    if (m_clsNumRound != null)
                        m_clsNumRound = null;

                    //new object .....
                    //MUST KEEP THIS INTERFACE AVAILABLE AT DESIGNER!!!!!!!!!!!

                    m_clsNumRound = value;

                    //no need handle visibility property first as basically, that property must be 
                    //set as true....!!!!!! otherwise .... we cannot use it....
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Search button height set to the same as textbox height if true
        /// otherwise .... both height are irrelevant...
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(true)]
        [DescriptionAttribute("Search button height is set to the same as textbox height")]
        public bool SearchButtonHeightIsSameAsTextBox
        {
            get
            {
                return m_blnBtnHeightFollowTxtBoxHeight;
            }
            set
            {
                try
                {
                    // Only the flag is stored; this setter itself resizes nothing, so setting it
                    // does not move or resize the button on its own.
                    m_blnBtnHeightFollowTxtBoxHeight = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether need display effect when showing out search form
        /// default is false
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(false)]
        [DescriptionAttribute("Need display effect when showing the search form")]
        public bool SearchFormShowOutWithEffect
        {
            get
            {
                return m_blnShowSearchFormWithEffect;
            }
            set
            {
                try
                {
                    m_blnShowSearchFormWithEffect = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Searhing criteria selection if true
        /// allow user setting serching criteria before performing the searching action
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(true)]
        [DescriptionAttribute("Allow users setting searching criteria before performing the search action")]
        public bool SearchCriteriaSelection
        {
            get
            {
                return m_SearchCriteriaSelection;
            }
            set
            {
                try
                {
                    m_SearchCriteriaSelection = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether user intend to use own search button click action
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(true)]
        [DescriptionAttribute("Use your own search button click event")]
        public bool UseOwnSearchButtonClickEvent
        {
            get
            {
                return m_UseOwnSearchAction;
            }
            set
            {
                try
                {
                    m_UseOwnSearchAction = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether the output in the label description field
        /// if true ==> allow null / empty value
        /// otherwise ==> not necessary containing null / empty value
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(true)]
        [DescriptionAttribute("Allow Output contains null / empty value")]
        public bool IsAllowNullable
        {
            get
            {
                return m_IsNullable;
            }
            set
            {
                try
                {
                    m_IsNullable = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }


        /// <summary>
        /// Search Column Query Setting
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [Category("Data")]
        [DescriptionAttribute("Search columns setting")]
        public SearchColumnQueryCollection SearchQueryCollection
        {
            // Content serialization makes the designer write out the items of the collection
            // returned here rather than assign a new collection, so the getter's instance is the
            // one the designer fills.
            get
            {
                return m_srhQueryCollection;
            }
            set
            {
                // null is refused with NullReferenceException, which is recorded and rethrown,
                // leaving the previous collection in place. Any non-null collection is kept by
                // reference, so later changes made through the caller's variable show up here too.
                try
                {
                    //search column query property
                    if (value != null)
                        m_srhQueryCollection = value;
                    else
                        throw new NullReferenceException();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }


        /// <summary>
        /// String output layout for label description area
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(" ")]
        [DescriptionAttribute("Output layout of the label description")]
        public string LabelDescOutputLayout
        {
            get
            {
                return m_strLabelDescOutputLayout;
            }
            set
            {
                try
                {
                    m_strLabelDescOutputLayout = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// String output layout for text edit area
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(" ")]
        [DescriptionAttribute("Output layout of the text edit box")]
        public string TextEditBoxOutputLayout
        {
            get
            {
                return m_strTextEditOutputLayout;
            }
            set
            {
                try
                {
                    m_strTextEditOutputLayout = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }


        /// <summary>
        /// Label description delimiter specified for more than one columns
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(" ")]
        [DescriptionAttribute("Delimiter for label description field if there are more than one columns")]
        public string LabelDescriptionDelimiter
        {
            get
            {
                return m_strLabelDescDelimiter;
            }
            set
            {
                try
                {
                    // Stored exactly as given, with no trimming or null check. The DefaultValue of
                    // a single space only tells the designer when to skip serializing; it does not
                    // set the field.
                    m_strLabelDescDelimiter = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Text field string delimiter specified for more than one columns
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue(" ")]
        [DescriptionAttribute("Delimiter for search text field if there are more than one columns")]
        public string TextFieldDelimiter
        {
            get
            {
                return m_strTextFieldDelimiter;
            }
            set
            {
                try
                {
                    // Not trimmed either, so a delimiter such as ' , ' keeps its blanks on both
                    // sides when columns are joined.
                    m_strTextFieldDelimiter = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Label description tooltips setting
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue("")]
        [DescriptionAttribute("ToolTip for Label Description Section")]
        public string LabelToolTip
        {
            get
            {
                return m_strLabelToolTip;
            }
            set
            {
                try
                {
                    m_strLabelToolTip = value;
                    // The text is handed to the shared tooltip for the label at once, so it shows
                    // on the next hover; the field only mirrors what was passed.
                    ttpTextEditBox.SetToolTip(lblDesc, m_strLabelToolTip);
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Search button tooltips Setting
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue("")]
        [DescriptionAttribute("Search Button ToolTip")]
        public string SearchButtonToolTip
        {
            get
            {
                return m_strButtonToolTip;
            }
            set
            {
                try
                {
                    m_strButtonToolTip = value;
                    // The same text goes to the button and to its PictureBox and ButtonLabel
                    // children as well. A WinForms tooltip is tied to one control, so hovering a
                    // child would otherwise show nothing.
                    ttpTextEditBox.SetToolTip(btnSearch, m_strButtonToolTip);
                    ttpTextEditBox.SetToolTip(btnSearch.PictureBox, m_strButtonToolTip);
                    ttpTextEditBox.SetToolTip(btnSearch.ButtonLabel, m_strButtonToolTip);
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Tooltip for text edit box section
        /// </summary>
        [Browsable(true)]
        [Category("Control Setting")]
        [DefaultValue("")]
        [DescriptionAttribute("ToolTip for TextBox Section")]
        public string TextBoxToolTip
        {
            get
            {
                return m_strTxtEditToolTip;
            }
            set
            {
                try
                {
                    m_strTxtEditToolTip = value;
                    // Applied to the edit box only; the label and button keep their own tooltips.
                    ttpTextEditBox.SetToolTip(txtEdit, m_strTxtEditToolTip);
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        #endregion

        #region Additional Setting

        /// <summary>
        /// Language Code
        /// </summary>
        [Browsable(true)]
        [Category("Additional Setting")]
        [DefaultValue("en-us")]
        [DescriptionAttribute("Language code for reading caption resources XML File")]
        public string LanguageCode
        {
            get
            {
                return m_strLangCode;
            }
            set
            {
                // null or empty is refused with NullReferenceException, leaving the old code in
                // place. Any other value is lower-cased with the current culture and then trimmed;
                // for example ' EN-US ' becomes 'en-us'.
                try
                {
                    //if the language code is empty ... raise exception
                    if (!CheckNullEmptyString.IsNullEmptyString(value))
                        m_strLangCode = value.ToLower().Trim();
                    else
                        throw new NullReferenceException();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Search caption in case, no selection setting
        /// </summary>
        [Category("Control Setting")]
        [DefaultValue("")]
        [DescriptionAttribute("Search form caption line")]
        public string SearchFormCaption
        {
            get
            {
                return m_strSearchCaption;
            }
            set
            {
                try
                {
                    m_strSearchCaption = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }


        /// <summary>
        /// User selected row from the searching grid
        /// !!!Public user interface!!!!!
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [ReadOnlyAttribute(true)]
        [DescriptionAttribute("User selected row from the searching datagrid")]
        public int SelectedSearchRow
        {
            // There is no setter, so callers can only read the row index; it changes only through
            // code inside the class that writes m_SearchedRow.
            get
            {
                return m_SearchedRow;
            }

        }

        /// <summary>
        /// Last Exception that occured in the control
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [ReadOnlyAttribute(true)]
        [DescriptionAttribute("Last Exception object when error occurs")]
        public Exception LastException
        {
            get
            {
                // Holds the latest exception recorded by the setters that rethrow, and it is not
                // cleared when a later call succeeds. The label and button pass-through setters
                // swallow their errors and never update it.
                return m_objException;
            }
        }

        /// <summary>
        /// Filename of the xml file used for language caption resources
        /// </summary>
        [Browsable(true)]
        [Category("Additional Setting")]
        [EditorAttribute(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("")]
        [DescriptionAttribute("Filename of language caption resource XML file")]
        public string ControlCaptionFileName
        {
            get
            {
                return m_strLangCapFile;
            }
            set
            {
                try
                {
                    // The path is stored as entered, without checking that the file exists or can
                    // be read.
                    m_strLangCapFile = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Table name in case, it is manual setting other than set through rowsource
        /// </summary>
        [Category("Data")]
        [DefaultValue("")]
        [DescriptionAttribute("Table name of the searching query")]
        public string TableName
        {
            get
            {
                return m_strTableName;
            }
            set
            {
                try
                {
                    // Stored as given, with no trimming or null check, so an empty name stays
                    // empty.
                    m_strTableName = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether user want to display msg box if there is error
        /// </summary>
        [DefaultValue(true)]
        [Category("Additional Setting")]
        [DescriptionAttribute("Whether show out message if there is any error")]
        public bool ShowErrorMessage
        {
            get
            {
                return m_blnShowErrMSG;
            }
            set
            {
                try
                {
                    // The setters here never show a message box; they rethrow or swallow their
                    // errors whatever this flag holds.
                    m_blnShowErrMSG = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Error log file name setting
        /// </summary>
        [DefaultValue("")]
        [Category("Additional Setting")]
        [EditorAttribute(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DescriptionAttribute("Error log file name ")]
        public string ErrorlogFileName
        {
            get
            {
                return m_strErrorLogFile;
            }
            set
            {
                try
                {
                    // The path is stored without checks, and IsWriteErrorLog is a separate flag;
                    // neither setter reads the other.
                    m_strErrorLogFile = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Whether user want to write log file if there is error
        /// </summary>
        [DefaultValue(false)]
        [Category("Additional Setting")]
        [DescriptionAttribute("Whether need to keep log file if there is any error")]
        public bool IsWriteErrorLog
        {
            get
            {
                return m_blnWriteLog;
            }
            set
            {
                try
                {
                    m_blnWriteLog = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        #endregion

        #region Column Style Setting

        /// <summary>
        /// Search grid column style collection
        /// </summary>
        [Category("Data")]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DescriptionAttribute("Search grid column style setting")]
        public SearchGridColumnStyleCollection SearchColumnStyleCollection
        {
            get
            {
                return m_SrhColStyleCollection;
            }
            // Unlike SearchQueryCollection, null is accepted here. The previous collection is
            // saved first so the catch can put it back before recording and rethrowing.
            set
            {
                // rollback variable
                SearchGridColumnStyleCollection OriSearchStyleCol = m_SrhColStyleCollection;

                try
                {
                    m_SrhColStyleCollection = value;
                }
                catch (Exception ex)
                {
                    // rollback to earlier setting if got error
                    m_SrhColStyleCollection = OriSearchStyleCol;

                    m_objException = ex;
                    throw;
                }
            }
        }

        #endregion


        #region label description area

        [Category("Control Setting")]
        [DescriptionAttribute("Label description visible")]
        public bool LabelVisible
        {
            get
            {
                return lblDesc.Visible;
            }
            set
            {
                // The old visibility is saved first so the catch can restore it if any later step
                // throws.
                bool bntemp = lblDesc.Visible;
                try
                {
                    lblDesc.Visible = value;
                    // The check reads lblDesc.Visible back instead of using value. In WinForms
                    // that getter is also false while a parent is hidden, so the branch depends on
                    // the label's actual visibility.
                    if (lblDesc.Visible == true)
                    {
                        // A label that reads as visible switches HasDescriptionField on; for
                        // example, LabelVisible=true with the flag false sets it to true.
                        if (!HasDescriptionField)
                            HasDescriptionField = true;
                    }
                    else
                    {
                        // Hiding the label clears HasDescriptionField only when the label is also
                        // disabled, so a hidden but enabled label keeps the flag. For example,
                        // Enabled=false then Visible=false clears it, while Visible=false alone
                        // does not.
                        if (this.HasDescriptionField
                            && !lblDesc.Enabled
                            && !lblDesc.Visible)
                        {
                            this.HasDescriptionField = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The earlier visibility is put back and the exception is dropped, not stored
                    // for LastException. Any HasDescriptionField change made before the failure
                    // stays as it was set.
                    lblDesc.Visible = bntemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Enable label description")]
        public bool LabelEnabled
        {
            get
            {
                return lblDesc.Enabled;
            }
            set
            {
                bool bntemp = lblDesc.Enabled;

                try
                {
                    lblDesc.Enabled = value;
                    // Enabling turns HasDescriptionField on only while the label is visible;
                    // enabling a hidden label changes nothing.
                    if (lblDesc.Enabled == true)
                    {
                        if (lblDesc.Visible == true)
                            this.HasDescriptionField = true;
                    }
                    else
                    {
                        // Disabling clears the flag only if the label is already hidden, mirroring
                        // LabelVisible. The flag therefore goes false only once the label is both
                        // hidden and disabled, whichever of the two properties is set last.
                        if (!lblDesc.Visible
                            && this.HasDescriptionField)
                            this.HasDescriptionField = false;
                    }
                }
                catch (Exception ex)
                {
                    // Same handling as LabelVisible: the previous state comes back and the error
                    // is not recorded.
                    lblDesc.Enabled = bntemp;
                }
            }
        }



        [Category("Control Setting")]
        [DescriptionAttribute("Label description autosize")]
        public bool LabelAutoSize
        {
            get
            {
                return lblDesc.AutoSize;
            }
            set
            {
                // The label and search-button properties from here on keep the old value, assign
                // the new one to the child control, and on an exception restore the old value
                // without recording or rethrowing it. A rejected value therefore silently leaves
                // the previous setting in place.
                bool bntemp = lblDesc.AutoSize;
                try
                {
                    lblDesc.AutoSize = value;
                }
                catch (Exception ex)
                {
                    lblDesc.AutoSize = bntemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label allow drop action")]
        public bool LabelAllowDrop
        {
            get
            {
                return lblDesc.AllowDrop;
            }
            set
            {
                bool bntemp = lblDesc.AllowDrop;
                try
                {
                    lblDesc.AllowDrop = value;
                }
                catch (Exception ex)
                {
                    lblDesc.AllowDrop = bntemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label whether allow to use mnemonic symbol")]
        public bool LabelUseMnemonic
        {
            get
            {
                return lblDesc.UseMnemonic;
            }
            set
            {
                bool bntemp = lblDesc.UseMnemonic;
                try
                {
                    lblDesc.UseMnemonic = value;
                }
                catch (Exception ex)
                {
                    lblDesc.UseMnemonic = bntemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label text alignment")]
        public ContentAlignment LabelTextAlign
        {
            get
            {
                return lblDesc.TextAlign;
            }
            set
            {
                ContentAlignment conttemp = lblDesc.TextAlign;
                try
                {
                    lblDesc.TextAlign = value;
                }
                catch (Exception ex)
                {
                    lblDesc.TextAlign = conttemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label text content")]
        public string LabelText
        {
            get
            {
                return lblDesc.Text;
            }
            set
            {
                string strtemp = lblDesc.Text;
                try
                {
                    // null is passed to the label unchanged; WinForms treats a null Text as an
                    // empty string.
                    lblDesc.Text = value;
                }
                catch (Exception ex)
                {
                    lblDesc.Text = strtemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label text content from right to left")]
        public RightToLeft LabelRightToLeft
        {
            get
            {
                return lblDesc.RightToLeft;
            }
            set
            {
                RightToLeft rtltemp = lblDesc.RightToLeft;
                try
                {
                    lblDesc.RightToLeft = value;
                }
                catch (Exception ex)
                {
                    lblDesc.RightToLeft = rtltemp;
                }
            }
        }

        /// <summary>
        /// Label Image List
        /// </summary>
        [Category("Control Setting")]
        [DescriptionAttribute("Label image list")]
        public ImageList LabelImageList
        {
            get
            {
                return this.lblDesc.ImageList;
            }
            set
            {
                ImageList imgLisTemp = this.lblDesc.ImageList;
                try
                {
                    // A non-null list is assigned, and then Invalidate followed by Update forces
                    // this control to repaint at once instead of waiting for the next paint
                    // message. null just detaches the list without a forced repaint.
                    if (value != null)
                    {
                        this.lblDesc.ImageList = value;
                        this.Invalidate();
                        this.Update();
                    }
                    else
                        this.lblDesc.ImageList = null;
                }
                catch (Exception ex)
                {
                    this.lblDesc.ImageList = imgLisTemp;
                }
            }
        }

        /// <summary>
        /// Search button can get focus
        /// </summary>
        [Category("Control Setting")]
        [DescriptionAttribute("Seach button whether allow TAB stop")]
        public bool SearchButtonTapStop
        {
            get
            {
                return this.btnSearch.TabStop;
            }
            set
            {
                // Unlike the label setters, this one has no try/catch, so any exception from the
                // button reaches the caller and is not stored for LastException.
                this.btnSearch.TabStop = value;
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label image index")]
        public int LabelImageIndex
        {
            get
            {
                return this.lblDesc.ImageIndex;
            }
            set
            {
                int intTemp = this.lblDesc.ImageIndex;
                try
                {
                    // The label rejects values below -1, where -1 means no list image; the catch
                    // then restores the previous index and drops the error. An index past the end
                    // of LabelImageList is not checked here.
                    this.lblDesc.ImageIndex = value;
                }
                catch (Exception ex)
                {
                    this.lblDesc.ImageIndex = intTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label image alignment")]
        public ContentAlignment LabelImageAlign
        {
            get
            {
                return this.lblDesc.ImageAlign;
            }
            set
            {
                ContentAlignment temp = this.lblDesc.ImageAlign;
                try
                {
                    this.lblDesc.ImageAlign = value;
                }
                catch (Exception ex)
                {
                    this.lblDesc.ImageAlign = temp;
                }
            }
        }

        /// <summary>
        /// Label image content
        /// </summary>
        [Category("Control Setting")]
        [DescriptionAttribute("Label image content")]
        [EditorAttribute(typeof(System.Drawing.Design.ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.Drawing.Image LabelImage
        {
            get
            {
                return this.lblDesc.Image;
            }
            set
            {
                // save the Value before assigning;
                System.Drawing.Image imgTemp = this.lblDesc.Image;
                try
                {
                    // Same repaint rule as LabelImageList. The image is used at its own size,
                    // unlike SearchButtonImage, which shrinks oversized images.
                    if (value != null)
                    {
                        // do the Image Assignment
                        this.lblDesc.Image = value;
                        this.Invalidate();
                        this.Update();
                    }
                    else
                        this.lblDesc.Image = null;
                }
                catch (Exception ex)
                {
                    // set back Prev 
                    this.lblDesc.Image = imgTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label foreground color")]
        public Color LabelForeColor
        {
            get
            {
                return lblDesc.ForeColor;
            }
            set
            {
                Color temp = lblDesc.ForeColor;
                try
                {
                    lblDesc.ForeColor = value;
                }
                catch (Exception ex)
                {
                    lblDesc.ForeColor = temp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label font")]
        [EditorAttribute(typeof(System.Drawing.Design.FontEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Font LabelFont
        {
            get
            {
                return lblDesc.Font;
            }
            set
            {
                Font temp = lblDesc.Font;
                try
                {
                    // Assigning null makes the label go back to inheriting this control's font,
                    // since WinForms treats Font as an ambient property.
                    lblDesc.Font = value;
                }
                catch (Exception ex)
                {
                    lblDesc.Font = temp;
                }
                //no need handling populated for this root layer object...
                //no need redrawing as base class will take care
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Flat style of the label")]
        public FlatStyle LabelFlatStyle
        {
            get
            {
                return this.lblDesc.FlatStyle;
            }
            set
            {
                FlatStyle temp = this.lblDesc.FlatStyle;
                try
                {
                    this.lblDesc.FlatStyle = value;
                }
                catch (Exception ex)
                {
                    this.lblDesc.FlatStyle = temp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label cursor")]
        public Cursor LabelCursor
        {
            get
            {
                return lblDesc.Cursor;
            }
            set
            {
                Cursor temp = lblDesc.Cursor;
                try
                {
                    // null likewise makes the label inherit the cursor of its parent, as Cursor is
                    // also ambient.
                    lblDesc.Cursor = value;
                }
                catch (Exception ex)
                {
                    lblDesc.Cursor = temp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Border style of the label")]
        public BorderStyle LabelBorderStyle
        {
            get
            {
                return this.lblDesc.BorderStyle;
            }
            set
            {
                BorderStyle temp = this.lblDesc.BorderStyle;
                try
                {
                    this.lblDesc.BorderStyle = value;
                }
                catch (Exception ex)
                {
                    this.lblDesc.BorderStyle = temp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Label background color")]
        public Color LabelBackColor
        {
            get
            {
                return lblDesc.BackColor;
            }
            set
            {
                Color temp = lblDesc.BackColor;
                try
                {
                    // Color.Empty makes the label inherit this control's back color, since
                    // BackColor is ambient in WinForms.
                    lblDesc.BackColor = value;
                }
                catch (Exception ex)
                {
                    lblDesc.BackColor = temp;
                }
            }
        }

        #endregion

        #region search button area

        [Category("Control Setting")]
        [DescriptionAttribute("Search button whether visible")]
        public bool SearchButtonVisible
        {
            get
            {
                return btnSearch.Visible;
            }
            set
            {
                bool btemp = btnSearch.Visible;
                try
                {
                    // Only btnSearch changes here; unlike LabelVisible, no other setting follows
                    // the button's visibility.
                    btnSearch.Visible = value;
                }
                catch (Exception ex)
                {
                    btnSearch.Visible = btemp;
                }
                //control level ... no related resource handling required!!!!!
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button whether enable")]
        public bool SearchButtonEnabled
        {
            get
            {
                return btnSearch.Enabled;
            }
            set
            {
                bool btemp = btnSearch.Enabled;
                try
                {
                    btnSearch.Enabled = value;
                }
                catch (Exception ex)
                {
                    btnSearch.Enabled = btemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button text alignment")]
        public ContentAlignment SearchButtonTextAlign
        {
            get
            {
                return btnSearch.TextAlign;
            }
            set
            {
                ContentAlignment caTemp = btnSearch.TextAlign;
                try
                {
                    btnSearch.TextAlign = value;
                }
                catch (Exception ex)
                {
                    btnSearch.TextAlign = caTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button text content")]
        public string SearchButtonText
        {
            get
            {
                return btnSearch.Text;
            }
            set
            {
                string strTemp = btnSearch.Text;
                try
                {
                    btnSearch.Text = value;
                }
                catch (Exception ex)
                {
                    btnSearch.Text = strTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button text is from right to left")]
        public RightToLeft SearchButtonRightToLeft
        {
            get
            {
                return btnSearch.RightToLeft;
            }
            set
            {
                RightToLeft rtlTemp = btnSearch.RightToLeft;

                try
                {
                    btnSearch.RightToLeft = value;
                }
                catch (Exception ex)
                {
                    btnSearch.RightToLeft = rtlTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button image content")]
        [Browsable(true)]
        [EditorAttribute(typeof(System.Drawing.Design.ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.Drawing.Image SearchButtonImage
        {
            get
            {
                return this.btnSearch.Image;
            }
            set
            {
                System.Drawing.Image imgTemp = this.btnSearch.Image;
                try
                {
                    // An image is scaled when either side exceeds the button, and ScaleImage gets
                    // the whole btnSearch.Size as its target. For example, a 32x16 image on a
                    // 24x24 button is scaled because 32 > 24, while a 20x20 image is used
                    // unchanged; both the check and the target use the button size at the moment
                    // of assignment.
                    if (value != null)
                    {
                        // if the image is larger than the button then we shrink it.
                        if (value.Height > btnSearch.Height || value.Width > btnSearch.Width)
                            btnSearch.Image = ScaleImage(value, btnSearch.Size);
                        else
                            btnSearch.Image = value;

                        // do the drawing
                        this.Invalidate();
                        this.Update();
                    }
                    else
                        btnSearch.Image = null;

                }
                catch (Exception ex)
                {
                    // Any exception, including one thrown by ScaleImage, restores the previous
                    // image and is swallowed without reaching LastException.
                    btnSearch.Image = imgTemp;
                }
            }
        }

        [Category("Control Setting")]
        [DescriptionAttribute("Search button foreground color")]
        public Color SearchButtonForeColor
        {
            get
            {
                return btnSearch.ForeColor;
            }
            set
            {
                Color temp = btnSearch.ForeColor;
                try
                {
                    btnSearch.ForeColor = value;
                }
                catch (Exception ex)
                {
                    btnSearch.ForeColor = temp;
                }
            }
        }



        #endregion

    }
}
