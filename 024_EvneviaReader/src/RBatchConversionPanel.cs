/*
 * Hosts the batch conversion screen: a page of conversion boxes, each naming an input folder,
 * optional file extension, output folder and conversion protocol file, above a result message
 * list. The Convert menu item, or its toolbar button at image index 5, first checks every box's
 * fields and then converts each matching file in each input folder with ConversionTool. XML inputs
 * are checked with IntegrityValidator before conversion and XML outputs after it, and an output
 * that fails validation is deleted. Open and Save read and write the box settings to one
 * configured batch file, and the page's dirty flag is mirrored into the panel's IsDirty. Resizing
 * keeps the page at 70% of the height and gives the rest to the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.MessageControls;
using Evnevia.Conversion;
using Evnevia.Designer;
using Common.FileHelper;
using System.IO;
using LoggerHelper = Common.LoggerHelper;
using Evnevia.AppSettingConfiguration;
using System.Reflection;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.EMenus;
using LanguageCaptionHelper;
using TppConversion = Evnevia.UI.Conversion.UI.BatchConversionPanels;
using System.Xml;
using MineNor.IntegrityValidation;

namespace Evnevia.Reader
{
    /// <summary>
    /// A FormPanel that adds its own Function menu and a Convert toolbar button to the hosting
    /// DWinForm.
    /// </summary>
    public class RBatchConversionPanel : FormPanel
    {
        /// <summary>
        /// Prefix of the language caption key; AddToolBarButtons appends the button index in
        /// parentheses, producing "toolBar.ToolBarButton(5)".
        /// </summary>
        private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private EMenuItemHeader menuItemFunction;
        private EMenuItem menuItemConvert;
        private ResultMessageList listViewResult;
        private System.Windows.Forms.ColumnHeader columnHeaderSource;
        private System.Windows.Forms.ColumnHeader columnHeaderDesc;
        private TppConversion.BatchConversionPage batchConversionPage;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;

        public RBatchConversionPanel()
        {
            InitializeComponent();

            // Registers the Function header menu, which holds the Convert item, with the host's
            // header menus.
            HeaderMenuItems.Add(menuItemFunction);
        }

        /// <summary>
        /// Builds the layout: the conversion page docked at the top, a 3-pixel splitter docked
        /// below it and the result list filling the rest, all inside a bordered panel that fills
        /// this panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.batchConversionPage = new TppConversion.BatchConversionPage();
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
            this.listViewResult.Location = new System.Drawing.Point(0, 466);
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
            this.splitter1.Location = new System.Drawing.Point(0, 462);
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
            // RBatchConversionPanel
            //
            this.Controls.Add(this.panel1);
            this.Header = "Conversion";
            this.Name = "RBatchConversionPanel";
            this.Size = new System.Drawing.Size(991, 622);
            this.Load += new System.EventHandler(this.CConversionPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listViewResult)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Keeps the panel's dirty state in step with edits made on the conversion page.
        /// </summary>
        private void batchConversionPage_DirtyChanged(object sender, bool bDirty)
        {
            IsDirty = bDirty;
        }

        /// <summary>
        /// Refreshes the schema root and uses it as the page's starting path for folder browsing;
        /// the page is flagged dirty so the new setup counts as unsaved.
        /// </summary>
        public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
            EvneviaInfo.RootDirectory = Configuration.ReaderConfigHelper.GetSchemaRootDirectory();
            batchConversionPage.InitialPath = EvneviaInfo.RootDirectory;
            IsDirty = true;
            return DialogResult.OK;
        }

        public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
            EvneviaInfo.RootDirectory = Configuration.ReaderConfigHelper.GetSchemaRootDirectory();
            batchConversionPage.InitialPath = EvneviaInfo.RootDirectory;
            // Box settings always come from the configured batch conversion file, not from the
            // filter or directory arguments.
            TppConversion.BatchConversion bc = TppConversion.BatchConversion.LoadFrom(Configuration.ReaderUtil.BatchConversionFile);
            batchConversionPage.BindBoxes(bc.BatchConversionInfos);
            IsDirty = false;
            return DialogResult.OK;
        }

        /// <summary>
        /// Writes the current box settings to the same file DoOpenCommand loads, then clears the
        /// dirty flag.
        /// </summary>
        public override DialogResult DoSaveCommand()
        {
            TppConversion.BatchConversion.SaveAs(Configuration.ReaderUtil.BatchConversionFile, batchConversionPage.GetBatchConversionInfos());
            IsDirty = false;
            return DialogResult.OK;
        }

        /// <summary>
        /// Adds the Convert button with image index 5 and a tooltip looked up for this panel in the
        /// current language; RemoveToolBarButtons and HandleAdditionToolBarButtonClick rely on that
        /// same index.
        /// </summary>
        public override void AddToolBarButtons(ToolBar toolbar)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            string strToolTipCaptionKey = string.Empty, strText = string.Empty, strToolTip = string.Empty;
            strToolTipCaptionKey = string.Format("{0}({1})", ToolBarButtonCaptionKey, 5.ToString());
            LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, strToolTipCaptionKey,
                                                      ref strText, ref strToolTip);
            this.menuItemConvert.Image = GetBitmap(assembly, "Evnevia.Reader.Build.ico");
            CreateButton(toolbar, this.menuItemConvert.Image, 5, strToolTip);
            base.AddToolBarButtons(toolbar);
        }

        public override void RemoveToolBarButtons(ToolBar toolbar)
        {
            // Removes image 5 and the button at position 7 before the base class removes its own;
            // these positions must stay in step with the order buttons are added in
            // AddToolBarButtons and its base call.
            toolbar.ImageList.Images.RemoveAt(5);
            //Convert
            toolbar.Buttons.RemoveAt(7);

            base.RemoveToolBarButtons(toolbar);
        }

        /// <summary>
        /// Routes the toolbar button to the menu item, so both start the same validation and
        /// conversion path.
        /// </summary>
        public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
        {
            //Convert
            if (e.Button.ImageIndex == 5)
                this.menuItemConvert.PerformClick();
        }

        /// <summary>
        /// Conversion starts only when every box passes ValidateBeforeConvert; otherwise the list
        /// shows the field errors.
        /// </summary>
        private void menuItemConvert_Click(object sender, EventArgs e)
        {
            if (ValidateBeforeConvert())
                StartConvert();
        }

        /// <summary>
        /// Turns a finished validator into messages and a go/no-go answer: only integrity errors
        /// return false, while XML data that breaks the schema shows a warning and still returns
        /// true. A null validator, or an exception thrown before an integrity failure is found,
        /// also returns true.
        /// </summary>
        private bool IntegrityAndXmlValidationProcess(IntegrityValidator icObj)
        {
            bool IsOkToGo = true;
            try
            {
                if (icObj != null)
                {
                    ResultMessageCollection col = new ResultMessageCollection();
                    col.Add(null, "Xml schema integrity checking and Xml data validation process", "Start schema integrity and xml data validation......");
                    //Check Integrity.
                    if (icObj.HasError || !icObj.IsIntegrityValid)
                    {
                        // Every validation item is listed under the integrity error prefix, and
                        // the messages are loaded at once because the XML check below is skipped.
                        foreach (ValidationItem objValidationItem in icObj.ValidationItems)
                            col.Add(null, string.Empty, string.Format("{0}{1}", "Critical / integrity check error: ", objValidationItem.Message));
                        listViewResult.LoadError(col, false);
                        ErrorDialog.Show(this.ParentForm, icObj.Message());
                        IsOkToGo = false;
                    }
                    if (IsOkToGo)
                    {
                        //Check Data valid?   
                        if (!icObj.IsXmlValid)
                        {
                            // The same ValidationItems collection is listed again, this time under
                            // the XML validation prefix.
                            foreach (ValidationItem objValidationItem in icObj.ValidationItems)
                                col.Add(null, string.Empty, string.Format("{0}{1}", "Xml validation error: ", objValidationItem.Message));
                            WarningDialog.Show(this.ParentForm, "The xml data file is not compliant to the schema.");
                        }
                        else
                            col.Add(null, "Xml schema integrity checking and Xml data validation process", "Finished integrity checking and data validation without any error.");
                        col.Add(null, "Xml schema integrity checking and Xml data validation process", "End.");
                        listViewResult.LoadError(col, false);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            return IsOkToGo;
        }

        /// <summary>
        /// Validates an in-memory document against schemas under the schema root folder; exceptions
        /// are logged and shown and leave the result true.
        /// </summary>
        private bool IntegrityAndXmlValidation(XmlDocument xDoc)
        {
            bool IsOkToGo = true;
            try
            {
                IntegrityValidator icObj = new IntegrityValidator();
                icObj.WorkFolder = Evnevia.Reader.Configuration.ReaderConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xDoc);
                IsOkToGo = IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            return IsOkToGo;
        }

        /// <summary>
        /// File-path variant used by StartConvert for both input and output files, with the same
        /// exception handling.
        /// </summary>
        private bool IntegrityAndXmlValidation(string xmlFile)
        {
            bool IsOkToGo = true;
            try
            {
                IntegrityValidator icObj = new IntegrityValidator();
                icObj.WorkFolder = Evnevia.Reader.Configuration.ReaderConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xmlFile);
                IsOkToGo = IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                ErrorDialog.Show(this.ParentForm, ex);
            }
            return IsOkToGo;
        }

        /// <summary>
        /// Runs the batch: for each box, lists its input folder (all files, or only "*.ext" when an
        /// extension is set) and converts each file into the box's output folder. A failure or
        /// exception on one file is recorded and the loop moves on to the next file.
        /// </summary>
        private void StartConvert()
        {
            bool IsOkToGo = true;
            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
            listViewResult.ClearList();
            ResultMessageCollection col = new ResultMessageCollection();
            col.Add(null, "Conversion process", "Start");
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            //Loop the batch boxes
            foreach (TppConversion.BatchConversionBox box in batchConversionPage.ConversionBoxes)
            {
                DirectoryInfo di = new DirectoryInfo(box.InputFileFolder);
                FileInfo[] childFiles = null;
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(box.InputFileExt))
                    childFiles = di.GetFiles(string.Format("*.{0}", box.InputFileExt));
                else
                    childFiles = di.GetFiles();
                //If there are files under the folder, handle each by one.
                if (childFiles != null && childFiles.Length > 0)
                {
                    foreach (FileInfo fi in childFiles)
                    {
                        // Reset for each file so an earlier file's validation result does not
                        // block this one.
                        IsOkToGo = true;
                        string fileName = GetFileName(box.OutputFileFolder,
                                                         Path.GetFileNameWithoutExtension(fi.Name),
                                                         box.ConversionFile);
                        try
                        {
                            // The start message is loaded immediately and the collection cleared,
                            // so each later load carries only messages not yet shown.
                            col.Add(null, string.Empty, string.Format("{0} starts processing......", fi.Name));
                            listViewResult.LoadError(col, false);
                            col.Clear();

                            // Only inputs with a .xml extension, in any letter case, are
                            // validated; an integrity failure skips this file's conversion.
                            if (string.Compare(fi.Extension, ".xml", true) == 0)
                                IsOkToGo = IntegrityAndXmlValidation(fi.FullName);

                            if (IsOkToGo)
                            {
                                ConversionTool ctool = new ConversionTool(fi.FullName,
                                                                           box.ConversionFile,
                                                                           fileName);
                                // Maps the configured target namespace to the local schema folder,
                                // so the conversion can find schemas for that namespace locally.
                                Evnevia.ComposerCommon.NamespaceToLocalDirectory mapping = new Evnevia.ComposerCommon.NamespaceToLocalDirectory();
                                mapping.Namespace = appConfigSetting.EvneviaTargetNamespace;
                                mapping.LocalDirectory = Configuration.ReaderConfigHelper.GetAppConfiguration().RSchemaRootFolder;
                                ctool.NamespaceToLocalDirectoryList.Add(mapping);

                                // On success, an XML output is validated in turn; when that
                                // returns false the output is reported as failed and deleted if it
                                // exists.
                                if (ctool.Convert(true))
                                {
                                    FileInfo fileInfo = new FileInfo(fileName);
                                    bool IsOk = true;
                                    if (string.Compare(fileInfo.Extension, ".xml", true) == 0)
                                        IsOk = IntegrityAndXmlValidation(fileInfo.FullName);

                                    if (IsOk)
                                        col.Add(fi, fi.FullName, string.Format("Output file processed successfully to {0}", fileName));
                                    else
                                    {
                                        col.Add(fi, fi.FullName, string.Format("Output file processed failure and {0} is deleted.", fileName));
                                        if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fileName)
                                            && File.Exists(fileName))
                                            File.Delete(fileName);
                                    }
                                }
                                else
                                    if (ctool.ErrorList != null && ctool.ErrorList.Count > 0)
                                    {
                                        foreach (string error in ctool.ErrorList)
                                            col.Add(null, fi.Name, error);
                                    }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The message is tied to the box, so double-clicking it in the list
                            // selects that box on the page.
                            LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                            col.Add(box, "Item " + box.Index.ToString().Trim(),
                                       "Error: Conversion of input file '" + fi.Name + "' is failure." + Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
                        }
                    }
                }
            }
            // Final load carries the messages gathered after the last start message plus the
            // finish line.
            col.Add(null, "Conversion process", "Finish");
            listViewResult.LoadError(col, false);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // Repaints the panel so its background area is redrawn after the batch.
            this.Invalidate();// 2023-05-30, 處理 batch convert 的背景白色區域無法更新的問題
        }

        /// <summary>
        /// Get the output file name.
        /// If neccessary change the file name automatically to guarantee relient, say: filename(1), filename(2), filename(3).
        /// </summary>
        /// <param name="strFolderPath">The output folder.</param>
        /// <param name="strInitialFile">The initial file name.</param>
        /// <param name="strProtocol">The conversion protocol file for checking the output file type.</param>
        /// <returns></returns>
        private string GetFileName(string strFolderPath, string strInitialFile, string strProtocol)
        {
            string fileType = string.Empty;
            FileInfo fc = new FileInfo(strProtocol);
            // An .xsl protocol always produces .html output; any other protocol is read as a
            // ConversionMapping whose OutputFileType, lower-cased, becomes the extension.
            if (string.Compare(fc.Extension, ".xsl", true) == 0)//XSL
                fileType = "html";
            else
            {
                ConversionMapping objConversionMapping = new ConversionMapping(strProtocol);
                fileType = objConversionMapping.OutputFileType.ToString().ToLower();
            }
            string fileName = FileTool.FilePath(strFolderPath, string.Format("{0}.{1}", strInitialFile, fileType));

            // Example: with output folder out, input a.txt and type xml, if out\a.xml exists the
            // loop tries out\a(1).xml, then out\a(2).xml, and returns the first name that does not
            // exist yet.
            if (File.Exists(fileName))
            {
                int incremantTheFileName = 1;
                while (true)
                {
                    fileName = FileTool.FilePath(strFolderPath, string.Format("{0}({1}).{2}", strInitialFile, incremantTheFileName.ToString(), fileType));
                    if (!File.Exists(fileName))
                        break;

                    ++incremantTheFileName;
                }
            }
            return fileName;
        }

        /// <summary>
        /// Checks every box's input folder, output folder and protocol file fields for emptiness
        /// and existence, collecting all errors instead of stopping at the first one. The messages
        /// are loaded into the list even when there are none, and the method returns false if any
        /// check failed.
        /// </summary>
        private bool ValidateBeforeConvert()
        {
            ResultMessageCollection col = new ResultMessageCollection();
            bool IsOk = true;
            //Loop the batch boxes
            foreach (TppConversion.BatchConversionBox box in batchConversionPage.ConversionBoxes)
            {
                TextEditBoxControl.TextEditBox teboxInputFile = box.InputFileFolderTextEditBox;
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(teboxInputFile.StringValue))
                {
                    col.Add(box, "Item " + box.Index.ToString(), "Error: Input Folder cannot be empty!");
                    IsOk = false;
                }
                else
                { 
                    if (!Directory.Exists(teboxInputFile.StringValue))
                    {
                        col.Add(box, "Item " + box.Index.ToString(), "Error: Input Folder '" + teboxInputFile.StringValue + "' does not exist!");
                        IsOk = false;
                    }
                }

                TextEditBoxControl.TextEditBox teboxOutputFolder = box.OutputFileFolderTextEditBox;
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(teboxOutputFolder.StringValue))
                {
                    col.Add(box, "Item " + box.Index.ToString(), "Error: Ouput Folder cannot be empty!");
                    IsOk = false;
                }
                else
                { 
                    if (!Directory.Exists(teboxOutputFolder.StringValue))
                    {
                        col.Add(box, "Item " + box.Index.ToString(), "Error: Output Folder '" + teboxOutputFolder.StringValue + "' does not exist!");
                        IsOk = false;
                    }
                }

                TextEditBoxControl.TextEditBox teboxConversionFile = box.ConversionFileTextEditBox;
                if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(teboxConversionFile.StringValue))
                {
                    col.Add(box, "Item " + box.Index.ToString(), "Error: Conversion Protocol File cannot be empty!");
                    IsOk = false;
                }
                else
                {
                    if (!File.Exists(teboxConversionFile.StringValue))
                    {
                        col.Add(box, "Item " + box.Index.ToString(), "Error: Conversion Protocol File '" + teboxConversionFile.StringValue + "' does not exist!");
                        IsOk = false;
                    }
                }
            }
            listViewResult.LoadError(col);
            return IsOk;
        }

        /// <summary>
        /// Only messages carrying a BatchConversionBox select a box; messages tied to a file or to
        /// nothing are ignored.
        /// </summary>
        private void listViewResult_ResultDoubleClicked(ResultMessageListViewItem item)
        {
            if (item.ResultObject is TppConversion.BatchConversionBox)
                batchConversionPage.SelectedBox = (TppConversion.BatchConversionBox)item.ResultObject;
        }

        /// <summary>
        /// The parent form must be a DWinForm; delete, save-as, print and print preview are turned
        /// off while this panel is loaded.
        /// </summary>
        private void CConversionPanel_Load(object sender, EventArgs e)
        {
            DWinForm frmParent = (DWinForm)this.ParentForm;
            frmParent.menuItemDel.Enabled = false;
            frmParent.menuItemSaveAs.Enabled = false;
            frmParent.menuItemPrint.Enabled = false;
            frmParent.toolBarButtonPrint.Enabled = false;
            frmParent.menuItemPrintPreview.Enabled = false;
            frmParent.toolBarButtonPrintPreview.Enabled = false;

            LoadControlsCaption();
        }

        /// <summary>
        /// Gives the page 70% of the panel height and the list what remains after the splitter.
        /// Example: a 622-pixel panel gives 0.7 × 622 = 435.4, rounded to 435, so the list gets 622
        /// − 435 − 3 = 184.
        /// </summary>
        private void CalculatePanel1ControlsHeight()
        {//2023-05-25, 讀取原始檔之後，調整視窗尺寸不正確的問題
            int _iBatchConversionBoxHeight = 0;
            _iBatchConversionBoxHeight = Convert.ToInt32((panel1.Height) * 0.70f);
            
            batchConversionPage.Height = _iBatchConversionBoxHeight;
            listViewResult.Height = panel1.Height - _iBatchConversionBoxHeight - splitter1.Height;
            
            this.Invalidate();  // 2023-05-30, 處理 batch convert 的背景白色區域無法更新的問題
            
        }

        /// <summary>
        /// Base captions load first, then the language-specific texts for this panel's controls;
        /// any exception is only logged.
        /// </summary>
        public override void LoadControlsCaption()
        {
            try
            {
                base.LoadControlsCaption();

                AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

                LoadControlLanguageCaption.LoadLanguageCaption loadLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
                loadLanguageCaption.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable,
                    appConfigSetting.LanguageCode, this, this.tpCtl, appConfigSetting.LanguageCaptionFile);
                loadLanguageCaption = null;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Forces a repaint of both areas after the splitter is dragged so no unpainted background
        /// remains.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
        {//2023-05-29, 處理拖動splliter1時，背景白色區域無法更新的問題
            panel1.Invalidate();
            listViewResult.Invalidate();
        }

        /// <summary>
        /// Every resize recomputes the 70/30 split, replacing any height set earlier by dragging
        /// the splitter.
        /// </summary>
        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            CalculatePanel1ControlsHeight();
        }
    }
}
