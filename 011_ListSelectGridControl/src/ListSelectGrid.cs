using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Reflection;
using System.IO;
using DBHelper;
using DBHelper.DataSetHelper;
using Common;
using Common.NumberRoundingHelper;
using static Common.CustomEnums;
using SearchCriteriaClass;
using LanguageCaptionHelper;
using Common.CustomDataTypes;
using Common.LoggerHelper;
using System.Drawing.Design;

namespace ListSelectGridControl
{
	/// <summary>
	/// ListSelectGrid provides a variety of list searching grid settings
	/// for users before they add new record, modify existing record, delete
	/// record or view record as a list form.
	/// </summary>
	[Serializable]
	[System.ComponentModel.DefaultProperty("SelectedSearchDataRow")]
	[System.ComponentModel.DefaultEvent("InitialControlEnVisible")]
	[ToolboxBitmap(typeof(ListSelectGrid), "ListSelectGridControl.bmp")]
	public class ListSelectGrid :  UserControl
	{
		#region Constant Data
		/// <summary>
		/// Used as the container name when looking up this control's own captions and the
		/// NoRecordFound message, so it must match the entries in the built-in caption file.
		/// </summary>
		private const string m_cstrClassName = "ListSelectGridControl.ListSelectGrid";
		private const string m_cstrTempEnv = "TEMP";
		private const string m_cstrErrorLOGFileName = "ListSelectGridControlError.log";
		/// <summary>
		/// Manifest resource name of the embedded caption file that LoadSelfLangXML reads.
		/// </summary>
		private const string m_cstrSelfLangCaptionFile = "ListSelectGridControl.ListSelectGridControlLangCaption.xml";
		/// <summary>
		/// Name of the table read from both the built-in and the external caption files.
		/// </summary>
		private const string m_cstrLangCaptionTB = "langcaption";
		
		private const string m_cstrListOptionTB = "OptionEnVisibleTB";
		
		private const string m_cstrAddOptionAttributevalue = "AddOption";
		private const string m_cstrEditOptionAttributevalue = "EditOption";
		private const string m_cstrCopyOptionAttributevalue = "CopyOption";
		private const string m_cstrDeleteOptionAttributevalue = "DeleteOption";
		private const string m_cstrViewOptionAttributevalue = "ViewOption";
		private const string m_cstrSearchOptionAttributevalue = "SearchOption";
		private const string m_cstrRefreshOptionAttributevalue = "RefreshOption";
		private const string m_cstrPrintOptionAttributevalue = "PrintOption";
		private const string m_cstrExitOptionAttributevalue = "ExitOption";

		private const string m_cstrOptionAttribute = "ListOption";
		private const string m_cstrButtonEnableAttribute = "ButtonEnabled";
		private const string m_cstrButtonVisibleAttribute = "ButtonVisible";
		private const string m_cstrContextMenuEnableAttribute = "ContextMenuEnabled";
		private const string m_cstrContextMenuVisibleAttribute = "ContextMenuVisible";

		private const string m_cstrEnCulture = "en-US";
		#endregion
		#region Private Declaration
		private System.ComponentModel.IContainer components = null;
		private DataGridSelectMultiSingleRow dgList;

		private System.Windows.Forms.Panel pnlButton;
		private System.Windows.Forms.ErrorProvider errProvider;
		private System.Windows.Forms.ToolTip ttpCtl;
		private System.Windows.Forms.ContextMenu cmnuOption;
		private System.Windows.Forms.MenuItem mnuAdd;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuSearch;
		private System.Windows.Forms.MenuItem mnuRefresh;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuPrint;
		private FlatButtonControl.FlatButton btnAdd;
		private FlatButtonControl.FlatButton btnEdit;
		private FlatButtonControl.FlatButton btnCopy;
		private FlatButtonControl.FlatButton btnDelete;
		private FlatButtonControl.FlatButton btnView;
		private FlatButtonControl.FlatButton btnSearch;
		private FlatButtonControl.FlatButton btnRefresh;		
		private FlatButtonControl.FlatButton btnPrint;
		private FlatButtonControl.FlatButton btnExit;

		private System.Drawing.Brush m_brhCriteriaFieldColumnUnable;
		private System.Drawing.Brush m_brhCriteriaInputColumnUnable;
		private System.Data.DataTable m_dtSelfLang;
		private Common.CustomDataTypes.SearchGridColumnStyleCollection m_SrhColStyleCollection;
		
		private bool m_blnShowErrMSG;
		private string m_strErrorLogFile;
		private bool m_blnWriteLog;
		private string m_strLangCapFile;
		private System.Exception m_objException;
		private string m_strLangCode;
		private System.Data.DataTable m_dtExternalLangCap;
		private Common.CustomDataTypes.SearchColumnQueryCollection m_SrhColQueryCollection;
		private bool m_blnShowButton;
		/// <summary>
		/// m_drSelected and m_intSelectedRows are filled together and stay parallel: entry i of
		/// each refers to the same row.
		/// </summary>
		private DataRow[] m_drSelected;
		private int[] m_intSelectedRows;
		private DataTable m_dtSearchRec;
		private DataGridTableStyle m_TableStyle;
		private Font m_GridFont;
		/// <summary>
		/// Time of the last mouse-down on the grid. TextBoxMouseDownHandler reads it to detect a
		/// double click split between the grid and a cell text box.
		/// </summary>
		private DateTime gridMouseDownTime;
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private bool m_blnMultiSelectedRows;
		enumListGridDefaultMethod m_enumDefaultGridMethod;
		private string m_strAssemblyName;

		private OptionEnvisible m_objOptEnvisible;

		private Color m_GridBackColor;
		private Color m_GridAlternatingBackColor;
		private BorderStyle m_borderStyle;
		#endregion
		#region Constructor and Dispose
		public ListSelectGrid()
		{
			InitializeComponent();
			InitialVar();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				// Any failure during cleanup is ignored so base.Dispose still runs. The grid
				// handlers are removed before the table styles are cleared, because
				// RemoveDataGridHandler finds the columns through dgList.TableStyles.
				try
				{
					if (m_TableStyle != null)
					{
						RemoveDataGridHandler();
						dgList.TableStyles.Clear();
						m_TableStyle.Dispose();
						m_TableStyle = null;
					}
					// Only the binding is dropped; the result table is not disposed here.
					if (dgList.DataSource != null)
						dgList.DataSource = null;
					if (m_SrhColStyleCollection != null)
					{
						m_SrhColStyleCollection.Dispose();
						m_SrhColStyleCollection = null;
					}
					if (m_SrhColQueryCollection != null)
					{
						m_SrhColQueryCollection.Dispose();
						m_SrhColQueryCollection = null;
					}
					if (m_objOptEnvisible != null)
						m_objOptEnvisible = null;
					if (m_dtSelfLang != null)
					{
						DataSetDisposalHelper.RemoveAllDataRows(m_dtSelfLang);
						m_dtSelfLang.Dispose();
						m_dtSelfLang = null;
					}
				}
				catch {}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Custom User Declaration
		public delegate void AddRecordHandler(object sender,DataManipulateArgs e);
		public delegate void EditRecordHandler(object sender,DataManipulateArgs e);
		public delegate void CopyRecordHandler(object sender,DataManipulateArgs e);
		public delegate void DeleteRecordHandler(object sender,DataManipulateArgs e);
		public delegate void ViewRecordHandler(object sender,DataManipulateArgs e);
		public delegate void SearchRecordHandler(object sender,SearchManipulateArgs e);
		public delegate void RefreshSearchRecordHandler(object sender,SearchManipulateArgs e);
		public delegate void PrintRecordHandler(object sender,DataManipulateArgs e);
		public delegate void ExitControlHandler(object sender,EventArgs e);
		public delegate void EnVisibleListOptionHandler(object sender,OptionEnVisibleArgs e);
		public delegate void InitialControlEnVisibleHandler(object sender,OptionEnVisibleArgs e);
		public delegate void GetGridRecordHandler(object sender,SearchManipulateArgs e);
		public delegate void BeforeSearchCriteriaInvokeHandler(object sender,SearchManipulateArgs e);

		/// <summary>
		/// Control add record on button/context menu has been clicked
		/// </summary>
		public event AddRecordHandler AddRecord;
		/// <summary>
		/// Control edit record on button/context menu has been clicked
		/// </summary>
		public event EditRecordHandler EditRecord;
		/// <summary>
		/// Control copy record on button/context menu has been clicked
		/// </summary>
		public event CopyRecordHandler CopyRecord;
		/// <summary>
		/// Control delete record on button/context menu has been clicked
		/// </summary>
		public event DeleteRecordHandler DeleteRecord;
		/// <summary>
		/// Control view record on button/context menu has been clicked
		/// </summary>
		public event ViewRecordHandler ViewRecord;
		/// <summary>
		/// Control search record on button/context menu has been clicked
		/// </summary>
		public event SearchRecordHandler SearchRecord;
		/// <summary>
		/// Control refresh search result was raised
		/// </summary>
		public event RefreshSearchRecordHandler RefreshSearchRecord;
		/// <summary>
		/// Control print record on button/context menu has been clicked
		/// </summary>
		public event PrintRecordHandler PrintRecord;
		/// <summary>
		/// The Exit Option of the control has been clicked
		/// </summary>
		public event ExitControlHandler ExitControl;
		/// <summary>
		/// Control Setting before performing search criteria
		/// </summary>
		public event EnVisibleListOptionHandler EnVisibleListOption;
		/// <summary>
		/// Assign Control Initial Options
		/// </summary>
		public event InitialControlEnVisibleHandler InitialControlEnVisible;
		/// <summary>
		/// Get the external records
		/// </summary>
		public event GetGridRecordHandler GetGridRecord;
		/// <summary>
		/// Before Search Criteria event in order to change the search criteria 
		/// before executing the search criteria section
		/// </summary>
		public event BeforeSearchCriteriaInvokeHandler BeforeSearchCriteriaInvoke;
		#endregion
		#region Custom Properties
	
		/// <summary>
		/// Specifies that the "Brush" is used to mask the input pattern's textbox column
		/// of the search criteria class
		/// </summary>
		[Browsable(false)]
		[Description("Not enable back brush for input criteria column in search critera form")]
		[CategoryAttribute("Control Input / Output Section")]
		public Brush CriteraSrhInputColUnableBackBrush
		{
			get{return m_brhCriteriaInputColumnUnable;}
			set
			{
				try
				{
					// Null is ignored and the previous brush is kept. The brushes only reach the
					// search form when it is opened.
					if (value != null)
						m_brhCriteriaInputColumnUnable = value;
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Specifies that the "Brush" is used to mask the input pattern's input box column
		/// of the search criteria class
		/// </summary>
		[Browsable(false)]
		[Description("Not enable back brush for field name column in search critera form")]
		[CategoryAttribute("Control Input / Output Section")]
		public Brush CriteraSrhFieldColUnableBackBrush
		{
			get{return m_brhCriteriaFieldColumnUnable;}
			set
			{
				try
				{
					if (value != null)
						m_brhCriteriaFieldColumnUnable = value;
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}

		/// <summary>
		/// Arraylist of SearchGridColumnStyle object
		/// The header names and the field names of the table style for the
		/// search grid result. Caption field can hook with language file in order
		/// to implement language caption
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CategoryAttribute("Data")]
		[Description("Search list grid column style setting")]
		public SearchGridColumnStyleCollection SearchColumnStyleCollection
		{
			get {return m_SrhColStyleCollection;}
			set
			{
				SearchGridColumnStyleCollection tmpSrhCol = m_SrhColStyleCollection;
				try
				{
					m_SrhColStyleCollection = value;					
				}
				catch (Exception ex)
				{
					m_SrhColStyleCollection = tmpSrhCol;
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Gets or sets an object which responsible the whether the buttons and context items
		/// are enabled and whether are visible in the control
		/// </summary>

		[Browsable(true)]
		[NotifyParentProperty(true)]
		[CategoryAttribute("Additional Setting")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Initial Option Envisible Setting")]
		[Editor(typeof(OptionEnvisibleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public OptionEnvisible InitialOptionEnvisible
		{
			
			get{return m_objOptEnvisible;}
			set
			{
				OptionEnvisible optEnv = m_objOptEnvisible;
				try
				{
					// Null keeps the current object, but it is still applied. On failure the
					// previous object is restored and applied again before the exception is
					// rethrown.
					if (value != null)
						m_objOptEnvisible = value;
					SetupOptionEnvisibleValue(m_objOptEnvisible);
				}
				catch (Exception ex)
				{
					m_objOptEnvisible = optEnv;
					SetupOptionEnvisibleValue(m_objOptEnvisible);
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Arraylist of SearchColumnQuery object
		/// The criteria input pattern and the table field name
		/// for the search criteria section.
		/// The table field name will have validations to hook
		/// with language xml data-driven file. This validations 
		/// can be useful for the search criteria in order to handle
		/// language caption setting
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[CategoryAttribute("Data")]
		[Description("Search columns setting")]
		public SearchColumnQueryCollection SearchQueryCollection
		{
			get {return m_SrhColQueryCollection;}
			set
			{
				try
				{
					// Null is refused, because the search routines read Count on this collection.
					if (value != null)
						m_SrhColQueryCollection = value;
					else
						throw new System.NullReferenceException();
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// DataTable for the Search Result Output after performing 
		/// the search criteria
		/// </summary>
		[CategoryAttribute("Data")]
		[Description("Search result datatable")]
		public DataTable ListResultDataTable
		{
			get {return m_dtSearchRec;}
			set
			{
				try
				{
					m_dtSearchRec = value;
					// The old column handlers must come off while dgList.TableStyles still holds
					// the old style, because RemoveDataGridHandler finds the columns through that
					// collection. Clearing the styles first would leave the handlers attached.
					if (m_TableStyle != null)
					{
						RemoveDataGridHandler();
						try
						{
							dgList.TableStyles.Clear();
							if (dgList.DataSource!=null)
								dgList.DataSource = null;
						}
						catch{}
						m_TableStyle = null;

					}
					// Assigning null leaves the grid unbound with no table style. The search
					// routines do this before raising their events, so the old rows disappear
					// while the query runs.
					if (m_dtSearchRec != null)
					{
						// The default view is made read-only, so the grid cannot add, change or
						// delete rows of the caller's table. Together with CellKeyPress this keeps
						// the list for selection only.
						m_dtSearchRec.DefaultView.AllowDelete = false;
						m_dtSearchRec.DefaultView.AllowNew = false;
						m_dtSearchRec.DefaultView.AllowEdit = false;
						if (m_TableStyle == null)
							m_TableStyle = new System.Windows.Forms.DataGridTableStyle();
						// DataGrid applies a table style only when its MappingName equals the
						// bound table's name, so the style is keyed to m_dtSearchRec.TableName.
						// AutoSizeCol, dgList_Scroll and dgList_Validating look the style up by
						// the same name.
						m_TableStyle.MappingName = m_dtSearchRec.TableName;
						dgList.DataSource = m_dtSearchRec;
						// Colours and the header font are read at this moment. Later changes to
						// ListGridBackColor or ListGridAlternatingBackColor show only after the
						// next table is assigned.
						m_TableStyle.AlternatingBackColor = this.ListGridAlternatingBackColor;
						m_TableStyle.BackColor = this.ListGridBackColor;
						if (m_GridFont != null)
							m_TableStyle.HeaderFont = m_GridFont;
						if (m_dtSearchRec!=null)
						{
							AddTableStyleColumn(m_SrhColStyleCollection);
							dgList.TableStyles.Clear();
							dgList.TableStyles.Add(m_TableStyle);
						}
					}
				}
				catch (Exception ex)
				{
					// Failures are logged and kept in LastException instead of thrown, so
					// assigning a table never throws to the caller.
					this.ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
				}
			}
		}
		/// <summary>
		/// Gets or sets the allow navigation status of the grid table
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(true)]
		[Description("Datagrid allow navigation")]
		public bool AllowNavigation
		{
			get{return dgList.AllowNavigation;}
			set
			{
				// The value is dropped unless the grid already has a table style and a data
				// source. The getter still returns the grid's own value.
				if (dgList!=null && dgList.TableStyles !=null && 
					dgList.TableStyles.Count > 0 && dgList.DataSource!=null)
					this.dgList.AllowNavigation = value;

				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the datagrid caption visible status
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(true)]
		[Description("Datagrid caption visible")]
		public bool CaptionVisible
		{
			get{return dgList.CaptionVisible;}
			set
			{
				// Same rule as AllowNavigation: the value is ignored until the grid is bound and
				// styled.
				if (dgList!=null && dgList.TableStyles !=null && 
					dgList.TableStyles.Count > 0 && dgList.DataSource!=null)
					this.dgList.CaptionVisible = value;

				this.Invalidate();
			}
		}
		/// <summary>
		/// Gets or sets the datagrid styles property which
		/// is legacy
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(false)]
		[Description("Datagrid TableStyle")]
		public DataGridTableStyle TableStyles
		{
			get{return m_TableStyle;}
			set
			{
				// Takes effect only while the grid is bound and styled; otherwise the value is
				// ignored. The old style is disposed, columns from m_SrhColStyleCollection are
				// appended to the new one, and the grid is bound again to m_dtSearchRec.
				if (dgList!=null && dgList.TableStyles !=null && 
					dgList.TableStyles.Count > 0 && dgList.DataSource!=null)
				{
					if (value != null && m_TableStyle!=null)
					{
						RemoveDataGridHandler();
						try
						{
							dgList.TableStyles.Clear();
							m_TableStyle.Dispose();
							if (dgList.DataSource!=null)
								dgList.DataSource = null;
						}
						catch{}
						m_TableStyle = null;
					}
					m_TableStyle = value;
					AddTableStyleColumn(m_SrhColStyleCollection);
					dgList.TableStyles.Clear();
					dgList.TableStyles.Add(m_TableStyle);
					dgList.DataSource = m_dtSearchRec;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the border style for the list grid control
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(true)]
		[Description("The border style")]
		public BorderStyle BorderStyle
		{
			set
			{
				this.m_borderStyle = value;
				// The border comes from CreateParams, which only takes effect when the window
				// handle is created, so the handle is recreated.
				this.RecreateHandle();
				this.Invalidate();
			}
			get
			{
				return this.m_borderStyle;
			}
		}
	
		/// <summary>
		/// Gets or sets the list grid back color
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(true)]
		[Description("List grid background color")]
		[DefaultValue(typeof(Color), "White")]
		public Color ListGridBackColor
		{
			get{return m_GridBackColor;}
			set
			{
				try
				{
					m_GridBackColor = value;
				}
				catch
				{
					m_GridBackColor = Color.White;
				}
			}
		}
		/// <summary>
		/// Gets or sets the list grid alternating background color
		/// </summary>
		[CategoryAttribute("Appearance")]
		[Browsable(true)]
		[Description("List grid alternating background color")]
		[DefaultValue(typeof(Color), "LightGray")]
		public Color ListGridAlternatingBackColor
		{
			get{return m_GridAlternatingBackColor;}
			set
			{
				try
				{
					m_GridAlternatingBackColor = value;
				}
				catch
				{
					m_GridAlternatingBackColor = Color.LightGray;
				}
			}
		}
		/// <summary>
		/// Whether to allow multiple rows selection
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Browsable(true)]
		[Description("Allows multiple rows selection")]
		public bool AllowMultipleRowsSelection
		{
			get{return m_blnMultiSelectedRows;}
			set
			{
				try
				{
					m_blnMultiSelectedRows = value;
					dgList.MultiSelectOption = value;
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Raised the default method by enter
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Browsable(true)]
		[Description("Default method to be raised when enter or double-click is invoked in the grid")]
		[DefaultValue(enumListGridDefaultMethod.ViewSelectedRecordMethod)]
		public enumListGridDefaultMethod ListGridDefaultMethod 
		{ 
			get { return m_enumDefaultGridMethod; } 
			set { m_enumDefaultGridMethod = value; } 
		}
		/// <summary>
		/// The language caption datatable containing the language caption context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Browsable(false)]
		[Description("Datatable of language caption")]
		public DataTable LangCapDataTable
		{
			get {return m_dtExternalLangCap;}
			set
			{
				try
				{
					m_dtExternalLangCap = value;
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// The supported language code on this selfdefined control
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Browsable(true)]
		[Description("Language code for reading caption resources XML File")]
		[DefaultValue("en-us")]
		public string LanguageCode
		{
			get {return m_strLangCode;}
			set
			{
				try
				{
					if (value !=null && !string.Equals(value,string.Empty))
					{
						// The code is lower-cased and trimmed, so " EN-US " is stored as "en-us",
						// the same form as the default. Button and menu captions reload only once
						// ListSelectGrid_Load has read the built-in table; before that only the
						// code is stored. Null or empty is rejected with NullReferenceException,
						// which is kept in LastException.
						m_strLangCode = value.ToLower().Trim();
						LoadResourceLangCap();
						ReloadGridHeaderCaption();
					}
					else
						throw new System.NullReferenceException();
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Property for gets or sets the selected search data row from the 
		/// grid.
		/// </summary>
		[CategoryAttribute("Data")]
		[Browsable(true)]
		[Description("User selected row from the searching grid")]
		public DataRow[] SelectedSearchDataRow
		{
			get{return m_drSelected;}
			set { m_drSelected = value; }
		}
		/// <summary>
		/// User selected row index array from the searching grid
		/// </summary>
		[CategoryAttribute("Data")]
		[Browsable(true)]
		[Description("User selected row index array from the searching grid")]
		public int[] SelectedDataRowIndexArray
		{
			get{return m_intSelectedRows;}
			set { m_intSelectedRows = value; }
		}
		/// <summary>
		/// Read-only property that returns the last exception this control was
		/// raise
		/// </summary>
		[CategoryAttribute("Data")]
		[Browsable(true)]
		[Description("Last Exception object when error occurs")]
		[ReadOnly(true)]
		public Exception LastException
		{
			get{return m_objException;}
		}
		/// <summary>
		/// File name of the language caption resource file
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[DefaultValue("")]
		[Description("Filename of language caption resource XML file")]
		[Editor(typeof(System.Windows.Forms.Design.FileNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ControlCaptionFileName
		{
			get {return m_strLangCapFile;}
			set
			{
				try
				{
					m_strLangCapFile = value;
					// An empty name only stores the name and keeps the external caption table
					// already loaded. Any other name replaces that table, which stays null when
					// the file has no langcaption table. Headers already on screen are not updated
					// here; they change on the next LanguageCode assignment or table rebuild.
					if (!string.Equals(m_strLangCapFile,string.Empty))
					{
						try
						{
							if (m_dtExternalLangCap !=null)
							{
								m_dtExternalLangCap.Dispose();
								m_dtExternalLangCap = null;
							}
						}
						catch{}
						
						DataSet dsLang = DataSetFromToXML.GetDataSetFromXML(m_strLangCapFile);
						if (dsLang.Tables.Contains(m_cstrLangCaptionTB))
							m_dtExternalLangCap = dsLang.Tables[m_cstrLangCaptionTB];
					}
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Sets the option whether to display any error occurs
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[DefaultValue(true)]
		[Description("Whether show out message if there is any error")]
		public bool ShowErrorMessage
		{
			get{return m_blnShowErrMSG;}
			set
			{
				try
				{
					m_blnShowErrMSG = value;
					
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// "Add" Button Text Property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Add' Button Text Context")]
		public string AddButtonText
		{
			get {return btnAdd.Text;}
			set {if (value != null) btnAdd.Text = value; else btnAdd.Text = string.Empty;}
		}
		/// <summary>
		/// List Search Grid Tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("List Search Grid ToolTip")]
		public string ListSearchGridToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.dgList);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.dgList,value); else this.ttpCtl.SetToolTip(this.dgList,string.Empty);}
		}
		/// <summary>
		/// "Add" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Add' Button ToolTip")]
		public string AddButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnAdd);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnAdd,value); else this.ttpCtl.SetToolTip(this.btnAdd,string.Empty);}
		}
		/// <summary>
		/// "Add" button enable property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Add' Button enabled value")]
		public bool AddButtonEnabled
		{
			get{return btnAdd.Enabled;}
			set {this.btnAdd.Enabled = value;}
		}
		/// <summary>
		/// "Add" button visible property.
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Add' Button visible value")]
		public bool AddButtonVisible
		{
			get{return btnAdd.Visible;}
			set
			{
				this.btnAdd.Visible = value;
				// Showing or hiding a button re-runs layout, so the visible buttons share the
				// panel width. Hiding two of nine at 800 px widens each remaining button from 80
				// to 105 px.
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Add" Menu Item Text.
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Add' Context Menu Text Context")]
		public string AddContextMenuText
		{
			get {return this.mnuAdd.Text;}
			set {if (value != null) this.mnuAdd.Text = value; else this.mnuAdd.Text = string.Empty;}
		}
		/// <summary>
		/// "Add" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Add' context menu enabled value")]
		public bool AddContextMenuEnabled
		{
			get{return this.mnuAdd.Enabled;}
			set {this.mnuAdd.Enabled = value;}
		}
		/// <summary>
		///  "Add" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Add' context menu visible value")]
		public bool AddContextMenuVisible
		{
			get{return this.mnuAdd.Visible;}
			set {this.mnuAdd.Visible = value;}
		}
		/// <summary>
		/// "Edit" Button text Context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Edit' Button Text Context")]
		public string EditButtonText
		{
			get {return this.btnEdit.Text;}
			set {if (value != null) this.btnEdit.Text = value; else this.btnEdit.Text = string.Empty;}
		}
		/// <summary>
		/// "Edit" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Edit' Button ToolTip")]
		public string EditButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnEdit);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnEdit,value); else this.ttpCtl.SetToolTip(this.btnEdit,string.Empty);}
		}
		/// <summary>
		/// "Edit" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Edit' Button enabled value")]
		public bool EditButtonEnabled
		{
			get{return this.btnEdit.Enabled;}
			set {this.btnEdit.Enabled = value;}
		}
		/// <summary>
		/// "Edit" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Edit' Button visible value")]
		public bool EditButtonVisible
		{
			get{return this.btnEdit.Visible;}
			set 
			{
				this.btnEdit.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Edit" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Edit' Context Menu Text Context")]
		public string EditContextMenuText
		{
			get {return this.mnuEdit.Text;}
			set {if (value != null) this.mnuEdit.Text = value; else this.mnuEdit.Text = string.Empty;}
		}
		/// <summary>
		/// "Edit" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Edit' context menu enabled value")]
		public bool EditContextMenuEnabled
		{
			get{return this.mnuEdit.Enabled;}
			set {this.mnuEdit.Enabled = value;}
		}
		/// <summary>
		/// "Edit" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Edit' context menu visible value")]
		public bool EditContextMenuVisible
		{
			get{return this.mnuEdit.Visible;}
			set {this.mnuEdit.Visible = value;}
		}
		/// <summary>
		/// "Copy" Button text Context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Copy' Button Text Context")]
		public string CopyButtonText
		{
			get {return this.btnCopy.Text;}
			set {if (value != null) this.btnCopy.Text = value; else this.btnCopy.Text = string.Empty;}
		}
		/// <summary>
		/// "Copy" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Copy' Button ToolTip")]
		public string CopyButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnCopy);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnCopy,value); else this.ttpCtl.SetToolTip(this.btnCopy,string.Empty);}
		}
		/// <summary>
		/// "Copy" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Copy' Button enabled value")]
		public bool CopyButtonEnabled
		{
			get{return this.btnCopy.Enabled;}
			set {this.btnCopy.Enabled = value;}
		}
		/// <summary>
		/// "Copy" button visible propery
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Copy' Button visible value")]
		public bool CopyButtonVisible
		{
			get{return this.btnCopy.Visible;}
			set 
			{
				this.btnCopy.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Copy" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Copy' Context Menu Text Context")]
		public string CopyContextMenuText
		{
			get {return this.mnuCopy.Text;}
			set {if (value != null) this.mnuCopy.Text = value; else this.mnuCopy.Text = string.Empty;}
		}
		/// <summary>
		/// "Copy" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Copy' context menu enabled value")]
		public bool CopyContextMenuEnabled
		{
			get{return this.mnuCopy.Enabled;}
			set {this.mnuCopy.Enabled = value;}
		}
		/// <summary>
		/// "Copy" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Copy' context menu visible value")]
		public bool CopyContextMenuVisible
		{
			get{return this.mnuCopy.Visible;}
			set {this.mnuCopy.Visible = value;}
		}
		/// <summary>
		/// "Delete" Button text Context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Delete' Button Text Context")]
		public string DeleteButtonText
		{
			get {return this.btnDelete.Text;}
			set {if (value != null) this.btnDelete.Text = value; else this.btnDelete.Text = string.Empty;}
		}
		/// <summary>
		/// "Delete" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Delete' Button ToolTip")]
		public string DeleteButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnDelete);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnDelete,value); else this.ttpCtl.SetToolTip(this.btnDelete,string.Empty);}
		}
		/// <summary>
		/// "Delete" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Delete' Button enabled value")]
		public bool DeleteButtonEnabled
		{
			get{return this.btnDelete.Enabled;}
			set {this.btnDelete.Enabled = value;}
		}
		/// <summary>
		/// "Delete" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Delete' Button visible value")]
		public bool DeleteButtonVisible
		{
			get{return this.btnDelete.Visible;}
			set {this.btnDelete.Visible = value;
				this.CalculateDisplayLayout(true);}
				
		}
		/// <summary>
		/// "Delete" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Delete' Context Menu Text Context")]
		public string DeleteContextMenuText
		{
			get {return this.mnuDelete.Text;}
			set {if (value != null) this.mnuDelete.Text = value; else this.mnuDelete.Text = string.Empty;}
		}
		/// <summary>
		/// Delete menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Delete' context menu enabled value")]
		public bool DeleteContextMenuEnabled
		{
			get{return this.mnuDelete.Enabled;}
			set {this.mnuDelete.Enabled = value;}
		}
		/// <summary>
		/// Delete menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Delete' context menu visible value")]
		public bool DeleteContextMenuVisible
		{
			get{return this.mnuDelete.Visible;}
			set {this.mnuDelete.Visible = value;}
		}
		/// <summary>
		/// "View" button text Context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'View' Button Text Context")]
		public string ViewButtonText
		{
			get {return this.btnView.Text;}
			set {if (value != null) this.btnView.Text = value; else this.btnView.Text = string.Empty;}
		}
		/// <summary>
		/// "View" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'View' Button ToolTip")]
		public string ViewButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnView);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnView,value); else this.ttpCtl.SetToolTip(this.btnView,string.Empty);}
		}
		/// <summary>
		/// "View" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'View' Button enabled value")]
		public bool ViewButtonEnabled
		{
			get{return this.btnView.Enabled;}
			set {this.btnView.Enabled = value;}
		}
		/// <summary>
		/// "View" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'View' Button visible value")]
		public bool ViewButtonVisible
		{
			get{return this.btnView.Visible;}
			set 
			{
				this.btnView.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "View" menu item Text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'View' Context Menu Text Context")]
		public string ViewContextMenuText
		{
			get {return this.mnuView.Text;}
			set {if (value != null) this.mnuView.Text = value; else this.mnuView.Text = string.Empty;}
		}
		/// <summary>
		/// "View" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'View' context menu enabled value")]
		public bool ViewContextMenuEnabled
		{
			get{return this.mnuView.Enabled;}
			set {this.mnuView.Enabled = value;}
		}
		/// <summary>
		/// "View" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'View' context menu visible value")]
		public bool ViewContextMenuVisible
		{
			get{return this.mnuView.Visible;}
			set {this.mnuView.Visible = value;}
		}
		/// <summary>
		/// "Search" button text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Search' Button Text Context")]
		public string SearchButtonText
		{
			get {return this.btnSearch.Text;}
			set {if (value != null) this.btnSearch.Text = value; else this.btnSearch.Text = string.Empty;}
		}
		/// <summary>
		/// "Search" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Search' Button ToolTip")]
		public string SearchButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnSearch);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnSearch,value); else this.ttpCtl.SetToolTip(this.btnSearch,string.Empty);}
		}
		/// <summary>
		/// "Search" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Search' Button enabled value")]
		public bool SearchButtonEnabled
		{
			get{return this.btnSearch.Enabled;}
			set {this.btnSearch.Enabled = value;}
		}
		/// <summary>
		/// "Search" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Search' Button visible value")]
		public bool SearchButtonVisible
		{
			get{return this.btnSearch.Visible;}
			set 
			{
				this.btnSearch.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Search" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Search' Context Menu Text Context")]
		public string SearchContextMenuText
		{
			get {return this.mnuSearch.Text;}
			set {if (value != null) this.mnuSearch.Text = value; else this.mnuSearch.Text = string.Empty;}
		}
		/// <summary>
		/// "Search" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Search' context menu enabled value")]
		public bool SearchContextMenuEnabled
		{
			get{return this.mnuSearch.Enabled;}
			set {this.mnuSearch.Enabled = value;}
		}
		/// <summary>
		/// "Search" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Search' context menu visible value")]
		public bool SearchContextMenuVisible
		{
			get{return this.mnuSearch.Visible;}
			set {this.mnuSearch.Visible = value;}
		}
		/// <summary>
		/// "Refresh" button text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Refresh' Button Text Context")]
		public string RefreshButtonText
		{
			get {return this.btnRefresh.Text;}
			set {if (value != null) this.btnRefresh.Text = value; else this.btnRefresh.Text = string.Empty;}
		}
		/// <summary>
		/// "Refresh" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Refresh' Button ToolTip")]
		public string RefreshButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnRefresh);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnRefresh,value); else this.ttpCtl.SetToolTip(this.btnRefresh,string.Empty);}
		}
		/// <summary>
		/// "Refresh" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Refresh' Button enabled value")]
		public bool RefreshButtonEnabled
		{
			get{return this.btnRefresh.Enabled;}
			set {this.btnRefresh.Enabled = value;}
		}
		/// <summary>
		/// "Refresh" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Refresh' Button visible value")]
		public bool RefreshButtonVisible
		{
			get{return this.btnRefresh.Visible;}
			set 
			{
				this.btnRefresh.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Refesh" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Refresh' Context Menu Text Context")]
		public string RefreshContextMenuText
		{
			get {return this.mnuRefresh.Text;}
			set {if (value != null) this.mnuRefresh.Text = value; else this.mnuRefresh.Text = string.Empty;}
		}
		/// <summary>
		/// "Refresh" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Refresh' context menu enabled value")]
		public bool RefreshContextMenuEnabled
		{
			get{return this.mnuRefresh.Enabled;}
			set {this.mnuRefresh.Enabled = value;}
		}
		/// <summary>
		/// "Refresh" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Refresh' context menu visible value")]
		public bool RefreshContextMenuVisible
		{
			get{return this.mnuRefresh.Visible;}
			set {this.mnuRefresh.Visible = value;}
		}
		/// <summary>
		/// "Print" button text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Print' Button Text Context")]
		public string PrintButtonText
		{
			get {return this.btnPrint.Text;}
			set {if (value != null) this.btnPrint.Text = value; else this.btnPrint.Text = string.Empty;}
		}
		/// <summary>
		/// "Print" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Print' Button ToolTip")]
		public string PrintButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnPrint);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnPrint,value); else this.ttpCtl.SetToolTip(this.btnPrint,string.Empty);}
		}
		/// <summary>
		/// "Print" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Print' Button enabled value")]
		public bool PrintButtonEnabled
		{
			get{return this.btnPrint.Enabled;}
			set {this.btnPrint.Enabled = value;}
		}
		/// <summary>
		/// "Print" button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Print' Button visible value")]
		public bool PrintButtonVisible
		{
			get{return this.btnPrint.Visible;}
			set 
			{
				this.btnPrint.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		/// "Print" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Print' Context Menu Text Context")]
		public string PrintContextMenuText
		{
			get {return this.mnuPrint.Text;}
			set {if (value != null) this.mnuPrint.Text = value; else this.mnuPrint.Text = string.Empty;}
		}
		/// <summary>
		/// "Print" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Print' context menu enabled value")]
		public bool PrintContextMenuEnabled
		{
			get{return this.mnuPrint.Enabled;}
			set {this.mnuPrint.Enabled = value;}
		}
		/// <summary>
		/// "Print" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Print' context menu visible value")]
		public bool PrintContextMenuVisible
		{
			get{return this.mnuPrint.Visible;}
			set {this.mnuPrint.Visible = value;}
		}

		/// <summary>
		/// "Exit" button text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Exit' Button Text Context")]
		public string ExitButtonText
		{
			get {return this.btnExit.Text;}
			set {if (value != null) this.btnExit.Text = value; else this.btnExit.Text = string.Empty;}
		}
		/// <summary>
		/// "Exit" button tooltip
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Exit' Button ToolTip")]
		public string ExitButtonToolTip
		{
			get
			{
				string strToolTip = string.Empty;
				try
				{
					strToolTip = this.ttpCtl.GetToolTip(this.btnExit);
				}
				catch (Exception ex)
				{
					strToolTip = string.Empty;
				}
				return strToolTip;
			}
			set {if (value != null) this.ttpCtl.SetToolTip(this.btnExit,value); else this.ttpCtl.SetToolTip(this.btnExit,string.Empty);}
		}
		/// <summary>
		/// "Exit" button enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Exit' Button enabled value")]
		public bool ExitButtonEnabled
		{
			get{return this.btnExit.Enabled;}
			set {this.btnExit.Enabled = value;}
		}
		/// <summary>
		/// "Exit" Button visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Exit' Button visible value")]
		public bool ExitButtonVisible
		{
			get{return this.btnExit.Visible;}
			set 
			{
				this.btnExit.Visible = value;
				this.CalculateDisplayLayout(true);
			}
		}
		/// <summary>
		///  "Exit" menu item text context
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("'Exit' Context Menu Text Context")]
		public string ExitContextMenuText
		{
			get {return this.mnuExit.Text;}
			set {if (value != null) this.mnuExit.Text = value; else this.mnuExit.Text = string.Empty;}
		}
		/// <summary>
		/// "Exit" menu item enabled property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Exit' context menu enabled value")]
		public bool ExitContextMenuEnabled
		{
			get{return this.mnuExit.Enabled;}
			set {this.mnuExit.Enabled = value;}
		}
		/// <summary>
		/// "Exit" menu item visible property
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[Description("Sets or gets 'Exit' context menu visible value")]
		public bool ExitContextMenuVisible
		{
			get{return this.mnuExit.Visible;}
			set {this.mnuExit.Visible = value;}
		}
		/// <summary>
		/// Sets the path of the error log file
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[DefaultValue("")]
		[Description("Error log file name ")]
		[Editor(typeof(System.Windows.Forms.Design.FileNameEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public string ErrorlogFileName
		{
			get{return m_strErrorLogFile;}
			set
			{
				try
				{
					m_strErrorLogFile = value;
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// Sets the option whether the error log file need to keep if there is any error
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[DefaultValue(false)]
		[Description("Whether need to keep log file if there is any error")]
		public bool IsWriteErrorLog
		{
			get{return m_blnWriteLog;}
			set
			{
				try
				{
					m_blnWriteLog = value;
					
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		/// <summary>
		/// show buttons on screen
		/// </summary>
		[CategoryAttribute("Additional Setting")]
		[DefaultValue(true)]
		[Description("Whether to show the selection buttons")]
		public bool ShowOptionButtons
		{
			get{return m_blnShowButton;}
			set
			{
				m_blnShowButton = value;
				try
				{
					pnlButton.Enabled = value;
					pnlButton.Visible = value;
					// When shown, button states are worked out again from the bound data. Rows
					// present means EnVisibleListOption decides; otherwise the initial settings
					// apply.
					if (pnlButton.Visible)
					{
					//Set initial option envisible
						if (dgList.DataSource !=null)
							if (((DataTable) dgList.DataSource).Rows.Count > 0)
							{
								OptionEnVisibleArgs objOptEnVisibleArgs = new OptionEnVisibleArgs();
								OnEnVisibleListOption(objOptEnVisibleArgs);
								//check whether user use the default Option EnVisible Setting
								if (objOptEnVisibleArgs.UseDefaultAfterSearchEnVisible)
									EnVisibleRelevantOptions();
								else
									SetupOptionEnvisibleValue(objOptEnVisibleArgs.OptionEnvisibleObject);
							}
							else
								InitialControlDisplay();
						else
							InitialControlDisplay();
					}
					// Layout then shows or hides the panel again from m_blnShowButton and sizes
					// the grid to match.
					this.CalculateDisplayLayout(true);
				}
				catch (Exception ex)
				{
					m_objException = ex;
					throw;
				}
			}
		}
		#endregion
		#region Public Function
		/// <summary>
		/// Clear the error provider message on the control if set ShowErrorMessage to 'True'
		/// </summary>
		public void ClearErrorProviderMSG()
		{
			this.errProvider.SetError(this.dgList,string.Empty);
		}
													
		/// <summary>
		/// Set the button option "Exit" and  context menu option "Exit" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void ExitOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.ExitButtonEnabled = blnEnabled;
				this.ExitButtonVisible = blnVisible;
				this.ExitContextMenuEnabled = blnEnabled;
				this.ExitContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Add" and  context menu option "Add" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void AddOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.AddButtonEnabled = blnEnabled;			
				this.AddButtonVisible = blnVisible;			
				this.AddContextMenuEnabled = blnEnabled;
				this.AddContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Edit" and  context menu option "Edit" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void EditOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.EditButtonEnabled = blnEnabled;			
				this.EditButtonVisible = blnVisible;			
				this.EditContextMenuEnabled = blnEnabled;
				this.EditContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Copy" and  context menu option "Copy" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void CopyOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.CopyButtonEnabled = blnEnabled;			
				this.CopyButtonVisible = blnVisible;			
				this.CopyContextMenuEnabled = blnEnabled;
				this.CopyContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{	
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Delete" and  context menu option "Delete" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void DeleteOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.DeleteButtonEnabled = blnEnabled;			
				this.DeleteButtonVisible = blnVisible;			
				this.DeleteContextMenuEnabled = blnEnabled;
				this.DeleteContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "View" and  context menu option "View" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void ViewOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.ViewButtonEnabled = blnEnabled;			
				this.ViewButtonVisible = blnVisible;			
				this.ViewContextMenuEnabled = blnEnabled;
				this.ViewContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Search List" and  context menu option "Search List" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void SearchOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.SearchButtonEnabled = blnEnabled;			
				this.SearchButtonVisible = blnVisible;			
				this.SearchContextMenuEnabled = blnEnabled;
				this.SearchContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Refresh List" and  context menu option "Refresh List" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void RefreshOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try 
			{
				this.RefreshButtonEnabled = blnEnabled;
				this.RefreshButtonVisible = blnVisible;
				this.RefreshContextMenuEnabled = blnEnabled;
				this.RefreshContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Set the button option "Print" and  context menu option "Print" for visible and enabled property
		/// </summary>
		/// <param name="blnEnabled"></param>
		/// <param name="blnVisible"></param>
		public void PrintOptionEnVisible(bool blnEnabled,bool blnVisible)
		{
			try
			{
				this.PrintButtonEnabled = blnEnabled;
				this.PrintButtonVisible = blnVisible;
				this.PrintContextMenuEnabled = blnEnabled;
				this.PrintContextMenuVisible = blnVisible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Add the style to show the result before. This function 
		/// is ran after getting the search grid column style
		/// from the search setting section
		/// </summary>
		/// <param name="SearchGridColCollection"></param>
		public void AddTableStyleColumn(SearchGridColumnStyleCollection SearchGridColCollection)
		{
			// Builds one key-trap text box column per entry of m_SrhColStyleCollection and appends
			// it to m_TableStyle, so m_TableStyle must already exist. CheckAutoSizeCols treats the
			// collection index as the column index, so the order of the columns added here is the
			// order it relies on.
			try
			{
				DataGridKeyTrapTextBoxColumn col;
				SearchGridColumnStyle tmpSrhColStyle;
				for (int intCounter=0;intCounter<=m_SrhColStyleCollection.Count-1;intCounter++)
				{
					col = new DataGridKeyTrapTextBoxColumn();
					tmpSrhColStyle = (SearchGridColumnStyle) m_SrhColStyleCollection[intCounter];
					col.MappingName = tmpSrhColStyle.TableFieldName;
					// The header comes from the external caption table only when both the
					// container name and the identity are set. HeaderName is passed to
					// IfNullStringVal as the alternative value, and is used directly otherwise.
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.LanguageCaptionContainerName) && 
						!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.LanguageCaptionIdentity))
						col.HeaderText = DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(m_dtExternalLangCap,m_strLangCode,
							tmpSrhColStyle.LanguageCaptionContainerName,tmpSrhColStyle.LanguageCaptionIdentity),
							tmpSrhColStyle.HeaderName);
					else
						col.HeaderText = tmpSrhColStyle.HeaderName;
					if (tmpSrhColStyle.ColumnAdjustment == SearchGridColumnAdjustment.UserDefinedColumnAdjustment)
					{
						// A negative width under UserDefinedColumnAdjustment turns the column
						// into an auto-sized one. The width is 0 for now, and the changed style is
						// written back so CheckAutoSizeCols measures the column once data is
						// bound.
						if (tmpSrhColStyle.ColumnWidth >= 0)
							col.Width = tmpSrhColStyle.ColumnWidth;
						else
						{
							col.Width = 0;
							tmpSrhColStyle.ColumnAdjustment = SearchGridColumnAdjustment.AutoColumnAdjustment;
							m_SrhColStyleCollection[intCounter] = tmpSrhColStyle;
						}
					}
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.ColumnFormat))
						col.Format = tmpSrhColStyle.ColumnFormat;
					col.Alignment = tmpSrhColStyle.ColumnAlignment;
					m_TableStyle.GridColumnStyles.Add(col);
					// Every column's text box is hooked to the same four handlers. They are what
					// turn Enter, a double click or a quick second click in a cell into the
					// default grid action.
					col.KeyTrapTextBox.KeyPress +=new KeyPressEventHandler(CellKeyPress);
					col.KeyTrapTextBox.KeyDown +=new KeyEventHandler(TextBoxKeyDown);
					col.KeyTrapTextBox.MouseDown +=new MouseEventHandler(TextBoxMouseDownHandler);
					col.KeyTrapTextBox.DoubleClick +=new EventHandler(TextBoxDoubleClickHandler);

				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Add the style to show the result before user interface design
		/// This function is ran after getting the search grid column style
		/// from the search setting section
		/// </summary>
		public void AddTableStyleColumn()
		{
			// Same as the overload above, except that the width is applied whatever
			// ColumnAdjustment says. Only a negative width switches a column to AutoColumnAdjustment.
			try
			{
				DataGridKeyTrapTextBoxColumn col;
				SearchGridColumnStyle tmpSrhColStyle;
				
				for (int intCounter=0;intCounter<=m_SrhColStyleCollection.Count-1;intCounter++)
				{
					col = new DataGridKeyTrapTextBoxColumn();
					tmpSrhColStyle = (SearchGridColumnStyle) m_SrhColStyleCollection[intCounter];
					col.MappingName = tmpSrhColStyle.TableFieldName;
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.LanguageCaptionContainerName) && 
						!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.LanguageCaptionIdentity))
						col.HeaderText = DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(m_dtExternalLangCap,m_strLangCode,
							tmpSrhColStyle.LanguageCaptionContainerName,tmpSrhColStyle.LanguageCaptionIdentity),
							tmpSrhColStyle.HeaderName);
					else
						col.HeaderText = tmpSrhColStyle.HeaderName;
					if (tmpSrhColStyle.ColumnWidth >= 0)
						col.Width = tmpSrhColStyle.ColumnWidth;
					else
					{
						col.Width = 0;
						tmpSrhColStyle.ColumnAdjustment = SearchGridColumnAdjustment.AutoColumnAdjustment;
						m_SrhColStyleCollection[intCounter] = tmpSrhColStyle;
					}
					if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpSrhColStyle.ColumnFormat))
						col.Format = tmpSrhColStyle.ColumnFormat;
					col.Alignment = tmpSrhColStyle.ColumnAlignment;
					m_TableStyle.GridColumnStyles.Add(col);
					col.KeyTrapTextBox.KeyPress +=new KeyPressEventHandler(CellKeyPress);
					col.KeyTrapTextBox.KeyDown +=new KeyEventHandler(TextBoxKeyDown);
					col.KeyTrapTextBox.MouseDown +=new MouseEventHandler(TextBoxMouseDownHandler);
					col.KeyTrapTextBox.DoubleClick +=new EventHandler(TextBoxDoubleClickHandler);
					
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// This function is to determine add individual column in the
		/// datatable.
		/// This function is from the search setting section and calls back
		/// from the calling user control/form
		/// </summary>
		/// <param name="strFieldName"></param>
		/// <param name="strHeader"></param>
		/// <param name="ColAdjustment"></param>
		/// <param name="intColWidth"></param>
		/// <param name="strFormat"></param>
		/// <param name="Alignment"></param>
		public void AddTableStyleColumn(string strFieldName,string strHeader, SearchGridColumnAdjustment ColAdjustment, int intColWidth,string strFormat,
			HorizontalAlignment Alignment)
		{
			// Adds a single column and also records it in m_SrhColStyleCollection, so later header
			// reloads and auto-sizing include it. m_TableStyle must already exist, which holds
			// only after ListResultDataTable has been given a table. Before that the call fails
			// and is only logged.
			try
			{
				DataGridKeyTrapTextBoxColumn col = new DataGridKeyTrapTextBoxColumn();
				col.MappingName = strFieldName;
				col.HeaderText = strHeader;
				// A negative width leaves the column at its default width. The value is still
				// stored in the collection as given.
				if (intColWidth >= 0)
				{
					col.Width = intColWidth;
				}
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strFormat))
					col.Format = strFormat;
				col.Alignment = Alignment;
				m_TableStyle.GridColumnStyles.Add(col);
				m_SrhColStyleCollection.Add(new SearchGridColumnStyle(strFieldName,strHeader,Alignment,
					ColAdjustment,intColWidth,strFormat,false,false,string.Empty,false
					,string.Empty,string.Empty));
				col.KeyTrapTextBox.KeyPress +=new KeyPressEventHandler(CellKeyPress);
				col.KeyTrapTextBox.KeyDown +=new KeyEventHandler(TextBoxKeyDown);
				col.KeyTrapTextBox.MouseDown +=new MouseEventHandler(TextBoxMouseDownHandler);
				col.KeyTrapTextBox.DoubleClick +=new EventHandler(TextBoxDoubleClickHandler);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Reset the keypress progress because it will used by function TextBoxKeyDown.
		/// The function would ignore this.
		/// </summary>
		public void CellKeyPress(object sender, KeyPressEventArgs e)
		{
			// Every character typed into a cell is swallowed, so the text boxes never change the
			// data. Enter is acted on in TextBoxKeyDown, which sees the key before KeyPress does.
			e.Handled = true; // Control provides its own input functionality.
		}

		/// <summary>
		/// Selected row if the user click the row twice/double.
		/// </summary>
		public void TextBoxDoubleClickHandler(object sender, EventArgs e)
		{
			try
			{
				// Unlike the Enter and quick-click paths, this raises the default action even when
				// no row was resolved.
				this.FindSelectedRow(ref m_intSelectedRows, ref m_drSelected);
				this.RaiseListGridDefaultMethod();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Specifies the user clicks the "ENTER" key on the keyboard
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void TextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Enter raises the default action only when a row could be resolved. Any exception is
			// ignored, so a key press never surfaces an error.
			try
			{				
				int intRow = dgList.CurrentCell.RowNumber;	
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
				{
					FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
					if (m_intSelectedRows.Length > 0)
					{
						RaiseListGridDefaultMethod();
						return;
					}
				}
				else
					this.Invalidate();
			}
			catch {}
		}
		/// <summary>
		/// If a user click on the cell twice/double
		/// </summary>
		public void TextBoxMouseDownHandler(object sender, MouseEventArgs e)
		{
			try
			{
				// A mouse-down on a cell text box counts as a double click when it comes within
				// the system double-click time of the last mouse-down on the grid, which
				// dgList_MouseDown records. With a 500 ms setting, a grid click at t followed by a
				// text box click at t + 300 ms raises the default action, while one at t + 600 ms
				// does nothing. Before any grid click the stamp is DateTime.MinValue, so the test
				// fails.
				if (System.DateTime.Now < gridMouseDownTime.AddMilliseconds(SystemInformation.DoubleClickTime))
				{
					FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
					if (m_intSelectedRows.Length > 0)
						this.RaiseListGridDefaultMethod();
				}
			}
			catch (Exception )
			{
			}
		}
		/// <summary>
		/// Automatically size the Search Table style column width by checking
		/// the auto adjustment setting in the search setting of the user control/form
		/// </summary>
		public void CheckAutoSizeCols()
		{
			try
			{
				// Only styles marked AutoColumnAdjustment are measured; the others keep the width
				// AddTableStyleColumn gave them. The collection index is used as the column index
				// in the table style, so both must list columns in the same order. Errors, such as
				// an unbound grid, are ignored.
				int intSearchGridColStyleNum = m_SrhColStyleCollection.Count;
				int intDataSourceTableColNum = ((DataTable) dgList.DataSource).Columns.Count;
				if (intSearchGridColStyleNum > 0)
				{
					SearchGridColumnStyle objSrhGridColStyle;
					for (int intCounter=0;intCounter <= intSearchGridColStyleNum-1;intCounter++)
					{
						if (intCounter <= intDataSourceTableColNum)
						{
							objSrhGridColStyle = m_SrhColStyleCollection[intCounter];
							if (objSrhGridColStyle.ColumnAdjustment == SearchGridColumnAdjustment.AutoColumnAdjustment)
								AutoSizeCol(intCounter);
						}
					}
				}
			}
			catch {}
		}
		/// <summary>
		/// auto-size the whole search result grid table style
		/// </summary>
		public void AutoSizeTable() 
		{
			try
			{
				int cols = ((DataTable)dgList.DataSource).Columns.Count ;
				for(int i = 0; i < cols; ++i) 
				{
					this.AutoSizeCol(i) ;
				}
			}
			catch {}
		}
		/// <summary>
		/// auto-size the columns from the particular point
		/// </summary>
		public void AutoSizeCols(int start, int finish) 
		{
			try
			{
				for(int i = start; i <= finish; ++i) 
				{
					AutoSizeCol(i) ;
				}
			}
			catch{}
		}
		/// <summary>
		/// auto-size the specific column
		/// </summary>
		public void AutoSizeCol(int col) 
		{
			try
			{
				float top ;
				int rowCount ;
				// Needs the grid bound to a DataTable and a table style named after it. Every
				// failure is swallowed and the width is left as it was.
				string tableName = ((DataTable)dgList.DataSource).TableName;
				rowCount = ((DataTable)dgList.DataSource).Rows.Count;
				System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(this.dgList.Handle) ;
				System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap
					| StringFormatFlags.FitBlackBox| StringFormatFlags.NoClip);
				// The measuring format follows the column's alignment. Alignment is read from
				// TableStyles[0] and the width is written to the style found by table name. These
				// are the same object, because the grid is only ever given one table style.
				switch(dgList.TableStyles[0].GridColumnStyles[col].Alignment) 
				{
					case System.Windows.Forms.HorizontalAlignment.Center:
						sf.Alignment = System.Drawing.StringAlignment.Center ;
						break;
					case System.Windows.Forms.HorizontalAlignment.Left:
						sf.Alignment = System.Drawing.StringAlignment.Near ;
						break ;
					case System.Windows.Forms.HorizontalAlignment.Right:
						sf.Alignment = System.Drawing.StringAlignment.Far ;
						break;
				}
				System.Drawing.SizeF size ;
				top = 0.0f ;
				for(int i = 0 ; i < rowCount ; ++i ) 
				{
					// Each cell is measured without wrapping in a 500 px layout width, with 2 px
					// added, and the widest cell wins. A widest text of 118.4 px gives top = 120.4
					// and a width of 120. With no rows, top stays 0 and the column width becomes
					// 0.
					size = g.MeasureString(dgList[i, col].ToString() , this.dgList.Font, 500 , sf);
					if(size.Width + 2 > top) 
						top = size.Width + 2 ;
				}
				g.Dispose() ;
				dgList.TableStyles[tableName].GridColumnStyles[col].Width = (int) top;
			}
			catch {}
		}
		/// <summary>
		/// Clear the grid content if necessary
		/// </summary>
		public void ClearGridContent()
		{
			try
			{
				// Order matters here. Handlers come off while the style is still in
				// dgList.TableStyles, and the grid is unbound before the style is disposed.
				if (m_TableStyle != null)
				{
					RemoveDataGridHandler();
					dgList.TableStyles.Clear();
					dgList.DataSource = null;
					m_TableStyle.Dispose();
					m_TableStyle = null;
				}
				if (m_dtSearchRec!=null)
				{
					// The current result table is emptied and disposed, including a table the
					// caller passed in through ListResultDataTable. The caller must not keep using
					// that table after this call.
					DataSetDisposalHelper.RemoveAllDataRows(m_dtSearchRec);
					m_dtSearchRec.Dispose();
					m_dtSearchRec = null;
				}
				if (m_drSelected != null)
					m_drSelected = null;
				if (m_intSelectedRows != null)
					m_intSelectedRows = null;
				
				ClearErrorProviderMSG();
				// The buttons go back to InitialOptionEnvisible, since no row is left to act on.
				InitialControlDisplay();
			}
			catch{}
		}
		/// <summary>
		/// Load the self-define control caption and language caption. The language
		/// captions will be based on the supported language gotten from
		/// the property LanguageCode.
		/// </summary>
		public void LoadSelfLangXML()
		{
			try
			{
				System.IO.Stream myStream = null;
				System.Data.DataSet ds = null;
				
				try
				{
					if (m_dtSelfLang !=null)
					{
						m_dtSelfLang.Dispose();
						m_dtSelfLang = null;
					}
				}
				catch{}
				
				// The built-in captions are an embedded resource looked up by manifest name, so
				// m_cstrSelfLangCaptionFile must match the default namespace plus the file name.
				myStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(m_cstrSelfLangCaptionFile);
				ds = DataSetFromToXML.GetDataSetFromXML(myStream);
				if (ds !=null)
					if (ds.Tables.Contains(m_cstrLangCaptionTB))
						m_dtSelfLang = ds.Tables[m_cstrLangCaptionTB];
				
				if (myStream !=null)
					myStream.Close();
				myStream = null;
				// Without a langcaption table in that resource the method throws.
				// ListSelectGrid_Load does not catch it, so the failure surfaces from the
				// control's Load.
				if (m_dtSelfLang == null)
					throw new System.NullReferenceException("Language DataTable is referred to null reference ");
				LoadResourceLangCap();
			}
			catch (Exception )
			{
				throw;
			}
		}

		/// <summary>
		/// Display the error message on the error provider so that
		/// the user knows what he had entered error.
		/// </summary>
		/// <param name="strErrMSG"></param>
		/// <param name="blnGetFocus"></param>
		public virtual void ErrorMessage(string strErrMSG, bool blnGetFocus)
		{
			try
			{
				if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(strErrMSG))
				{
					DisplayErrorMSG(strErrMSG);
					if (blnGetFocus)
						dgList.Focus();
				}
				else
					ClearErrorProviderMSG();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Refresh the search grid records with the user criteria after performing
		/// the refresh method
		/// </summary>
		public virtual void RefreshListGridContent()
		{
			try
			{
				PerformRefreshList();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Get the initial search grid record if possible
		/// </summary>
		public void SettingInitialGridRecord()
		{
			// Fills the grid through GetGridRecord instead of SearchRecord, without the search
			// form. Parent and ParentForm are used directly, so the control must already be placed
			// on a form.
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.Parent.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				this.ParentForm.Invalidate();
				this.ListResultDataTable = null;
				SearchManipulateArgs searchArgs = new SearchManipulateArgs();
				searchArgs.SearchColumnQueries = m_SrhColQueryCollection;
				searchArgs.SearchGridColumnStyles = m_SrhColStyleCollection;
				this.OnGetGridRecord(searchArgs);
				if (searchArgs.ResultDataTable !=null)
				{
					this.ListResultDataTable = (DataTable) searchArgs.ResultDataTable;
					EstablishSearchGrid();
					if (this.m_dtSearchRec.Rows.Count > 0)
					{
						//Set initial option envisible
						
						OptionEnVisibleArgs objOptEnVisibleArgs = new OptionEnVisibleArgs();
						OnEnVisibleListOption(objOptEnVisibleArgs);
						//check whether user use the default Option EnVisible Setting
						if (objOptEnVisibleArgs.UseDefaultAfterSearchEnVisible)
							EnVisibleRelevantOptions();
						else
							SetupOptionEnvisibleValue(objOptEnVisibleArgs.OptionEnvisibleObject);
						this.CalculateDisplayLayout(true);

					}
					else
						InitialControlDisplay();


				}
				else
				{
					this.ClearGridContent();
					InitialControlDisplay();
				}
				// As after a search, Refresh is switched on when any query column already holds a
				// value.
				this.CheckWhetherInvokeRefreshOption();
				if (dgList.DataSource !=null)
					if (((DataTable) dgList.DataSource).Rows.Count > 0)
					{
						dgList.ScrollToRow(0);
						dgList.CurrentCell = new DataGridCell(0,0);
					}
				this.dgList.Focus();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try
				{
					this.Cursor = System.Windows.Forms.Cursors.Default;
					this.Parent.Cursor = System.Windows.Forms.Cursors.Default;
				}
				catch {}
			}
		}
		#endregion
		#region Protected Function
		/// <summary>
		/// This function is responsible to draw a border for the control
		/// </summary>
		protected override CreateParams CreateParams
		{
			get 
			{
				CreateParams cp = base.CreateParams ;
				// With BorderStyle.None no style bit is added.
				switch(this.m_borderStyle)
				{
					case BorderStyle.FixedSingle :
						cp.Style |= 0x800000 ;    //  WS_BORDER
						break;
					case  BorderStyle.Fixed3D :
						cp.ExStyle |= 0x00020000	; // WS_EX_STATICEDGE
						break;
				}
				return cp ;
			}
		}

		/// <summary>
		/// Process the exception error for the user control
		/// </summary>
		/// <param name="ex"></param>
		protected virtual void ClassErrorHandle(Exception ex, string strProcName)
		{
			try
			{
				// Exceptions end here: they are stored for LastException and logged through
				// log4net, never rethrown. Most public methods therefore return normally after a
				// failure, and callers must check LastException to see it.
				m_objException = ex;
				Log4NetHelper.WriteExceptionLog(iLog, ex, strProcName);
			}
			catch {}
		}
		/// <summary>
		/// Function for setting option "button enabled" and "button visible" and "context enabled" and "context visible"
		/// </summary>
		/// <param name="objOptEnvisible"></param>
		protected virtual void SetBackInitialOptionEnvisible(OptionEnvisible objOptEnvisible)
		{
			if (objOptEnvisible !=null)
				m_objOptEnvisible = objOptEnvisible ;

		}
		/// <summary>
		/// Initialize the selection buttons at control initial
		/// </summary>
		protected virtual void InitialControlOptionButtonMenu()
		{
			try
			{	
				// Applies m_objOptEnvisible first, then lets InitialControlEnVisible change it,
				// and keeps whatever non-null object the handler leaves. The kept object is not
				// applied again here; the buttons show it from the next call to
				// InitialDefaultOptionEnVisible or SetupOptionEnvisibleValue.
				OptionEnVisibleArgs optedit = new OptionEnVisibleArgs();
				//Set those buttons to initial settings that you have specified in the control
				InitialDefaultOptionEnVisible();

				optedit.OptionEnvisibleObject = m_objOptEnvisible;
				OnInitialControlEnVisible(optedit);
				//Set back to your final settings
				SetBackInitialOptionEnvisible(optedit.OptionEnvisibleObject);
				this.CalculateDisplayLayout(true);	
			}
			catch {}
		}
		/// <summary>
		/// Raise the default grid method specified by user in the setting 
		/// ListGridDefaultMethod.
		/// </summary>
		protected virtual void RaiseListGridDefaultMethod()
		{
			try
			{
				// Add ignores the selection. Both selection fields are cleared before AddRecord is
				// raised, the same as in AddOptionClick.
				if (m_enumDefaultGridMethod == enumListGridDefaultMethod.AddNewRecordMethod)
				{
					m_intSelectedRows = null;
					m_drSelected = null;
					DataManipulateArgs args = new DataManipulateArgs();
					args.SelectedDataRow = m_drSelected;
					args.SelectedRowIndex = m_intSelectedRows;
					OnAddRecord(args);
				}
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.CopySelectedRecordMethod)
				{
					if (m_intSelectedRows.Length > 0)
					{
						DataManipulateArgs args = new DataManipulateArgs();
						args.SelectedRowIndex = m_intSelectedRows;
						args.SelectedDataRow = m_drSelected;
						OnCopyRecord(args);
					}
					else 
						DisplayErrorMSG(LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,
							m_cstrClassName,"NoRecordFound"));
				}
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.DeleteSelectedRecordMethod)
				{
					if (m_intSelectedRows.Length > 0)
					{
						DataManipulateArgs args = new DataManipulateArgs();
						args.SelectedRowIndex = m_intSelectedRows;
						args.SelectedDataRow = m_drSelected;
						OnDeleteRecord(args);
					}
					else 
						DisplayErrorMSG(LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,
							m_cstrClassName,"NoRecordFound"));
				}	
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.EditSelectedRecordMethod)
				{
					if (m_intSelectedRows.Length > 0)
					{
						DataManipulateArgs args = new DataManipulateArgs();
						args.SelectedRowIndex = m_intSelectedRows;
						args.SelectedDataRow = m_drSelected;
						OnEditRecord(args);
					}
					else 
						DisplayErrorMSG(LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,
							m_cstrClassName,"NoRecordFound"));
				}	
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.PrintSelectedRecordMethod)
				{
					if (m_intSelectedRows.Length > 0)
					{
						DataManipulateArgs args = new DataManipulateArgs();
						args.SelectedRowIndex = m_intSelectedRows;
						args.SelectedDataRow = m_drSelected;
						OnPrintRecord(args);
					}
					else 
						DisplayErrorMSG(LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,
							m_cstrClassName,"NoRecordFound"));
				}	
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.RefreshSearchListRecordMethod)
					PerformRefreshList();
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.SearchListRecordMethod)
					PerformSearchCriteriaSection();
				else if (m_enumDefaultGridMethod == enumListGridDefaultMethod.ViewSelectedRecordMethod)
				{
					if (m_intSelectedRows.Length > 0)
					{
						DataManipulateArgs args = new DataManipulateArgs();
						args.SelectedRowIndex = m_intSelectedRows;
						args.SelectedDataRow = m_drSelected;
						OnViewRecord(args);
					}
					else 
						DisplayErrorMSG(LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,
							m_cstrClassName,"NoRecordFound"));
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Performs the refresh search grid.
		/// </summary>
		protected virtual void PerformRefreshList()
		{
			// Reruns the search with the current query values. Unlike
			// PerformSearchCriteriaSection, no search form is shown and BeforeSearchCriteriaInvoke
			// is not raised. The control must sit on a form, because ParentForm's cursor is set
			// and reset.
			try
			{
				if (m_SrhColStyleCollection != null)
				{
					this.Cursor = System.Windows.Forms.Cursors.AppStarting;
					this.ParentForm.Cursor = System.Windows.Forms.Cursors.AppStarting;
					SearchManipulateArgs searchArgs = new SearchManipulateArgs();
					// The grid is emptied and repainted before the handler runs, because the
					// handler runs synchronously on the UI thread and the old rows would otherwise
					// stay on screen during a slow query.
					this.ListResultDataTable = null;
					searchArgs.SearchColumnQueries = m_SrhColQueryCollection;
					searchArgs.SearchGridColumnStyles = m_SrhColStyleCollection;
					this.Invalidate();
					this.Parent.Invalidate();
					this.Update();
					this.OnRefreshSearchRecord(searchArgs);
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					
					// A null ResultDataTable means no result: the grid is cleared and the buttons
					// return to their initial state.
					if (searchArgs.ResultDataTable !=null)
					{
						this.ListResultDataTable = (DataTable) searchArgs.ResultDataTable;
						EstablishSearchGrid();
						// Only a non-empty result asks EnVisibleListOption for button states. An
						// empty one restores the initial states, so Edit, Delete and the like
						// follow InitialOptionEnvisible when there is nothing to select.
						if (this.m_dtSearchRec.Rows.Count > 0)
						{
							//Set initial option envisible
						
							OptionEnVisibleArgs objOptEnVisibleArgs = new OptionEnVisibleArgs();
							OnEnVisibleListOption(objOptEnVisibleArgs);
							//check whether user use the default Option EnVisible Setting
							if (objOptEnVisibleArgs.UseDefaultAfterSearchEnVisible)
								EnVisibleRelevantOptions();
							else
								SetupOptionEnvisibleValue(objOptEnVisibleArgs.OptionEnvisibleObject);
							this.CalculateDisplayLayout(true);

						}
						else
							InitialControlDisplay();

					}
					else
					{
						this.ClearGridContent();
						InitialControlDisplay();
					}
					//Focus on the list search grid
					this.dgList.Focus();
					if (dgList.DataSource !=null)
						if (((DataTable) dgList.DataSource).Rows.Count > 0)
						{
							// The first row is brought into view and made current, so Enter and
							// the row buttons act on a row straight away.
							dgList.ScrollToRow(0);
							dgList.CurrentCell = new DataGridCell(0,0);
						}
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
				this.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Setup options relevant specific option envisible and the remaining options later
		/// </summary>
		protected virtual void EnVisibleRelevantOptions()
		{
			this.AddOptionEnVisible(true,true);
			this.EditOptionEnVisible(true,true);
			this.CopyOptionEnVisible(true,true);
			this.DeleteOptionEnVisible(true,true);
			this.ViewOptionEnVisible(true,true);
			this.SearchOptionEnVisible(true,true);
			this.RefreshOptionEnVisible(true,true);
			this.PrintOptionEnVisible(true,true);
			this.ExitOptionEnVisible(true,true);
			this.CalculateDisplayLayout(true);
		}
		/// <summary>
		/// Raise event SearchCriteriaInvokeEvent in order for the developer
		/// to do something before executing the search criteria. This event
		/// will fire from both search option and refresh option
		/// </summary>
		protected virtual void PerformBeforeSearchCriteriaInvokeEvent()
		{
			try
			{
				SearchManipulateArgs searchArgsAbout = new SearchManipulateArgs(m_SrhColQueryCollection,m_SrhColStyleCollection);
				if (BeforeSearchCriteriaInvoke !=null)
				{
					BeforeSearchCriteriaInvoke(this, searchArgsAbout);
					if (searchArgsAbout !=null)
					{
						// Whatever the handler leaves in the args replaces both fields, null
						// included, and that is what the search form and the search event receive
						// next. Without a subscriber the fields are left as they are.
						m_SrhColQueryCollection = searchArgsAbout.SearchColumnQueries;
						m_SrhColStyleCollection = searchArgsAbout.SearchGridColumnStyles;
					}
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}				
		}
		/// <summary>
		/// Performs the search criteria section.
		/// </summary>
		protected virtual void PerformSearchCriteriaSection()
		{
			SearchCriteria srhCriteria = null;
			bool blnWhetherInvokeSearchRecord = true;
			try
			{
				//Invoke Before Search Criteria Event
				PerformBeforeSearchCriteriaInvokeEvent();
				// The BeforeSearchCriteriaInvoke handler has already had its chance to replace
				// both collections. With no query columns the search form is skipped and the flag
				// stays true, so the search runs with no criteria.
				if (m_SrhColQueryCollection.Count > 0)
				{
					this.Cursor = System.Windows.Forms.Cursors.AppStarting;
					srhCriteria = new SearchCriteria();
					//filename for error trapping
					srhCriteria.ErrorLogFile = m_strErrorLogFile;
					srhCriteria.GridFont = this.Font;
					//the language caption xml file name
					srhCriteria.LangCapXMLFile = m_strLangCapFile;
					//language code
					srhCriteria.LanguageCode = m_strLangCode;
					//parent form of the calling form
					srhCriteria.ParentForm = this.ParentForm;
					//search query criteria collection
					srhCriteria.SearchQueryCriteriaCollection = m_SrhColQueryCollection;
					//whether show error message
					srhCriteria.ShowMSG = m_blnShowErrMSG;
					//input column brush
					srhCriteria.FieldColumnUnableBrush = m_brhCriteriaFieldColumnUnable;
					srhCriteria.InputColumnUnableBrush = m_brhCriteriaInputColumnUnable;
					//show the search criteria section of the user choice
					srhCriteria.ShowSearchForm(ref blnWhetherInvokeSearchRecord,ref m_SrhColQueryCollection);
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
				if (blnWhetherInvokeSearchRecord)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.Parent.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					//clear the list search grid.
					this.ListResultDataTable = null;
					SearchManipulateArgs searchArgs = new SearchManipulateArgs();
					searchArgs.SearchColumnQueries = m_SrhColQueryCollection;
					searchArgs.SearchGridColumnStyles = m_SrhColStyleCollection;
					this.Invalidate();
					this.Parent.Invalidate();
					this.Update();
					this.OnSearchRecord(searchArgs);
					if (searchArgs.ResultDataTable !=null)
					{
						this.ListResultDataTable = (DataTable) searchArgs.ResultDataTable;
						EstablishSearchGrid();
						if (this.m_dtSearchRec.Rows.Count > 0)
						{
							//Set initial option envisible
						
							OptionEnVisibleArgs objOptEnVisibleArgs = new OptionEnVisibleArgs();
							OnEnVisibleListOption(objOptEnVisibleArgs);
							//check whether user use the default Option EnVisible Setting
							if (objOptEnVisibleArgs.UseDefaultAfterSearchEnVisible)
								EnVisibleRelevantOptions();
							else
								SetupOptionEnvisibleValue(objOptEnVisibleArgs.OptionEnvisibleObject);
							this.CalculateDisplayLayout(true);

						}
						else
							InitialControlDisplay();

					}
					else
					{
						this.ClearGridContent();
						InitialControlDisplay();
					}
					// This runs after the option states were applied. So whenever any criterion
					// has a value, Refresh ends up enabled and visible, whatever
					// EnVisibleListOption or the initial settings chose.
					this.CheckWhetherInvokeRefreshOption();
					if (dgList.DataSource !=null)
						if (((DataTable) dgList.DataSource).Rows.Count > 0)
						{
							dgList.ScrollToRow(0);
							dgList.CurrentCell = new DataGridCell(0,0);
						}
					//Focus on the list search grid
					this.dgList.Focus();
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try
				{
					this.Cursor = System.Windows.Forms.Cursors.Default;
					this.Parent.Cursor = System.Windows.Forms.Cursors.Default;
					// The search form object is disposed on every path, including a cancelled or
					// failed search.
					if (srhCriteria !=null)
						srhCriteria.Dispose();
					srhCriteria = null;
				}
				catch{}
			}
		}
		/// <summary>
		/// Display search grid table style
		/// </summary>
		protected virtual void EstablishSearchGrid()
		{
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.AppStarting;
				this.CheckAutoSizeCols();
				this.Refresh();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Reload the search grid with the LanguageCaptionDataTable so that it will
		/// reload all the necessary table style header context
		/// </summary>
		protected virtual void ReloadGridHeaderCaption()
		{
			try
			{
				// Does nothing until an external caption table is loaded, so headers keep their
				// text.
				if (m_dtExternalLangCap !=null && m_SrhColStyleCollection !=null)
				{
					SearchGridColumnStyle tmpColStyle;
					foreach (DataGridTableStyle tbStyle in dgList.TableStyles)
					foreach (DataGridColumnStyle colStyle in tbStyle.GridColumnStyles)
						if (m_SrhColStyleCollection.Count > 0)
						{
							tmpColStyle = null;
							for (int intCounter=0;intCounter <= m_SrhColStyleCollection.Count-1;intCounter++)
								if (String.Compare(colStyle.MappingName,m_SrhColStyleCollection[intCounter].TableFieldName,true)==0)
								{
									tmpColStyle = m_SrhColStyleCollection[intCounter];
									break;
								}

							if (tmpColStyle !=null)
								if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpColStyle.LanguageCaptionContainerName) 
									&& !StringHelper.CheckNullEmptyString.IsNullEmptyString(tmpColStyle.LanguageCaptionIdentity))
									colStyle.HeaderText = DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(m_dtExternalLangCap,m_strLangCode,
										tmpColStyle.LanguageCaptionContainerName,tmpColStyle.LanguageCaptionIdentity),
										tmpColStyle.HeaderName);
								else
									colStyle.HeaderText = tmpColStyle.HeaderName;
						}
					this.Invalidate();
					this.Parent.Invalidate();
					this.Update();
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Display error message
		/// </summary>
		/// <param name="strMSG"></param>
		protected virtual void DisplayErrorMSG(string strMSG)
		{
			try
			{
				ClearErrorProviderMSG();
				errProvider.SetIconAlignment(dgList,ErrorIconAlignment.MiddleRight);
				errProvider.SetError(dgList,strMSG);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion
		#region Custom Event Raised
		/// <summary>
		/// Control add record on button/context menu has been clicked.
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. These objects will clear when add record has been raised
		/// </summary>
		/// <param name="e">Add Record Event variable</param>	
		protected virtual void OnAddRecord(DataManipulateArgs e)
		{
			try
			{
				// Exceptions from the host's handler are logged and kept in LastException instead
				// of reaching the button click.
				if (AddRecord != null)
					AddRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control edit record on button/context menu has been clicked
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. 
		/// </summary>
		/// <param name="e">Edit Record Event variable</param>	
		protected virtual void OnEditRecord(DataManipulateArgs e)
		{
			try
			{
				if (EditRecord != null)
					EditRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control copy record on button/context menu has been clicked
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. 
		/// </summary>
		/// <param name="e">Copy Record Event variable</param>	
		protected virtual void OnCopyRecord(DataManipulateArgs e)
		{
			try
			{
				if (CopyRecord != null)
					CopyRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control delete record on button/context menu has been clicked
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. 
		/// </summary>
		/// <param name="e">Delete Record Event variable</param>	
		protected virtual void OnDeleteRecord(DataManipulateArgs e)
		{
			try
			{
				if (DeleteRecord != null)
					DeleteRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control view record on button/context menu has been clicked
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. 
		/// </summary>
		/// <param name="e">View Record Event variable</param>	
		protected virtual void OnViewRecord(DataManipulateArgs e)
		{
			try
			{
				if (ViewRecord != null)
					ViewRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control search record on button/context menu is calling back the search records
		/// after the search criteria section. This event will receive the in 
		/// parameters "SearchColumnQueryCollection" of SearchColumnQueryCollection object
		/// and "SearchGridColumnStyleCollection" of "SearchGridColumnStyleCollection" object.
		/// These two object are returned from the initial variable setting by the user. 
		/// This function will return back the records and DataTable object
		/// </summary>
		/// <param name="e">Search Record Event variable</param>	
		protected virtual void OnSearchRecord(SearchManipulateArgs e)
		{
			try
			{
				// The handler returns its rows through e.ResultDataTable. Leaving it null makes
				// the caller clear the grid.
				if (SearchRecord != null)
					SearchRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control gets the search records calling back the search records
		/// separately from the load and refresh functions. This event will receive the in 
		/// parameters "SearchColumnQueryCollection" of SearchColumnQueryCollection object
		/// and "SearchGridColumnStyleCollection" of "SearchGridColumnStyleCollection" object.
		/// These two object are returned from the initial variable setting by the user. 
		/// This function will return back the records and DataTable object
		/// </summary>
		/// <param name="e">Get Grid Record Event variable</param>	
		protected virtual void OnGetGridRecord(SearchManipulateArgs e)
		{
			try
			{
				if (GetGridRecord != null)
					GetGridRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control refresh record on button/context menu is calling back the search records
		/// separately from the" Search" function. This event will receive the in 
		/// parameters "SearchColumnQueryCollection" of SearchColumnQueryCollection object
		/// and "SearchGridColumnStyleCollection" of "SearchGridColumnStyleCollection" object.
		/// These two object are returned from the initial variable setting by the user. 
		/// This function will return back the records and DataTable object
		/// </summary>
		/// <param name="e">Refresh Search Record Event variable</param>	
		protected virtual void OnRefreshSearchRecord(SearchManipulateArgs e)
		{
			try
			{
				if (RefreshSearchRecord != null)
					RefreshSearchRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control print record on button/context menu has been clicked.
		/// This event will receive the in parameters "selected data row" of datarow[] object
		/// and "selected row index" of int[] object. These two object are returned from the selected
		/// records in the search grid. Note that single/multiple rows selections will return different
		/// rows in each type of objects. 
		/// </summary>
		/// <param name="e">Print Record Event variable</param>	
		protected virtual void OnPrintRecord(DataManipulateArgs e)
		{
			try
			{
				if (PrintRecord != null)
					PrintRecord(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// The Exit Option of the control has been clicked.
		/// This function is responsible when the user clicked the exit option button.
		/// This parameter 'e' received no in parameters because it is not made sense and containing
		/// any reference.
		/// </summary>
		/// <param name="e">Exit Option Event variable</param>	
		protected virtual void OnExitControl(EventArgs e)
		{
			try
			{
				if (ExitControl != null)
					ExitControl(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// In this event, this enables the developer to set all or any options
		/// either in enabled or in visible for the menu context and buttons after
		/// performing the search criteria by setting "UseDefaultAfterSearchEnvisible" to false.
		/// Otherwise, the developer can use the method
		/// EnVisibleRelevantOptions() to set back those buttons and menu context
		/// options. This event is useful once the search result are returned 
		/// with a certain number of records to do something to the certain
		/// buttons and menu contexts.
		/// </summary>
		/// <param name="e">On Enable List Option</param>
		protected virtual void OnEnVisibleListOption(OptionEnVisibleArgs e)
		{
			try
			{
				if (EnVisibleListOption != null)
					EnVisibleListOption(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Control Setting for the Initial Control Option Envisible before being shown
		/// </summary>
		/// <param name="e">On Initial Control Envisible</param>
		protected virtual void OnInitialControlEnVisible(OptionEnVisibleArgs e)
		{
			try
			{
				if (InitialControlEnVisible != null)
					InitialControlEnVisible(this, e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion
		#region Private Function
		/// <summary>
		/// Do some initializing variables
		/// </summary>
		private void InitialVar()
		{
			try
			{
				m_strAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
				// These are shared brushes from System.Drawing.Brushes. They belong to the
				// framework and are never disposed by this control.
				m_brhCriteriaFieldColumnUnable = System.Drawing.Brushes.LightPink;
				m_brhCriteriaInputColumnUnable = System.Drawing.Brushes.LightSlateGray;
				m_objOptEnvisible = new OptionEnvisible();
				m_dtSelfLang = null;
				m_SrhColStyleCollection = new SearchGridColumnStyleCollection();
				m_blnShowErrMSG = true;
				m_strErrorLogFile = string.Empty;
				m_blnWriteLog = true;
				m_strLangCapFile = string.Empty;
				m_objException = null;
				// Lower case, the same form LanguageCode normalises to.
				m_strLangCode = "en-us";
				m_dtExternalLangCap = null;
				m_SrhColQueryCollection = new SearchColumnQueryCollection();
				m_blnShowButton = true;
				m_drSelected = null;
				m_dtSearchRec = null;
				m_TableStyle = null;
				m_GridFont = null;
				m_blnMultiSelectedRows = false;
				m_enumDefaultGridMethod = enumListGridDefaultMethod.ViewSelectedRecordMethod;
				m_GridBackColor = System.Drawing.Color.White;
				m_GridAlternatingBackColor = System.Drawing.Color.LightGray;
				m_borderStyle = BorderStyle.None;
			}
			catch (Exception exp)
			{
				m_objException = exp;
				throw;
			}
		}

		/// <summary>
		/// The initial setting when control is loaded
		/// </summary>
		private void InitialControlDisplay()
		{
			this.InitialControlOptionButtonMenu();
		}

		/// <summary>
		/// Load the control external language caption to the interface
		/// </summary>
		private void LoadResourceLangCap()
		{
			try
			{
				// Does nothing until the built-in table is loaded. Buttons are looked up by their
				// Name and menu items by fixed names such as "mnuAdd", so renaming either needs a
				// matching caption entry.
				if (m_dtSelfLang !=null)
				{
					this.ttpCtl.SetToolTip(this.dgList,LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.dgList.Name));

					this.AddButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnAdd.Name);
					this.AddButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnAdd.Name);

					this.EditButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnEdit.Name);
					this.EditButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnEdit.Name);

					this.CopyButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnCopy.Name);
					this.CopyButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnCopy.Name);

					this.DeleteButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnDelete.Name);
					this.DeleteButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnDelete.Name);

					this.RefreshButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnRefresh.Name);
					this.RefreshButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnRefresh.Name);

					this.SearchButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnSearch.Name);
					this.SearchButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnSearch.Name);

					this.ViewButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnView.Name);
					this.ViewButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnView.Name);

					this.PrintButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnPrint.Name);
					this.PrintButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnPrint.Name);

					this.ExitButtonText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnExit.Name);
					this.ExitButtonToolTip = LanguageCaptionTool.GetLangToolTip(m_dtSelfLang,m_strLangCode,m_cstrClassName,this.btnExit.Name);

					this.AddContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuAdd");
					this.EditContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuEdit");
					this.CopyContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuCopy");
					this.DeleteContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuDelete");
					this.RefreshContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuRefresh");
					this.SearchContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuSearch");
					this.ViewContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuView");
					this.PrintContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuPrint");
					this.ExitContextMenuText = LanguageCaptionTool.GetLangTextMSG(m_dtSelfLang,m_strLangCode,m_cstrClassName,"mnuExit");
				}
			}
			catch (Exception exp)
			{
				m_objException = exp;
				throw;
			}
		}
		/// <summary>
		/// Get the numbers of visible options buttons in the control
		/// </summary>
		/// <param name="blnOnlyCountVisible"></param>
		/// <returns></returns>
		private int GetPanelButtons(bool blnOnlyCountVisible)
		{
			int intTotal = 0;
			try
			{
				foreach (Control objControl in pnlButton.Controls)
					if (objControl is FlatButtonControl.FlatButton || objControl is System.Windows.Forms.Button)
						if (blnOnlyCountVisible)
						{
							// Counts only FlatButton and Button controls placed directly on
							// pnlButton.
							if (objControl.Visible)
								intTotal++;								
						}
						else
							intTotal++;
			}
			catch (Exception ex)
			{
				intTotal = 0;
			}
			return intTotal;
		}
		/// <summary>
		/// Calculate the display layout of all the controls.
		/// </summary>
		/// <param name="blnOnlyCountVisible"></param>
		private void CalculateDisplayLayout(bool blnOnlyCountVisible)
		{
			int intWidthEach = 0;
			int intHeightEach = 0;
			int intNumber = 0;
			int intWidthGap = 0;
			int intWidthLeftover = 0;
			NumberRoundingHelper.NumberRounding objRounding = new NumberRoundingHelper.NumberRounding();
			try
			{
				// Control.Visible also reads false while any parent is hidden. So with the panel
				// or the form hidden, every button counts as invisible here and in the placement
				// checks below, and no button is placed.
				intNumber = GetPanelButtons(blnOnlyCountVisible);				
				// With ShowOptionButtons false the panel is hidden and disabled, and the grid
				// takes the full control height.
				if (!m_blnShowButton)
				{
					pnlButton.Visible = false;
					pnlButton.Enabled = false;
					dgList.Height = this.Height;
					dgList.Width = this.Width-24;
				}
				else
				{
					pnlButton.Visible = true;
					pnlButton.Enabled = true;
					pnlButton.Dock = DockStyle.Bottom;
					// Buttons are laid out right to left, from Exit to Add. There is an 8 px gap
					// before each button and one more at the far left, so n visible buttons need
					// (n+1)*8 px of gaps. At 800 px with all nine visible, the gaps take 80 px and
					// each button gets (800-80)/9 = 80 px.
					intWidthGap = (intNumber+1)*8;
					intHeightEach = pnlButton.Height - 16;
					// The width is worked out in integer arithmetic. With seven visible buttons
					// the gaps take 64 px and each button gets (800-64)/7 = 105 px. The else
					// branch keeps the zero-button case from dividing by zero; its width is not
					// applied, because no button is visible then.
					if (intNumber > 0)
						intWidthEach = objRounding.GetRoundIntegerValue(((this.pnlButton.Width-intWidthGap)/intNumber),
							0,5,RoundingPolicy.RoundToNearestInteger,RoundBehaviour.CommonRound);
					else
						intWidthEach = objRounding.GetRoundIntegerValue(((this.pnlButton.Width-intWidthGap)),
							0,5,RoundingPolicy.RoundToNearestInteger,RoundBehaviour.CommonRound);
					// Each button has 8 px above and below it. The 48 px panel set in
					// InitializeComponent gives 32 px buttons at y = 8. The clamp keeps a panel
					// under 16 px tall from producing a negative height.
					intHeightEach = pnlButton.Height - 16;
					if (intHeightEach < 0)
						intHeightEach = 0;
					// The grid keeps 24 px free at the right and 8 px free above the button panel.
					dgList.Width = this.Width - 24;
					dgList.Height = this.Height - pnlButton.Height-8;
					
					// Positions count down from the panel's right edge. At 800 px with 80 px
					// buttons this gives Exit 712, Print 624, Refresh 536, Search 448, View 360,
					// Delete 272, Copy 184, Edit 96 and Add 8, the same places InitializeComponent
					// uses. Hidden buttons take no slot.
					intWidthLeftover = this.pnlButton.Width;
					
					//The Exit Button
					if(btnExit.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						// The left edge is held at zero. When the panel is too narrow, the
						// remaining buttons all land at x = 0 on top of each other instead of at
						// negative positions.
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnExit.Location = new Point(intWidthLeftover,8);
						btnExit.Width = intWidthEach;
						btnExit.Height = intHeightEach;
					}
					//The Print Button
					if(btnPrint.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnPrint.Location = new Point(intWidthLeftover,8);
						btnPrint.Width = intWidthEach;
						btnPrint.Height = intHeightEach;
					}
					//The Refresh Button
					if(this.btnRefresh.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnRefresh.Location = new Point(intWidthLeftover,8);
						btnRefresh.Width = intWidthEach;
						btnRefresh.Height = intHeightEach;
					}
					//The Search Button
					if(this.btnSearch.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnSearch.Location = new Point(intWidthLeftover,8);
						btnSearch.Width = intWidthEach;
						btnSearch.Height = intHeightEach;
					}
					//The View Button
					if(this.btnView.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnView.Location = new Point(intWidthLeftover,8);
						btnView.Width = intWidthEach;
						btnView.Height = intHeightEach;
					}
					//The Delete Button
					if(this.btnDelete.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnDelete.Location = new Point(intWidthLeftover,8);
						btnDelete.Width = intWidthEach;
						btnDelete.Height = intHeightEach;
					}
					//The copy Button
					if(this.btnCopy.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnCopy.Location = new Point(intWidthLeftover,8);
						btnCopy.Width = intWidthEach;
						btnCopy.Height = intHeightEach;
					}
					//The Edit Button

					if(this.btnEdit.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnEdit.Location = new Point(intWidthLeftover,8);
						btnEdit.Width = intWidthEach;
						btnEdit.Height = intHeightEach;
					}
					//The Add Button
					if(this.btnAdd.Visible)
					{
						intWidthLeftover = intWidthLeftover-8-intWidthEach;
						if (intWidthLeftover < 0)
							intWidthLeftover = 0;						
						btnAdd.Location = new Point(intWidthLeftover,8);
						btnAdd.Width = intWidthEach;
						btnAdd.Height = intHeightEach;
					}
				}
				this.Refresh();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				try 
				{
					if (objRounding!=null)
						objRounding = null;
				}
				catch{}
			}
		}

		private void ListSelectGrid_Resize(object sender, System.EventArgs e)
		{
			CalculateDisplayLayout(true);
		}
		/// <summary>
		/// Remove the datagrid event handlers
		/// </summary>
		private void RemoveDataGridHandler()
		{
			try
			{
				DataGridKeyTrapTextBoxColumn tmpDgKeyTrapTextBoxColumn;
				
				// Finds the columns through dgList.TableStyles, so it must run before those styles
				// are cleared. It also hides each column's key-trap text box.
				foreach (DataGridTableStyle tbStyle in dgList.TableStyles)
					foreach (DataGridColumnStyle colStyle in tbStyle.GridColumnStyles)
						if (colStyle is DataGridKeyTrapTextBoxColumn )
						{							
							tmpDgKeyTrapTextBoxColumn = (DataGridKeyTrapTextBoxColumn) colStyle;
							tmpDgKeyTrapTextBoxColumn.KeyTrapTextBox.Visible = false;
							((DataGridKeyTrapTextBoxColumn) colStyle).TextBox.KeyPress -= new KeyPressEventHandler(this.CellKeyPress);
							((DataGridKeyTrapTextBoxColumn) colStyle).TextBox.KeyDown -=
								new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
							((DataGridKeyTrapTextBoxColumn) colStyle).TextBox.MouseDown -=
								new System.Windows.Forms.MouseEventHandler(this.TextBoxMouseDownHandler);
							((DataGridKeyTrapTextBoxColumn) colStyle).TextBox.DoubleClick -=
								new System.EventHandler(this.TextBoxDoubleClickHandler);	
						}
			}
			catch {}
		}
		/// <summary>
		/// Get the selected rows from the search result datagrid
		/// </summary>
		/// <param name="dg"></param>
		/// <returns></returns>
		private ArrayList GetSelectedRows(System.Windows.Forms.DataGrid dg) 
		{ 
			//enumerate selected rows over entire data source. 
			ArrayList selected = new ArrayList(); 
			// Selection is read through the grid's CurrencyManager and its DataView, so the
			// indexes tested are view positions and follow any sort the user applied. The data
			// source must be a DataTable or DataView for the cast to hold.
			CurrencyManager cm; 
			DataView dv; 
			
			//setup the bindings and dataview 
			cm = (CurrencyManager) 
				this.BindingContext[dg.DataSource, dg.DataMember]; 
			dv = (DataView) cm.List; 
			
			//check each row
			for (int count = 0; count < dv.Count; count++) 
				if (dg.IsSelected(count)) 
					selected.Add(dv[count]); 
  
			return selected; 
		}
		/// <summary>
		/// Get the selected row numbers in this ListSelect datagrid
		/// </summary>
		/// <param name="intSelectedRow"></param>
		/// <param name="drSelectedRow"></param>
		private void GetRowNumberInDataSource(out int[] intSelectedRow, out DataRow[] drSelectedRow)
		{
			// Each selected view row is mapped back to its position in DataTable.Rows by comparing
			// DataRow references. SelectedRowIndex therefore holds table indexes, not screen
			// positions. For a three-row table sorted in reverse, selecting the top row on screen
			// gives index 2. Both out arrays are built together and stay parallel. Both stay null,
			// not empty, when nothing is selected. The cost grows with selected rows times table
			// rows.
			DataTable dt = null;
			int intTtlRec = ((DataTable) dgList.DataSource).Rows.Count;
			ArrayList arSelectedInDg = null;
			ArrayList arSelectedRows = new ArrayList(); 
			ArrayList arSelectedDataRows = new ArrayList(); 
			intSelectedRow = null;
			drSelectedRow = null;
			
			try
			{
				
				arSelectedInDg = GetSelectedRows(dgList);
				if (arSelectedInDg != null && arSelectedInDg.Count > 0)
				{
					dt = (DataTable) dgList.DataSource;
					for (int intSelected=0;intSelected < arSelectedInDg.Count; intSelected++)
					{
						for (int intInDS=0;intInDS < intTtlRec; intInDS++)
							if (dt.Rows[intInDS].Equals(((DataRowView)(arSelectedInDg[intSelected])).Row))
							{
								arSelectedRows.Add(intInDS);
								arSelectedDataRows.Add(dt.Rows[intInDS]);
							}
					}
					if (arSelectedRows.Count > 0)
						intSelectedRow = (int[]) arSelectedRows.ToArray(typeof(Int32));
					if (arSelectedDataRows.Count > 0)
						drSelectedRow = (DataRow[]) arSelectedDataRows.ToArray(typeof(DataRow));
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				try 
				{
					if (arSelectedInDg !=null)
					{
						arSelectedInDg.Clear();
						arSelectedInDg = null;
					}
					if (arSelectedRows !=null)
					{
						arSelectedRows.Clear();
						arSelectedRows = null;
					}
					if (arSelectedDataRows !=null)
					{
						arSelectedDataRows.Clear();
						arSelectedDataRows = null;
					}
				}
				catch{}
			}
		}
		/// <summary>
		/// Find the selected row before clicking the buttons, context menu and pressing the user selects the record and press 'enter'
		/// </summary>
		/// <param name="intSelectedRow"></param>
		/// <param name="drSelectedRow"></param>
		private void FindSelectedRow(ref int[] intSelectedRow, ref DataRow[] drSelectedRow)
		{
			
			try 
			{
				this.Cursor = System.Windows.Forms.Cursors.AppStarting;
				// Both arrays are cleared first, so any failure below leaves them null.
				intSelectedRow = null;
				drSelectedRow = null;
				GetRowNumberInDataSource(out intSelectedRow, out drSelectedRow);
				// When no row is highlighted, the row of the current cell is selected and the
				// lookup repeated, so a plain click in a cell still yields one row.
				if (intSelectedRow == null || drSelectedRow == null)
				{
					dgList.Select(dgList.CurrentCell.RowNumber);
					GetRowNumberInDataSource(out intSelectedRow, out drSelectedRow);
				}
			}
			catch {}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		private void SearchOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				// Moving focus to the button first takes it off the grid, which raises
				// dgList_Validating and ends any open cell edit before the option runs. The other
				// option clicks do the same.
				this.btnSearch.Focus();
				this.PerformSearchCriteriaSection();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void dgList_Scroll(object sender, System.EventArgs e)
		{
			string tableName = ((DataTable) dgList.DataSource).TableName;						
			DataGridKeyTrapTextBoxColumn txtbox = null;
			
			try
			{
				// Every cell text box is hidden on scroll, so an editor opened on a cell does not
				// stay where the cell used to be. The grid takes focus back.
				dgList.Focus();
				foreach( object o in dgList.TableStyles[tableName].GridColumnStyles ) 
				{
					if(o != null && o is DataGridKeyTrapTextBoxColumn) 
					{
						txtbox = (DataGridKeyTrapTextBoxColumn) o;
						txtbox.KeyTrapTextBox.Visible = false;
					}
				}
			}
			catch{}
		}

		private void dgList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			gridMouseDownTime = System.DateTime.Now;
		}

		private void ListSelectGrid_Load(object sender, System.EventArgs e)
		{
			// Load is where the built-in caption table is first read, so a LanguageCode set
			// earlier takes effect on captions only now. The initial option states and layout
			// follow.
			LoadSelfLangXML();
			InitialControlDisplay();
		}
		/// <summary>
		/// Change the control fonts so that the UI looks better
		/// </summary>
		/// <param name="CtlObj"></param>
		private void ChangeControlFonts(Control CtlObj)
		{
			try 
			{
				foreach(Control ctl in CtlObj.Controls)
				{
					// Walks every nested child, so the grid, the panel and the buttons all take
					// the control's font.
					ctl.Font = this.Font;
					if (ctl.Controls != null)
						ChangeControlFonts(ctl);
				}
			}
			catch {}
		}

		private void ListSelectGrid_FontChanged(object sender, System.EventArgs e)
		{
			try 
			{
				ChangeControlFonts(this);
				this.Invalidate();
				this.Update();
			}
			catch {}
		}

		private void ListSelectGrid_EnabledChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.dgList.Enabled = this.Enabled;
				this.pnlButton.Enabled = this.Enabled;
				this.Invalidate();
				this.Update();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void ListSelectGrid_VisibleChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.dgList.Visible = this.Visible;
				this.pnlButton.Visible = this.Visible;
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void RefreshOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnRefresh.Focus();
				this.PerformRefreshList();
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Setup the option enabled and option visible relevant options 
		/// through the virtual function.
		/// </summary>
		/// <param name="optEnv"></param>
		private void SetupOptionEnvisibleValue(OptionEnvisible optEnv)
		{
			try
			{
				// A null object changes no option, but layout still runs.
				if (optEnv !=null)
				{			
					this.AddOptionEnVisible(optEnv.AddOptionEnabled,optEnv.AddOptionVisible);
					this.EditOptionEnVisible(optEnv.EditOptionEnabled,optEnv.EditOptionVisible);
					this.CopyOptionEnVisible(optEnv.CopyOptionEnabled,optEnv.CopyOptionVisible);
					this.DeleteOptionEnVisible(optEnv.DeleteOptionEnabled,optEnv.DeleteOptionVisible);
					this.ViewOptionEnVisible(optEnv.ViewOptionEnabled,optEnv.ViewOptionVisible);
					this.SearchOptionEnVisible(optEnv.SearchOptionEnabled,optEnv.SearchOptionVisible);
					this.RefreshOptionEnVisible(optEnv.RefreshOptionEnabled,optEnv.RefreshOptionVisible);
					this.PrintOptionEnVisible(optEnv.PrintOptionEnabled,optEnv.PrintOptionVisible);
					this.ExitOptionEnVisible(optEnv.ExitOptionEnabled,optEnv.ExitOptionVisible);
				}
				this.Invalidate();
				this.CalculateDisplayLayout(true);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Initial option visible by the initial option envisible setting
		/// </summary>
		private void InitialDefaultOptionEnVisible()
		{
			try
			{
				if (this.m_objOptEnvisible !=null)
					this.SetupOptionEnvisibleValue(m_objOptEnvisible);
				ClearErrorProviderMSG();
				this.CalculateDisplayLayout(true);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// Check whether invoke the refresh option because the user input containing a valid 
		/// string to bring back the input to the search grid
		/// </summary>
		private void CheckWhetherInvokeRefreshOption()
		{
			try 
			{
				// This only ever turns Refresh on. When no query value is set, the current Refresh
				// state is left as it is.
				if (m_SrhColQueryCollection.Count > 0)
				{
					for (int intCounter=0;intCounter <= m_SrhColQueryCollection.Count-1;intCounter++)
						if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(m_SrhColQueryCollection[intCounter].QueryValue))
						{
							this.RefreshOptionEnVisible(true,true);
							break;
						}
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex,System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
		
		private void AddOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnAdd.Focus();
				m_intSelectedRows = null;
				m_drSelected = null;
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnAddRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void ExitOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnExit.Focus();
				// ExitControl receives the click's own EventArgs; the control closes nothing
				// itself.
				OnExitControl(e);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void ViewOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnView.Focus();
				FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnViewRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void EditOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnEdit.Focus();
				FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnEditRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void CopyOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnCopy.Focus();
				FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnCopyRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void DeleteOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnDelete.Focus();
				FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnDeleteRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void PrintOptionClick(object sender, System.EventArgs e)
		{
			try
			{
				this.btnPrint.Focus();
				FindSelectedRow(ref m_intSelectedRows,ref m_drSelected);
				DataManipulateArgs args = new DataManipulateArgs();
				args.SelectedDataRow = m_drSelected;
				args.SelectedRowIndex = m_intSelectedRows;
				OnPrintRecord(args);
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void ListSelectGrid_GotFocus(object sender, System.EventArgs e)
		{
			try
			{
				// Focus passes to the grid, or else to the first enabled and visible child in
				// Controls order.
				if (this.dgList.Enabled && this.dgList.Visible)
					this.dgList.Focus();
				else
				{
					foreach (Control ctrl in this.Controls)
						if (ctrl.Enabled && ctrl.Visible)
						{
							ctrl.Focus();
							break;
						}					
				}
			}
			catch (Exception ex)
			{
				ClassErrorHandle(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		private void dgList_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				int intRow = 0;
				int intCol = 0;
				string strTableName = string.Empty;
				strTableName = ((DataTable) dgList.DataSource).TableName;
				intRow = dgList.CurrentCell.RowNumber;
				intCol = dgList.CurrentCell.ColumnNumber;
				// Ends the edit on the current cell before focus leaves the grid, keeping the edit
				// rather than aborting it. With no data source or current cell the error is
				// ignored.
				dgList.EndEdit(dgList.TableStyles[strTableName].GridColumnStyles[intCol],intRow,false);
			}
			catch
			{
			}
		}
		#endregion

	#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dgList = new DataGridSelectMultiSingleRow();
			this.cmnuOption = new System.Windows.Forms.ContextMenu();
			this.mnuAdd = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuSearch = new System.Windows.Forms.MenuItem();
			this.mnuRefresh = new System.Windows.Forms.MenuItem();
			this.mnuPrint = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.pnlButton = new System.Windows.Forms.Panel();
			this.btnAdd = new FlatButtonControl.FlatButton();
			this.btnCopy = new FlatButtonControl.FlatButton();
			this.btnDelete = new FlatButtonControl.FlatButton();
			this.btnEdit = new FlatButtonControl.FlatButton();
			this.btnExit = new FlatButtonControl.FlatButton();
			this.btnPrint = new FlatButtonControl.FlatButton();
			this.btnRefresh = new FlatButtonControl.FlatButton();
			this.btnSearch = new FlatButtonControl.FlatButton();
			this.btnView = new FlatButtonControl.FlatButton();
			this.errProvider = new System.Windows.Forms.ErrorProvider();
			this.ttpCtl = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
			this.pnlButton.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgList
			// 
			this.dgList.ContextMenu = this.cmnuOption;
			this.dgList.DataMember = "";
			this.dgList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgList.Location = new System.Drawing.Point(0, 0);
			this.dgList.MultiSelectOption = false;
			this.dgList.Name = "dgList";
			this.dgList.Size = new System.Drawing.Size(776, 320);
			this.dgList.TabIndex = 0;
			this.dgList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgList_MouseDown);
			this.dgList.Validating += new System.ComponentModel.CancelEventHandler(this.dgList_Validating);
			this.dgList.Scroll += new System.EventHandler(this.dgList_Scroll);
			// 
			// cmnuOption
			// 
			this.cmnuOption.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuAdd,
																					   this.mnuEdit,
																					   this.mnuCopy,
																					   this.mnuDelete,
																					   this.mnuView,
																					   this.mnuSearch,
																					   this.mnuRefresh,
																					   this.mnuPrint,
																					   this.mnuExit});
			// 
			// mnuAdd
			// 
			this.mnuAdd.Index = 0;
			this.mnuAdd.Text = "&Add New Record";
			this.mnuAdd.Click += new System.EventHandler(this.AddOptionClick);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Index = 1;
			this.mnuEdit.Text = "&Edit Record";
			this.mnuEdit.Click += new System.EventHandler(this.EditOptionClick);
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 2;
			this.mnuCopy.Text = "&Copy Record";
			this.mnuCopy.Click += new System.EventHandler(this.CopyOptionClick);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 3;
			this.mnuDelete.Text = "&Delete Record";
			this.mnuDelete.Click += new System.EventHandler(this.DeleteOptionClick);
			// 
			// mnuView
			// 
			this.mnuView.Index = 4;
			this.mnuView.Text = "&View Record";
			this.mnuView.Click += new System.EventHandler(this.ViewOptionClick);
			// 
			// mnuSearch
			// 
			this.mnuSearch.Index = 5;
			this.mnuSearch.Text = "&Search Record";
			this.mnuSearch.Click += new System.EventHandler(this.SearchOptionClick);
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Index = 6;
			this.mnuRefresh.Text = "&Refresh";
			this.mnuRefresh.Click += new System.EventHandler(this.RefreshOptionClick);
			// 
			// mnuPrint
			// 
			this.mnuPrint.Index = 7;
			this.mnuPrint.Text = "&Print";
			this.mnuPrint.Click += new System.EventHandler(this.PrintOptionClick);
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 8;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.ExitOptionClick);
			// 
			// pnlButton
			// 
			this.pnlButton.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnAdd,
																					this.btnCopy,
																					this.btnDelete,
																					this.btnEdit,
																					this.btnExit,
																					this.btnPrint,
																					this.btnRefresh,
																					this.btnSearch,
																					this.btnView});
			this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButton.Location = new System.Drawing.Point(0, 328);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new System.Drawing.Size(800, 48);
			this.pnlButton.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnAdd.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAdd.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnAdd.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAdd.IsDefaultButton = false;
			this.btnAdd.Location = new System.Drawing.Point(8, 8);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.PenWidth = 1;
			this.btnAdd.ShowFocusWhenTabStop = true;
			this.btnAdd.Size = new System.Drawing.Size(80, 32);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "&Add";
			this.btnAdd.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.AddOptionClick);
			// 
			// btnCopy
			// 
			this.btnCopy.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCopy.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCopy.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCopy.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnCopy.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCopy.IsDefaultButton = false;
			this.btnCopy.Location = new System.Drawing.Point(184, 8);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.PenWidth = 1;
			this.btnCopy.ShowFocusWhenTabStop = true;
			this.btnCopy.Size = new System.Drawing.Size(80, 32);
			this.btnCopy.TabIndex = 3;
			this.btnCopy.Text = "&Copy";
			this.btnCopy.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.CopyOptionClick);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnDelete.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnDelete.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnDelete.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.IsDefaultButton = false;
			this.btnDelete.Location = new System.Drawing.Point(272, 8);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.PenWidth = 1;
			this.btnDelete.ShowFocusWhenTabStop = true;
			this.btnDelete.Size = new System.Drawing.Size(80, 32);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.DeleteOptionClick);
			// 
			// btnEdit
			// 
			this.btnEdit.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnEdit.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnEdit.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnEdit.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnEdit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnEdit.IsDefaultButton = false;
			this.btnEdit.Location = new System.Drawing.Point(96, 8);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.PenWidth = 1;
			this.btnEdit.ShowFocusWhenTabStop = true;
			this.btnEdit.Size = new System.Drawing.Size(80, 32);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "&Edit";
			this.btnEdit.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.EditOptionClick);
			// 
			// btnExit
			// 
			this.btnExit.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnExit.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnExit.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnExit.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExit.IsDefaultButton = false;
			this.btnExit.Location = new System.Drawing.Point(712, 8);
			this.btnExit.Name = "btnExit";
			this.btnExit.PenWidth = 1;
			this.btnExit.ShowFocusWhenTabStop = true;
			this.btnExit.Size = new System.Drawing.Size(80, 32);
			this.btnExit.TabIndex = 8;
			this.btnExit.Text = "E&xit";
			this.btnExit.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.ExitOptionClick);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnPrint.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnPrint.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnPrint.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.IsDefaultButton = false;
			this.btnPrint.Location = new System.Drawing.Point(624, 8);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.PenWidth = 1;
			this.btnPrint.ShowFocusWhenTabStop = true;
			this.btnPrint.Size = new System.Drawing.Size(80, 32);
			this.btnPrint.TabIndex = 7;
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.PrintOptionClick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnRefresh.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnRefresh.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnRefresh.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRefresh.IsDefaultButton = false;
			this.btnRefresh.Location = new System.Drawing.Point(536, 8);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.PenWidth = 1;
			this.btnRefresh.ShowFocusWhenTabStop = true;
			this.btnRefresh.Size = new System.Drawing.Size(80, 32);
			this.btnRefresh.TabIndex = 6;
			this.btnRefresh.Text = "&Refresh";
			this.btnRefresh.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.RefreshOptionClick);
			// 
			// btnSearch
			// 
			this.btnSearch.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnSearch.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSearch.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnSearch.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSearch.IsDefaultButton = false;
			this.btnSearch.Location = new System.Drawing.Point(448, 8);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.PenWidth = 1;
			this.btnSearch.ShowFocusWhenTabStop = true;
			this.btnSearch.Size = new System.Drawing.Size(80, 32);
			this.btnSearch.TabIndex = 5;
			this.btnSearch.Text = "&Search";
			this.btnSearch.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.SearchOptionClick);
			// 
			// btnView
			// 
			this.btnView.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnView.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnView.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnView.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnView.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnView.IsDefaultButton = false;
			this.btnView.Location = new System.Drawing.Point(360, 8);
			this.btnView.Name = "btnView";
			this.btnView.PenWidth = 1;
			this.btnView.ShowFocusWhenTabStop = true;
			this.btnView.Size = new System.Drawing.Size(80, 32);
			this.btnView.TabIndex = 4;
			this.btnView.Text = "&View";
			this.btnView.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.ViewOptionClick);
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			// 
			// ListSelectGrid
			// 
			this.Controls.Add(this.pnlButton);
			this.Controls.Add(this.dgList);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "ListSelectGrid";
			this.Size = new System.Drawing.Size(800, 376);
			this.VisibleChanged += new System.EventHandler(this.ListSelectGrid_VisibleChanged);
			this.EnabledChanged += new System.EventHandler(this.ListSelectGrid_EnabledChanged);
			this.Resize += new System.EventHandler(this.ListSelectGrid_Resize);
			this.Load += new System.EventHandler(this.ListSelectGrid_Load);
			this.GotFocus += new System.EventHandler(this.ListSelectGrid_GotFocus);
			this.FontChanged += new System.EventHandler(this.ListSelectGrid_FontChanged);
			((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
			this.pnlButton.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
