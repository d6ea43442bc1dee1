/*
 * Changes DataGrid row selection and blocks left-button drag selection. OnMouseDown hit-tests each
 * click and unselects the row it last selected through a row header. A row-header click then
 * selects the clicked row and remembers it; cell and empty-area clicks reset the remembered row to
 * -1. ScrollToRow scrolls vertically to a given row when a data source is set.
 */
using System;
using System.Windows.Forms;

namespace SearchFormClass
{
    [System.Serializable]
	public class DataGridSelectSingleRow:DataGrid
    {
		/// <summary>
		/// Row last selected by a header click; -1 means there is nothing to unselect.
		/// </summary>
		private int oldSelectedRow;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;

        public DataGridSelectSingleRow()
            : base()
		{
			oldSelectedRow = 0;
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)    // disable drag event
				base.OnMouseMove(e);
		}


		#region "OverRide"
		protected override void OnMouseDown(MouseEventArgs e)
		{

			try
			{
	
				HitTestInfo info = this.HitTest(new System.Drawing.Point(e.X, e.Y));


				// Clicks on a row border are dropped, so rows cannot be resized by mouse.
				if (info.Type == HitTestType.RowResize)
					return;


				if (info.Type == HitTestType.Cell) 
				{
					if (oldSelectedRow > -1)
						this.UnSelect(oldSelectedRow);
					oldSelectedRow = -1;
					base.OnMouseDown(e);
				}
					
				else if (info.Type == HitTestType.RowHeader)
				{
					if (oldSelectedRow > -1)
						this.UnSelect(oldSelectedRow);

					// 0x10000 is the Keys.Shift flag; without Shift the base class handles the
					// click, with Shift only the current cell moves to the clicked row.
					if ((((int)Control.ModifierKeys) & 0x10000) == 0)
						base.OnMouseDown(e);     // Select focused row
					else
						this.CurrentCell = new DataGridCell(info.Row, info.Column);   // select multi rows

					this.Select(info.Row);
					oldSelectedRow = info.Row;
				}
				else if (info.Type == HitTestType.None)
				{
					if (oldSelectedRow > -1)
						this.UnSelect(oldSelectedRow);

					oldSelectedRow = -1;
					base.OnMouseDown(e);
				}
				else
					base.OnMouseDown(e);
			}

			catch (Exception)
			{
				// On any failure, forgets the remembered row and falls back to default handling.
				oldSelectedRow = -1;
				base.OnMouseDown(e);
			}
		}
	

		#endregion
		public void ScrollToRow(int row)
		{
			if (this.DataSource != null) 
			{
				// Passes row as the new position of a large-increment scroll event to the grid's
				// vertical scroll handler.
				base.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, row));
			}
		}
	}
}
