/*
 * Provides a fixed-size administration window for a remote WMS service, reached through the
 * remoting object iRemoteObj inherited from the base form. It has four tab pages: service status
 * with start, stop and reconnect; a file uploader that sends selected files into a monitored
 * server folder; a statistics export to an .xls file for a date range; and a password change. Most
 * actions first call ConstructRemoteObjects, which keeps the remote object while its keep-alive
 * flag holds and otherwise builds a new one. Uploads run one file at a time: the form passes
 * itself as the IDownloadConfirmation callback and waits on a shared ManualResetEvent until
 * Downloaded signals. When normalCloseFlag is set, the Closed handler logs the stop and kills the
 * current process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using System.Reflection;
using System.Threading;

using FolderProcess = Common.FileHelper.FileTool;
using MessageCaption = LanguageCaptionHelper.LanguageCaptionTool;

using Evnevia.Remote.WmsComm;
using Evnevia.ValueObjects;
using AppConfig =Evnevia.AppSettingConfiguration.AppConfigSetting;
using LogManager = Common.LoggerHelper.Log4NetHelper;
using ExceptionProcessTool = Common.ExceptionHelper.ExceptionMessageHelper;
using DetectNullHelper = Common.StringHelper.CheckNullEmptyString;
using LanguageCaptionHelper;
using LargeObjectTransfer;

namespace Evnevia.WmsMonitor
{
	/// <summary>
	/// A language-caption form that also implements IDownloadConfirmation, so the content
	/// downloader can report percentages through Progress or OneWayProgress and completion through
	/// Downloaded. Members such as iRemoteObj, iLog, appConfigSetting and wmsAdminProfileSetting
	/// are not declared in this class, so they come from AbstractLangCapWinForm. The remote object
	/// they give access to is shared by every handler below.
	/// </summary>
	public class EvneviaMonitor : AbstractLangCapWinForm ,IDownloadConfirmation
    {
        private IContainer components;
        /// <summary>
        /// Starts unsignalled. btnUpload_Click resets it before each file and then blocks on it,
        /// and Downloaded sets it. Because it is static, every instance of this form shares the one
        /// event.
        /// </summary>
        private static ManualResetEvent _fileDownloaded = new ManualResetEvent(false);
        private TabControl tpEvneviaMonitor;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem5;
        private TabPage tpMsgLoader;
        private OpenFileDialog opFileDiagUploader;
        private FlatButtonControl.FlatButton btnUpload;
        private GroupBox gbUploadFiles;
        private FlatButtonControl.FlatButton btnSelect;
        private TreeView tvwEvneviaMessageFile;
        private GroupBox gbDestFolder;
        private FlatButtonControl.FlatButton btnDeleteNode;
        private MenuItem menuItem6;
        /// <summary>
        /// TCP client channel that LoadRemoteController registers with ChannelServices;
        /// menuItem6_Click unregisters it before registering a new one.
        /// </summary>
        private TcpClientChannel channel;
        private TabPage tpMapping;
        /// <summary>
        /// Defaults to true. While it is true, EvneviaMonitor_Closed logs the stop and terminates
        /// the whole process. It is exposed through NormalFormCloseFlag so the code that owns the
        /// form can clear it.
        /// </summary>
        private bool normalCloseFlag = true;
        private FlatButtonControl.FlatButton btnDeleteAllNode;
        /// <summary>
        /// Set up in InitializeComponent as enabled with a 5000 ms interval. Each tick checks the
        /// ReloadServiceMonitor singleton for a pending reload request.
        /// </summary>
        private System.Windows.Forms.Timer tmrReloadSrvMon;
        private TabPage tpWmsSvcMonitor;
        private GroupBox groupBox10;
        private Label lblWmsSvcStatus;
        private Label lblWmsSvcCurrentState;
        private FlatButtonControl.FlatButton btnRefreshWMSSVCStatus;
        private FlatButtonControl.FlatButton btnStartService;
        private FlatButtonControl.FlatButton btnReconnectWMSSVC;
        private ComboBox cboDestFolder;
        private VistaStyleProgressBar.ProgressBar prgFileTransfer;
        private VistaStyleProgressBar.ProgressBar prgTransfer;
        private Label lblFileProgress;
        private Label lblTransferProgress;
        private FlatButtonControl.FlatButton btnStopService;
        private GroupBox gpStatistics;
        private Label lblStatFromDate;
        private Label lblStatToDate;
        private TextEditBoxControl.TextEditBox txtStatFmDate;
        private TextEditBoxControl.TextEditBox txtStatToDate;
        private FlatButtonControl.FlatButton btnStatGen;
        private TextEditBoxControl.TextEditBox txtOutputFile;
        private Label lblStatisticOutputFile;
        private TabPage tpChangePwd;
        private Label lblUserName;
        private Label lblCurrentPassword;
        private Label lblNewPassword;
        private Label lblRetypePassword;
        private TextEditBoxControl.TextEditBox txtUserName;
        private TextEditBoxControl.TextEditBox txtCurrentPassword;
        private TextEditBoxControl.TextEditBox txtNewPassword;
        private TextEditBoxControl.TextEditBox txtRetypePassword;
        private FlatButtonControl.FlatButton btnChangePwd;
        private FlatButtonControl.FlatButton btnCancelPwdChange;
        /// <summary>
        /// Field initializers run before any constructor body, so the last used login profile is
        /// read once, when the instance is created. InitializeChangePassword does not use this
        /// field; it reads the profile again each time it runs.
        /// </summary>
        private WmsAdminConfigurationVO.WmsAdminUserLoginProfileVO currentLoginProfileInfo = 
            ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();

		  /// <summary>
		  /// Only builds the controls. No remote call happens until the Load event fires
		  /// EvneviaMonitor_Load.
		  /// </summary>
		  public EvneviaMonitor()
		  {
				InitializeComponent();			
		  }
		  /// <summary>
		  /// The designer container also owns tmrReloadSrvMon, because the timer was constructed
		  /// with this.components, so disposing the container stops and releases the timer before
		  /// the base form is disposed.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and places every control and wires each click, tick, load and close handler. The
        /// tab order on screen comes from the order of the Controls.Add calls (service monitor,
        /// uploader, statistics, password), not from the TabIndex values. The tree view allows
        /// label editing, and the open-file dialog allows multiple selection. The reload timer is
        /// enabled here, so it starts ticking once the message loop runs. The hidden, disabled
        /// Connect menu item still has menuItem6_Click wired to it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EvneviaMonitor));
            this.tpEvneviaMonitor = new System.Windows.Forms.TabControl();
            this.tpWmsSvcMonitor = new System.Windows.Forms.TabPage();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.btnReconnectWMSSVC = new FlatButtonControl.FlatButton();
            this.btnStopService = new FlatButtonControl.FlatButton();
            this.btnStartService = new FlatButtonControl.FlatButton();
            this.btnRefreshWMSSVCStatus = new FlatButtonControl.FlatButton();
            this.lblWmsSvcCurrentState = new System.Windows.Forms.Label();
            this.lblWmsSvcStatus = new System.Windows.Forms.Label();
            this.tpMsgLoader = new System.Windows.Forms.TabPage();
            this.lblTransferProgress = new System.Windows.Forms.Label();
            this.lblFileProgress = new System.Windows.Forms.Label();
            this.prgTransfer = new VistaStyleProgressBar.ProgressBar();
            this.prgFileTransfer = new VistaStyleProgressBar.ProgressBar();
            this.gbDestFolder = new System.Windows.Forms.GroupBox();
            this.cboDestFolder = new System.Windows.Forms.ComboBox();
            this.gbUploadFiles = new System.Windows.Forms.GroupBox();
            this.btnDeleteAllNode = new FlatButtonControl.FlatButton();
            this.btnDeleteNode = new FlatButtonControl.FlatButton();
            this.btnSelect = new FlatButtonControl.FlatButton();
            this.tvwEvneviaMessageFile = new System.Windows.Forms.TreeView();
            this.btnUpload = new FlatButtonControl.FlatButton();
            this.tpMapping = new System.Windows.Forms.TabPage();
            this.gpStatistics = new System.Windows.Forms.GroupBox();
            this.txtOutputFile = new TextEditBoxControl.TextEditBox();
            this.lblStatisticOutputFile = new System.Windows.Forms.Label();
            this.btnStatGen = new FlatButtonControl.FlatButton();
            this.txtStatToDate = new TextEditBoxControl.TextEditBox();
            this.txtStatFmDate = new TextEditBoxControl.TextEditBox();
            this.lblStatToDate = new System.Windows.Forms.Label();
            this.lblStatFromDate = new System.Windows.Forms.Label();
            this.tpChangePwd = new System.Windows.Forms.TabPage();
            this.btnCancelPwdChange = new FlatButtonControl.FlatButton();
            this.btnChangePwd = new FlatButtonControl.FlatButton();
            this.txtRetypePassword = new TextEditBoxControl.TextEditBox();
            this.txtNewPassword = new TextEditBoxControl.TextEditBox();
            this.txtCurrentPassword = new TextEditBoxControl.TextEditBox();
            this.txtUserName = new TextEditBoxControl.TextEditBox();
            this.lblRetypePassword = new System.Windows.Forms.Label();
            this.lblNewPassword = new System.Windows.Forms.Label();
            this.lblCurrentPassword = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.opFileDiagUploader = new System.Windows.Forms.OpenFileDialog();
            this.tmrReloadSrvMon = new System.Windows.Forms.Timer(this.components);
            this.tpEvneviaMonitor.SuspendLayout();
            this.tpWmsSvcMonitor.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.tpMsgLoader.SuspendLayout();
            this.gbDestFolder.SuspendLayout();
            this.gbUploadFiles.SuspendLayout();
            this.tpMapping.SuspendLayout();
            this.gpStatistics.SuspendLayout();
            this.tpChangePwd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tpEvneviaMonitor
            // 
            this.tpEvneviaMonitor.Controls.Add(this.tpWmsSvcMonitor);
            this.tpEvneviaMonitor.Controls.Add(this.tpMsgLoader);
            this.tpEvneviaMonitor.Controls.Add(this.tpMapping);
            this.tpEvneviaMonitor.Controls.Add(this.tpChangePwd);
            this.tpEvneviaMonitor.Location = new System.Drawing.Point(0, 0);
            this.tpEvneviaMonitor.Name = "tpEvneviaMonitor";
            this.tpEvneviaMonitor.SelectedIndex = 0;
            this.tpEvneviaMonitor.Size = new System.Drawing.Size(480, 584);
            this.tpEvneviaMonitor.TabIndex = 0;
            this.tpEvneviaMonitor.SelectedIndexChanged += new System.EventHandler(this.tpEvneviaMonitor_SelectedIndexChanged);
            // 
            // tpWmsSvcMonitor
            // 
            this.tpWmsSvcMonitor.Controls.Add(this.groupBox10);
            this.tpWmsSvcMonitor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpWmsSvcMonitor.Location = new System.Drawing.Point(4, 24);
            this.tpWmsSvcMonitor.Name = "tpWmsSvcMonitor";
            this.tpWmsSvcMonitor.Size = new System.Drawing.Size(472, 556);
            this.tpWmsSvcMonitor.TabIndex = 7;
            this.tpWmsSvcMonitor.Text = "WMS Service Monitor";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.btnReconnectWMSSVC);
            this.groupBox10.Controls.Add(this.btnStopService);
            this.groupBox10.Controls.Add(this.btnStartService);
            this.groupBox10.Controls.Add(this.btnRefreshWMSSVCStatus);
            this.groupBox10.Controls.Add(this.lblWmsSvcCurrentState);
            this.groupBox10.Controls.Add(this.lblWmsSvcStatus);
            this.groupBox10.Location = new System.Drawing.Point(8, 8);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(456, 128);
            this.groupBox10.TabIndex = 0;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "EVNEVIA Message System Service Status";
            // 
            // btnReconnectWMSSVC
            // 
            this.btnReconnectWMSSVC.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnReconnectWMSSVC.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnReconnectWMSSVC.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnReconnectWMSSVC.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnReconnectWMSSVC.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReconnectWMSSVC.IsDefaultButton = false;
            this.btnReconnectWMSSVC.Location = new System.Drawing.Point(360, 80);
            this.btnReconnectWMSSVC.Name = "btnReconnectWMSSVC";
            this.btnReconnectWMSSVC.PenWidth = 1;
            this.btnReconnectWMSSVC.ShowFocusWhenTabStop = true;
            this.btnReconnectWMSSVC.Size = new System.Drawing.Size(88, 32);
            this.btnReconnectWMSSVC.TabIndex = 3;
            this.btnReconnectWMSSVC.Text = "Re&connect";
            this.btnReconnectWMSSVC.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnReconnectWMSSVC_Click);
            // 
            // btnStopService
            // 
            this.btnStopService.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnStopService.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnStopService.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnStopService.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnStopService.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStopService.IsDefaultButton = false;
            this.btnStopService.Location = new System.Drawing.Point(264, 80);
            this.btnStopService.Name = "btnStopService";
            this.btnStopService.PenWidth = 1;
            this.btnStopService.ShowFocusWhenTabStop = true;
            this.btnStopService.Size = new System.Drawing.Size(88, 32);
            this.btnStopService.TabIndex = 2;
            this.btnStopService.Text = "S&top Service";
            this.btnStopService.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnStopService_Click);
            // 
            // btnStartService
            // 
            this.btnStartService.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnStartService.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnStartService.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnStartService.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnStartService.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStartService.IsDefaultButton = false;
            this.btnStartService.Location = new System.Drawing.Point(168, 80);
            this.btnStartService.Name = "btnStartService";
            this.btnStartService.PenWidth = 1;
            this.btnStartService.ShowFocusWhenTabStop = true;
            this.btnStartService.Size = new System.Drawing.Size(88, 32);
            this.btnStartService.TabIndex = 1;
            this.btnStartService.Text = "&Start Service";
            this.btnStartService.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnStartService_Click);
            // 
            // btnRefreshWMSSVCStatus
            // 
            this.btnRefreshWMSSVCStatus.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnRefreshWMSSVCStatus.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnRefreshWMSSVCStatus.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnRefreshWMSSVCStatus.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnRefreshWMSSVCStatus.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRefreshWMSSVCStatus.IsDefaultButton = false;
            this.btnRefreshWMSSVCStatus.Location = new System.Drawing.Point(360, 24);
            this.btnRefreshWMSSVCStatus.Name = "btnRefreshWMSSVCStatus";
            this.btnRefreshWMSSVCStatus.PenWidth = 1;
            this.btnRefreshWMSSVCStatus.ShowFocusWhenTabStop = true;
            this.btnRefreshWMSSVCStatus.Size = new System.Drawing.Size(88, 32);
            this.btnRefreshWMSSVCStatus.TabIndex = 0;
            this.btnRefreshWMSSVCStatus.Text = "&Refresh Status";
            this.btnRefreshWMSSVCStatus.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnRefreshWMSSVCStatus_Click);
            // 
            // lblWmsSvcCurrentState
            // 
            this.lblWmsSvcCurrentState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblWmsSvcCurrentState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWmsSvcCurrentState.ForeColor = System.Drawing.Color.DeepPink;
            this.lblWmsSvcCurrentState.Location = new System.Drawing.Point(104, 24);
            this.lblWmsSvcCurrentState.Name = "lblWmsSvcCurrentState";
            this.lblWmsSvcCurrentState.Size = new System.Drawing.Size(248, 32);
            this.lblWmsSvcCurrentState.TabIndex = 1;
            // 
            // lblWmsSvcStatus
            // 
            this.lblWmsSvcStatus.Location = new System.Drawing.Point(8, 24);
            this.lblWmsSvcStatus.Name = "lblWmsSvcStatus";
            this.lblWmsSvcStatus.Size = new System.Drawing.Size(88, 32);
            this.lblWmsSvcStatus.TabIndex = 0;
            this.lblWmsSvcStatus.Text = "Running Status";
            // 
            // tpMsgLoader
            // 
            this.tpMsgLoader.Controls.Add(this.lblTransferProgress);
            this.tpMsgLoader.Controls.Add(this.lblFileProgress);
            this.tpMsgLoader.Controls.Add(this.prgTransfer);
            this.tpMsgLoader.Controls.Add(this.prgFileTransfer);
            this.tpMsgLoader.Controls.Add(this.gbDestFolder);
            this.tpMsgLoader.Controls.Add(this.gbUploadFiles);
            this.tpMsgLoader.Controls.Add(this.btnUpload);
            this.tpMsgLoader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpMsgLoader.Location = new System.Drawing.Point(4, 24);
            this.tpMsgLoader.Name = "tpMsgLoader";
            this.tpMsgLoader.Size = new System.Drawing.Size(472, 556);
            this.tpMsgLoader.TabIndex = 4;
            this.tpMsgLoader.Text = "Message Uploader";
            // 
            // lblTransferProgress
            // 
            this.lblTransferProgress.Location = new System.Drawing.Point(16, 480);
            this.lblTransferProgress.Name = "lblTransferProgress";
            this.lblTransferProgress.Size = new System.Drawing.Size(440, 24);
            this.lblTransferProgress.TabIndex = 7;
            this.lblTransferProgress.Text = "Total Progress";
            // 
            // lblFileProgress
            // 
            this.lblFileProgress.Location = new System.Drawing.Point(16, 392);
            this.lblFileProgress.Name = "lblFileProgress";
            this.lblFileProgress.Size = new System.Drawing.Size(440, 32);
            this.lblFileProgress.TabIndex = 6;
            // 
            // prgTransfer
            // 
            this.prgTransfer.BackColor = System.Drawing.Color.Transparent;
            this.prgTransfer.Location = new System.Drawing.Point(16, 512);
            this.prgTransfer.Name = "prgTransfer";
            this.prgTransfer.Size = new System.Drawing.Size(440, 32);
            this.prgTransfer.TabIndex = 5;
            // 
            // prgFileTransfer
            // 
            this.prgFileTransfer.BackColor = System.Drawing.Color.Transparent;
            this.prgFileTransfer.Location = new System.Drawing.Point(16, 432);
            this.prgFileTransfer.Name = "prgFileTransfer";
            this.prgFileTransfer.Size = new System.Drawing.Size(440, 32);
            this.prgFileTransfer.TabIndex = 4;
            // 
            // gbDestFolder
            // 
            this.gbDestFolder.Controls.Add(this.cboDestFolder);
            this.gbDestFolder.Location = new System.Drawing.Point(8, 288);
            this.gbDestFolder.Name = "gbDestFolder";
            this.gbDestFolder.Size = new System.Drawing.Size(448, 57);
            this.gbDestFolder.TabIndex = 2;
            this.gbDestFolder.TabStop = false;
            this.gbDestFolder.Text = "Step 2: Select Destination Folder";
            // 
            // cboDestFolder
            // 
            this.cboDestFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDestFolder.Location = new System.Drawing.Point(8, 24);
            this.cboDestFolder.Name = "cboDestFolder";
            this.cboDestFolder.Size = new System.Drawing.Size(432, 23);
            this.cboDestFolder.TabIndex = 4;
            // 
            // gbUploadFiles
            // 
            this.gbUploadFiles.Controls.Add(this.btnDeleteAllNode);
            this.gbUploadFiles.Controls.Add(this.btnDeleteNode);
            this.gbUploadFiles.Controls.Add(this.btnSelect);
            this.gbUploadFiles.Controls.Add(this.tvwEvneviaMessageFile);
            this.gbUploadFiles.Location = new System.Drawing.Point(8, 18);
            this.gbUploadFiles.Name = "gbUploadFiles";
            this.gbUploadFiles.Size = new System.Drawing.Size(448, 262);
            this.gbUploadFiles.TabIndex = 1;
            this.gbUploadFiles.TabStop = false;
            this.gbUploadFiles.Text = "Step1: Select EVNEVIA Message Files";
            // 
            // btnDeleteAllNode
            // 
            this.btnDeleteAllNode.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnDeleteAllNode.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnDeleteAllNode.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnDeleteAllNode.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnDeleteAllNode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteAllNode.IsDefaultButton = false;
            this.btnDeleteAllNode.Location = new System.Drawing.Point(182, 224);
            this.btnDeleteAllNode.Name = "btnDeleteAllNode";
            this.btnDeleteAllNode.PenWidth = 1;
            this.btnDeleteAllNode.ShowFocusWhenTabStop = true;
            this.btnDeleteAllNode.Size = new System.Drawing.Size(75, 26);
            this.btnDeleteAllNode.TabIndex = 3;
            this.btnDeleteAllNode.Text = "Delete &All";
            this.btnDeleteAllNode.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnDeleteAllNode_Click);
            // 
            // btnDeleteNode
            // 
            this.btnDeleteNode.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnDeleteNode.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnDeleteNode.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnDeleteNode.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnDeleteNode.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeleteNode.IsDefaultButton = false;
            this.btnDeleteNode.Location = new System.Drawing.Point(96, 224);
            this.btnDeleteNode.Name = "btnDeleteNode";
            this.btnDeleteNode.PenWidth = 1;
            this.btnDeleteNode.ShowFocusWhenTabStop = true;
            this.btnDeleteNode.Size = new System.Drawing.Size(75, 26);
            this.btnDeleteNode.TabIndex = 2;
            this.btnDeleteNode.Text = "&Delete";
            this.btnDeleteNode.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnDeleteNode_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnSelect.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnSelect.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnSelect.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.IsDefaultButton = false;
            this.btnSelect.Location = new System.Drawing.Point(10, 224);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.PenWidth = 1;
            this.btnSelect.ShowFocusWhenTabStop = true;
            this.btnSelect.Size = new System.Drawing.Size(75, 26);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "&Select Files";
            this.btnSelect.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnSelect_Click);
            // 
            // tvwEvneviaMessageFile
            // 
            this.tvwEvneviaMessageFile.ImageIndex = -1;
            this.tvwEvneviaMessageFile.LabelEdit = true;
            this.tvwEvneviaMessageFile.Location = new System.Drawing.Point(10, 28);
            this.tvwEvneviaMessageFile.Name = "tvwEvneviaMessageFile";
            this.tvwEvneviaMessageFile.SelectedImageIndex = -1;
            this.tvwEvneviaMessageFile.Size = new System.Drawing.Size(430, 188);
            this.tvwEvneviaMessageFile.TabIndex = 0;
            this.tvwEvneviaMessageFile.DoubleClick += new System.EventHandler(this.tvwEvneviaMessageFile_DoubleClick);
            // 
            // btnUpload
            // 
            this.btnUpload.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnUpload.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnUpload.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnUpload.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnUpload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUpload.IsDefaultButton = false;
            this.btnUpload.Location = new System.Drawing.Point(344, 352);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.PenWidth = 1;
            this.btnUpload.ShowFocusWhenTabStop = true;
            this.btnUpload.Size = new System.Drawing.Size(112, 26);
            this.btnUpload.TabIndex = 5;
            this.btnUpload.Text = "&Upload Message";
            this.btnUpload.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnUpload_Click);
            // 
            // tpMapping
            // 
            this.tpMapping.Controls.Add(this.gpStatistics);
            this.tpMapping.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpMapping.Location = new System.Drawing.Point(4, 21);
            this.tpMapping.Name = "tpMapping";
            this.tpMapping.Size = new System.Drawing.Size(472, 559);
            this.tpMapping.TabIndex = 5;
            this.tpMapping.Text = "WMS Statistics";
            // 
            // gpStatistics
            // 
            this.gpStatistics.Controls.Add(this.txtOutputFile);
            this.gpStatistics.Controls.Add(this.lblStatisticOutputFile);
            this.gpStatistics.Controls.Add(this.btnStatGen);
            this.gpStatistics.Controls.Add(this.txtStatToDate);
            this.gpStatistics.Controls.Add(this.txtStatFmDate);
            this.gpStatistics.Controls.Add(this.lblStatToDate);
            this.gpStatistics.Controls.Add(this.lblStatFromDate);
            this.gpStatistics.Location = new System.Drawing.Point(8, 8);
            this.gpStatistics.Name = "gpStatistics";
            this.gpStatistics.Size = new System.Drawing.Size(456, 168);
            this.gpStatistics.TabIndex = 16;
            this.gpStatistics.TabStop = false;
            this.gpStatistics.Text = "Statistics";
            // 
            // txtOutputFile
            // 
            this.txtOutputFile.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.SaveFileDialog;
            this.txtOutputFile.BooleanValue = false;
            this.txtOutputFile.ByteValue = ((byte)(0));
            this.txtOutputFile.DataSource = null;
            this.txtOutputFile.DateTimeValue = new System.DateTime(0);
            this.txtOutputFile.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtOutputFile.DoubleValue = 0;
            this.txtOutputFile.EditAndLabelRatio = 0;
            this.txtOutputFile.FileDialogDefaultFileExt = "xls";
            this.txtOutputFile.FileDialogFileFilter = "Excel File (*.xls)|*.xls";
            this.txtOutputFile.FileDialogFilterIndex = 0;
            this.txtOutputFile.FileDialogTitle = "Save output log file";
            this.txtOutputFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutputFile.IsAllowNullable = false;
            this.txtOutputFile.LabelAllowDrop = false;
            this.txtOutputFile.LabelAutoSize = false;
            this.txtOutputFile.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtOutputFile.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtOutputFile.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtOutputFile.LabelDescOutputLayout = null;
            this.txtOutputFile.LabelEnabled = false;
            this.txtOutputFile.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtOutputFile.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.txtOutputFile.Location = new System.Drawing.Point(8, 80);
            this.txtOutputFile.LongValue = ((long)(0));
            this.txtOutputFile.Name = "txtOutputFile";
            this.txtOutputFile.NumberRoundingClass = null;
            this.txtOutputFile.OnlyTextBoxReadOnly = false;
            this.txtOutputFile.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtOutputFile.SearchButtonBackgoundImage = null;
            this.txtOutputFile.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtOutputFile.SearchButtonEnabled = true;
            this.txtOutputFile.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutputFile.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtOutputFile.SearchButtonImage = null;
            this.txtOutputFile.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtOutputFile.SearchButtonTapStop = true;
            this.txtOutputFile.SearchButtonText = "...";
            this.txtOutputFile.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtOutputFile.SearchButtonVisible = false;
            this.txtOutputFile.SearchCriteriaSelection = false;
            this.txtOutputFile.ShowErrorWhenSelectedFileNotExist = true;
            this.txtOutputFile.ShowSearchButton = true;
            this.txtOutputFile.Size = new System.Drawing.Size(440, 24);
            this.txtOutputFile.TabIndex = 2;
            this.txtOutputFile.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtOutputFile.TextBoxBackgroundImage = null;
            this.txtOutputFile.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtOutputFile.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtOutputFile.TextBoxContextMenu = null;
            this.txtOutputFile.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtOutputFile.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.txtOutputFile.TextBoxVisible = false;
            this.txtOutputFile.TextBoxWordWrap = true;
            this.txtOutputFile.TextEditBoxOutputLayout = null;
            this.txtOutputFile.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtOutputFile.UseOwnSearchButtonClickEvent = false;
            // 
            // lblStatisticOutputFile
            // 
            this.lblStatisticOutputFile.Location = new System.Drawing.Point(8, 56);
            this.lblStatisticOutputFile.Name = "lblStatisticOutputFile";
            this.lblStatisticOutputFile.Size = new System.Drawing.Size(152, 24);
            this.lblStatisticOutputFile.TabIndex = 3;
            this.lblStatisticOutputFile.Text = "Output Log File Name";
            // 
            // btnStatGen
            // 
            this.btnStatGen.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnStatGen.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnStatGen.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnStatGen.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnStatGen.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStatGen.IsDefaultButton = false;
            this.btnStatGen.Location = new System.Drawing.Point(360, 120);
            this.btnStatGen.Name = "btnStatGen";
            this.btnStatGen.PenWidth = 1;
            this.btnStatGen.ShowFocusWhenTabStop = true;
            this.btnStatGen.Size = new System.Drawing.Size(80, 32);
            this.btnStatGen.TabIndex = 3;
            this.btnStatGen.Text = "&Generate";
            this.btnStatGen.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnStatGen_Click);
            // 
            // txtStatToDate
            // 
            this.txtStatToDate.BooleanValue = false;
            this.txtStatToDate.ByteValue = ((byte)(0));
            this.txtStatToDate.DataSource = null;
            this.txtStatToDate.DateTimeValue = new System.DateTime(0);
            this.txtStatToDate.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtStatToDate.DoubleValue = 0;
            this.txtStatToDate.EditAndLabelRatio = 0;
            this.txtStatToDate.EditTextStyle = TextEditBoxControl.enumTextStyle.DateStyle;
            this.txtStatToDate.FileDialogFileFilter = "";
            this.txtStatToDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatToDate.LabelAllowDrop = false;
            this.txtStatToDate.LabelAutoSize = false;
            this.txtStatToDate.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtStatToDate.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatToDate.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatToDate.LabelDescOutputLayout = null;
            this.txtStatToDate.LabelEnabled = false;
            this.txtStatToDate.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtStatToDate.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatToDate.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStatToDate.LabelImage = null;
            this.txtStatToDate.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtStatToDate.LabelImageIndex = -1;
            this.txtStatToDate.LabelImageList = null;
            this.txtStatToDate.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatToDate.LabelText = "";
            this.txtStatToDate.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtStatToDate.LabelUseMnemonic = false;
            this.txtStatToDate.LabelVisible = false;
            this.txtStatToDate.Location = new System.Drawing.Point(280, 24);
            this.txtStatToDate.LongValue = ((long)(0));
            this.txtStatToDate.Name = "txtStatToDate";
            this.txtStatToDate.NumberRoundingClass = null;
            this.txtStatToDate.OnlyTextBoxReadOnly = false;
            this.txtStatToDate.OutputFormatPattern = "yyyy/MM/dd";
            this.txtStatToDate.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtStatToDate.SearchButtonBackgoundImage = null;
            this.txtStatToDate.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatToDate.SearchButtonEnabled = false;
            this.txtStatToDate.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatToDate.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStatToDate.SearchButtonImage = null;
            this.txtStatToDate.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatToDate.SearchButtonTapStop = true;
            this.txtStatToDate.SearchButtonText = "...";
            this.txtStatToDate.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtStatToDate.SearchButtonVisible = false;
            this.txtStatToDate.ShowErrorWhenSelectedFileNotExist = true;
            this.txtStatToDate.ShowSearchButton = false;
            this.txtStatToDate.Size = new System.Drawing.Size(152, 24);
            this.txtStatToDate.TabIndex = 1;
            this.txtStatToDate.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtStatToDate.TextBoxBackgroundImage = null;
            this.txtStatToDate.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtStatToDate.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatToDate.TextBoxContextMenu = null;
            this.txtStatToDate.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStatToDate.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatToDate.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatToDate.TextBoxHideSelection = true;
            this.txtStatToDate.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtStatToDate.TextBoxLines = new string[0];
            this.txtStatToDate.TextBoxPasswordChar = '\0';
            this.txtStatToDate.TextBoxReadOnly = false;
            this.txtStatToDate.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatToDate.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtStatToDate.TextBoxTag = null;
            this.txtStatToDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtStatToDate.TextBoxVisible = false;
            this.txtStatToDate.TextBoxWordWrap = true;
            this.txtStatToDate.TextEditBoxOutputLayout = null;
            this.txtStatToDate.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtStatToDate.UseOwnSearchButtonClickEvent = false;
            // 
            // txtStatFmDate
            // 
            this.txtStatFmDate.BooleanValue = false;
            this.txtStatFmDate.ByteValue = ((byte)(0));
            this.txtStatFmDate.DataSource = null;
            this.txtStatFmDate.DateTimeValue = new System.DateTime(0);
            this.txtStatFmDate.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtStatFmDate.DoubleValue = 0;
            this.txtStatFmDate.EditAndLabelRatio = 0;
            this.txtStatFmDate.EditTextStyle = TextEditBoxControl.enumTextStyle.DateStyle;
            this.txtStatFmDate.FileDialogFileFilter = "";
            this.txtStatFmDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatFmDate.LabelAllowDrop = false;
            this.txtStatFmDate.LabelAutoSize = false;
            this.txtStatFmDate.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtStatFmDate.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtStatFmDate.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatFmDate.LabelDescOutputLayout = null;
            this.txtStatFmDate.LabelEnabled = false;
            this.txtStatFmDate.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtStatFmDate.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatFmDate.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStatFmDate.LabelImage = null;
            this.txtStatFmDate.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtStatFmDate.LabelImageIndex = -1;
            this.txtStatFmDate.LabelImageList = null;
            this.txtStatFmDate.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatFmDate.LabelText = "";
            this.txtStatFmDate.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtStatFmDate.LabelUseMnemonic = false;
            this.txtStatFmDate.LabelVisible = false;
            this.txtStatFmDate.Location = new System.Drawing.Point(88, 24);
            this.txtStatFmDate.LongValue = ((long)(0));
            this.txtStatFmDate.Name = "txtStatFmDate";
            this.txtStatFmDate.NumberRoundingClass = null;
            this.txtStatFmDate.OnlyTextBoxReadOnly = false;
            this.txtStatFmDate.OutputFormatPattern = "yyyy/MM/dd";
            this.txtStatFmDate.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtStatFmDate.SearchButtonBackgoundImage = null;
            this.txtStatFmDate.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtStatFmDate.SearchButtonEnabled = false;
            this.txtStatFmDate.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatFmDate.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtStatFmDate.SearchButtonImage = null;
            this.txtStatFmDate.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatFmDate.SearchButtonTapStop = true;
            this.txtStatFmDate.SearchButtonText = "...";
            this.txtStatFmDate.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtStatFmDate.SearchButtonVisible = false;
            this.txtStatFmDate.ShowErrorWhenSelectedFileNotExist = true;
            this.txtStatFmDate.ShowSearchButton = false;
            this.txtStatFmDate.Size = new System.Drawing.Size(152, 24);
            this.txtStatFmDate.TabIndex = 0;
            this.txtStatFmDate.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtStatFmDate.TextBoxBackgroundImage = null;
            this.txtStatFmDate.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtStatFmDate.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtStatFmDate.TextBoxContextMenu = null;
            this.txtStatFmDate.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtStatFmDate.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatFmDate.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtStatFmDate.TextBoxHideSelection = true;
            this.txtStatFmDate.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtStatFmDate.TextBoxLines = new string[0];
            this.txtStatFmDate.TextBoxPasswordChar = '\0';
            this.txtStatFmDate.TextBoxReadOnly = false;
            this.txtStatFmDate.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtStatFmDate.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtStatFmDate.TextBoxTag = null;
            this.txtStatFmDate.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtStatFmDate.TextBoxVisible = false;
            this.txtStatFmDate.TextBoxWordWrap = true;
            this.txtStatFmDate.TextEditBoxOutputLayout = null;
            this.txtStatFmDate.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtStatFmDate.UseOwnSearchButtonClickEvent = false;
            // 
            // lblStatToDate
            // 
            this.lblStatToDate.Location = new System.Drawing.Point(248, 24);
            this.lblStatToDate.Name = "lblStatToDate";
            this.lblStatToDate.Size = new System.Drawing.Size(24, 23);
            this.lblStatToDate.TabIndex = 1;
            this.lblStatToDate.Text = "To";
            // 
            // lblStatFromDate
            // 
            this.lblStatFromDate.Location = new System.Drawing.Point(8, 24);
            this.lblStatFromDate.Name = "lblStatFromDate";
            this.lblStatFromDate.Size = new System.Drawing.Size(72, 23);
            this.lblStatFromDate.TabIndex = 0;
            this.lblStatFromDate.Text = "Date Range";
            // 
            // tpChangePwd
            // 
            this.tpChangePwd.Controls.Add(this.btnCancelPwdChange);
            this.tpChangePwd.Controls.Add(this.btnChangePwd);
            this.tpChangePwd.Controls.Add(this.txtRetypePassword);
            this.tpChangePwd.Controls.Add(this.txtNewPassword);
            this.tpChangePwd.Controls.Add(this.txtCurrentPassword);
            this.tpChangePwd.Controls.Add(this.txtUserName);
            this.tpChangePwd.Controls.Add(this.lblRetypePassword);
            this.tpChangePwd.Controls.Add(this.lblNewPassword);
            this.tpChangePwd.Controls.Add(this.lblCurrentPassword);
            this.tpChangePwd.Controls.Add(this.lblUserName);
            this.tpChangePwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tpChangePwd.Location = new System.Drawing.Point(4, 21);
            this.tpChangePwd.Name = "tpChangePwd";
            this.tpChangePwd.Size = new System.Drawing.Size(472, 559);
            this.tpChangePwd.TabIndex = 8;
            this.tpChangePwd.Text = "Change Login Password";
            // 
            // btnCancelPwdChange
            // 
            this.btnCancelPwdChange.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancelPwdChange.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancelPwdChange.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancelPwdChange.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnCancelPwdChange.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancelPwdChange.IsDefaultButton = false;
            this.btnCancelPwdChange.Location = new System.Drawing.Point(384, 144);
            this.btnCancelPwdChange.Name = "btnCancelPwdChange";
            this.btnCancelPwdChange.PenWidth = 1;
            this.btnCancelPwdChange.ShowFocusWhenTabStop = true;
            this.btnCancelPwdChange.Size = new System.Drawing.Size(80, 32);
            this.btnCancelPwdChange.TabIndex = 5;
            this.btnCancelPwdChange.Text = "&Cancel";
            this.btnCancelPwdChange.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancelPwdChange_Click);
            // 
            // btnChangePwd
            // 
            this.btnChangePwd.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnChangePwd.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnChangePwd.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnChangePwd.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnChangePwd.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChangePwd.IsDefaultButton = false;
            this.btnChangePwd.Location = new System.Drawing.Point(296, 144);
            this.btnChangePwd.Name = "btnChangePwd";
            this.btnChangePwd.PenWidth = 1;
            this.btnChangePwd.ShowFocusWhenTabStop = true;
            this.btnChangePwd.Size = new System.Drawing.Size(80, 32);
            this.btnChangePwd.TabIndex = 4;
            this.btnChangePwd.Text = "C&onfirm";
            this.btnChangePwd.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnChangePwd_Click);
            // 
            // txtRetypePassword
            // 
            this.txtRetypePassword.BooleanValue = false;
            this.txtRetypePassword.ByteValue = ((byte)(0));
            this.txtRetypePassword.DataSource = null;
            this.txtRetypePassword.DateTimeValue = new System.DateTime(0);
            this.txtRetypePassword.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtRetypePassword.DoubleValue = 0;
            this.txtRetypePassword.EditAndLabelRatio = 0;
            this.txtRetypePassword.FileDialogFileFilter = "";
            this.txtRetypePassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRetypePassword.LabelAllowDrop = false;
            this.txtRetypePassword.LabelAutoSize = false;
            this.txtRetypePassword.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtRetypePassword.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRetypePassword.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtRetypePassword.LabelDescOutputLayout = null;
            this.txtRetypePassword.LabelEnabled = false;
            this.txtRetypePassword.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtRetypePassword.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRetypePassword.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRetypePassword.LabelImage = null;
            this.txtRetypePassword.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtRetypePassword.LabelImageIndex = -1;
            this.txtRetypePassword.LabelImageList = null;
            this.txtRetypePassword.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRetypePassword.LabelText = "";
            this.txtRetypePassword.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtRetypePassword.LabelUseMnemonic = false;
            this.txtRetypePassword.LabelVisible = false;
            this.txtRetypePassword.Location = new System.Drawing.Point(152, 104);
            this.txtRetypePassword.LongValue = ((long)(0));
            this.txtRetypePassword.Name = "txtRetypePassword";
            this.txtRetypePassword.NumberRoundingClass = null;
            this.txtRetypePassword.OnlyTextBoxReadOnly = false;
            this.txtRetypePassword.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtRetypePassword.SearchButtonBackgoundImage = null;
            this.txtRetypePassword.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtRetypePassword.SearchButtonEnabled = false;
            this.txtRetypePassword.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRetypePassword.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRetypePassword.SearchButtonImage = null;
            this.txtRetypePassword.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRetypePassword.SearchButtonTapStop = true;
            this.txtRetypePassword.SearchButtonText = "...";
            this.txtRetypePassword.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtRetypePassword.SearchButtonVisible = false;
            this.txtRetypePassword.ShowErrorWhenSelectedFileNotExist = true;
            this.txtRetypePassword.ShowSearchButton = false;
            this.txtRetypePassword.Size = new System.Drawing.Size(312, 24);
            this.txtRetypePassword.TabIndex = 3;
            this.txtRetypePassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtRetypePassword.TextBoxBackgroundImage = null;
            this.txtRetypePassword.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtRetypePassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtRetypePassword.TextBoxContextMenu = null;
            this.txtRetypePassword.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRetypePassword.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRetypePassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtRetypePassword.TextBoxHideSelection = true;
            this.txtRetypePassword.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRetypePassword.TextBoxLines = new string[0];
            this.txtRetypePassword.TextBoxPasswordChar = '#';
            this.txtRetypePassword.TextBoxReadOnly = false;
            this.txtRetypePassword.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRetypePassword.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtRetypePassword.TextBoxTag = null;
            this.txtRetypePassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtRetypePassword.TextBoxVisible = false;
            this.txtRetypePassword.TextBoxWordWrap = true;
            this.txtRetypePassword.TextEditBoxOutputLayout = null;
            this.txtRetypePassword.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtRetypePassword.UseOwnSearchButtonClickEvent = false;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BooleanValue = false;
            this.txtNewPassword.ByteValue = ((byte)(0));
            this.txtNewPassword.DataSource = null;
            this.txtNewPassword.DateTimeValue = new System.DateTime(0);
            this.txtNewPassword.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtNewPassword.DoubleValue = 0;
            this.txtNewPassword.EditAndLabelRatio = 0;
            this.txtNewPassword.FileDialogFileFilter = "";
            this.txtNewPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.LabelAllowDrop = false;
            this.txtNewPassword.LabelAutoSize = false;
            this.txtNewPassword.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtNewPassword.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtNewPassword.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtNewPassword.LabelDescOutputLayout = null;
            this.txtNewPassword.LabelEnabled = false;
            this.txtNewPassword.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtNewPassword.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNewPassword.LabelImage = null;
            this.txtNewPassword.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtNewPassword.LabelImageIndex = -1;
            this.txtNewPassword.LabelImageList = null;
            this.txtNewPassword.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNewPassword.LabelText = "";
            this.txtNewPassword.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtNewPassword.LabelUseMnemonic = false;
            this.txtNewPassword.LabelVisible = false;
            this.txtNewPassword.Location = new System.Drawing.Point(152, 72);
            this.txtNewPassword.LongValue = ((long)(0));
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.NumberRoundingClass = null;
            this.txtNewPassword.OnlyTextBoxReadOnly = false;
            this.txtNewPassword.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtNewPassword.SearchButtonBackgoundImage = null;
            this.txtNewPassword.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtNewPassword.SearchButtonEnabled = false;
            this.txtNewPassword.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNewPassword.SearchButtonImage = null;
            this.txtNewPassword.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNewPassword.SearchButtonTapStop = true;
            this.txtNewPassword.SearchButtonText = "...";
            this.txtNewPassword.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtNewPassword.SearchButtonVisible = false;
            this.txtNewPassword.ShowErrorWhenSelectedFileNotExist = true;
            this.txtNewPassword.ShowSearchButton = false;
            this.txtNewPassword.Size = new System.Drawing.Size(312, 24);
            this.txtNewPassword.TabIndex = 2;
            this.txtNewPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtNewPassword.TextBoxBackgroundImage = null;
            this.txtNewPassword.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtNewPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtNewPassword.TextBoxContextMenu = null;
            this.txtNewPassword.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNewPassword.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNewPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNewPassword.TextBoxHideSelection = true;
            this.txtNewPassword.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtNewPassword.TextBoxLines = new string[0];
            this.txtNewPassword.TextBoxPasswordChar = '$';
            this.txtNewPassword.TextBoxReadOnly = false;
            this.txtNewPassword.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNewPassword.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtNewPassword.TextBoxTag = null;
            this.txtNewPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNewPassword.TextBoxVisible = false;
            this.txtNewPassword.TextBoxWordWrap = true;
            this.txtNewPassword.TextEditBoxOutputLayout = null;
            this.txtNewPassword.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtNewPassword.UseOwnSearchButtonClickEvent = false;
            // 
            // txtCurrentPassword
            // 
            this.txtCurrentPassword.BooleanValue = false;
            this.txtCurrentPassword.ByteValue = ((byte)(0));
            this.txtCurrentPassword.DataSource = null;
            this.txtCurrentPassword.DateTimeValue = new System.DateTime(0);
            this.txtCurrentPassword.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtCurrentPassword.DoubleValue = 0;
            this.txtCurrentPassword.EditAndLabelRatio = 0;
            this.txtCurrentPassword.FileDialogFileFilter = "";
            this.txtCurrentPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentPassword.LabelAllowDrop = false;
            this.txtCurrentPassword.LabelAutoSize = false;
            this.txtCurrentPassword.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtCurrentPassword.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCurrentPassword.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtCurrentPassword.LabelDescOutputLayout = null;
            this.txtCurrentPassword.LabelEnabled = false;
            this.txtCurrentPassword.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtCurrentPassword.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentPassword.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCurrentPassword.LabelImage = null;
            this.txtCurrentPassword.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtCurrentPassword.LabelImageIndex = -1;
            this.txtCurrentPassword.LabelImageList = null;
            this.txtCurrentPassword.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCurrentPassword.LabelText = "";
            this.txtCurrentPassword.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtCurrentPassword.LabelUseMnemonic = false;
            this.txtCurrentPassword.LabelVisible = false;
            this.txtCurrentPassword.Location = new System.Drawing.Point(152, 40);
            this.txtCurrentPassword.LongValue = ((long)(0));
            this.txtCurrentPassword.Name = "txtCurrentPassword";
            this.txtCurrentPassword.NumberRoundingClass = null;
            this.txtCurrentPassword.OnlyTextBoxReadOnly = false;
            this.txtCurrentPassword.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtCurrentPassword.SearchButtonBackgoundImage = null;
            this.txtCurrentPassword.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtCurrentPassword.SearchButtonEnabled = false;
            this.txtCurrentPassword.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentPassword.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCurrentPassword.SearchButtonImage = null;
            this.txtCurrentPassword.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCurrentPassword.SearchButtonTapStop = true;
            this.txtCurrentPassword.SearchButtonText = "...";
            this.txtCurrentPassword.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtCurrentPassword.SearchButtonVisible = false;
            this.txtCurrentPassword.ShowErrorWhenSelectedFileNotExist = true;
            this.txtCurrentPassword.ShowSearchButton = false;
            this.txtCurrentPassword.Size = new System.Drawing.Size(312, 24);
            this.txtCurrentPassword.TabIndex = 1;
            this.txtCurrentPassword.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtCurrentPassword.TextBoxBackgroundImage = null;
            this.txtCurrentPassword.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtCurrentPassword.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtCurrentPassword.TextBoxContextMenu = null;
            this.txtCurrentPassword.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCurrentPassword.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentPassword.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCurrentPassword.TextBoxHideSelection = true;
            this.txtCurrentPassword.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCurrentPassword.TextBoxLines = new string[0];
            this.txtCurrentPassword.TextBoxPasswordChar = '*';
            this.txtCurrentPassword.TextBoxReadOnly = false;
            this.txtCurrentPassword.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCurrentPassword.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtCurrentPassword.TextBoxTag = null;
            this.txtCurrentPassword.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtCurrentPassword.TextBoxVisible = false;
            this.txtCurrentPassword.TextBoxWordWrap = true;
            this.txtCurrentPassword.TextEditBoxOutputLayout = null;
            this.txtCurrentPassword.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtCurrentPassword.UseOwnSearchButtonClickEvent = false;
            // 
            // txtUserName
            // 
            this.txtUserName.BooleanValue = false;
            this.txtUserName.ByteValue = ((byte)(0));
            this.txtUserName.DataSource = null;
            this.txtUserName.DateTimeValue = new System.DateTime(0);
            this.txtUserName.DecimalValue = new decimal(new int[] {0,0,0,0});
            this.txtUserName.DoubleValue = 0;
            this.txtUserName.EditAndLabelRatio = 0;
            this.txtUserName.FileDialogFileFilter = "";
            this.txtUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.txtUserName.Location = new System.Drawing.Point(152, 8);
            this.txtUserName.LongValue = ((long)(0));
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.NumberRoundingClass = null;
            this.txtUserName.OnlyTextBoxReadOnly = true;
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
            this.txtUserName.Size = new System.Drawing.Size(312, 24);
            this.txtUserName.TabIndex = 0;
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
            this.txtUserName.TextBoxReadOnly = true;
            this.txtUserName.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtUserName.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtUserName.TextBoxTag = null;
            this.txtUserName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtUserName.TextBoxVisible = false;
            this.txtUserName.TextBoxWordWrap = true;
            this.txtUserName.TextEditBoxOutputLayout = null;
            this.txtUserName.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtUserName.UseOwnSearchButtonClickEvent = false;
            // 
            // lblRetypePassword
            // 
            this.lblRetypePassword.Location = new System.Drawing.Point(8, 104);
            this.lblRetypePassword.Name = "lblRetypePassword";
            this.lblRetypePassword.Size = new System.Drawing.Size(136, 24);
            this.lblRetypePassword.TabIndex = 3;
            this.lblRetypePassword.Text = "Retype New Password";
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(8, 72);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(136, 24);
            this.lblNewPassword.TabIndex = 2;
            this.lblNewPassword.Text = "New Password";
            // 
            // lblCurrentPassword
            // 
            this.lblCurrentPassword.Location = new System.Drawing.Point(8, 40);
            this.lblCurrentPassword.Name = "lblCurrentPassword";
            this.lblCurrentPassword.Size = new System.Drawing.Size(136, 23);
            this.lblCurrentPassword.TabIndex = 1;
            this.lblCurrentPassword.Text = "Current Password";
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(8, 8);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(136, 23);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "User Name";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem3});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem6,
            this.menuItem2});
            this.menuItem1.Text = "&File";
            // 
            // menuItem6
            // 
            this.menuItem6.Enabled = false;
            this.menuItem6.Index = 0;
            this.menuItem6.Text = "Connect";
            this.menuItem6.Visible = false;
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "&Exit";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5});
            this.menuItem3.Text = "&Help";
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 0;
            this.menuItem5.Text = "&About";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // opFileDiagUploader
            // 
            this.opFileDiagUploader.Filter = "All Files (*.*)|*.*|Dissemination File|*.dis|XML Schema Files|*.xsd|XML Data Files" +
                "|*.xml";
            this.opFileDiagUploader.Multiselect = true;
            this.opFileDiagUploader.ReadOnlyChecked = true;
            this.opFileDiagUploader.Title = "Select files to upload";
            // 
            // tmrReloadSrvMon
            // 
            this.tmrReloadSrvMon.Enabled = true;
            this.tmrReloadSrvMon.Interval = 5000;
            this.tmrReloadSrvMon.Tick += new System.EventHandler(this.tmrReloadSrvMon_Tick);
            // 
            // EvneviaMonitor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(482, 591);
            this.Controls.Add(this.tpEvneviaMonitor);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "EvneviaMonitor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WMS Monitor Tool";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.Load += new System.EventHandler(this.EvneviaMonitor_Load);
            this.Closed += new System.EventHandler(this.EvneviaMonitor_Closed);
            this.Closing += new CancelEventHandler(this.EvneviaMonitor_Closing);
            this.tpEvneviaMonitor.ResumeLayout(false);
            this.tpWmsSvcMonitor.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.tpMsgLoader.ResumeLayout(false);
            this.gbDestFolder.ResumeLayout(false);
            this.gbUploadFiles.ResumeLayout(false);
            this.tpMapping.ResumeLayout(false);
            this.gpStatistics.ResumeLayout(false);
            this.tpChangePwd.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		  /// <summary>
		  /// Read and write access to normalCloseFlag, which decides whether closing the form ends
		  /// the process.
		  /// </summary>
		  public bool NormalFormCloseFlag
		  {
				get { return normalCloseFlag; }
				set { normalCloseFlag =value; }
		  }

        /// <summary>
        /// Makes sure iRemoteObj is usable and creates a new one when it is missing, expired or
        /// faulty. Failures are logged and shown in a timed message box rather than rethrown, so
        /// callers always continue and must check iRemoteObj for null themselves.
        /// </summary>
        protected override void ConstructRemoteObjects()
        {
            try 
            {
                // False means the current remote object is kept as it is.
                bool isSetupNewRemoteObject = false;
                #region Evaluate remote object is required to setup or not
                try
                {
                    // KeepAliveFlag false means the object's keep-alive period has lapsed, so a
                    // new instance is needed. Reading the flag is a remote call and may throw when
                    // the server is gone; the catch below handles that case.
                    if (iRemoteObj != null)
                        isSetupNewRemoteObject = !iRemoteObj.KeepAliveFlag;
                    else
                        isSetupNewRemoteObject = true;
                }
                catch
                {
                    // Any failure while probing marks the object as dead. Disposing it is best
                    // effort, and setting it to null in finally makes sure the rebuild below
                    // starts from nothing even if Dispose throws.
                    isSetupNewRemoteObject = true;
                    try 
                    {
                        if (iRemoteObj != null)
                            iRemoteObj.Dispose();
                    }
                    catch
                    { }
                    finally 
                    {
                        iRemoteObj = null;
                    }
                }
                #endregion
                if (isSetupNewRemoteObject)
                {
                    // A new factory is created on each rebuild; only the instance it returns is
                    // kept.
                    IRemoteWmsCommFactory remoteObjectFactory = new RemoteWmsCommFactory();
                    if (remoteObjectFactory != null)
                    {
                        iRemoteObj = remoteObjectFactory.GetNewInstance();
                        // The lifespan in minutes comes from the admin profile. The cast throws
                        // InvalidCastException if wmsAdminProfileSetting holds another type, and
                        // that exception lands in the outer catch.
                        iRemoteObj.KeepAliveSpan = ((WmsAdminConfigurationVO.WmsAdminProfileSettingVO)wmsAdminProfileSetting).WmsAdminConfigVO.RemoteObjectLifeSpanLimitMinute;
                        // The heartbeat is enabled only after KeepAliveSpan is set, so it starts
                        // with the configured lifespan.
                        EnableRemoteObjectHeartBeat();
                    }
                    // A null instance from the factory becomes a NullReferenceException. Its text
                    // is the localized caption, or the English default when the lookup yields
                    // null, and the outer catch handles it like any other failure.
                    if (iRemoteObj == null)
                    {
                        string lbl = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "NullRemoteWmsCommObjectReference");
                        throw new NullReferenceException(
                            Common.DetermineValueHelper.NullVal.IfNullStringVal(lbl, "Remote WmsComm object is null reference.")
                            );
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged under this method's name before any UI is shown, so the trace survives
                // even if the dialog below closes the form.
                LogManager.WriteExceptionLog(
                    iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name
                    );
                System.Text.StringBuilder sm = new System.Text.StringBuilder(255);
                // The message body is the localized heading, a line break, then the traced
                // exception text.
                sm.AppendFormat("{0}\r\n{1}",
                    LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "EstablishRemoteObjectError"),
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex)
                    );

                // Caption and title fall back to English defaults when no localized text exists
                // for the current language code.
                string caption = Common.DetermineValueHelper.NullVal.IfNullStringVal(
                        LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "EstablishRemoteObjectErrorCaption"),
                        "Error");
                string msgTitle = Common.DetermineValueHelper.NullVal.IfNullStringVal(
                    LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, "EstablishRemoteObjectErrorMessageTitle"),
                    "Message Content");

                // The heartbeat is stopped and the cleanup step runs before the modal prompt, so
                // keep-alive work does not continue on the failed object while the user decides.
                DisableRemoteObjectHeartBeat();
                this.ClearAllRemoteObjects();
                // OK opens the reconnect dialog through ReloginProcessInvoke; any other result,
                // including a timeout of the timed box if it returns something else, closes this
                // form.
                if (TimerMessageBoxComponent.TimerMessageBox.Show(sm.ToString(), caption, msgTitle) == DialogResult.OK)
                    ReloginProcessInvoke();
                else
                    this.Close();
                sm.Length = 0;
                sm = null;
            }
        }


        /// <summary>
        /// Runs on each keep-alive cycle. After the base class refreshes the remote lease, it
        /// re-reads the service state, so the status label and buttons track the server without
        /// user action.
        /// </summary>
        protected override void PerformKeepRemoteObjectAlive()
        {
            base.PerformKeepRemoteObjectAlive();
            GetWmsSvcStatus();
        }

        private void ClearAllRemoteObjects()
        {
            try 
            {
            }
            catch
            {}
        }

        /// <summary>
        /// Fills the status page first, then the other controls. Exceptions are logged and rethrown
        /// to whatever raised the Load event.
        /// </summary>
        private void EvneviaMonitor_Load(object sender, System.EventArgs e)
        {
            try 
            {
                GetWmsSvcStatus();
                InitializeControlsContent();
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Stretches the tab control to the form's outer width and height from the left edge. Any
        /// error is ignored because the designer layout is still usable.
        /// </summary>
        private void BuildupTabPageControlLayout()
        {
            try 
            {
                this.tpEvneviaMonitor.Left = 0;
                this.tpEvneviaMonitor.Width = this.Width;
                this.tpEvneviaMonitor.Height = this.Height;
            }
            catch
            {}
        }

        /// <summary>
        /// Order matters. The layout is set first, then the folder list, which needs a remote call,
        /// then the default statistics date range. A failure in any step is logged and rethrown to
        /// EvneviaMonitor_Load.
        /// </summary>
        private void InitializeControlsContent()
        {
            try 
            {
                BuildupTabPageControlLayout();
                BuildupWmsMonitorFolderComboBoxContent();
                InitialWmsStatisticDateRange();
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Sets the statistics range to run from the first day of the current month to now.
        /// </summary>
        private void InitialWmsStatisticDateRange()
        {
            // Builds a string of the form year/abbreviated-month/01 and parses it back. "MMM" and
            // DateTime.Parse both use the current culture, so the month name must parse in that
            // same culture.
            System.DateTime xstatFmDate = System.DateTime.Parse(string.Format("{0}/{1}/01", System.DateTime.Now.Year, System.DateTime.Now.ToString("MMM")));
            txtStatFmDate.DateTimeValue = xstatFmDate;
            // The end date keeps the current time of day. GetWmsStatisticFigure receives that
            // value, while IsValidStatisticDateRange compares whole days only.
            txtStatToDate.DateTimeValue = System.DateTime.Now;
        }
        /// <summary>
        /// Copies six properties of a folder setting into a new local object, so the combo box
        /// binds to objects built in this process. A null input returns null.
        /// </summary>
        private WmsConfigurationVO.WmsFolderSettingVO AssignRemoteWmsFolderSettingVOToLocal(WmsConfigurationVO.WmsFolderSettingVO wfVO)
        {
            WmsConfigurationVO.WmsFolderSettingVO l_wfVO = null;
            if (wfVO != null)
            {
                l_wfVO = new WmsConfigurationVO.WmsFolderSettingVO();
                l_wfVO.EffectiveFrom = wfVO.EffectiveFrom;
                l_wfVO.EffectiveTo = wfVO.EffectiveTo;
                l_wfVO.FolderDescription = wfVO.FolderDescription;
                l_wfVO.FolderName = wfVO.FolderName;
                l_wfVO.ID = wfVO.ID;
                l_wfVO.MonitorFlag = wfVO.MonitorFlag;
            }
            return l_wfVO;
        }

        /// <summary>
        /// Loads the monitored destination folders into cboDestFolder. When the remote object is
        /// unavailable, or the server returns no folders, the combo box is left as it was. Its
        /// DataSource then stays null, so tpEvneviaMonitor_SelectedIndexChanged retries the next
        /// time the uploader tab is opened.
        /// </summary>
        private void BuildupWmsMonitorFolderComboBoxContent()
        {
            try 
            {
				ConstructRemoteObjects();
				if (this.iRemoteObj != null)
                {
                    // One remote call returns every folder setting known to the server.
                    System.Collections.ArrayList arrWfVO = iRemoteObj.GetWmsMonitorFolderList();
                    // 255 is only the initial capacity; the list grows as needed.
                    System.Collections.ArrayList arrLocalVO = new ArrayList(255);
                    if (arrWfVO != null && arrWfVO.Count > 0)
                    {
                        WmsConfigurationVO.WmsFolderSettingVO wfVO = null;
                        // The foreach casts each element to WmsFolderSettingVO, so any other
                        // element type throws and is logged and rethrown by the catch. Only
                        // folders with MonitorFlag set are offered as upload targets.
                        foreach (WmsConfigurationVO.WmsFolderSettingVO vo in arrWfVO)
                        if (vo.MonitorFlag)
                        {
                            wfVO = AssignRemoteWmsFolderSettingVOToLocal(vo);
                            if (wfVO != null) 
                                arrLocalVO.Add(wfVO);
                        }

                        if (arrLocalVO != null && arrLocalVO.Count > 0)
                        {
                            // Binding shows FolderDescription but returns FolderName as
                            // SelectedValue, and btnUpload_Click passes that name to the server.
                            // The first folder is selected by default.
                            cboDestFolder.DataSource = arrLocalVO;
                            cboDestFolder.DisplayMember = "FolderDescription";
                            cboDestFolder.ValueMember = "FolderName";
                            cboDestFolder.SelectedItem = arrLocalVO[0];
                        }
                        else
                            cboDestFolder.Items.Clear();

                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Shows the state's description and sets the service buttons to match. NOT_INSTALL
        /// disables Start and Stop and focuses Reconnect. RUNNING enables Stop only and STOPPED
        /// enables Start only, both focusing Refresh. Any other state changes only the label.
        /// Across the EnableVisibleControl calls only the first flag differs between states.
        /// </summary>
        private void DisplayAndSetupServiceUI(Evnevia.ValueObjects.ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState wState)
        {
            lblWmsSvcCurrentState.Text =Evnevia.ValueObjects.ValueObjectEnums.
                WindowsServiceStateEnumHelper.GetDescription(wState);
            switch (wState)
            {
                case ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.NOT_INSTALL:
                    {
                        EnableVisibleControl(btnStartService, false, true, true);
                        EnableVisibleControl(btnStopService, false, true, true);
                        EnableVisibleControl(btnReconnectWMSSVC, true, true, true);
                        EnableVisibleControl(btnRefreshWMSSVCStatus, true, true, true);
                        btnReconnectWMSSVC.Focus();
                    }
                    break;
                case ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.RUNNING:
                    {
                        EnableVisibleControl(btnStartService, false, true, true);
                        EnableVisibleControl(btnStopService, true, true, true);
                        EnableVisibleControl(btnReconnectWMSSVC, true, true, true);
                        EnableVisibleControl(btnRefreshWMSSVCStatus, true, true, true);
                        btnRefreshWMSSVCStatus.Focus();
                    }
                    break;
                case ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.STOPPED:
                    {
                        EnableVisibleControl(btnStartService, true, true, true);
                        EnableVisibleControl(btnStopService, false, true, true);
                        EnableVisibleControl(btnReconnectWMSSVC, true, true, true);
                        EnableVisibleControl(btnRefreshWMSSVCStatus, true, true, true);
                        btnRefreshWMSSVCStatus.Focus();
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks the server whether the service named Evnevia.WMSSVC exists and whether it has
        /// started, then updates the UI through DisplayAndSetupServiceUI. When iRemoteObj is null
        /// after ConstructRemoteObjects, the UI is left untouched.
        /// </summary>
        private void GetWmsSvcStatus()
        {
            this.Cursor = Cursors.AppStarting;
            try 
            {
                // NOT_INSTALL is the starting value until a remote answer replaces it.
                Evnevia.ValueObjects.ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState wState = Evnevia.ValueObjects.ValueObjectEnums.
                    WindowsServiceStateEnum.WindowsServiceState.NOT_INSTALL;
                ConstructRemoteObjects();
                
                if(this.iRemoteObj !=null)
                {
                    try 
                    {
                        // No service gives NOT_INSTALL; an existing service gives RUNNING when
                        // started and STOPPED otherwise.
                        if (!iRemoteObj.ServiceExist("Evnevia.WMSSVC"))
                            wState = Evnevia.ValueObjects.ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.NOT_INSTALL;
                        else
                            wState = iRemoteObj.ServiceIsStarted("Evnevia.WMSSVC") ? Evnevia.ValueObjects.ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.RUNNING : Evnevia.ValueObjects.ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.STOPPED;
                    }
                    catch(RemotingException re)
                    {
                        // A remoting failure is logged and shown as NOT_INSTALL, which leaves the
                        // Reconnect button enabled. Any other exception reaches the outer catch
                        // instead, shows an error box and leaves the display unchanged.
                        LogManager.WriteExceptionLog(iLog,
                            ExceptionProcessTool.PrepareTracingExceptionMessage(re),
                            MethodInfo.GetCurrentMethod().Name);
                        wState = ValueObjectEnums.WindowsServiceStateEnum.WindowsServiceState.NOT_INSTALL;
                    }
                    DisplayAndSetupServiceUI(wState);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
				// The cursor is restored in finally so an error does not leave the busy cursor
				// showing.
				this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the About form's product name and version from the application settings singleton
        /// and hands it the language table, code and caption file so it can translate its own text.
        /// </summary>
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            try 
            {
                Evnevia.About.Form.EvneviaAbout frmAbout=new Evnevia.About.Form.EvneviaAbout();
                 AppConfig pAppConfigSetting=AppConfig.GetInstance();
                frmAbout.AboutProductName=pAppConfigSetting.ApplicationDisplayName;
                frmAbout.AboutProductVersion=pAppConfigSetting.ApplicationVersion;
                frmAbout.ShowAboutForm(this,pAppConfigSetting.LanguageCaptionDataTable,
                    pAppConfigSetting.LanguageCode,pAppConfigSetting.LanguageCaptionFile);
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Sets the flag explicitly so the Closed handler ends the process even if other code had
        /// cleared it.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            normalCloseFlag =true;
            this.Close();
        }
    
        /// <summary>
        /// Resets both progress bars and repaints. Errors are only logged, so an upload can still
        /// go ahead.
        /// </summary>
        private void InitializeTransferProgressBars()
        {
            try 
            {
                InitializeFileTransferProgressBar();
                InitialTotalTransferProgressBar();
                this.Invalidate();
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog, ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// The per-file bar runs from 0 to 100 because Progress writes a percentage straight into
        /// Value.
        /// </summary>
        private void InitializeFileTransferProgressBar()
        {
            prgFileTransfer.MinValue = 0;
            prgFileTransfer.MaxValue = 100;
            prgFileTransfer.Value = 0;
            lblFileProgress.Text = string.Empty;
        }

        /// <summary>
        /// Value is zeroed before MinValue and MaxValue change. Node 0 of the tree is a header, so
        /// the maximum is the file count. For example, a header plus 3 files gives 4 nodes and a
        /// maximum of 3; an empty tree still gets a maximum of 1 so the range is never 0 to 0.
        /// </summary>
        private void InitialTotalTransferProgressBar()
        {
            prgTransfer.Value = 0;
            prgTransfer.MinValue =0;
            if (tvwEvneviaMessageFile.Nodes.Count > 1)
                prgTransfer.MaxValue = tvwEvneviaMessageFile.Nodes.Count - 1;
            else
                prgTransfer.MaxValue =1;
        }

        /// <summary>
        /// Uploads every listed file into one new server subfolder, one file at a time, then
        /// reports success and empties the list. Any exception is logged and shown, and the list is
        /// kept, so the user can retry.
        /// </summary>
        private void btnUpload_Click(object sender, System.EventArgs e)
        {
            try 
            {
                this.Cursor = Cursors.WaitCursor;
                InitializeTransferProgressBars();
                // More than one node means the header plus at least one file; with fewer nodes
                // nothing is sent.
                if (tvwEvneviaMessageFile.Nodes.Count > 1)
                {
                    ConstructRemoteObjects();
                    // SelectedValue holds a FolderName. When it is empty, for example because no
                    // folder was loaded, the upload quietly does nothing.
                    if (!DetectNullHelper.IsNullEmptyString(cboDestFolder.SelectedValue))
                    {
                        // The server creates a uniquely named date-time subfolder under the chosen
                        // folder, so repeated uploads do not mix. A null name ends the upload
                        // without sending anything.
                        string subFolderName = iRemoteObj.CreateNewUniqueDateTimeSubFolder(cboDestFolder.SelectedValue as string);
                        if (subFolderName != null)
                        {
                            // Starts at 1 to skip the header node.
                            for (int index=1; index < tvwEvneviaMessageFile.Nodes.Count; index ++)
                            {
                                // Each file gets its own factory and downloader, which are
                                // disposed when that file is done.
                                IContentDownloaderFactory downloaderFactory = new ContentDownloaderFactory();
                                IContentDownloader downloader = downloaderFactory.GetNewInstance();
                                if (downloader != null)
                                {
                                    #region Initial progress bar setting
                                    InitializeFileTransferProgressBar();
                                    lblFileProgress.Text = string.Format("{0} is being transferred......",
                                        tvwEvneviaMessageFile.Nodes[index].Text);
                                    this.Invalidate();
                                    #endregion
                                    // Reset before the transfer starts so WaitOne below waits for
                                    // this file's Downloaded call rather than the previous file's
                                    // signal.
                                    _fileDownloaded.Reset();
                                    // The node text is taken as the full local path. Label editing
                                    // and the double-click handler can both change it, so the text
                                    // must still be a readable path at this point.
                                    System.IO.Stream str =  Common.FileHelper.FileTool.ReadFileToStream(tvwEvneviaMessageFile.Nodes[index].Text);
                                    if (str != null)
                                    {
                                        // Rewinds so the whole file is sent from byte 0.
                                        str.Position =0;
                                        ProviderBasedOnStream estStr = new ProviderBasedOnStream(str);
                                        // Sends the stream with its length, this form as the
                                        // progress callback, the new subfolder, and the bare file
                                        // name extracted from the path.
                                        downloader.DownloadContent(estStr, str.Length,
                                            this, subFolderName, 
                                            FolderProcess.ExtractFileNameFromPathFile(tvwEvneviaMessageFile.Nodes[index].Text));
                                        // The per-file bar is forced to full once the call
                                        // returns, whatever percentages arrived.
                                        prgFileTransfer.Value = prgFileTransfer.MaxValue;
                                        // WaitOne has no timeout, so the loop moves to the next
                                        // file only after Downloaded has run for this one.
                                        _fileDownloaded.WaitOne();
                                        // Lets queued paint messages run so the bars show the
                                        // finished file before the next one starts.
                                        Application.DoEvents();
                                        estStr.Dispose();
                                        estStr =null;
                                    }
                                    // The stream is closed only after the provider wrapping it has
                                    // been disposed.
                                    if (str != null)
                                    {
                                        str.Close();
                                        str =null;
                                    }
                                    downloader.Dispose();
                                    downloader = null;
                                    downloaderFactory =null;
                                }
                            }
                            lblFileProgress.Text=string.Empty;
                            // The total bar is set to full and the message names the last level of
                            // the created subfolder and the folder's display text.
                            prgTransfer.Value = prgTransfer.MaxValue;
                            MessageBox.Show(string.Format("EVNEVIA message is uploaded successful to subfolder {0} in {1} ",
                                FolderProcess.GetLastLevelSubFolderName(subFolderName), cboDestFolder.Text));
                            // Clearing removes the header as well, so the next btnSelect_Click
                            // adds it again.
                            tvwEvneviaMessageFile.Nodes.Clear();
                            InitializeTransferProgressBars();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally 
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds every file chosen in the dialog to the tree. The header node is created only when
        /// the tree is empty. Files are added as root-level siblings after it, not as its children,
        /// which is why the other handlers treat index 0 as the header. Choosing the same file
        /// twice lists and uploads it twice.
        /// </summary>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            if (opFileDiagUploader.ShowDialog() == DialogResult.OK)
            {
                string[] arrFileName = opFileDiagUploader.FileNames;
                if (arrFileName.Length > 0)
                {
                    if (tvwEvneviaMessageFile.Nodes.Count ==0)
                        tvwEvneviaMessageFile.Nodes.Add("EVNEVIA Message Components:");

                    TreeNode tn =tvwEvneviaMessageFile.Nodes[0];
                    TreeNode c_Node =null;
                    foreach (string v in arrFileName)
                    {
                        c_Node =new TreeNode(v);
                        tvwEvneviaMessageFile.Nodes.Add(c_Node);
                    }
                }
            }

        }

        /// <summary>
        /// Replaces the selected entry's path with the file picked in the dialog. The header at
        /// index 0 cannot be changed this way. With several files chosen, FileName holds only the
        /// first of them.
        /// </summary>
        private void tvwEvneviaMessageFile_DoubleClick(object sender, System.EventArgs e)
        {
            if (tvwEvneviaMessageFile.SelectedNode != null && tvwEvneviaMessageFile.SelectedNode.Index !=0)
            {
                if (opFileDiagUploader.ShowDialog() == DialogResult.OK)
                {
                    tvwEvneviaMessageFile.SelectedNode.BeginEdit();
                    tvwEvneviaMessageFile.SelectedNode.Text =opFileDiagUploader.FileName;
                    tvwEvneviaMessageFile.SelectedNode.EndEdit(false);
                }
            }
        }

        /// <summary>
        /// Removes the selected file entry; the header cannot be selected for removal. When the
        /// last file goes (one node left), the header is removed too, so the tree is empty again.
        /// </summary>
        private void btnDeleteNode_Click(object sender, System.EventArgs e)
        {
            if (tvwEvneviaMessageFile.SelectedNode != null)
            {
                if (tvwEvneviaMessageFile.SelectedNode.Index != 0)
                {
                    tvwEvneviaMessageFile.SelectedNode.Remove();
                    if (tvwEvneviaMessageFile.Nodes.Count == 1)
                        tvwEvneviaMessageFile.Nodes[0].Remove();
                }
            }

        }

        /// <summary>
        /// Removes nodes from the last one back to index 0, header included, until none remain.
        /// </summary>
        private void btnDeleteAllNode_Click(object sender, System.EventArgs e)
        {
            while (tvwEvneviaMessageFile.Nodes.Count > 0)
            {
                tvwEvneviaMessageFile.Nodes[tvwEvneviaMessageFile.Nodes.Count - 1].Remove();
            }
        }

        /// <summary>
        /// Lets the user edit the remote settings, then replaces the registered TCP channel.
        /// Unregistering comes before LoadRemoteController registers a new channel.
        /// </summary>
        private void menuItem6_Click(object sender, System.EventArgs e)
        {
            RemoteSetting remoteSettingForm = new RemoteSetting();
            remoteSettingForm.ShowDialog();

            ChannelServices.UnregisterChannel(channel);
            channel = null;
            LoadRemoteController();
        }

        /// <summary>
        /// Creates and registers a new TCP client channel. If registration fails, the channel is
        /// unregistered, the field is cleared and the exception is thrown again to the caller.
        /// </summary>
        private void LoadRemoteController()
        {         
            //* create a TCP channel for remote service
            channel = new TcpClientChannel();
            try 
            {
                string appConfigPath = Application.StartupPath + "\\AppConfig.xml";
                ChannelServices.RegisterChannel(channel);
            }
            catch(Exception er)
            {
                ChannelServices.UnregisterChannel(channel);
                channel=null;
                throw er;
            }
        }

        /// <summary>
        /// Runs every 5 seconds. The reload flag is cleared before acting, so each request is
        /// handled once even if the reload fails. The status is refreshed only when
        /// ReloadWmsService reports success. All exceptions are ignored so the timer keeps running.
        /// </summary>
        private void tmrReloadSrvMon_Tick(object sender, System.EventArgs e)
        {
            try 
            {
                ReloadServiceMonitor rs = ReloadServiceMonitor.GetInstance();
                if (rs.ReloadFlag)
                {
                    rs.ReloadFlag = false;
                    ConstructRemoteObjects();
                    if (iRemoteObj != null)
                    {
                        if (EvneviaMonitorUtility.ReloadWmsService(iRemoteObj, "Evnevia.WMSSVC"))
                            GetWmsSvcStatus();
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Shows the busy cursor around a manual status refresh.
        /// </summary>
        private void btnRefreshWMSSVCStatus_Click(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.AppStarting;
            GetWmsSvcStatus();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the reconnect flow; see ReloginProcessInvoke.
        /// </summary>
        private void btnReconnectWMSSVC_Click(object sender, System.EventArgs e)
        {
            ReloginProcessInvoke();
        }

        /// <summary>
        /// Shows the remote settings dialog modally with the Container.rs_Closing handler attached.
        /// Unless it was cancelled, the flag is set and this form closes, and EvneviaMonitor_Closed
        /// then terminates the process.
        /// </summary>
        private void ReloginProcessInvoke()
        {
            RemoteSetting remoteSettingForm = new RemoteSetting();
            remoteSettingForm.Closing += new CancelEventHandler(Evnevia.WmsMonitor.Container.rs_Closing);
            remoteSettingForm.ShowDialog(this);
            if (!remoteSettingForm.IsCancelled)
            {
                normalCloseFlag = true;
                this.Close();
            }
        }

        /// <summary>
        /// Starts the service by calling RestartService, and only when the server reports that the
        /// service exists. A restart error is shown but not logged; other errors are both logged
        /// and shown. The status is re-read in finally, so the buttons reflect the result either
        /// way.
        /// </summary>
        private void btnStartService_Click(object sender, System.EventArgs e)
        {
            try 
            {
                ConstructRemoteObjects();
                if (iRemoteObj != null)
                {
                    if(iRemoteObj.ServiceExist("Evnevia.WMSSVC"))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        try 
                        {
                            iRemoteObj.RestartService("Evnevia.WMSSVC");
                        }
                        catch(Exception restartEx)
                        {
                            MessageBox.Show(this, ExceptionProcessTool.PrepareTracingExceptionMessage(restartEx),
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GetWmsSvcStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Stops the service when the server reports that it exists, with the same error handling
        /// and final status refresh as the start handler.
        /// </summary>
        private void btnStopService_Click(object sender, System.EventArgs e)
        {
            try 
            {
                ConstructRemoteObjects();
                if (iRemoteObj != null)
                {
                    if (iRemoteObj.ServiceExist("Evnevia.WMSSVC"))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        try 
                        {
                            iRemoteObj.StopService("Evnevia.WMSSVC");
                        }
                        catch(Exception stopEx)
                        {
                            MessageBox.Show(this, 
                                ExceptionProcessTool.PrepareTracingExceptionMessage(stopEx),
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                GetWmsSvcStatus();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the downloader's percentage into the per-file bar, whose range
        /// InitializeFileTransferProgressBar sets to 0 to 100, then repaints.
        /// </summary>
        public void Progress(int percent)
        {
            prgFileTransfer.Value = percent;
            this.Invalidate();
        }

        // One-way as IDownloadConfirmation declares it: Mono's remoting reads the attribute from the
        // called class's method, and answering the call would corrupt the upload's stream.
        [System.Runtime.Remoting.Messaging.OneWay]
        public void OneWayProgress(int percent)
        {
            // Forwards to Progress.
            Progress(percent);
        }

        /// <summary>
        /// Marks the current file complete. The total bar goes up by one but never beyond
        /// Nodes.Count - 1, the same limit InitialTotalTransferProgressBar set. For example, with 3
        /// files the bar stops at 3.
        /// </summary>
        public void Downloaded()
        {
            prgFileTransfer.Value = prgFileTransfer.MaxValue;
            if (prgTransfer.Value < tvwEvneviaMessageFile.Nodes.Count - 1)
                prgTransfer.Value += 1;
            this.Invalidate();
            // Set comes last so the waiting upload loop resumes only after the bars are updated.
            _fileDownloaded.Set();
        }

        /// <summary>
        /// Exports statistics for the chosen range to the output file and opens it. A reversed
        /// range only shows an error on the to-date box. On failure the handler logs, kills child
        /// processes of this process, and shows the traced error.
        /// </summary>
        private void btnStatGen_Click(object sender, System.EventArgs e)
        {
            try 
            {
                if (!IsValidStatisticDateRange())
                    this.txtStatToDate.ErrorMessage("Statistic date range is invalid.", true);
                else
                {
                    ConstructRemoteObjects();
                    if (iRemoteObj != null)
                    {
                        bool continueFlag =true;
                        // An existing output file needs confirmation. No returns focus to the file
                        // box and stops. Yes deletes the file first, so the export writes a new
                        // one.
                        if (System.IO.File.Exists(txtOutputFile.StringValue))
                        {
                            if (MessageBox.Show(this,string.Format("{0} is already existed, overwrite it ?",txtOutputFile.StringValue),
                                "Question",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
                            {
                                continueFlag =false;
                                txtOutputFile.Focus();
                            }
                            else
                                System.IO.File.Delete(txtOutputFile.StringValue);
                        }
                        if (continueFlag)
                        {
                            this.Cursor = Cursors.WaitCursor;
                            // Both values are passed as they are, so the end date includes the
                            // time of day it holds.
                            System.Collections.ArrayList arrVo = iRemoteObj.GetWmsStatisticFigure(txtStatFmDate.DateTimeValue, txtStatToDate.DateTimeValue);
                            Evnevia.WmsMonitor.ExcelUtility.ExportExcelManager xlsMgr = new ExcelUtility.ExportExcelManager();
                            // The manager returns the path it wrote. The file is opened through
                            // the shell's Open verb only when that path is non-empty and the file
                            // exists; otherwise an information box says nothing was generated.
                            string excelFileName = xlsMgr.GenerateExcelExport(this.txtStatFmDate.DateTimeValue, this.txtStatToDate.DateTimeValue, arrVo, this.txtOutputFile.StringValue);
                            xlsMgr.Dispose();
                            xlsMgr = null;
                            Application.DoEvents();
                            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(excelFileName) && 
                                System.IO.File.Exists(excelFileName))
                                OpenExcelFileProcess(excelFileName, "Open");
                            else 
                            {
                                this.Focus();
                                MessageBox.Show(this, "Wms statistic figure output file is not generated.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                // All child processes of the current process are terminated before the error is
                // shown.
                Common.SystemHelper.ProcessTerminateTool.KillAllChildProcesses(System.Diagnostics.Process.GetCurrentProcess().Id);
                MessageBox.Show(this, ExceptionProcessTool.PrepareTracingExceptionMessage(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Makes sure the remote object exists whenever the user changes tab, then prepares the
        /// chosen page. The statistics page gets a default output path only when the box is empty.
        /// The password page is reset. The uploader loads the folder list only when it has none
        /// yet.
        /// </summary>
        private void tpEvneviaMonitor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ConstructRemoteObjects();
            if (tpEvneviaMonitor.SelectedTab.Equals(this.tpMapping))
            {
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtOutputFile.StringValue))
                    txtOutputFile.StringValue = BuildupWmsStatisticOutputFileName();
                txtStatFmDate.Focus();
            }
            else if (tpEvneviaMonitor.SelectedTab.Equals(this.tpChangePwd))
            {
                InitializeChangePassword();
            }
            else if (tpEvneviaMonitor.SelectedTab.Equals(this.tpMsgLoader))
            {
                if (cboDestFolder.DataSource == null)
                    BuildupWmsMonitorFolderComboBoxContent();
            }
        }

        /// <summary>
        /// Builds a path in the Temp environment folder named WmsStatistics-{from}_To_{to}.xls,
        /// with both dates in yyyyMMdd form. It is only used when the box is empty, so later date
        /// changes do not rename an existing entry.
        /// </summary>
        private  string BuildupWmsStatisticOutputFileName()
        {
            return FolderProcess.FilePath(
                Common.SystemHelper.SystemTool.GetEnvVariable("Temp"),
                string.Format("{0}-{1}_To_{2}.xls", "WmsStatistics",
                txtStatFmDate.DateTimeValue.ToString("yyyyMMdd"), txtStatToDate.DateTimeValue.ToString("yyyyMMdd"))
                );
        }

        /// <summary>
        /// Compares the dates as fixed-width yyyyMMdd strings, whose text order matches date order,
        /// so the time of day is ignored. A range that starts and ends on the same day is valid; a
        /// from-date one day after the to-date is not.
        /// </summary>
        private bool IsValidStatisticDateRange()
        {
            if (string.Compare(txtStatFmDate.DateTimeValue.ToString("yyyyMMdd"),
                txtStatToDate.DateTimeValue.ToString("yyyyMMdd"), true) > 0)
                return false;
            else return true;
        }

        /// <summary>
        /// Opens the file with its associated application by shell verb. Nothing happens when the
        /// name or verb is empty or the file is missing. Disposing the Process object right after
        /// Start releases only the handle; the started application keeps running. Errors are logged
        /// and rethrown to btnStatGen_Click.
        /// </summary>
        private void OpenExcelFileProcess(string fileName, string invokeAction)
        {
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName) &&
                    System.IO.File.Exists(fileName) && 
                    !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(invokeAction))
                {
                    System.Diagnostics.Process excelProc = new System.Diagnostics.Process();
                    excelProc.StartInfo.FileName = fileName;
                    excelProc.StartInfo.Verb = invokeAction;
                    excelProc.StartInfo.CreateNoWindow = true;
                    excelProc.StartInfo.UseShellExecute = true;
                    excelProc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    excelProc.Start();
                    excelProc.Dispose();
                    excelProc = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog, ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Reloads the last used login profile, shows its server login in the read-only user box,
        /// clears the three password boxes and focuses the current password. A null profile leaves
        /// the fields as they were. Errors are only logged.
        /// </summary>
        private void InitializeChangePassword()
        {
            try 
            {
                WmsAdminConfigurationVO.WmsAdminUserLoginProfileVO loginVO = Evnevia.ValueObjects.ValueObjectHelper.WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();
				if (loginVO != null)
				{
					txtUserName.StringValue = loginVO.WmsServerLogin;
					txtCurrentPassword.StringValue = string.Empty;
                    txtNewPassword.StringValue = string.Empty;
                    txtRetypePassword.StringValue = string.Empty;
                    txtCurrentPassword.Focus();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Cancelling just resets the fields from the stored profile.
        /// </summary>
        private void btnCancelPwdChange_Click(object sender, System.EventArgs e)
        {
            InitializeChangePassword();
        }

        /// <summary>
        /// Updates the password on the server only after CheckInputPasswordValue passes, which has
        /// already checked the current password remotely. The update call receives the user name
        /// and the new password. On success a localized message is shown and the fields are
        /// cleared; on failure a localized error is shown.
        /// </summary>
        private void btnChangePwd_Click(object sender, System.EventArgs e)
        {
            if (CheckInputPasswordValue())
            {
                ConstructRemoteObjects();
                if (iRemoteObj != null)
                    if (iRemoteObj.UpdateLoginUserPassword(txtUserName.StringValue, txtNewPassword.StringValue,false))
                    {
                        MessageBox.Show(this, LanguageCaptionTool.GetLangTextMSG(
                            appConfigSetting.LanguageCaptionDataTable, 
                            appConfigSetting.LanguageCode, 
                            this.Name, 
                            "LoginProfileUserPasswordUpdateOK"), 
                            "Information", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        InitializeChangePassword();
                    }
                    else
                        MessageBox.Show(this, LanguageCaptionTool.GetLangTextMSG(
                            appConfigSetting.LanguageCaptionDataTable,
                            appConfigSetting.LanguageCode,
                            this.Name,
                            "LoginProfileUserPasswordUpdateError"),
                            "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validates in a fixed order, and each later step runs only if the earlier ones passed, so
        /// at most one box shows an error. The order is: current password present; current password
        /// accepted by the server; new password present; new password different from the current
        /// one; retyped password present; retyped password equal to the new one. A mismatch is
        /// reported on the new-password box. Any exception makes the result false and is logged and
        /// shown.
        /// </summary>
        private bool CheckInputPasswordValue()
        {
            bool isPassed = true;
            try 
            {
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtCurrentPassword.StringValue))
                {
                    txtCurrentPassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                        appConfigSetting.LanguageCaptionDataTable,
                        appConfigSetting.LanguageCode, this.Name, "CurrentPasswordInputError"), true);
                    isPassed = false;
                }
                else
                {
                    ConstructRemoteObjects();
                    if (iRemoteObj != null)
                    {
                        // The server decides whether the user name and current password are valid.
                        isPassed = iRemoteObj.IsValidLoginUser(txtUserName.StringValue, txtCurrentPassword.StringValue,false);
                        if (!isPassed)
                            txtCurrentPassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                        appConfigSetting.LanguageCaptionDataTable,
                        appConfigSetting.LanguageCode, this.Name, "CurrentPasswordInputError"), true);
                    }

                }

                if (isPassed)
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtNewPassword.StringValue))
                    {
                        isPassed = false;
                        txtNewPassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                        appConfigSetting.LanguageCaptionDataTable,
                        appConfigSetting.LanguageCode, this.Name, "NewPasswordInputError"), true);
                    }
                    else if(string.Equals(txtCurrentPassword.StringValue, txtNewPassword.StringValue))
                    {
                        isPassed = false;
                        txtNewPassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                            appConfigSetting.LanguageCaptionDataTable,
                            appConfigSetting.LanguageCode, this.Name, "NewPasswordEqualOldPasswordInputError"), true);
                    }
                if (isPassed)
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtRetypePassword.StringValue))
                    {
                        isPassed = false;
                        txtRetypePassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                            appConfigSetting.LanguageCaptionDataTable,
                            appConfigSetting.LanguageCode, this.Name, "NewPasswordInputError"), true);
                    }
                    else if (!string.Equals(txtNewPassword.StringValue, txtRetypePassword.StringValue))
                    {
                        isPassed = false;
                        txtNewPassword.ErrorMessage(LanguageCaptionTool.GetLangTextMSG(
                            appConfigSetting.LanguageCaptionDataTable,
                            appConfigSetting.LanguageCode, this.Name, "NewPasswordMismatchError"), true);
                    }
            }
            catch (Exception ex)
            {
                isPassed = false;
                LogManager.WriteExceptionLog(iLog,
                    ExceptionProcessTool.PrepareTracingExceptionMessage(ex),
                    MethodInfo.GetCurrentMethod().Name);
                MessageBox.Show(this, ExceptionProcessTool.PrepareTracingExceptionMessage(ex), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return isPassed;
        }

        private void EvneviaMonitor_Closing(object sender, CancelEventArgs e)
        {
            // Mono validates every field before closing, hidden tab pages included; a close goes through all the same.
            e.Cancel = false;
        }

        /// <summary>
        /// Runs after the form has closed. When the flag is set, it logs the stop time with a
        /// millisecond-level timestamp and kills the current process by its id, ignoring any error
        /// from the kill.
        /// </summary>
        private void EvneviaMonitor_Closed(object sender, System.EventArgs e)
        {
            if (this.normalCloseFlag)
            {
                Common.LoggerHelper.Log4NetHelper.WriteInfoLog(iLog, string.Format("Wms Monitor Tool is stopped at {0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));
                try 
                {
                    Common.SystemHelper.SystemTool.KillProcess(System.Diagnostics.Process.GetCurrentProcess().Id, false);
                }
                catch
                {}
            }
        }

    }
}
