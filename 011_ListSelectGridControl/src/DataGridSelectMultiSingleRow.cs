/*
 * A DataGrid that, while MultiSelectOption is false, keeps at most one row selected through
 * clicks. OnMouseDown tracks the last selected row in oldSelectedRow, where -1 means none. A cell
 * click clears that row, and a row-header click clears it and selects the clicked row instead.
 * Mouse moves with the left button held never reach the base grid. ScrollToRow drives the grid's
 * vertical scroll handler for a non-empty DataTable source. Two private helpers hide the
 * KeyTrapTextBox overlays of DataGridKeyTrapTextBoxColumn styles and stretch the last column to
 * fill the client width.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ListSelectGridControl
{
    #region Class level comment
    /// <summary>
    /// This inherited class for DataGrid to select single row or multipule rows
    /// </summary>
    #endregion
    [Serializable]
    public class DataGridSelectMultiSingleRow :  DataGrid
    {
        #region WM Type
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        #endregion

        /// <summary>
        /// Starts at 0, so the first row-header click also unselects row 0.
        /// </summary>
        private int oldSelectedRow;

        private bool m_blnMultiSelectFlag;

        public DataGridSelectMultiSingleRow()
        {
            oldSelectedRow = 0;
            m_blnMultiSelectFlag = false;
        }

        /// <summary>
        /// The default constructor runs first, and then the flag overrides its false value.
        /// </summary>
        public DataGridSelectMultiSingleRow(bool blnMultiSelectFlag)
            : this()
        {
            m_blnMultiSelectFlag = blnMultiSelectFlag;
        }

        #region Property
        /// <summary>
        /// Get or set a switch for multi-select option
        /// </summary>
        public bool MultiSelectOption
        {
            get { return m_blnMultiSelectFlag; }
            set { m_blnMultiSelectFlag = value; }
        }
        #endregion

        #region Comment
        /// <summary>
        /// Implemeting to scroll the grid to specific row
        /// </summary>
        /// <param name="row">target row number to be scroll to</param>
        #endregion
        public void ScrollToRow(int row)
        {
            if (this.DataSource != null)
            {
                DataTable dt=this.DataSource as DataTable;
                // Only a DataTable with rows is scrolled. Any other DataSource type, or an empty
                // table, is ignored. GridVScrolled is the grid's own scroll handler, given row as
                // the new thumb position.
                if (dt != null && dt.Rows.Count > 0) GridVScrolled(this, new ScrollEventArgs(ScrollEventType.ThumbPosition, row));
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Skipping the base while the left button is down stops the grid from tracking a drag,
            // such as extending the selection across rows.
            if (e.Button != MouseButtons.Left)
                base.OnMouseMove(e);
        }

        #region Comment
        /// <summary>
        /// Override event to check mouse down on a row.
        /// </summary>
        /// <param name="e">Event Argument</param>
        #endregion
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                HitTestInfo result = HitTest(new Point(e.X, e.Y));
                if (false == m_blnMultiSelectFlag)
                {
                    if (result.Type == HitTestType.Cell)
                    {
                        // A cell click drops the tracked selection, then the base moves the
                        // current cell as usual.
                        if (oldSelectedRow > -1)
                                UnSelect(oldSelectedRow);
                        oldSelectedRow = -1;
                        base.OnMouseDown(e);
                    }
                    else if (result.Type == DataGrid.HitTestType.RowHeader)
                    {
                        if (oldSelectedRow > -1)
                                UnSelect(oldSelectedRow);

                        // With Shift down, the base would select a range of rows, so only the
                        // current cell is moved here.
                        if ((Control.ModifierKeys & Keys.Shift) == 0)
                            base.OnMouseDown(e);
                        else
                            // The grid doesn't see the "Shift" key is down, let it update the CurrentCell
                            this.CurrentCell = new DataGridCell(result.Row, result.Column);

                        // Selects just the clicked row and remembers it, so the next click can
                        // unselect it.
                        Select(result.Row);
                        oldSelectedRow = result.Row;
                    }
                    else
                        base.OnMouseDown(e);
                }
                else
                    base.OnMouseDown(e);
            }
            catch (Exception)
            {
                // After any failure, tracking is reset and the click still goes to the base grid.
                oldSelectedRow = -1;
                base.OnMouseDown(e);
            }
        }

        private void DataGridSelectMultiSingleRow_Scroll(object sender, EventArgs e)
        {
            // This cast is outside the try, so a DataSource that is not a DataTable throws here.
            string l_strTableName = ((DataTable)this.DataSource).TableName;
            DataGridKeyTrapTextBoxColumn l_dgKeyTrap = null;
            try
            {
                // The table style is looked up by the DataTable's TableName.
                foreach (DataGridColumnStyle l_dgColumnStyle in TableStyles[l_strTableName].GridColumnStyles)
                {
                    if (l_dgColumnStyle != null
                        && l_dgColumnStyle is DataGridKeyTrapTextBoxColumn)
                    {
                        l_dgKeyTrap = (DataGridKeyTrapTextBoxColumn)l_dgColumnStyle;
                        // Hides every overlay so none is left floating at its old position after
                        // the rows move.
                        l_dgKeyTrap.KeyTrapTextBox.Visible = false;
                    }
                }
            }
            catch
            {
            

            }
        }


        private void RightMostColumnWidth()
        {
            string l_strTableName = ((DataTable)this.DataSource).TableName;
            int columns = ((DataTable)this.DataSource).Columns.Count;
            try
            {
                int nBorder = this.VertScrollBar.Visible ? SystemInformation.VerticalScrollBarWidth : 0;
                // Example: a client width of 400 with a visible scrollbar of 17 leaves 400 - 17 -
                // 4 = 379.
                int nColWidth = ClientSize.Width - nBorder - 4;
                int nColTotalWidth = this.TableStyles[l_strTableName].RowHeaderWidth;
                // Adds up the row header and every column except the last. Example: header 40 plus
                // columns of 100 and 120 gives 260.
                for (int i = 0; i < columns - 1; i++)
                    nColTotalWidth += this.TableStyles[l_strTableName].GridColumnStyles[i].Width;
                // The last column is only ever widened. In the example it gets 379 - 260 = 119. If
                // the others already fill the width, the last column keeps its own width.
                if (nColTotalWidth < nColWidth)
                    this.TableStyles[l_strTableName].GridColumnStyles[columns - 1].Width = nColWidth - nColTotalWidth;
            }
            catch
            {
            }
        }
    }
}
