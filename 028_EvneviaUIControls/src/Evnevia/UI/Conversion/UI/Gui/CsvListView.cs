using System;
using System.Drawing;

// Microsoft
using System.Windows.Forms;

namespace Evnevia.UI.Conversion.UI.Gui
{
	/// <summary>
	/// Summary description for CsvListView.
	/// </summary>
	public class CsvListView : System.Windows.Forms.ListView
	{
		private TextBox m_textbox = new TextBox();
		private ColumnHeader m_focus_column = null;

		public CsvListView() 
		{
			// Do not allow reordering columns.
			// We do not want re-ordered columns
			AllowColumnReorder = false;

			// Always show the headers (not a List/Details as in a file finder)
			View = View.Details;

			// Create inline edit box for column header text
			Controls.Add(m_textbox);
			m_textbox.Hide();
			m_textbox.LostFocus += new EventHandler(m_textbox_LostFocus);
			m_textbox.KeyDown += new KeyEventHandler(m_textbox_KeyDown);
			// The edit box takes the list's font at construction, so a later font change on the
			// list is not applied to it.
			m_textbox.Font = this.Font;
			m_textbox.BorderStyle = BorderStyle.None;

			Resize += new EventHandler(CsvListView_Resize);
		}

		private void m_textbox_LostFocus(object sender, EventArgs e) 
		{
			m_focus_column.Text = m_textbox.Text;
			m_textbox.Hide();
		}

		private void m_textbox_KeyDown(object sender, KeyEventArgs e) 
		{
			if (e.KeyCode == Keys.Enter) 
			{
				m_focus_column.Text = m_textbox.Text;
				m_textbox.Hide();
			}
		}

		private void CsvListView_ColumnClick(object sender, ColumnClickEventArgs e) 
		{
	        // Set the editing column.
			m_focus_column = Columns[e.Column];

			// Calculate the X position of the column.
			int xpos = 0;
			// The column's left edge is the sum of the widths of every column before it.
			for (int i = e.Column - 1; i >= 0; i--) 
			{
				xpos += Columns[i].Width;
			}

			// HACK:
			//
			// displayRect and rect are different sizes (between 1-3 pixels).
			// We use textboxbuffer to attempt to keep them aligned.
			const int textboxbuffer = 5;

			Rectangle displayRect = DisplayRectangle;
			Rectangle rect = Bounds;

			// Get the size and position for the textbox, show it and make
			// it active.
			m_textbox.Width = (m_focus_column.Width) - textboxbuffer;
			m_textbox.Height = FontHeight;
			m_textbox.Location = new Point(xpos, 0);
			m_textbox.Text = m_focus_column.Text;
			m_textbox.SelectAll();
			m_textbox.Refresh();
			m_textbox.BringToFront();
			m_textbox.Show();
			m_textbox.Focus();

			m_textbox.Show();
		}

		private void CsvListView_Resize(object sender, EventArgs e) 
		{
			resize();
		}

		public void resize() 
		{
			// Make all columns the same size, have each column fill 1/N part of
			// the width (where N = #columns).

			const int min_column_width = 50;

			if (Columns.Count > 0) 
			{
				// Two pixels per column are held back for separators; at width 400 with 3 columns
				// each column gets 131, and the 50 pixel minimum still applies.
				int column_width = this.Width / Columns.Count - 2;
				for (int i = 0; i < Columns.Count; i++) 
				{
					Columns[i].Width = Math.Max(min_column_width, column_width);
				}
			}
		}
	}
}
