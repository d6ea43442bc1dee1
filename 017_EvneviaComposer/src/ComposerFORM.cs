/*
 * The composer's main window, built on the designer's DWinForm. On load it fills the shared
 * application settings from the executing assembly and loads the configuration. If loading fails,
 * it reports the error and exits. Otherwise it builds the toolbar buttons and localized captions,
 * then opens the custom information dialog when the agent or country code is empty. It supplies
 * the base form with the composer's new and open dialogs and adds three Config submenu items:
 * schema folder, custom information and email address book. The New and Open menu handlers also
 * expand the schema editor's tree when the current panel is a schema editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using log4net;

using Evnevia.Composer.Configuration;
using Evnevia.Composer.Schema.Impl;

using MessageBoxComponent;
using LoadControlLanguageCaption;
using Common.ExceptionHelper;
using LanguageCaptionHelper;
using Common.StringHelper;
using Common.DetermineValueHelper;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.AppSettingConfiguration;
using Evnevia.ComposerCommon.Assembly;
using Evnevia.Designer;
using Evnevia.UI.Controls.EmailControls;

namespace Evnevia.Composer
{
	public class ComposerFORM : Evnevia.Designer.DWinForm
	{
		/// <summary>
		/// Stored as ApplicationDisplayName on load; Header and Text receive the same literal
		/// separately in InitializeComponent.
		/// </summary>
		private const string ApplicationProductName = "Evnevia File Composer";
		private System.Windows.Forms.Panel panel;
		private Evnevia.UI.Controls.EMenus.EMenuItem menuItemEmail;
		private Evnevia.UI.Controls.EMenus.EMenuItem menuItemFolder;
		private Evnevia.UI.Controls.EMenus.EMenuItem menuItemInformation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ComposerFORM()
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
			// Owned components are released only on an explicit Dispose, not from the finalizer;
			// base.Dispose runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Save, print, print preview, close and save-as start disabled. The panel fills the area
		/// below the 28-pixel top padding that the toolbar occupies. The two SetChildIndex calls
		/// leave the toolbar frontmost.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComposerFORM));
            this.panel = new System.Windows.Forms.Panel();
            this.menuItemEmail = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.menuItemFolder = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.menuItemInformation = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(1235, 28);
            // 
            // imageListToolBar
            // 
            this.imageListToolBar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListToolBar.ImageStream = null;
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.Enabled = false;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.Enabled = false;
            // 
            // menuItemNew
            // 
            this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
            // 
            // menuItemOpen
            // 
            this.menuItemOpen.Click += new System.EventHandler(this.menuItemOpen_Click);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Enabled = false;
            // 
            // menuItemSave
            // 
            this.menuItemSave.Enabled = false;
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Enabled = false;
            // 
            // menuItemPrint
            // 
            this.menuItemPrint.Enabled = false;
            // 
            // menuItemConfig
            // 
            this.menuItemConfig.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFolder,
            this.menuItemInformation,
            this.menuItemEmail});
            // 
            // toolBarButtonPrintPreview
            // 
            this.toolBarButtonPrintPreview.Enabled = false;
            // 
            // menuItemPrintPreview
            // 
            this.menuItemPrintPreview.Enabled = false;
            // 
            // panel
            // 
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 28);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1233, 492);
            this.panel.TabIndex = 4;
            // 
            // menuItemEmail
            // 
            this.menuItemEmail.Id = "";
            this.menuItemEmail.Image = null;
            this.menuItemEmail.Index = 2;
            this.menuItemEmail.OwnerDraw = true;
            this.menuItemEmail.ShortCutText = "";
            this.menuItemEmail.Text = "Email &Address Book";
            this.menuItemEmail.Click += new System.EventHandler(this.menuItemEmail_Click);
            // 
            // menuItemFolder
            // 
            this.menuItemFolder.Id = "";
            this.menuItemFolder.Image = null;
            this.menuItemFolder.Index = 0;
            this.menuItemFolder.OwnerDraw = true;
            this.menuItemFolder.ShortCutText = "";
            this.menuItemFolder.Text = "Schema &Folder";
            this.menuItemFolder.Click += new System.EventHandler(this.menuItemFolder_Click);
            // 
            // menuItemInformation
            // 
            this.menuItemInformation.Id = "";
            this.menuItemInformation.Image = null;
            this.menuItemInformation.Index = 1;
            this.menuItemInformation.OwnerDraw = true;
            this.menuItemInformation.ShortCutText = "";
            this.menuItemInformation.Text = "Custom Information";
            this.menuItemInformation.Click += new System.EventHandler(this.menuItemInformation_Click);
            // 
            // ComposerFORM
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1233, 520);
            this.Controls.Add(this.panel);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.DockPadding.Top = 28;
            this.Header = "Evnevia File Composer";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ComposerFORM";
            this.Text = "Evnevia File Composer";
            this.SizeChanged += new System.EventHandler(this.ComposerFORM_SizeChanged);
            this.Load += new System.EventHandler(this.ComposerFORM_Load);
            this.Activated += new System.EventHandler(this.ComposerFORM_Activated);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Returns the success flag from reading the application configuration; the load handler
		/// exits the application when it is false.
		/// </summary>
		private bool GetAppConfigSetting()
		{
			AppConfigSettingHelper appConfigHelper = new AppConfigSettingHelper();
			return appConfigHelper.GetAppConfigSettingContent();
		}

		/// <summary>
		/// Applies captions from the shared settings' language table, language code and caption
		/// file to this form and tpCtl, then repaints.
		/// </summary>
		private void LoadControlsCaption()
		{			
            AppConfigSetting appSetting = AppConfigSetting.GetInstance();

			LoadControlLanguageCaption.LoadLanguageCaption loadLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
			loadLanguageCaption.LoadControlResourceText(appSetting.LanguageCaptionDataTable, appSetting.LanguageCode, this, tpCtl, appSetting.LanguageCaptionFile);
			Invalidate();
		}

		private void ComposerFORM_Load(object sender, System.EventArgs e)
		{
            // Stays true unless a required code is empty. Both codes are checked, so both warnings
            // can appear before the dialog opens once.
            bool check = true;
            AppConfigSetting appSetting = AppConfigSetting.GetInstance();
            // These settings are filled before the configuration is read. For example, an assembly
            // version passes through ConstructAppVersionNumber before it is stored as
            // ApplicationVersion.
            if (appSetting != null)
            {
                appSetting.ApplicationPath = Application.StartupPath;
                appSetting.ApplicationDisplayName = ComposerFORM.ApplicationProductName;
                appSetting.ApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                appSetting.ApplicationVersion = AppConfigSettingHelper.ConstructAppVersionNumber(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
            }
			bool success = GetAppConfigSetting();

            if (success == true)
			{
				ConstructToolBarButtons();
				LoadControlsCaption();
                CAppConfiguration appConfig = ComposerConfigHelper.GetAppConfiguration();
                if (CheckNullEmptyString.IsNullEmptyString(appConfig.CAgentCode))
                {
                    WarningDialog.Show("Empty Agent Responsible Codes is detected, the code must be configurated!");
                    check = false;
                }
                if (CheckNullEmptyString.IsNullEmptyString(appConfig.CCountryCode))
                {
                    WarningDialog.Show("Empty Country Code is detected, the code must be configurated!");
                    check = false;
                }
                if (check == false)
                {
                    // Raises the menu item's Click, so the custom information dialog opens modally
                    // while the form is still loading.
                    menuItemInformation.PerformClick();
                }
                
			}
			else
			{
                ErrorDialog.Show(this, "Error in getting application configuration information", "Error in getting configuration");
				// Reached only after the error dialog is closed, because the failed configuration
				// leaves nothing for the form to work with.
				DoExitCommand();
			}
		}

        private void menuItemEmail_Click(object sender, System.EventArgs e)
        {
            EmailListEditorDialogBox dialog = new EmailListEditorDialogBox();
            // The address book file always lives in the application directory under a fixed name.
            dialog.ListFile = AssemblyHelper.GetAppicationPath() + @"\EmailAddressBook.xml";
            dialog.ShowDialog();
        }

        private void menuItemFolder_Click(object sender, System.EventArgs e)
        {
            // Any exception from building or showing the folder dialog is shown as a traced
            // message and not propagated.
            try
            {
                CFolderConfig folder = new CFolderConfig();
                folder.DWinForm = this;
                folder.ShowDialog();
            }
            catch (Exception exception)
            {
                ErrorDialog.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(exception));
            }
        }

        private void menuItemInformation_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor covers only the construction of CInfoConfig and is reset before
                // the modal dialog appears.
                this.Cursor = Cursors.WaitCursor;
                CInfoConfig info = new CInfoConfig();
                info.DWinForm = this;
                this.Cursor = Cursors.Default;
                info.ShowDialog();
            }
            catch (Exception exception)
            {
                ErrorDialog.Show(this, ExceptionMessageHelper.PrepareTracingExceptionMessage(exception));
            }
        }

		/// <summary>
		/// The base form obtains its dialogs through these overrides; CNewProgramDialogBox maps the
		/// user's choice to a composer panel.
		/// </summary>
		public override Evnevia.Designer.ProgramDialogBox GetNewProgramDialogBox()
        {
            return new CNewProgramDialogBox();
        }

        public override Evnevia.Designer.ProgramDialogBox GetOpenProgramDialogBox()
        {
            return new COpenProgramDialogBox();
        }

        private void menuItemNew_Click(object sender, System.EventArgs e)
        {
            // This handler is attached in InitializeComponent in addition to whatever the base
            // form does for New, and it acts only when the current panel is a SchemaEditorPanel.
            if (this.FormPanel != null && this.FormPanel is SchemaEditorPanel)
            {
                ((SchemaEditorPanel)this.FormPanel).schemaEditor1.Expand();
            }
        }

        private void menuItemOpen_Click(object sender, System.EventArgs e)
        {
            if (this.FormPanel != null && this.FormPanel is SchemaEditorPanel)
            {
                ((SchemaEditorPanel)this.FormPanel).schemaEditor1.Expand();
            }
        }

        private void ComposerFORM_SizeChanged(object sender, System.EventArgs e)
        {
            // Keeps the toolbar as wide as the form after every resize.
            toolBar.Width = this.Width;
            toolBar.Invalidate();
        }

        private void ComposerFORM_Activated(object sender, System.EventArgs e)
        {
            // Repaints and takes focus whenever the window is activated again.
            Invalidate();
            Focus();
        }

	}
}
