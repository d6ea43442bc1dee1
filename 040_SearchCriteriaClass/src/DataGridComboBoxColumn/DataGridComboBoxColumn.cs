namespace DataGridComboBoxColumn
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	/// <summary>
	/// Asked of a CheckCellEnabled handler for one cell; EnableValue is what the handler answers.
	/// </summary>
	public class DataGridEnableEventArgs : EventArgs
	{
		private int _row;
		private int _col;
		private bool _enable;

		public DataGridEnableEventArgs(int row, int col, bool enable, Brush notEnabledBackBrush)
		{
			_row = row;
			_col = col;
			_enable = enable;
		}

		public int Row
		{
			get { return _row; }
		}

		public int Column
		{
			get { return _col; }
		}

		public bool EnableValue
		{
			get { return _enable; }
			set { _enable = value; }
		}
	}

	/// <summary>
	/// Grid column that edits its cell through a drop-down ComboBox (ColumnComboBox) laid over the
	/// cell. Like DataGridEnableTextBoxColumn, it asks CheckCellEnabled on every paint and edit: a
	/// disabled cell is painted with the not-enabled brush and opens no combo box.
	/// </summary>
	public class DataGridComboBoxColumn : DataGridTextBoxColumn
	{
		public delegate void EnableCellEventHandler(object sender, DataGridEnableEventArgs e);
		public event EnableCellEventHandler CheckCellEnabled;
		private int _col = 0;
		private int _rowNum = 0;
		private Brush _NotEnabledBackBrush;
		private bool _isEditing;
		private CurrencyManager _source;
		private ComboBox _combo;

		public DataGridComboBoxColumn() : this(0, Brushes.DarkGray)
		{
		}

		public DataGridComboBoxColumn(int column, Brush backbrush)
		{
			this._col = column;
			_NotEnabledBackBrush = backbrush;
			_source = null;
			_combo = new SearchCriteriaClass.NoKeyUpCombo();
			_combo.Visible = false;
			_combo.Leave += new EventHandler(LeaveComboBox);
		}

		/// <summary>
		/// The editor: fill its Items with the choices offered for the column.
		/// </summary>
		public ComboBox ColumnComboBox
		{
			get { return _combo; }
		}

		private bool IsCellEnabled(int rowNum)
		{
			DataGridEnableEventArgs myEnableEvents =
				new DataGridEnableEventArgs(rowNum, _col, true, _NotEnabledBackBrush);

			if (CheckCellEnabled != null)
				CheckCellEnabled(this, myEnableEvents);
			return myEnableEvents.EnableValue;
		}

		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			if (_combo.Parent != value)
			{
				if (_combo.Parent != null)
					_combo.Parent.Controls.Remove(_combo);
				if (value != null)
					value.Controls.Add(_combo);
			}
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum,
			Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			try
			{
				if (!IsCellEnabled(rowNum))
					backBrush = _NotEnabledBackBrush;

				base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
			}
			catch
			{
			}
		}

		// Shows the combo box over the cell, holding the cell's value, in place of the text box.
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
			try
			{
				_isEditing = false;
				if (readOnly || !IsCellEnabled(rowNum))
					return;

				_source = source;
				_rowNum = rowNum;
				object objValue = GetColumnValueAtRow(source, rowNum);
				string strValue = (objValue == null || objValue == DBNull.Value) ? string.Empty : objValue.ToString();

				_combo.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, _combo.Height);
				int intIndex = _combo.FindStringExact(strValue);
				if (intIndex >= 0)
					_combo.SelectedIndex = intIndex;
				else if (_combo.DropDownStyle != ComboBoxStyle.DropDownList)
					_combo.Text = strValue;
				_isEditing = true;
				_combo.Visible = cellIsVisible;
				if (cellIsVisible)
				{
					_combo.BringToFront();
					_combo.Focus();
				}
			}
			catch
			{
			}
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			if (_isEditing)
			{
				_isEditing = false;
				SetColumnValueAtRow(dataSource, rowNum, _combo.Text);
				_combo.Hide();
			}
			return true;
		}

		protected override void Abort(int rowNum)
		{
			_isEditing = false;
			_combo.Hide();
			base.Abort(rowNum);
		}

		protected override void ConcedeFocus()
		{
			_isEditing = false;
			_combo.Hide();
			base.ConcedeFocus();
		}

		private void LeaveComboBox(object sender, EventArgs e)
		{
			try
			{
				// Saves to the row recorded by Edit, then clears the flag so Commit does not write
				// the same text a second time.
				if (_isEditing)
				{
					SetColumnValueAtRow(_source, _rowNum, _combo.Text);
					_isEditing = false;
					Invalidate();
				}
			}
			catch
			{
			}
			finally
			{
				_combo.Hide();
			}
		}
	}
}
