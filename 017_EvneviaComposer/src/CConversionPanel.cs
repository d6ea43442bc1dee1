/*
 * A Windows Forms panel that converts every checked file of a chosen input folder into an output
 * folder, each through its own conversion protocol file. The user picks the input folder, and the
 * embedded conversion panel lists that folder's files as boxes. The Convert menu item, or the
 * extra toolbar button that clicks it, first checks that the folders and protocol files are filled
 * in and then converts the checked boxes one by one. An XML input is checked for schema integrity
 * before it is converted, and an XML output after. Every step writes its messages into the result
 * list. The two panels resize their children whenever their own size changes.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using Common;
using Common.LoggerHelper;
using Common.StringHelper;
using Evnevia.UI;
using Evnevia.AppSettingConfiguration;
using Evnevia.UI.Controls.EMenus;
using Evnevia.Composer.Configuration;
using Evnevia.Conversion;

namespace Evnevia.Composer
{
	/// <summary>
	/// Panel that converts the files of a source folder into an output folder.
	/// </summary>
	public class CConversionPanel : Evnevia.Designer.FormPanel
	{
        /// <summary>
        /// Base of the language-table key for the extra toolbar button; AddToolBarButtons appends
        /// the button index in parentheses, giving "toolBar.ToolBarButton(5)".
        /// </summary>
        private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";
        /// <summary>
        /// Image index of the Convert toolbar button, used when the button is added, removed and
        /// recognised on click.
        /// </summary>
        private const int ConvertToolBarButtonIndex = 5;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private TextEditBoxControl.TextEditBox tbInput;
		private TextEditBoxControl.TextEditBox tbOutput;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private Evnevia.UI.Conversion.UI.ConversionPanels.ConversionPanel convertionPanel;
		private Evnevia.UI.Controls.MessageControls.ResultMessageList listViewResult;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Evnevia.UI.Controls.EMenus.EMenuItemHeader menuItemFunction;
        private Evnevia.UI.Controls.EMenus.EMenuItem menuItemConvert;
        private ColumnHeader columnHeaderSource;
        private ColumnHeader columnHeaderDesc;
        private Splitter splitter1;

        /// <summary>
        /// Right-hand margin kept beside the two folder boxes: the system's vertical scroll bar
        /// width plus 2 pixels, so 19 with a 17-pixel scroll bar.
        /// </summary>
        private int DefaultRightSideWidthGap = SystemInformation.VerticalScrollBarWidth + 2;

        /// <summary>
        /// The Function menu header is created inside InitializeComponent, so it can only be added
        /// to HeaderMenuItems after that call has run.
        /// </summary>
        public CConversionPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            // Add in extra MenuItem
            this.HeaderMenuItems.Add(this.menuItemFunction);
		}

		/// <summary>
		/// Docking follows the order of the Controls.Add calls: the control added last docks first.
		/// panel1 therefore takes the top 60 pixels and panel2 fills the rest. Inside panel2, the
		/// conversion panel docks at the top, the splitter sits below it, and the result list fills
		/// what remains. Changing the Add order changes this layout.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CConversionPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbOutput = new TextEditBoxControl.TextEditBox();
            this.tbInput = new TextEditBoxControl.TextEditBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.convertionPanel = new Evnevia.UI.Conversion.UI.ConversionPanels.ConversionPanel();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
            this.menuItemConvert = new Evnevia.UI.Controls.EMenus.EMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.listViewResult = new Evnevia.UI.Controls.MessageControls.ResultMessageList();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDesc = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listViewResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbOutput);
            this.panel1.Controls.Add(this.tbInput);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(858, 60);
            this.panel1.TabIndex = 0;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // tbOutput
            // 
            this.tbOutput.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFolderDialog;
            this.tbOutput.BooleanValue = false;
            this.tbOutput.ByteValue = ((byte)(0));
            this.tbOutput.DataSource = null;
            this.tbOutput.DateTimeValue = new System.DateTime(((long)(0)));
            this.tbOutput.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbOutput.DoubleValue = 0;
            this.tbOutput.EditAndLabelRatio = 0;
            this.tbOutput.FileDialogFileFilter = "";
            this.tbOutput.FolderDialogDescription = "Select the conversion output folder";
            this.tbOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOutput.IsAllowNullable = false;
            this.tbOutput.LabelAllowDrop = false;
            this.tbOutput.LabelAutoSize = false;
            this.tbOutput.LabelBackColor = System.Drawing.SystemColors.Control;
            this.tbOutput.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbOutput.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.tbOutput.LabelDescOutputLayout = null;
            this.tbOutput.LabelEnabled = false;
            this.tbOutput.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tbOutput.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOutput.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.tbOutput.LabelImage = null;
            this.tbOutput.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbOutput.LabelImageIndex = -1;
            this.tbOutput.LabelImageList = null;
            this.tbOutput.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbOutput.LabelText = "";
            this.tbOutput.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.tbOutput.LabelUseMnemonic = false;
            this.tbOutput.LabelVisible = false;
            this.tbOutput.Location = new System.Drawing.Point(96, 32);
            this.tbOutput.LongValue = ((long)(0));
            this.tbOutput.Name = "tbOutput";
            this.tbOutput.NumberRoundingClass = null;
            this.tbOutput.OnlyTextBoxReadOnly = false;
            this.tbOutput.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.tbOutput.SearchButtonBackgoundImage = null;
            this.tbOutput.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.tbOutput.SearchButtonEnabled = true;
            this.tbOutput.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOutput.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tbOutput.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("tbOutput.SearchButtonImage")));
            this.tbOutput.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbOutput.SearchButtonTapStop = true;
            this.tbOutput.SearchButtonText = "";
            this.tbOutput.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbOutput.SearchButtonToolTip = "Select the conversion output folder";
            this.tbOutput.SearchButtonVisible = true;
            this.tbOutput.SearchCriteriaSelection = false;
            this.tbOutput.ShowErrorWhenSelectedFileNotExist = true;
            this.tbOutput.ShowSearchButton = true;
            this.tbOutput.Size = new System.Drawing.Size(916, 24);
            this.tbOutput.TabIndex = 1;
            this.tbOutput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbOutput.TextBoxBackgroundImage = null;
            this.tbOutput.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbOutput.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbOutput.TextBoxContextMenu = null;
            this.tbOutput.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.tbOutput.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOutput.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.tbOutput.TextBoxHideSelection = true;
            this.tbOutput.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbOutput.TextBoxLines = new string[0];
            this.tbOutput.TextBoxPasswordChar = '\0';
            this.tbOutput.TextBoxReadOnly = false;
            this.tbOutput.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbOutput.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbOutput.TextBoxTag = null;
            this.tbOutput.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbOutput.TextBoxToolTip = "Input the conversion output folder";
            this.tbOutput.TextBoxWordWrap = true;
            this.tbOutput.TextEditBoxOutputLayout = null;
            this.tbOutput.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.tbOutput.UseOwnSearchButtonClickEvent = false;
            // 
            // tbInput
            // 
            this.tbInput.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFolderDialog;
            this.tbInput.BooleanValue = false;
            this.tbInput.ByteValue = ((byte)(0));
            this.tbInput.DataSource = null;
            this.tbInput.DateTimeValue = new System.DateTime(((long)(0)));
            this.tbInput.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tbInput.DoubleValue = 0;
            this.tbInput.EditAndLabelRatio = 0;
            this.tbInput.FileDialogFileFilter = "";
            this.tbInput.FolderDialogDescription = "Select the conversion files source folder";
            this.tbInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInput.IsAllowNullable = false;
            this.tbInput.LabelAllowDrop = false;
            this.tbInput.LabelAutoSize = false;
            this.tbInput.LabelBackColor = System.Drawing.SystemColors.Control;
            this.tbInput.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbInput.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.tbInput.LabelDescOutputLayout = null;
            this.tbInput.LabelEnabled = false;
            this.tbInput.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.tbInput.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInput.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.tbInput.LabelImage = null;
            this.tbInput.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbInput.LabelImageIndex = -1;
            this.tbInput.LabelImageList = null;
            this.tbInput.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbInput.LabelText = "";
            this.tbInput.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.tbInput.LabelUseMnemonic = false;
            this.tbInput.LabelVisible = false;
            this.tbInput.Location = new System.Drawing.Point(96, 4);
            this.tbInput.LongValue = ((long)(0));
            this.tbInput.Name = "tbInput";
            this.tbInput.NumberRoundingClass = null;
            this.tbInput.OnlyTextBoxReadOnly = false;
            this.tbInput.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.tbInput.SearchButtonBackgoundImage = null;
            this.tbInput.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.tbInput.SearchButtonEnabled = true;
            this.tbInput.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInput.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.tbInput.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("tbInput.SearchButtonImage")));
            this.tbInput.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbInput.SearchButtonTapStop = true;
            this.tbInput.SearchButtonText = "";
            this.tbInput.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tbInput.SearchButtonToolTip = "Search the source folder";
            this.tbInput.SearchButtonVisible = true;
            this.tbInput.SearchCriteriaSelection = false;
            this.tbInput.ShowErrorWhenSelectedFileNotExist = true;
            this.tbInput.ShowSearchButton = true;
            this.tbInput.Size = new System.Drawing.Size(916, 24);
            this.tbInput.TabIndex = 0;
            this.tbInput.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbInput.TextBoxBackgroundImage = null;
            this.tbInput.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbInput.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tbInput.TextBoxContextMenu = null;
            this.tbInput.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.tbInput.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbInput.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.tbInput.TextBoxHideSelection = true;
            this.tbInput.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbInput.TextBoxLines = new string[0];
            this.tbInput.TextBoxPasswordChar = '\0';
            this.tbInput.TextBoxReadOnly = false;
            this.tbInput.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbInput.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbInput.TextBoxTag = null;
            this.tbInput.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.tbInput.TextBoxWordWrap = true;
            this.tbInput.TextEditBoxOutputLayout = null;
            this.tbInput.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.tpCtl.SetToolTip(this.tbInput, "Input the source folder");
            this.tbInput.UseOwnSearchButtonClickEvent = false;
            this.tbInput.Validated += new System.EventHandler(this.tbInput_Validated);
            this.tbInput.OnDialogBoxActivated += new TextEditBoxControl.TextEditBox.OnDialogBoxActivatedEventHandler(this.tbInput_OnDialogBoxActivated);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Output Folder";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Input Folder";
            // 
            // convertionPanel
            // 
            this.convertionPanel.AutoScroll = true;
            this.convertionPanel.BackColor = System.Drawing.Color.White;
            this.convertionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.convertionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.convertionPanel.InitialPath = "";
            this.convertionPanel.Location = new System.Drawing.Point(0, 0);
            this.convertionPanel.Name = "convertionPanel";
            this.convertionPanel.Size = new System.Drawing.Size(858, 500);
            this.convertionPanel.TabIndex = 1;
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
            // panel2
            // 
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.listViewResult);
            this.panel2.Controls.Add(this.convertionPanel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 60);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(858, 553);
            this.panel2.TabIndex = 2;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 500);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(858, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // listViewResult
            // 
            this.listViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewResult.EditStartAction = XPTable.Editors.EditStartAction.DoubleClick;
            this.listViewResult.EnableHeaderContextMenu = false;
            this.listViewResult.EnableWordWrap = true;
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.GridLines = XPTable.Models.GridLines.Both;
            this.listViewResult.HeaderFont = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.listViewResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewResult.Location = new System.Drawing.Point(0, 500);
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
            this.listViewResult.Size = new System.Drawing.Size(858, 53);
            this.listViewResult.TabIndex = 2;
            this.listViewResult.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Window;
            this.listViewResult.ResultDoubleClicked += new Evnevia.UI.Controls.MessageControls.ResultDoubleClickedEventHandler(this.listViewResult_ResultDoubleClicked);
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
            // CConversionPanel
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Header = "Conversion";
            this.Name = "CConversionPanel";
            this.Size = new System.Drawing.Size(858, 613);
            this.Load += new System.EventHandler(this.CConversionPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listViewResult)).EndInit();
            this.ResumeLayout(false);

        }

        #region Tool bar button revelant

        /// <summary>
        /// Set the schema root directory for a new command 
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strDefaultExt"></param>
        /// <param name="strInitialDir"></param>
        /// <returns></returns>
        public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
            // Sets the root directory that the folder-binding methods later pass to the conversion
            // panel as InitialPath.
            base.EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
            // Always reports OK; no file dialog is shown for a new command here.
            return DialogResult.OK;
        }

        /// <summary>
        /// Do not support close command 
        /// </summary>
        /// <returns></returns>
        public override DialogResult DoCloseCommand()
        {
            return DialogResult.No;
        }

        /// <summary>
        /// Additional tool bar button 
        /// </summary>
        /// <param name="toolbar"></param>
        public override void AddToolBarButtons(ToolBar toolbar)
        {
            // The executing assembly holds the embedded icon that is loaded below.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            AppConfigSetting appConfigSettingObj = AppConfigSetting.GetInstance();

            string toolBarButtonCaptionKey = string.Empty, toolBarButtonRefText = string.Empty, toolBarButtonToolTip = string.Empty;
            toolBarButtonCaptionKey = string.Format("{0}({1})", ToolBarButtonCaptionKey, ConvertToolBarButtonIndex.ToString());
            // Fills both the caption text and the tooltip for the key through ref parameters; only
            // the tooltip is used for the button.
            LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSettingObj.LanguageCaptionDataTable, appConfigSettingObj.LanguageCode, this.Name, toolBarButtonCaptionKey
                , ref toolBarButtonRefText, ref toolBarButtonToolTip);

            // The icon is stored on the Convert menu item, so the menu entry and the toolbar
            // button show the same image.
            menuItemConvert.Image = GetBitmap(myAssembly, "Evnevia.Composer.Build.ico");
            // The button gets ConvertToolBarButtonIndex as its index, which is what
            // HandleAdditionToolBarButtonClick later tests.
            CreateButton(toolbar, menuItemConvert.Image, ConvertToolBarButtonIndex, toolBarButtonToolTip);

            base.AddToolBarButtons(toolbar);
        }

        /// <summary>
        /// Remove additional tool bar button 
        /// </summary>
        /// <param name="toolbar"></param>
        public override void RemoveToolBarButtons(ToolBar toolbar)
        {
            // Removes by position: the image at the convert index and the button at position 7.
            // This relies on both still being at those positions when the panel is removed.
            toolbar.ImageList.Images.RemoveAt(ConvertToolBarButtonIndex);
            toolbar.Buttons.RemoveAt(7);

            base.RemoveToolBarButtons(toolbar);
        }

        /// <summary>
        /// Handle the click on the additional tool bar button 
        /// </summary>
        /// <param name="e"></param>
        public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
        {
            // The extra button is recognised by its image index, and a click is routed through the
            // menu item so both paths run the same validate-then-convert code.
            if (e.Button.ImageIndex == ConvertToolBarButtonIndex)
                menuItemConvert.PerformClick();
        }

        #endregion

        #region Additional tool bar button 

        private void btnInput_Click(object sender, System.EventArgs e)
		{
			DialogResult result = this.folderBrowserDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
                this.tbInput.StringValue = this.folderBrowserDialog.SelectedPath;
                convertionPanel.InitialPath = this.EvneviaInfo.RootDirectory;
                convertionPanel.BindFolder(this.folderBrowserDialog.SelectedPath);
			}
		}

		private void btnOutput_Click(object sender, System.EventArgs e)
		{
			DialogResult result = this.folderBrowserDialog.ShowDialog();
			if (result == DialogResult.OK)
			{
                this.tbOutput.Text = this.folderBrowserDialog.SelectedPath;
			}
		}

		private void menuItemConvert_Click(object sender, System.EventArgs e)
		{
			// Nothing is converted unless the pre-check passes; its errors are already in the
			// result list when it returns false.
			if (this.ValidateBeforeConvert())
			{
				this.StartConvert();
			}
		}

        /// <summary>
        /// Report the result of the integrity and xml validation
        /// </summary>
        /// <returns></returns>
        private bool IntegrityAndXmlValidationProcess(MineNor.IntegrityValidation.IntegrityValidator icObj)
        {
            // Starts true, so a null validator, or one that passes integrity, lets the caller
            // continue.
            bool rtnValue = true;

            try
            {
                if (icObj != null)
                {
                    Evnevia.UI.Controls.MessageControls.ResultMessageCollection resultMessageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();
                    // The collection is built up and loaded into the result list in one batch,
                    // either on the integrity error path or at the end of the XML check.
                    resultMessageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "Start schema integrity and xml data validation......");

                    // A validator error or failed integrity is treated as critical. Every
                    // validation item is listed, an error dialog is shown, and false is returned,
                    // so the caller skips the conversion or deletes the output.
                    if (icObj.HasError || !icObj.IsIntegrityValid)
                    {
                        foreach (MineNor.IntegrityValidation.ValidationItem validationItem in icObj.ValidationItems)
                            resultMessageCollection.Add(null, string.Empty, string.Format("Critical / integrity check error: {0}", validationItem.Message));
                        listViewResult.LoadError(resultMessageCollection, false);

                        UI.Controls.MsgDialog.ErrorDialog.Show(this.ParentForm, icObj.Message());
                        rtnValue = false;
                    }
                    // Only reached when integrity passed. A document that does not match its
                    // schema gets listed messages and a warning dialog, but the result stays true
                    // and processing goes on.
                    if (rtnValue)
                    {
                        if (!icObj.IsXmlValid)
                        {
                            foreach (MineNor.IntegrityValidation.ValidationItem validationItem in icObj.ValidationItems)
                                resultMessageCollection.Add(null, string.Empty, string.Format("Xml validation error: {0}", validationItem.Message));
                            UI.Controls.MsgDialog.WarningDialog.Show(this.ParentForm, "The xml data file is not compliant to the schema.");
                        }
                        else
                            resultMessageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "Finished integrity checking and data validation without any error.");

                        resultMessageCollection.Add(null, "Xml schema integrity checking and Xml data validation process", "End.");
                        listViewResult.LoadError(resultMessageCollection, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exit with exception error 
                Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                // The method then returns whatever rtnValue held when the exception was thrown.
                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this.ParentForm, ex);
            }

            // retun 
            return rtnValue;
        }

        /// <summary>
        /// Xml schema within the Xml data itself integrity validation 
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        private bool IntegrityAndXmlValidation(XmlDocument xDoc)
        {
            bool rtnValue = true;

            try
            {
                // Both overloads follow the same steps: set the work folder to the schema root,
                // validate, then report through IntegrityAndXmlValidationProcess. This overload
                // validates an in-memory document.
                MineNor.IntegrityValidation.IntegrityValidator icObj = new MineNor.IntegrityValidation.IntegrityValidator();
                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xDoc);

                rtnValue = this.IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception ex)
            {
                // Exit with exception error 
                Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this.ParentForm, ex);
            }

            return rtnValue;
        }

        /// <summary>
        /// Xml schema within the Xml data itself integrity validation 
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        private bool IntegrityAndXmlValidation(string xmlFile)
        {
            bool rtnValue = true;

            try
            {
                // This overload passes a file path to the validator. It is the one StartConvert
                // uses for both inputs and outputs.
                MineNor.IntegrityValidation.IntegrityValidator icObj = new MineNor.IntegrityValidation.IntegrityValidator();
                icObj.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
                icObj.ValidateXmlDocument(xmlFile);

                rtnValue = this.IntegrityAndXmlValidationProcess(icObj);
            }
            catch (Exception ex)
            {
                // Exit with exception error 
                Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(this.ParentForm, ex);
            }

            return rtnValue;
        }

        /// <summary>
        /// start convert
        /// </summary>
        private void StartConvert()
        {
            bool needToContinue = true;
            AppConfigSetting appConfigSettingObj = AppConfigSetting.GetInstance();

            // Clears earlier results so that each run's messages start from an empty list.
            listViewResult.ClearList();
            Evnevia.UI.Controls.MessageControls.ResultMessageCollection resultMessageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();
            resultMessageCollection.Add(null, "Conversion process", "Start processing......");
            listViewResult.LoadError(resultMessageCollection);

            // show wait cursor
            this.Parent.Cursor = Cursors.WaitCursor;
            this.Parent.Invalidate();
            // The start message has already been handed to the list; clearing the collection keeps
            // it from being loaded a second time.
            resultMessageCollection.Clear();

            // Each box is handled on its own, and messages pile up in the collection until they
            // are flushed to the list.
            foreach (Evnevia.UI.Conversion.UI.ConversionPanels.ConversionBox box in convertionPanel.ConversionBoxes)
            {
                // Reset for every box, so a failed validation of one file does not skip the next.
                needToContinue = true;
                if (box.Checked)
                {
                    // The checks run in order, and the first failure decides the message: a
                    // missing input file is reported before the protocol file is even looked at.
                    // Both errors carry the offending control so that a double-click can focus it.
                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(box.FullFile) || !File.Exists(box.FullFile.Trim()))
                        resultMessageCollection.Add(box.InputFile, box.InputFile.Text.Trim(), "Error: '" + (box.FullFile == null ? string.Empty : box.FullFile.Trim()) + "' does not exist!");
                    else if (StringHelper.CheckNullEmptyString.IsNullEmptyString(box.ConversionFile.Text.Trim()) || !File.Exists(box.ConversionFile.Text.Trim()))
                        resultMessageCollection.Add(box.ConversionFile, box.InputFile.Text.Trim(), "Error: Conversion Protocol File '" + box.ConversionFile.Text.Trim() + "' does not exist!");
                    else
                    {
                        try
                        {
                            // The output name is worked out before any validation. It may open the
                            // protocol as a conversion mapping, and an exception from that is
                            // caught per box below.
                            string strRealTimeFilePath = this.GetFileName(this.tbOutput.StringValue.Trim(), box.SingleFileName, box.ConversionFile.Text.Trim());
                            // Integrity validation 
                            FileInfo fileInfoInput = new FileInfo(box.FullFile.Trim());
                            if (fileInfoInput != null)
                            {
                                // The start message is flushed at once so that it appears above
                                // the validation messages, which the validator report loads into
                                // the list directly.
                                resultMessageCollection.Add(null, string.Empty, string.Format("{0} starts processing......", box.FullFile));
                                listViewResult.LoadError(resultMessageCollection, false);
                                resultMessageCollection.Clear();

                                // Only files whose extension is .xml, in any letter case, are
                                // validated; every other type goes straight to conversion.
                                if (string.Compare(fileInfoInput.Extension, ".xml", true) == 0)
                                    needToContinue = this.IntegrityAndXmlValidation(box.FullFile);

                                if (needToContinue)
                                {
                                    ConversionTool conversionTool = new ConversionTool(box.FullFile, box.ConversionFile.Text.Trim(), strRealTimeFilePath);
                                    // Registers one entry pairing the application's target
                                    // namespace with the configured CSchemaRootFolder, handing the
                                    // conversion tool a local directory for that namespace.
                                    Evnevia.ComposerCommon.NamespaceToLocalDirectory namespaceToLocalDirectoryObj = new Evnevia.ComposerCommon.NamespaceToLocalDirectory();
                                    namespaceToLocalDirectoryObj.Namespace = appConfigSettingObj.EvneviaTargetNamespace;
                                    namespaceToLocalDirectoryObj.LocalDirectory = ComposerConfigHelper.GetAppConfiguration().CSchemaRootFolder;
                                    conversionTool.NamespaceToLocalDirectoryList.Add(namespaceToLocalDirectoryObj);
                                    if (conversionTool.Convert(true))
                                    {
                                        FileInfo fileInfoOutput = new FileInfo(strRealTimeFilePath);

                                        bool needToContinueOutput = true;
                                        // An XML output is validated in turn. If it fails, it is
                                        // reported and deleted, so no invalid output is left in
                                        // the folder.
                                        if (string.Compare(fileInfoOutput.Extension, ".xml", true) == 0)
                                            needToContinueOutput = this.IntegrityAndXmlValidation(fileInfoOutput.FullName);

                                        if (needToContinueOutput)
                                            resultMessageCollection.Add(box.InputFile, box.InputFile.Text.Trim(), string.Format("Output file processed successfully to {0}", fileInfoOutput.FullName));
                                        else
                                        {
                                            if (fileInfoOutput != null)
                                            {
                                                resultMessageCollection.Add(box.InputFile, box.InputFile.Text.Trim(), string.Format("Output file processed failure and {0} is deleted.", fileInfoOutput.FullName));
                                                fileInfoOutput.Delete();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the conversion fails, each error the tool collected
                                        // is listed with no object attached, so double-clicking
                                        // those rows focuses nothing.
                                        if (conversionTool.ErrorList != null && conversionTool.ErrorList.Count > 0)
                                        {
                                            foreach (string strError in conversionTool.ErrorList)
                                                resultMessageCollection.Add(null, box.InputFile.Text.Trim(), strError);
                                        }
                                    }
                                }
                            }
                            else
                                resultMessageCollection.Add(box.InputFile, box.InputFile.Text, string.Format("Error in creating file info for file: {0}", box.FullFile.Trim()));
                        }
                        catch (Exception ex)
                        {
                            // Catching per box means one failing file is logged and reported while
                            // the remaining boxes are still converted.
                            Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                            resultMessageCollection.Add(box.InputFile, box.InputFile.Text.Trim(), string.Format("Exception Error: {0}", Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)));
                        }
                    }
                }
            }
            // Flushes the messages of the last box, together with the closing line.
            resultMessageCollection.Add(null, "Conversion process", "Finish.");
            listViewResult.LoadError(resultMessageCollection, false);

            // restore default cursor
            this.Parent.Cursor = Cursors.Default;
            this.Parent.Invalidate();

            // focus on form
            this.ParentForm.Focus();
        }

        /// <summary>
        /// Get File Name
        /// </summary>
        /// <param name="strFolderPath"></param>
        /// <param name="strInitialFile"></param>
        /// <returns></returns>
        private string GetFileName(string strFolderPath, string strInitialFile, string strProtocol)
        {
            // The output extension comes from the protocol. A protocol ending in exactly ".xsl" (a
            // case-sensitive compare) yields "html". Any other protocol is opened as a conversion
            // mapping, and its output file type is lower-cased.
            string retValue = string.Empty;
            FileInfo fileInfoProtocol = new FileInfo(strProtocol);
            if (fileInfoProtocol.Extension == ".xsl")
                retValue = "html";
            else
            {
                ConversionMapping conversionMapping = new Evnevia.Conversion.ConversionMapping(strProtocol);
                retValue = conversionMapping.OutputFileType.ToString().ToLower();
            }
            string strRetFilePath = Common.FileHelper.FileTool.FilePath(strFolderPath, strInitialFile + "." + retValue);
            // Existing files are never overwritten. For input "data" and type "xml", the method
            // tries data.xml, then data(1).xml, data(2).xml and so on, and returns the first path
            // that does not exist yet.
            if (File.Exists(strRetFilePath))
            {
                int i = 1;
                while (true)
                {
                    strRetFilePath = Common.FileHelper.FileTool.FilePath(strFolderPath, strInitialFile + "(" + i.ToString() + ")" + "." + retValue);
                    if (!File.Exists(strRetFilePath))
                        break;
                    i++;
                }
            }
            return strRetFilePath;
        }

        /// <summary>
        /// Validate before convert
        /// </summary>
        /// <returns></returns>
        private bool ValidateBeforeConvert()
        {
            // Every check runs and adds its own message, so the user sees all the missing entries
            // at once rather than only the first.
            Evnevia.UI.Controls.MessageControls.ResultMessageCollection resultMessageCollection = new Evnevia.UI.Controls.MessageControls.ResultMessageCollection();

            bool retValue = true;
            if (StringHelper.CheckNullEmptyString.IsNullEmptyString(this.tbInput.StringValue))
            {
                resultMessageCollection.Add(this.tbInput, "Input Folder", "Error: Input Folder cannot be empty!");
                retValue = false;
            }
            if (StringHelper.CheckNullEmptyString.IsNullEmptyString(this.tbOutput.StringValue))
            {
                resultMessageCollection.Add(this.tbOutput, "Output Folder", "Error: Output Folder cannot be empty!");
                retValue = false;
            }
            foreach (Evnevia.UI.Conversion.UI.ConversionPanels.ConversionBox box in convertionPanel.ConversionBoxes)
            {
                if (box.Checked)
                {
                    // Only checked boxes need a protocol file; unchecked boxes are ignored here
                    // and in StartConvert.
                    if (StringHelper.CheckNullEmptyString.IsNullEmptyString(box.ConversionFile.Text))
                    {
                        resultMessageCollection.Add(box.ConversionFile, "Conversion Protocol File", "Error: Conversion Protocol File of '" + box.InputFile.Text.Trim() + "' cannot be empty!");
                        retValue = false;
                    }
                }
            }

            // Loaded even when empty, then true is returned only if no check failed.
            this.listViewResult.LoadError(resultMessageCollection);
            return retValue;
        }

        /// <summary>
        /// For listViewResult event on double clicked
        /// This event will focus to the object in the result message) list
        /// if object is a Control type and return by the relate function
        /// </summary> 
        /// <param name="item"></param>
        private void listViewResult_ResultDoubleClicked(Evnevia.UI.Controls.MessageControls.ResultMessageListViewItem item)
        {
            // Messages attach the text box or box control that caused them, so a double-click
            // moves the focus there. Rows with a null object fail the type test and are ignored.
            if (item.ResultObject is Control)
                ((Control)item.ResultObject).Focus();
        }

        #endregion

        #region Event handle

        /// <summary>
        /// Delete, save, print and preview do not apply to this panel and are disabled on the
        /// hosting form. The cast requires that form to be a ComposerFORM.
        /// </summary>
        private void CConversionPanel_Load(object sender, System.EventArgs e)
        {
            ((ComposerFORM)this.FindForm()).menuItemDel.Enabled = false;
            ((ComposerFORM)this.FindForm()).menuItemSave.Enabled = false;
            ((ComposerFORM)this.FindForm()).toolBarButtonSave.Enabled = false;
            ((ComposerFORM)this.FindForm()).menuItemSaveAs.Enabled = false;
            ((ComposerFORM)this.FindForm()).menuItemPrint.Enabled = false;
            ((ComposerFORM)this.FindForm()).toolBarButtonPrint.Enabled = false;
            ((ComposerFORM)this.FindForm()).menuItemPrintPreview.Enabled = false;
            ((ComposerFORM)this.FindForm()).toolBarButtonPrintPreview.Enabled = false;
            // Captions are loaded after the shared menu and toolbar items are disabled.
            this.LoadControlsCaption();
        }

        #region Controls Caption handling 

        /// <summary>
        /// Set Controls Caption
        /// </summary>
        public override void LoadControlsCaption()
        {
            // Errors are only logged, so a bad language table leaves the default captions and does
            // not stop the panel from loading.
            try
            {
                // Use base function to load default caption
                base.LoadControlsCaption();

                AppConfigSetting appConfigSettingObj = AppConfigSetting.GetInstance();
                LoadControlLanguageCaption.LoadLanguageCaption loadLanguageCaptionObj = new LoadControlLanguageCaption.LoadLanguageCaption();
                // Applied after the base defaults; the language table's text and tooltips go onto
                // this panel's controls and its tooltip component.
                loadLanguageCaptionObj.LoadControlResourceText(appConfigSettingObj.LanguageCaptionDataTable, appConfigSettingObj.LanguageCode, this, this.tpCtl, appConfigSettingObj.LanguageCaptionFile);
                loadLanguageCaptionObj = null;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Event handling 

        private void tbInput_OnDialogBoxActivated(object sender, System.EventArgs e)
        {
            // Each place that binds a folder sets InitialPath first, then binds the folder
            // currently held in the input box.
            convertionPanel.InitialPath = this.EvneviaInfo.RootDirectory;
            convertionPanel.BindFolder(tbInput.StringValue);
        }

        #endregion

        #region Panel size changed event hanled  

        /// <summary>
        /// Panel size changed event handled 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CConversionPanel_SizeChanged(object sender, System.EventArgs e)
        {
            this.CalculatePanel2ControlsHeight();
        }

        /// <summary>
        /// Panel2 size changed event handled 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel2_SizeChanged(object sender, System.EventArgs e)
        {
            this.CalculatePanel2ControlsHeight();
        }

        /// <summary>
        /// Calculate Panel2 controls height with dynamic resizing
        /// </summary>
        private void CalculatePanel2ControlsHeight()
        {
            int iConvertionPanelHeight = 0;
            // Splits panel2 70/30 and recomputes the split on every resize, which resets any
            // splitter position the user chose. For a height of 553, the conversion panel gets
            // Convert.ToInt32(387.1) = 387 and the list gets 553 - 387 - 3 = 163.
            iConvertionPanelHeight = Convert.ToInt32(this.panel2.Height * 0.7f);
            this.convertionPanel.Height = iConvertionPanelHeight;
            this.listViewResult.Height = this.panel2.Height - iConvertionPanelHeight - this.splitter1.Height;

            this.Invalidate();
        }

        private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            // Moving the splitter only repaints; the heights stay as the splitter left them until
            // panel2 is resized again.
            this.panel2.Invalidate();
            this.listViewResult.Invalidate();
        }

        /// <summary>
        /// Panel1 size changed event handled 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panel1_SizeChanged(object sender, System.EventArgs e)
        {
            this.CalculatePanel1ControlsWidth();
        }

        /// <summary>
        /// Calculate Panel1 controls width with dynamic resizing
        /// </summary>
        private void CalculatePanel1ControlsWidth()
        {
            // Both boxes stretch to the panel's width minus the margin and their label's width.
            // For an 858-pixel panel, a 19-pixel margin and an 80-pixel label, that gives 759.
            this.tbInput.Width = this.panel1.Width - this.DefaultRightSideWidthGap - this.label1.Width;
            this.tbOutput.Width = this.panel1.Width - this.DefaultRightSideWidthGap - this.label2.Width;
        }

        private void tbInput_Validated(object sender, System.EventArgs e)
        {
            // The list is set up once the focus change that raised this event is over: under Mono
            // the focus that SetupConversionList moves would validate this box again, without end.
            this.BeginInvoke(new MethodInvoker(this.SetupConversionList));
        }

        /// <summary>
        /// Set up conversion list according to the source file folder 
        /// </summary>
        private void SetupConversionList()
        {
            convertionPanel.InitialPath = this.EvneviaInfo.RootDirectory;
            convertionPanel.BindFolder(tbInput.StringValue);
            // Moving the focus to the output box is what would validate the input box again, which
            // is why this runs through BeginInvoke.
            tbOutput.Focus();
        }

        #endregion

        #endregion
    }
}
