/*
 * DataGrid that ignores mouse-down on column headers, so a header click never reaches the grid's
 * sorting or header handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SearchCriteriaClass
{
    public class NoSortDataGrid : DataGrid
    {
        public NoSortDataGrid()
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            DataGrid.HitTestInfo hti = null;

            try
            {
                hti = this.HitTest(new Point(e.X, e.Y));
                if (hti.Type == DataGrid.HitTestType.ColumnHeader)
                {
                    return;
                }
                else
                {
                    base.OnMouseDown(e);
                }
            }
            catch (Exception)
            {
                // If the hit test throws, the click is passed on as an ordinary mouse-down.
                base.OnMouseDown(e);
            }
        }
    }
}
