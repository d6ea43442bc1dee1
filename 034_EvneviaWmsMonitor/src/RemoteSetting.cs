/*
 * A modal dialog for picking or entering a named remote-server login profile (server address,
 * port, user name, password) and saving it as the last-used profile. On load it fills the fields
 * from the last-used profile. Typing, validating or searching in the profile-name box loads the
 * matching profile's fields, or clears them when no profile matches. Ok validates the entries and
 * clears the last-used flag and stored password on every listed profile. It then adds or replaces
 * the edited profile and writes the profiles out, closing only if that write succeeds. Callers
 * read IsCancelled after the dialog closes to tell Cancel from a successful Ok.
 */
using System;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Evnevia.AppSettingConfiguration;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using LanguageCaptionHelper;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using TextEditBoxControl;

namespace Evnevia.WmsMonitor
{
    /// <summary>
    /// Summary description for RemoteSetting.
    /// </summary>
    public class RemoteSetting : AbstractLangCapWinForm
	{
		private System.Windows.Forms.Label lblServerLocation;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserName;
		private TextEditBoxControl.TextEditBox txtProfileName;
		private TextEditBoxControl.TextEditBox txtServerAddress;
		private TextEditBoxControl.TextEditBox txtPort;
		private TextEditBoxControl.TextEditBox txtUserName;
		private TextEditBoxControl.TextEditBox txtPassword;
        private FlatButtonControl.FlatButton btnOk;
        private FlatButtonControl.FlatButton btnCancel;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Obtained through GetInstance when the form is built; the search handler reads its
        /// WmsAdminConfigDS to fill the profile lookup grid.
        /// </summary>
        private WmsAdminConfigurationVO.WmsAdminAppProfileSetting wmsAdminAppProfile = WmsAdminConfigurationVO.WmsAdminAppProfileSetting.GetInstance();
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Starts false, is set true by Cancel and reset to false only after a successful save, so
        /// a caller sees true only when Cancel closed the dialog.
        /// </summary>
        private bool isCancel = false;
        public RemoteSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must follow InitializeComponent, because it adds column styles to txtProfileName,
            // which does not exist until then.
            SetupProfileSearchGridStyle();
        }

        /// <summary>
        /// Meant to be read by the caller after the dialog has closed; the value is not final while
        /// the form is still open.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return this.isCancel;
            }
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RemoteSetting));
            this.lblServerLocation = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtProfileName = new TextEditBoxControl.TextEditBox();
            this.txtServerAddress = new TextEditBoxControl.TextEditBox();
            this.txtPort = new TextEditBoxControl.TextEditBox();
            this.txtUserName = new TextEditBoxControl.TextEditBox();
            this.txtPassword = new TextEditBoxControl.TextEditBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.SuspendLayout();
            // 
            // lblServerLocation
            // 
            this.lblServerLocation.Location = new System.Drawing.Point(16, 46);
            this.lblServerLocation.Name = "lblServerLocation";
            this.lblServerLocation.Size = new System.Drawing.Size(96, 27);
            this.lblServerLocation.TabIndex = 0;
            this.lblServerLocation.Text = "Server Address";
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(16, 83);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(96, 27);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "Port";
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(16, 157);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(96, 26);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(16, 120);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(96, 27);
            this.lblUserName.TabIndex = 6;
            this.lblUserName.Text = "User Name";
            // 
            // txtProfileName
            // 
            this.txtProfileName.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.IsSearchable;
            this.txtProfileName.BooleanValue = false;
            this.txtProfileName.ByteValue = ((byte)(0));
            this.txtProfileName.DataSource = null;
            this.txtProfileName.DataSourceType = Common.CustomEnums.DataSourceType.DataTable;
            this.txtProfileName.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtProfileName.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtProfileName.DoubleValue = 0;
            this.txtProfileName.EditAndLabelRatio = 0;
            this.txtProfileName.FileDialogFileFilter = "";
            this.txtProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProfileName.IsAllowNullable = false;
            this.txtProfileName.LabelAllowDrop = false;
            this.txtProfileName.LabelAutoSize = false;
            this.txtProfileName.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtProfileName.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtProfileName.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtProfileName.LabelDescOutputLayout = null;
            this.txtProfileName.LabelEnabled = false;
            this.txtProfileName.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtProfileName.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProfileName.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtProfileName.LabelImage = null;
            this.txtProfileName.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtProfileName.LabelImageIndex = -1;
            this.txtProfileName.LabelImageList = null;
            this.txtProfileName.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProfileName.LabelText = "";
            this.txtProfileName.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtProfileName.LabelUseMnemonic = false;
            this.txtProfileName.LabelVisible = false;
            this.txtProfileName.Location = new System.Drawing.Point(120, 9);
            this.txtProfileName.LongValue = ((long)(0));
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.NumberRoundingClass = null;
            this.txtProfileName.OnlyTextBoxReadOnly = false;
            this.txtProfileName.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtProfileName.SearchButtonBackgoundImage = null;
            this.txtProfileName.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtProfileName.SearchButtonEnabled = true;
            this.txtProfileName.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProfileName.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtProfileName.SearchButtonImage = null;
            this.txtProfileName.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProfileName.SearchButtonTapStop = true;
            this.txtProfileName.SearchButtonText = "...";
            this.txtProfileName.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtProfileName.SearchButtonVisible = true;
            this.txtProfileName.ShowErrorWhenSelectedFileNotExist = true;
            this.txtProfileName.ShowSearchButton = true;
            this.txtProfileName.Size = new System.Drawing.Size(272, 23);
            this.txtProfileName.TabIndex = 0;
            this.txtProfileName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtProfileName.TextBoxBackgroundImage = null;
            this.txtProfileName.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtProfileName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtProfileName.TextBoxContextMenu = null;
            this.txtProfileName.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtProfileName.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtProfileName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtProfileName.TextBoxHideSelection = true;
            this.txtProfileName.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtProfileName.TextBoxLines = new string[0];
            this.txtProfileName.TextBoxPasswordChar = '\0';
            this.txtProfileName.TextBoxReadOnly = false;
            this.txtProfileName.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProfileName.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtProfileName.TextBoxTag = null;
            this.txtProfileName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtProfileName.TextBoxWordWrap = true;
            this.txtProfileName.TextEditBoxOutputLayout = null;
            this.txtProfileName.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtProfileName.UseOwnSearchButtonClickEvent = false;
            this.txtProfileName.TextEditBoxTextTextChanged += new TextEditBoxControl.TextEditBox.TextEditBoxTextTextChangedEventHandler(this.txtProfileName_TextEditBoxTextTextChanged);
            this.txtProfileName.TextEditBoxValidating += new TextEditBoxControl.TextEditBox.TextEditBoxValidatingEventHandler(this.txtProfileName_TextEditBoxValidating);
            this.txtProfileName.OnSearchCriteriaActiviated += new TextEditBoxControl.TextEditBox.OnSearchCriteriaActiviatedEventHandler(this.txtProfileName_OnSearchCriteriaActiviated);
            // 
            // txtServerAddress
            // 
            this.txtServerAddress.BooleanValue = false;
            this.txtServerAddress.ByteValue = ((byte)(0));
            this.txtServerAddress.DataSource = null;
            this.txtServerAddress.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtServerAddress.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtServerAddress.DoubleValue = 0;
            this.txtServerAddress.EditAndLabelRatio = 0;
            this.txtServerAddress.FileDialogFileFilter = "";
            this.txtServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServerAddress.IsAllowNullable = false;
            this.txtServerAddress.LabelAllowDrop = false;
            this.txtServerAddress.LabelAutoSize = false;
            this.txtServerAddress.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtServerAddress.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServerAddress.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtServerAddress.LabelDescOutputLayout = null;
            this.txtServerAddress.LabelEnabled = false;
            this.txtServerAddress.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtServerAddress.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServerAddress.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtServerAddress.LabelImage = null;
            this.txtServerAddress.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtServerAddress.LabelImageIndex = -1;
            this.txtServerAddress.LabelImageList = null;
            this.txtServerAddress.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtServerAddress.LabelText = "";
            this.txtServerAddress.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtServerAddress.LabelUseMnemonic = false;
            this.txtServerAddress.LabelVisible = false;
            this.txtServerAddress.Location = new System.Drawing.Point(120, 46);
            this.txtServerAddress.LongValue = ((long)(0));
            this.txtServerAddress.Name = "txtServerAddress";
            this.txtServerAddress.NumberRoundingClass = null;
            this.txtServerAddress.OnlyTextBoxReadOnly = false;
            this.txtServerAddress.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtServerAddress.SearchButtonBackgoundImage = null;
            this.txtServerAddress.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtServerAddress.SearchButtonEnabled = false;
            this.txtServerAddress.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServerAddress.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtServerAddress.SearchButtonImage = null;
            this.txtServerAddress.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtServerAddress.SearchButtonTapStop = true;
            this.txtServerAddress.SearchButtonText = "...";
            this.txtServerAddress.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtServerAddress.SearchButtonVisible = false;
            this.txtServerAddress.ShowErrorWhenSelectedFileNotExist = true;
            this.txtServerAddress.ShowSearchButton = false;
            this.txtServerAddress.Size = new System.Drawing.Size(272, 28);
            this.txtServerAddress.TabIndex = 1;
            this.txtServerAddress.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtServerAddress.TextBoxBackgroundImage = null;
            this.txtServerAddress.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtServerAddress.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtServerAddress.TextBoxContextMenu = null;
            this.txtServerAddress.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtServerAddress.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtServerAddress.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtServerAddress.TextBoxHideSelection = true;
            this.txtServerAddress.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtServerAddress.TextBoxLines = new string[0];
            this.txtServerAddress.TextBoxPasswordChar = '\0';
            this.txtServerAddress.TextBoxReadOnly = false;
            this.txtServerAddress.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtServerAddress.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtServerAddress.TextBoxTag = null;
            this.txtServerAddress.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtServerAddress.TextBoxWordWrap = true;
            this.txtServerAddress.TextEditBoxOutputLayout = null;
            this.txtServerAddress.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtServerAddress.UseOwnSearchButtonClickEvent = false;
            // 
            // txtPort
            // 
            this.txtPort.BooleanValue = false;
            this.txtPort.ByteValue = ((byte)(0));
            this.txtPort.DataSource = null;
            this.txtPort.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtPort.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPort.DoubleValue = 0;
            this.txtPort.EditAndLabelRatio = 0;
            this.txtPort.EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
            this.txtPort.FileDialogFileFilter = "";
            this.txtPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.IsAllowNullable = false;
            this.txtPort.LabelAllowDrop = false;
            this.txtPort.LabelAutoSize = false;
            this.txtPort.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtPort.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPort.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtPort.LabelDescOutputLayout = null;
            this.txtPort.LabelEnabled = false;
            this.txtPort.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtPort.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPort.LabelImage = null;
            this.txtPort.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtPort.LabelImageIndex = -1;
            this.txtPort.LabelImageList = null;
            this.txtPort.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPort.LabelText = "";
            this.txtPort.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtPort.LabelUseMnemonic = false;
            this.txtPort.LabelVisible = false;
            this.txtPort.Location = new System.Drawing.Point(120, 83);
            this.txtPort.LongValue = ((long)(0));
            this.txtPort.Name = "txtPort";
            this.txtPort.NumberRoundingClass = null;
            this.txtPort.OnlyTextBoxReadOnly = false;
            this.txtPort.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtPort.SearchButtonBackgoundImage = null;
            this.txtPort.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtPort.SearchButtonEnabled = false;
            this.txtPort.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPort.SearchButtonImage = null;
            this.txtPort.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPort.SearchButtonTapStop = true;
            this.txtPort.SearchButtonText = "...";
            this.txtPort.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtPort.SearchButtonVisible = false;
            this.txtPort.ShowErrorWhenSelectedFileNotExist = true;
            this.txtPort.ShowSearchButton = false;
            this.txtPort.Size = new System.Drawing.Size(272, 28);
            this.txtPort.TabIndex = 2;
            this.txtPort.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtPort.TextBoxBackgroundImage = null;
            this.txtPort.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtPort.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtPort.TextBoxContextMenu = null;
            this.txtPort.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPort.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPort.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPort.TextBoxHideSelection = true;
            this.txtPort.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPort.TextBoxLines = new string[0];
            this.txtPort.TextBoxPasswordChar = '\0';
            this.txtPort.TextBoxReadOnly = false;
            this.txtPort.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPort.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtPort.TextBoxTag = null;
            this.txtPort.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtPort.TextBoxWordWrap = true;
            this.txtPort.TextEditBoxOutputLayout = null;
            this.txtPort.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtPort.UseOwnSearchButtonClickEvent = false;
            // 
            // txtUserName
            // 
            this.txtUserName.BooleanValue = false;
            this.txtUserName.ByteValue = ((byte)(0));
            this.txtUserName.DataSource = null;
            this.txtUserName.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtUserName.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtUserName.DoubleValue = 0;
            this.txtUserName.EditAndLabelRatio = 0;
            this.txtUserName.FileDialogFileFilter = "";
            this.txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.IsAllowNullable = false;
            this.txtUserName.LabelAllowDrop = false;
            this.txtUserName.LabelAutoSize = false;
            this.txtUserName.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtUserName.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserName.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtUserName.LabelDescOutputLayout = null;
            this.txtUserName.LabelEnabled = false;
            this.txtUserName.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtUserName.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtUserName.LabelImage = null;
            this.txtUserName.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtUserName.LabelImageIndex = -1;
            this.txtUserName.LabelImageList = null;
            this.txtUserName.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUserName.LabelText = "";
            this.txtUserName.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtUserName.LabelUseMnemonic = false;
            this.txtUserName.LabelVisible = false;
            this.txtUserName.Location = new System.Drawing.Point(120, 120);
            this.txtUserName.LongValue = ((long)(0));
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.NumberRoundingClass = null;
            this.txtUserName.OnlyTextBoxReadOnly = false;
            this.txtUserName.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtUserName.SearchButtonBackgoundImage = null;
            this.txtUserName.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtUserName.SearchButtonEnabled = false;
            this.txtUserName.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtUserName.SearchButtonImage = null;
            this.txtUserName.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUserName.SearchButtonTapStop = true;
            this.txtUserName.SearchButtonText = "...";
            this.txtUserName.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtUserName.SearchButtonVisible = false;
            this.txtUserName.ShowErrorWhenSelectedFileNotExist = true;
            this.txtUserName.ShowSearchButton = false;
            this.txtUserName.Size = new System.Drawing.Size(272, 28);
            this.txtUserName.TabIndex = 3;
            this.txtUserName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtUserName.TextBoxBackgroundImage = null;
            this.txtUserName.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtUserName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtUserName.TextBoxContextMenu = null;
            this.txtUserName.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtUserName.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUserName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserName.TextBoxHideSelection = true;
            this.txtUserName.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtUserName.TextBoxLines = new string[0];
            this.txtUserName.TextBoxPasswordChar = '\0';
            this.txtUserName.TextBoxReadOnly = false;
            this.txtUserName.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUserName.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUserName.TextBoxTag = null;
            this.txtUserName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtUserName.TextBoxWordWrap = true;
            this.txtUserName.TextEditBoxOutputLayout = null;
            this.txtUserName.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtUserName.UseOwnSearchButtonClickEvent = false;
            // 
            // txtPassword
            // 
            this.txtPassword.BooleanValue = false;
            this.txtPassword.ByteValue = ((byte)(0));
            this.txtPassword.DataSource = null;
            this.txtPassword.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtPassword.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtPassword.DoubleValue = 0;
            this.txtPassword.EditAndLabelRatio = 0;
            this.txtPassword.FileDialogFileFilter = "";
            this.txtPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.LabelAllowDrop = false;
            this.txtPassword.LabelAutoSize = false;
            this.txtPassword.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtPassword.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPassword.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtPassword.LabelDescOutputLayout = null;
            this.txtPassword.LabelEnabled = false;
            this.txtPassword.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtPassword.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPassword.LabelImage = null;
            this.txtPassword.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtPassword.LabelImageIndex = -1;
            this.txtPassword.LabelImageList = null;
            this.txtPassword.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPassword.LabelText = "";
            this.txtPassword.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtPassword.LabelUseMnemonic = false;
            this.txtPassword.LabelVisible = false;
            this.txtPassword.Location = new System.Drawing.Point(120, 157);
            this.txtPassword.LongValue = ((long)(0));
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.NumberRoundingClass = null;
            this.txtPassword.OnlyTextBoxReadOnly = false;
            this.txtPassword.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtPassword.SearchButtonBackgoundImage = null;
            this.txtPassword.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtPassword.SearchButtonEnabled = false;
            this.txtPassword.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPassword.SearchButtonImage = null;
            this.txtPassword.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPassword.SearchButtonTapStop = true;
            this.txtPassword.SearchButtonText = "...";
            this.txtPassword.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtPassword.SearchButtonVisible = false;
            this.txtPassword.ShowErrorWhenSelectedFileNotExist = true;
            this.txtPassword.ShowSearchButton = false;
            this.txtPassword.Size = new System.Drawing.Size(272, 28);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtPassword.TextBoxBackgroundImage = null;
            this.txtPassword.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtPassword.TextBoxContextMenu = null;
            this.txtPassword.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtPassword.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPassword.TextBoxHideSelection = true;
            this.txtPassword.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPassword.TextBoxLines = new string[0];
            this.txtPassword.TextBoxPasswordChar = '*';
            this.txtPassword.TextBoxReadOnly = false;
            this.txtPassword.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtPassword.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtPassword.TextBoxTag = null;
            this.txtPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtPassword.TextBoxWordWrap = true;
            this.txtPassword.TextEditBoxOutputLayout = null;
            this.txtPassword.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtPassword.UseOwnSearchButtonClickEvent = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 27);
            this.label1.TabIndex = 14;
            this.label1.Text = "Profile";
            // 
            // btnOk
            // 
            this.btnOk.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOk.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOk.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOk.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.IsDefaultButton = false;
            this.btnOk.Location = new System.Drawing.Point(224, 208);
            this.btnOk.Name = "btnOk";
            this.btnOk.PenWidth = 1;
            this.btnOk.ShowFocusWhenTabStop = true;
            this.btnOk.Size = new System.Drawing.Size(80, 32);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(312, 208);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click_1);
            // 
            // RemoteSetting
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(402, 256);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.txtServerAddress);
            this.Controls.Add(this.txtProfileName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPort);
            this.Controls.Add(this.lblServerLocation);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoteSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Setting";
            this.Load += new System.EventHandler(this.RemoteSetting_Load);
            this.ResumeLayout(false);

        }
		#endregion

        private void RemoteSetting_Load(object sender, EventArgs e)
        {
            // The profile flagged as last used prefills the dialog; when there is none, every
            // field keeps the empty value set in the designer.
            WmsAdminUserLoginProfileVO lastUseLoginProfileObj = ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();
            if (lastUseLoginProfileObj != null)
            {
                this.txtProfileName.StringValue = lastUseLoginProfileObj.WmsProfileName;
                DisplayUserLoginProfileInfo(lastUseLoginProfileObj);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.isCancel = true;
            this.Close();
        }

        /// <summary>
        /// Hands the lookup grid the WmsAdminUserLoginProfile table only when every link in the
        /// chain exists and the table is present; otherwise e.DataSource is left untouched.
        /// </summary>
        private void txtProfileName_OnSearchCriteriaActiviated(object sender, TextEditBoxEventArgs e)
        {
            if (this.wmsAdminAppProfile != null && this.wmsAdminAppProfile.WmsAdminConfigDS != null &&
                this.wmsAdminAppProfile.WmsAdminConfigDS.Tables != null && this.wmsAdminAppProfile.WmsAdminConfigDS.Tables.Contains("WmsAdminUserLoginProfile"))
                e.DataSource = this.wmsAdminAppProfile.WmsAdminConfigDS.Tables["WmsAdminUserLoginProfile"];
        }

        /// <summary>
        /// Reloads the fields for whatever name is in the box when it is validated, so a name typed
        /// without using the search button still pulls in a stored profile.
        /// </summary>
        private void txtProfileName_TextEditBoxValidating(object sender, TextEditBoxCancelEventArgs e)
        {
            LoadUserLoginProfileInfo(this.txtProfileName.StringValue);
        }

        /// <summary>
        /// Runs every check rather than stopping at the first failure, so each bad field gets its
        /// own localized error message at once. The password is not checked, so an empty password
        /// passes.
        /// </summary>
        private bool ValidateInputContent()
        {
            bool isPass = true;
            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.txtProfileName.StringValue))
            {
                this.txtProfileName.ErrorIndicatorMessage = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "LoginProfileNameNullEmpty");
                isPass = false;
            }
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.txtServerAddress.StringValue))
            {
                this.txtServerAddress.ErrorIndicatorMessage = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "ServerAddressNullEmpty");
                isPass = false;
            }
            if (!Common.NumericHelper.CheckNumeric.IsInteger(this.txtPort.IntegerValue))
            {
                this.txtPort.ErrorIndicatorMessage = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "InvalidServerPortNo");
                isPass = false;
            }
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.txtUserName.StringValue))
            {
                this.txtUserName.ErrorIndicatorMessage = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "InvalidLoginId");
                isPass = false;
            }
            return isPass;
        }

        /// <summary>
        /// Channel and formatter are fixed to "tcp" and "binary" whatever the user typed; a null
        /// obj is left as null.
        /// </summary>
        private void AssignControlValueToVO(ref WmsAdminUserLoginProfileVO obj)
        {
            if (obj != null)
            {
                obj.WmsProfileName = this.txtProfileName.StringValue;
                obj.WmsServerChannel = "tcp";
                obj.WmsServerName = this.txtServerAddress.StringValue;
                obj.WmsServerLogin = this.txtUserName.StringValue;
                obj.WmsServerPort = this.txtPort.IntegerValue;
                obj.WmsCommunicationFormatter = "binary";
                // Stores the result of EvneviaMonitorUtility.MD5 on the typed text, not the text
                // itself; because the dialog never shows a stored password, the user must retype
                // it on every save.
                obj.WmsServerPwd = EvneviaMonitorUtility.MD5(this.txtPassword.StringValue);
                // Paired with ResetUserLoginProfileLoginFlag, this leaves the saved profile as the
                // one the Load handler will pick next time.
                obj.WmsLastUsedFlag = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bool isNewRecord = false;
            if (this.ValidateInputContent())
            {
                // Runs before the edited profile is assigned. Example: profiles A and B with A
                // last used; saving B clears the flag and password on both, then B gets its flag
                // and new password back, so A ends with neither.
                ResetUserLoginProfileLoginFlag();
                WmsAdminUserLoginProfileVO obj = ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetUserLoginProfileInfo(this.txtProfileName.StringValue);
                // An unknown name creates a new profile that is added to the list; a known name
                // has its fields overwritten, and the list entry with that name is replaced by it.
                if (obj == null)
                {
                    isNewRecord = true;
                    obj = new WmsAdminUserLoginProfileVO();
                }
                this.AssignControlValueToVO(ref obj);
                if (isNewRecord)
                    this.wmsAdminProfileSetting.AddUserLoginProfileInfo(obj);
                else
                    UpdateUserLoginProfileVO(obj);

                // The in-memory changes above stay in place even when the write fails; the dialog
                // then stays open with focus on the profile name so the user can retry or cancel.
                if (this.UpdateClientConfigFile())
                {
                    this.isCancel = false;
                    this.Close();
                }
                else
                {
                    this.txtProfileName.Focus();
                }
            }
        }

        /// <summary>
        /// Blanks the stored password of every profile in the list, not only the last-used one, so
        /// only the profile saved in btnOk_Click keeps a password.
        /// </summary>
        private void ResetUserLoginProfileLoginFlag()
        {
            if (this.wmsAdminProfileSetting != null && this.wmsAdminProfileSetting.LoginProfileList != null && this.wmsAdminProfileSetting.LoginProfileList.Count > 0)
            {
                foreach (WmsAdminUserLoginProfileVO loginProfileObj in this.wmsAdminProfileSetting.LoginProfileList)
                {
                    if (loginProfileObj != null)
                    {
                        loginProfileObj.WmsLastUsedFlag = false;
                        // empty password
                        loginProfileObj.WmsServerPwd = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Fires as text changes, so a partly typed name that matches no profile clears the server,
        /// user, password and port fields until a full matching name is reached.
        /// </summary>
        private void txtProfileName_TextEditBoxTextTextChanged(object sender, EventArgs e)
        {
            LoadUserLoginProfileInfo(this.txtProfileName.StringValue);
        }

        private void ClearEntryControls()
        {
            this.txtServerAddress.StringValue = string.Empty;
            this.txtUserName.StringValue = string.Empty;
            this.txtPassword.StringValue = string.Empty;
            this.txtPort.StringValue = string.Empty;
        }

        /// <summary>
        /// Fills only server, user name and port; the password box keeps whatever it held.
        /// </summary>
        private void DisplayUserLoginProfileInfo(WmsAdminUserLoginProfileVO obj)
        {
            if (obj != null)
            {
                this.txtServerAddress.StringValue = obj.WmsServerName;
                this.txtUserName.StringValue = obj.WmsServerLogin;
                this.txtPort.IntegerValue = obj.WmsServerPort;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Returns true when the write completes. On any exception it logs the traced message,
        /// shows it in an error box and returns false instead of rethrowing.
        /// </summary>
        private bool UpdateClientConfigFile()
        {
            bool hasError = false;
            try
            {
                ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.UpdateWmsAdminUserLoginProfileContent();
            }
            catch (Exception error)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(error), MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(error), "Error");
                hasError = true;
            }
            return !hasError;
        }

        /// <summary>
        /// Matches on the profile-name text box ignoring case, so "Main" replaces a stored "MAIN".
        /// Only the first match is replaced, and nothing changes when no name matches.
        /// </summary>
        private void UpdateUserLoginProfileVO(WmsAdminUserLoginProfileVO obj)
        {
            if (obj != null)
            {
                if (this.wmsAdminProfileSetting != null && this.wmsAdminProfileSetting.LoginProfileList != null && this.wmsAdminProfileSetting.LoginProfileList.Count > 0)
                {
                    for (int loop = 0; loop < this.wmsAdminProfileSetting.LoginProfileList.Count; loop++)
                    {
                        if (this.wmsAdminProfileSetting.LoginProfileList[loop] != null && string.Compare(this.txtProfileName.StringValue, ((WmsAdminUserLoginProfileVO)this.wmsAdminProfileSetting.LoginProfileList[loop]).WmsProfileName, true) == 0)
                        {
                            this.wmsAdminProfileSetting.LoginProfileList[loop] = obj;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the Validating and TextChanged handlers: a found profile is shown, and an
        /// unknown or empty name clears the entry fields.
        /// </summary>
        private void LoadUserLoginProfileInfo(string profileName)
        {
            WmsAdminUserLoginProfileVO loginProfileObj = ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetUserLoginProfileInfo(profileName);
            if (loginProfileObj != null)
            {
                this.DisplayUserLoginProfileInfo(loginProfileObj);
            }
            else
            {
                this.ClearEntryControls();
            }
        }

        /// <summary>
        /// This is the handler wired to btnCancel's Click; it flags the cancel before closing so
        /// IsCancelled reports it.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.isCancel = true;
            this.Close();
        }

        /// <summary>
        /// The lookup grid gets six columns whose visible widths total 150 + 160 + 110 + 180 = 600.
        /// The last two have width 0 and so stay hidden in the grid.
        /// </summary>
        private void SetupProfileSearchGridStyle()
        {
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("ProfileName", "Profile Name", HorizontalAlignment.Left, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 150, string.Empty, true, false, string.Empty, false, string.Empty, string.Empty));
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("ServerName", "Server Name", HorizontalAlignment.Left, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 160, string.Empty, false, false, string.Empty, false, string.Empty, string.Empty));
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("PortNumber", "Server Port", HorizontalAlignment.Right, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 110, string.Empty, false, false, string.Empty, false, string.Empty, string.Empty));
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("LoginName", "Login Name", HorizontalAlignment.Left, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 180, string.Empty, false, false, string.Empty, false, string.Empty, string.Empty));
            // Hidden Column
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("ServerChannel", "Channel", HorizontalAlignment.Left, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 0, string.Empty, false, false, string.Empty, false, string.Empty, string.Empty));
            this.txtProfileName.SearchColumnStyleCollection.Add(new Common.CustomDataTypes.SearchGridColumnStyle("CommunicationFormatter", "Formatter", HorizontalAlignment.Left, Common.CustomEnums.SearchGridColumnAdjustment.UserDefinedColumnAdjustment, 0, string.Empty, false, false, string.Empty, false, string.Empty, string.Empty));
        }
    }
}
