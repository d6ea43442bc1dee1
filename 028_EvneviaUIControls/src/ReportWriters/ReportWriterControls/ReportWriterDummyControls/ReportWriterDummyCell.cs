/*
 * Acts as one cell of a dummy report table. It is a ReportWriterSection that holds dropped report
 * controls, renders them as rows of an XSL fragment, and keeps its size in step with the rest of
 * its grid. The constructor replaces the section's property object and adapter, adds a sizing
 * controller that cannot move the cell, and turns deletion off. ParentTable and ParentRow must
 * both be set for OnSizeChanged to copy sizes across. Mouse moves are forwarded to the parent
 * control in the parent's coordinates.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using Evnevia.UI.Controls.DragDropControl;

using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
    /// <summary>
    /// Summary description for ReportWriterDummyCell.
    /// </summary>
    public class ReportWriterDummyCell : ReportWriterSection, IDragDropUIControl
    {
        private bool bIsRowOver = false;
        private bool bIsColOver = false;

        private ReportWriterDummyControl table = null;
        private ReportWriterDummyRow row = null;

        private DragDropSizingController szController = null;

        private int iPreWidth = 0;
        private int iPreHeight = 0;

        public ReportWriterDummyCell()
        {
            // These replace the 'Block' property object and the adapter that the base constructor,
            // which runs first, has already set.
            this.ReportWriterPropertyObject = new ReportWriterDummyCellPropertyObject(this);
            this.ReportWriterPropertyObject.Type = "Dummy Cell";

            Adapter = new ReportWriterDummyCellAdapter(this);
            
            SizingController = new ReportWriterUISizingController(this);
            SizingController.AllowMove = false;
            this.FunctionController.CanDelete = false;

            this.BackColor = Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        public override string RenderXsl(bool bRepeat, string strRepeat, string strN1)
        {
            // Builds only a table, with no style, holding one top-aligned row per child that is an
            // IReportWriter; other children are skipped.
            TableHelper table = new TableHelper();
            table.StartTable("");


            foreach (IDragDropControl dragDropControl in this.Adapter.DragDropControls.Controls)
            {
                if (dragDropControl is IReportWriter)
                {
                    IReportWriter reportWriter = (IReportWriter)dragDropControl;

                    // Each row opens with a call to the wp function ReCalculateTop(0), whose
                    // prefix is declared by the enclosing section's stylesheet. The repeat
                    // settings are passed through to the child unchanged.
                    string tabledisplay = "<xsl:value-of select='wp:ReCalculateTop(0)'/>";
                    
                    tabledisplay += reportWriter.RenderXsl(bRepeat, strRepeat, strN1);

                    table.AppendRow(tabledisplay, "", "top", "");	

                }
            }

            return table.GetTable();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool bd = this.FunctionController.CanDelete;

            base.OnKeyDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Translates the point to parent coordinates. For example, a cell at Left 40 and Top
            // 10 with the mouse at (5, 7) reports (45, 17). The parent's OnMouseMove is protected,
            // so AssemblyHelper reaches it by name.
            int x = this.Left + e.X;
            int y = this.Top + e.Y;

            MouseEventArgs evetArgs = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);

            Evnevia.ComposerCommon.Assembly.AssemblyHelper.RaiseProtectedMethod(this.Parent, "OnMouseMove", new object[] {evetArgs});
        }

        public DragDropData GetDragDropData()
        {
            // Returns a new default DragDropData; GetPassObject hands over the cell itself.
            return new DragDropData();
        }

        public object GetPassObject()
        {
            return this;
        }

        #region IReportControl Members

        public bool IsRowOver
        {
            get
            {
                return bIsRowOver;
            }
            set
            {
                bIsRowOver = value;
            }
        }

        public bool IsColOver
        {
            get
            {
                return bIsColOver;
            }
            set
            {
                bIsColOver = value;
            }
        }


        public ReportWriterDummyControl ParentTable
        {
            get
            {
                return this.table;
            }
            set
            {
                this.table = value;
            }
        }

        public ReportWriterDummyRow ParentRow
        {
            get
            {
                return this.row;
            }
            set
            {
                this.row = value;
            }
        }

        #endregion

        #region IDragDropUIControl Members

        /// <summary>
        /// Get or set sizing controller
        /// </summary>
        public DragDropSizingController SizingController
        {
            get
            {
                return this.szController;
            }
            set
            {
                this.szController = value;
            }
        }

        #endregion

        protected override void OnSizeChanged(EventArgs e)
        {
            // Without a parent table the sizes are only recorded. A height change copies the
            // height to every cell in ParentRow. Otherwise the width goes to the cell at the same
            // index in every other row, so a column keeps one width. Those assignments fire this
            // handler on the other cells, and the chain stops where a size is already equal,
            // because an unchanged size raises no SizeChanged. When width and height change
            // together, only the height branch runs.
            if (this.table != null)
            {
                if (this.iPreHeight != this.Height)
                {
                    foreach (ReportWriterDummyCell cell in this.row.Cells)
                        cell.Height = this.Height;
                }
                else
                {
                    int i = this.row.Cells.IndexOf(this);
                    foreach (ReportWriterDummyRow row in this.table.Rows)
                    {
                        if (!row.Equals(this.row))
                            row.Cells[i].Width = this.Width;
                    }
                }
            }

            // Stored after the sizes are copied, so the next call compares against this size.
            this.iPreWidth = this.Width;
            this.iPreHeight = this.Height;
            base.OnSizeChanged (e);
        }
    }
}
