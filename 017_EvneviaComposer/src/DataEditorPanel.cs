/*
 * Edits an XML data file that must follow a schema. A tree view shows the value structure, a
 * property grid shows the selected node's attributes, a read-only box shows that node's schema
 * comments, a result list collects validation messages, and a second tab shows the raw XML. New,
 * open, reload and BindXml each build a SchemaStructure, store it in the shared `structure` field
 * and map its root value onto the tree's first node; new, open and reload also forward its dirty
 * flag to the panel. Save, save-as, print, validation and signature checks all serialize that
 * structure through BuildXml(bool, bool), so one of the loading paths must run first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using MineNor.IntegrityValidation;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MessageControls;
using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.ETabControls;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.SignatureControl;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Designer;
using Common.StringHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.Composer.Designer.CTreeViews;
using Evnevia.ComposerCommon;
using XmlManipulationHelper;
using Evnevia.Conversion;

using Evnevia.Composer.Configuration;
using Evnevia.Composer.Mapper;
using Evnevia.Composer.GlobalVariables;


namespace Evnevia.Composer
{

	/// <summary>
	/// Editor panel for schema compliant xml data files.
	/// </summary>
	public class DataEditorPanel : FormPanel
	{
		/// <summary>
		/// Receives the AttributeValues object of the selected tree node, so edits in the grid
		/// change the value instance itself.
		/// </summary>
		private Evnevia.UI.Controls.EControls.EPropertyGrid propertyGrid;
		/// <summary>
		/// Null until a new, open, reload or BindXml call succeeds; BuildXml(bool, bool)
		/// dereferences it, so every save, print, validation and signature command needs a loaded
		/// structure.
		/// </summary>
		private SchemaStructure structure = null;
        private CTreeView treeView;
        private ETabControl tabControl;
        private System.Windows.Forms.TabPage tabPageEditor;
        private System.Windows.Forms.TabPage tabPageXml;
        private EXmlViewerPanel xmlViewer;
        /// <summary>
        /// Read-only and grey; it is filled with the schema comments of the selected node's schema
        /// instance.
        /// </summary>
        private ERichTextBox cstTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Target for integrity and validation messages; it sits docked at the top of the editor
        /// tab, below panel1.
        /// </summary>
        private ResultMessageList resultMessageList;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Splitter splitter1;
		private EMenuItemHeader menuItemFunction;
		private EMenuItem menuItemValidation;
        public EMenuItem eMenuItem1;
        public EMenuItem menuItemCheckSign;
        /// <summary>
        /// Prefix of the language-table key for toolbar captions; AddToolBarButtons appends the
        /// command number in brackets, e.g. command 3 gives "toolBar.ToolBarButton(3)".
        /// </summary>
        private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the editor tab (tree on the left, comment box above the property grid on the
        /// right, result list below) and the XML tab, and builds the Function menu with Validate
        /// Xml, a "-" separator and Check Signature.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyGrid = new Evnevia.UI.Controls.EControls.EPropertyGrid();
            this.treeView = new Evnevia.Composer.Designer.CTreeViews.CTreeView();
            this.tabControl = new Evnevia.UI.Controls.ETabControls.ETabControl();
            this.tabPageEditor = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.cstTextBox = new Evnevia.UI.Controls.EControls.ERichTextBox();
            this.resultMessageList = new Evnevia.UI.Controls.MessageControls.ResultMessageList();
            this.tabPageXml = new System.Windows.Forms.TabPage();
            this.xmlViewer = new Evnevia.UI.Controls.EControls.EXmlViewerPanel();
            this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
            this.menuItemValidation = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.eMenuItem1 = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.menuItemCheckSign = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.tabControl.SuspendLayout();
            this.tabPageEditor.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultMessageList)).BeginInit();
            this.tabPageXml.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(228, 201);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.Text = "ePropertyGrid1";
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.ParentForm = null;
            this.treeView.Size = new System.Drawing.Size(800, 201);
            this.treeView.TabIndex = 3;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageEditor);
            this.tabControl.Controls.Add(this.tabPageXml);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1042, 366);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageEditor
            // 
            this.tabPageEditor.Controls.Add(this.splitter1);
            this.tabPageEditor.Controls.Add(this.panel1);
            this.tabPageEditor.Controls.Add(this.resultMessageList);
            this.tabPageEditor.Location = new System.Drawing.Point(4, 25);
            this.tabPageEditor.Name = "tabPageEditor";
            this.tabPageEditor.Size = new System.Drawing.Size(1034, 337);
            this.tabPageEditor.TabIndex = 0;
            this.tabPageEditor.Text = "Editor";
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 199);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1034, 2);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.treeView);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1034, 201);
            this.panel1.TabIndex = 5;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter2.Location = new System.Drawing.Point(798, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(2, 201);
            this.splitter2.TabIndex = 4;
            this.splitter2.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.splitter3);
            this.panel2.Controls.Add(this.cstTextBox);
            this.panel2.Controls.Add(this.propertyGrid);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(800, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(228, 201);
            this.panel2.TabIndex = 5;
            // 
            // splitter3
            // 
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, -57);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(208, 2);
            this.splitter3.TabIndex = 0;
            this.splitter3.TabStop = false;
            // 
            // cstTextBox
            // 
            this.cstTextBox.BackColor = System.Drawing.Color.LightGray;
            this.cstTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.cstTextBox.Location = new System.Drawing.Point(0, -55);
            this.cstTextBox.Name = "cstTextBox";
            this.cstTextBox.ReadOnly = true;
            this.cstTextBox.Size = new System.Drawing.Size(228, 256);
            this.cstTextBox.TabIndex = 1;
            this.cstTextBox.Text = "";
            this.cstTextBox.WordWrap = false;
            // 
            // resultMessageList
            // 
            this.resultMessageList.Dock = System.Windows.Forms.DockStyle.Top;
            this.resultMessageList.EditStartAction = XPTable.Editors.EditStartAction.None;
            this.resultMessageList.EnableHeaderContextMenu = false;
            this.resultMessageList.EnableWordWrap = true;
            this.resultMessageList.GridLines = XPTable.Models.GridLines.Both;
            this.resultMessageList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.resultMessageList.Location = new System.Drawing.Point(0, 201);
            this.resultMessageList.Name = "resultMessageList";
            this.resultMessageList.SelectionStyle = XPTable.Models.SelectionStyle.ListView;
            this.resultMessageList.Size = new System.Drawing.Size(1034, 136);
            this.resultMessageList.TabIndex = 0;
            this.resultMessageList.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Window;
            // 
            // tabPageXml
            // 
            this.tabPageXml.Controls.Add(this.xmlViewer);
            this.tabPageXml.Location = new System.Drawing.Point(4, 25);
            this.tabPageXml.Name = "tabPageXml";
            this.tabPageXml.Size = new System.Drawing.Size(192, 71);
            this.tabPageXml.TabIndex = 1;
            this.tabPageXml.Text = "XML";
            // 
            // xmlViewer
            // 
            this.xmlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xmlViewer.Location = new System.Drawing.Point(0, 0);
            this.xmlViewer.Name = "xmlViewer";
            this.xmlViewer.ReadOnly = false;
            this.xmlViewer.Size = new System.Drawing.Size(192, 71);
            this.xmlViewer.TabIndex = 0;
            this.xmlViewer.UseNewLine = false;
            // 
            // menuItemFunction
            // 
            this.menuItemFunction.Id = "";
            this.menuItemFunction.Image = null;
            this.menuItemFunction.Index = -1;
            this.menuItemFunction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemValidation,
            this.eMenuItem1,
            this.menuItemCheckSign});
            this.menuItemFunction.ShortCutText = "";
            this.menuItemFunction.Text = "F&unction";
            // 
            // menuItemValidation
            // 
            this.menuItemValidation.Id = "";
            this.menuItemValidation.Image = null;
            this.menuItemValidation.Index = 0;
            this.menuItemValidation.OwnerDraw = true;
            this.menuItemValidation.ShortCutText = "";
            this.menuItemValidation.Text = "Validate Xml";
            this.menuItemValidation.Click += new System.EventHandler(this.menuItemValidation_Click);
            // 
            // eMenuItem1
            // 
            this.eMenuItem1.Id = "";
            this.eMenuItem1.Image = null;
            this.eMenuItem1.Index = 1;
            this.eMenuItem1.OwnerDraw = true;
            this.eMenuItem1.ShortCutText = "";
            this.eMenuItem1.Text = "-";
            // 
            // menuItemCheckSign
            // 
            this.menuItemCheckSign.Id = "";
            this.menuItemCheckSign.Image = null;
            this.menuItemCheckSign.Index = 2;
            this.menuItemCheckSign.OwnerDraw = true;
            this.menuItemCheckSign.ShortCutText = "";
            this.menuItemCheckSign.Text = "Check Signature";
            this.menuItemCheckSign.Click += new System.EventHandler(this.menuItemCheckSign_Click);
            // 
            // DataEditorPanel
            // 
            this.Controls.Add(this.tabControl);
            this.Header = "Evnevia Compliant Data File";
            this.Name = "DataEditorPanel";
            this.Size = new System.Drawing.Size(1042, 366);
            this.Load += new System.EventHandler(this.DataEditorPanel_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageEditor.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultMessageList)).EndInit();
            this.tabPageXml.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Create New data editor panel
        /// </summary>
        public DataEditorPanel()
		{
			InitializeComponent();
			// Registers the Function menu with the host so it appears among the panel's header
			// menus.
			this.HeaderMenuItems.Add(this.menuItemFunction);
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
            // Nodes without a ValueInstance are ignored, so the grid and comment box keep showing
            // the previously selected node.
            if (((CTreeNode.CTreeNodeBase)((CTreeNode.CTreeNodeBase)(e.Node))).ValueInstance != null)
			{
                this.propertyGrid.SelectedObject = ((CTreeNode.CTreeNodeBase)((CTreeNode.CTreeNodeBase)(e.Node))).ValueInstance.AttributeValues;
                this.cstTextBox.Text = ((CTreeNode.CTreeNodeBase)((CTreeNode.CTreeNodeBase)(e.Node))).ValueInstance.SchemaInstance.GetComments().ToString();
            }
		}

		/// <summary>
		/// New Command
		/// </summary>
		/// <param name="strFilter">Filter string</param>
		/// <param name="strDefaultExt">Default extension in the save as dialog</param>
		/// <param name="strInitialDir">Initial directory for the save and open dialog box</param>
		/// <returns>Command Status of New command</returns>
		public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			// Later steps map the root value onto Nodes[0], which relies on this header node being
			// the tree's first node.
			this.treeView.AddChildNode(Guid.Empty, new CTreeNode.SchemaHeaderTreeNode());

			this.SetOpenDialog(strFilter, strDefaultExt, strInitialDir);
			// The chosen file is the schema the new document will follow; cancelling returns
			// before any state below is touched.
			DialogResult dlgResult = this.OpenFileTreeViewDialogBox.ShowDialog();
			if (dlgResult == DialogResult.Cancel) 
				return DialogResult.Cancel;

			this.OpenFileInfo = new FileInfo(this.OpenFileTreeViewDialogBox.FullName);
			// Fills AppInfo for a new document, including the suggested save-as name.
			this.SetNewAppInfo();

			// Integrity check on new a file
			IntegrityValidator ic = new IntegrityValidator();
			// The schema file is checked against the configured schema root folder; any error or
			// failed integrity shows the validator's message and cancels before the old structure
			// is replaced.
			ic.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
            ic.CheckIntegrity(this.OpenFileInfo.FullName);
			if (ic.HasError || !ic.IsIntegrityValid)
			{
				ErrorDialog.Show(this.ParentForm, ic.Message());
				return DialogResult.Cancel;
			}
			ic = null;
			
			SchemaStructure newStructure = new SchemaStructure();
			// Loads the schema from AppInfo.Open, picks its root element and initializes values,
			// giving a value tree with no document behind it.
			newStructure.LoadSchema(this.AppInfo.Open);
			newStructure.SelectRootElement();
			newStructure.InitValue();
			// These EvneviaInfo settings supply the namespace and schema location that BuildXml
			// later writes into the root element.
			this.EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
            this.EvneviaInfo.SetSchemaVersionAndNamespace(newStructure.XmlSchema);
			this.EvneviaInfo.SetRemainFile(this.AppInfo.Open);
			this.structure = newStructure;

			CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNode.CTreeNodeBase)this.treeView.Nodes[0], newStructure.RootValue);
			// The handler is attached before IsDirty is set, so the panel's own IsDirty follows; a
			// new document starts dirty while an opened one starts clean.
			newStructure.RootValue.DirtyChanged += RootValue_DirtyChanged;
			newStructure.RootValue.IsDirty = true;

			this.treeView.SelectedNode = this.treeView.Nodes[0];
			// A new document has no data file yet, so no attachment folder is given to the tree.
			this.treeView.AttachmentDSFolder = string.Empty;
			this.treeView.Invalidate();

			return dlgResult;
		}

		/// <summary>
		/// Keeps the panel's IsDirty in step with the root value's dirty flag once a structure is
		/// loaded.
		/// </summary>
		private void RootValue_DirtyChanged(object sender, bool bDirty)
		{
			this.IsDirty = bDirty;
		}

		/// <summary>
		/// Set the new application info
		/// </summary>
		public override void SetNewAppInfo()
		{
			base.SetNewAppInfo();

			CAppConfiguration cConfig = ComposerConfigHelper.GetAppConfiguration();

			// The middle part is literal text; e.g. country "XX", agent "A1" and SingleName
			// "order" give "XX-A1-PROJECT_ID-order.xml".
			this.AppInfo.SaveAs = cConfig.CCountryCode + "-" + cConfig.CAgentCode + "-" + "PROJECT_ID-" + this.AppInfo.SingleName + ".xml";
		}

        /// <summary>
        /// Delegates to the domain-data attachment helper; the result is handed to the tree as its
        /// attachment folder.
        /// </summary>
        private string ConstructAttachmentDSFolderFromDDFile(string ddFile)
        {
               
            string attachmentDSFolder = String.Empty;

            attachmentDSFolder = DomainDataAttachmentHelper.GetDomainDataFileDSFolder(ddFile);

            return attachmentDSFolder;

        }

		/// <summary>
		/// Operation for menu item Open
		/// </summary>
		public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
            try
            {
                // The data file path is kept here because AppInfo.Open is later overwritten with
                // the schema path.
                string ddFilePath = string.Empty;

                this.treeView.AddChildNode(Guid.Empty, new CTreeNode.SchemaHeaderTreeNode());
                // The base command shows the open dialog and puts the chosen data file in
                // AppInfo.Open.
                DialogResult dlgResult = base.DoOpenCommand(strFilter, strDefaultExt, strInitialDir);
                if (dlgResult == DialogResult.OK)
                {
                    ddFilePath = base.AppInfo.Open;

                    // The data file is validated with messages shown; a failed integrity check
                    // turns the result into Cancel so nothing is loaded.
                    if (!IntegrityAndXmlValidation(base.AppInfo.Open, true))
                        dlgResult = DialogResult.Cancel;

                    if (dlgResult != DialogResult.Cancel)
                    {
                        SchemaStructure newStructure = new SchemaStructure();
                        // The document is loaded first because the schema location is read from
                        // its root element.
                        newStructure.LoadXmlDocument(base.AppInfo.Open);
                        this.EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
                        this.EvneviaInfo.SetDataVersionAndNamespace(newStructure.ValueDocument.DocumentElement);
                        // Maps the schema location found in the data to a local schema file, which
                        // then replaces the data path in AppInfo.Open.
                        this.AppInfo.Open = this.EvneviaInfo.GetMapFile(this.EvneviaInfo.GetSchemaLocationFromXmlElement(newStructure.ValueDocument.DocumentElement));
                        this.EvneviaInfo.SetRemainFile(this.AppInfo.Open);
                        newStructure.LoadSchema(this.AppInfo.Open);
                        // Selects the schema element matching the document root, then LoadValue
                        // fills the value tree from the document.
                        newStructure.SelectRootElement(newStructure.XmlDocumentRoot);
                        newStructure.LoadValue();
                        this.structure = newStructure;

                        CAppConfiguration cConfig = ComposerConfigHelper.GetAppConfiguration();

                        FileInfo file = new FileInfo(this.AppInfo.Open);
                        // Here the save-as name takes the schema file's name without extension,
                        // e.g. schema "Order.xsd" with "XX" and "A1" gives
                        // "XX-A1-PROJECT_ID-Order.xml".
                        this.AppInfo.SaveAs = cConfig.CCountryCode + "-" + cConfig.CAgentCode + "-" + "PROJECT_ID-" + Path.GetFileNameWithoutExtension(file.Name) + ".xml";
                        CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNode.CTreeNodeBase)this.treeView.Nodes[0], newStructure.RootValue);
                        newStructure.RootValue.DirtyChanged += RootValue_DirtyChanged;
                        // An opened document starts clean.
                        newStructure.RootValue.IsDirty = false;
                        this.treeView.SelectedNode = this.treeView.Nodes[0];
                        // The attachment folder is derived from the data file path saved before
                        // AppInfo.Open changed.
                        this.treeView.AttachmentDSFolder = ConstructAttachmentDSFolderFromDDFile(ddFilePath);

                        this.treeView.Invalidate();
                    }
                }

                return dlgResult;
            }
            catch (Exception ex)
            {
                // Any failure during open is logged and shown, and the method reports Cancel.
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
                return DialogResult.Cancel;
            }


		}

        /// <summary>
        /// To bind the XML to the tree node data-binding
        /// </summary>
        /// <param name="doc">XML document</param>
        public void BindXml(XmlDocument doc)
        {
            // Only the children of the first node are cleared, so the header node stays and is
            // reused for mapping.
            if (this.treeView.Nodes[0].Nodes.Count > 0)
                this.treeView.Nodes[0].Nodes.Clear();

            SchemaStructure newStructure = new SchemaStructure();
            newStructure.LoadXmlDocument(doc);
			
            // Reuses the schema path already in AppInfo.Open and leaves EvneviaInfo and the save
            // name unchanged, so it must follow a successful new or open.
            newStructure.LoadSchema(this.AppInfo.Open);

			newStructure.SelectRootElement(newStructure.XmlDocumentRoot);
            newStructure.LoadValue();
            this.structure = newStructure;
            CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNode.CTreeNodeBase)this.treeView.Nodes[0], newStructure.RootValue);
        }

		public void ShowErrorList(ResultMessageCollection errList)
		{
            try
            {
                // A null list is ignored; errors while loading it are logged and shown rather than
                // thrown.
                if (errList != null)
                    this.resultMessageList.LoadError(errList);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
		}

        /// <summary>
        /// Check document XML embedded with digital signature.
        /// </summary>
        /// <returns></returns>
        private DialogResult CheckDigitalSignature()
        {
            // Starts as Yes, so a valid signature or none at all lets the caller go on; only an
            // invalid one asks the user.
            DialogResult dlgResult = DialogResult.Yes;

            this.ParentForm.Cursor = Cursors.WaitCursor;
            XmlDocument xmlToBeVerify = new XmlDocument();
            // Checks the same serialization the save writes, with empty values dropped or
            // short-tagged.
            xmlToBeVerify.LoadXml(this.BuildXml(true, true));
            DigitalSignatureVerificationEnum verificationResult = SignatureEngine.CheckSignature(xmlToBeVerify);
            this.ParentForm.Cursor = Cursors.Default;
            if (verificationResult == DigitalSignatureVerificationEnum.InvalidDigitalSignature)
            {
                AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
                string warningMessage = "The digital signature is invalid. Do you still continue?";

                // The warning text comes from the language table under "W-2532"; the English text
                // stays when there is no configuration or the lookup gives null.
                if (appConfigSetting != null)
                    warningMessage =

                        Common.DetermineValueHelper.NullVal.IfNullStringVal(

                        LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
                        appConfigSetting.LanguageCaptionDataTable,
                        appConfigSetting.LanguageCode,
                        appConfigSetting.ApplicationName,
                        "W-2532"), warningMessage);

                // Yes lets the save continue; No makes the callers cancel.
                dlgResult = MessageBoxComponent.MsgBox.Show(ParentForm,
                            warningMessage,
                            MessageBoxComponent.DialogType.Question,
                            "Warning",
                            false,
                            System.Windows.Forms.MessageBoxButtons.YesNo);
            }
            return dlgResult;
        }


        /// <summary>
		/// Operation for menu item Save
		/// </summary>
		public override DialogResult DoSaveCommand()
		{
            // The parameterless save always checks the signature and shows the error list.
            return DoSaveCommand(true, true);
		}

        /// <summary>
        /// generics prudcts save command process with extension inheritance
        /// </summary>
        /// <param name="checkSignatureBeforeSave"></param>
        /// <param name="showErrorList"></param>
        /// <returns></returns>
        public DialogResult DoSaveCommand(bool checkSignatureBeforeSave, bool showErrorList)
		{
			// The base command returns None when this panel must write the file; any other result
			// is returned unchanged without writing.
			DialogResult dlgResult = base.DoSaveCommand();
			if (dlgResult == DialogResult.None)
			{
				bool blSave = true;

				// When configured, a confirmation box appears first; any answer other than OK
				// cancels.
				if (ComposerConfigHelper.GetAppConfiguration().CShowMessage)
				{
					CSaveMessageBox msgBox = new CSaveMessageBox();
					// Any answer other than OK cancels the save, and the method returns Cancel so
					// that a closing document stays open.
					if( msgBox.ShowDialog() != DialogResult.OK )
					{
						blSave = false;
						dlgResult = DialogResult.Cancel;
					}
				}
				
				if (blSave) 
				{
					bool proceedToSave = true;

					// check digital signature
					if (checkSignatureBeforeSave)
						if (this.CheckDigitalSignature() != DialogResult.Yes)
						{
							// Declining the invalid-signature warning cancels the save and leaves
							// the file and dirty flag unchanged.
							proceedToSave = false;
							dlgResult = DialogResult.Cancel;
						}

					if (proceedToSave)
					{
						// Writes to AppInfo.Save after validation; the title is refreshed so it
						// reflects the saved state.
						this.BuildXml(this.AppInfo.Save, showErrorList);
						this.ParentForm.Text = this.GetHeader();						
					}

				}

			}

			// Reset on every path, including the cancelled ones.
			this.ParentForm.Cursor = Cursors.Default;
			return dlgResult;
		}
        /// <summary>
		/// Operation for menu item Save As
		/// </summary>
		public override DialogResult DoSaveAsCommand()
        {
            return DoSaveAsCommand(true, true);
        }

        /// <summary>
        /// extension class save as command 
        /// </summary>
        /// <param name="checkSignatureBeforeSave"></param>
        /// <param name="showErrorList"></param>
        /// <returns></returns>
        public DialogResult DoSaveAsCommand(bool checkSignatureBeforeSave,bool showErrorList)
		{

			CSaveMessageBox msgBox;

			// Unlike DoSaveCommand, only Cancel aborts here; any other answer from the
			// confirmation box continues.
			if (ComposerConfigHelper.GetAppConfiguration().CShowMessage)
			{
				msgBox = new CSaveMessageBox();
				if( msgBox.ShowDialog() == DialogResult.Cancel )
				{
					return DialogResult.Cancel;
				}
			}
			//default to the current directory
			this.SetSaveDialog("Xml files (*.xml)|*.xml", ".xml", System.IO.Directory.GetCurrentDirectory());
			// The base dialog returns OK once the user picks a target; other results skip writing
			// and are returned as they are.
			DialogResult dlgResult = base.DoSaveAsCommand();
            if (dlgResult == DialogResult.OK)
            {
                bool proceedToSave = true;

                // check digital signature
                if (checkSignatureBeforeSave)
                    if (this.CheckDigitalSignature() != DialogResult.Yes)
                    {
                        // An invalid signature the user does not accept cancels save-as after the
                        // file was chosen, writing nothing.
                        proceedToSave = false;
                        dlgResult = DialogResult.Cancel;
                    }

                if (proceedToSave)
                {
                    this.BuildXml(this.AppInfo.Save, showErrorList);
                    this.ParentForm.Text = this.GetHeader();					
                }
            }
			return dlgResult;
		}

		/// <summary>
		/// Operation for menu item Print Preview
		/// </summary>
		public override void DoPrintPreviewCommand()
		{
			// Loading the built XML replaces whatever the XML tab held before it is previewed.
			this.xmlViewer.LoadXml(this.BuildXml(true, true));
			this.xmlViewer.PrintPreview();

			base.DoPrintPreviewCommand();
		}

		/// <summary>
		/// Operation for menu item Print
		/// </summary>
		public override void DoPrintCommand()
		{
			// Prints the same serialization used for preview, not the XML tab's current text.
			this.xmlViewer.LoadXml(this.BuildXml(true, true));
			this.xmlViewer.Print();
		}

        /// <summary>
        /// Add new buttons on the toolbar
        /// </summary>
        /// <param name="toolbar">Target toolbar</param>
        public override void AddToolBarButtons(ToolBar toolbar)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();

            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();


            string key = string.Empty;
            string capTion = string.Empty;
            string tooltip = string.Empty;


            // Key example: "toolBar.ToolBarButton(" plus the validate command's number plus ")";
            // only the tooltip is used for the button.
            key = string.Format("{0}({1})", ToolBarButtonCaptionKey, ((int)CToolBarCommandItem.ValidateCommandState).ToString());
            LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(
                appConfigSetting.LanguageCaptionDataTable,
                appConfigSetting.LanguageCode,
                base.Name,
                key,
                ref capTion,
                ref tooltip);

            // The icon is an embedded resource of this assembly and is also set on the menu item.
            this.menuItemValidation.Image = GetBitmap(myAssembly, "Evnevia.Composer.Validation.ico");
            base.CreateButton(toolbar, this.menuItemValidation.Image, (int)CToolBarCommandItem.ValidateCommandState, tooltip);

            // The signature button is only added when its menu item is visible;
            // RemoveToolBarButtons tests the same flag, so it must not change between adding and
            // removing.
            if (menuItemCheckSign.Visible == true)
            {                
                key = string.Format("{0}({1})", ToolBarButtonCaptionKey, ((int)CToolBarCommandItem.CheckSignCommandState).ToString());
                LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(
                    appConfigSetting.LanguageCaptionDataTable,
                    appConfigSetting.LanguageCode,
                    base.Name,
                    key,
                    ref capTion,
                    ref tooltip);
                this.menuItemCheckSign.Image = GetBitmap(myAssembly, "Evnevia.Composer.Signature.ico");                
                base.CreateButton(toolbar, this.menuItemCheckSign.Image, (int)CToolBarCommandItem.CheckSignCommandState, tooltip);
            }

            // The panel's buttons are added before the base's, which fixes their positions for the
            // hard-coded indexes used in removal and click handling.
            base.AddToolBarButtons(toolbar);

        }

		/// <summary>
		/// Remove toolbar buttons
		/// </summary>
		/// <param name="toolbar">Target toolbar</param>
		public override void RemoveToolBarButtons(ToolBar toolbar)
		{
			if (menuItemCheckSign.Visible == true) 
			{
                // Removes the higher indexes first so the first removal does not shift the second;
                // these indexes must match where AddToolBarButtons places the buttons.
                toolbar.ImageList.Images.RemoveAt(6);
                toolbar.Buttons.RemoveAt(8);
			}
            toolbar.ImageList.Images.RemoveAt(5);
            toolbar.Buttons.RemoveAt(7);
			base.RemoveToolBarButtons(toolbar);
		}

		/// <summary>
		/// Deal with toolbar click event
		/// </summary>
		/// <param name="e">Event args</param>
		public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
		{
            // Image 5 is the validation button and image 6 the signature button; other buttons are
            // left to other handlers.
            if (e.Button.ImageIndex == 5)
				this.menuItemValidation.PerformClick();
            else if (e.Button.ImageIndex == 6)
				this.menuItemCheckSign.PerformClick();
		}

		/// <summary>
		/// Build the XML to save
		/// </summary>
		/// <param name="strFile">String path to save the file</param>
		public void BuildXml(string strFile, bool showErrorList)
		{
			// The string is parsed before validation, so malformed output throws an XmlException
			// here and nothing is written.
			string strXml = this.BuildXml(true, true);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(strXml);

            // Validation passes → save; fails with showErrorList → ask the user; fails without
            // showErrorList → save without asking.
            if (!IntegrityAndXmlValidation(doc, showErrorList) && showErrorList)
            {
                //when show error list is true, and integrity validation has problem, we need user confirmation
				if (ConfirmDialog.ShowYesNo("Save file confirmation", "Your xml data content has problem.  Do you still want to save it ?") == DialogResult.Yes)
					SaveXml(strXml, strFile);
            }else
               SaveXml(strXml, strFile);
			
		}

		/// <summary>
		/// Integrity and xml validation process 
		/// </summary>
		/// <param name="icObj">Integrity validator class</param>
		/// <param name="showErrorList">Flag to show error list</param>
        /// <returns></returns>
		private bool IntegrityAndXmlValidationProcess(IntegrityValidator icObj, bool showErrorList)
		{
            bool validationPassed = true;

            try
            {
                // A null validator counts as passing.
                if (icObj == null)
                {
                    return true;
                }

                ResultMessageCollection integrityCheckResult = new ResultMessageCollection();
                integrityCheckResult.Add(null, "Xml data validation process", "Start schema integrity and xml data validation......");
                // Integrity failures always go to the result list and an error dialog, whatever
                // showErrorList says, and are the only case that returns false.
                if (icObj.HasError || !icObj.IsIntegrityValid)                                        
                {                                        
                    foreach (ValidationItem validationItem in icObj.ValidationItems)
                    {
                        integrityCheckResult.Add(null, string.Empty, string.Format("Critical / integrity check error: {0}", validationItem.Message));
                    }                   
                    this.resultMessageList.LoadError(integrityCheckResult);
                    ErrorDialog.Show(this.ParentForm, icObj.Message());
                    validationPassed = false;
                }

                if (validationPassed)
                {
                    // Schema-validity errors are listed and warned about but still return true, so
                    // open and save go on with non-compliant data.
                    if (!icObj.IsXmlValid)
                    {
                        foreach (ValidationItem validationItem in icObj.ValidationItems)
                        {
                            integrityCheckResult.Add(null, string.Empty, string.Format("Error: {0}", validationItem.Message));
                        }                        
                        if (showErrorList) 
                            WarningDialog.Show(this.ParentForm, "The xml data file is not compliant to the schema.");
                    }                                        
                    else
                        integrityCheckResult.Add(null, "Xml data validation process", "Finished integrity checking and data validation without any error.");
                    integrityCheckResult.Add(null, "Xml data validation process", "End.");
                    // The full message log is shown only when showErrorList is set.
                    if (showErrorList)
                        this.resultMessageList.LoadError(integrityCheckResult);
                }
               
            }
            catch (Exception ex)
            {
                // If an exception occurs, it is logged and shown, and the value returned is
                // whatever validationPassed held at that moment.
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            return validationPassed;

		}

		/// <summary>
		/// Integrity and xml validation process 
		/// </summary>
		/// <param name="xDoc">XML document to be checked</param>
		/// <param name="showErrorList">Flag to show error list</param>
        /// <returns></returns>
		private bool IntegrityAndXmlValidation(XmlDocument xDoc, bool showErrorList)
		{
            bool validationPassed = true;
            try
            {
                // Validates an in-memory document; used for save, the Validate menu and reload.
                IntegrityValidator icObj = new IntegrityValidator();
                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xDoc);
                validationPassed = this.IntegrityAndXmlValidationProcess(icObj, showErrorList);
                
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            // Stays true if the validator throws, since the error is only logged and shown.
            return validationPassed;            
		}

		/// <summary>
		/// Integrity and xml validation process 
		/// </summary>
		/// <param name="xmlFile">XML file to be checked</param>
		/// <param name="showErrorList">Flag to show error list</param>
        /// <returns></returns>
		private bool IntegrityAndXmlValidation(string xmlFile, bool showErrorList)
		{
            bool validationPassed = true;

            try
            {
                IntegrityValidator icObj = new IntegrityValidator();
                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                // Validates a file on disk; used by DoOpenCommand before the file is loaded.
                icObj.ValidateXmlDocument(xmlFile);
                validationPassed = this.IntegrityAndXmlValidationProcess(icObj, showErrorList);
               
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }

            return validationPassed;

		}

        private void SaveXml(string strXml, string strFile)
		{
			// File.CreateText creates or overwrites the file and writes UTF-8 text.
			StreamWriter sw = System.IO.File.CreateText(strFile);
			sw.Write(strXml);
			sw.Close();
			//Set the dirty flag
			this.IsDirty = false;
		}

		/// <summary>
		/// Build the XML
		/// </summary>
		/// <returns>Xml string</returns>
		public string BuildXml(bool noElementTagForEmptyValue, bool shortTagForEmptyValue)
		{
			string strXml = string.Empty;
            // Two parallel lists of root attribute names and values: each name at index i pairs
            // with the value at index i, so they must grow together.
            ArrayList NstructureColeectionList = new ArrayList();
            ArrayList schemaLocationList = new ArrayList();

            AppConfigSetting gConfig = AppConfigSetting.GetInstance();
			NstructureColeectionList.Add(gConfig.W3CXmlNS + ":" + gConfig.W3CXmlNSVariable);
			schemaLocationList.Add(gConfig.W3CNamespace);
			
			// The default xmlns is added only when a namespace is known, so the lists hold two
			// entries without it and three with it.
			if (!CheckNullEmptyString.IsNullEmptyString(this.EvneviaInfo.Namespace))
			{
				NstructureColeectionList.Add("xmlns");
				schemaLocationList.Add(this.EvneviaInfo.Namespace);
			}

			NstructureColeectionList.Add("schemaLocation");
			schemaLocationList.Add(this.EvneviaInfo.GetSchemaLocation());

			// The flags choose how empty values are written: saving, printing and checks pass
			// true, true, while the XML tab passes false, false.
			strXml = this.structure.RootValue.CreateXmlResult(NstructureColeectionList, schemaLocationList,
                                            noElementTagForEmptyValue, shortTagForEmptyValue);

			return strXml;
		}

        private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Refreshes the grid so an edited node label shows in the displayed attributes.
			this.propertyGrid.Refresh();
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.tabControl.SelectedTab.Equals(this.tabPageXml))
			{
                // Rebuilds the XML from the structure each time the tab is selected, replacing any
                // unsaved text edits in the viewer.
                this.xmlViewer.LoadXml(this.BuildXml(false, false));
				this.tabPageXml.Focus();
			}
            else if (this.tabControl.SelectedTab.Equals(this.tabPageEditor) && this.xmlViewer.IsUserInteractModified)
            {
                // reload the tree view
                if (QuestionYesNoDialog.Show(this.ParentForm, "Xml data is changed by user in xml viewer, reload the data tree view content ?") == DialogResult.Yes)
                    this.ReloadTreeViewContent();
                this.tabPageEditor.Focus();
            }
		}

        private void ReloadTreeViewContent()
        {
            try
            {
                if (this.ParentForm != null)
                    this.ParentForm.Cursor = Cursors.AppStarting;

                // All nodes are dropped and the header node is added again, so a parse failure
                // below leaves only the header node.
                this.treeView.Nodes.Clear();
                this.treeView.AddChildNode(Guid.Empty, new CTreeNode.SchemaHeaderTreeNode());

                // reload xml document
                XmlDocument newXml = new XmlDocument();
                newXml.PreserveWhitespace = false;
                // Whitespace is not preserved when the viewer text is parsed; malformed text
                // throws, and the error is logged and shown.
                newXml.LoadXml(this.xmlViewer.Text);

                SchemaStructure newStructure = new SchemaStructure();
                newStructure.LoadXmlDocument(newXml);
                this.EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
                this.EvneviaInfo.SetDataVersionAndNamespace(newStructure.ValueDocument.DocumentElement);
                // Follows the same steps as DoOpenCommand, resolving the schema from the edited
                // root element's schema location.
                this.AppInfo.Open = this.EvneviaInfo.GetMapFile(this.EvneviaInfo.GetSchemaLocationFromXmlElement(newStructure.ValueDocument.DocumentElement));
                this.EvneviaInfo.SetRemainFile(this.AppInfo.Open);
                newStructure.LoadSchema(this.AppInfo.Open);
                newStructure.SelectRootElement(newStructure.XmlDocumentRoot);
                newStructure.LoadValue();
                this.structure = newStructure;

                CAppConfiguration cConfig = ComposerConfigHelper.GetAppConfiguration();

                FileInfo file = new FileInfo(this.AppInfo.Open);
                this.AppInfo.SaveAs = cConfig.CCountryCode + "-" + cConfig.CAgentCode + "-" + "PROJECT_ID-" + Path.GetFileNameWithoutExtension(file.Name) + ".xml";
                CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNode.CTreeNodeBase)this.treeView.Nodes[0], newStructure.RootValue);
                newStructure.RootValue.DirtyChanged += RootValue_DirtyChanged;
                newStructure.RootValue.IsDirty = false;

                // do validation
                newXml.LoadXml(this.BuildXml(true, true));
                this.IntegrityAndXmlValidation(newXml, true);
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodInfo.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            finally
            {
                if (this.ParentForm != null)
                    this.ParentForm.Cursor = Cursors.Default;
            }
        }

        private void menuItemValidation_Click(object sender, System.EventArgs e)
		{
            Cursor previousCursor = null;
			try
			{
                // The previous cursor is kept so the finally block can restore it.
                if (this.ParentForm != null)
                {
                    previousCursor = this.ParentForm.Cursor;
                    this.ParentForm.Cursor = Cursors.WaitCursor;
                }
				//Need set the focus
				if (!this.tabPageEditor.Focused)
				{
					this.tabControl.SelectedTab = this.tabPageEditor;
					this.Invalidate();
				}
				XmlDocument doc = new XmlDocument();
                doc.LoadXml(this.BuildXml(true, true));
                // Shows the full message list; the result is not used here.
                this.IntegrityAndXmlValidation(doc, true);
			}
			catch (System.Exception ex)
			{
                // Errors here are shown with tracing details but not logged.
                ErrorDialog.Show(this.ParentForm, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
			}
            finally
            {
                // Errors while restoring the cursor are swallowed so they cannot hide the original
                // outcome.
                try
                {
                    if (previousCursor != null && this.ParentForm != null)
                        this.ParentForm.Cursor = previousCursor;
                    else if (this.ParentForm != null)
                        this.ParentForm.Cursor = Cursors.Default;
                }
                catch { }
            }
		}

        private void menuItemCheckSign_Click(object sender, System.EventArgs e)
        {
            Cursor previousCursor = this.ParentForm.Cursor;
            try
            {
                this.ParentForm.Cursor = Cursors.WaitCursor;

                string signedBy = String.Empty;

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(this.BuildXml(true, true));

                // Checks the built XML and returns, through signedBy, the name reported for the
                // signed tag.
                DigitalSignatureVerificationEnum verified = SignatureEngine.CheckSignature(doc, out signedBy);
                string signuatureCheckResult = string.Empty;

                // Results other than these three leave the message empty, so no dialog appears.
                switch (verified)
                {
                    case DigitalSignatureVerificationEnum.ValidDigitalSignature:
                        signuatureCheckResult = string.Format("'{0}' tag contains the valid digital signature.", signedBy);
                        break;
                    case DigitalSignatureVerificationEnum.InvalidDigitalSignature:
                        signuatureCheckResult = "The digital signature is *INVALID*.";
                        break;
                    case DigitalSignatureVerificationEnum.NoDigitalSignatureTag:
                        signuatureCheckResult = "There is no digital signature.";
                        break;
                }

                if (!CheckNullEmptyString.IsNullEmptyString(signuatureCheckResult))
                    InformationDialog.Show(signuatureCheckResult);
            }
            catch (System.Exception ex)
            {
                ErrorDialog.Show(this.ParentForm, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
            }
            finally
            {
                // Restores the cursor saved before the check, whether it succeeded or failed.
                this.ParentForm.Cursor = previousCursor;
            }
        }

        private void DataEditorPanel_Load(object sender, System.EventArgs e)
        {
            // Applies the language-table captions to the controls when the panel loads.
            LoadControlsCaption();
        }
    }
}
