/*
 * Replaces the grid's built-in cell editor with a KeyTrapTextBox for one DataGrid column. When the
 * grid calls Edit, the column lays its own box over the cell by copying the position, size, text
 * and look of the base TextBox. It then hides the base box, and for a visible cell it focuses the
 * box and selects its text. When the box is validated it hides itself and repaints the column.
 * Commit writes the box text back to the bound row only while the editing flag is set, and returns
 * true either way.
 */
using System.Windows.Forms;
using System.Drawing;


namespace SearchFormClass
{

    /// <summary> 
    /// Allows editing the contents of the KeyTrapTextBox control.
    /// </summary>
    /// 
    [System.Serializable]
    public class DataGridKeyTrapTextBoxColumn : System.Windows.Forms.DataGridTextBoxColumn
    {
        /// <summary>
        /// Editor shown over the cell in place of the base TextBox; the property setter can swap
        /// it, but the Validated handler is attached only to the box created in the constructor.
        /// </summary>
        private SearchFormClass.KeyTrapTextBox _keyTrapTextBox;
        /// <summary>
        /// Edit records here the currency manager and row it was last called with.
        /// </summary>
        private CurrencyManager _source;
        private int _rowNum;
        /// <summary>
        /// Gate for Commit: text is written to the data source only while this is true, and Commit
        /// clears it before writing, so a second Commit writes nothing.
        /// </summary>
        private bool _isEditing;

        /// <summary> 
        /// Initializes a new instance of the KeyTrapTextBoxColumn class. 
        /// </summary>
        /// 
        public DataGridKeyTrapTextBoxColumn()
            : base()
        {

            // Resets every field, the editor included, to null or zero, so the box has to be
            // created after this call.
            InitialVar();
            _keyTrapTextBox = new KeyTrapTextBox();
            _keyTrapTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // When an edit is validated, LeaveKeyTrapTextBox hides the box and repaints the
            // column.
            _keyTrapTextBox.Validated += new System.EventHandler(LeaveKeyTrapTextBox);
        }

        /// <summary> 
        /// Gets or sets the associated KeyTrapTextBox control used to display the selected table column styles.
        /// </summary>
        /// 
        public SearchFormClass.KeyTrapTextBox KeyTrapTextBox
        {

            get
            {

                return _keyTrapTextBox;

            }
            set
            {

                try
                {
                    _keyTrapTextBox = value;

                }
                catch (System.Exception)
                {

                    throw;

                }
            }
        }

        private void LeaveKeyTrapTextBox(System.Object sender, System.EventArgs e)
        {
            _keyTrapTextBox.Hide();
            // Repaints the column so the cell shows its drawn value again once the box is gone.
            this.Invalidate();
        }

        /// <summary> 
        /// Commit the column value to the datasource when the cell leave.
        /// </summary>
        /// 
        protected override bool Commit(CurrencyManager dataSource, int rowNum)
        {
            if (_isEditing)
            {

                _isEditing = false;
                // Stores the key trap box's text, not the base TextBox's text, as the cell value
                // for this row.
                SetColumnValueAtRow(dataSource, rowNum, _keyTrapTextBox.Text);
            }
            return true;
        }

        /// <summary> 
        /// Sets the location and size of the KeyTrapTextBox to the grid cell being edited.
        /// </summary>
        /// 
        protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            try
            {
                // The base editor is positioned only for visible cells; for hidden ones, the
                // geometry copied below is whatever the base TextBox last held.
                if (cellIsVisible) base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
                int Record = source.Count;


                _rowNum = rowNum;
                _source = source;
                // Giving the box the same parent as the base TextBox keeps the copied Location in
                // the same coordinates.
                _keyTrapTextBox.Parent = this.TextBox.Parent;
                _keyTrapTextBox.Location = this.TextBox.Location;
                _keyTrapTextBox.Size = new System.Drawing.Size(this.TextBox.Size.Width, this.TextBox.Size.Height);
                _keyTrapTextBox.Left = this.TextBox.Left;
                _keyTrapTextBox.Top = this.TextBox.Top;
                _keyTrapTextBox.Height = this.TextBox.Height;
                _keyTrapTextBox.Width = this.TextBox.Width;
                _keyTrapTextBox.Text = this.TextBox.Text;
                // Hides the base editor so only the key trap box takes input over the cell.
                this.TextBox.Visible = false;
                _keyTrapTextBox.Font = this.TextBox.Font;
                _keyTrapTextBox.ForeColor = this.TextBox.ForeColor;
                _keyTrapTextBox.BackColor = this.TextBox.BackColor;
                _keyTrapTextBox.BorderStyle = this.TextBox.BorderStyle;
                _keyTrapTextBox.Enabled = this.TextBox.Enabled;
                _keyTrapTextBox.ReadOnly = this.TextBox.ReadOnly;
                _keyTrapTextBox.TextAlign = this.TextBox.TextAlign;
                if (cellIsVisible)
                {
                    _keyTrapTextBox.Visible = true;
                    _keyTrapTextBox.Focus();
                }
                else
                    _keyTrapTextBox.Visible = false;
                if (_keyTrapTextBox.Visible)
                {

                    // Selecting all the text lets the first keystroke replace the value; a cell
                    // holding "abc" gets Select(0, 3).
                    if (_keyTrapTextBox.Text.Length > 0)
                        _keyTrapTextBox.Select(0, _keyTrapTextBox.Text.Length);

                    // Repaints only the rectangle of the edited cell.
                    this.DataGridTableStyle.DataGrid.Invalidate(bounds);
                }
            }
            catch
            {
            }
        }

        private void InitialVar()
        {
            _keyTrapTextBox = null;
            _source = null;
            _rowNum = 0;
            _isEditing = false;
        }
    }
}
