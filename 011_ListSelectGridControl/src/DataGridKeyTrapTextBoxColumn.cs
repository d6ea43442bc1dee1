/*
 * Lays a KeyTrapTextBox over the grid's own edit TextBox, so a cell in this column is edited in
 * that box. When a cell enters edit, Edit lets the base class position and fill the built-in
 * TextBox. It then copies that box's parent, bounds, text and appearance onto the overlay and
 * hides the built-in box. When the overlay passes validation, LeaveKeyTrapTextBox hides it and
 * repaints the column. Commit writes the overlay's text back to the row only while _isEditing is
 * set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ListSelectGridControl
{
#region Class level comment
    /// <summary>
    /// Extend DataGridTextBoxColumn to add new control by Edit Function
    /// </summary>
#endregion
    [Serializable]
    public class DataGridKeyTrapTextBoxColumn : DataGridTextBoxColumn
    {

        #region Initial Private Variable
        private KeyTrapTextBox _keyTrapTextBox;
        private CurrencyManager _source;
        private int _rowNum;
        private bool _isEditing;
        #endregion

        public DataGridKeyTrapTextBoxColumn()
        {
            // InitialVar nulls _keyTrapTextBox, so it must run before the box is created, or the
            // new box would be lost.
            InitialVar();
            _keyTrapTextBox = new KeyTrapTextBox();
            _keyTrapTextBox.BorderStyle = BorderStyle.None;
            // Validated fires after the overlay loses focus and passes validation, which is when
            // it is taken off the grid.
            _keyTrapTextBox.Validated += new EventHandler(LeaveKeyTrapTextBox);
        }

        #region Property
        #region Comment
        /// <summary>
        /// Get or set KeyTrapTextBox setting.
        /// </summary>
        #endregion
        public KeyTrapTextBox KeyTrapTextBox
        {
            get { return _keyTrapTextBox; }
            set 
            {
                try
                {
                    // A box assigned here does not get the Validated handler wired in the
                    // constructor, so LeaveKeyTrapTextBox will not hide it.
                    _keyTrapTextBox = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        #endregion

        #region Comment
        /// <summary>
        /// Force to hide from the Grid.
        /// </summary>
        /// <param name="sender">Component calling the method</param>
        /// <param name="e">Event arguments</param>
        #endregion
        private void LeaveKeyTrapTextBox(object sender, EventArgs e)
        {
            _keyTrapTextBox.Hide();
            // Repainting the column redraws the cell's normal text where the overlay was.
            this.Invalidate();
        }


        #region Comment
        /// <summary>
        /// Save the content of the Text into the original TextBox.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="rowNum"></param>
        /// <returns></returns>
        #endregion
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            // The flag is cleared before writing, so a repeated Commit does not write the same
            // text twice. Commit reports success even when nothing was written.
            if (_isEditing)
            {
                _isEditing = false;
                this.SetColumnValueAtRow(dataSource, rowNum, _keyTrapTextBox.Text);
            }
            return true;
        }

        #region Comment
        /// <summary>
        /// Apply appearance and the size of TextBox from DataGridTextBoxColumn to KeyTrapTextBox
        /// and render KeyTrapTextBox on the grid for processing with DataGridTextBox's action.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="rowNum"></param>
        /// <param name="bounds"></param>
        /// <param name="readOnly"></param>
        /// <param name="instantText"></param>
        /// <param name="cellIsVisible"></param>
        #endregion
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                // The overlay copies the built-in TextBox's bounds and text, so base.Edit must run
                // first. For an off-screen cell it is skipped, and the box keeps its previous
                // values.
                if (cellIsVisible) base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                int Count = source.Count;
                _rowNum = rowNum;
                _source = source;
                // Sharing the parent puts Location, Left and Top in the same client coordinates as
                // the built-in box.
                _keyTrapTextBox.Parent = TextBox.Parent;
                _keyTrapTextBox.Location = TextBox.Location;
                _keyTrapTextBox.Size = new Size(TextBox.Size.Width, TextBox.Size.Height);
                _keyTrapTextBox.Left = TextBox.Left;
                _keyTrapTextBox.Top = TextBox.Top;
                _keyTrapTextBox.Height = TextBox.Height;
                _keyTrapTextBox.Width = TextBox.Width;
                _keyTrapTextBox.Text = TextBox.Text;
                // The built-in box is hidden so only the overlay shows and takes input in the
                // cell.
                TextBox.Visible = false;
                _keyTrapTextBox.Font = TextBox.Font;
                _keyTrapTextBox.ForeColor = TextBox.ForeColor;
                _keyTrapTextBox.BackColor = TextBox.BackColor;
                _keyTrapTextBox.BorderStyle = TextBox.BorderStyle;
                _keyTrapTextBox.Enabled = TextBox.Enabled;
                _keyTrapTextBox.ReadOnly = TextBox.ReadOnly;
                _keyTrapTextBox.TextAlign = TextBox.TextAlign;
                if (cellIsVisible)
                {
                    _keyTrapTextBox.Visible = true;
                    // Focus sends keystrokes to the overlay, not to the grid.
                    _keyTrapTextBox.Focus();
                }
                else _keyTrapTextBox.Visible = false;
                if (_keyTrapTextBox.Visible)
                {
                    // Selecting all the text means the first key typed replaces the value. Empty
                    // text is skipped.
                    if (_keyTrapTextBox.Text.Length > 0) _keyTrapTextBox.Select(0, _keyTrapTextBox.Text.Length);
                    // Only the edited cell's rectangle is repainted.
                    DataGridTableStyle.DataGrid.Invalidate(bounds);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Resets the fields to their empty state: no box, no source, row 0, not editing.
        /// </summary>
        private void InitialVar()
        {
            _keyTrapTextBox = null;
            _source = null;
            _rowNum = 0;
            _isEditing = false;
        }
    }
}
