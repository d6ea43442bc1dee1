using System;
using System.Data;

// Microsoft
using System.Windows.Forms;
using System.Drawing;

namespace Evnevia.UI.Conversion.UI.Gui
{
	/// <summary>
	/// Summary description for CsvDataGrid.
	/// </summary>
	public class CsvDataGrid : System.Windows.Forms.DataGrid
	{
		private TextBox m_textbox = new TextBox();
		private DataColumn m_focus_column = null;

		public CsvDataGrid() 
		{
			// Do not allow sorting
			// We do not want to re-do the CSV
			AllowSorting = false;

			// Register for client region events
			RowHeaderClick += new EventHandler(CsvDataGrid_RowHeaderClick);
			MouseDown += new MouseEventHandler(CsvDataGrid_MouseDown);
			Click += new EventHandler(CsvDataGrid_Click);
			Resize += new EventHandler(CsvDataGrid_Resize);

			// Create inline edit box for column header text
			Controls.Add(m_textbox);
			m_textbox.Hide();
			m_textbox.LostFocus += new EventHandler(m_textbox_LostFocus);
			m_textbox.KeyDown += new KeyEventHandler(m_textbox_KeyDown);
		}

		#region public Properties

		/// <summary>
		/// Hides the base property so that a DataTable gets its column width set before the grid
		/// binds to it.
		/// </summary>
		public object DataSource 
		{
			get { return base.DataSource; }
			set 
			{
				if (value is DataTable) 
				{
					resize((DataTable)value);
				}
				base.DataSource = value;
			}
		}

		#endregion


		protected void CsvDataGrid_RowHeaderClick(Object sender, EventArgs e) 
		{
			// Do nothing
		}

		protected void CsvDataGrid_Click(Object sender, EventArgs e) 
		{
			DataGrid_Resize();
		}

		private void m_textbox_LostFocus(object sender, EventArgs e) 
		{
			// The rename goes straight to the DataTable column, which is assumed to have been set
			// by a header double click. A refused name (empty or another column's) is reported and
			// the header keeps its name.
			try
			{
				m_focus_column.ColumnName = m_textbox.Text;
			}
			catch(Exception ex)
			{
				m_textbox.Text = m_focus_column.ColumnName;
				MessageBoxComponent.MsgBox.Show(ex.Message, MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
			}
			m_textbox.Hide();
		}

		private void m_textbox_KeyDown(object sender, KeyEventArgs e) 
		{
			if (e.KeyCode == Keys.Enter) 
			{
				try
				{
					m_focus_column.ColumnName = m_textbox.Text;
				}
				catch(Exception ex)
				{
					m_textbox.Text = m_focus_column.ColumnName;
					MessageBoxComponent.MsgBox.Show(ex.Message, MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
				}
				m_textbox.Hide();
			}
		}

		private void CsvDataGrid_MouseDown(object sender, MouseEventArgs e) 
		{
			// What did we click on?
			DataGrid.HitTestInfo ht = HitTest(e.X, e.Y);

			// Look for a double click on a header
			if ((e.Clicks == 2) && (ht.Type == HitTestType.ColumnHeader)) 
			{
				DataTable table = (DataTable) DataSource;
				// Assumes the source is a DataTable whose column order matches the display order.
				m_focus_column = table.Columns[ht.Column];

				// The header edit box is placed as if every column had PreferredColumnWidth; with
				// 100 pixel row headers and 80 pixel columns, column 2 starts at 100 + 160 + 2 =
				// 262.
				int xpos = RowHeaderWidth + PreferredColumnWidth * ht.Column + 2;
				m_textbox.Width = PreferredColumnWidth;
				m_textbox.Height = PreferredRowHeight;
				m_textbox.Location = new Point(xpos, 0);
				m_textbox.Text = m_focus_column.ColumnName;
				m_textbox.SelectAll();
				m_textbox.Refresh();
				m_textbox.Show();
				m_textbox.Focus();
			}
		}

		private void CsvDataGrid_Resize(object sender, EventArgs e) 
		{
			if (DataSource != null && DataSource is DataTable) 
			{
				DataTable table = (DataTable) DataSource;
				resize(table);
			}
		}

		private void resize(DataTable table) 
		{
			// BeginInit and EndInit group the width change into a single layout pass.
			BeginInit();
	
			const int min_column_width = 50;
			int column_count = table.Columns.Count;

			if (column_count > 0)
			{
				// Make all columns the same size, have each column fill 1/N part of
				// the remaining space (where N = #columns).
				int column_width = (this.Width - RowHeaderWidth - (column_count + 1)) / column_count;
				// Columns never go below 50 pixels, so a narrow grid scrolls horizontally instead
				// of shrinking further.
				column_width = Math.Max(column_width, min_column_width);
				PreferredColumnWidth = column_width;
			}
	
			EndInit();
		}

		public void DataGrid_Resize()
		{
			// Resize all columns that fits the data grid width
			if (DataSource != null) 
			{
				DataTable table = (DataTable) DataSource;
				resize(table);
			}

		}

		/// <summary>
		/// Sets widths through a new table style instead of PreferredColumnWidth; the style takes
		/// effect only because its MappingName matches the table's name.
		/// </summary>
		public void resize2(DataTable table) 
		{
			const int min_column_width = 50;
			int column_count = table.Columns.Count;

			// Make all columns the same size, have each column fill 1/N part of
			// the remaining space (where N = #columns).
			int column_width = (this.Width - RowHeaderWidth - 5) / column_count;
			column_width = Math.Max(column_width, min_column_width);

			// HACK:
			// I need to set PreferredColumnWidth=column_width, but the problem is that setting
			// PreferredColumnWidth overrides the current resize behaviour.  So we need to
			// clear the table styles and set the column widths explicitly.
			TableStyles.Clear();
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = table.TableName;

			for (int i = 0; i < table.Columns.Count; i++) 
			{
				DataGridTextBoxColumn column = new DataGridTextBoxColumn();
				column.MappingName = table.Columns[i].ColumnName;
				column.HeaderText = table.Columns[i].ColumnName;
				column.Width = column_width;
				style.GridColumnStyles.Add(column);
			}

			TableStyles.Add(style); 
		}
	}
}
