/*
 * Provides a dialog that collects an XSD file path, an output format, a section number prefix, a
 * title and an output path, then passes them to SchemaDocumentGenerator. The constructor builds
 * the controls, fills the format list, clears the fields, selects the first format and loads
 * localized captions, in that order. Picking a format, or passing validation on the XSD field,
 * rebuilds the output path from the XSD's folder and name plus the format's enum name. Passing
 * validation on the XSD field also copies its name into the title. Ok checks the XSD file, then
 * the output path, then whether the format's application is registered, stopping at the first
 * failure. Generation runs only when every check passes; success closes the dialog, and failure
 * shows the error and keeps it open.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using Evnevia.Composer.Schema.XsdDocGenerator;
using MessageBoxComponent;
using LanguageCaptionHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.FileHelper;
using Common.SystemHelper;
using Common.DetermineValueHelper;

namespace Evnevia.Composer.Schema.Gui
{
	public class frmGenXsdDoc : System.Windows.Forms.Form
	{
		#region Dll Object Name For Register Inspect
		/// <summary>
		/// Registry names passed to RegistryTool.IsDllObjectExist: the Word entry gates Doc output,
		/// and all three Acrobat entries gate Pdf output.
		/// </summary>
		private const string WordAppDllRegName = "Word.Application";
		private const string AcrobatAppDllRegName = "AcroExch.App";
		private const string AcrobatPDDocDllRegName = "AcroExch.PDDoc";
		private const string AcrobatAVDocDllRegName = "AcroExch.AVDoc";
		#endregion
		#region Windows.Forms controls

		private TextEditBoxControl.TextEditBox txtXsdFile;
		private TextEditBoxControl.TextEditBox txtSectNo;
		private TextEditBoxControl.TextEditBox txtXsdTitle;
		private TextEditBoxControl.TextEditBox txtOutputFile;
		private System.Windows.Forms.ComboBox cboOutput;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private FlatButtonControl.FlatButton btnOk;
		private FlatButtonControl.FlatButton btnExit;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ErrorProvider errProvider;
		private System.Windows.Forms.ToolTip tpCtl;
		#endregion
		#region private class variables
		/// <summary>
		/// Logger named after the declaring type; every caught exception in the form is written
		/// through it.
		/// </summary>
		private log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);		
		#endregion
		#region constructors
		/// <summary>
		/// The order matters: the combo must be filled before InitialControlContents so that
		/// SelectedIndex = 0 has an item to select. That selection fires
		/// cboOutput_SelectedIndexChanged while the XSD field is still empty.
		/// </summary>
		public frmGenXsdDoc()
		{
			InitializeComponent();
			ConstructComboBoxSelectionItems();
			InitialControlContents();
			LoadControlsCaption();	
		}
		#endregion
        #region public string OpenedSchemaFile
        /// <summary>
        /// Write-only; lets a caller preload the XSD path. The setter calls neither
        /// ConstructOutputFileInfo nor SetupXsdTitle itself.
        /// </summary>
        public string OpenedSchemaFile
        {
            set
            {
                this.txtXsdFile.StringValue = value;
            }
        }
        #endregion
		#region protected override void Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
		#region private void InitializeComponent
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGenXsdDoc));
			this.txtXsdFile = new TextEditBoxControl.TextEditBox();
			this.txtSectNo = new TextEditBoxControl.TextEditBox();
			this.txtXsdTitle = new TextEditBoxControl.TextEditBox();
			this.txtOutputFile = new TextEditBoxControl.TextEditBox();
			this.cboOutput = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnOk = new FlatButtonControl.FlatButton();
			this.btnExit = new FlatButtonControl.FlatButton();
			this.errProvider = new System.Windows.Forms.ErrorProvider();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// txtXsdFile
			// 
			this.txtXsdFile.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFileDialog;
			this.txtXsdFile.BooleanValue = false;
			this.txtXsdFile.ByteValue = ((System.Byte)(0));
			this.txtXsdFile.DataSource = null;
			this.txtXsdFile.DateTimeValue = new System.DateTime(((System.Int64)(0)));
			this.txtXsdFile.DecimalValue = new System.Decimal(new int[] {
																			0,
																			0,
																			0,
																			0});
			this.txtXsdFile.DoubleValue = 0;
			this.txtXsdFile.EditAndLabelRatio = 0;
			this.txtXsdFile.FileDialogCheckFileExist = true;
			this.txtXsdFile.FileDialogFileFilter = "Xsd files (*.xsd)|*.xsd";
			this.txtXsdFile.FileDialogRestoreDirectory = true;
			this.txtXsdFile.FileDialogTitle = "Xsd File Selection";
			this.txtXsdFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdFile.IsAllowNullable = false;
			this.txtXsdFile.LabelAllowDrop = false;
			this.txtXsdFile.LabelAutoSize = false;
			this.txtXsdFile.LabelBackColor = System.Drawing.SystemColors.Control;
			this.txtXsdFile.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtXsdFile.LabelCursor = System.Windows.Forms.Cursors.Default;
			this.txtXsdFile.LabelDescOutputLayout = null;
			this.txtXsdFile.LabelEnabled = false;
			this.txtXsdFile.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.txtXsdFile.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdFile.LabelForeColor = System.Drawing.SystemColors.ControlText;
			this.txtXsdFile.LabelImage = null;
			this.txtXsdFile.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtXsdFile.LabelImageIndex = -1;
			this.txtXsdFile.LabelImageList = null;
			this.txtXsdFile.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdFile.LabelText = "";
			this.txtXsdFile.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.txtXsdFile.LabelUseMnemonic = false;
			this.txtXsdFile.LabelVisible = false;
			this.txtXsdFile.Location = new System.Drawing.Point(152, 16);
			this.txtXsdFile.LongValue = ((System.Int64)(0));
			this.txtXsdFile.Name = "txtXsdFile";
			this.txtXsdFile.NumberRoundingClass = null;
			this.txtXsdFile.OnlyTextBoxReadOnly = false;
			this.txtXsdFile.SearchButtonBackColor = System.Drawing.SystemColors.Control;
			this.txtXsdFile.SearchButtonBackgoundImage = null;
			this.txtXsdFile.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
			this.txtXsdFile.SearchButtonEnabled = true;
			this.txtXsdFile.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdFile.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.txtXsdFile.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("txtXsdFile.SearchButtonImage")));
			this.txtXsdFile.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdFile.SearchButtonTapStop = true;
			this.txtXsdFile.SearchButtonText = "";
			this.txtXsdFile.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtXsdFile.SearchButtonToolTip = "Select the Xsd file to generate document";
			this.txtXsdFile.SearchButtonVisible = true;
			this.txtXsdFile.SearchCriteriaSelection = false;
			this.txtXsdFile.ShowErrorWhenSelectedFileNotExist = true;
			this.txtXsdFile.ShowSearchButton = true;
			this.txtXsdFile.Size = new System.Drawing.Size(536, 24);
			this.txtXsdFile.TabIndex = 0;
			this.txtXsdFile.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtXsdFile.TextBoxBackgroundImage = null;
			this.txtXsdFile.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtXsdFile.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtXsdFile.TextBoxContextMenu = null;
			this.txtXsdFile.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
			this.txtXsdFile.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdFile.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.txtXsdFile.TextBoxHideSelection = true;
			this.txtXsdFile.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtXsdFile.TextBoxLines = new string[0];
			this.txtXsdFile.TextBoxPasswordChar = '\0';
			this.txtXsdFile.TextBoxReadOnly = false;
			this.txtXsdFile.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdFile.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtXsdFile.TextBoxTag = null;
			this.txtXsdFile.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtXsdFile.TextBoxToolTip = "Input the Xsd file to generate document";
			this.txtXsdFile.TextBoxWordWrap = true;
			this.txtXsdFile.TextEditBoxOutputLayout = null;
			this.txtXsdFile.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			this.txtXsdFile.TextEditBoxValidating += new TextEditBoxControl.TextEditBox.TextEditBoxValidatingEventHandler(this.txtXsdFile_TextEditBoxValidating);
			this.txtXsdFile.TextEditBoxValidated += new TextEditBoxControl.TextEditBox.TextEditBoxValidatedEventHandler(this.txtXsdFile_TextEditBoxValidated);
			// 
			// txtSectNo
			// 
			this.txtSectNo.BooleanValue = false;
			this.txtSectNo.ByteValue = ((System.Byte)(0));
			this.txtSectNo.DataSource = null;
			this.txtSectNo.DateTimeValue = new System.DateTime(((System.Int64)(0)));
			this.txtSectNo.DecimalValue = new System.Decimal(new int[] {
																		   0,
																		   0,
																		   0,
																		   0});
			this.txtSectNo.DoubleValue = 0;
			this.txtSectNo.EditAndLabelRatio = 0;
			this.txtSectNo.FileDialogFileFilter = "";
			this.txtSectNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSectNo.LabelAllowDrop = false;
			this.txtSectNo.LabelAutoSize = false;
			this.txtSectNo.LabelBackColor = System.Drawing.SystemColors.Control;
			this.txtSectNo.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtSectNo.LabelCursor = System.Windows.Forms.Cursors.Default;
			this.txtSectNo.LabelDescOutputLayout = null;
			this.txtSectNo.LabelEnabled = false;
			this.txtSectNo.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.txtSectNo.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSectNo.LabelForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSectNo.LabelImage = null;
			this.txtSectNo.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtSectNo.LabelImageIndex = -1;
			this.txtSectNo.LabelImageList = null;
			this.txtSectNo.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtSectNo.LabelText = "";
			this.txtSectNo.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.txtSectNo.LabelUseMnemonic = false;
			this.txtSectNo.LabelVisible = false;
			this.txtSectNo.Location = new System.Drawing.Point(152, 80);
			this.txtSectNo.LongValue = ((System.Int64)(0));
			this.txtSectNo.Name = "txtSectNo";
			this.txtSectNo.NumberRoundingClass = null;
			this.txtSectNo.OnlyTextBoxReadOnly = false;
			this.txtSectNo.SearchButtonBackColor = System.Drawing.SystemColors.Control;
			this.txtSectNo.SearchButtonBackgoundImage = null;
			this.txtSectNo.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
			this.txtSectNo.SearchButtonEnabled = false;
			this.txtSectNo.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSectNo.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.txtSectNo.SearchButtonImage = null;
			this.txtSectNo.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtSectNo.SearchButtonTapStop = true;
			this.txtSectNo.SearchButtonText = "...";
			this.txtSectNo.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtSectNo.SearchButtonVisible = false;
			this.txtSectNo.ShowErrorWhenSelectedFileNotExist = true;
			this.txtSectNo.ShowSearchButton = false;
			this.txtSectNo.Size = new System.Drawing.Size(216, 24);
			this.txtSectNo.TabIndex = 2;
			this.txtSectNo.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtSectNo.TextBoxBackgroundImage = null;
			this.txtSectNo.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtSectNo.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtSectNo.TextBoxContextMenu = null;
			this.txtSectNo.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
			this.txtSectNo.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSectNo.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.txtSectNo.TextBoxHideSelection = true;
			this.txtSectNo.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtSectNo.TextBoxLines = new string[0];
			this.txtSectNo.TextBoxPasswordChar = '\0';
			this.txtSectNo.TextBoxReadOnly = false;
			this.txtSectNo.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtSectNo.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtSectNo.TextBoxTag = null;
			this.txtSectNo.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtSectNo.TextBoxToolTip = "Section no. prefix";
			this.txtSectNo.TextBoxWordWrap = true;
			this.txtSectNo.TextEditBoxOutputLayout = null;
			this.txtSectNo.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			// 
			// txtXsdTitle
			// 
			this.txtXsdTitle.BooleanValue = false;
			this.txtXsdTitle.ByteValue = ((System.Byte)(0));
			this.txtXsdTitle.DataSource = null;
			this.txtXsdTitle.DateTimeValue = new System.DateTime(((System.Int64)(0)));
			this.txtXsdTitle.DecimalValue = new System.Decimal(new int[] {
																			 0,
																			 0,
																			 0,
																			 0});
			this.txtXsdTitle.DoubleValue = 0;
			this.txtXsdTitle.EditAndLabelRatio = 0;
			this.txtXsdTitle.FileDialogFileFilter = "";
			this.txtXsdTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdTitle.LabelAllowDrop = false;
			this.txtXsdTitle.LabelAutoSize = false;
			this.txtXsdTitle.LabelBackColor = System.Drawing.SystemColors.Control;
			this.txtXsdTitle.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtXsdTitle.LabelCursor = System.Windows.Forms.Cursors.Default;
			this.txtXsdTitle.LabelDescOutputLayout = null;
			this.txtXsdTitle.LabelEnabled = false;
			this.txtXsdTitle.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.txtXsdTitle.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdTitle.LabelForeColor = System.Drawing.SystemColors.ControlText;
			this.txtXsdTitle.LabelImage = null;
			this.txtXsdTitle.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtXsdTitle.LabelImageIndex = -1;
			this.txtXsdTitle.LabelImageList = null;
			this.txtXsdTitle.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdTitle.LabelText = "";
			this.txtXsdTitle.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.txtXsdTitle.LabelUseMnemonic = false;
			this.txtXsdTitle.LabelVisible = false;
			this.txtXsdTitle.Location = new System.Drawing.Point(152, 112);
			this.txtXsdTitle.LongValue = ((System.Int64)(0));
			this.txtXsdTitle.Name = "txtXsdTitle";
			this.txtXsdTitle.NumberRoundingClass = null;
			this.txtXsdTitle.OnlyTextBoxReadOnly = false;
			this.txtXsdTitle.SearchButtonBackColor = System.Drawing.SystemColors.Control;
			this.txtXsdTitle.SearchButtonBackgoundImage = null;
			this.txtXsdTitle.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
			this.txtXsdTitle.SearchButtonEnabled = false;
			this.txtXsdTitle.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdTitle.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.txtXsdTitle.SearchButtonImage = null;
			this.txtXsdTitle.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdTitle.SearchButtonTapStop = true;
			this.txtXsdTitle.SearchButtonText = "...";
			this.txtXsdTitle.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtXsdTitle.SearchButtonVisible = false;
			this.txtXsdTitle.ShowErrorWhenSelectedFileNotExist = true;
			this.txtXsdTitle.ShowSearchButton = false;
			this.txtXsdTitle.Size = new System.Drawing.Size(536, 24);
			this.txtXsdTitle.TabIndex = 3;
			this.txtXsdTitle.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtXsdTitle.TextBoxBackgroundImage = null;
			this.txtXsdTitle.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtXsdTitle.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtXsdTitle.TextBoxContextMenu = null;
			this.txtXsdTitle.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
			this.txtXsdTitle.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtXsdTitle.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.txtXsdTitle.TextBoxHideSelection = true;
			this.txtXsdTitle.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtXsdTitle.TextBoxLines = new string[0];
			this.txtXsdTitle.TextBoxPasswordChar = '\0';
			this.txtXsdTitle.TextBoxReadOnly = false;
			this.txtXsdTitle.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtXsdTitle.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtXsdTitle.TextBoxTag = null;
			this.txtXsdTitle.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtXsdTitle.TextBoxToolTip = "Title for the generated document";
			this.txtXsdTitle.TextBoxWordWrap = true;
			this.txtXsdTitle.TextEditBoxOutputLayout = null;
			this.txtXsdTitle.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			// 
			// txtOutputFile
			// 
			this.txtOutputFile.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.SaveFileDialog;
			this.txtOutputFile.BooleanValue = false;
			this.txtOutputFile.ByteValue = ((System.Byte)(0));
			this.txtOutputFile.DataSource = null;
			this.txtOutputFile.DateTimeValue = new System.DateTime(((System.Int64)(0)));
			this.txtOutputFile.DecimalValue = new System.Decimal(new int[] {
																			   0,
																			   0,
																			   0,
																			   0});
			this.txtOutputFile.DoubleValue = 0;
			this.txtOutputFile.EditAndLabelRatio = 0;
			this.txtOutputFile.FileDialogFileFilter = "All files (*.*)|*.*|Word document (*.doc)|*.doc|Html file (*.html)|*.html|Acrobat" +
				" PDF (*.pdf)|*.pdf";
			this.txtOutputFile.FileDialogRestoreDirectory = true;
			this.txtOutputFile.FileDialogTitle = "Select the output file location";
			this.txtOutputFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOutputFile.IsAllowNullable = false;
			this.txtOutputFile.LabelAllowDrop = false;
			this.txtOutputFile.LabelAutoSize = false;
			this.txtOutputFile.LabelBackColor = System.Drawing.SystemColors.Control;
			this.txtOutputFile.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtOutputFile.LabelCursor = System.Windows.Forms.Cursors.Default;
			this.txtOutputFile.LabelDescOutputLayout = null;
			this.txtOutputFile.LabelEnabled = false;
			this.txtOutputFile.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.txtOutputFile.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOutputFile.LabelForeColor = System.Drawing.SystemColors.ControlText;
			this.txtOutputFile.LabelImage = null;
			this.txtOutputFile.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtOutputFile.LabelImageIndex = -1;
			this.txtOutputFile.LabelImageList = null;
			this.txtOutputFile.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtOutputFile.LabelText = "";
			this.txtOutputFile.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.txtOutputFile.LabelUseMnemonic = false;
			this.txtOutputFile.LabelVisible = false;
			this.txtOutputFile.Location = new System.Drawing.Point(152, 144);
			this.txtOutputFile.LongValue = ((System.Int64)(0));
			this.txtOutputFile.Name = "txtOutputFile";
			this.txtOutputFile.NumberRoundingClass = null;
			this.txtOutputFile.OnlyTextBoxReadOnly = false;
			this.txtOutputFile.SearchButtonBackColor = System.Drawing.SystemColors.Control;
			this.txtOutputFile.SearchButtonBackgoundImage = null;
			this.txtOutputFile.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
			this.txtOutputFile.SearchButtonEnabled = true;
			this.txtOutputFile.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOutputFile.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
			this.txtOutputFile.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("txtOutputFile.SearchButtonImage")));
			this.txtOutputFile.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtOutputFile.SearchButtonTapStop = true;
			this.txtOutputFile.SearchButtonText = "";
			this.txtOutputFile.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.txtOutputFile.SearchButtonToolTip = "Specify the output file name";
			this.txtOutputFile.SearchButtonVisible = true;
			this.txtOutputFile.SearchCriteriaSelection = false;
			this.txtOutputFile.ShowErrorWhenSelectedFileNotExist = true;
			this.txtOutputFile.ShowSearchButton = true;
			this.txtOutputFile.Size = new System.Drawing.Size(536, 24);
			this.txtOutputFile.TabIndex = 4;
			this.txtOutputFile.TextBoxBackColor = System.Drawing.SystemColors.Window;
			this.txtOutputFile.TextBoxBackgroundImage = null;
			this.txtOutputFile.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtOutputFile.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.txtOutputFile.TextBoxContextMenu = null;
			this.txtOutputFile.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
			this.txtOutputFile.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOutputFile.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
			this.txtOutputFile.TextBoxHideSelection = true;
			this.txtOutputFile.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtOutputFile.TextBoxLines = new string[0];
			this.txtOutputFile.TextBoxPasswordChar = '\0';
			this.txtOutputFile.TextBoxReadOnly = false;
			this.txtOutputFile.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtOutputFile.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
			this.txtOutputFile.TextBoxTag = null;
			this.txtOutputFile.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			this.txtOutputFile.TextBoxToolTip = "Output file name";
			this.txtOutputFile.TextBoxWordWrap = true;
			this.txtOutputFile.TextEditBoxOutputLayout = null;
			this.txtOutputFile.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
			// 
			// cboOutput
			// 
			this.cboOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboOutput.Location = new System.Drawing.Point(152, 48);
			this.cboOutput.Name = "cboOutput";
			this.cboOutput.Size = new System.Drawing.Size(256, 23);
			this.cboOutput.TabIndex = 1;
			this.cboOutput.Validating += new System.ComponentModel.CancelEventHandler(this.cboOutput_Validating);
			this.cboOutput.SelectedIndexChanged += new System.EventHandler(this.cboOutput_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 24);
			this.label1.TabIndex = 7;
			this.label1.Text = "Xsd File Location";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 24);
			this.label2.TabIndex = 8;
			this.label2.Text = "Output Format";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 24);
			this.label3.TabIndex = 9;
			this.label3.Text = "Output Section No. Prefix";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 24);
			this.label4.TabIndex = 10;
			this.label4.Text = "Output Document Title";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 24);
			this.label5.TabIndex = 11;
			this.label5.Text = "Output File";
			// 
			// btnOk
			// 
			this.btnOk.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOk.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOk.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOk.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOk.IsDefaultButton = true;
			this.btnOk.Location = new System.Drawing.Point(520, 192);
			this.btnOk.Name = "btnOk";
			this.btnOk.PenWidth = 3;
			this.btnOk.ShowFocusWhenTabStop = true;
			this.btnOk.Size = new System.Drawing.Size(80, 32);
			this.btnOk.TabIndex = 5;
			this.btnOk.Text = "&Ok";
			this.btnOk.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOk_Click);
			// 
			// btnExit
			// 
			this.btnExit.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnExit.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnExit.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnExit.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExit.IsDefaultButton = false;
			this.btnExit.Location = new System.Drawing.Point(608, 192);
			this.btnExit.Name = "btnExit";
			this.btnExit.PenWidth = 1;
			this.btnExit.ShowFocusWhenTabStop = true;
			this.btnExit.Size = new System.Drawing.Size(80, 32);
			this.btnExit.TabIndex = 6;
			this.btnExit.Text = "E&xit";
			this.btnExit.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnExit_Click);
			// 
			// errProvider
			// 
			this.errProvider.ContainerControl = this;
			// 
			// frmGenXsdDoc
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(696, 238);
			this.ControlBox = false;
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboOutput);
			this.Controls.Add(this.txtOutputFile);
			this.Controls.Add(this.txtXsdTitle);
			this.Controls.Add(this.txtSectNo);
			this.Controls.Add(this.txtXsdFile);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmGenXsdDoc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Xsd Documentation Generator";
			this.Load += new System.EventHandler(this.frmGenXsdDoc_Load);
			this.ResumeLayout(false);

		}
		#endregion
		#region EnableVisibleControl
		/// <summary>
		/// Sets Enabled and Visible on ctl and, if asked, on its descendants. TextEditBox and
		/// FlatButton are treated as leaves: their inner controls are never walked, even when ctl
		/// itself is one. Any exception is logged and shown, not rethrown.
		/// </summary>
		public virtual void EnableVisibleControl(Control ctl, bool enable, bool visible, bool childAlsoEffect)
		{
			try
			{
				ctl.Enabled = enable;
				ctl.Visible = visible;
				if (childAlsoEffect)
				{
					if (!(ctl is TextEditBoxControl.TextEditBox) && !(ctl is FlatButtonControl.FlatButton))
					{
						if (ctl.HasChildren)
						{
							foreach (Control ctrl in ctl.Controls)
							{
								if (ctrl is TextEditBoxControl.TextEditBox)
								{
									((TextEditBoxControl.TextEditBox) ctrl).Enabled = enable;
									((TextEditBoxControl.TextEditBox) ctrl).Visible = visible;
								}
								else if (ctrl is FlatButtonControl.FlatButton)
								{
									((FlatButtonControl.FlatButton) ctrl).Enabled = enable;
									((FlatButtonControl.FlatButton) ctrl).Visible = visible;
								}
								else
								{
									ctrl.Enabled = enable;
									ctrl.Visible = visible;
									// Recursion goes only through plain containers, so nested
									// panels are reached at any depth.
									if (ctrl.HasChildren)
										this.EnableVisibleControl(ctrl, enable, visible, childAlsoEffect);
								}
							}
						}
					}
				}
			}
			catch (Exception excp)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(excp), MethodBase.GetCurrentMethod().Name);
				MsgBox.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(excp));
			}
		}
		#endregion
		#region private void frmGenXsdDoc_Load
		/// <summary>
		/// Puts the caret in the XSD field on load; any exception here is swallowed.
		/// </summary>
		private void frmGenXsdDoc_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.txtXsdFile.Focus();
				this.Invalidate();
			}
			catch
			{}
		}
		#endregion
		#region private bool IsMSWordAppExist
		private bool IsMSWordAppExist()
		{
			return 	RegistryTool.IsDllObjectExist(WordAppDllRegName);
		}
		#endregion
		#region private bool IsAcrobatAppExist
		/// <summary>
		/// Short-circuits: all three Acrobat entries must exist, and the first missing one skips
		/// the remaining lookups.
		/// </summary>
		private bool IsAcrobatAppExist()
		{
			bool result = true;
			result = 	RegistryTool.IsDllObjectExist(AcrobatAppDllRegName);
			if (result)
				result = 	RegistryTool.IsDllObjectExist(AcrobatPDDocDllRegName);
			if (result)
				result = 	RegistryTool.IsDllObjectExist(AcrobatAVDocDllRegName);
			return result;
		}
		#endregion
		#region private string ValidateOutputFileType
		/// <summary>
		/// Returns an empty string when the format is usable. NIL always fails; Doc and Pdf fail
		/// only when their registry entries are missing; any other type passes unchecked.
		/// </summary>
		private string ValidateOutputFileType()
		{
			string result = string.Empty;
			switch (XsdDocOutputFileTypeEnumHelper.FromDescription(this.cboOutput.Text))
			{
				case XsdOutputTypeEnum.XsdOutputFileType.NIL:
					result = "No any output file type is specified !";
					break;
				case XsdOutputTypeEnum.XsdOutputFileType.Doc:
					if (!IsMSWordAppExist())
						result = "MS Word application does not exist in this machine !";
					break;
				case XsdOutputTypeEnum.XsdOutputFileType.Pdf:
					if (!IsAcrobatAppExist())
						result = "Adobe Acrobat application does not exist in this machine !";
					break;
			}
			return result;
		}
		#endregion
		#region private void InitialControlContents
		private void InitialControlContents()
		{
			try
			{
				this.txtXsdFile.StringValue = string.Empty;
				this.txtOutputFile.StringValue = string.Empty;
				this.txtSectNo.StringValue = string.Empty;
				this.txtXsdTitle.StringValue = string.Empty;
				if (this.cboOutput.Items.Count > 0)
					this.cboOutput.SelectedIndex = 0;
			}
			catch
			{}
		}
		#endregion
		#region private void ConstructComboBoxSelectionItems
		private void ConstructComboBoxSelectionItems()
		{
			// Hashtable enumeration order is not insertion order, so the combo's item order, and
			// which format index 0 selects, follow hash order. NIL descriptions are left out.
			Hashtable hTable = XsdDocOutputFileTypeEnumHelper.GetAllDescriptions() as Hashtable;
			IDictionaryEnumerator dicEnum = hTable.GetEnumerator();
			while (dicEnum.MoveNext())
			{
				if (XsdDocOutputFileTypeEnumHelper.FromDescription(dicEnum.Value.ToString()) != XsdOutputTypeEnum.XsdOutputFileType.NIL)
					this.cboOutput.Items.Add(dicEnum.Value.ToString());
			}
		}
		#endregion
		#region private void btnExit_Click
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}
		#endregion
		#region private void btnOk_Click
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A failed check leaves the dialog open with the error shown on the offending control.
			if (ValidateInputValues())
			{
				this.Cursor = Cursors.WaitCursor;
				bool blnProcess = InvokeXsdDocGenerator();
				this.Cursor = Cursors.Default;
				if (blnProcess)
				{
					// The message is looked up under "I-2533" for the configured language; a null
					// result or a missing configuration instance falls back to the English text.
					AppSettingConfiguration.AppConfigSetting appConfigSetting = AppSettingConfiguration.AppConfigSetting.GetInstance();
					string compileFailMsg = "Document is generated successfully !";
					if (appConfigSetting != null)
						compileFailMsg = NullVal.IfNullStringVal(
							LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable,
							appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, "I-2533"), compileFailMsg);
					MsgBox.Show(this, compileFailMsg, DialogType.Information, "Notification");	
					// Closes only after success; a failed generation has already shown its error
					// in InvokeXsdDocGenerator and leaves the dialog open.
					base.Close();
				}
			}
		}
		#endregion
		#region private bool InvokeXsdDocGenerator
		/// <summary>
		/// Returns false instead of throwing, so btnOk_Click can keep the dialog open. The format
		/// passed to Generate is re-derived from the combo text, not from a stored value.
		/// </summary>
		private bool InvokeXsdDocGenerator()
		{
			bool blnProcess = true;
			try
			{
				XsdDocGenerator.SchemaDocumentGenerator xsdDocGen = new XsdDocGenerator.SchemaDocumentGenerator(this.txtXsdFile.StringValue, 
					this.txtSectNo.StringValue, this.txtXsdTitle.StringValue);
				xsdDocGen.Generate(XsdDocOutputFileTypeEnumHelper.FromDescription(this.cboOutput.Text), this.txtOutputFile.StringValue);
			}
			catch (Exception excp)
			{
				blnProcess = false;
				Log4NetHelper.WriteExceptionLog(iLog, excp, MethodBase.GetCurrentMethod().Name);
				MsgBox.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(excp), DialogType.Error, "Exception Error");	
			}
			return blnProcess;
		}
		#endregion
		#region private void cboOutput_SelectedIndexChanged
		private void cboOutput_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ConstructOutputFileInfo();
		}
		#endregion
		#region private void txtXsdFile_TextEditBoxValidating
		/// <summary>
		/// Setting Cancel with ErrorMessage lets the TextEditBox report the message and hold focus
		/// until the path names an existing file.
		/// </summary>
		private void txtXsdFile_TextEditBoxValidating(object sender, TextEditBoxControl.TextEditBoxCancelEventArgs e)
		{
			string errMsg = ValidateXsdFile();
			if (!CheckNullEmptyString.IsNullEmptyString(errMsg))
			{
				e.Cancel = true;
				e.ErrorMessage = errMsg;
			}
		}
		#endregion
		#region private void txtXsdFile_TextEditBoxValidated
		/// <summary>
		/// Runs only after validation passes, so the path exists. SetupXsdTitle overwrites any
		/// title the user typed.
		/// </summary>
		private void txtXsdFile_TextEditBoxValidated(object sender, System.EventArgs e)
		{
			ConstructOutputFileInfo();
			SetupXsdTitle();
		}
		#endregion
		#region private void SetupXsdTitle
		private void SetupXsdTitle()
		{
			this.txtXsdTitle.StringValue = FileTool.ExtractFileNameWithoutExt(this.txtXsdFile.StringValue);
		}
		#endregion
		#region private bool ValidateInputValues
		/// <summary>
		/// Each check runs only if the previous one passed, so at most one error is shown per
		/// click.
		/// </summary>
		private bool ValidateInputValues()
		{
			bool blnProcess = true;
			string errMsg = string.Empty;
			if (blnProcess)
			{
				errMsg = ValidateXsdFile();
				if (!CheckNullEmptyString.IsNullEmptyString(errMsg))
				{
					this.txtXsdFile.ErrorMessage(errMsg, true);
					blnProcess = false;
				}
			}
			if (blnProcess)
			{
				errMsg = ValidateOutputFile();
				if (!CheckNullEmptyString.IsNullEmptyString(errMsg))
				{
					this.txtOutputFile.ErrorMessage(errMsg, true);
					blnProcess = false;
				}
			}
			if (blnProcess)
			{
				errMsg = ValidateOutputFileType();
				if (!CheckNullEmptyString.IsNullEmptyString(errMsg))
				{
					// The combo is a plain ComboBox, so its error goes through the form's
					// ErrorProvider instead of the TextEditBox error display.
					this.errProvider.SetError(this.cboOutput, errMsg);
					this.cboOutput.Focus();
					blnProcess = false;
				}
			}
			return blnProcess;
		}
		#endregion
		#region private string ValidateXsdFile
		private string ValidateXsdFile()
		{
			string result = string.Empty;
			// The empty test comes first, so File.Exists is never asked about an empty path.
			if (CheckNullEmptyString.IsNullEmptyString(this.txtXsdFile.StringValue))
				result = "Input xsd file can't be empty !";
			else if (!System.IO.File.Exists(this.txtXsdFile.StringValue))
				result = string.Format("File {0} does not exist !", this.txtXsdFile.StringValue);
			return result;
		}
		#endregion
		#region private string ValidateOutputFile
		private string ValidateOutputFile()
		{
			string result = string.Empty;
			if (CheckNullEmptyString.IsNullEmptyString(this.txtOutputFile.StringValue))
				result = "Output file can't be empty !";
			return result;
		}
		#endregion
		#region private void ConstructOutputFileInfo
		/// <summary>
		/// Replaces the output path when it is empty, when its name without extension differs
		/// (ignoring case) from the XSD's, or when its extension differs from the selected format's
		/// enum name. Otherwise a user-chosen folder is kept.
		/// </summary>
		private void ConstructOutputFileInfo()
		{
			if (CheckNullEmptyString.IsNullEmptyString(this.txtOutputFile.StringValue) 
				|| string.Compare(FileTool.ExtractFileNameWithoutExt(this.txtOutputFile.StringValue), 
				FileTool.ExtractFileNameWithoutExt(this.txtXsdFile.StringValue), true) != 0
				|| string.Compare(FileTool.ExtractFileExtensionName(this.txtOutputFile.StringValue), 
				XsdDocOutputFileTypeEnumHelper.FromDescription(this.cboOutput.Text).ToString(), true) != 0)
			{
				// Example: an XSD at C:\s\order.xsd with Doc selected gives the file name
				// order.Doc, placed in the XSD's folder.
				string fileName = string.Concat(FileTool.ExtractFileNameWithoutExt(this.txtXsdFile.StringValue), 
					".", XsdDocOutputFileTypeEnumHelper.FromDescription(this.cboOutput.Text).ToString());
				this.txtOutputFile.StringValue = FileTool.FilePath(FileTool.ExtractDirNameFromPathFile(this.txtXsdFile.StringValue), 
					fileName);
			}
		}
		#endregion
		#region private void cboOutput_Validating
		/// <summary>
		/// The old error is cleared first so a corrected choice removes the icon. Cancel keeps
		/// focus on the combo while the format is NIL or its application is missing.
		/// </summary>
		private void cboOutput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			string errMsg = ValidateOutputFileType();
			this.errProvider.SetError(this.cboOutput, string.Empty);
			if (!CheckNullEmptyString.IsNullEmptyString(errMsg))
			{
				this.errProvider.SetError(this.cboOutput, errMsg);
				e.Cancel = true;
			}
		}
		#endregion
		#region private void LoadControlsCaption()
		/// <summary>
		/// Applies language captions to the form's controls and tooltips. Any failure, including a
		/// missing configuration instance, is only logged, and the designer captions stay.
		/// </summary>
		private void LoadControlsCaption()
		{
			try
			{
				AppSettingConfiguration.AppConfigSetting appConfigSetting = AppSettingConfiguration.AppConfigSetting.GetInstance();
				LoadControlLanguageCaption.LoadLanguageCaption langCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
				langCaption.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable, 
					appConfigSetting.LanguageCode, 
					((System.Windows.Forms.Form) this), 
					tpCtl, 
					appConfigSetting.LanguageCaptionFile);
				langCaption = null;
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(iLog, exp, MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion
	}
}
