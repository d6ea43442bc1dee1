using System;
using System.Windows.Forms;
using System.Drawing;

namespace DataGridComboBoxColumn
{
    /// <summary>
    /// Text column that asks CheckCellEnabled, on every paint and every edit, whether a cell is
    /// enabled. Disabled cells get the not-enabled brush and never open the edit box.
    /// </summary>
    public class DataGridEnableTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
    {
        public delegate void EnableCellEventHandler(object sender, DataGridEnableEventArgs e);

        /// <summary>
        /// Handlers receive the row and the column index given to the constructor, and set
        /// EnableValue. With no subscriber every cell counts as enabled.
        /// </summary>
        public event EnableCellEventHandler CheckCellEnabled;

        private System.Drawing.Brush _NotEnabledBackBrush;
        private bool _isEditing;
        private System.Windows.Forms.CurrencyManager _source;

        private int _col = 0;
        private int _rowNum = 0;

        public DataGridEnableTextBoxColumn(int column)
        {
            _col = column;
            _NotEnabledBackBrush = System.Drawing.Brushes.DarkGray;
            _source = null;

            // Define event handler to support editing while datagrid in ReadOnly mode.
            this.TextBox.Validated += new EventHandler(ValidatedTextBox);
        }

        public DataGridEnableTextBoxColumn(int column, System.Drawing.Brush backbrush)
        {
            _col = column;
            _NotEnabledBackBrush = backbrush;
            _source = null;

            // Define event handler to support editing while datagrid in ReadOnly mode.
            this.TextBox.Validated += new EventHandler(ValidatedTextBox);
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            try
            {
                bool b = true;
                DataGridEnableEventArgs e = new DataGridEnableEventArgs(rowNum, _col, b, _NotEnabledBackBrush);
                // Call the Custom Evnet to find out what is the value
                if (CheckCellEnabled != null)
                    CheckCellEnabled(this, e);
                // Only the background changes, so a disabled cell still shows its text in
                // foreBrush.
                if (e.EnableValue == false)
                    backBrush = _NotEnabledBackBrush;

                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
            catch
            {
            }
        }

        protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                bool b = true;
                DataGridEnableEventArgs e = new DataGridEnableEventArgs(rowNum, _col, b, _NotEnabledBackBrush);
                // Call the Custom Evnet to find out what is the value
                if (CheckCellEnabled != null)
                    CheckCellEnabled(this, e);

                if (e.EnableValue == true)
                {
                    _isEditing = true;
                    // Kept because ValidatedTextBox has no CurrencyManager or row of its own, and
                    // it writes back to this row.
                    _source = source;
                    _rowNum = rowNum;
                    base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                }
                else
                {
                    // Cleared so a later Commit or Validated does not write the text box into a
                    // disabled cell.
                    _isEditing = false;
                }
            }
            catch
            {
            }
        }

        // Enable editing in ReadOnly mode
        // Override the Commit virtual method
        // This method is called when all editing is complete.
        // Here, we just retrive the text from the TextBox and set
        // it as the value for the appropriate row and column.
        protected override bool Commit(System.Windows.Forms.CurrencyManager dataSource, int rowNum)
        {
            if (_isEditing)
            {
                // Cleared before writing so the Validated handler that follows does not write the
                // same text again.
                _isEditing = false;
                this.SetColumnValueAtRow(dataSource, rowNum, this.TextBox.Text);
            }
            // Always true, even when nothing was written, so the grid never treats the commit as
            // failed.
            return true;
        }

        // Enable editing in ReadOnly mode
        // Event handler for the validated event
        private void ValidatedTextBox(object sender, EventArgs e)
        {
            try
            {
                if (_isEditing == true)
                {
                    this.SetColumnValueAtRow(_source, _rowNum, this.TextBox.Text);
                    _isEditing = false;
                    this.Invalidate();
                }
            }
            catch
            {
                _isEditing = false;
            }
            finally
            {
                try
                {
                    // Runs even when the write throws, so the box is always hidden and emptied.
                    this.TextBox.Hide();
                    this.TextBox.Text = string.Empty;
                }
                catch
                {
                }
            }
        }
    }

    [Serializable()]
    public class NoKeyUpCombo : System.Windows.Forms.ComboBox
    {
        int WM_KEYUP = 0x0101;
        public NoKeyUpCombo() { }

        protected override void WndProc(ref Message m)
        {
            if(m.Msg == WM_KEYUP)
                return;
            base.WndProc(ref m);
        }
    }
}
