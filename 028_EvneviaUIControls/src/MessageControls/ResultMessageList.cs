/*
 * Shows ResultMessage entries in a two-column XPTable grid, one column for the source and one for
 * the description, and reports the row the user double-clicks. LoadError builds a TableModel with
 * one word-wrapped row per message and stores the message in the row's Tag. ClearList and the
 * constructor swap in a model that holds one blank row instead. CalculateControlSize runs after
 * every rebuild and on each resize to split the width between the two columns. OnDoubleClick uses
 * the point saved by OnMouseDown to find the row and read its Tag back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using XPTable.Models;
using XPTable.Editors;

namespace Evnevia.UI.Controls.MessageControls
{
    /// <summary>
    /// ResultMessageList 
    /// </summary>
    public class ResultMessageList : Table
    {
        private TextColumn columnHeaderSource;
        private TextColumn columnHeaderDes;
        /// <summary>
        /// The widths set here are replaced by CalculateControlSize as soon as the constructor
        /// builds the first model.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeaderSource = new TextColumn();
            this.columnHeaderDes = new TextColumn();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.columnHeaderSource = new TextColumn("Source", 200);
            this.columnHeaderDes = new TextColumn("Description", 810);
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ColumnModel = new ColumnModel(new Column[] {
                               this.columnHeaderSource,
                               this.columnHeaderDes});
            this.EditStartAction = EditStartAction.DoubleClick;
            this.EnableHeaderContextMenu = false;
            this.EnableWordWrap = true;
            this.GridLines = XPTable.Models.GridLines.Both;
            this.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.Resize += new System.EventHandler(this.ResultMessageList_Resize);
            this.SizeChanged += new System.EventHandler(this.ResultMessageList_SizeChanged);

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        /// <summary>
        /// Collection from the latest LoadError call; the row loop enumerates this field.
        /// </summary>
        private ResultMessageCollection resultMessages = null;

        /// <summary>
        /// Constructor of the ResultMessageList
        /// </summary>
        public ResultMessageList()
        {
            InitializeComponent();

            // Installs the one-blank-row model and sizes the columns for the initial Width.
            CreateEmptyRows();
        }

        /// <summary>
        /// Load result messages
        /// </summary>
        /// <param name="resultMessages">result messages</param>
        /// <param name="clearExistingContent">clear exsiting content</param>
        public void LoadError(ResultMessageCollection resultMessages, bool clearExistingContent)
        {
            this.resultMessages = resultMessages;

            TableModel tableModel = null;

            // Clearing disposes the current model and starts a new one. Any exception thrown by
            // the disposal is swallowed, so the reload still goes ahead.
            if (clearExistingContent)
            {
                try
                {
                    if (this.TableModel != null)
                    {
                        this.TableModel.Dispose();
                        this.TableModel = null;
                    }
                }
                catch
                {
                }

                tableModel = new TableModel();
            }
            else
            {
                // Appending keeps the current model. Rows already there, including the blank
                // placeholder from CreateEmptyRows, stay ahead of the new ones.
                if (this.TableModel != null)
                    tableModel = this.TableModel;
                else
                    tableModel = new TableModel();
            }

            if (tableModel != null)
            {
                this.BeginUpdate();
            
                XPTable.Models.Row tableRow;
                XPTable.Models.Cell sourceCell, descriptionCell;

                // A null collection throws here. Each row's Tag holds its message, which is how
                // OnDoubleClick finds it again.
                foreach (ResultMessage errorPair in this.resultMessages)
                {
                    tableRow = new XPTable.Models.Row();
                    tableRow.Tag = errorPair;
                    sourceCell = new Cell(errorPair.ResultSource);
                    sourceCell.WordWrap = true;
                    tableRow.Cells.Add(sourceCell);
            
                    descriptionCell = new Cell(errorPair.ResultDescription);
                    descriptionCell.WordWrap = true;
                    tableRow.Cells.Add(descriptionCell);

                    tableModel.Rows.Add(tableRow);
                }

                this.TableModel = tableModel;

                this.EndUpdate();

                this.Invalidate(true);
            
                // Column widths are recomputed after every load.
                CalculateControlSize();
            }
        }

        /// <summary>
        /// Load result messages
        /// </summary>
        /// <param name="resultMessages">result messages</param>
        public void LoadError(ResultMessageCollection resultMessages)
        {
            LoadError(resultMessages, true);
        }

        /// <summary>
        /// Clear message list
        /// </summary>
        public void ClearList()
        {
            CreateEmptyRows();
        }

        /// <summary>
        /// Replaces the model with one that holds a single row of two empty cells. That row has no
        /// Tag, so double-clicking it raises nothing.
        /// </summary>
        private void CreateEmptyRows()
        {
            try
            {
                if (this.TableModel != null)
                {
                    this.TableModel.Dispose();
                    this.TableModel = null;
                }
            }
            catch
            {
            }

            TableModel tableModel = new TableModel();

            this.BeginUpdate();

            // The loop runs once, giving exactly one placeholder row.
            for (int i = 0; i < 1; i++)
            {
                XPTable.Models.Row tableRow = new XPTable.Models.Row();

                XPTable.Models.Cell sourceCell = new Cell(string.Empty);
                sourceCell.WordWrap = true;
                tableRow.Cells.Add(sourceCell);

                XPTable.Models.Cell descriptionCell = new Cell(string.Empty);
                descriptionCell.WordWrap = true;
                tableRow.Cells.Add(descriptionCell);

                tableModel.Rows.Add(tableRow);
            }

            this.TableModel = tableModel;

            this.EndUpdate();

            this.Invalidate();

            CalculateControlSize();
        }

        /// <summary>
        /// Resize and SizeChanged both call CalculateControlSize, so the split follows every size
        /// change.
        /// </summary>
        private void ResultMessageList_Resize(object sender, System.EventArgs e)
        {
            CalculateControlSize();        
        }

        /// <summary>
        /// Takes a scroll bar allowance off the width, then gives 18 percent of the rest to Source
        /// and the remainder to Description. For example, with Width 500 and a scroll bar width of
        /// 17, the allowance is 22 and 478 is left; Source gets (int)(478 * 0.18) = 86 and
        /// Description gets 392. The allowance is taken off even when no scroll bar is shown.
        /// </summary>
        private void CalculateControlSize()
        {
            int scrollBarWidth = SystemInformation.VerticalScrollBarWidth + 5;
            int widthContainScrollBar = this.Width - scrollBarWidth;

            this.columnHeaderSource.Width = (int)(widthContainScrollBar * 0.18f);
            this.columnHeaderDes.Width = widthContainScrollBar - this.columnHeaderSource.Width;
        
            this.Invalidate(true);
        }

        private void ResultMessageList_SizeChanged(object sender, System.EventArgs e)
        {
            CalculateControlSize();        
        }

        /// <summary>
        /// Raised when a loaded message's row is double-clicked, with an item carrying the
        /// message's source text and its ResultObject.
        /// </summary>
        public event ResultDoubleClickedEventHandler ResultDoubleClicked;

        /// <summary>
        /// Point of the latest mouse press, kept because the double-click event arguments carry no
        /// location.
        /// </summary>
        private System.Drawing.Point lastMouseDown = System.Drawing.Point.Empty;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            lastMouseDown = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // RowIndexAt gives a negative index when the press was not over a row, and the handler
            // then does nothing.
            int index = this.RowIndexAt(lastMouseDown);
            if (index < 0 || this.TableModel == null)
                return;
            // Only rows built by LoadError carry a ResultMessage Tag. The event gets a new item
            // whose text is the message source and whose ResultObject is the message's object.
            ResultMessage message = this.TableModel.Rows[index].Tag as ResultMessage;
            if (message != null && ResultDoubleClicked != null)
            {
                ResultMessageListViewItem item = new ResultMessageListViewItem(message.ResultSource);
                item.ResultObject = message.ResultObject;
                ResultDoubleClicked(item);
            }
        }
    }
}
