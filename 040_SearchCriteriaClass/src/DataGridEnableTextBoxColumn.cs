/*
 * A DataGrid text column that asks subscribers, through CheckCellEnabled, whether a cell is
 * enabled before painting or editing it. Disabled cells are painted with a separate background
 * brush and never enter edit mode. An edit that did start is written to the row either by Commit
 * or when the hosted text box is validated. The _isEditing flag is cleared after each save, so
 * whichever runs second does not save again.
 */
namespace SearchCriteriaClass
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using DataGridComboBoxColumn;
	public class DataGridEnableTextBoxColumn : DataGridTextBoxColumn	{
		public delegate void EnableCellEventHandler(object sender, DataGridEnableEventArgs e);
		public event EnableCellEventHandler CheckCellEnabled;
		/// <summary>
		/// Passed to handlers so they know which column is being asked about; nothing checks it
		/// against the grid.
		/// </summary>
		private int _col=0;
		private int _rowNum=0;
		private Brush _NotEnabledBackBrush;
		private bool _isEditing;
		private CurrencyManager _source;
		// constructor
		public DataGridEnableTextBoxColumn(int column){
			this._col = column;
			_NotEnabledBackBrush = Brushes.DarkGray ;
			_source = null;
			TextBox.Validated += new EventHandler(ValidatedTextBox);
		}

		public DataGridEnableTextBoxColumn(int column, Brush backbrush)
		{
			this._col = column;
			_NotEnabledBackBrush = backbrush;
			_source = null;
			TextBox.Validated += new EventHandler(ValidatedTextBox);
		}

		// paints a cell, using the disabled brush when the cell is not enabled
		protected override void Paint
			(
			Graphics g,
			Rectangle bounds,
			CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight
			)
		{
			try{
				bool myValue = true;
				// Handlers start from "enabled" and may set EnableValue to false, so with no
				// subscriber every cell counts as enabled.
				DataGridEnableEventArgs myEnableEvents = 
					new DataGridEnableEventArgs(rowNum, _col, myValue, _NotEnabledBackBrush);

				if (CheckCellEnabled != null)
					CheckCellEnabled(this, myEnableEvents);

				if (!myEnableEvents.EnableValue)
					backBrush = _NotEnabledBackBrush;

				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
			catch {

			}
		}
		// cell edit
		protected override void Edit
			(
			CurrencyManager source,
			int rowNum,
			Rectangle bounds,
			bool readOnly,
			string instantText,
			bool cellIsVisible
			)
		{
			try
			{
				bool myValue = true;
				DataGridEnableEventArgs myEnableEvents =
					new DataGridEnableEventArgs(rowNum, _col, myValue, _NotEnabledBackBrush);

				if (CheckCellEnabled != null)
					CheckCellEnabled(this, myEnableEvents);

				// A disabled cell skips base.Edit, so no text box opens and _isEditing stays
				// false, which makes Commit return true without writing anything.
				if (myEnableEvents.EnableValue)
				{
					_isEditing= true;
					// Saved because ValidatedTextBox receives no row of its own and needs these to
					// find where to write.
					_source = source;
					_rowNum = rowNum;
					base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
				} 
				else
					_isEditing = false;
			}
			catch
			{

			}
		}
		// Commit a column
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (_isEditing)
			{
				try
				{
					SetColumnValueAtRow(dataSource, rowNum, TextBox.Text);
				}
				catch
				{
					// A failed write leaves _isEditing set, so a later validation can still try to
					// save the text.
					return false;
				}
				_isEditing = false;
			}       
			return true;
		}

		private void ValidatedTextBox(object sender, EventArgs e)
		{
			try
			{
				if (_isEditing)
				{
					SetColumnValueAtRow(_source, _rowNum, TextBox.Text);
					_isEditing = false;
					// Repaints the column so the saved value shows at once.
					Invalidate();
				}
			}
			catch
			{
				
			}
			finally
			{
				try
				{
					// Runs once the value is saved or there was nothing to save, so the text box never keeps stale text.
					if (!_isEditing)
					{
						TextBox.Hide();
						TextBox.Text = string.Empty;
					}
				}
				catch { }
			}
		}
	}
}
