namespace Evnevia.WmsAdmin {
	public partial class EvneviaAdmin : AbstractLangCapWinForm {

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miArchive = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.miAbout = new System.Windows.Forms.MenuItem();
			this.tmrReloadSrvMon = new System.Windows.Forms.Timer(this.components);
			this.fbdiagSourceFolder = new System.Windows.Forms.FolderBrowserDialog();
			this.tpEvneviaAdmin = new System.Windows.Forms.TabControl();
			this.tpSvcAdmin = new System.Windows.Forms.TabPage();
			this.tpPop3Setting = new System.Windows.Forms.TabPage();
			this.tpOtherSetting = new System.Windows.Forms.TabPage();
			this.pnlWmsSvcAdmin = new System.Windows.Forms.Panel();
			this.pnlPop3Setting = new System.Windows.Forms.Panel();
			this.pnlOtherSetting = new System.Windows.Forms.Panel();
			this.gbWaitingTime = new System.Windows.Forms.GroupBox();
			this.gbErrorIteration = new System.Windows.Forms.GroupBox();
			this.gbDeleteOldLogDay = new System.Windows.Forms.GroupBox();
			this.gbWmsEnableBackup = new System.Windows.Forms.GroupBox();
			this.gbWmsEnablePop3Monitor = new System.Windows.Forms.GroupBox();
			this.gbEvneviaSchemaFolder = new System.Windows.Forms.GroupBox();
			this.gbProcessBackupFolder = new System.Windows.Forms.GroupBox();
			this.gbProcessErrorFolder = new System.Windows.Forms.GroupBox();
			this.gbInEmailBackupFolder = new System.Windows.Forms.GroupBox();
			this.gbRawEvneviaMsgBackupFolder = new System.Windows.Forms.GroupBox();
			this.gbNotifyInfo = new System.Windows.Forms.GroupBox();
			this.gbPop3Setting = new System.Windows.Forms.GroupBox();
			this.gbFolderSetting = new System.Windows.Forms.GroupBox();
			this.gbOrganizationEmail = new System.Windows.Forms.GroupBox();
			this.gbDestinationFolderMapper = new System.Windows.Forms.GroupBox();
			this.gbPredefinedSubjectOfficerEmail = new System.Windows.Forms.GroupBox();
			this.tbWaitingTime = new TextEditBoxControl.TextEditBox();
			this.tbErrorIteration = new TextEditBoxControl.TextEditBox();
			this.tbDeleteOldLogDay = new TextEditBoxControl.TextEditBox();
			this.tbEvneviaSchemaFolder = new TextEditBoxControl.TextEditBox();
			this.tbProcessBackupFolder = new TextEditBoxControl.TextEditBox();
			this.tbProcessErrorFolder = new TextEditBoxControl.TextEditBox();
			this.tbInEmailBackupFolder = new TextEditBoxControl.TextEditBox();
			this.tbRawEvneviaMsgBackupFolder = new TextEditBoxControl.TextEditBox();
			this.tbNotifySenderName = new TextEditBoxControl.TextEditBox();
			this.tbNotifySenderEmail = new TextEditBoxControl.TextEditBox();
			this.tbNotifySMTPServer = new TextEditBoxControl.TextEditBox();
			this.tbNotifySMTPPort = new TextEditBoxControl.TextEditBox();
			this.tbNotifySMTPLoginID = new TextEditBoxControl.TextEditBox();
			this.tbNotifySMTPLoginPwd = new TextEditBoxControl.TextEditBox();
			this.lblMins = new System.Windows.Forms.Label();
			this.lblTimes = new System.Windows.Forms.Label();
			this.lblWmsNotifyEmailFlag2 = new System.Windows.Forms.Label();
			this.lblNotifySenderName = new System.Windows.Forms.Label();
			this.lblNotifySenderEmail = new System.Windows.Forms.Label();
			this.lblNotifySMTPServer = new System.Windows.Forms.Label();
			this.lblNotifySMTPPort = new System.Windows.Forms.Label();
			this.lblNotifySMTPAuth = new System.Windows.Forms.Label();
			this.lblNotifySMTPLoginID = new System.Windows.Forms.Label();
			this.lblNotifySMTPLoginPwd = new System.Windows.Forms.Label();
			this.rbWmsEnableBackup1 = new System.Windows.Forms.RadioButton();
			this.rbWmsEnableBackup2 = new System.Windows.Forms.RadioButton();
			this.rbWmsEnablePop3Monitor1 = new System.Windows.Forms.RadioButton();
			this.rbWmsEnablePop3Monitor2 = new System.Windows.Forms.RadioButton();
			this.rbWmsNotifyEmailFlag1 = new System.Windows.Forms.RadioButton();
			this.rbWmsNotifyEmailFlag2 = new System.Windows.Forms.RadioButton();
			this.cbNotifySMTPAuth = new System.Windows.Forms.ComboBox();
			this.dgPop3Setting = new Evnevia.WmsAdmin.ShowErrorDataGrid();
			this.dgFolderSetting = new Evnevia.WmsAdmin.ShowErrorDataGrid();
			this.dgOrgEmail = new Evnevia.WmsAdmin.ShowErrorDataGrid();
			this.dgDestFolderMapper = new Evnevia.WmsAdmin.ShowErrorDataGrid();
			this.dgPreSubjOfficerEmail = new Evnevia.WmsAdmin.ShowErrorDataGrid();
			this.btnSubmit = new FlatButtonControl.FlatButton();
			this.tpEvneviaAdmin.SuspendLayout();
			this.tpSvcAdmin.SuspendLayout();
			this.tpPop3Setting.SuspendLayout();
			this.tpOtherSetting.SuspendLayout();
			this.pnlWmsSvcAdmin.SuspendLayout();
			this.pnlPop3Setting.SuspendLayout();
			this.pnlOtherSetting.SuspendLayout();
			this.gbWaitingTime.SuspendLayout();
			this.gbErrorIteration.SuspendLayout();
			this.gbDeleteOldLogDay.SuspendLayout();
			this.gbWmsEnableBackup.SuspendLayout();
			this.gbWmsEnablePop3Monitor.SuspendLayout();
			this.gbEvneviaSchemaFolder.SuspendLayout();
			this.gbProcessBackupFolder.SuspendLayout();
			this.gbProcessErrorFolder.SuspendLayout();
			this.gbInEmailBackupFolder.SuspendLayout();
			this.gbRawEvneviaMsgBackupFolder.SuspendLayout();
			this.gbNotifyInfo.SuspendLayout();
			this.gbPop3Setting.SuspendLayout();
			this.gbFolderSetting.SuspendLayout();
			this.gbOrganizationEmail.SuspendLayout();
			this.gbDestinationFolderMapper.SuspendLayout();
			this.gbPredefinedSubjectOfficerEmail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgPop3Setting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFolderSetting)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgOrgEmail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDestFolderMapper)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgPreSubjOfficerEmail)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem1,
				this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miArchive,
				this.miExit});
			this.menuItem1.Text = "&File";
			this.menuItem1.Click += new System.EventHandler(this.MenuItem1_Click);
			// 
			// miArchive
			// 
			this.miArchive.Index = 0;
			this.miArchive.Text = "&Archive";
			this.miArchive.Click += new System.EventHandler(this.MiArchive_Click);
			// 
			// miExit
			// 
			this.miExit.Index = 1;
			this.miExit.Text = "E&xit";
			this.miExit.Click += new System.EventHandler(this.MiExit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.miAbout});
			this.menuItem2.Text = "&Help";
			this.menuItem2.Click += new System.EventHandler(this.MenuItem2_Click);
			// 
			// miAbout
			// 
			this.miAbout.Index = 0;
			this.miAbout.Text = "&About";
			this.miAbout.Click += new System.EventHandler(this.MiAbout_Click);
			// 
			// tpEvneviaAdmin
			// 
			this.tpEvneviaAdmin.Controls.Add(this.tpSvcAdmin);
			this.tpEvneviaAdmin.Controls.Add(this.tpPop3Setting);
			this.tpEvneviaAdmin.Controls.Add(this.tpOtherSetting);
			this.tpEvneviaAdmin.Location = new System.Drawing.Point(0, 0);
			this.tpEvneviaAdmin.Name = "tpEvneviaAdmin";
			this.tpEvneviaAdmin.SelectedIndex = 0;
			this.tpEvneviaAdmin.Size = new System.Drawing.Size(800, 600);
			this.tpEvneviaAdmin.TabIndex = 0;
			this.tpEvneviaAdmin.Click += new System.EventHandler(this.tpEvneviaAdmin_Click);
			this.tpEvneviaAdmin.SelectedIndexChanged += new System.EventHandler(this.tpEvneviaAdmin_SelectedIndexChanged);
			// 
			// tpSvcAdmin
			// 
			this.tpSvcAdmin.Controls.Add(this.pnlWmsSvcAdmin);
			this.tpSvcAdmin.Location = new System.Drawing.Point(4, 22);
			this.tpSvcAdmin.Name = "tpSvcAdmin";
			this.tpSvcAdmin.Size = new System.Drawing.Size(792, 574);
			this.tpSvcAdmin.TabIndex = 0;
			this.tpSvcAdmin.Text = "Service Setting";
			// 
			// tpPop3Setting
			// 
			this.tpPop3Setting.Controls.Add(this.pnlPop3Setting);
			this.tpPop3Setting.Location = new System.Drawing.Point(4, 22);
			this.tpPop3Setting.Name = "tpPop3Setting";
			this.tpPop3Setting.Size = new System.Drawing.Size(792, 574);
			this.tpPop3Setting.TabIndex = 1;
			this.tpPop3Setting.Text = "POP3 Setting";
			// 
			// tpOtherSetting
			// 
			this.tpOtherSetting.Controls.Add(this.pnlOtherSetting);
			this.tpOtherSetting.Location = new System.Drawing.Point(4, 22);
			this.tpOtherSetting.Name = "tpOtherSetting";
			this.tpOtherSetting.Size = new System.Drawing.Size(792, 574);
			this.tpOtherSetting.TabIndex = 2;
			this.tpOtherSetting.Text = "Other Setting";
			// 
			// pnlWmsSvcAdmin
			// 
			this.pnlWmsSvcAdmin.AutoScroll = true;
			this.pnlWmsSvcAdmin.Controls.Add(this.gbWaitingTime);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbErrorIteration);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbDeleteOldLogDay);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbWmsEnableBackup);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbWmsEnablePop3Monitor);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbEvneviaSchemaFolder);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbProcessBackupFolder);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbProcessErrorFolder);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbInEmailBackupFolder);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbRawEvneviaMsgBackupFolder);
			this.pnlWmsSvcAdmin.Controls.Add(this.gbNotifyInfo);
			this.pnlWmsSvcAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlWmsSvcAdmin.Location = new System.Drawing.Point(0, 0);
			this.pnlWmsSvcAdmin.Name = "pnlWmsSvcAdmin";
			this.pnlWmsSvcAdmin.Size = new System.Drawing.Size(792, 574);
			this.pnlWmsSvcAdmin.TabIndex = 0;
			// 
			// gbWaitingTime
			// 
			this.gbWaitingTime.Controls.Add(this.lblMins);
			this.gbWaitingTime.Controls.Add(this.tbWaitingTime);
			this.gbWaitingTime.Location = new System.Drawing.Point(8, 8);
			this.gbWaitingTime.Name = "gbWaitingTime";
			this.gbWaitingTime.Size = new System.Drawing.Size(250, 52);
			this.gbWaitingTime.TabIndex = 0;
			this.gbWaitingTime.TabStop = false;
			this.gbWaitingTime.Text = "Iteration Thread Waiting Time";
			// 
			// tbWaitingTime
			// 
			this.tbWaitingTime.EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
			this.tbWaitingTime.IsAllowNullable = false;
			this.tbWaitingTime.Location = new System.Drawing.Point(8, 20);
			this.tbWaitingTime.Name = "tbWaitingTime";
			this.tbWaitingTime.ShowSearchButton = false;
			this.tbWaitingTime.Size = new System.Drawing.Size(120, 24);
			this.tbWaitingTime.TabIndex = 0;
			// 
			// lblMins
			// 
			this.lblMins.Location = new System.Drawing.Point(136, 22);
			this.lblMins.Name = "lblMins";
			this.lblMins.Size = new System.Drawing.Size(60, 20);
			this.lblMins.TabIndex = 1;
			this.lblMins.Text = "Mins";
			this.lblMins.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbErrorIteration
			// 
			this.gbErrorIteration.Controls.Add(this.lblTimes);
			this.gbErrorIteration.Controls.Add(this.tbErrorIteration);
			this.gbErrorIteration.Location = new System.Drawing.Point(266, 8);
			this.gbErrorIteration.Name = "gbErrorIteration";
			this.gbErrorIteration.Size = new System.Drawing.Size(250, 52);
			this.gbErrorIteration.TabIndex = 1;
			this.gbErrorIteration.TabStop = false;
			this.gbErrorIteration.Text = "Error Iteration Count";
			// 
			// tbErrorIteration
			// 
			this.tbErrorIteration.EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
			this.tbErrorIteration.IsAllowNullable = false;
			this.tbErrorIteration.Location = new System.Drawing.Point(8, 20);
			this.tbErrorIteration.Name = "tbErrorIteration";
			this.tbErrorIteration.ShowSearchButton = false;
			this.tbErrorIteration.Size = new System.Drawing.Size(120, 24);
			this.tbErrorIteration.TabIndex = 0;
			// 
			// lblTimes
			// 
			this.lblTimes.Location = new System.Drawing.Point(136, 22);
			this.lblTimes.Name = "lblTimes";
			this.lblTimes.Size = new System.Drawing.Size(60, 20);
			this.lblTimes.TabIndex = 1;
			this.lblTimes.Text = "Times";
			this.lblTimes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gbDeleteOldLogDay
			// 
			this.gbDeleteOldLogDay.Controls.Add(this.tbDeleteOldLogDay);
			this.gbDeleteOldLogDay.Location = new System.Drawing.Point(524, 8);
			this.gbDeleteOldLogDay.Name = "gbDeleteOldLogDay";
			this.gbDeleteOldLogDay.Size = new System.Drawing.Size(250, 52);
			this.gbDeleteOldLogDay.TabIndex = 2;
			this.gbDeleteOldLogDay.TabStop = false;
			this.gbDeleteOldLogDay.Text = "Delete Old Log (Days)";
			// 
			// tbDeleteOldLogDay
			// 
			this.tbDeleteOldLogDay.EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
			this.tbDeleteOldLogDay.IsAllowNullable = false;
			this.tbDeleteOldLogDay.Location = new System.Drawing.Point(8, 20);
			this.tbDeleteOldLogDay.Name = "tbDeleteOldLogDay";
			this.tbDeleteOldLogDay.ShowSearchButton = false;
			this.tbDeleteOldLogDay.Size = new System.Drawing.Size(120, 24);
			this.tbDeleteOldLogDay.TabIndex = 0;
			// 
			// gbWmsEnableBackup
			// 
			this.gbWmsEnableBackup.Controls.Add(this.rbWmsEnableBackup2);
			this.gbWmsEnableBackup.Controls.Add(this.rbWmsEnableBackup1);
			this.gbWmsEnableBackup.Location = new System.Drawing.Point(8, 64);
			this.gbWmsEnableBackup.Name = "gbWmsEnableBackup";
			this.gbWmsEnableBackup.Size = new System.Drawing.Size(250, 52);
			this.gbWmsEnableBackup.TabIndex = 3;
			this.gbWmsEnableBackup.TabStop = false;
			this.gbWmsEnableBackup.Text = "Enable Backup";
			// 
			// rbWmsEnableBackup1
			// 
			this.rbWmsEnableBackup1.Location = new System.Drawing.Point(8, 22);
			this.rbWmsEnableBackup1.Name = "rbWmsEnableBackup1";
			this.rbWmsEnableBackup1.Size = new System.Drawing.Size(64, 20);
			this.rbWmsEnableBackup1.TabIndex = 0;
			this.rbWmsEnableBackup1.Text = "Yes";
			this.rbWmsEnableBackup1.Click += new System.EventHandler(this.rbWmsEnableBackup1_Click);
			// 
			// rbWmsEnableBackup2
			// 
			this.rbWmsEnableBackup2.Location = new System.Drawing.Point(80, 22);
			this.rbWmsEnableBackup2.Name = "rbWmsEnableBackup2";
			this.rbWmsEnableBackup2.Size = new System.Drawing.Size(64, 20);
			this.rbWmsEnableBackup2.TabIndex = 1;
			this.rbWmsEnableBackup2.Text = "No";
			this.rbWmsEnableBackup2.Click += new System.EventHandler(this.rbWmsEnableBackup2_Click);
			// 
			// gbWmsEnablePop3Monitor
			// 
			this.gbWmsEnablePop3Monitor.Controls.Add(this.rbWmsEnablePop3Monitor2);
			this.gbWmsEnablePop3Monitor.Controls.Add(this.rbWmsEnablePop3Monitor1);
			this.gbWmsEnablePop3Monitor.Location = new System.Drawing.Point(266, 64);
			this.gbWmsEnablePop3Monitor.Name = "gbWmsEnablePop3Monitor";
			this.gbWmsEnablePop3Monitor.Size = new System.Drawing.Size(250, 52);
			this.gbWmsEnablePop3Monitor.TabIndex = 4;
			this.gbWmsEnablePop3Monitor.TabStop = false;
			this.gbWmsEnablePop3Monitor.Text = "Enable POP3 Monitor";
			// 
			// rbWmsEnablePop3Monitor1
			// 
			this.rbWmsEnablePop3Monitor1.Location = new System.Drawing.Point(8, 22);
			this.rbWmsEnablePop3Monitor1.Name = "rbWmsEnablePop3Monitor1";
			this.rbWmsEnablePop3Monitor1.Size = new System.Drawing.Size(64, 20);
			this.rbWmsEnablePop3Monitor1.TabIndex = 0;
			this.rbWmsEnablePop3Monitor1.Text = "Yes";
			// 
			// rbWmsEnablePop3Monitor2
			// 
			this.rbWmsEnablePop3Monitor2.Location = new System.Drawing.Point(80, 22);
			this.rbWmsEnablePop3Monitor2.Name = "rbWmsEnablePop3Monitor2";
			this.rbWmsEnablePop3Monitor2.Size = new System.Drawing.Size(64, 20);
			this.rbWmsEnablePop3Monitor2.TabIndex = 1;
			this.rbWmsEnablePop3Monitor2.Text = "No";
			// 
			// gbEvneviaSchemaFolder
			// 
			this.gbEvneviaSchemaFolder.Controls.Add(this.tbEvneviaSchemaFolder);
			this.gbEvneviaSchemaFolder.Location = new System.Drawing.Point(8, 120);
			this.gbEvneviaSchemaFolder.Name = "gbEvneviaSchemaFolder";
			this.gbEvneviaSchemaFolder.Size = new System.Drawing.Size(380, 52);
			this.gbEvneviaSchemaFolder.TabIndex = 5;
			this.gbEvneviaSchemaFolder.TabStop = false;
			this.gbEvneviaSchemaFolder.Text = "Evnevia Schema Folder";
			// 
			// tbEvneviaSchemaFolder
			// 
			this.tbEvneviaSchemaFolder.IsAllowNullable = false;
			this.tbEvneviaSchemaFolder.Location = new System.Drawing.Point(8, 20);
			this.tbEvneviaSchemaFolder.Name = "tbEvneviaSchemaFolder";
			this.tbEvneviaSchemaFolder.ShowSearchButton = false;
			this.tbEvneviaSchemaFolder.Size = new System.Drawing.Size(364, 24);
			this.tbEvneviaSchemaFolder.TabIndex = 0;
			// 
			// gbProcessBackupFolder
			// 
			this.gbProcessBackupFolder.Controls.Add(this.tbProcessBackupFolder);
			this.gbProcessBackupFolder.Location = new System.Drawing.Point(8, 176);
			this.gbProcessBackupFolder.Name = "gbProcessBackupFolder";
			this.gbProcessBackupFolder.Size = new System.Drawing.Size(380, 52);
			this.gbProcessBackupFolder.TabIndex = 6;
			this.gbProcessBackupFolder.TabStop = false;
			this.gbProcessBackupFolder.Text = "Process Backup Folder";
			// 
			// tbProcessBackupFolder
			// 
			this.tbProcessBackupFolder.IsAllowNullable = true;
			this.tbProcessBackupFolder.Location = new System.Drawing.Point(8, 20);
			this.tbProcessBackupFolder.Name = "tbProcessBackupFolder";
			this.tbProcessBackupFolder.ShowSearchButton = false;
			this.tbProcessBackupFolder.Size = new System.Drawing.Size(364, 24);
			this.tbProcessBackupFolder.TabIndex = 0;
			// 
			// gbProcessErrorFolder
			// 
			this.gbProcessErrorFolder.Controls.Add(this.tbProcessErrorFolder);
			this.gbProcessErrorFolder.Location = new System.Drawing.Point(8, 232);
			this.gbProcessErrorFolder.Name = "gbProcessErrorFolder";
			this.gbProcessErrorFolder.Size = new System.Drawing.Size(380, 52);
			this.gbProcessErrorFolder.TabIndex = 7;
			this.gbProcessErrorFolder.TabStop = false;
			this.gbProcessErrorFolder.Text = "Process Error Folder";
			// 
			// tbProcessErrorFolder
			// 
			this.tbProcessErrorFolder.IsAllowNullable = false;
			this.tbProcessErrorFolder.Location = new System.Drawing.Point(8, 20);
			this.tbProcessErrorFolder.Name = "tbProcessErrorFolder";
			this.tbProcessErrorFolder.ShowSearchButton = false;
			this.tbProcessErrorFolder.Size = new System.Drawing.Size(364, 24);
			this.tbProcessErrorFolder.TabIndex = 0;
			// 
			// gbInEmailBackupFolder
			// 
			this.gbInEmailBackupFolder.Controls.Add(this.tbInEmailBackupFolder);
			this.gbInEmailBackupFolder.Location = new System.Drawing.Point(8, 288);
			this.gbInEmailBackupFolder.Name = "gbInEmailBackupFolder";
			this.gbInEmailBackupFolder.Size = new System.Drawing.Size(380, 52);
			this.gbInEmailBackupFolder.TabIndex = 8;
			this.gbInEmailBackupFolder.TabStop = false;
			this.gbInEmailBackupFolder.Text = "Incoming Email Backup Folder";
			// 
			// tbInEmailBackupFolder
			// 
			this.tbInEmailBackupFolder.IsAllowNullable = true;
			this.tbInEmailBackupFolder.Location = new System.Drawing.Point(8, 20);
			this.tbInEmailBackupFolder.Name = "tbInEmailBackupFolder";
			this.tbInEmailBackupFolder.ShowSearchButton = false;
			this.tbInEmailBackupFolder.Size = new System.Drawing.Size(364, 24);
			this.tbInEmailBackupFolder.TabIndex = 0;
			// 
			// gbRawEvneviaMsgBackupFolder
			// 
			this.gbRawEvneviaMsgBackupFolder.Controls.Add(this.tbRawEvneviaMsgBackupFolder);
			this.gbRawEvneviaMsgBackupFolder.Location = new System.Drawing.Point(8, 344);
			this.gbRawEvneviaMsgBackupFolder.Name = "gbRawEvneviaMsgBackupFolder";
			this.gbRawEvneviaMsgBackupFolder.Size = new System.Drawing.Size(380, 52);
			this.gbRawEvneviaMsgBackupFolder.TabIndex = 9;
			this.gbRawEvneviaMsgBackupFolder.TabStop = false;
			this.gbRawEvneviaMsgBackupFolder.Text = "Raw Evnevia Message Backup Folder";
			// 
			// tbRawEvneviaMsgBackupFolder
			// 
			this.tbRawEvneviaMsgBackupFolder.IsAllowNullable = true;
			this.tbRawEvneviaMsgBackupFolder.Location = new System.Drawing.Point(8, 20);
			this.tbRawEvneviaMsgBackupFolder.Name = "tbRawEvneviaMsgBackupFolder";
			this.tbRawEvneviaMsgBackupFolder.ShowSearchButton = false;
			this.tbRawEvneviaMsgBackupFolder.Size = new System.Drawing.Size(364, 24);
			this.tbRawEvneviaMsgBackupFolder.TabIndex = 0;
			// 
			// gbNotifyInfo
			// 
			this.gbNotifyInfo.Controls.Add(this.cbNotifySMTPAuth);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySMTPAuth);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySMTPPort);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySMTPPort);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySMTPLoginPwd);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySMTPLoginPwd);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySMTPLoginID);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySMTPLoginID);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySMTPServer);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySMTPServer);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySenderEmail);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySenderEmail);
			this.gbNotifyInfo.Controls.Add(this.lblNotifySenderName);
			this.gbNotifyInfo.Controls.Add(this.tbNotifySenderName);
			this.gbNotifyInfo.Controls.Add(this.lblWmsNotifyEmailFlag2);
			this.gbNotifyInfo.Controls.Add(this.rbWmsNotifyEmailFlag2);
			this.gbNotifyInfo.Controls.Add(this.rbWmsNotifyEmailFlag1);
			this.gbNotifyInfo.Location = new System.Drawing.Point(396, 120);
			this.gbNotifyInfo.Name = "gbNotifyInfo";
			this.gbNotifyInfo.Size = new System.Drawing.Size(378, 276);
			this.gbNotifyInfo.TabIndex = 10;
			this.gbNotifyInfo.TabStop = false;
			this.gbNotifyInfo.Text = "Notification";
			// 
			// lblWmsNotifyEmailFlag2
			// 
			this.lblWmsNotifyEmailFlag2.Location = new System.Drawing.Point(8, 20);
			this.lblWmsNotifyEmailFlag2.Name = "lblWmsNotifyEmailFlag2";
			this.lblWmsNotifyEmailFlag2.Size = new System.Drawing.Size(130, 20);
			this.lblWmsNotifyEmailFlag2.TabIndex = 0;
			this.lblWmsNotifyEmailFlag2.Text = "Send Notify Email";
			this.lblWmsNotifyEmailFlag2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rbWmsNotifyEmailFlag1
			// 
			this.rbWmsNotifyEmailFlag1.Location = new System.Drawing.Point(144, 20);
			this.rbWmsNotifyEmailFlag1.Name = "rbWmsNotifyEmailFlag1";
			this.rbWmsNotifyEmailFlag1.Size = new System.Drawing.Size(64, 20);
			this.rbWmsNotifyEmailFlag1.TabIndex = 1;
			this.rbWmsNotifyEmailFlag1.Text = "Yes";
			// 
			// rbWmsNotifyEmailFlag2
			// 
			this.rbWmsNotifyEmailFlag2.Location = new System.Drawing.Point(216, 20);
			this.rbWmsNotifyEmailFlag2.Name = "rbWmsNotifyEmailFlag2";
			this.rbWmsNotifyEmailFlag2.Size = new System.Drawing.Size(64, 20);
			this.rbWmsNotifyEmailFlag2.TabIndex = 2;
			this.rbWmsNotifyEmailFlag2.Text = "No";
			// 
			// lblNotifySenderName
			// 
			this.lblNotifySenderName.Location = new System.Drawing.Point(8, 50);
			this.lblNotifySenderName.Name = "lblNotifySenderName";
			this.lblNotifySenderName.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySenderName.TabIndex = 3;
			this.lblNotifySenderName.Text = "Sender Name";
			this.lblNotifySenderName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySenderName
			// 
			this.tbNotifySenderName.IsAllowNullable = true;
			this.tbNotifySenderName.Location = new System.Drawing.Point(144, 48);
			this.tbNotifySenderName.Name = "tbNotifySenderName";
			this.tbNotifySenderName.ShowSearchButton = false;
			this.tbNotifySenderName.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySenderName.TabIndex = 4;
			this.tbNotifySenderName.Validating += new System.ComponentModel.CancelEventHandler(this.tbNotifySenderName_Validating);
			// 
			// lblNotifySenderEmail
			// 
			this.lblNotifySenderEmail.Location = new System.Drawing.Point(8, 80);
			this.lblNotifySenderEmail.Name = "lblNotifySenderEmail";
			this.lblNotifySenderEmail.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySenderEmail.TabIndex = 5;
			this.lblNotifySenderEmail.Text = "Sender Email";
			this.lblNotifySenderEmail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySenderEmail
			// 
			this.tbNotifySenderEmail.IsAllowNullable = true;
			this.tbNotifySenderEmail.Location = new System.Drawing.Point(144, 78);
			this.tbNotifySenderEmail.Name = "tbNotifySenderEmail";
			this.tbNotifySenderEmail.ShowSearchButton = false;
			this.tbNotifySenderEmail.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySenderEmail.TabIndex = 6;
			this.tbNotifySenderEmail.Validating += new System.ComponentModel.CancelEventHandler(this.tbNotifySenderEmail_Validating);
			// 
			// lblNotifySMTPServer
			// 
			this.lblNotifySMTPServer.Location = new System.Drawing.Point(8, 110);
			this.lblNotifySMTPServer.Name = "lblNotifySMTPServer";
			this.lblNotifySMTPServer.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySMTPServer.TabIndex = 7;
			this.lblNotifySMTPServer.Text = "SMTP Server";
			this.lblNotifySMTPServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySMTPServer
			// 
			this.tbNotifySMTPServer.IsAllowNullable = true;
			this.tbNotifySMTPServer.Location = new System.Drawing.Point(144, 108);
			this.tbNotifySMTPServer.Name = "tbNotifySMTPServer";
			this.tbNotifySMTPServer.ShowSearchButton = false;
			this.tbNotifySMTPServer.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySMTPServer.TabIndex = 8;
			this.tbNotifySMTPServer.Validating += new System.ComponentModel.CancelEventHandler(this.tbNotifySMTPServer_Validating);
			// 
			// lblNotifySMTPPort
			// 
			this.lblNotifySMTPPort.Location = new System.Drawing.Point(8, 140);
			this.lblNotifySMTPPort.Name = "lblNotifySMTPPort";
			this.lblNotifySMTPPort.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySMTPPort.TabIndex = 9;
			this.lblNotifySMTPPort.Text = "SMTP Port";
			this.lblNotifySMTPPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySMTPPort
			// 
			this.tbNotifySMTPPort.EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
			this.tbNotifySMTPPort.IsAllowNullable = true;
			this.tbNotifySMTPPort.Location = new System.Drawing.Point(144, 138);
			this.tbNotifySMTPPort.Name = "tbNotifySMTPPort";
			this.tbNotifySMTPPort.ShowSearchButton = false;
			this.tbNotifySMTPPort.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySMTPPort.TabIndex = 10;
			this.tbNotifySMTPPort.Validating += new System.ComponentModel.CancelEventHandler(this.tbNotifySMTPPort_Validating);
			// 
			// lblNotifySMTPAuth
			// 
			this.lblNotifySMTPAuth.Location = new System.Drawing.Point(8, 170);
			this.lblNotifySMTPAuth.Name = "lblNotifySMTPAuth";
			this.lblNotifySMTPAuth.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySMTPAuth.TabIndex = 11;
			this.lblNotifySMTPAuth.Text = "SMTP Authentication";
			this.lblNotifySMTPAuth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbNotifySMTPAuth
			// 
			this.cbNotifySMTPAuth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNotifySMTPAuth.Location = new System.Drawing.Point(144, 168);
			this.cbNotifySMTPAuth.Name = "cbNotifySMTPAuth";
			this.cbNotifySMTPAuth.Size = new System.Drawing.Size(200, 21);
			this.cbNotifySMTPAuth.TabIndex = 12;
			this.cbNotifySMTPAuth.SelectedIndexChanged += new System.EventHandler(this.cbNotifySMTPAuth_SelectedIndexChanged);
			// 
			// lblNotifySMTPLoginID
			// 
			this.lblNotifySMTPLoginID.Location = new System.Drawing.Point(8, 200);
			this.lblNotifySMTPLoginID.Name = "lblNotifySMTPLoginID";
			this.lblNotifySMTPLoginID.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySMTPLoginID.TabIndex = 13;
			this.lblNotifySMTPLoginID.Text = "SMTP Login ID";
			this.lblNotifySMTPLoginID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySMTPLoginID
			// 
			this.tbNotifySMTPLoginID.IsAllowNullable = true;
			this.tbNotifySMTPLoginID.Location = new System.Drawing.Point(144, 198);
			this.tbNotifySMTPLoginID.Name = "tbNotifySMTPLoginID";
			this.tbNotifySMTPLoginID.ShowSearchButton = false;
			this.tbNotifySMTPLoginID.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySMTPLoginID.TabIndex = 14;
			// 
			// lblNotifySMTPLoginPwd
			// 
			this.lblNotifySMTPLoginPwd.Location = new System.Drawing.Point(8, 230);
			this.lblNotifySMTPLoginPwd.Name = "lblNotifySMTPLoginPwd";
			this.lblNotifySMTPLoginPwd.Size = new System.Drawing.Size(130, 20);
			this.lblNotifySMTPLoginPwd.TabIndex = 15;
			this.lblNotifySMTPLoginPwd.Text = "SMTP Login Password";
			this.lblNotifySMTPLoginPwd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbNotifySMTPLoginPwd
			// 
			this.tbNotifySMTPLoginPwd.IsAllowNullable = true;
			this.tbNotifySMTPLoginPwd.Location = new System.Drawing.Point(144, 228);
			this.tbNotifySMTPLoginPwd.Name = "tbNotifySMTPLoginPwd";
			this.tbNotifySMTPLoginPwd.ShowSearchButton = false;
			this.tbNotifySMTPLoginPwd.Size = new System.Drawing.Size(224, 24);
			this.tbNotifySMTPLoginPwd.TabIndex = 16;
			this.tbNotifySMTPLoginPwd.TextBoxPasswordChar = '*';
			// 
			// pnlPop3Setting
			// 
			this.pnlPop3Setting.AutoScroll = true;
			this.pnlPop3Setting.Controls.Add(this.gbPop3Setting);
			this.pnlPop3Setting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPop3Setting.Location = new System.Drawing.Point(0, 0);
			this.pnlPop3Setting.Name = "pnlPop3Setting";
			this.pnlPop3Setting.Size = new System.Drawing.Size(792, 574);
			this.pnlPop3Setting.TabIndex = 0;
			// 
			// gbPop3Setting
			// 
			this.gbPop3Setting.Controls.Add(this.dgPop3Setting);
			this.gbPop3Setting.Location = new System.Drawing.Point(8, 8);
			this.gbPop3Setting.Name = "gbPop3Setting";
			this.gbPop3Setting.Size = new System.Drawing.Size(770, 500);
			this.gbPop3Setting.TabIndex = 0;
			this.gbPop3Setting.TabStop = false;
			this.gbPop3Setting.Text = "POP3 Setting";
			// 
			// dgPop3Setting
			// 
			this.dgPop3Setting.CaptionVisible = false;
			this.dgPop3Setting.DataMember = "";
			this.dgPop3Setting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPop3Setting.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPop3Setting.Location = new System.Drawing.Point(3, 17);
			this.dgPop3Setting.Name = "dgPop3Setting";
			this.dgPop3Setting.TabIndex = 0;
			this.dgPop3Setting.Validating += new System.ComponentModel.CancelEventHandler(this.DgPop3Setting_Validating);
			// 
			// pnlOtherSetting
			// 
			this.pnlOtherSetting.AutoScroll = true;
			this.pnlOtherSetting.Controls.Add(this.gbPredefinedSubjectOfficerEmail);
			this.pnlOtherSetting.Controls.Add(this.gbDestinationFolderMapper);
			this.pnlOtherSetting.Controls.Add(this.gbOrganizationEmail);
			this.pnlOtherSetting.Controls.Add(this.gbFolderSetting);
			this.pnlOtherSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOtherSetting.Location = new System.Drawing.Point(0, 0);
			this.pnlOtherSetting.Name = "pnlOtherSetting";
			this.pnlOtherSetting.Size = new System.Drawing.Size(792, 574);
			this.pnlOtherSetting.TabIndex = 0;
			// 
			// gbFolderSetting
			// 
			this.gbFolderSetting.Controls.Add(this.dgFolderSetting);
			this.gbFolderSetting.Location = new System.Drawing.Point(8, 8);
			this.gbFolderSetting.Name = "gbFolderSetting";
			this.gbFolderSetting.Size = new System.Drawing.Size(420, 200);
			this.gbFolderSetting.TabIndex = 0;
			this.gbFolderSetting.TabStop = false;
			this.gbFolderSetting.Text = "Folder Setting";
			// 
			// dgFolderSetting
			// 
			this.dgFolderSetting.CaptionVisible = false;
			this.dgFolderSetting.DataMember = "";
			this.dgFolderSetting.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgFolderSetting.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgFolderSetting.Location = new System.Drawing.Point(3, 17);
			this.dgFolderSetting.Name = "dgFolderSetting";
			this.dgFolderSetting.TabIndex = 0;
			this.dgFolderSetting.Validating += new System.ComponentModel.CancelEventHandler(this.DgFolderSetting_Validating);
			this.dgFolderSetting.Scroll += new System.EventHandler(this.dgFolderSetting_Scroll);
			// 
			// gbOrganizationEmail
			// 
			this.gbOrganizationEmail.Controls.Add(this.dgOrgEmail);
			this.gbOrganizationEmail.Location = new System.Drawing.Point(436, 8);
			this.gbOrganizationEmail.Name = "gbOrganizationEmail";
			this.gbOrganizationEmail.Size = new System.Drawing.Size(342, 200);
			this.gbOrganizationEmail.TabIndex = 1;
			this.gbOrganizationEmail.TabStop = false;
			this.gbOrganizationEmail.Text = "Organization Email";
			// 
			// dgOrgEmail
			// 
			this.dgOrgEmail.CaptionVisible = false;
			this.dgOrgEmail.DataMember = "";
			this.dgOrgEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgOrgEmail.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgOrgEmail.Location = new System.Drawing.Point(3, 17);
			this.dgOrgEmail.Name = "dgOrgEmail";
			this.dgOrgEmail.TabIndex = 0;
			this.dgOrgEmail.Validating += new System.ComponentModel.CancelEventHandler(this.DgOrgEmail_Validating);
			// 
			// gbDestinationFolderMapper
			// 
			this.gbDestinationFolderMapper.Controls.Add(this.dgDestFolderMapper);
			this.gbDestinationFolderMapper.Location = new System.Drawing.Point(8, 212);
			this.gbDestinationFolderMapper.Name = "gbDestinationFolderMapper";
			this.gbDestinationFolderMapper.Size = new System.Drawing.Size(770, 160);
			this.gbDestinationFolderMapper.TabIndex = 2;
			this.gbDestinationFolderMapper.TabStop = false;
			this.gbDestinationFolderMapper.Text = "Destination Folder Mapper";
			// 
			// dgDestFolderMapper
			// 
			this.dgDestFolderMapper.CaptionVisible = false;
			this.dgDestFolderMapper.DataMember = "";
			this.dgDestFolderMapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgDestFolderMapper.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgDestFolderMapper.Location = new System.Drawing.Point(3, 17);
			this.dgDestFolderMapper.Name = "dgDestFolderMapper";
			this.dgDestFolderMapper.TabIndex = 0;
			this.dgDestFolderMapper.Validating += new System.ComponentModel.CancelEventHandler(this.DgDestFolderMapper_Validating);
			this.dgDestFolderMapper.Scroll += new System.EventHandler(this.DgDestFolderMapper_Scroll);
			// 
			// gbPredefinedSubjectOfficerEmail
			// 
			this.gbPredefinedSubjectOfficerEmail.Controls.Add(this.dgPreSubjOfficerEmail);
			this.gbPredefinedSubjectOfficerEmail.Location = new System.Drawing.Point(8, 376);
			this.gbPredefinedSubjectOfficerEmail.Name = "gbPredefinedSubjectOfficerEmail";
			this.gbPredefinedSubjectOfficerEmail.Size = new System.Drawing.Size(520, 136);
			this.gbPredefinedSubjectOfficerEmail.TabIndex = 3;
			this.gbPredefinedSubjectOfficerEmail.TabStop = false;
			this.gbPredefinedSubjectOfficerEmail.Text = "Predefined Subject Officer Email";
			// 
			// dgPreSubjOfficerEmail
			// 
			this.dgPreSubjOfficerEmail.CaptionVisible = false;
			this.dgPreSubjOfficerEmail.DataMember = "";
			this.dgPreSubjOfficerEmail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgPreSubjOfficerEmail.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgPreSubjOfficerEmail.Location = new System.Drawing.Point(3, 17);
			this.dgPreSubjOfficerEmail.Name = "dgPreSubjOfficerEmail";
			this.dgPreSubjOfficerEmail.TabIndex = 0;
			this.dgPreSubjOfficerEmail.Validating += new System.ComponentModel.CancelEventHandler(this.DgPreSubjOfficerEmail_Validating);
			this.dgPreSubjOfficerEmail.Scroll += new System.EventHandler(this.dgPreSubjOfficerEmail_Scroll);
			// 
			// btnSubmit
			// 
			this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSubmit.Location = new System.Drawing.Point(680, 556);
			this.btnSubmit.Name = "btnSubmit";
			this.btnSubmit.Size = new System.Drawing.Size(96, 32);
			this.btnSubmit.TabIndex = 1;
			this.btnSubmit.Text = "&Submit";
			this.btnSubmit.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.BtnSubmit_Click);
			// 
			// EvneviaAdmin
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.btnSubmit);
			this.Controls.Add(this.tpEvneviaAdmin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.Name = "EvneviaAdmin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Evnevia WMS Administrator";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EvneviaAdmin_Closed);
			this.Load += new System.EventHandler(this.EvneviaAdmin_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgPop3Setting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgFolderSetting)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgOrgEmail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgDestFolderMapper)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgPreSubjOfficerEmail)).EndInit();
			this.gbPredefinedSubjectOfficerEmail.ResumeLayout(false);
			this.gbDestinationFolderMapper.ResumeLayout(false);
			this.gbOrganizationEmail.ResumeLayout(false);
			this.gbFolderSetting.ResumeLayout(false);
			this.gbPop3Setting.ResumeLayout(false);
			this.gbNotifyInfo.ResumeLayout(false);
			this.gbRawEvneviaMsgBackupFolder.ResumeLayout(false);
			this.gbInEmailBackupFolder.ResumeLayout(false);
			this.gbProcessErrorFolder.ResumeLayout(false);
			this.gbProcessBackupFolder.ResumeLayout(false);
			this.gbEvneviaSchemaFolder.ResumeLayout(false);
			this.gbWmsEnablePop3Monitor.ResumeLayout(false);
			this.gbWmsEnableBackup.ResumeLayout(false);
			this.gbDeleteOldLogDay.ResumeLayout(false);
			this.gbErrorIteration.ResumeLayout(false);
			this.gbWaitingTime.ResumeLayout(false);
			this.pnlOtherSetting.ResumeLayout(false);
			this.pnlPop3Setting.ResumeLayout(false);
			this.pnlWmsSvcAdmin.ResumeLayout(false);
			this.tpOtherSetting.ResumeLayout(false);
			this.tpPop3Setting.ResumeLayout(false);
			this.tpSvcAdmin.ResumeLayout(false);
			this.tpEvneviaAdmin.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
