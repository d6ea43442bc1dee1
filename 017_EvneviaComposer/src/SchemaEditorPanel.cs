/*
 * Hosts a schema editor control inside a designer form panel and routes the host's New, Open,
 * Save, Save As, Print and Close commands to it. After each successful open or save, the file is
 * read back from disk and its root element's inner XML is kept in a field. On close, when the
 * dirty flag is clear, that snapshot is compared with the editor's current output so that unsaved
 * edits are still caught. The panel also adds a "Generate Document" menu item and a toolbar button
 * at image index 5, and both open the document generation form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.AppSettingConfiguration;
using Evnevia.Composer.Schema;
using Evnevia.Composer.Configuration;
using System.Reflection;
using System.Xml;
using Evnevia.UI.Controls.EMenus;
using Evnevia.ComposerCommon;
using System.Xml.Schema;
using System.IO;
using Evnevia.Composer.Schema.Gui;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.Composer
{
	public class SchemaEditorPanel : Evnevia.Designer.FormPanel
	{
		#region data members

		/// <summary>
		/// Formatted with the button index to build the lookup key for caption and tooltip text,
		/// for example "toolBar.ToolBarButton(5)".
		/// </summary>
		private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";

		private EMenuItem menuItemFunction;
		private EMenuItem menuItemGenDoc;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		public Evnevia.Composer.Schema.SchemaEditor schemaEditor1;

		/// <summary>
		/// Root inner XML of the last file opened or saved. It starts empty and is not reset by a
		/// new schema.
		/// </summary>
		private string strXslt = string.Empty;

		#endregion

		public SchemaEditorPanel()
		{
			InitializeComponent();

			// add to main menu
			this.HeaderMenuItems.Add(this.menuItemFunction);
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.schemaEditor1 = new Evnevia.Composer.Schema.SchemaEditor();
            this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.menuItemGenDoc = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // schemaEditor1
            // 
            this.schemaEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schemaEditor1.Location = new System.Drawing.Point(0, 0);
            this.schemaEditor1.Name = "schemaEditor1";
            this.schemaEditor1.Size = new System.Drawing.Size(807, 483);
            this.schemaEditor1.TabIndex = 0;
            // 
            // menuItemFunction
            // 
            this.menuItemFunction.Id = string.Empty;
            this.menuItemFunction.Image = null;
            this.menuItemFunction.Index = -1;
            this.menuItemFunction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGenDoc});
            this.menuItemFunction.OwnerDraw = false;
            this.menuItemFunction.Text = "Function";
            // 
            // menuItemGenDoc
            // 
            this.menuItemGenDoc.Id = string.Empty;
            this.menuItemGenDoc.Image = null;
            this.menuItemGenDoc.Index = 0;
            this.menuItemGenDoc.OwnerDraw = true;
            this.menuItemGenDoc.Text = "Generate Document";
            this.menuItemGenDoc.Click += new System.EventHandler(this.menuItemGenDoc_Click);
            // 
            // SchemaEditorPanel
            // 
            this.Controls.Add(this.schemaEditor1);
            this.Header = "Schema Editor";
            this.Name = "SchemaEditorPanel";
            this.Size = new System.Drawing.Size(807, 483);
            this.ResumeLayout(false);

        }
		#endregion
		
		#region base override method

		public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			this.schemaEditor1.NewSchema();
            // A new schema starts dirty, so the close check skips the snapshot comparison, which
            // would otherwise run against an empty string or the previous file's snapshot.
            base.IsDirty = true;

			return DialogResult.OK;
		}

		public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			// The base shows the open dialog. The schema is loaded only when the result is OK.
			DialogResult dr = base.DoOpenCommand(strFilter, strDefaultExt, strInitialDir);
			if(dr == DialogResult.OK)
			{
				this.schemaEditor1.OpenSchema(base.AppInfo.Open);
				base.IsDirty = false;

				//after opening the schema, save the xslt for later compare reference
				XmlDocument xdoc = new XmlDocument();
				// The file is read again from disk so the snapshot has the same form as the one
				// taken after saving.
				xdoc.Load(base.AppInfo.Open);
				strXslt = xdoc.DocumentElement.InnerXml;
			}
		
			return dr;
		}

		public override DialogResult DoSaveCommand()
		{
			DialogResult dr = base.DoSaveCommand();
			
			// The schema is written to AppInfo.Save only when the base save returns None.
			if(dr == DialogResult.None)
			{
				try
				{
					// A validation error is shown as a warning and does not stop the save that
					// follows.
					this.schemaEditor1.ValidateSchema();
				}
				catch(Exception ex)
				{
					WarningDialog.Show(ex.Message.ToString());
				}
              
                this.schemaEditor1.SaveSchema(base.AppInfo.Save, false);
                
				base.IsDirty = false;

				XmlDocument xdoc = new XmlDocument();
				// The snapshot is taken from the file just written, so the close comparison
				// matches what is on disk.
				xdoc.Load(base.AppInfo.Save);
				strXslt = xdoc.DocumentElement.InnerXml;
			}
			
			return dr;
		}

		public override DialogResult DoSaveAsCommand()
		{
            CAppConfiguration appConfiguration = ComposerConfigHelper.GetAppConfiguration();
			SetSaveDialog("XSD files (*.xsd)|*.xsd|All files (*.*)|*.*", ".xsd", 
				FileHelper.GetInitialFilePath(appConfiguration.CSchemaRootFolder));
			// Suggests a default file name built from a fixed pattern and the configured agent
			// code.
			base.SaveFileDialog.FileName = "UDD-#.#-" + appConfiguration.CAgentCode + "-PROJECT_ID";
			
			
			//setting EvneviaInfo.RootDirectory required for use in ComposerCommon FileHelper/schema versioning and base.EvneviaInfo.SetSchemaVersionAndNamespace(xsdSchema)
			StringReader sr = new StringReader(this.schemaEditor1.GetXslt(false));
			// The editor's current output is parsed so EvneviaInfo can set the schema version and
			// namespace before the dialog opens.
			XmlSchema xsdSchema = XmlSchema.Read(sr, null);
			base.EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
			base.EvneviaInfo.SetSchemaVersionAndNamespace(xsdSchema);
			sr.Close();

			// This replaces the initial directory set above with a "WDD" or "UDD" path, chosen by
			// the IsGovernment flag.
			if (base.EvneviaInfo.IsGovernment)
			{
				base.SaveFileDialog.InitialDirectory = FileHelper.GetInitialFilePath(base.EvneviaInfo.RootDirectory, "WDD", base.EvneviaInfo);
			}
			else
			{
				base.SaveFileDialog.InitialDirectory = FileHelper.GetInitialFilePath(base.EvneviaInfo.RootDirectory, "UDD", base.EvneviaInfo);
			}

			DialogResult dr = base.DoSaveAsCommand();
			if(dr == DialogResult.OK)
			{
				try
				{
                    this.schemaEditor1.ValidateSchema();
				}
				catch(Exception ex)
				{
					WarningDialog.Show(ex.Message.ToString());
				}
                 
                this.schemaEditor1.SaveSchema(base.AppInfo.SaveAs, false);
                
				base.IsDirty = false;

				XmlDocument xdoc = new XmlDocument();
				xdoc.Load(base.AppInfo.SaveAs);
				strXslt = xdoc.DocumentElement.InnerXml;
			}
			return dr;
		}

		public override void DoPrintCommand()
		{
			schemaEditor1.PrintSchema();
		}

		public override void DoPrintPreviewCommand()
		{
			schemaEditor1.PrintPreviewSchema();
			// The editor prepares its preview before the base preview runs.
			base.DoPrintPreviewCommand();
		}

		public override DialogResult DoCloseCommand()
		{
			//since we don't have the temp internal file, the IsDirty flag alone cannot tell whether the schema changed,
			//so the XSLT is compared as below

			if(!base.IsDirty) //since we don't have the working schema yet, we can only check by looking at xsl's inner xml
			{
				XmlDocument xdoc = new XmlDocument();
				xdoc.LoadXml(schemaEditor1.GetXslt(false));
				string strXsl = xdoc.DocumentElement.InnerXml;
				// If the editor output matches the snapshot, IsDirty stays false. Any difference
				// sets it to true before the base close runs.
				base.IsDirty = !strXslt.Equals(strXsl);
			}

 			return base.DoCloseCommand();
		}
		#endregion

		#region tool bar methods

		public override void AddToolBarButtons(ToolBar toolbar)
		{
			//return back the tooltip for schema tools
			Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
			string strToolBarButton = string.Empty;
			string strText = string.Empty;
			string strToolTip = string.Empty;
			
			strToolBarButton = string.Format("{0}({1})", ToolBarButtonCaptionKey, 5.ToString());
			LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, base.Name, strToolBarButton, ref strText, ref strToolTip);
			menuItemGenDoc.Image = GetBitmap(assembly, "Evnevia.Composer.GenDocuments.ico");
			// Index 5 must match the checks in HandleAdditionToolBarButtonClick and
			// RemoveToolBarButtons.
			this.CreateButton(toolbar, menuItemGenDoc.Image, 5, strToolTip);
			base.AddToolBarButtons(toolbar);
		}

		public override void RemoveToolBarButtons(ToolBar toolbar)
		{
			// These removals undo AddToolBarButtons. The image position 5 and button position 7
			// must agree with where the buttons were placed.
			toolbar.ImageList.Images.RemoveAt(5);
			toolbar.Buttons.RemoveAt(7);
			base.RemoveToolBarButtons(toolbar);
		}

		public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
		{
			// The toolbar button reuses the menu item's click handler.
			if(e.Button.ImageIndex == 5) // gen doc
				this.menuItemGenDoc.PerformClick();
		}

		private void menuItemGenDoc_Click(object sender, EventArgs e)
		{
			frmGenXsdDoc frmGenXsdDoc1 = new frmGenXsdDoc();
			// The opened file is passed to the form only when AppInfo.Open has a value.
			if(!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(base.AppInfo.Open))
			frmGenXsdDoc1.OpenedSchemaFile = base.AppInfo.Open;
			frmGenXsdDoc1.ShowDialog(this);
		}
		#endregion
	}
}
