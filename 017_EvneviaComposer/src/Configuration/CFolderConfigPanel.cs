/*
 * Lets the user set the schema root folder kept in the application configuration. On Load it
 * applies language captions and reads the configuration through ComposerConfigHelper. If the
 * stored folder is null, blank or missing, it puts the root of the current directory's drive in
 * its place and saves that at once. The browse button fills the text box from a folder dialog. OK
 * checks that the typed path exists and marks the text box if it does not; otherwise it saves,
 * closes the parent form and asks the parent CFolderConfig's DWinForm for the configuration
 * information dialog, while Cancel only closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Evnevia.AppSettingConfiguration;
using LanguageCaptionHelper;
using LoadControlLanguageCaption;

namespace Evnevia.Composer.Configuration {
	/// <summary>
	/// Summary description for FolderConfigPanel.
	/// </summary>
	public class CFolderConfigPanel : System.Windows.Forms.UserControl {
		const string SchemaLocationToolTip = "Specified the schema location folder";
		const string SchemaLocationSearchButtonToolTip = "Select which schema location folder";
		const string ConfirmInputToolTip = "Confirm the entry";
		const string CancelInputToolTip = "Cancel the entry";

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbFolder;
		private FlatButtonControl.FlatButton btnFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private FlatButtonControl.FlatButton btnOK;
		private FlatButtonControl.FlatButton btnCancel;

		/// <summary>
		/// Configuration object read in the Load handler; the browse and OK handlers write the
		/// folder into it.
		/// </summary>
		private CAppConfiguration appConfig;
		private ToolTip tpCtl;
		private ErrorProvider errPCtl;
		private System.ComponentModel.IContainer components;



		public CFolderConfigPanel() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager defResManager = new System.Resources.ResourceManager(typeof(CFolderConfigPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnFolder = new FlatButtonControl.FlatButton();
			this.tbFolder = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.errPCtl = new System.Windows.Forms.ErrorProvider();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnFolder,
																				 this.tbFolder,
																				 this.label1});
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(700, 56);
			this.panel1.TabIndex = 2;
			// 
			// btnFolder
			// 
			this.btnFolder.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnFolder.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnFolder.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnFolder.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnFolder.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnFolder.Image = ((System.Drawing.Image)(defResManager.GetObject("btnFolder.Image")));
			this.btnFolder.IsDefaultButton = false;
			this.btnFolder.Location = new System.Drawing.Point(660, 24);
			this.btnFolder.Name = "btnFolder";
			this.btnFolder.PenWidth = 1;
			this.btnFolder.ShowFocusWhenTabStop = true;
			this.btnFolder.Size = new System.Drawing.Size(24, 24);
			this.btnFolder.TabIndex = 1;
			this.btnFolder.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnFolder_Click);
			// 
			// tbFolder
			// 
			this.tbFolder.BackColor = System.Drawing.Color.White;
			this.tbFolder.Location = new System.Drawing.Point(4, 24);
			this.tbFolder.Name = "tbFolder";
			this.tbFolder.Size = new System.Drawing.Size(656, 21);
			this.tbFolder.TabIndex = 0;
			this.tbFolder.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Root Directory";
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(532, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&Ok";
			this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(616, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// errPCtl
			// 
			this.errPCtl.ContainerControl = this;
			// 
			// CFolderConfigPanel
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.panel1});
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "CFolderConfigPanel";
			this.Size = new System.Drawing.Size(700, 100);
			this.Load += new System.EventHandler(this.CFolderConfigPanel_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnFolder_Click(object sender, System.EventArgs e) {
			this.ClearTextBoxErrorProvider();

			this.folderBrowserDialog.Description = "Select a schema folder location";
			// The dialog can only pick an existing folder; the choice goes to the text box and the
			// in-memory configuration, but SetAppConfiguration is called only by OK.
			this.folderBrowserDialog.ShowNewFolderButton = false;
			DialogResult result = this.folderBrowserDialog.ShowDialog();

			if(result == DialogResult.OK) {
				this.tbFolder.Text = this.folderBrowserDialog.SelectedPath;
				appConfig.CSchemaRootFolder = this.folderBrowserDialog.SelectedPath;
			}
		}

		private void CFolderConfigPanel_Load(object sender, System.EventArgs e) {
			this.LoadControlsLanguageCaption();

			appConfig = ComposerConfigHelper.GetAppConfiguration();

			//Check the valid of CSchemaRootFolder
			if(appConfig.CSchemaRootFolder == null || appConfig.CSchemaRootFolder.Trim() == string.Empty ||
				Directory.Exists(appConfig.CSchemaRootFolder) == false){
				
				// Fallback example: with the current directory C:\work\app, GetDirectoryRoot gives
				// C:\, which is saved so the next load finds a folder that exists.
				appConfig.CSchemaRootFolder = Directory.GetDirectoryRoot(Directory.GetCurrentDirectory());
				ComposerConfigHelper.SetAppConfiguration(appConfig);
			}
			this.tbFolder.Text = appConfig.CSchemaRootFolder;
		}
		
		private void LoadControlsLanguageCaption() {
			// A failure while loading captions is swallowed, and the designer texts stay in place.
			try{
				AppConfigSetting appConfig_Setting = AppConfigSetting.GetInstance();
				LoadControlLanguageCaption.LoadLanguageCaption oLoadControlLanguageCaption = new LoadLanguageCaption();
				oLoadControlLanguageCaption.LoadControlResourceText(appConfig_Setting.LanguageCaptionDataTable, appConfig_Setting.LanguageCode, this, this.tpCtl, appConfig_Setting.LanguageCaptionFile);
				
				oLoadControlLanguageCaption = null;
			}catch{}
		}

		/// <summary>
		/// A non-empty message replaces any error on the folder box and, if asked, moves focus
		/// there; an empty or null message only clears the mark.
		/// </summary>
		private void TextBoxErrorMessage(string errMSG, bool IsGotFocus) {
			try {
				if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(errMSG)) {
					this.ClearTextBoxErrorProvider();
					this.errPCtl.SetError(this.tbFolder, errMSG);
					if(IsGotFocus)
						this.tbFolder.Focus();
				}
				else
					this.ClearTextBoxErrorProvider();
			} catch {
				throw;
			}
		}
		
		private void ClearTextBoxErrorProvider() {
			int errPadding = 0;
			// Pushes the error icon past the browse button: with the button's width of 24 the
			// padding is 26, so the icon sits to the right of the button rather than under it.
			if(this.btnFolder.Visible)
				errPadding = this.btnFolder.Width + 2;

			this.errPCtl.SetError(this.tbFolder, string.Empty);
			this.errPCtl.SetIconPadding(this.tbFolder, errPadding);
		}

		private void btnOK_Click(object sender, System.EventArgs e) {
			this.ClearTextBoxErrorProvider();

			// The typed text is what gets checked and saved, not the last browsed path, so a
			// hand-edited path must also exist.
			if(Directory.Exists(this.tbFolder.Text) == false) {
				this.TextBoxErrorMessage(string.Format("'{0}' does not exist !", this.tbFolder.Text), true);				
			} else {
				appConfig.CSchemaRootFolder = this.tbFolder.Text;
				ComposerConfigHelper.SetAppConfiguration(appConfig);
				// The parent must be an CFolderConfig with DWinForm set for the call after Close
				// to succeed.
				this.ParentForm.Close();
				((CFolderConfig)this.ParentForm).DWinForm.CallConfigurationInfomationDialog();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e) {
			// Closes without calling SetAppConfiguration.
			this.ParentForm.Close();
		}
	}
}
