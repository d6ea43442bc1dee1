using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
// Added up following namespace for globalization on 29 Jul 2004
using System.Reflection;
// Added up log4net
using log4net;

#region TextEditBox summary
/// <summary>
///TextEditBox User Control application contain up :
/// 1) Text edit field - For data input & show out data
/// 2) Search button - Search data from database or study dialog box
/// </summary>
#endregion TextEditBox summary

namespace TextEditBoxControl
{
	#region TextEditBox Control Classs

	/// <summary>
	/// Text Edit Box Control Class contain up series methods & properties for
	/// initial / format / validate data input / set out focus to next control or previous 
	/// control / get out text combine with "aCode - Description" or just normal text.
	/// This control has a request to pass out user input text to next control even though 
	/// user focus lost from current control. In order to achieve this goal, some events method
	/// are added into this control code.
	/// </summary>
	public partial class TextEditBox : System.Windows.Forms.UserControl
	{
		#region Save Event For Export
		/// <summary>
		/// These events are raised from the inner text box and label handlers, so the host form can
		/// subscribe without reaching into the child controls.
		/// </summary>
		[Category("Control Input / Output Section")]
		public new event TextEditBoxTextRightToLeftChangedEventHandler TextEditBoxTextRightToLeftChanged;
		[Category("Control Input / Output Section")]
		public new event TextEditBoxTextSystemColorsChangedEventHandler TextEditBoxTextSystemColorsChanged;
		[Category("Control Input / Output Section")]
		public new event TextEditBoxTextTextAlignChangedEventHandler TextEditBoxTextTextAlignChanged;
		[Category("Control Input / Output Section")]
		public new event TextEditBoxTextTextChangedEventHandler TextEditBoxTextTextChanged;
		// Added up on 22 Nov 2004
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionBackColorChangedEventHandler LabelDescriptionBackColorChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionBindingContextChangedEventHandler LabelDescriptionBindingContextChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionCausesValidationChangedEventHandler LabelDescriptionCausesValidationChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionChangeUICuesEventHandler LabelDescriptionChangeUICues;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionClickEventHandler LabelDescriptionClick;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionContextMenuChangedEventHandler LabelDescriptionContextMenuChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDisposedEventHandler LabelDescriptionDisposed;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDoubleClickEventHandler LabelDescriptionDoubleClick;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDragDropEventHandler LabelDescriptionDragDrop;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDragEnterEventHandler LabelDescriptionDragEnter;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDragLeaveEventHandler LabelDescriptionDragLeave;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionDragOverEventHandler LabelDescriptionDragOver;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionFontChangedEventHandler LabelDescriptionFontChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionForeColorChangedEventHandler LabelDescriptionForeColorChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionLeaveEventHandler LabelDescriptionLeave;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionLostFocusEventHandler LabelDescriptionLostFocus;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseDownEventHandler LabelDescriptionMouseDown;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseEnterEventHandler LabelDescriptionMouseEnter;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseHoverEventHandler LabelDescriptionMouseHover;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseLeaveEventHandler LabelDescriptionMouseLeave;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseMoveEventHandler LabelDescriptionMouseMove;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseUpEventHandler LabelDescriptionMouseUp;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionMouseWheelEventHandler LabelDescriptionMouseWheel;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionRightToLeftChangedEventHandler LabelDescriptionRightToLeftChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionSystemColorsChangedEventHandler LabelDescriptionSystemColorsChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionTextAlignChangedEventHandler LabelDescriptionTextAlignChanged;
		[Category("Control Input / Output Section")]
		public new event LabelDescriptionTextChangedEventHandler LabelDescriptionTextChanged;
		#endregion Save Event For Export
		#region TextEditBox.cs Variable Storage Section
		// Folder Browser Dialog Description
		private string m_FolderBrowerDesc = String.Empty;
		// Add up new button into folder dialog box
		private bool m_ShowNewFolderButton = false;
		/// <summary>
		/// The logger is named after the declaring type, found by reflection, so every instance
		/// writes under this class's name.
		/// </summary>
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// The default of false leaves the search button on its built-in search behaviour.
		/// </summary>
		private bool m_UseOwnSearchAction = false;
		#endregion  TextEditBox.cs Variable Storage Section

		#region TextEditBox Dispose  & Initial Control Code  - Do not modify !
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose. On the finalizer path they
			// may already be collected and must not be touched.
			if( disposing )
			{
				// The container is null when the designer created no components, so it is checked
				// before Dispose.
				if (components != null) 
				{
					components.Dispose();
				}

				// Added up on 29 Jul 2004 , Dispose current culture event
				try
				{
					// Set out everything to nothing !!!
					if ( m_cultChanged != null ) m_cultChanged = null ;
					// Added up on 24 November 2004, destroy dataset
					// If data avaliable then clear out dataset
					if ( m_DSSelfLang != null ) DBHelper.DataSetHelper.DataSetDisposalHelper.DataSetDisposal(ref m_DSSelfLang);
					// Added up on 24 Nov 2004 , Dispose Search Query & Searching Result 
					// Column criteria 
					if ( m_srhQueryCollection != null ) 
					{
						// The collection is cleared and then set to null, so a second Dispose call
						// finds null and skips this block.
						m_srhQueryCollection.Clear();
						m_srhQueryCollection = null;
					}
					// This uses the same clear-then-null rule as the query collection above, so
					// repeated disposal is harmless.
					if ( m_SrhColStyleCollection != null ) 
					{
						m_SrhColStyleCollection.Clear();
						m_SrhColStyleCollection = null;
					}
				}
				catch 
				{
				}
			}
			// The base class is always disposed last, even when the cleanup above threw and the
			// exception was swallowed, so the child controls and window handle are still released.
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnSearch = new ArrowKeyButton();
			this.txtEdit = new UpDnEnterKeyTextBox();
			this.lblDesc = new System.Windows.Forms.Label();
			this.ttpTextEditBox = new System.Windows.Forms.ToolTip(this.components);
			this.errPTextEditBox = new System.Windows.Forms.ErrorProvider();
			this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// btnSearch
			// 
			this.btnSearch.AcceptArrowKeyPress = true;
			this.btnSearch.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnSearch.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSearch.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnSearch.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnSearch.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSearch.IsDefaultButton = false;
			this.btnSearch.Location = new System.Drawing.Point(72, 0);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.PenWidth = 1;
			this.btnSearch.ShowFocusWhenTabStop = true;
			this.btnSearch.Size = new System.Drawing.Size(24, 24);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "...";
			this.btnSearch.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnSearch_Click);
			this.btnSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearch_KeyDown);
			// 
			// txtEdit
			// 
			this.txtEdit.Location = new System.Drawing.Point(0, 0);
			this.txtEdit.Name = "txtEdit";
			this.txtEdit.Size = new System.Drawing.Size(72, 21);
			this.txtEdit.TabIndex = 0;
			this.txtEdit.Text = "";
			this.txtEdit.ModifiedChanged += new System.EventHandler(this.txtEdit_ModifiedChanged);
			this.txtEdit.ReadOnlyChanged += new System.EventHandler(this.txtEdit_ReadOnlyChanged);
			this.txtEdit.Disposed += new System.EventHandler(this.txtEdit_Disposed);
			this.txtEdit.Layout += new System.Windows.Forms.LayoutEventHandler(this.txtEdit_Layout);
			this.txtEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdit_KeyDown);
			this.txtEdit.Leave += new System.EventHandler(this.txtEdit_Leave);
			this.txtEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtEdit_MouseDown);
			this.txtEdit.HideSelectionChanged += new System.EventHandler(this.txtEdit_HideSelectionChanged);
			this.txtEdit.LostFocus += new System.EventHandler(this.txtEdit_LostFocus);
			this.txtEdit.GotFocus += new System.EventHandler(this.txtEdit_GotFocus);
			this.txtEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEdit_KeyPress);
			this.txtEdit.DoubleClick += new System.EventHandler(this.txtEdit_DoubleClick);
			this.txtEdit.BorderStyleChanged += new System.EventHandler(this.txtEdit_BorderStyleChanged);
			this.txtEdit.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtEdit_MouseUp);
			this.txtEdit.DockChanged += new System.EventHandler(this.txtEdit_DockChanged);
			this.txtEdit.TextAlignChanged += new System.EventHandler(this.txtEdit_TextAlignChanged);
			this.txtEdit.AutoSizeChanged += new System.EventHandler(this.txtEdit_AutoSizeChanged);
			this.txtEdit.Validating += new System.ComponentModel.CancelEventHandler(this.txtEdit_Validating);
			this.txtEdit.FontChanged += new System.EventHandler(this.txtEdit_FontChanged);
			this.txtEdit.CausesValidationChanged += new System.EventHandler(this.txtEdit_CausesValidationChanged);
			this.txtEdit.DragOver += new System.Windows.Forms.DragEventHandler(this.txtEdit_DragOver);
			this.txtEdit.Validated += new System.EventHandler(this.txtEdit_Validated);
			this.txtEdit.MouseHover += new System.EventHandler(this.txtEdit_MouseHover);
			this.txtEdit.ForeColorChanged += new System.EventHandler(this.txtEdit_ForeColorChanged);
			this.txtEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEdit_KeyUp);
			this.txtEdit.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtEdit_DragDrop);
			this.txtEdit.BindingContextChanged += new System.EventHandler(this.txtEdit_BindingContextChanged);
			this.txtEdit.MouseEnter += new System.EventHandler(this.txtEdit_MouseEnter);
			this.txtEdit.Click += new System.EventHandler(this.txtEdit_Click);
			this.txtEdit.SystemColorsChanged += new System.EventHandler(this.txtEdit_SystemColorsChanged);
			this.txtEdit.BackColorChanged += new System.EventHandler(this.txtEdit_BackColorChanged);
			this.txtEdit.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtEdit_DragEnter);
			this.txtEdit.RightToLeftChanged += new System.EventHandler(this.txtEdit_RightToLeftChanged);
			this.txtEdit.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.txtEdit_ChangeUICues);
			this.txtEdit.MultilineChanged += new System.EventHandler(this.txtEdit_MultilineChanged);
			this.txtEdit.ContextMenuChanged += new System.EventHandler(this.txtEdit_ContextMenuChanged);
			this.txtEdit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtEdit_MouseMove);
			this.txtEdit.MouseLeave += new System.EventHandler(this.txtEdit_MouseLeave);
			this.txtEdit.AcceptsTabChanged += new System.EventHandler(this.txtEdit_AcceptsTabChanged);
			this.txtEdit.TextChanged += new System.EventHandler(this.txtEdit_TextChanged);
			this.txtEdit.DragLeave += new System.EventHandler(this.txtEdit_DragLeave);
			this.txtEdit.Enter += new System.EventHandler(this.txtEdit_Enter);
			// 
			// lblDesc
			// 
			this.lblDesc.Enabled = false;
			this.lblDesc.Location = new System.Drawing.Point(104, 8);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(136, 16);
			this.lblDesc.TabIndex = 2;
			this.lblDesc.UseMnemonic = false;
			this.lblDesc.Visible = false;
			this.lblDesc.LostFocus += new System.EventHandler(this.lblDesc_LostFocus);
			this.lblDesc.Click += new System.EventHandler(this.lblDesc_Click);
			this.lblDesc.ContextMenuChanged += new System.EventHandler(this.lblDesc_ContextMenuChanged);
			this.lblDesc.FontChanged += new System.EventHandler(this.lblDesc_FontChanged);
			this.lblDesc.Disposed += new System.EventHandler(this.lblDesc_Disposed);
			this.lblDesc.SystemColorsChanged += new System.EventHandler(this.lblDesc_SystemColorsChanged);
			this.lblDesc.ChangeUICues += new System.Windows.Forms.UICuesEventHandler(this.lblDesc_ChangeUICues);
			this.lblDesc.BindingContextChanged += new System.EventHandler(this.lblDesc_BindingContextChanged);
			this.lblDesc.DragEnter += new System.Windows.Forms.DragEventHandler(this.lblDesc_DragEnter);
			this.lblDesc.RightToLeftChanged += new System.EventHandler(this.txtEdit_RightToLeftChanged);
			this.lblDesc.TextChanged += new System.EventHandler(this.lblDesc_TextChanged);
			this.lblDesc.DragLeave += new System.EventHandler(this.lblDesc_DragLeave);
			this.lblDesc.CausesValidationChanged += new System.EventHandler(this.lblDesc_CausesValidationChanged);
			this.lblDesc.MouseEnter += new System.EventHandler(this.lblDesc_MouseEnter);
			this.lblDesc.MouseHover += new System.EventHandler(this.lblDesc_MouseHover);
			this.lblDesc.DragDrop += new System.Windows.Forms.DragEventHandler(this.lblDesc_DragDrop);
			this.lblDesc.ForeColorChanged += new System.EventHandler(this.lblDesc_ForeColorChanged);
			this.lblDesc.BackColorChanged += new System.EventHandler(this.lblDesc_BackColorChanged);
			this.lblDesc.Leave += new System.EventHandler(this.lblDesc_Leave);
			this.lblDesc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblDesc_MouseUp);
			this.lblDesc.DoubleClick += new System.EventHandler(this.lblDesc_DoubleClick);
			this.lblDesc.DragOver += new System.Windows.Forms.DragEventHandler(this.lblDesc_DragOver);
			this.lblDesc.TextAlignChanged += new System.EventHandler(this.lblDesc_TextAlignChanged);
			this.lblDesc.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblDesc_MouseMove);
			this.lblDesc.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.lblDesc_MouseWheel);
			this.lblDesc.MouseLeave += new System.EventHandler(this.lblDesc_MouseLeave);
			this.lblDesc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblDesc_MouseDown);
			// 
			// errPTextEditBox
			// 
			this.errPTextEditBox.ContainerControl = this;
			// 
			// TextEditBox
			// 
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.txtEdit);
			this.Controls.Add(this.btnSearch);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = m_cstrControlName;
			this.Size = new System.Drawing.Size(264, 24);
			this.VisibleChanged += new System.EventHandler(this.TextEditBox_VisibleChanged);
			this.EnabledChanged += new System.EventHandler(this.TextEditBox_EnabledChanged);
			this.Load += new System.EventHandler(this.TextEditBox_Load);
			this.Validating += new System.ComponentModel.CancelEventHandler(this.TextEditBox_Validating);
			this.GotFocus += new System.EventHandler(this.TextEditBox_GotFocus);
			this.SizeChanged += new System.EventHandler(this.TextEditBox_SizeChanged);
			this.FontChanged += new System.EventHandler(this.TextEditBox_FontChanged);
			this.Validated += new System.EventHandler(this.TextEditBox_Validated);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion TextEditBox Dispose !  & Initial Control Code  - Do not modify !

		#region TextEditBox Control Property !

		// Disabled back brush for input criteria column in search criteria form
		[Browsable(false), Category("Control Input / Output Section"), Description("Not enable back brush for input criteria column in search critera form")] 
		public System.Drawing.Brush CriteraSrhInputColUnableBackBrush
		{
			// The getter returns the stored brush as it is, and it can be null until a value is
			// assigned.
			get	{ return m_brhCriteriaInputColumnUnable; }
			set
			{ 
				// The same pattern of recording and rethrowing is used by every property setter in
				// this region.
				try
				{
					m_brhCriteriaInputColumnUnable = value;
				}
				catch(Exception ex)
				{
					// The last exception is kept so the host form can inspect it after the call
					// fails. The bare throw rethrows it with its original stack trace.
					m_objException = ex;
					throw ;
				}	
			}
		}

		// Disabled back brush for field name column in search criteria form
		[Browsable(false), Category("Control Input / Output Section"), Description("Not enable back brush for field name column in search critera form")] 
		public System.Drawing.Brush CriteraSrhFieldColUnableBackBrush
		{
			// This brush is likewise null until assigned and is used only for the field name
			// column.
			get	{ return m_brhCriteriaFieldColumnUnable; }
			set
			{ 
				try
				{
					m_brhCriteriaFieldColumnUnable = value;
				}
				catch(Exception ex)
				{
					// The exception is recorded before it is rethrown, as in the input-column
					// brush setter.
					m_objException = ex;
					throw ;
				}	
			}
		}

		// Last validation error message tag
		[Description("Last input validation error message tag"),
		 Category("Control Input / Output Section"), Browsable(false)]
		public string LastValidateErrorMSGTag
		{
			// This property is read-only. The tag is filled by the validation code, and its value
			// remains until that code sets it again.
			get	{ return m_strLastValidateErrorMSGTag; }
		}

		// Last validation error message
		[Description("Last input validation error message"),
		 Category("Control Input / Output Section"), Browsable(false)]
		public string LastValidateErrorMSG
		{
			// This message is paired with LastValidateErrorMSGTag above and comes from the same
			// validation pass.
			get	{ return m_strLastValidateErrorMSG; }
		}

		// Filename list
		[Category("Control Input / Output Section"), Browsable(true), Description("Filename List Value")]
		public Common.StringHelper.StringList FileNameList
		{
			// Each read rebuilds the list through BuildUpFileList and overwrites the stored field,
			// so a list assigned earlier is replaced by whatever that method produces at read
			// time.
			get
			{
				try
				{
					m_strDialogFileNames = BuildUpFileList();
					return m_strDialogFileNames;
				}
				catch(Exception ex)
				{
					// A failure while the list is being built is recorded in the same way before
					// it reaches the caller.
					m_objException = ex;
					throw ;
				}
			}
			set 
			{
				try
				{
					// A null value clears both the stored list and the text box. An empty list
					// only blanks the text and keeps the stored list as it was.
					if (value != null)
					{
						if ( value.Count > 0 )
						{
							// The list is stored before ShowOutToTextBox runs, so the text box
							// shows the new names and not the previous ones.
							m_strDialogFileNames = value;
							ShowOutToTextBox();
						}
						else
						{
							this.txtEdit.Text = String.Empty;
						}
					}
					else
					{
						// The stored list may never have been assigned, so it is checked for null
						// before Clear.
						if ( m_strDialogFileNames != null ) m_strDialogFileNames.Clear();
						this.txtEdit.Text = String.Empty;
					}
				}
				catch(Exception ex)
				{
					// Setting the text box can raise its TextChanged handlers, so errors from
					// those handlers are recorded here too.
					m_objException = ex;
					throw ;
				}
			}
		}
		#endregion TextEditBox Control Property !
	}
	#endregion TextEditBox Control Classs
}
