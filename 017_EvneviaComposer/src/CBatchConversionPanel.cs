/*
 * Hosts a batch conversion editor above a result message list, with a splitter between them, and
 * runs file conversions for every box defined on the editor. The Convert menu item or toolbar
 * button first checks each box's input folder, output folder and protocol file. If all pass, it
 * converts every matching file in each input folder into the output folder. XML inputs and XML
 * outputs go through integrity and schema validation, and an output that fails is deleted. New,
 * Open and Save load or persist the box definitions in one fixed batch file, and the panel's dirty
 * flag follows the editor's. Progress messages build up in a reused collection that is flushed to
 * the list and then cleared.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using Evnevia.UI;
using Evnevia.Data;
using Evnevia.Designer;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.AppSettingConfiguration;
using Evnevia.ComposerCommon;

using Evnevia.Conversion;

using Evnevia.Composer.Configuration;
using Evnevia.Composer.GlobalVariables;

using Common.FileHelper;
using LoggerHelper = Common.LoggerHelper;

namespace Evnevia.Composer
{
	public class CBatchConversionPanel : FormPanel
	{
        /// <summary>
        /// Prefix of the language caption key for toolbar buttons; with index 5 it becomes
        /// "toolBar.ToolBarButton(5)".
        /// </summary>
        private const String ToolBarButtonCaptionKey = "toolBar.ToolBarButton";

        private FolderBrowserDialog folderBrowserDialog;
        private Evnevia.UI.Controls.EMenus.EMenuItemHeader menuItemFunction;
        private Evnevia.UI.Controls.EMenus.EMenuItem menuItemConvert;

        private Evnevia.UI.Controls.MessageControls.ResultMessageList listViewResult;
        private System.Windows.Forms.ColumnHeader columnHeaderSource;
        private System.Windows.Forms.ColumnHeader columnHeaderDesc;

        private Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionPage batchConversionPage;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;

        /// <summary>
        /// Width of a vertical scroll bar plus two pixels, computed once per instance from system
        /// metrics.
        /// </summary>
        private int DefaultRightSideWidthGap = SystemInformation.VerticalScrollBarWidth + 2;

 		/// <summary>
 		/// InitializeComponent must run first so that menuItemFunction exists before it is
 		/// registered with the host's header menus.
 		/// </summary>
 		public CBatchConversionPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
	
            // Adds the Function menu, which carries the Convert item, to the menus the host shows
            // for this panel.
            this.HeaderMenuItems.Add(menuItemFunction);

		}

		/// <summary>
		/// Designer-generated layout. The page is docked to the top, the splitter sits below it and
		/// the result list fills the rest of panel1. Events wire the page's dirty flag, the Convert
		/// click, result double-clicks, splitter moves, panel resizing and Load.
		/// </summary>
		private void InitializeComponent()
		{
            this.batchConversionPage = new Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionPage();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
            this.menuItemConvert = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.listViewResult = new Evnevia.UI.Controls.MessageControls.ResultMessageList();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDesc = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.listViewResult)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // batchConversionPage
            // 
            this.batchConversionPage.BackColor = System.Drawing.SystemColors.Control;
            this.batchConversionPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.batchConversionPage.InitialPath = "";
            this.batchConversionPage.IsDirty = false;
            this.batchConversionPage.Location = new System.Drawing.Point(0, 0);
            this.batchConversionPage.Name = "batchConversionPage";
            this.batchConversionPage.SelectedBox = null;
            this.batchConversionPage.Size = new System.Drawing.Size(987, 458);
            this.batchConversionPage.TabIndex = 0;
            this.batchConversionPage.DirtyChanged += new Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionPanelDirtyChangedEventHandler(this.batchConversionPage_DirtyChanged);
            // 
            // menuItemFunction
            // 
            this.menuItemFunction.Id = "";
            this.menuItemFunction.Image = null;
            this.menuItemFunction.Index = -1;
            this.menuItemFunction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemConvert});
            this.menuItemFunction.ShortCutText = "";
            this.menuItemFunction.Text = "F&unction";
            // 
            // menuItemConvert
            // 
            this.menuItemConvert.Id = "";
            this.menuItemConvert.Image = null;
            this.menuItemConvert.Index = 0;
            this.menuItemConvert.OwnerDraw = true;
            this.menuItemConvert.ShortCutText = "";
            this.menuItemConvert.Text = "Convert";
            this.menuItemConvert.Click += new System.EventHandler(this.menuItemConvert_Click);
            // 
            // listViewResult
            // 
            this.listViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewResult.EditStartAction = XPTable.Editors.EditStartAction.DoubleClick;
            this.listViewResult.EnableHeaderContextMenu = false;
            this.listViewResult.EnableWordWrap = true;
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.GridLines = XPTable.Models.GridLines.Both;
            this.listViewResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewResult.Location = new System.Drawing.Point(0, 458);
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.listViewResult.Size = new System.Drawing.Size(987, 160);
            this.listViewResult.TabIndex = 2;
            this.listViewResult.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Window;
            this.listViewResult.ResultDoubleClicked += new Evnevia.UI.Controls.MessageControls.ResultDoubleClickedEventHandler(this.listViewResult_ResultDoubleClicked);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Source";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 810;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 458);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(987, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // columnHeaderSource
            // 
            this.columnHeaderSource.Text = "Source";
            this.columnHeaderSource.Width = 200;
            // 
            // columnHeaderDesc
            // 
            this.columnHeaderDesc.Text = "Description";
            this.columnHeaderDesc.Width = 700;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.listViewResult);
            this.panel1.Controls.Add(this.batchConversionPage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(991, 622);
            this.panel1.TabIndex = 4;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // CBatchConversionPanel
            // 
            this.Controls.Add(this.panel1);
            this.Header = "Conversion";
            this.Name = "CBatchConversionPanel";
            this.Size = new System.Drawing.Size(991, 622);
            this.Load += new System.EventHandler(this.CConversionPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listViewResult)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        /// <summary>
        /// Copies the editor's dirty state onto the panel so the host sees unsaved box edits.
        /// </summary>
        private void batchConversionPage_DirtyChanged(object sender, bool bDirty)
        {
            this.IsDirty = bDirty;
        }

        /// <summary>
        /// The filter, extension and directory arguments are not used. It refreshes the schema root
        /// from configuration, points the editor there and marks the panel dirty, so the new
        /// definition counts as unsaved.
        /// </summary>
        public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
            EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();

            batchConversionPage.InitialPath = EvneviaInfo.RootDirectory;

            this.IsDirty = true;

            return DialogResult.OK;
        }

        /// <summary>
        /// Always loads the fixed file ComposerUtil.BatchConversionFile rather than a chosen file.
        /// The initial path is set before the boxes are bound, and the panel ends up clean.
        /// </summary>
        public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
                EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();

                batchConversionPage.InitialPath = EvneviaInfo.RootDirectory;

                Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversion batchConversion = Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversion.LoadFrom(ComposerUtil.BatchConversionFile);
                batchConversionPage.BindBoxes(batchConversion.BatchConversionInfos);

                this.IsDirty = false;

            return DialogResult.OK;
        }

        /// <summary>
        /// Writes the editor's current box definitions back to the same fixed file that
        /// DoOpenCommand reads, then clears the dirty flag.
        /// </summary>
        public override DialogResult DoSaveCommand()
        {
            Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversion.SaveAs(ComposerUtil.BatchConversionFile, batchConversionPage.GetBatchConversionInfos());

            this.IsDirty = false;

            return DialogResult.OK;
        }

        /// <summary>
        /// The number 5 serves both as the caption key index and as the toolbar image index of the
        /// Convert button. HandleAdditionToolBarButtonClick and RemoveToolBarButtons rely on that
        /// same index.
        /// </summary>
        public override void AddToolBarButtons(ToolBar toolbar)
        {
            Assembly a = Assembly.GetExecutingAssembly();
            AppConfigSetting configSetting = AppConfigSetting.GetInstance();

            //Convert
            String langCode = String.Empty;
            String strCaption = String.Empty;
            String ttCaption = String.Empty;
            // Builds the key "toolBar.ToolBarButton(5)", which is used to look up the caption and
            // tooltip in the configured language table.
            langCode = String.Format("{0}({1})", ToolBarButtonCaptionKey, 5.ToString());
            LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(configSetting.LanguageCaptionDataTable, configSetting.LanguageCode, Name, langCode, ref strCaption, ref ttCaption);
            // The icon comes from an embedded resource of this assembly and is shared by the menu
            // item and the toolbar button.
            this.menuItemConvert.Image = GetBitmap(a, "Evnevia.Composer.Build.ico");
            CreateButton(toolbar, this.menuItemConvert.Image, 5, ttCaption);

            base.AddToolBarButtons(toolbar);
        }

        /// <summary>
        /// Expects the Convert button added by AddToolBarButtons: it removes image 5 and button 7,
        /// the button index being the image index plus two.
        /// </summary>
        public override void RemoveToolBarButtons(ToolBar toolbar)
        {
            toolbar.ImageList.Images.RemoveAt(5);
            toolbar.Buttons.RemoveAt(5 + 2);

            base.RemoveToolBarButtons(toolbar);
        }

        public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
        {
            // A toolbar click on image 5 is routed through PerformClick, so it takes the same
            // validate-then-convert path as the menu item. Other indices are ignored here.
            if (e.Button.ImageIndex == 5) {
                this.menuItemConvert.PerformClick();
                return;
            }
        }

        private void menuItemConvert_Click(object sender, System.EventArgs e)
        {
            // Nothing is converted if any box fails the field checks; those errors are already
            // loaded into the list at that point.
            if (!ValidateBeforeConvert()) return;

            StartConvert();
        }

        
        /// <returns>false if there is any error, return true. otherwise</returns>
        private bool IntegrityAndXmlValidationProcess(MineNor.IntegrityValidation.IntegrityValidator icObj)
        {
            // Turns a validator's results into list messages. An integrity failure (HasError or
            // not IsIntegrityValid) is fatal: it shows an error dialog and returns false. XML
            // schema errors only raise a warning and still return true. A null validator returns
            // true and adds nothing.
            bool isSuccessful = true;

            try
            {
                if (icObj != null)
                {
                    Evnevia.UI.Controls.MessageControls.ResultMessageCollection messageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();
                    // The start message is added to both branches, so it appears whichever outcome
                    // follows.
                    messageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "Start schema integrity and xml data validation......");

                    if (icObj.HasError || !icObj.IsIntegrityValid)
                    {
                        foreach (MineNor.IntegrityValidation.ValidationItem vItem in icObj.ValidationItems)
                            messageCollection.Add(null, String.Empty, String.Format("Critical / integrity check error: {0}", vItem.Message));

                        listViewResult.LoadError(messageCollection, false);
                        ErrorDialog.Show(ParentForm, icObj.Message());

                        isSuccessful = false;
                    }

                    if (isSuccessful)
                    {
                        // Schema errors use the same ValidationItems list as integrity errors,
                        // labelled differently.
                        if (!icObj.IsXmlValid)
                        {
                            foreach (MineNor.IntegrityValidation.ValidationItem vItem in icObj.ValidationItems)
                                messageCollection.Add(null, String.Empty, String.Format("Xml validation error: {0}", vItem.Message));

                            WarningDialog.Show(ParentForm, "The xml data file is not compliant to the schema.");

                        }
                        else
                            messageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "Finished integrity checking and data validation without any error.");

                        // The End message closes the report for both non-fatal outcomes before it
                        // is flushed to the list.
                        messageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "End.");

                        listViewResult.LoadError(messageCollection, false);
                    }
                }
            }
            catch (Exception err)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, err, MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(ParentForm, err);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Validates an in-memory document with the schema root as the work folder, then hands the
        /// validator to the shared reporting method. If an exception is caught, the initial true is
        /// returned.
        /// </summary>
        private bool IntegrityAndXmlValidation(System.Xml.XmlDocument xDoc)
        {
            bool isSuccessful = true;

            try
            {
                MineNor.IntegrityValidation.IntegrityValidator icObj = new MineNor.IntegrityValidation.IntegrityValidator();

                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xDoc);

                isSuccessful = IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception err)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, err, MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(ParentForm, err);
            }

            return isSuccessful;

        }

        /// <summary>
        /// File-path variant; StartConvert uses it for XML inputs before conversion and XML outputs
        /// after it. The schema root is the work folder.
        /// </summary>
        private bool IntegrityAndXmlValidation(String xmlFile)
        {
            bool isSuccessful = true;

            try
            {
                MineNor.IntegrityValidation.IntegrityValidator icObj = new MineNor.IntegrityValidation.IntegrityValidator();

                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xmlFile);

                isSuccessful = IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception err)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, err, MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(ParentForm, err);
            }

            return isSuccessful;
        }

        /// <summary>
        /// Runs the conversion for all boxes. The list is cleared and a Start message is shown
        /// first. The UI stays locked, with a wait cursor and a disabled editor, until the finally
        /// block restores it even after an exception.
        /// </summary>
        private void StartConvert()
        {
            bool isSccussfulInValidation = true;

            AppConfigSetting acObj = AppConfigSetting.GetInstance();

            //clear error list
            listViewResult.ClearList();
            Evnevia.UI.Controls.MessageControls.ResultMessageCollection messageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();
            messageCollection.Add(null, "Conversion process", "Start");
            listViewResult.LoadError(messageCollection);
            // The collection is reused for every flush, so it is cleared after each load to keep
            // messages from being loaded twice.
            messageCollection.Clear();


            //convert
            this.Cursor = Cursors.WaitCursor;
            if (ParentForm != null)
            {
                ParentForm.Cursor = Cursors.WaitCursor;
                ParentForm.Invalidate();
            }
            batchConversionPage.Enabled = false;

            try
            {

            foreach (Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox box in batchConversionPage.ConversionBoxes)
            {
                DirectoryInfo di = new DirectoryInfo(box.InputFileFolder);
                FileInfo[] fiArray = null;

                // The extension is stored without a dot: "xml" becomes the pattern "*.xml". An
                // empty extension takes every file in the folder.
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(box.InputFileExt)) {
                    fiArray = di.GetFiles(String.Format("*.{0}", box.InputFileExt));
                }
                else {
                    fiArray = di.GetFiles();
                }

                // An input folder with no matching files adds no message for its box.
                if (fiArray != null && fiArray.Length > 0)
                {
                    foreach (FileInfo fi in fiArray)
                    {
                        // Reset for each file, so one file's failed validation does not skip the
                        // next file.
                        isSccussfulInValidation = true;

                        // The target name is worked out before the per-file try, so an exception
                        // from GetFileName ends the whole run instead of just this file.
                        String tgtFile = GetFileName(box.OutputFileFolder, Path.GetFileNameWithoutExtension(fi.Name), box.ConversionFile);

                        try
                        {
                            messageCollection.Add(null, String.Empty, String.Format("{0} starts processing......", fi.Name));
                            // This flush also sends any result messages left from the previous
                            // file, because those are only loaded here or in the finally block.
                            listViewResult.LoadError(messageCollection, false);
                            messageCollection.Clear();


                            //if input extension is xml, should do the xml integrity and validation checking
                            if (String.Compare(fi.Extension, ".xml", true) == 0) 
                            {
                                isSccussfulInValidation = IntegrityAndXmlValidation(fi.FullName);
                            }

                            // An input that failed validation is not converted; its messages came
                            // from the validation report.
                            if (isSccussfulInValidation)
                            {
                                // Maps the configured target namespace to the local schema folder,
                                // so the conversion resolves that namespace from local files.
                                ConversionTool conversion = new ConversionTool(fi.FullName, box.ConversionFile, tgtFile);
                                NamespaceToLocalDirectory n2l = new NamespaceToLocalDirectory();
                                n2l.Namespace = acObj.EvneviaTargetNamespace;
                                n2l.LocalDirectory = ComposerConfigHelper.GetAppConfiguration().CSchemaRootFolder;
                                conversion.NamespaceToLocalDirectoryList.Add(n2l);

                                if (conversion.Convert(true))
                                {
                                    //if output extension is xml, should do the xml integrity and validation checking
                                    FileInfo tgtFileInfo = new FileInfo(tgtFile);
                                    isSccussfulInValidation = true;

                                    // Only XML outputs are validated. An output that fails is
                                    // deleted and reported as a failure, with the source FileInfo
                                    // as its result object.
                                    if (String.Compare(tgtFileInfo.Extension, ".xml", true) == 0) 
                                    {
                                        isSccussfulInValidation = IntegrityAndXmlValidation(tgtFileInfo.FullName);
                                    }

                                    
                                    if (isSccussfulInValidation)
                                        messageCollection.Add(fi, fi.FullName, String.Format("Output file processed successfully to {0}", tgtFile));
                                    else {
                                        //remove the target file which is violate the validation
                                        messageCollection.Add(fi, fi.FullName, String.Format("Output file processed failure and {0} is deleted.", tgtFile));
                                        if (! StringHelper.CheckNullEmptyString.IsNullEmptyString(tgtFile) && File.Exists(tgtFile))
                                            File.Delete(tgtFile);
                                    }

                                } 
                                else if (conversion.ErrorList != null && conversion.ErrorList.Count > 0)
                                {
                                    foreach (string err in conversion.ErrorList)
                                        messageCollection.Add(null, fi.Name, err);
                                }
                            }
                        }
                        catch (Exception err)
                        {
                            LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, err, MethodBase.GetCurrentMethod().Name);
                            messageCollection.Add(box, "Item " + box.Index.ToString().Trim(), "Error: Conversion of input file '" + fi.Name + "' is failure." + Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(err));
                        }
                    }
                }
            }

            }
            finally
            {
                // Appends Finish to any pending messages and flushes them, then restores cursors
                // and re-enables the editor.
                messageCollection.Add(null, "Conversion process", "Finish");
                listViewResult.LoadError(messageCollection, false);

                this.Cursor = Cursors.Default;
                this.batchConversionPage.Enabled = true;
                this.Invalidate();
                if (ParentForm != null)
                {
                    ParentForm.Cursor = Cursors.Default;
                    ParentForm.Invalidate();
                }
            }
        }

        /// <summary>
        /// Builds a unique output path from the folder, the input's base name and the output type
        /// of the protocol. Example: folder "out", name "a", an .xsl protocol gives "out/a.html";
        /// if that exists it tries "a(1).html", then "a(2).html", and so on.
        /// </summary>
        private String GetFileName(string strFolderPath, string strInitialFile, string strProtocol)
        {
            String strOutputFileType = String.Empty;

            // if conversion protocol is xsl, then should always convert to html, as xsl transformation does not provide 
            // information on target file type
            FileInfo fi = new FileInfo(strProtocol);
            // An .xsl protocol always produces html. Any other protocol is read as a
            // ConversionMapping, and its lowercased OutputFileType becomes the extension.
            if (String.Compare(fi.Extension, ".xsl", true) == 0)
            {
                strOutputFileType = "html";
            }
            else //xml and others
            {
                ConversionMapping cMapping = new ConversionMapping(strProtocol);
                strOutputFileType = cMapping.OutputFileType.ToString().ToLower();
            }

            String strName = FileTool.FilePath(strFolderPath, String.Format("{0}.{1}", strInitialFile, strOutputFileType));

            // if file exist
            int i = 1;
            if (File.Exists(strName))
            {
                // Stops at the first numbered name that does not exist yet; the counter starts at
                // 1.
                for (;;) {
                    strName = FileTool.FilePath(strFolderPath, String.Format("{0}({1}).{2}", strInitialFile, i.ToString(), strOutputFileType));
                    if (!File.Exists(strName))
                        break;
                    i++;
                }
            }

            return strName;

        }

        /// <summary>
        /// Checks all three fields of every box and keeps going after a failure, so all problems
        /// are reported at once. Each message carries its box, so a double-click jumps to it.
        /// </summary>
        private bool ValidateBeforeConvert()
        {
            Evnevia.UI.Controls.MessageControls.ResultMessageCollection messageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();

            bool isSuccessful = true;
            TextEditBoxControl.TextEditBox textBox;

            foreach (Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox box in batchConversionPage.ConversionBoxes)
            {
                textBox = box.InputFileFolderTextEditBox;
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Input Folder cannot be empty!");
                    isSuccessful = false;
                }
                else if (!Directory.Exists(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Input Folder '" + textBox.StringValue + "' does not exist!");
                    isSuccessful = false;
                }

                textBox = box.OutputFileFolderTextEditBox;
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Ouput Folder cannot be empty!");
                    isSuccessful = false;
                }
                else if (!Directory.Exists(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Output Folder '" + textBox.StringValue + "' does not exist!");
                    isSuccessful = false;
                }

                // The protocol is a file, so this uses File.Exists, while the two folder fields
                // use Directory.Exists.
                textBox = box.ConversionFileTextEditBox;
                if (StringHelper.CheckNullEmptyString.IsNullEmptyString(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Conversion Protocol File cannot be empty!");
                    isSuccessful = false;
                }
                else if (!File.Exists(textBox.StringValue))
                {
                    messageCollection.Add(box, "Item " + box.Index.ToString(), "Error: Conversion Protocol File '" + textBox.StringValue + "' does not exist!");
                    isSuccessful = false;
                }
            }

            // Loaded even when no errors were found.
            listViewResult.LoadError(messageCollection);

            return isSuccessful;
        }

        /// <summary>
        /// Only messages whose result object is a box change the selection; FileInfo or null
        /// results are ignored.
        /// </summary>
        private void listViewResult_ResultDoubleClicked(Evnevia.UI.Controls.MessageControls.ResultMessageListViewItem item)
        {
            if (item.ResultObject is Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox)
                this.batchConversionPage.SelectedBox = (Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionBox) item.ResultObject;
            
        }

        /// <summary>
        /// Assumes the parent form is a DWinForm. It turns off delete, save-as, print and
        /// print-preview, which this panel does not support, then loads the captions.
        /// </summary>
        private void CConversionPanel_Load(object sender, System.EventArgs e)
        {
            ((DWinForm)ParentForm).menuItemDel.Enabled = false;
            ((DWinForm)ParentForm).menuItemSaveAs.Enabled = false;
            ((DWinForm)ParentForm).menuItemPrint.Enabled = false;
            ((DWinForm)ParentForm).toolBarButtonPrint.Enabled = false;
            ((DWinForm)ParentForm).menuItemPrintPreview.Enabled = false;
            ((DWinForm)ParentForm).toolBarButtonPrintPreview.Enabled = false;

            this.LoadControlsCaption();
        }

        /// <summary>
        /// Repaints both areas after a drag so that the resized list draws correctly.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            panel1.Invalidate();
            listViewResult.Invalidate();
        }

        /// <summary>
        /// Splits panel1 70/30. Example: a height of 622 gives the page Convert.ToInt32(435.4) =
        /// 435, and the list gets 622 − 435 − 3 = 184.
        /// </summary>
        private void CalculatePanel1ControlsHeight()
        {
            int batchConversionPageHeight = 0;

            batchConversionPageHeight = Convert.ToInt32(panel1.Height * 0.7f);

            batchConversionPage.Height = batchConversionPageHeight;
            listViewResult.Height = panel1.Height - batchConversionPageHeight - splitter1.Height;

            this.Invalidate();
        }

        /// <summary>
        /// Base captions load first, then this panel's language captions and tooltips. Any
        /// exception is only logged, so the panel keeps whatever captions it already had.
        /// </summary>
        public override void LoadControlsCaption()
        {
            try
            {
                base.LoadControlsCaption();

                AppConfigSetting acObj = AppConfigSetting.GetInstance();


                //------------ initialize with language caption and tool tips------------
                LoadControlLanguageCaption.LoadLanguageCaption loadControlLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
                loadControlLanguageCaption.LoadControlResourceText(acObj.LanguageCaptionDataTable
                                                                    , acObj.LanguageCode
                                                                    , this
                                                                    , tpCtl
                                                                    , acObj.LanguageCaptionFile);
                loadControlLanguageCaption = null;

            }
            catch (Exception err)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, err, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Every resize reapplies the 70/30 split, so a height set by dragging the splitter does
        /// not survive a resize.
        /// </summary>
        private void panel1_SizeChanged(object sender, System.EventArgs e)
        {
            CalculatePanel1ControlsHeight();
        }

	}
}
