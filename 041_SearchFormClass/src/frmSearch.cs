/*
 * Shows a borderless modal picker over a DataTable that the caller binds to dgSearch before
 * showing the form, along with a description, column styles and a language code. Typing in
 * txtSearch runs a case-insensitive prefix search over every cell, then selects and scrolls to the
 * first matching row. OK, Enter, a double-click or a quick grid-then-textbox click store the
 * chosen table index for SelectedRow and close the form with DialogResult.OK. The grid paints
 * 1-based row numbers, and the form can animate open and closed. KeyTrapTextBox changes how Enter
 * and Tab are pre-processed for a text box.
 */
using System;
using System.Drawing;
using System.Collections;
using DateTimeCode = System.DateTime;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using System.IO;

using log4net;
using LanguageCaptionHelper;
using Common.StringHelper;
using static Common.CustomEnums;
using Common.CustomDataTypes;
using DBHelper;
using FlatButtonControl;
using SearchCriteriaClass;



namespace SearchFormClass
{
	public partial class frmSearch : System.Windows.Forms.Form
	{
		private log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Must match the embedded resource's full manifest name, namespace prefix included; only
		/// the parameterless GetControlsResourceText reads it.
		/// </summary>
		private const string m_cstrLangCaptionResourcesName = "SearchFormClass.LangCaption.xml";

		#region Variables declaration
		internal System.Windows.Forms.Label lblSearch;
		internal UpDnEnterTextBox txtSearch;
		internal DataGridSelectSingleRow dgSearch;
		internal FlatButton btnOK;
		internal FlatButton btnCancel;
		internal System.Windows.Forms.ToolTip ttpSearch;
		private System.Windows.Forms.Panel panel1;


		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Activated fires every time the form regains focus, so this flag limits the explode
		/// animation to the first activation.
		/// </summary>
		private bool m_blnActiveDisplayed = false;
		/// <summary>
		/// -1 means nothing chosen; otherwise an index into the DataTable's Rows, exposed through
		/// SelectedRow.
		/// </summary>
		private int m_intSelectedRow = -1;
		/// <summary>
		/// Set in Load as Rows.Count - 1, so 5 rows give 4; an empty table gives -1, and every "i
		/// &gt;= 0 &amp; i &lt;= max" check then fails.
		/// </summary>
		private int m_intMAXTableRow = 0;
		/// <summary>
		/// Written on each grid mouse-down and compared in TextBoxMouseDownHandler against the
		/// system double-click interval.
		/// </summary>
		private System.DateTime gridMouseDownTime;
		private string m_strSearchDesc = string.Empty;
		private bool m_blnAutoAdjustColumnWidth = false;
		private SearchGridColumnStyleCollection SearchColumnGridStyleCollection;
		private string m_strLangXMLFile = string.Empty;
		private string m_strLangCode = "en-us";
		private bool m_blnShowFormWithEffect = true;
		private bool m_blnUseClassCaptionFile = true;

		// Define the point (0,0).
		private System.Drawing.Point pointInCell00;

		#endregion Variables declaration

		#region Constructor
		public frmSearch()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion Constructor

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblSearch = new System.Windows.Forms.Label();
			this.txtSearch = new UpDnEnterTextBox();
			this.dgSearch = new DataGridSelectSingleRow();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.ttpSearch = new System.Windows.Forms.ToolTip(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.dgSearch)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSearch
			// 
			this.lblSearch.Location = new System.Drawing.Point(8, 8);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(736, 32);
			this.lblSearch.TabIndex = 0;
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(8, 48);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(448, 21);
			this.txtSearch.TabIndex = 0;
			this.txtSearch.Text = "";
			this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
			// 
			// dgSearch
			// 
			this.dgSearch.BackColor = System.Drawing.Color.White;
			this.dgSearch.DataMember = "";
			this.dgSearch.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgSearch.Location = new System.Drawing.Point(8, 80);
			this.dgSearch.Name = "dgSearch";
			this.dgSearch.Size = new System.Drawing.Size(744, 408);
			this.dgSearch.TabIndex = 1;
			this.dgSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgSearch_KeyDown);
			this.dgSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearch_MouseDown);
			this.dgSearch.DoubleClick += new System.EventHandler(this.dgSearch_DoubleClick);
			this.dgSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.dgSearch_Paint);
			this.dgSearch.Scroll += new System.EventHandler(this.dgSearch_Scroll);
			this.dgSearch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgSearch_MouseUp);
			this.dgSearch.CurrentCellChanged += new System.EventHandler(this.dgSearch_CurrentCellChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.MediumAquamarine;
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(112, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(96, 32);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.MediumAquamarine;
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = true;
			this.btnOK.Location = new System.Drawing.Point(8, 8);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(96, 32);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&Ok";
			this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Location = new System.Drawing.Point(536, 496);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 48);
			this.panel1.TabIndex = 2;
			// 
			// frmSearch
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.MediumAquamarine;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(760, 552);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.dgSearch);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.lblSearch);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSearch";
			this.Opacity = 0.9;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmSearch_Closing);
			this.Load += new System.EventHandler(this.frmSearch_Load);
			this.Activated += new System.EventHandler(this.frmSearch_Activated);
			((System.ComponentModel.ISupportInitialize)(this.dgSearch)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Windows Form Designer generated code

		#region Private functions

		/// <summary>
		/// Defaults are 10 steps of 3 ms sleep each.
		/// </summary>
		private void ImplodeForm(Form frm)
		{
			ImplodeForm(frm, 10, 3);
		}

		private void ImplodeForm(Form frm, int numSteps, int stepDuration)
		{
			// Minimized or maximized windows are closed without animation.
			if (frm.WindowState != FormWindowState.Normal)
				return;

			// Save Final Form Properties
			int finalLeft = frm.Left;
			int finalTop = frm.Top;
			int finalHeight = frm.Height;
			int finalWidth = frm.Width;
			double finalOpacity = frm.Opacity;

			// Calculate step values
			int stepHeight = finalHeight / numSteps;
			int stepWidth = finalWidth / numSteps;
			// With the designer opacity of 0.9 and 10 steps, opacity drops by 0.09 per step.
			double stepOpacity = finalOpacity / numSteps;

			// Height shrinks by an integer step each pass while width stays fixed; a height of 552
			// loses 55 per step and ends at 2.
			for (int i = 1; i <= numSteps; i++)
			{
				// Decrement Height
				finalHeight -= stepHeight;

				// Decrement Opacity 
				finalOpacity -= stepOpacity;

				// May not reach zero opacity, so let's round down to zero.
				if (finalOpacity < 0)
					finalOpacity = 0;

				// Assign all properties to the form
				frm.SetBounds(finalLeft, finalTop, finalWidth, finalHeight);
				// Sleep runs on the UI thread, so the Closing handler blocks until the animation
				// finishes.
				frm.Opacity = finalOpacity;

				// Sleep 
				System.Threading.Thread.Sleep(stepDuration);
			}
		}

		private void ExplodeForm(Form frm)
		{
			// Defaults are 12 steps of 3 ms sleep each.
			ExplodeForm(frm, 12, 3);
		}

		private void ExplodeForm(Form frm, int numSteps, int stepDuration)
		{
			if (frm.WindowState != FormWindowState.Normal)
				return;

			// Save Final Form Properties
			int finalLeft = frm.Left;
			int finalTop = frm.Top;
			int finalHeight = frm.Height;
			int finalWidth = frm.Width;
			double finalOpacity = frm.Opacity;

			// Calculate step values
			int stepHeight = finalHeight / numSteps;
			int stepWidth = finalWidth / numSteps;
			double stepOpacity = finalOpacity / numSteps;

			// Starts at zero height and full width, so the form grows downward from its top edge.
			int currHeight = 0;
			int currWidth = frm.Width;
			double currOpacity = 0;
			for (int i = 1; i <= numSteps; i++)
			{
				// Integer division can leave a remainder: a height of 550 over 12 steps grows 45
				// per step and reaches only 540.
				currHeight += stepHeight;
				currOpacity += stepOpacity;
				// Repeated floating-point addition can overshoot the target opacity, so it is
				// clamped.
				if (currOpacity > finalOpacity)
					currOpacity = finalOpacity;

				// Assign all properties to the form
				frm.SetBounds(finalLeft, finalTop, currWidth, currHeight);
				frm.Opacity = currOpacity;

				// Sleep 
				System.Threading.Thread.Sleep(stepDuration);
			}

			// Restores the exact size and opacity that the integer steps may have missed.
			frm.SetBounds(finalLeft, finalTop, finalWidth, finalHeight);
			frm.Opacity = finalOpacity;
		}

		private void frmSearch_Activated(object sender, System.EventArgs e)
		{
			// Explode runs once; the scroll and focus below repeat on every activation.
			if (!m_blnActiveDisplayed)
			{
				if (m_blnShowFormWithEffect) ExplodeForm(this);
				m_blnActiveDisplayed = true;
			}

			// Assumes DataSource is already a DataTable.
			if (((DataTable)this.dgSearch.DataSource).Rows.Count > 0)
				dgSearch.ScrollToRow(0);

			// Runs after Load, so this focus move overrides the txtSearch.Focus() made there.
			FocusDataGrid();
		}

		private void frmSearch_Load(object sender, System.EventArgs e)
		{
			// Any exception here is swallowed, leaving the max row at 0 and the probe point at
			// (0,0).
			try
			{
				lblSearch.Text = m_strSearchDesc;
				// The highest row index a click or key may pick.
				m_intMAXTableRow = ((DataTable)this.dgSearch.DataSource).Rows.Count - 1;
				// A point just inside cell (0,0): hit-testing it gives the top-left visible cell.
				Rectangle rctCell00 = dgSearch.GetCellBounds(0, 0);
				// The 4-pixel inset keeps later hit tests inside the first cell instead of on its
				// grid lines.
				pointInCell00 = new Point(rctCell00.X + 4, rctCell00.Y + 4);
				if (m_blnAutoAdjustColumnWidth) AutoSizeTable();
				txtSearch.Focus();
			}
			catch { }
		}

		private void frmSearch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Runs on every close, whether by OK or Cancel.
			if (m_blnShowFormWithEffect) ImplodeForm(this);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Read only by the LanguageCode setter; when true, the embedded caption resource is used
		/// even if LangCaptionFile is set.
		/// </summary>
		public bool UseClassCaptionFile
		{
			get { return m_blnUseClassCaptionFile; }
			set { m_blnUseClassCaptionFile = value; }
		}
		public string SearchDesc { set { m_strSearchDesc = value; } }
		public string LangCaptionFile
		{
			get { return m_strLangXMLFile; }
			set
			{
				m_strLangXMLFile = value;
			}
		}
		public bool ShowFormWithEffect
		{
			get { return m_blnShowFormWithEffect; }
			set { m_blnShowFormWithEffect = value; }
		}
		/// <summary>
		/// Set LangCaptionFile and UseClassCaptionFile first, because captions load right here. An
		/// empty code loads nothing; an external file is used only when it is given and
		/// UseClassCaptionFile is false.
		/// </summary>
		public string LanguageCode
		{
			get { return m_strLangCode;}
			set
			{
				m_strLangCode = value;
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strLangCode))
				{
					if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(m_strLangXMLFile))
					{
						if (!m_blnUseClassCaptionFile) GetControlsResourceText(m_strLangXMLFile);
						else GetControlsResourceText();
					}
					else GetControlsResourceText();
				}
			}
		}
		/// <summary>
		/// Read only in Load, so it must be set before the form is shown.
		/// </summary>
		public bool AutoAjustColumnWidth { set { m_blnAutoAdjustColumnWidth = value; } }

		public int SelectedRow
		{
			get { return m_intSelectedRow; }
		}
		/// <summary>
		/// Sizing runs inside the setter, so the grid must already be bound to a DataTable; if it
		/// is not, CheckAutoSizeCols swallows the failure.
		/// </summary>
		public SearchGridColumnStyleCollection SearchColumnGridStylesCollection
		{
			set
			{
				SearchColumnGridStyleCollection = value;
				CheckAutoSizeCols();
			}
		}
		#endregion

		#region Public functions
		public void GetControlsResourceText()
		{
			// Captions come from the embedded resource for m_strLangCode; the stream is closed
			// once they are loaded.
			Stream stmLangXML = Assembly.GetExecutingAssembly().GetManifestResourceStream(m_cstrLangCaptionResourcesName);
			LangCapXML LangXML = new LangCapXML(stmLangXML, m_strLangCode);
			LangXML.FormObject = this;
			LangXML.ToolTipControl = this.ttpSearch;
			LangXML.LoadControlResourceText();
			LangXML = null;

			if (stmLangXML != null) stmLangXML.Close();
			stmLangXML = null;
		}

		public void GetControlsResourceText(string strXMLFile)
		{
			// Loads captions from a caller-given file path instead of the embedded resource.
			LangCapXML LangXML = new LangCapXML(strXMLFile, m_strLangCode);
			LangXML.FormObject = this;
			LangXML.ToolTipControl = this.ttpSearch;
			LangXML.LoadControlResourceText();
			LangXML = null;
		}

		/// <summary>
		/// pointInCell00 is where cell (0,0) sat at load time. After scrolling, hit-testing that
		/// point returns whichever cell now occupies the top-left corner.
		/// </summary>
		public DataGridCell TopLeftVisibleCell()
		{
			DataGrid.HitTestInfo hitTestInfo = dgSearch.HitTest(pointInCell00);
			return new DataGridCell(hitTestInfo.Row, hitTestInfo.Column);
		}

		public int TopRow()
		{
			DataGrid.HitTestInfo hitTestInfo = dgSearch.HitTest(pointInCell00);
			return hitTestInfo.Row;
		}

		private void ClearSelectedRow()
		{
			// Clears row highlights so that only the new search match stays selected.
			int MaxRow = ((DataTable)this.dgSearch.DataSource).Rows.Count;
			try
			{
				for (int i = 0; i <= MaxRow; i++) dgSearch.UnSelect(i);
			}
			catch { }
		}

		/// <summary>
		/// Columns form the outer loop, so the first column with any match wins. Searching "sm"
		/// with column 0 row 3 "SMITH" and column 1 row 0 "SMALL" picks row 3. Comparison is
		/// trimmed, upper-cased and prefix-based. An empty string matches row 0 of any non-empty
		/// table.
		/// </summary>
		private void SearchGridContent(string strSearch)
		{
			int i = 0;
			int j = 0;
			int MaxCols;
			int MaxRows;
			bool blnFound = false;
			bool blnScrollUp = false;
			int intRowToScroll = -1;

			DataTable dtTable = null;
			string strColumn = string.Empty;

			MaxCols = ((DataTable)dgSearch.DataSource).Columns.Count;
			MaxRows = ((DataTable)dgSearch.DataSource).Rows.Count;
			try
			{
				dtTable = (DataTable)dgSearch.DataSource;
				if (dtTable.Rows.Count > 0)
				{
					for (i = 0; i <= MaxCols - 1; i++)
					{
						for (j = 0; j <= MaxRows - 1; j++)
						{

							if (Common.DetermineValueHelper.NullVal.IfNullStringVal(dtTable.Rows[j][i], string.Empty).ToUpper().Trim().StartsWith(strSearch.ToUpper().Trim()))
							{
								intRowToScroll = j;
								blnFound = true;
								break;
							}
						}
						if (blnFound) break;
					}
				}
				// Runs even when nothing matches, so a failed search leaves no row highlighted and
				// resets the selection to -1.
				ClearSelectedRow();
				if (blnFound)
				{
					dgSearch.Select(intRowToScroll);
					// Moving the current row also scrolls the grid to the match.
					dgSearch.CurrentRowIndex = intRowToScroll;
					m_intSelectedRow = intRowToScroll;
				}
				else m_intSelectedRow = -1;
			}
			catch { }
		}

		#region Hack trick to get the location of the required row in datasource

		/// <summary>
		/// Finds the CurrencyManager's current DataRow in the table's Rows by DataRow equality. The
		/// result is a table index, which can differ from the grid position when the view is
		/// sorted. Returns -1 on no match or on any error.
		/// </summary>
		private int GetRowNumberInDataSource()
		{
			DataTable dtTable = null;
			DataRow oRow = null;

			int MaxRows = ((DataTable)dgSearch.DataSource).Rows.Count;
			int intSelectedRow = -1;
			try
			{
				oRow = GetCurrentRow();
				if (oRow != null)
				{
					dtTable = (DataTable)dgSearch.DataSource;
					for (int i = 0; i < MaxRows; i++)
					{
						if (dtTable.Rows[i].Equals(oRow))
						{
							intSelectedRow = i;
							break;
						}
					}
				}
			}
			catch (Exception) { intSelectedRow = -1; }

			return intSelectedRow;
		}

		/// <summary>
		/// If the first lookup fails, selects the grid's current row and looks up again; any
		/// exception gives -1.
		/// </summary>
		private int FindSelectedRow()
		{
			int intSelectedRow = -1;
			try
			{
				intSelectedRow = GetRowNumberInDataSource();
				if (intSelectedRow < 0)
				{
					dgSearch.Select(dgSearch.CurrentCell.RowNumber);
					intSelectedRow = GetRowNumberInDataSource();
				}
			}
			catch (Exception)
			{
				intSelectedRow = -1;
			}

			return intSelectedRow;
		}

		#endregion Hack trick to get the location of the required row in datasource

		#endregion Public functions

		#region EventHandler
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_intSelectedRow = FindSelectedRow();
				// Closes with OK even when no row was found, so callers must check SelectedRow for
				// -1.
				if (m_intSelectedRow >= 0 & m_intSelectedRow <= m_intMAXTableRow)
				{
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[m_intSelectedRow, 0], string.Empty);
					this.Invalidate();
				}
				// Setting DialogResult on a modal form closes it; btnOK's own DialogResult is
				// None, so this line is what closes it.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.Cancel;
			}
			catch (Exception)
			{
				throw;
			}
		}

		private void dgSearch_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// Copies column 0 of the clicked row into the search box without closing.
				int i = dgSearch.CurrentCell.RowNumber;

				if (i >= 0 & i <= m_intMAXTableRow)
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[i, 0], string.Empty);
			}
			catch { }
		}
		private void dgSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int i = dgSearch.CurrentCell.RowNumber;

				if (i >= 0 & i <= m_intMAXTableRow)
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[i, 0], string.Empty);

				// Keys.Enter and Keys.Return share one value; the form closes only when a row is
				// found.
				if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
				{
					m_intSelectedRow = FindSelectedRow();
					if (m_intSelectedRow >= 0) this.DialogResult = DialogResult.OK;
				}
			}
			catch { }
		}

		/// <summary>
		/// Not attached in InitializeComponent, so a caller must subscribe it. Enter with a found
		/// row closes and marks the key handled; other keys copy the current row's first column
		/// into the text box.
		/// </summary>
		public void TextBoxKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				int i = dgSearch.CurrentCell.RowNumber;

				if (e.KeyCode == Keys.Enter | e.KeyCode == Keys.Return)
				{
					m_intSelectedRow = FindSelectedRow();
					if (m_intSelectedRow >= 0)
					{
						this.DialogResult = DialogResult.OK;
						e.Handled = true;
						return;
					}
				}

				else if (i >= 0 & i <= m_intMAXTableRow)
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[i, 0], string.Empty);

			}
			catch { }
		}

		private void dgSearch_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				m_intSelectedRow = FindSelectedRow();
				if (m_intSelectedRow >= 0 & m_intSelectedRow <= m_intMAXTableRow)
				{
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[m_intSelectedRow, 0], string.Empty);
					this.DialogResult = DialogResult.OK;
				}
			}
			catch { }
		}

		/// <summary>
		/// Not attached in InitializeComponent; behaves like a grid double-click.
		/// </summary>
		public void TextBoxDoubleClickHandler(object sender, System.EventArgs e)
		{
			try
			{
				m_intSelectedRow = FindSelectedRow();
				if (m_intSelectedRow >= 0 & m_intSelectedRow <= m_intMAXTableRow)
				{
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[m_intSelectedRow, 0], string.Empty);
					this.DialogResult = DialogResult.OK;
				}
			}
			catch { }
		}

		public void TextBoxMouseDownHandler(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				// With a 500 ms double-click time, a mouse-down within 500 ms of the last grid
				// mouse-down counts as a pick.
				if (DateTimeCode.Now < this.gridMouseDownTime.AddMilliseconds(System.Windows.Forms.SystemInformation.DoubleClickTime))
				{
					m_intSelectedRow = FindSelectedRow();
					if (m_intSelectedRow >= 0 & m_intSelectedRow <= m_intMAXTableRow)
					{
						txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[m_intSelectedRow, 0], string.Empty);
						this.DialogResult = DialogResult.OK;
					}
				}
			}
			catch { }
		}

		//To Get the selected rows
		//Eg. ArrayList aList = GetSelectedRows(dgMember);(Wthout the Select All checkbox on dgrid do NOT have dgMember.Rows.Count)
		public ArrayList GetSelectedRows(DataGrid dg)
		{
			ArrayList aList = new ArrayList();
			// Uses this form's BindingContext, so the returned indices are view positions for the
			// given grid.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dg.DataSource, dg.DataMember];
			// For a DataTable source the CurrencyManager's list is its DataView.
			DataView dv = (DataView)cm.List;

			for (int i = 0; i < dv.Count; i++)
				if (dg.IsSelected(i))
					aList.Add(i);

			return aList;
		}

		//To Get current row
		//Eg. DataRow currentRow = GetCurrentRow();
		public DataRow GetCurrentRow()
		{
			CurrencyManager cm = (CurrencyManager)this.BindingContext[dgSearch.DataSource, dgSearch.DataMember];
			// Returns null for an empty list; otherwise the DataRow behind the current view
			// position.
			if (cm.Count == 0) return null;
			else return ((DataRowView)cm.Current).Row;
		}

		private void dgSearch_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.gridMouseDownTime = DateTimeCode.Now;
		}

		public void CheckAutoSizeCols()
		{
			try
			{
				int i;
				// A style index past the last grid column makes AutoSizeCol fail inside its own
				// catch, so it is skipped silently.
				int MaxSearchColumnGridStyleCollection = SearchColumnGridStyleCollection.Count;
				int MaxCols = ((DataTable)this.dgSearch.DataSource).Columns.Count;
				SearchGridColumnStyle scgsNow;

				if (MaxSearchColumnGridStyleCollection > 0)
				{
					// Style i is applied to grid column i. Only styles marked AutoColumnAdjustment are sized to
					// their content.
					for (i = 0; i <= MaxSearchColumnGridStyleCollection - 1; i++)
						if (i <= MaxCols)
						{
							scgsNow = SearchColumnGridStyleCollection[i];
							if (scgsNow.ColumnAdjustment == SearchGridColumnAdjustment.AutoColumnAdjustment)
								AutoSizeCol(i);
						}
				}

			}
			catch { }
		}

		public void AutoSizeTable()
		{
			try
			{
				int i;
				int MaxCols = ((DataTable)this.dgSearch.DataSource).Columns.Count;

				// Sizes every column of the bound table to its content.
				for (i = 0; i < MaxCols; i++) AutoSizeCol(i);
			}
			catch { }
		}

		public void AutoSizeCols(int start, int finish)
		{
			try
			{
				int i;

				// Both bounds are inclusive: AutoSizeCols(1, 3) sizes three columns.
				for (i = start; i <= finish; i++) AutoSizeCol(i);
			}
			catch { }
		}

		/// <summary>
		/// Measures each cell's text in the grid font with a 500-pixel layout width and keeps the
		/// widest plus 2 pixels. A widest text of 87.3 gives 89.3, truncated to 89. An empty table
		/// sets the width to 0. A table style named after the DataTable must exist.
		/// </summary>
		public void AutoSizeCol(int col)
		{
			try
			{
				float MaxWidthPixels;
				int i, MaxRows;

				string strTableName = ((DataTable)this.dgSearch.DataSource).TableName;
				MaxRows = ((DataTable)this.dgSearch.DataSource).Rows.Count;

				Graphics g = Graphics.FromHwnd(this.dgSearch.Handle);

				StringFormat fmt = new StringFormat(StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap |
					StringFormatFlags.NoClip);
				SizeF size;
				MaxWidthPixels = 0;
				for (i = 0; i < MaxRows; i++)
				{
					size = g.MeasureString(this.dgSearch[i, col].ToString(), this.dgSearch.Font, 500, fmt);
					if (size.Width + 2 > MaxWidthPixels) MaxWidthPixels = size.Width + 2;
				}
				g.Dispose();
				this.dgSearch.TableStyles[strTableName].GridColumnStyles[col].Width = (int)MaxWidthPixels;
			}
			catch { }
		}

		#region Misc functions
		public void FocusDataGrid()
		{
			if (((DataTable)this.dgSearch.DataSource).Rows.Count > 0)
			{
				// Setting the current cell to the top-left visible cell keeps the scroll position
				// while giving the grid keyboard focus.
				dgSearch.CurrentCell = TopLeftVisibleCell();
				this.Invalidate();
			}
			this.dgSearch.Focus();
		}
		#endregion Misc functions

		#region Search TextBox Event Handlers
		private void dgSearch_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try
			{
				int i = dgSearch.CurrentCell.RowNumber;

				//If Datagrid is not focus, then cannot move the text in the textbox
				if (i >= 0 & i <= m_intMAXTableRow && !txtSearch.Focused)
				{
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[i, 0], string.Empty);
					dgSearch.Focus();
				}
			}
			catch { }
		}

		/// <summary>
		/// KeyPress fires before the character reaches the text. With "SM" in the box, typing "I"
		/// searches "SMI"; control keys such as Backspace search the current text unchanged.
		/// </summary>
		private void txtSearch_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string strText = null;
			string strOldText = txtSearch.Text;

			try
			{
				if (txtSearch.Focused)
				{
					if (!Char.IsControl(e.KeyChar))
						strText = txtSearch.Text + e.KeyChar;
					else
						strText = txtSearch.Text;

					this.SearchGridContent(strText);

					// The key is marked handled only if the search changed the text, so the
					// character is not inserted a second time.
					if (String.Compare(strOldText, txtSearch.Text, true) != 0) e.Handled = true;
					txtSearch.Focus();
				}

			}
			catch { }
		}
		#endregion Search TextBox Event Handlers

		/// <summary>
		/// Not attached in InitializeComponent. It commits any pending cell edit, then refreshes
		/// the selection and text box the way OK does, without closing.
		/// </summary>
		private void dgSearch_Validated(object sender, System.EventArgs e)
		{
			try
			{
				int intRow = 0;
				int intCol = 0;

				string strTableName = ((DataTable)this.dgSearch.DataSource).TableName;

				intRow = dgSearch.CurrentCell.RowNumber;
				intCol = dgSearch.CurrentCell.ColumnNumber;
				dgSearch.EndEdit(dgSearch.TableStyles[strTableName].GridColumnStyles[intCol], intRow, false);

				m_intSelectedRow = FindSelectedRow();
				if (m_intSelectedRow >= 0 & m_intSelectedRow <= m_intMAXTableRow)
				{
					txtSearch.Text = Common.DetermineValueHelper.NullVal.IfNullStringVal(dgSearch[m_intSelectedRow, 0], string.Empty);
					this.Invalidate();
				}
			}
			catch { }
		}

		#region Prepare for UI textbox column
		/// <summary>
		/// Hides the edit boxes of key-trap column styles; it needs a table style named after the
		/// DataTable.
		/// </summary>
		private void UnVisibleKeyTrapTextBoxColumn()
		{
			string strTableName = ((DataTable)this.dgSearch.DataSource).TableName;
			DataGridKeyTrapTextBoxColumn oColumnTemp = null;

			foreach (DataGridColumnStyle dgcdataGridColumnStyleTemp in this.dgSearch.TableStyles[strTableName].GridColumnStyles)
			{
				if (dgcdataGridColumnStyleTemp is DataGridKeyTrapTextBoxColumn)
				{
					oColumnTemp = ((DataGridKeyTrapTextBoxColumn)dgcdataGridColumnStyleTemp);
					oColumnTemp.KeyTrapTextBox.Visible = false;
				}
			}
		}

		private void dgSearch_Scroll(object sender, System.EventArgs e)
		{
			this.dgSearch.Focus();
			// Hides key-trap edit boxes whenever the grid scrolls.
			UnVisibleKeyTrapTextBoxColumn();
		}

		/// <summary>
		/// Draws 1-based row numbers at x = 12 for each row from the top visible row down while it
		/// fits the grid height, e.g. 1234 shows as "1,234". Spacing comes from the top row's
		/// height plus 1.
		/// </summary>
		private void dgSearch_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int drow = TopRow();
			int rowheight = dgSearch.GetCellBounds(drow, 0).Height + 1;
			int rowtop = dgSearch.GetCellBounds(drow, 0).Top + 2;
			string rownum;

			CurrencyManager dtm;

			dtm = (CurrencyManager)this.BindingContext[dgSearch.DataSource, dgSearch.DataMember];

			while ((rowtop < dgSearch.Height - rowheight) && (drow < dtm.Count))
			{
				rownum = String.Format("{0:###,###,##0}", drow + 1);
				e.Graphics.DrawString(rownum, dgSearch.Font, new SolidBrush(System.Drawing.Color.Black), 12, rowtop);
				rowtop += rowheight;
				drow += 1;
			}
		}
		#endregion Prepare for UI textbox column
		#endregion EventHandler
	}

	#region KeyTrapTextBox
	/// <summary>
	/// Summary description for KeyTrapTextBox.
	/// </summary>
	[Serializable()]
	public class KeyTrapTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Standard Win32 keyboard message ids compared against m.Msg.
		/// </summary>
		const int WM_KEYDOWN = 0x100;
		const int WM_KEYUP = 0x101;
		const int WM_CHAR = 0x102;
		const int WM_SYSKEYDOWN = 0x104;

		public KeyTrapTextBox()
		{
		}

		// Override the PreProcessMessage method to force
		// reaction when using arrow keys, Tab, and Enter.
		public override bool PreProcessMessage(ref Message m)
		{
			try
			{


				Keys KeyPress;

				// Masking with Keys.KeyCode drops modifier bits, leaving the bare key.
				KeyPress = (Keys)(int)m.WParam & Keys.KeyCode;
				// Returning false for Enter skips the base pre-processing, so dialog keys such as
				// the form's AcceptButton do not take it first.
				if (m.Msg == WM_KEYDOWN | m.Msg == WM_KEYUP)
					if (KeyPress == Keys.Enter) return false;
				// Tab key-up is reported as already processed and goes no further.
				if (m.Msg == WM_KEYUP & KeyPress == Keys.Tab) return true;
				return base.PreProcessMessage(ref m);
			}
			catch (Exception)
			{
				throw;
			}

		}

	}
	#endregion
}
