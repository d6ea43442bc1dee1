/*
 * Gives typed access to the one text box `txtEdit` and carries the settings for the file dialogs,
 * folder dialog, error indicator and output culture. Each typed getter checks for blank text,
 * parses the text and falls back to a fixed default (`MinValue`, 0, false or '\0') when the text
 * is blank or cannot be read. Each setter formats a value back into the text, and some of them use
 * `OutputFormatPattern`. Most parses and several formats are bracketed by
 * `ChangeCultureInfo(true)` and `ChangeCultureInfo(false)`. The dialog properties pick the
 * `OpenFileDialog` or the `SaveFileDialog` from `m_SearchField`, and setter failures are kept in
 * `m_objException`.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Globalization;

namespace TextEditBoxControl
{
    /// <summary>
    /// TextEdit Box Control
    /// 
    /// This control can be use for any textbox input/out process, the control itself will
    /// perform various formatting in output and input for the following tpe of fields:
    ///
    /// Supported Field Type / Data Type:
    /// Byte
    /// Char
    /// Long
    /// Decimal
    /// Double
    /// Datetime
    /// Number
    /// Money
    /// String
    /// Time (TimeSpan)
    /// Text
    /// Percentage
    /// Integer
    /// 
    /// </summary>
    public partial class TextEditBox : UserControl
    {
        #region Property
        /// <summary>
        /// Get or Set Timespan value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Description("TimeSpan Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        public TimeSpan TimeSpanValue
        {
            // Returns `TimeSpan.MinValue` for blank text and also for text that `TimeSpan.Parse`
            // rejects, so a caller cannot tell the two apart. The setter treats `MinValue` as
            // "blank", which lets the pair round-trip an empty field.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        //CHANGING THE CULTURE INFORMATION FORMAT AND SET TO DEFAULT
                        this.ChangeCultureInfo(true);
                        // ChangeCultureInfo(true) must come before the parse and
                        // ChangeCultureInfo(false) after it, so text is read with the control's
                        // culture and the previous one is put back. The false call sits in a
                        // finally block, so it also runs when Parse throws.
                        TimeSpan objTimespan;
                        try
                        {
                            // `TimeSpan.Parse` expects the form [-][d.]hh:mm[:ss[.fraction]]. A
                            // lone integer is read as days, so "5" gives five days, and
                            // "1.02:03:04" gives 1 day 2 h 3 min 4 s. An hour field above 23, as
                            // in "25:00", throws and ends up as `MinValue`.
                            objTimespan = TimeSpan.Parse(txtEdit.Text);
                        }
                        finally
                        {
                            this.ChangeCultureInfo(false);
                        }
                        
                        // `objTimespan` is returned only after the finally block has restored the
                        // culture, so the caller never runs under the switched culture.
                        return objTimespan;
                    }
                    else
                        return TimeSpan.MinValue;
                }
                catch (Exception ex)
                {
                    // Getters swallow the failure without recording it in `m_objException`, unlike
                    // the setters. A bad entry therefore leaves no trace beyond the fallback
                    // value.
                    return TimeSpan.MinValue;
                }
            }
            set
            {
                try
                {
                    // `MinValue` is the sentinel for "no value" and becomes empty text, matching
                    // the getter. Other values use `TimeSpan.ToString()`, so 90 minutes is written
                    // as "01:30:00". Neither `OutputFormatPattern` nor the control's culture is
                    // applied to this property.
                    if (value.Equals(TimeSpan.MinValue))
                        txtEdit.Text = string.Empty;
                    else
                        txtEdit.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    // The exception is kept for later inspection, then rethrown with a bare
                    // `throw` so the original stack trace reaches the caller. The setters below
                    // repeat this pattern.
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set DateTime value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.Description("DateTime Value")]
        public DateTime DateTimeValue
        {
            // The text must pass two gates, a non-blank check and then the `IsDate` helper, before
            // `DateTime.Parse` runs. A blank field, a rejected string or a parse exception all
            // give `DateTime.MinValue`.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        // The IsDate pre-check and the parse both run under the control's culture,
                        // which is put back afterwards. Text that fails either step yields
                        // DateTime.MinValue.
                        //CHANGING THE CULTURE INFORMATION FORMAT AND SET TO DEFAULT
                        this.ChangeCultureInfo(true);
                        try
                        {
                            if (Common.DateTimeHelper.CheckDateTime.IsDate(txtEdit.Text))
                            {
                                // Under the control's culture, the order of day and month and the
                                // separators in the text follow that culture, not the thread's
                                // own.
                                DateTime datvaldate = DateTime.Parse(txtEdit.Text);
                            
                                // The return inside the try still passes through the finally
                                // block, so the culture is restored before the value leaves the
                                // getter.
                                return datvaldate;
                            }
                            else
                                return DateTime.MinValue;
                        }
                        finally
                        {
                            this.ChangeCultureInfo(false);
                        }
                    }
                    else
                        return DateTime.MinValue;
                }
                catch (Exception ex)
                {
                    return DateTime.MinValue;
                }
            }
            set
            {
                try
                {
                    // `DateTime.MinValue` writes empty text, which is the same sentinel the getter
                    // returns for blank text, so clearing and reading back are consistent.
                    if (value.Equals(DateTime.MinValue))
                        txtEdit.Text = string.Empty;
                    else
                    {
                        // Formatting happens under the control's culture, so month names and
                        // separators in the output come from that culture. The finally block
                        // restores the previous culture even when `ToString` throws.
                        this.ChangeCultureInfo(true);
                        try
                        {
                            // A non-blank `OutputFormatPattern` such as "yyyy-MM-dd" is used as a
                            // custom format. A pattern that `DateTime.ToString` rejects throws
                            // `FormatException`, which is recorded and rethrown below.
                            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                                txtEdit.Text = value.ToString(this.OutputFormatPattern);
                            else
                                txtEdit.Text = value.ToString();
                        }
                        finally
                        {
                            this.ChangeCultureInfo(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Boolean value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Description("Boolean Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        public Boolean BooleanValue
        {
            // Blank text and any text `Boolean.Parse` rejects both return false, so false and "no
            // entry" look the same to callers.
            get
            {
                try
                {
                    // `Boolean.Parse` accepts "true" or "false" in any letter case, with
                    // surrounding whitespace. Entries such as "1", "yes" or "on" throw
                    // `FormatException` and fall to the catch, giving false.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                        return Boolean.Parse(txtEdit.Text);
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            set
            {
                try
                {
                    // `Boolean.ToString` writes "True" or "False", both of which the getter reads
                    // back. `OutputFormatPattern` is not used for this type.
                    txtEdit.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Byte value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.Description("Byte Value")]
        public byte ByteValue
        {
            // Unlike the other numeric getters, there is no `IsNumeric` gate and no
            // `ChangeCultureInfo` call here. The text goes straight to `Convert.ToByte`, which
            // reads it with the thread's current culture.
            get
            {
                try
                {
                    // `Convert.ToByte` accepts only 0 to 255. "256" or "-1" throw
                    // `OverflowException` and "abc" throws `FormatException`, and the catch turns
                    // each of them into 0.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                        return System.Convert.ToByte(txtEdit.Text);
                    else
                        return 0;
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    // A pattern such as "000" pads the value, so 7 becomes "007". The formatting
                    // runs under whatever culture is current at the time of the call.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                        txtEdit.Text = value.ToString(this.OutputFormatPattern);
                    else
                        txtEdit.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Double value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Description("Double Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.DefaultValue(0)]
        public double DoubleValue
        {
            // Three cases give 0.00: blank text, text the `IsNumeric` helper rejects, and text
            // that `double.Parse` throws on. Only text that passes both checks reaches the culture
            // switch.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        // The `IsNumeric` check runs before the culture is switched, so when it
                        // fails the getter returns without calling `ChangeCultureInfo` at all.
                        if (Common.NumericHelper.CheckNumeric.IsNumeric(txtEdit.Text))
                        {
                            this.ChangeCultureInfo(true);
                            // NumberStyles.Any lets currency symbols, thousands separators,
                            // parentheses and exponents through. "$1,234.50" parses as 1234.5
                            // under en-US. The decimal, long and int getters use narrower styles
                            // and do not accept all of these.
                            double dblValue;
                            try
                            {
                                // "1e3" parses as 1000 and "(5)" as -5, because `NumberStyles.Any`
                                // allows exponents and parenthesised negatives.
                                dblValue = double.Parse(txtEdit.Text, NumberStyles.Any);
                            }
                            finally
                            {
                                this.ChangeCultureInfo(false);
                            }
                            return dblValue;
                        }
                        else
                            return 0.00;
                    }
                    else
                        return 0.00;
                }
                catch (Exception ex)
                {
                    return 0.00;
                }
            }
            // The value is first passed through the optional rounding object, then formatted into
            // the text. The getter reads that text back, so rounding applied here is what a later
            // `DoubleValue` read returns.
            set
            {
                try
                {
                    double dblValue = value;

                    // Rounding happens only when a rounding object exists and
                    // `m_blnUseDefineRoundClass` is set. Otherwise the value is formatted
                    // unchanged.
                    if (m_clsNumRound != null && m_blnUseDefineRoundClass)
                        dblValue = m_clsNumRound.GetRoundValue(dblValue);

                    // With a pattern such as "N2", 1234.5 is written as "1,234.50" under a culture
                    // that groups with commas and uses a dot for decimals. With no pattern,
                    // `double.ToString()` writes the shortest form under the control's culture.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                    {
                        // The culture switch brackets only the `ToString` call, so the decimal
                        // separator and grouping in the text come from the control's culture, the
                        // same culture the getter parses with.
                        this.ChangeCultureInfo(true);
                        txtEdit.Text = dblValue.ToString(this.OutputFormatPattern);
                        this.ChangeCultureInfo(false);
                    }
                    else
                    {
                        this.ChangeCultureInfo(true);
                        txtEdit.Text = dblValue.ToString();
                        this.ChangeCultureInfo(false);
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Decimal value in string format base on given output format
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Decimal Value")]
        public decimal DecimalValue
        {
            // This follows the same gates as `DoubleValue`: blank text, a failed `IsNumeric` check
            // or a parse exception all return zero.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        if (Common.NumericHelper.CheckNumeric.IsNumeric(txtEdit.Text))
                        {
                            this.ChangeCultureInfo(true);
                            decimal decValue;
                            try
                            {
                                // `decimal.Parse` uses its default `NumberStyles.Number`. That
                                // allows a sign, whitespace, thousands separators and a decimal
                                // point, but not a currency symbol or an exponent. So "1,234.56"
                                // parses, while "$5" or "1e3" throw and yield zero here.
                                decValue = decimal.Parse(txtEdit.Text);
                            }
                            finally
                            {
                                this.ChangeCultureInfo(false);
                            }
                            // `decValue` is returned only after the finally block has put the
                            // previous culture back.
                            return decValue;
                        }
                        else
                            return (new decimal(0.00));
                    }
                    else
                        return (new decimal(0.00));
                }
                catch (Exception ex)
                {
                    return (new decimal(0.00));
                }
            }
            set
            {
                try
                {
                    // The decimal is converted to double so that it goes through the same rounding
                    // object and formatting steps as `DoubleValue`. The text written is therefore
                    // the formatted double.
                    double dblValue = decimal.ToDouble(value);

                    if (m_clsNumRound != null && m_blnUseDefineRoundClass)
                        dblValue = m_clsNumRound.GetRoundValue(dblValue);

                    // The pattern handling and the culture bracketing match the `DoubleValue`
                    // setter, so both properties produce identical text for the same number.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                    {
                        this.ChangeCultureInfo(true);
                        txtEdit.Text = dblValue.ToString(this.OutputFormatPattern);
                        this.ChangeCultureInfo(false);
                    }
                    else
                    {
                        this.ChangeCultureInfo(true);
                        txtEdit.Text = dblValue.ToString();
                        this.ChangeCultureInfo(false);
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Long value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.Description("Long Value")]
        [System.ComponentModel.Browsable(true)]
        public long LongValue
        {
            // Blank text, text the `IsNumeric` check rejects, and text that fails the parse all
            // return 0.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        if (Common.NumericHelper.CheckNumeric.IsNumeric(txtEdit.Text))
                        {
                            this.ChangeCultureInfo(true);
                            long lngValue;
                            try
                            {
                                // `Integer | AllowThousands` accepts a sign, whitespace and group
                                // separators, so "1,234" gives 1234. A decimal point makes "12.5"
                                // throw `FormatException`, and a number beyond the long range
                                // throws `OverflowException`, so both return 0.
                                lngValue = long.Parse(txtEdit.Text, NumberStyles.Integer | NumberStyles.AllowThousands);
                            }
                            finally
                            {
                                this.ChangeCultureInfo(false);
                            }
                            return lngValue;
                        }
                        else
                            return 0;
                    }
                    else
                        return 0;
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    // Uses `OutputFormatPattern` when set, for example "N0" turns 1234567 into
                    // "1,234,567". There is no culture switch here, so grouping follows the thread
                    // culture at the time of the call.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                        txtEdit.Text = value.ToString(this.OutputFormatPattern);
                    else
                        txtEdit.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Integer value in string format base on given output format
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Integer Value")]
        [System.ComponentModel.Category("Control Input / Output Section")]
        public int IntegerValue
        {
            // This works like `LongValue` but with int's range. A value above `int.MaxValue`, such
            // as "3,000,000,000", overflows and the getter returns 0.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        if (Common.NumericHelper.CheckNumeric.IsNumeric(txtEdit.Text))
                        {
                            this.ChangeCultureInfo(true);
                            int lngValue;
                            try
                            {
                                // A pattern setter that adds group separators stays readable here,
                                // because `AllowThousands` is included in the styles. Decimal
                                // places in the text still make the parse fail.
                                lngValue = int.Parse(txtEdit.Text, NumberStyles.Integer | NumberStyles.AllowThousands);
                            }
                            finally
                            {
                                this.ChangeCultureInfo(false);
                            }
                            return lngValue;
                        }
                        else
                            return 0;
                    }
                    else
                        return 0;
                }
                catch (Exception ex)
                {
                    return 0;
                }
            }
            set
            {
                try
                {
                    // The output pattern is applied without the culture bracketing that
                    // `DoubleValue` uses. A pattern that adds decimals, such as "F2", writes text
                    // that the getter then reads as 0.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.OutputFormatPattern))
                        txtEdit.Text = value.ToString(this.OutputFormatPattern);
                    else
                        txtEdit.Text = value.ToString();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Get or Set string value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Category("Control Input / Output Section")]
        [System.ComponentModel.Description("String Value")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        public string StringValue
        {
            // Leading and trailing spaces typed by the user are dropped from the returned value.
            // Unlike the other getters, a failure here is recorded and rethrown rather than
            // replaced by a default.
            get
            {
                try
                {
                    return txtEdit.Text.Trim();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
            set
            {
                try
                {
                    // A null value clears the field instead of throwing. Any other value is
                    // trimmed before it is stored, so "  ab " is written as "ab".
                    if (value != null)
                        txtEdit.Text = value.Trim();
                    else
                        txtEdit.Text = string.Empty;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set Char value in string format base on given output format
        /// </summary>
        [System.ComponentModel.Description("Char Value")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue('\0')]
        [System.ComponentModel.Category("Control Input / Output Section")]
        public char CharValue
        {
            // Blank text gives '\0', and otherwise the first character of the text is returned.
            // Both branches of the length check end up with that same first character.
            get
            {
                try
                {
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtEdit.Text))
                    {
                        // "abc" returns 'a'. Whitespace is not trimmed, so " x" returns ' ' rather
                        // than 'x'.
                        if (txtEdit.Text.Length == 1)
                            return char.Parse(txtEdit.Text);
                        else
                            return char.Parse(txtEdit.Text.Substring(0, 1));
                    }
                    else
                        return '\0';
                }
                catch (Exception ex)
                {
                    return '\0';
                }
            }
            set
            {
                try
                {
                    // The character's string is trimmed before it is written, so a whitespace
                    // character such as ' ' becomes empty text rather than a single space.
                    txtEdit.Text = value.ToString().Trim();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get or Set field search value validation setting, whether to validate the content in the text field
        /// using search process, m_SearchField must true, default to false
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("Whether needs to validate the search record if the field is searchable")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("Control Setting")]
        public bool WhetherValidateSearchRecord
        {
            get
            {
                return m_blnValidateSearchRecordExist;
            }
            // The old value is saved before the assignment. If anything throws, the old value is
            // restored and the exception is recorded. The inner `throw` is caught by the empty
            // catch, so this setter never passes an exception to its caller.
            set
            {
                bool blnTemp = m_blnValidateSearchRecordExist;
                try
                {
                    m_blnValidateSearchRecordExist = value;
                }
                catch (Exception ex)
                {
                    try
                    {
                        m_objException = ex;
                        m_blnValidateSearchRecordExist = blnTemp;
                        throw;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box accepts only valid Win32 file names
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("whether the dialog box accepts only valid Win32 file names")]
        [System.ComponentModel.DefaultValue(true)]
        public bool FileDialogValidateNames
        {
            get
            {
                // Reads the setting from whichever dialog `m_SearchField` selects. In any other
                // mode it returns true, the same value as the `DefaultValue` attribute, so the
                // designer shows no change.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.ValidateNames;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.ValidateNames;
                    default:
                        return true;
                }
            }
            set
            {
                try
                {
                    // Writes only to the dialog that the current `m_SearchField` selects, and in
                    // any other mode the value is silently dropped. `m_SearchField` therefore has
                    // to be set before this and the other `FileDialog` properties are assigned.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.ValidateNames = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.ValidateNames = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box restores the current directory before closing
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("whether the dialog box restores the current directory before closing")]
        [System.ComponentModel.DefaultValue(false)]
        public bool FileDialogRestoreDirectory
        {
            get
            {
                // The fallback false for modes without a file dialog matches the `DefaultValue`
                // attribute.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.RestoreDirectory;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.RestoreDirectory;
                    default:
                        return false;
                }
            }
            set
            {
                try
                {
                    // Like every setting in this group, the value lands only on the dialog for the
                    // current mode, so the open and save dialogs can hold different values.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.RestoreDirectory = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.RestoreDirectory = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the initial directory displayed by the file dialog box
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("the initial directory displayed by the file dialog box")]
        [System.ComponentModel.DefaultValue("")]
        public string FileDialogInitialDirectory
        {
            get
            {
                // Modes without a file dialog report an empty string, which matches
                // `DefaultValue("")`.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.InitialDirectory;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.InitialDirectory;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                try
                {
                    // The path is passed to the dialog as given; this setter does not check
                    // whether the directory exists.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.InitialDirectory = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.InitialDirectory = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        
        /// <summary>
        /// Gets or sets the index of the filter currently selected in the file dialog box
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("the index of the filter currently selected in the file dialog box")]
        [System.ComponentModel.DefaultValue(1)]
        public int FileDialogFilterIndex
        {
            get
            {
                // `FilterIndex` is 1-based in `FileDialog`, so the fallback of 1 means the first
                // filter pair. For example, with "Text (*.txt)|*.txt|All (*.*)|*.*", index 2
                // selects "All".
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.FilterIndex;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.FilterIndex;
                    default:
                        return 1;
                }
            }
            set
            {
                try
                {
                    // The index is passed through without a range check against the number of
                    // filter pairs in `FileDialogFileFilter`.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.FilterIndex = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.FilterIndex = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box returns the location of the file referenced by the shortcut or whether it returns the location of the shortcut (.lnk)
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog whether returns the location of the file referenced by the shortcut or whether it returns the location of the shortcut (.lnk)")]
        [System.ComponentModel.DefaultValue(true)]
        public bool FileDialogDereferenceLinks
        {
            get
            {
                // When the dialog's value is true, picking a .lnk shortcut returns the path of its
                // target. When it is false, the path of the .lnk file itself is returned.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.DereferenceLinks;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.DereferenceLinks;
                    default:
                        return true;
                }
            }
            set
            {
                try
                {
                    // Other modes ignore the value, so a later read reports true again whatever
                    // was assigned.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.DereferenceLinks = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.DereferenceLinks = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays an error if the user specifies a path
        /// that does not exist
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog check path whether exists")]
        [System.ComponentModel.DefaultValue(true)]
        public bool FileDialogCheckPathExists
        {
            get
            {
                // The fallback true matches both the `DefaultValue` attribute and the dialogs' own
                // default for this setting.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.CheckPathExists;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.CheckPathExists;
                    default:
                        return true;
                }
            }
            set
            {
                try
                {
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.CheckPathExists = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.CheckPathExists = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies
        /// a file name that does not exist
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog check file whether exists")]
        [System.ComponentModel.DefaultValue(false)]
        public bool FileDialogCheckFileExist
        {
            get
            {
                // This maps to the dialog's `CheckFileExists`. Both dialog types have this
                // property, so the same switch serves both.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.CheckFileExists;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.CheckFileExists;
                    default:
                        return false;
                }
            }
            set
            {
                try
                {
                    // For the save dialog a true value requires an existing file, which is unusual
                    // for saving. The value is still stored as given.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.CheckFileExists = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.CheckFileExists = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box automatically adds an extension to a file name if the user omits the extension
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog whether add file extension")]
        [System.ComponentModel.DefaultValue(true)]
        public bool FileDialogAddExtension
        {
            get
            {
                // Works together with `FileDialogDefaultFileExt`. When true, a name typed without
                // an extension gets the default extension or one from the active filter.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.AddExtension;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.AddExtension;
                    default:
                        return true;
                }
            }
            set
            {
                try
                {
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.AddExtension = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.AddExtension = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the default file name extension
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog default file extension")]
        [System.ComponentModel.DefaultValue("")]
        public string FileDialogDefaultFileExt
        {
            get
            {
                switch (this.m_SearchField)
                {
                    // The extension is stored without checks. With `DefaultExt` "txt" and
                    // `AddExtension` on, a typed name "notes" is returned as "notes.txt".
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.DefaultExt;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.DefaultExt;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                try
                {
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.DefaultExt = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.DefaultExt = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets the file dialog box title
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog box title")]
        [System.ComponentModel.DefaultValue("")]
        public string FileDialogTitle
        {
            get
            {
                // This is the only property in the group that also serves `OpenFolderDialog`,
                // where the title maps to the folder dialog's `Description` text.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.Title;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.Title;
                    case enumSearchableField.OpenFolderDialog:
                        return this.FolderBrowserDialog.Description;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                try
                {
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.Title = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.Title = value;
                            break;
                        // In folder mode this writes `FolderBrowserDialog.Description` directly.
                        // It is a separate store from `m_FolderBrowerDesc`, which
                        // `FolderDialogDescription` sets.
                        case enumSearchableField.OpenFolderDialog:
                            this.FolderBrowserDialog.Description = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets the file dialog box filter selection
        /// For Example:
        /// txt files (*.txt)|*.txt|All files (*.*)|*.*
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File dialog box filter selection e.g.: txt files (*.txt)|*.txt|All files (*.*)|*.*")]
        [System.ComponentModel.DefaultValue(false)]
        public string FileDialogFileFilter
        {
            get
            {
                // The filter is pairs of "label|pattern" joined by "|", as in the summary example.
                // Modes without a file dialog report an empty string.
                switch (this.m_SearchField)
                {
                    case enumSearchableField.OpenFileDialog:
                        return this.OpenFileDialog.Filter;
                    case enumSearchableField.SaveFileDialog:
                        return this.SaveFileDialog.Filter;
                    default:
                        return string.Empty;
                }
            }
            set
            {
                try
                {
                    // A filter string that `FileDialog` rejects, such as one label with no pattern
                    // after it, throws `ArgumentException`. The catch records it and rethrows.
                    switch (this.m_SearchField)
                    {
                        case enumSearchableField.OpenFileDialog:
                            this.OpenFileDialog.Filter = value;
                            break;
                        case enumSearchableField.SaveFileDialog:
                            this.SaveFileDialog.Filter = value;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dialog box allow multi-select
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("File Dialog whether allows multi-select file(s)")]
        [System.ComponentModel.DefaultValue(false)]
        public bool FileDialogAllowMultiSelect
        {
            get
            {
                // Not routed by `m_SearchField`: `SaveFileDialog` has no `Multiselect` property,
                // so this always reads and writes the open dialog, whatever the current mode.
                return this.OpenFileDialog.Multiselect;
            }
            set
            {
                try
                {
                    this.OpenFileDialog.Multiselect = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Whether show errror when selected file not exist during the control is file dialog input
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("Whether show errror when selected file not exist during the control is file dialog input")]
        [System.ComponentModel.DefaultValue("")]
        public bool ShowErrorWhenSelectedFileNotExist
        {
            get
            {
                return this.m_blnShowErrorWhenFileNotExist;
            }
            set
            {
                try
                {
                    // On failure the flag is forced to true instead of the previous value, and the
                    // exception is recorded but not rethrown.
                    this.m_blnShowErrorWhenFileNotExist = value;
                }
                catch (Exception ex)
                {
                    this.m_blnShowErrorWhenFileNotExist = true;
                    m_objException = ex;
                }
            }
        }

        /// <summary>
        /// Gets or sets the error indicator message
        /// </summary>
        [System.ComponentModel.Description("Error indicator message")]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        public string ErrorIndicatorMessage
        {
            get { return m_strErrorInputMSG; }
            set
            {
                try
                {
                    // A null or blank value is ignored, so the stored message is kept and this
                    // setter cannot clear it.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                    {
                        // The message is stored trimmed, so "  Required " is kept as "Required".
                        m_strErrorInputMSG = value.Trim();

                        // The second check tests the trimmed message together with
                        // `m_blnShowErrorIndicator`. The message is always stored, but it is shown
                        // only when the indicator is enabled.
                        if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strErrorInputMSG) && m_blnShowErrorIndicator)
                        {
                            // Clearing the error provider first leaves only the new message on
                            // `txtEdit`. Focusing the control afterwards brings it to the user's
                            // attention.
                            this.ClearTextBoxErrorProvider();
                            errPTextEditBox.SetError(txtEdit, m_strErrorInputMSG);
                            this.Focus();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the message is emptied before rethrowing, so a later read never
                    // returns a partly applied value.
                    m_strErrorInputMSG = string.Empty;
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets folder browser dialog box description
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("Folder dialog box description")]
        [System.ComponentModel.DefaultValue("")]
        public string FolderDialogDescription
        {
            get
            {
                return m_FolderBrowerDesc;
            }
            set
            {
                try
                {
                    // Only the field is updated here. Nothing in this setter touches
                    // `FolderBrowserDialog` itself.
                    m_FolderBrowerDesc = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets or sets show new folder button in folder browser dialog box
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("Folder dialog box shows 'New Folder' button")]
        [System.ComponentModel.DefaultValue(false)]
        public bool FolderDialogShowNewButton
        {
            get
            {
                return m_ShowNewFolderButton;
            }
            set
            {
                try
                {
                    // Stored in a field only. This setter does not apply it to the folder dialog.
                    m_ShowNewFolderButton = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    throw;
                }
            }
        }

        /// <summary>
        /// Attach Validation ErrorIndicator to text input control
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        [System.ComponentModel.Description("Show Error Indicator When inputting error occur")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowErrorIndicator
        {
            get
            {
                return m_blnShowErrorIndicator;
            }
            set
            {
                bool blnTempError = m_blnShowErrorIndicator;
                try
                {
                    // The control's size is recalculated right after the flag changes, so the
                    // layout matches the new setting. If that throws, the flag is put back and the
                    // exception is recorded but not rethrown.
                    m_blnShowErrorIndicator = value;
                    this.CalculateControlHeightWidth();
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    m_blnShowErrorIndicator = blnTempError;
                }
            }
        }

        /// <summary>
        /// Allow text content to be select when control gotfocus
        /// </summary>                                
        [System.ComponentModel.Description("Select the text content when textbox is got focus")]
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Control Setting")]
        public bool SelectTextWhenFocus
        {
            get
            {
                return m_blnSelectTextWhenFocus;
            }
            set
            {
                bool blnTempSelect = m_blnSelectTextWhenFocus;
                try
                {
                    // The old value is restored if the assignment fails, and the exception is kept
                    // without being rethrown.
                    m_blnSelectTextWhenFocus = value;
                }
                catch (Exception ex)
                {
                    m_objException = ex;
                    m_blnSelectTextWhenFocus = blnTempSelect;
                }
            }
        }

        /// <summary>
        /// Gets or sets for output culture information, the output will change based on the culture information
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("TextBox output format base on the culture information")]
        [System.ComponentModel.DefaultValue(enumCultureInfo.English_United_States)]
        [System.ComponentModel.Category("Control Setting")]
        public enumCultureInfo OutputFormatCultureInfo
        {
            get
            {
                return m_enumFormatCulture;
            }
            set
            {
                // The current enum value is saved so that it can be restored if building the new
                // culture fails.
                enumCultureInfo m_TempSpecificCulture = m_enumFormatCulture;

                try
                {
                    m_enumFormatCulture = value;

                    if (m_cultChanged != null)
                        m_cultChanged = null;

                    // The enum's integer value is used as the culture identifier.
                    // `useUserOverride` false makes the culture ignore the user's regional
                    // overrides in the operating system, so output is the same on every machine
                    // for the same enum value.
                    m_cultChanged = new CultureInfo((int)m_enumFormatCulture, false);
                }
                catch (Exception ex)
                {
                    try
                    {
                        // An identifier that `CultureInfo` rejects throws. The enum is then
                        // restored and the exception recorded, and the empty catch swallows the
                        // rethrow, so the caller sees no error.
                        m_enumFormatCulture = m_TempSpecificCulture;
                        m_objException = ex;
                        throw;
                    }
                    catch { }
                }
            }
        }
       
        #endregion

    }
}
