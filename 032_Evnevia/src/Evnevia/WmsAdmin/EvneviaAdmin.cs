/*
 * Declares the Evnevia administration window, a Windows Forms form built on
 * AbstractLangCapWinForm. It holds a menu and a tab control whose pages cover service
 * administration, POP3 settings and other settings, plus grids, text boxes and radio buttons for
 * backup, error and schema folders, retry counts, waiting time, log retention and SMTP
 * notification email. Two fields are set before the constructor body runs: the shared application
 * configuration instance and the last-used login profile, which serves as the default. The
 * constructor builds the controls with InitializeComponent, and Dispose releases the grid DataSet
 * and the component container.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

using Evnevia.ValueObjects;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.About;
using Evnevia.DbDataService;

using DBHelper;

namespace Evnevia.WmsAdmin {
    public partial class EvneviaAdmin : AbstractLangCapWinForm  {

        #region Define Control

        private System.Windows.Forms.FolderBrowserDialog fbdiagSourceFolder;


        #endregion

        #region Define Variable

        // holds the configuration setting
        private WmsConfigurationVO.WmsAppConfigSetting WvcSetting = WmsConfigurationVO.WmsAppConfigSetting.GetInstance();

        // Holds the previous log-in profile as the default value.
        private WmsAdminConfigurationVO.WmsAdminUserLoginProfileVO currentLoginProfileInfo = 
            WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();

        /// <summary>
        /// Despite the tp prefix, this is the TabControl itself, not one of the TabPage fields
        /// declared further down.
        /// </summary>
        private System.Windows.Forms.TabControl tpEvneviaAdmin;
        private bool normalCloseFlag = true;

        #endregion

        #region Handle Events

        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so its handlers can update
        /// controls without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer tmrReloadSrvMon;
        #endregion

		/// <summary>
		/// MainMenu with MenuItem entries, the legacy Windows Forms menu model, including exit,
		/// about and archive items.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem miExit;
		private System.Windows.Forms.MenuItem miAbout;
		private System.Windows.Forms.MenuItem miArchive;
        /// <summary>
        /// Dispose releases this container, and it checks for null first because the field can
        /// still be unset when Dispose runs.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbRawEvneviaMsgBackupFolder;
        private TextEditBoxControl.TextEditBox tbRawEvneviaMsgBackupFolder;
        private System.Windows.Forms.GroupBox gbInEmailBackupFolder;
        private TextEditBoxControl.TextEditBox tbInEmailBackupFolder;
        /// <summary>
        /// Radio buttons that share a container are mutually exclusive in Windows Forms, so each
        /// numbered 1/2 pair in its GroupBox yields exactly one of two choices.
        /// </summary>
        private System.Windows.Forms.GroupBox gbWmsEnablePop3Monitor;
        private System.Windows.Forms.RadioButton rbWmsEnablePop3Monitor2;
        private System.Windows.Forms.RadioButton rbWmsEnablePop3Monitor1;
        private System.Windows.Forms.GroupBox gbNotifyInfo;
        private System.Windows.Forms.Label lblNotifySMTPPort;
        private TextEditBoxControl.TextEditBox tbNotifySMTPPort;
        private System.Windows.Forms.Label lblNotifySMTPLoginPwd;
        private TextEditBoxControl.TextEditBox tbNotifySMTPLoginPwd;
        private System.Windows.Forms.Label lblNotifySMTPLoginID;
        private TextEditBoxControl.TextEditBox tbNotifySMTPLoginID;
        private System.Windows.Forms.Label lblNotifySMTPAuth;
        private System.Windows.Forms.Label lblWmsNotifyEmailFlag2;
        private System.Windows.Forms.Label lblNotifySMTPServer;
        private TextEditBoxControl.TextEditBox tbNotifySMTPServer;
        private System.Windows.Forms.Label lblNotifySenderEmail;
        private TextEditBoxControl.TextEditBox tbNotifySenderEmail;
        private System.Windows.Forms.Label lblNotifySenderName;
        private TextEditBoxControl.TextEditBox tbNotifySenderName;
        private System.Windows.Forms.RadioButton rbWmsNotifyEmailFlag2;
        private System.Windows.Forms.RadioButton rbWmsNotifyEmailFlag1;
        private System.Windows.Forms.GroupBox gbWmsEnableBackup;
        private System.Windows.Forms.RadioButton rbWmsEnableBackup2;
        private System.Windows.Forms.RadioButton rbWmsEnableBackup1;
        private System.Windows.Forms.GroupBox gbProcessErrorFolder;
        private TextEditBoxControl.TextEditBox tbProcessErrorFolder;
        private System.Windows.Forms.GroupBox gbProcessBackupFolder;
        private TextEditBoxControl.TextEditBox tbProcessBackupFolder;
        private System.Windows.Forms.GroupBox gbEvneviaSchemaFolder;
        private TextEditBoxControl.TextEditBox tbEvneviaSchemaFolder;
        private System.Windows.Forms.GroupBox gbErrorIteration;
        private TextEditBoxControl.TextEditBox tbErrorIteration;
        private System.Windows.Forms.Label lblTimes;
        private System.Windows.Forms.GroupBox gbWaitingTime;
        private System.Windows.Forms.Label lblMins;
        private TextEditBoxControl.TextEditBox tbWaitingTime;
        private TextEditBoxControl.TextEditBox tbDeleteOldLogDay;
        private System.Windows.Forms.TabPage tpSvcAdmin;
        private System.Windows.Forms.TabPage tpPop3Setting;
        private System.Windows.Forms.TabPage tpOtherSetting;
        private System.Windows.Forms.Panel pnlPop3Setting;
        private System.Windows.Forms.Panel pnlWmsSvcAdmin;
        private System.Windows.Forms.Panel pnlOtherSetting;        
        private System.Windows.Forms.GroupBox gbDeleteOldLogDay;
        private System.Windows.Forms.GroupBox gbPop3Setting;
        private System.Windows.Forms.GroupBox gbFolderSetting;
        private System.Windows.Forms.GroupBox gbOrganizationEmail;
        private System.Windows.Forms.GroupBox gbDestinationFolderMapper;
        private System.Windows.Forms.GroupBox gbPredefinedSubjectOfficerEmail;
        private ShowErrorDataGrid dgPop3Setting;
        private ShowErrorDataGrid dgOrgEmail;
        private ShowErrorDataGrid dgDestFolderMapper;
        private ShowErrorDataGrid dgPreSubjOfficerEmail;
        private ShowErrorDataGrid dgFolderSetting;
        /// <summary>
        /// Drop-down for the SMTP authentication choice, labelled by lblNotifySMTPAuth rather than
        /// a text box.
        /// </summary>
        private System.Windows.Forms.ComboBox cbNotifySMTPAuth;
        /// <summary>
        /// The form owns this DataSet, and Dispose hands it to DataSetHelper.
        /// </summary>
        private System.Data.DataSet dsGrid;
        private FlatButtonControl.FlatButton btnSubmit;
        private string tpErrorControl;
        
        #region Handle routines

        /// <summary>
        /// Field initializers have already run here, so the configuration instance and last login
        /// profile exist before InitializeComponent executes.
        /// </summary>
        public EvneviaAdmin() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();		
		}

        #endregion    

        #region Dispose method
        /// <summary>
        /// disposing is true for an explicit Dispose call and false from the finalizer, and managed
        /// objects such as the DataSet and components are released only in the first case.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Passed by ref, which lets the helper reassign the dsGrid field as well as
                // release the DataSet.
                DataSetHelper.DataSetDisposalHelper.DataSetDisposal(ref dsGrid);
                if (components != null) 
                    components.Dispose();
            }
            // Runs whether or not disposing is true, and comes after the form's own resources are
            // released.
            base.Dispose(disposing);
        }
        #endregion
	}
}
