/*
 * Holds a data file path that must pass an XML integrity check before it is accepted, and runs the
 * reader's main window. ReaderDataInfo validates each non-blank path against the InitialPath work
 * folder and then raises DataFileChanged with the new path. ReaderFORM, built on DWinForm, fills
 * the shared AppConfigSetting instance on load and reads the application configuration. It then
 * builds the toolbar, applies language captions and checks the agent and country codes. If either
 * code is empty, it opens the information dialog; if the configuration cannot be read, it exits.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;


using Evnevia;
using Evnevia.Designer;
using Evnevia.Reader.Configuration;

using Evnevia.Data;
using Evnevia.Conversion;
using Evnevia.UI.Controls;
using Evnevia.UI.Controls.MsgDialog;

using IntegrityValidator = MineNor.IntegrityValidation.IntegrityValidator;

namespace Evnevia.Reader
{
	/// <summary>
	/// Input Data file property class.
	/// </summary>
	public class ReaderDataInfo
	{
		/// <summary>
		/// Backing field for DataFile; it changes only when the setter gets past validation.
		/// </summary>
		string strDataFile = string.Empty;
		/// <summary>
		/// Passed to the validator as its work folder, so InitialPath must be set before DataFile
		/// for validation to use the intended folder.
		/// </summary>
		string strInitialPath = string.Empty;
		/// <summary>
		/// Delegate behind the custom DataFileChanged accessors.
		/// </summary>
		DataFileChangedEventHandler pDataFileChanged;

		/// <summary>
		/// Initilization method.
		/// </summary>
		public ReaderDataInfo()
        {
        }

		/// <summary>
		/// Data contents changed event.
		/// </summary>
		public event DataFileChangedEventHandler DataFileChanged
		{
			// Synchronized locks the instance, so concurrent add and remove calls cannot lose a
			// handler while combining delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				pDataFileChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				pDataFileChanged -= value;
			}
		}

		/// <summary>
		/// Data xml file path property.
		/// </summary>
		[CategoryAttribute("Data")]
		[EditorAttribute(typeof (DataFileEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DataFile
		{
			get
			{
				return strDataFile;
			}
			set
			{
				// A whitespace-only path skips validation and is stored as given, and it still
				// raises DataFileChanged.
				if (value.Trim() != string.Empty)
				{
					IntegrityValidator integrityValidator = new IntegrityValidator();
					integrityValidator.WorkFolder = this.strInitialPath;
					integrityValidator.ValidateXmlDocument(value);

					// A failed integrity check is fatal: the error is shown and the setter
					// returns, so the old path stays and no event fires.
					if (integrityValidator.HasError || !integrityValidator.IsIntegrityValid)
					{
						ErrorDialog.Show(integrityValidator.ValidationItems.GetTotalError());
						return;
					}

					// A path that only fails the XML check gets a warning, but the path is still
					// accepted below.
					if (!integrityValidator.IsXmlValid)
					{
						WarningDialog.Show(integrityValidator.ValidationItems.GetTotalError());
					}
				}

				strDataFile = value;
				// Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
				// between the check and the call.
				DataFileChangedEventHandler tmpDataFileChanged = pDataFileChanged;
				if (tmpDataFileChanged != null)
				{
					tmpDataFileChanged(value);
				}
			}
		}

		/// <summary>
		/// Folder property of from which to build FDesigner.
		/// </summary>
		[Browsable(false)]
		public string InitialPath
		{
			get
			{
				return strInitialPath;
			}
			set
			{
				// Stored without checks; it only matters to later DataFile assignments.
				strInitialPath = value;
			}
		}
	}

	/// <summary>
	/// The main form class of the application.
	/// </summary>
	public class ReaderFORM : Evnevia.Designer.DWinForm
	{
		/// <summary>
		/// Used as the window title and Header, and stored as the display name in the shared
		/// settings on load.
		/// </summary>
		const string ApplicationProductName = "Evnevia File Reader";
		#region Constructor, Dispose

		private Evnevia.UI.Controls.EMenus.EMenuItem menuItemFolder;
		private Evnevia.UI.Controls.EMenus.EMenuItem menuItemInformation;
		private System.Windows.Forms.Panel panel;
		System.ComponentModel.Container components = null;
		public ReaderFORM()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
		/// the contents of this method with the code editor.	
		/// </summary>	
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReaderFORM));
            this.panel = new System.Windows.Forms.Panel();
            this.menuItemFolder = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.menuItemInformation = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(1235, 28);
            // 
            // toolBarButtonSave
            // 
            this.toolBarButtonSave.Enabled = false;
            // 
            // toolBarButtonPrint
            // 
            this.toolBarButtonPrint.Enabled = false;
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
            this.menuItemInformation});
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
            this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 29);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(931, 256);
            this.panel.TabIndex = 4;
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
            // ReaderFORM
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(931, 285);
            this.Controls.Add(this.panel);
            this.DockPadding.Top = 29;
            this.Header = ApplicationProductName;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReaderFORM";
            this.Text = ApplicationProductName;
            this.SizeChanged += new System.EventHandler(this.ReaderFORM_SizeChanged);
            this.Load += new System.EventHandler(this.ReaderFORM_Load);
            this.Activated += new System.EventHandler(this.ReaderFORM_Activated);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.toolBar, 0);
            this.ResumeLayout(false);

		}
		#endregion

		#region Public functions

		/// <summary>
		/// Create new Reader file dialog box.
		/// </summary>
		/// <returns></returns>
		public override ProgramDialogBox GetNewProgramDialogBox()
		{
			// Returns a fresh reader-specific new-file dialog on each call.
			return new RNewProgramDialogBox();
		}

		/// <summary>
		/// Open Reader file dialog box.
		/// </summary>
		/// <returns></returns>
		public override ProgramDialogBox GetOpenProgramDialogBox()
		{
			// Returns a fresh reader-specific open-file dialog on each call.
			return new ROpenProgramDialogBox();
		}
		#endregion

		#region  toolbar button click events


		private void menuItemFolder_Click(object sender, System.EventArgs e)
		{
			RFolderConfig secondForm = new RFolderConfig();			
			// Gives the dialog a reference to this form before it is shown modally.
			secondForm.DWinForm = this;	
			secondForm.ShowDialog(); 
		}

		private void menuItemInformation_Click(object sender, System.EventArgs e)
		{
			// Any exception from creating or showing the dialog is reported with a traced message
			// instead of escaping the click handler.
			try
			{				
				RInfoConfig secondForm = new RInfoConfig(); 				
				secondForm.DWinForm = this;
				
				secondForm.ShowDialog();			

			}
			catch(Exception ex)
			{			
				UI.Controls.MsgDialog.ErrorDialog.Show(this,Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage (ex));			
			}
		}
		#endregion

		#region Load customization setting

		/// <summary>
		/// The result decides whether Load continues; false makes the form exit.
		/// </summary>
		bool GetAppConfigSetting()
		{
			Evnevia.AppSettingConfiguration.AppConfigSettingHelper appConfigSetHelper = new Evnevia.AppSettingConfiguration.AppConfigSettingHelper();
			return appConfigSetHelper.GetAppConfigSettingContent();
		}
 	
		void LoadControlsCaption()
		{
			Evnevia.AppSettingConfiguration.AppConfigSetting appConfigSetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();			

			LoadControlLanguageCaption.LoadLanguageCaption LanguageCaptionHelper = new LoadControlLanguageCaption.LoadLanguageCaption();		
			// Applies captions from the shared language table and code to this form and tpCtl;
			// Invalidate then repaints with the new text.
			LanguageCaptionHelper.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable,appConfigSetting.LanguageCode,this,tpCtl,appConfigSetting.LanguageCaptionFile);
			this.Invalidate();
		}
		#endregion

		#region Event handling
		private void ReaderFORM_Load(object sender, System.EventArgs e)
		{
            bool bConfigured = true;
            // Identity values are filled in before the configuration is read, so the shared
            // settings carry this assembly's path, name and version.
            Evnevia.AppSettingConfiguration.AppConfigSetting appConfigSetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
            if (appConfigSetting != null)
            {
                appConfigSetting.ApplicationPath = System.Windows.Forms.Application.StartupPath;
                appConfigSetting.ApplicationDisplayName = ApplicationProductName;
                appConfigSetting.ApplicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                appConfigSetting.ApplicationVersion = Evnevia.AppSettingConfiguration.AppConfigSettingHelper.ConstructAppVersionNumber(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
            }

            if (GetAppConfigSetting())
            {
                ConstructToolBarButtons();

                LoadControlsCaption();

                RAppConfiguration cfgReaderConfig = ReaderConfigHelper.GetAppConfiguration();

                // Both codes are checked before acting, so the user sees one warning per missing
                // code and then a single dialog.
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(cfgReaderConfig.RAgentCode))
                {
                    UI.Controls.MsgDialog.WarningDialog.Show("Empty Agent Responsible Codes is detected, the code must be configurated!");
                    bConfigured = false;
                }

                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(cfgReaderConfig.RCountryCode))
                {
                    UI.Controls.MsgDialog.WarningDialog.Show("Empty Country Code is detected, the code must be configurated!");
                    bConfigured = false;
                }

                //If not all configuration are set then we ask the user to fill in!
                if (!bConfigured)
                {
                    // PerformClick goes through menuItemInformation_Click, so the dialog opens
                    // modally during Load with that handler's error reporting.
                    this.menuItemInformation.PerformClick();
                }
            }
            else
            {
                // Without configuration the form cannot work, so it reports the error and exits.
                UI.Controls.MsgDialog.ErrorDialog.Show(this, "Error in getting application configuration information", "Error in getting configuration");
                DoExitCommand();
                return;
            }            
        }


		private void ReaderFORM_SizeChanged(object sender, System.EventArgs e)
		{
			// Keeps the toolbar as wide as the form after each resize.
			this.toolBar.Width = this.Width;
			this.toolBar.Invalidate();
		}
		private void ReaderFORM_Activated(object sender, System.EventArgs e)
		{
			// Repaints the whole form each time it is activated.
			this.Invalidate();
		}
		#endregion
    }
}
