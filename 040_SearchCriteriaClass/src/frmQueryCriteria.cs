/*
 * Shows a modal dialog in which the user edits a SearchColumnQueryCollection as a three-column
 * grid of field caption, query operator and value. When OK passes validation, it writes the chosen
 * operators and values back into that same collection. The caller sets the collection and any
 * language settings, then calls EstablishSearchCriteriaForm, which builds the backing DataTable,
 * fills one row per collection item and binds a table style to the grid. Captions come from an
 * embedded XML resource or an external file. Moving between cells checks the row just left, and OK
 * rechecks every row before copying results back.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Common;
using DBHelper;
using DBHelper.DataSetHelper;
using LanguageCaptionHelper;
using Common.CustomDataTypes;
using Common.StringHelper;
using Common.NumericHelper;
using Common.DateTimeHelper;
using Common.DetermineValueHelper;
using log4net;
using DataGridComboBoxColumn;

namespace SearchCriteriaClass
{
	using DataGridComboBoxColumn = global::DataGridComboBoxColumn.DataGridComboBoxColumn;

	/// <summary>
	/// Summary description for frmQueryCriteria.
	/// </summary>
	public class frmQueryCriteria : System.Windows.Forms.Form 
	{
		#region Controls

		internal System.Windows.Forms.Label lblCriteriaCap;
		internal NoSortDataGrid dgCriteria;
		internal FlatButtonControl.FlatButton btnOK;
		internal FlatButtonControl.FlatButton btnCancel;
		internal System.Windows.Forms.ToolTip ttpSearch;
		internal System.Windows.Forms.ErrorProvider errProvider;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Resources Obj Field

		/// <summary>
		/// Path of the external caption XML file; once both it and a language code are set,
		/// PerformGetLangCapFile loads it.
		/// </summary>
		private string					m_strLangXMLFile		= string.Empty;
		/// <summary>
		/// Language code passed to every caption lookup; it defaults to en-us.
		/// </summary>
		private string					m_strLangCode			= "en-us";
        private System.Drawing.Font     m_GridFont              = null;
		/// <summary>
		/// The caller's collection: SetupTableData reads it into rows, and GetCriteriaResult writes
		/// the edited operator and value back into its items.
		/// </summary>
		private SearchColumnQueryCollection m_srhQueryCollection= null;
		
		#endregion

		#region Member Objects

		/// <summary>
		/// Table style currently bound to the grid; BuildUpTableStyles detaches, disposes and
		/// replaces it on each rebuild.
		/// </summary>
		private DataGridTableStyle		m_TBStyle				= null;
		/// <summary>
		/// Backing table with one row per collection item; three columns are edited in the grid and
		/// the rest are hidden bookkeeping.
		/// </summary>
		private DataTable				m_dtTB					= null;
		/// <summary>
		/// Data set read from the embedded caption resource; it supplies the grid header texts and
		/// the validation messages.
		/// </summary>
		private DataSet					m_DSSelfLang			= null;
		/// <summary>
		/// Data set read from the external caption file; SetupTableData uses it to replace field
		/// display names, so it must be loaded before EstablishSearchCriteriaForm for those names
		/// to apply.
		/// </summary>
		private DataSet					m_DSLangXML				= null;
		/// <summary>
		/// Manifest resource name of the caption XML embedded in this assembly, opened by
		/// GetControlsResourceText.
		/// </summary>
		private const string			m_cstrSelfLangCaptionFile ="SearchCriteriaClass.LangCaption.xml";

		/// <summary>
		/// Brush handed to the display-name column; it is read only when the table style is built,
		/// so a change takes effect on the next EstablishSearchCriteriaForm.
		/// </summary>
		private Brush                   m_brhFieldUnableBrush   = Brushes.LightPink;
        /// <summary>
        /// Brush handed to the operator and value columns, read at the same point as the field
        /// brush.
        /// </summary>
        private Brush                   m_brhInputUnableBrush   = Brushes.LightSlateGray;
        
		#endregion

		#region Member Field

		// used for validating the current appearing table style
		private const string			m_cstrCriteriaTableName = "SearchCriteriaTB";
		/// <summary>
		/// Column names of the backing table; the grid maps its three column styles to the display
		/// name, operator and value columns by these names.
		/// </summary>
		private const string			m_cstrSearchFieldNameCol = "SearchFieldName";
		private const string			m_cstrDisplayNameCol ="DisplayFieldName";
		private const string			m_cstrDefaultValueCol = "DefaultValue";
		private const string			m_cstrQueryOperatorCol = "QueryOperator";
		private const string			m_cstrAllowChangeCol = "AllowChangeValue";
		private const string			m_cstrQueryValueCol = "Value";
		private const string			m_cstrFieldIndexCol = "FieldIndex";
		private const string			m_cstrDataTypeCol = "ColumnDataType";
		private const string			m_cstrLoadCapFromResourceXMLCol = "LoadCapFromXML";
		private const string			m_cstrLangCapContainerCol = "LangCapContainer";
		private const string			m_cstrLangCapIdentityCol = "LangCapIdentity";
		/// <summary>
		/// Pipe-delimited list that EstablishComboxQueryOperator splits into the operator drop-down
		/// items, in this order.
		/// </summary>
		private const string			m_cstrQueryOperator = "=|<|<=|>|>=|<>|LIKE|NOT LIKE|ANY|SOME|ANY|IN|NOT IN|EXISTS";

		/// <summary>
		/// Row and column of the last cell that passed the checks in dgCriteria_CurrentCellChanged;
		/// that handler validates this row when the user moves away, and returns the cursor here on
		/// failure.
		/// </summary>
		private int						m_intEditGridRow = 0;
		private int						m_intEditGridCol = 0;
		/// <summary>
		/// True by default: controls take text from the embedded resource and the external file
		/// supplies only field names; false makes the external file supply both.
		/// </summary>
		private bool                    m_blnUseClassCaptionFile = true;

		#endregion

		#region Variables

		private log4net.ILog iLog =
			log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		#region Default Constructor

		/// <summary>
		/// Constructs new instance of <see cref="frmQueryCriteria" /> class.
		/// </summary>
		public frmQueryCriteria()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of the method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmQueryCriteria));
			this.lblCriteriaCap = new System.Windows.Forms.Label();
			this.dgCriteria = new NoSortDataGrid();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.ttpSearch = new System.Windows.Forms.ToolTip(this.components);
			this.errProvider = new System.Windows.Forms.ErrorProvider();
			((System.ComponentModel.ISupportInitialize)(this.dgCriteria)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCriteriaCap
			// 
			this.lblCriteriaCap.Location = new System.Drawing.Point(8, 8);
			this.lblCriteriaCap.Name = "lblCriteriaCap";
			this.lblCriteriaCap.Size = new System.Drawing.Size(448, 24);
			this.lblCriteriaCap.TabIndex = 0;
			this.lblCriteriaCap.Text = "Searching Criteria";
			// 
			// dgCriteria
			// 
			this.dgCriteria.DataMember = "";
			this.dgCriteria.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgCriteria.Location = new System.Drawing.Point(8, 40);
			this.dgCriteria.Name = "dgCriteria";
			this.dgCriteria.Size = new System.Drawing.Size(696, 384);
			this.dgCriteria.TabIndex = 0;
			this.dgCriteria.Validating += new System.ComponentModel.CancelEventHandler(this.dgCriteria_Validating);
			this.dgCriteria.CurrentCellChanged += new System.EventHandler(this.dgCriteria_CurrentCellChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(616, 432);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(88, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = true;
			this.btnOK.Location = new System.Drawing.Point(520, 432);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 3;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(88, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&Ok";
			this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			// 
			// frmQueryCriteria
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(722, 480);
			this.Controls.Add(this.dgCriteria);
			this.Controls.Add(this.lblCriteriaCap);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQueryCriteria";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Searching Query Criteria";
			this.Load += new System.EventHandler(this.frmQueryCriteria_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgCriteria)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Display Control

		/// <summary>
		/// Use the class's own embedded language caption file or not.
		/// </summary>
		public bool UseClassCaptionFile
		{
			get
			{
				return(this.m_blnUseClassCaptionFile);
			}
			// Changing this reloads nothing by itself; it takes effect on the next Load or
			// language property assignment.
			set
			{
				this.m_blnUseClassCaptionFile = value;
			}
		}

        /// <summary>
        /// Exposes the brush for the display-name column; see the field for when it is read.
        /// </summary>
        public System.Drawing.Brush  FieldColumnUnableBrush
        {
            get
            {
                return(this.m_brhFieldUnableBrush);
            }
            set
            {
                this.m_brhFieldUnableBrush = value;
            }
        }
        
        /// <summary>
        /// Exposes the brush for the operator and value columns, read when the table style is
        /// built.
        /// </summary>
        public System.Drawing.Brush  InputColumnUnableBrush
        {
            get
            {
                return(this.m_brhInputUnableBrush);
            }
            set
            {
                this.m_brhInputUnableBrush = value;
            }
        }

		/// <summary>
		/// If relevant external language caption xml file is used, specify the string as the physical full path file name to notify this class to get language caption text from this XML file.
		/// </summary>
		public string LangCaptionFile
		{
			get
			{
				return(this.m_strLangXMLFile);
			}
			// Setting the path reloads captions at once if a language code is also present; if
			// either is empty, nothing is loaded.
			set
			{
				this.m_strLangXMLFile = value;

				this.PerformGetLangCapFile();
			}
		}

		/// <summary>
		/// Specify the relevant language code to get the suitable language caption file.
		/// </summary>
		public string LanguageCode
		{
			get
			{
				return(this.m_strLangCode);
			}
			// Each assignment reloads captions through PerformGetLangCapFile, so setting both this
			// and LangCaptionFile loads the files twice.
			set
			{
				this.m_strLangCode = value;

				this.PerformGetLangCapFile();
			}
		}

		/// <summary>
		/// Get or Set the <see cref="System.Drawing.Font" /> using of Grid
		/// </summary>
		public System.Drawing.Font GridFont
		{
			get
			{
                return(this.dgCriteria.Font);
			}
			// Null is ignored and the grid keeps its current font; the font is applied straight to
			// the grid, not stored in a field.
			set
			{
                if(value != null)
                {   
                    this.dgCriteria.Font = value;                
                }
			}
		}

		/// <summary>
		/// Search criteria query collection.
		/// </summary>
		public SearchColumnQueryCollection SearchQueryCriteriaCollection
		{
			get
			{
				return(this.m_srhQueryCollection);
			}
			// Null is ignored, so a collection once set cannot be cleared through this property;
			// the stored reference is what GetCriteriaResult later writes into.
			set
			{
				if(value != null)
				{
					this.m_srhQueryCollection = value;
				}
			}
		}

		#endregion	

		#region Get Language Caption Text

		/// <summary>
		/// If any language control resources are set, control text will depends on this method.
		/// </summary>
		public void GetControlsResourceText()
		{
			#region Get text from External XML file

			// Reads the embedded caption resource; LangCapXML applies its text for the current
			// language to this form's controls and tool tips.
			Stream stmLangCap = Assembly.GetExecutingAssembly().GetManifestResourceStream(m_cstrSelfLangCaptionFile);		
			LangCapXML objGetLangCap = new LangCapXML(stmLangCap, this.m_strLangCode);
			objGetLangCap.FormObject = this;
			objGetLangCap.ToolTipControl = this.ttpSearch;
			objGetLangCap.LoadControlResourceText();
		
			
			if(stmLangCap!=null){stmLangCap.Close();stmLangCap=null;};

			#endregion

			#region Get DataSet from External XML file

			// The first stream is closed after use, so the resource is opened again and loaded as
			// the data set used for headers and messages.
			stmLangCap = Assembly.GetExecutingAssembly().GetManifestResourceStream(m_cstrSelfLangCaptionFile);
			this.m_DSSelfLang = DataSetFromToXML.GetDataSetFromXML(stmLangCap);


			objGetLangCap.Dispose();
			objGetLangCap=null;
			if(stmLangCap!=null){stmLangCap.Close();stmLangCap=null;};

			#endregion
		}

		/// <summary>
		/// If any language control resources are set, control text will depends on this method.
		/// </summary>
		public void GetControlsResourceText(string strXMLFile)
		{
			#region Get text from External XML file

			// Works like the overload above, but control text and tool tips come from the given
			// file path.
			LangCapXML objGetLangCap = new LangCapXML(strXMLFile, this.m_strLangCode);
			objGetLangCap.FormObject = this;
			objGetLangCap.ToolTipControl = this.ttpSearch;
			objGetLangCap.LoadControlResourceText();
		

            // The same file is also loaded as the data set for field display names; m_DSSelfLang
            // is left as it was.
            this.LoadExtCapDS(strXMLFile);

			objGetLangCap.Dispose();
			objGetLangCap=null;

			#endregion
		}

        private void LoadExtCapDS(string strXMLFile)
        {
            // Releases the previous external data set before replacing it, so repeated loads do
            // not leave the old one behind.
            if(this.m_DSLangXML != null)
            {
                DataSetDisposalHelper.DataSetDisposal(ref this.m_DSLangXML);
            }

            this.m_DSLangXML = DataSetFromToXML.GetDataSetFromXML(strXMLFile);
        }

		#endregion

		#region Set up DataGrid 

		/// <summary>
		/// Set up search criteria form
		/// </summary>
		public void EstablishSearchCriteriaForm()
		{
			// Order matters: the table must exist before rows are added, and the style maps to the
			// table's name and columns, so it is built last.
			this.BuildupTableStruct();
			this.SetupTableData();
			this.BuildUpTableStyles();
		}

		/// <summary>
		/// Set the specified cell can be changeable
		/// </summary>
		public void SetEnableValues(object sender, DataGridEnableEventArgs e)
		{
			// Starts as editable, so a row index past the end of the table leaves the cell
			// enabled.
			bool	blnEnable = true;
			
            try
			{
				if(e.Column == 0)  // Field Display name column is always disable
					e.EnableValue = false;
				else
				{
					int rocNum = e.Row;
					// The row's hidden AllowChange flag decides whether the operator and value
					// cells are enabled; false is passed as the fallback when the flag is null.
					if(rocNum < this.m_dtTB.Rows.Count)
                        blnEnable = Common.DetermineValueHelper.NullVal.IfNullBoolVal(this.m_dtTB.Rows[rocNum][m_cstrAllowChangeCol],false);
					e.EnableValue = blnEnable;
				}
			}
			catch(Exception)
			{                
				throw;
			}
		}
		
		private void BuildUpTableStyles()
		{
			try
			{
				// On a rebuild, the old style's SetEnableValues handlers are detached before the
				// style is cleared and disposed; errors in this teardown are ignored and a new
				// style is built anyway.
				if(this.m_TBStyle != null)
				{
					RemoveGridHandlers();					
					this.dgCriteria.TableStyles.Clear();
					this.m_TBStyle.Dispose();
					this.m_TBStyle = null;
				}
			}
			catch{}
			SetupTableStyle();
		}


		/// <summary>
		/// Establish Query Operator Column
		/// </summary>
		private void EstablishComboxQueryOperator(ref DataGridComboBoxColumn cboCellCol)
		{
			#region Establish Query Items combobox

			string[]	arrStr	= null;

			try
			{
				// Each piece between the pipes becomes one item, from = through EXISTS,
				// upper-cased before it is added.
				arrStr = m_cstrQueryOperator.Split('|');

				// Clearing first keeps a reused column from collecting duplicate items.
				cboCellCol.ColumnComboBox.Items.Clear();

				if(arrStr != null)
				{
					for(int i=0;i<=arrStr.Length-1;i++)
					{					
						cboCellCol.ColumnComboBox.Items.Add(arrStr[i].ToUpper());
					}
				}
			}
			catch(Exception)
			{                
				throw;
			}

			#endregion
		}
	
		private void HandleGridComboBoxGotFocus(object sender, EventArgs e)
		{
			
			// Records the cell being edited, so the checks in dgCriteria_CurrentCellChanged know
			// which cell to return to.
			this.m_intEditGridCol	= this.dgCriteria.CurrentCell.ColumnNumber;
			this.m_intEditGridRow	= this.dgCriteria.CurrentCell.RowNumber;
		}

		private void HandleGridTextBoxGotFocus(object sender, EventArgs e)
		{
			// Same bookkeeping as the combo box handler, done for text cells.
			this.m_intEditGridCol	= this.dgCriteria.CurrentCell.ColumnNumber;
			this.m_intEditGridRow	= this.dgCriteria.CurrentCell.RowNumber;
		}

		/// <summary>
		/// Handle Grid Combo Box edit  
		/// </summary>
		private void HandleGridComboBoxLeave(object sender, 
			System.EventArgs e)
		{
		}

		/// <summary>
		/// Configure the grid style
		/// </summary>
		private void SetupTableStyle()
		{
			// The new style starts at the first cell, so the saved edit position is reset to
			// match.
			m_intEditGridRow	= 0;
			m_intEditGridCol	= 0;

			this.m_TBStyle  =  new DataGridTableStyle();

			// Rows can be edited but not added or deleted, so the grid holds one row per
			// collection item.
			this.m_dtTB.DefaultView.AllowDelete = false;
			this.m_dtTB.DefaultView.AllowNew = false;
			this.m_dtTB.DefaultView.AllowEdit = true;

			// The grid applies this style because its MappingName equals the bound table's name.
			m_TBStyle.MappingName = m_dtTB.TableName;

			this.dgCriteria.DataSource = this.m_dtTB;

			// Grid Color
			this.m_TBStyle.AlternatingBackColor = System.Drawing.Color.LightGray;
			this.m_TBStyle.BackColor = System.Drawing.Color.White;

			if(this.m_GridFont!=null)
				this.m_TBStyle.HeaderFont = this.m_GridFont;

			#region Setup First Columns

			// Column 0 shows the caption and uses the field brush; SetEnableValues always disables
			// it.
			DataGridEnableTextBoxColumn objTBCol0 = new DataGridEnableTextBoxColumn(0, this.m_brhFieldUnableBrush);
			// Header text is looked up in m_DSSelfLang under this form's name and a key such as
			// dgCriteria.Column0.Header.
			objTBCol0.HeaderText = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                            this.dgCriteria.Name+".Column0.Header");
			
			objTBCol0.MappingName = this.m_dtTB.Columns[m_cstrDisplayNameCol].ColumnName;
			objTBCol0.Width = 280;
			objTBCol0.CheckCellEnabled += new DataGridEnableTextBoxColumn.EnableCellEventHandler(SetEnableValues);

			m_TBStyle.GridColumnStyles.Add(objTBCol0);
			#endregion

			#region Setup Second Columns

			// Column 1 is a combo box bound to the operator column and painted with the input
			// brush.
			DataGridComboBoxColumn objTBCol1 = new DataGridComboBoxColumn(1, this.m_brhInputUnableBrush);

			objTBCol1.MappingName = this.m_dtTB.Columns[m_cstrQueryOperatorCol].ColumnName;
            objTBCol1.HeaderText = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                this.dgCriteria.Name+".Column1.Header");
			objTBCol1.Width = 80;
			objTBCol1.Alignment = HorizontalAlignment.Center;
			objTBCol1.CheckCellEnabled += new DataGridComboBoxColumn.EnableCellEventHandler(SetEnableValues);
					
			// Rows are sized to the combo box height plus 3 pixels, so the drop-down fits inside a
			// row.
			m_TBStyle.PreferredRowHeight = objTBCol1.ColumnComboBox.Height + 3;

			m_TBStyle.GridColumnStyles.Add(objTBCol1);
			
			// Items are filled after the column joins the style; DropDownList then limits input to
			// those items.
			EstablishComboxQueryOperator(ref objTBCol1);
				
			objTBCol1.ColumnComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

			#endregion

			#region Setup Third Columns

			// Column 2 reuses the variable for the free-text value column, which uses the input
			// brush like the operator column.
			objTBCol0 = new DataGridEnableTextBoxColumn(2, this.m_brhInputUnableBrush);
            objTBCol0.HeaderText = LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                this.dgCriteria.Name+".Column2.Header");
			objTBCol0.MappingName = this.m_dtTB.Columns[m_cstrQueryValueCol].ColumnName;
			objTBCol0.Width = 400;
			objTBCol0.CheckCellEnabled += new DataGridEnableTextBoxColumn.EnableCellEventHandler(SetEnableValues);

			m_TBStyle.GridColumnStyles.Add(objTBCol0);

			#endregion

			// Existing styles are cleared, so only this one maps to the table.
			dgCriteria.TableStyles.Clear();
			dgCriteria.TableStyles.Add(m_TBStyle);
		}

		private void RemoveGridHandlers()
		{
			try
			{	
				// Removal with a new delegate works because delegates compare equal by target and
				// method; other column style types are skipped, and failures are ignored.
				foreach(DataGridTableStyle item in this.dgCriteria.TableStyles)
				{
					foreach(DataGridColumnStyle objStyle in item.GridColumnStyles)
					{
						if(objStyle is DataGridEnableTextBoxColumn)
						{
							((DataGridEnableTextBoxColumn)objStyle).CheckCellEnabled -= new DataGridEnableTextBoxColumn.EnableCellEventHandler(SetEnableValues);
						}
						else if(objStyle is DataGridComboBoxColumn)
						{
							((DataGridComboBoxColumn)objStyle).CheckCellEnabled -= new DataGridComboBoxColumn.EnableCellEventHandler(SetEnableValues);
						}
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// Build up
		/// </summary>
		private void BuildupTableStruct()
		{
			try
			{
                // A previous table is disposed, so EstablishSearchCriteriaForm can be called again
                // to rebuild from scratch.
                if(m_dtTB != null)
                {
                    m_dtTB.Dispose();
                    m_dtTB = null;
                }

				m_dtTB = new DataTable(m_cstrCriteriaTableName);

				#region Establish Column

				// Column 1
				// Column Name
				m_dtTB.Columns.Add(m_cstrDisplayNameCol, Type.GetType("System.String"));
				m_dtTB.Columns[m_cstrDisplayNameCol].DefaultValue = string.Empty;

				// Column 2
				// Column Data Name
				m_dtTB.Columns.Add(m_cstrQueryOperatorCol, Type.GetType("System.String"));
				// New rows default to the equality operator.
				m_dtTB.Columns[m_cstrQueryOperatorCol].DefaultValue = "=";

				// Column 3
				// Column Data value
				m_dtTB.Columns.Add(m_cstrQueryValueCol, Type.GetType("System.String"));
				m_dtTB.Columns[m_cstrQueryValueCol].DefaultValue = string.Empty;

				// Column invisible
				// Search Field name
				m_dtTB.Columns.Add(m_cstrSearchFieldNameCol, Type.GetType("System.String"));
				// MappingType.Hidden keeps the bookkeeping columns out of the data set's XML; the
				// grid shows only the three mapped column styles.
				m_dtTB.Columns[m_cstrSearchFieldNameCol].ColumnMapping = System.Data.MappingType.Hidden;

				// Column invisible
				// Default Field Value
				m_dtTB.Columns.Add(m_cstrDefaultValueCol, Type.GetType("System.String"));
				m_dtTB.Columns[m_cstrDefaultValueCol].ColumnMapping = System.Data.MappingType.Hidden;
				
				// Column invisible
				//IsLoadCaptionFromResourceXML 
				m_dtTB.Columns.Add(m_cstrLoadCapFromResourceXMLCol, Type.GetType("System.Boolean"));
				m_dtTB.Columns[m_cstrLoadCapFromResourceXMLCol].ColumnMapping = System.Data.MappingType.Hidden;

				// Column invisible
				//LanguageCaptionContainerName 
				m_dtTB.Columns.Add(m_cstrLangCapContainerCol, Type.GetType("System.String"));
				m_dtTB.Columns[m_cstrLangCapContainerCol].ColumnMapping = System.Data.MappingType.Hidden;

				// Column invisible
				//LanguageCaptionIdentity 
				m_dtTB.Columns.Add(m_cstrLangCapIdentityCol, Type.GetType("System.String"));
				m_dtTB.Columns[m_cstrLangCapIdentityCol].ColumnMapping = System.Data.MappingType.Hidden;

				// Column invisible
				//AllowChange 
				m_dtTB.Columns.Add(m_cstrAllowChangeCol, Type.GetType("System.Boolean"));
				m_dtTB.Columns[m_cstrAllowChangeCol].ColumnMapping = System.Data.MappingType.Hidden;

				// Column invisible
				//Field Index (order by)
				m_dtTB.Columns.Add(m_cstrFieldIndexCol, Type.GetType("System.Int32"));
				// FieldIndex stores the item's position in the collection, so results map back
				// even when field names repeat.
				m_dtTB.Columns[m_cstrFieldIndexCol].ColumnMapping = System.Data.MappingType.Hidden;

                // Column invisible
				//Field data type
				m_dtTB.Columns.Add(m_cstrDataTypeCol, Type.GetType("System.Int16"));
				// Holds the item's QueryColumnDataType as an Int16; the validators convert it back
				// to a SearchColumnDataType.
				m_dtTB.Columns[m_cstrDataTypeCol].ColumnMapping = System.Data.MappingType.Hidden;

				#endregion
			}
			catch(Exception)
			{                
				throw;
			}
		}

		/// <summary>
		/// Collect data in detail record form to grid table
		/// </summary>
		private void SetupTableData()
		{
			DataRow						drwNew		= null;
			SearchColumnQuery			objSrhQuery = null;
			string						strResult	= string.Empty;

			try
			{			
				if(this.m_srhQueryCollection != null)
				{
					// Rows are added in collection order with FieldIndex set to i, which
					// GetCriteriaValue uses to match each row back to its item.
					for(int i =0; i <= m_srhQueryCollection.Count-1;i++)
					{
						objSrhQuery = m_srhQueryCollection[i];

						drwNew	= m_dtTB.NewRow();
					
						drwNew[m_cstrSearchFieldNameCol]	= objSrhQuery.TableFieldName;
						drwNew[m_cstrDisplayNameCol]		= objSrhQuery.FieldDisplayName;
						drwNew[m_cstrDefaultValueCol]		= objSrhQuery.DefaultFieldValue;	
						drwNew[m_cstrQueryValueCol]			= objSrhQuery.QueryValue;
						drwNew[m_cstrQueryOperatorCol]		= objSrhQuery.QueryOperator;

						// An empty query value is prefilled from the default. For example,
						// QueryValue "" with DefaultFieldValue "10" shows 10; when both are empty,
						// the value stays as given.
						if(StringHelper.CheckNullEmptyString.IsNullEmptyString(objSrhQuery.QueryValue))
						{
							if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(objSrhQuery.DefaultFieldValue))
							{
								drwNew[m_cstrQueryValueCol]		= objSrhQuery.DefaultFieldValue;
							}
						}
						drwNew[m_cstrLoadCapFromResourceXMLCol]	= objSrhQuery.IsLoadCaptionFromResourceXML;
						drwNew[m_cstrLangCapContainerCol]		= objSrhQuery.LanguageCaptionContainerName;
						drwNew[m_cstrLangCapIdentityCol]		= objSrhQuery.LanguageCaptionIdentity;
						drwNew[m_cstrAllowChangeCol]			= objSrhQuery.AllowChange;
						drwNew[m_cstrFieldIndexCol]				= i;
						drwNew[m_cstrDataTypeCol]				= objSrhQuery.QueryColumnDataType;

						#region Load Language Caption from Xml file

						// When the flag is set, the display name is replaced by the caption found
						// in m_DSLangXML under the item's container name and identity; an empty
						// lookup keeps FieldDisplayName.
						if(objSrhQuery.IsLoadCaptionFromResourceXML)
						{
                            strResult = LanguageCaptionTool.GetLangTextMSG(this.m_DSLangXML, 
                                            m_strLangCode, objSrhQuery.LanguageCaptionContainerName, 
                                            objSrhQuery.LanguageCaptionIdentity);

							if(strResult.Length > 0)
							{
								drwNew[m_cstrDisplayNameCol] = strResult;
							}
						}

						#endregion

						m_dtTB.Rows.Add(drwNew);
					}
				}
			}
			catch(Exception)
			{                
				throw;
			}
		}
	
		#endregion

		#region Button Action

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				// Focusing the button takes focus off the grid, so an edit still open there is
				// committed by dgCriteria_Validating before the table is read.
				this.btnOK.Focus();

				if(this.ValidateGridContent())
				{
					// Get Grid Results
					this.GetCriteriaResult();
				
					// btnOK's DialogResult is None, so the dialog closes only here, after
					// validation passes; on failure it stays open with the error shown.
					this.DialogResult = DialogResult.OK;
				}
			}
			catch(Exception)
			{                
				throw;
			}
		}

		/// <summary>
		/// Collect result and save result to structure
		/// </summary>
		private void GetCriteriaResult()
		{
			SearchColumnQuery	objResult = null;
			string				strOperator = string.Empty;
			string				strvalue = string.Empty;
			
			try
			{
				if(this.m_srhQueryCollection != null)
				{			
					for(int i =0; i <= m_srhQueryCollection.Count-1;i++)
					{
						strvalue		= string.Empty;
						strOperator		= string.Empty;

						objResult = m_srhQueryCollection[i];
						// Results are looked up by both field name and position. The item is then
						// assigned back to its slot, which keeps the change whether
						// SearchColumnQuery is a class or a value type.
						GetCriteriaValue(objResult.TableFieldName, i, ref strOperator, ref strvalue);
						// If no row matched, the operator and value written here are the empty
						// strings set at the top of the loop.
						objResult.QueryOperator = strOperator;
						objResult.QueryValue	= strvalue;

						m_srhQueryCollection[i] = objResult;
					}
				}
			}
			catch(Exception)
			{                
				throw;
			}
		}

		/// <summary>
		/// Get Criteria value from table value by the relevant field name
		/// </summary>
		private void GetCriteriaValue(string strFieldName, int intIndex, ref string strQueryOperator, 
			ref string strQueryValue)
		{
			StringBuilder strParse = new StringBuilder(255);
			DataRow[] drFind = null;
			
			try
			{
				// Builds a filter such as SearchFieldName = 'CUST_NO' and FieldIndex = 2, with the
				// name trimmed and passed through ParseSQLText.ParseSQL before it is quoted.
				strParse.Append(m_cstrSearchFieldNameCol);
				strParse.Append(" = '");
				strParse.Append(ParseSQLText.ParseSQL(strFieldName.Trim()));
				strParse.Append("'");
				strParse.Append(" and ");
				strParse.Append(m_cstrFieldIndexCol);
				strParse.Append(" = ");
				strParse.Append(intIndex);

				drFind	= this.m_dtTB.Select(strParse.ToString());
				
				// Only the first match is used; with no match, the ref arguments keep the values
				// passed in.
				if(drFind.Length > 0)
				{
					strQueryValue	= NullVal.IfNullStringVal(drFind[0][m_cstrQueryValueCol],string.Empty);
					strQueryOperator= NullVal.IfNullStringVal(drFind[0][m_cstrQueryOperatorCol],string.Empty);
				}
			}
			catch(Exception)
			{              
				// A failure, such as a null field name, clears both outputs before rethrowing.
				strQueryValue	= string.Empty;
				strQueryOperator= string.Empty;
				throw;
			}
			finally
			{
				try
				{
					if(strParse != null)
					{
						strParse.Length = 0;
						strParse = null;
					}
				}
				catch{}
			}
		}

		/// <summary>
		/// Cancel button event
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Setting DialogResult closes the dialog; the designer also gives this button
				// DialogResult.Cancel.
				this.btnCancel.Focus();
				this.DialogResult = DialogResult.Cancel;
			}
			catch(Exception)
			{                
				throw;
			}
		}

		#endregion

		#region Form Load and close

		/// <summary>
		/// Form Load
		/// </summary>
		private void frmQueryCriteria_Load(object sender, System.EventArgs e)
		{
			// Load failures are swallowed so the dialog still opens. The cursor is restored in
			// finally either way. The embedded captions are reloaded on every Load, and the external
			// ones are applied again over them when UseClassCaptionFile is off.
			try
			{
				this.Cursor = Cursors.AppStarting;
				this.AcceptButton = this.btnOK;
				this.CancelButton = this.btnCancel;

				GetControlsResourceText();
				if(!this.m_blnUseClassCaptionFile)
					this.PerformGetLangCapFile();
				// Widens the caption column to its longest text. This needs the grid bound by
				// EstablishSearchCriteriaForm; if it is not, the failure is absorbed inside
				// AutoSizeCol.
				this.AutoSizeCol(0);
			}
			catch
			{
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region Grid Validation

		private bool ValidateGridContent()
		{
			// Checks every row in order and stops at the first failure, which is reported through
			// errProvider with the current cell moved to it; an unexpected exception makes the
			// method return false.
			int					rocCount			= this.m_dtTB.Rows.Count;
			bool				blnCont				= true;
			string				strOperator			= string.Empty;
			string				strValue			= string.Empty;
			CustomEnums.SearchColumnDataType	enumDataType	= CustomEnums.SearchColumnDataType.StringType;
			bool				blnInvalidValue		= false;
			int					intValue			= 0;

			try
			{
				blnCont						= true;

				this.errProvider.SetError(this.dgCriteria, string.Empty);

				for(int i=0; i <= rocCount -1;i++)
				{
					strOperator = NullVal.IfNullStringVal(m_dtTB.Rows[i][m_cstrQueryOperatorCol], string.Empty);
					strValue	= NullVal.IfNullStringVal(m_dtTB.Rows[i][m_cstrQueryValueCol], string.Empty);
					// A null data type reads as 0 and is cast straight to SearchColumnDataType.
					enumDataType= (CustomEnums.SearchColumnDataType)NullVal.IfNullIntegerVal(m_dtTB.Rows[i][m_cstrDataTypeCol], 0);

					// An operator is required only when a value is present; a row with neither is
					// accepted.
					if(strOperator.Length <= 0)
					{
						if(strValue.Length > 0)
						{
							errProvider.SetError(dgCriteria, 
								LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                                "EmptyOperatorMSG"));

							// Position the cursor in the Fields Edit 
							this.dgCriteria.CurrentCell = new DataGridCell(i,1);
							this.dgCriteria.Focus();
							blnCont = false;
							break;
						}
					}
					
					if(blnCont)
					{
						if(strValue.Length > 0)
						{
							// Only integer, numeric and date types are checked; other types accept
							// any text.
							switch(enumDataType)
							{
								case CustomEnums.SearchColumnDataType.IntgerType:
							
									try
									{
										// For example, 12a throws FormatException and marks the
										// value invalid. An overflow is not caught here; it
										// reaches the outer catch, which returns false without a
										// message.
										intValue = int.Parse(strValue);
									}
									catch(System.FormatException)
									{
										blnInvalidValue = true;
									}
									break;
								
								case CustomEnums.SearchColumnDataType.NumericType:
							
									try
									{
										if(!CheckNumeric.IsNumeric(strValue))
											blnInvalidValue = true;
									}
									catch(Exception)
									{
										blnInvalidValue = true;
									}
									break;

								case CustomEnums.SearchColumnDataType.DateTimeType:
									// prevent user input not in DateTime format
									try
									{
										if(!CheckDateTime.IsDate(strValue))
											blnInvalidValue   = true;
									}
									catch(Exception)
									{
										blnInvalidValue   = true;
									}
									break;
							}
									
							if(blnInvalidValue)
							{
								errProvider.SetError(dgCriteria, 
									LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                                    "InvalidCiteriaValueMSG"));

								// Position the cursor in the Fields Edit 
								this.dgCriteria.Focus();
								// Column 2 is the value column, so the cursor lands on the bad
								// value.
								this.dgCriteria.CurrentCell = new DataGridCell(i,2);
								blnCont = false;
								break;
							}
						}
					}

				}
			}
			catch(Exception)
			{
				blnCont = false;
			}

			return blnCont;
		}

		/// <summary>
		/// Checks one row's value against its data type when the user leaves the row, reading the
		/// value from the grid cell. The check runs only when both value and operator are
		/// non-empty. blnCont is false only for a bad value; a row index outside the grid counts as
		/// valid.
		/// </summary>
		private void CheckCriteriaValue(int intCheckRow, out bool blnCont)
		{
			int				rocCount		= this.m_dtTB.Rows.Count;
			bool			blnInvalidValue = false;
			int				intValue		= 0;
			DateTime		dtaValue		= DateTime.MinValue;
			string			strValue		= string.Empty;
		
			try
			{
				blnCont			= true;

				this.errProvider.SetError(this.dgCriteria, string.Empty);

				strValue = NullVal.IfNullStringVal(this.dgCriteria[intCheckRow,2], string.Empty);

				if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(strValue))
				{
					if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(dgCriteria[intCheckRow,1]))
					{
                        // The stored data type is converted with
                        // CustomEnums.CovertToSearchColumnDataType, with null read as 0.
                        switch(Common.CustomEnums.CovertToSearchColumnDataType(
                            Common.DetermineValueHelper.NullVal.IfNullIntegerVal(
                                            m_dtTB.Rows[intCheckRow][m_cstrDataTypeCol],0)))
						{
							case CustomEnums.SearchColumnDataType.IntgerType:
							
								try
								{
									// An out-of-range integer throws OverflowException, which
									// marks the value invalid.
									intValue = int.Parse((string)this.dgCriteria[intCheckRow,2]);
								}
								catch(System.FormatException)
								{
									blnInvalidValue = true;
								}
								catch(System.OverflowException)
								{
									blnInvalidValue = true;
								}
								break;
								
							case CustomEnums.SearchColumnDataType.NumericType:
							
								try
								{
									if(!CheckNumeric.IsNumeric((string)this.dgCriteria[intCheckRow,2]))
										blnInvalidValue = true;
								}
								catch(Exception)
								{
									blnInvalidValue = true;
								}
								break;

							case CustomEnums.SearchColumnDataType.DateTimeType:
								// prevent user input not in DateTime format
								try
								{
									if(!CheckDateTime.IsDate((string)this.dgCriteria[intCheckRow,2]))
										blnInvalidValue = true;
								}
								catch(Exception)
								{
									blnInvalidValue   = true;
								}
								break;
						}
									
						// The cursor is not moved here; dgCriteria_CurrentCellChanged puts it back
						// on the saved cell.
						if(blnInvalidValue)
						{
							errProvider.SetError(dgCriteria, 
								LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, 
                                "InvalidCiteriaValueMSG"));

							// Position the cursor in the Fields Edit 
							this.dgCriteria.Focus();
							blnCont = false;
						}
					}
				}
			}
			catch(System.IndexOutOfRangeException)
			{
				blnCont = true;
			}
			catch(System.ArgumentOutOfRangeException)
			{
				blnCont = true;
			}
			
			return ;
		}

		/// <summary>
		/// Rejects a row that has a value but no operator: the operator cell is set to an empty
		/// string, the error is shown and blnCont becomes false. A row index outside the grid
		/// counts as valid.
		/// </summary>
		private void CheckCorrectQueryOperator(int intCheckRow, out bool blnCont)
		{
			int			rocCount	= this.m_dtTB.Rows.Count;
			string		strvalue	= string.Empty;
		
			try
			{
				blnCont			= true;

				this.errProvider.SetError(this.dgCriteria, string.Empty);

				strvalue = NullVal.IfNullStringVal(dgCriteria[intCheckRow,1], string.Empty);
				if(StringHelper.CheckNullEmptyString.IsNullEmptyString(strvalue))
				{
					strvalue = NullVal.IfNullStringVal(dgCriteria[intCheckRow,2], string.Empty);
					if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(strvalue))
					{
						this.dgCriteria[intCheckRow,1] = string.Empty;

						errProvider.SetError(dgCriteria, 
							LanguageCaptionTool.GetLangTextMSG(m_DSSelfLang, m_strLangCode, this.Name, "EmptyOperatorMSG"));

						this.dgCriteria.Focus();
						blnCont = false;
					}
				}
			}
			catch(System.IndexOutOfRangeException)
			{
				blnCont = true;
			}
			catch(System.ArgumentOutOfRangeException)
			{
				blnCont = true;
			}
			
			return ;
		}

		#endregion
		
		#region Grid Controls

		private void dgCriteria_CurrentCellChanged(object sender, System.EventArgs e)
		{
			int	intCol		= 0;
			int	intRow		= 0;
			bool blnCont	= true;

			// The handler runs after the cursor has moved; the new position is read first so it
			// can be saved if the row just left passes.
			intCol		= this.dgCriteria.CurrentCell.ColumnNumber;
			intRow		= this.dgCriteria.CurrentCell.RowNumber;

			this.errProvider.SetError(this.dgCriteria, string.Empty);

			// The checks apply to m_intEditGridRow, the row just left, not the new one; the value
			// check runs only if the operator check passed.
			this.CheckCorrectQueryOperator(this.m_intEditGridRow, out blnCont);

			if(blnCont)
				this.CheckCriteriaValue(this.m_intEditGridRow, out blnCont);

			// On success the new cell becomes the saved edit position; on failure the cursor is
			// put back on the saved cell, keeping the user on the faulty row.
			if(blnCont)
			{
				m_intEditGridRow = intRow;
				m_intEditGridCol = intCol;
			}
			else
				this.dgCriteria.CurrentCell = new DataGridCell(m_intEditGridRow, m_intEditGridCol);

		}
		
		/// <summary>
		/// Sizes each column index of the bound DataTable, hidden ones included; AutoSizeCol's own
		/// catch absorbs indexes that have no grid column style.
		/// </summary>
		public void AutoSizeTable()
		{
			int numCols;
			int i=0;
			try
			{
				numCols =((DataTable)dgCriteria.DataSource).Columns.Count;
				for (i=0;i<numCols;i++)
					AutoSizeCol(i);
			}
			catch{}
		}

		/// <summary>
		/// Sizes columns start through finish inclusive; for example, 0 and 2 sizes columns 0, 1
		/// and 2.
		/// </summary>
		public void AutoSizeCols(int start, int finish)
		{
			try
			{
				int i = start;
				while (i<=finish)
					AutoSizeCol(i++);
			}
			catch{}		
		}

		/// <summary>
		/// Sets a column's width to its widest cell text, measured with the grid font and a
		/// 500-pixel layout width, plus 2. For example, cells measuring 120.4 and 95.0 give 122.4,
		/// stored as 122. With no rows the width becomes 0; any failure leaves the width unchanged.
		/// </summary>
		public void AutoSizeCol(int col)
		{
			try
			{
				float maxWidth;
				int rocCount;
				string strTableName;
				strTableName = ((DataTable)dgCriteria.DataSource).TableName;
				rocCount =((DataTable)dgCriteria.DataSource).Rows.Count;

				// The Graphics comes from the grid's window handle, so the measurement uses the
				// grid's own drawing surface.
				Graphics g = Graphics.FromHwnd(dgCriteria.Handle);

				StringFormat sf = new StringFormat(
					// assure that full overhang length is returned
					StringFormatFlags.FitBlackBox | 
					// don't wrap lines
					StringFormatFlags.NoWrap |
					StringFormatFlags.NoClip);

				SizeF sizef;
			
				maxWidth=0;
				for(int i=0;i<rocCount;i++)
				{
					sizef = g.MeasureString(this.dgCriteria[i,col].ToString(),
						this.dgCriteria.Font, 500, sf);
					if(sizef.Width+2 > maxWidth)
						maxWidth = sizef.Width+2;
				}

				g.Dispose();
						
				// The style is found by table name, which matches the MappingName set in
				// SetupTableStyle.
				this.dgCriteria.TableStyles[strTableName].GridColumnStyles[col].Width=(int)maxWidth;
			}
			catch{}
		}

		private void dgCriteria_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				int intRow		= 0;
				int intColumn	= 0;
				string strTableName = string.Empty;

				strTableName = ((DataTable)dgCriteria.DataSource).TableName;
				intRow = this.dgCriteria.CurrentCell.RowNumber;
				intColumn= this.dgCriteria.CurrentCell.ColumnNumber;
				// Commits the current cell's edit without aborting it when the grid validates, so
				// typed text reaches m_dtTB; any failure is ignored.
				dgCriteria.EndEdit(dgCriteria.TableStyles[strTableName].GridColumnStyles[intColumn],
					intRow, false);
			}
			catch{}
		}

		#endregion

		#region Private Function

		private void PerformGetLangCapFile()
		{
			// Nothing is loaded unless both a language code and an external file path are set.
			if(!StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strLangCode) 
				&&  !StringHelper.CheckNullEmptyString.IsNullEmptyString(this.m_strLangXMLFile))
			{				
				// When the class file is not used, the external file supplies both control text
				// and field names.
				if(!this.m_blnUseClassCaptionFile)
				{
					this.GetControlsResourceText(this.m_strLangXMLFile);
				}
				else
				{
					// Otherwise controls take the embedded captions, and the external file is
					// loaded only for field display names.
					this.GetControlsResourceText();
					this.LoadExtCapDS(m_strLangXMLFile);
				}
			}
		}

		#endregion
	}
}
