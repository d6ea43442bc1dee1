using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Evnevia.AppSettingConfiguration;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MapControls;
using Evnevia.UI.Controls.MapControls.FunctionBoxButtons;
using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.Designer
{
	/// <summary>
	/// Data conversion mapper document (.cnv): the mapper between the source and target schema
	/// trees, the function box palette beside it and the validation results below it. Each program
	/// derives its own panel, which names the schema root and embeds the toolbar icons
	/// (<c>&lt;namespace&gt;.Build.ico</c>, <c>&lt;namespace&gt;.GenDocuments.ico</c>) in its assembly.
	/// </summary>
	public class MapperEditorPanel : FormPanel
	{
		private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";
		private const int GenXsltToolBarButtonIndex = 5;
		private const int GenProtocolToolBarButtonIndex = 6;
		private const string MapperFileFilter = "Conversion Protocol Data files (*.cnv)|*.cnv";

		private FunctionBoxButtonPanel functionBoxButtonPanel;
		private Splitter splitter1;
		private Panel panelMapper;
		private MapperPanel mapperPanel;
		private Splitter splitter2;
		private ResultMessageList listViewResult;
		private EMenuItemHeader menuItemFunction;
		private EMenuItem menuItemGenerateXslt;
		private EMenuItem menuItemGenerateProtocol;
		private SaveFileDialog saveFileDialogFunction;

		public MapperEditorPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// The mapper reports every change of its dirty state to the document.
			this.mapperPanel.DirtyChanged += new MapperDirtyChangedEventHandler(mapperPanel_DirtyChanged);

			// Add header menu items
			this.HeaderMenuItems.Add(menuItemFunction);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.functionBoxButtonPanel = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButtonPanel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelMapper = new System.Windows.Forms.Panel();
			this.mapperPanel = new Evnevia.UI.Controls.MapControls.MapperPanel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.listViewResult = new Evnevia.UI.Controls.MessageControls.ResultMessageList();
			this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
			this.menuItemGenerateXslt = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.menuItemGenerateProtocol = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.saveFileDialogFunction = new System.Windows.Forms.SaveFileDialog();
			this.panelMapper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.listViewResult)).BeginInit();
			this.SuspendLayout();
			// 
			// functionBoxButtonPanel
			// 
			this.functionBoxButtonPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.functionBoxButtonPanel.Location = new System.Drawing.Point(0, 0);
			this.functionBoxButtonPanel.Name = "functionBoxButtonPanel";
			this.functionBoxButtonPanel.Size = new System.Drawing.Size(180, 500);
			this.functionBoxButtonPanel.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(180, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 500);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panelMapper
			// 
			this.panelMapper.Controls.Add(this.mapperPanel);
			this.panelMapper.Controls.Add(this.splitter2);
			this.panelMapper.Controls.Add(this.listViewResult);
			this.panelMapper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMapper.Location = new System.Drawing.Point(183, 0);
			this.panelMapper.Name = "panelMapper";
			this.panelMapper.Size = new System.Drawing.Size(675, 500);
			this.panelMapper.TabIndex = 2;
			// 
			// mapperPanel
			// 
			this.mapperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mapperPanel.Location = new System.Drawing.Point(0, 0);
			this.mapperPanel.Name = "mapperPanel";
			this.mapperPanel.Size = new System.Drawing.Size(675, 417);
			this.mapperPanel.TabIndex = 0;
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.Location = new System.Drawing.Point(0, 417);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(675, 3);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// listViewResult
			// 
			this.listViewResult.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.listViewResult.EnableHeaderContextMenu = false;
			this.listViewResult.EnableWordWrap = true;
			this.listViewResult.FullRowSelect = true;
			this.listViewResult.GridLines = XPTable.Models.GridLines.Both;
			this.listViewResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewResult.Location = new System.Drawing.Point(0, 420);
			this.listViewResult.Name = "listViewResult";
			this.listViewResult.SelectionStyle = XPTable.Models.SelectionStyle.Grid;
			this.listViewResult.Size = new System.Drawing.Size(675, 80);
			this.listViewResult.TabIndex = 2;
			this.listViewResult.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Window;
			this.listViewResult.ResultDoubleClicked += new Evnevia.UI.Controls.MessageControls.ResultDoubleClickedEventHandler(this.listViewResult_ResultDoubleClicked);
			// 
			// menuItemFunction
			// 
			this.menuItemFunction.Id = string.Empty;
			this.menuItemFunction.Image = null;
			this.menuItemFunction.Index = -1;
			this.menuItemFunction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuItemGenerateXslt,
																							  this.menuItemGenerateProtocol});
			this.menuItemFunction.ShortCutText = string.Empty;
			this.menuItemFunction.Text = "F&unction";
			// 
			// menuItemGenerateXslt
			// 
			this.menuItemGenerateXslt.Id = string.Empty;
			this.menuItemGenerateXslt.Image = null;
			this.menuItemGenerateXslt.Index = 0;
			this.menuItemGenerateXslt.OwnerDraw = true;
			this.menuItemGenerateXslt.ShortCutText = string.Empty;
			this.menuItemGenerateXslt.Text = "Generate Xslt";
			this.menuItemGenerateXslt.Click += new System.EventHandler(this.menuItemGenerateXslt_Click);
			// 
			// menuItemGenerateProtocol
			// 
			this.menuItemGenerateProtocol.Id = string.Empty;
			this.menuItemGenerateProtocol.Image = null;
			this.menuItemGenerateProtocol.Index = 1;
			this.menuItemGenerateProtocol.OwnerDraw = true;
			this.menuItemGenerateProtocol.ShortCutText = string.Empty;
			this.menuItemGenerateProtocol.Text = "Generate Protocol";
			this.menuItemGenerateProtocol.Click += new System.EventHandler(this.menuItemGenerateProtocol_Click);
			// 
			// MapperEditorPanel
			// 
			this.Controls.Add(this.panelMapper);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.functionBoxButtonPanel);
			this.Header = "Data Conversion Mapper";
			this.Name = "MapperEditorPanel";
			this.Size = new System.Drawing.Size(858, 500);
			this.panelMapper.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.listViewResult)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Document commands

		/// <summary>
		/// A new mapper starts with empty trees over the configured schema root; no file dialog is
		/// shown.
		/// </summary>
		public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			SetSchemaRoot();
			return DialogResult.OK;
		}

		/// <summary>
		/// Opens a mapper file and rebuilds its trees, boxes and lines; its schemas are looked up
		/// under the configured schema root.
		/// </summary>
		public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			SetSchemaRoot();
			DialogResult dialogResult = base.DoOpenCommand(strFilter, strDefaultExt, strInitialDir);
			if (dialogResult == DialogResult.OK)
			{
				this.mapperPanel.LoadTemplate(base.AppInfo.Open);
				this.mapperPanel.IsDirty = false;
			}
			return dialogResult;
		}

		/// <summary>
		/// Writes the mapper to the file it came from; a new mapper goes through Save As.
		/// </summary>
		public override DialogResult DoSaveCommand()
		{
			DialogResult dr = base.DoSaveCommand();
			if (dr == DialogResult.None)
				SaveTemplate(base.AppInfo.Save);
			return dr;
		}

		/// <summary>
		/// Asks for a .cnv file and writes the mapper to it.
		/// </summary>
		public override DialogResult DoSaveAsCommand()
		{
			SetSaveDialog(MapperFileFilter, ".cnv", Directory.GetCurrentDirectory());
			DialogResult dr = base.DoSaveAsCommand();
			if (dr == DialogResult.OK)
				SaveTemplate(base.AppInfo.SaveAs);
			return dr;
		}

		/// <summary>
		/// Compares the mapper with the last saved or loaded state before the base class asks
		/// whether to save; a new mapper has no such state until it is saved.
		/// </summary>
		public override DialogResult DoCloseCommand()
		{
			if (!IsDirty && base.AppInfo.Save != string.Empty)
				this.mapperPanel.CheckDirty();
			return base.DoCloseCommand();
		}

		/// <summary>
		/// The saved file holds the conversion protocol of the mapping, so that a conversion can
		/// run it, and the mapper's own layout, so that it can be opened again.
		/// </summary>
		private void SaveTemplate(string strFile)
		{
			this.mapperPanel.SaveTemplate(strFile, this.mapperPanel.GenProtocol());
			this.mapperPanel.IsDirty = false;
		}

		/// <summary>
		/// The schema folder of the program's configuration; the derived panel names it.
		/// </summary>
		protected virtual string GetSchemaRootDirectory()
		{
			return base.EvneviaInfo.RootDirectory;
		}

		private void SetSchemaRoot()
		{
			base.EvneviaInfo.RootDirectory = GetSchemaRootDirectory();
			this.mapperPanel.EvneviaInfo = base.EvneviaInfo;
		}

		private void mapperPanel_DirtyChanged(object sender, bool bDirty)
		{
			base.IsDirty = bDirty;
		}

		#endregion

		#region Tool bar buttons

		/// <summary>
		/// Adds the Generate Xslt and Generate Protocol buttons.
		/// </summary>
		public override void AddToolBarButtons(ToolBar toolbar)
		{
			// The icons are embedded in the derived panel's assembly under its namespace.
			System.Reflection.Assembly assembly = this.GetType().Assembly;
			AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

			string buttonCaptionSettingKey = string.Empty, buttonText = string.Empty, buttonToolTip = string.Empty;

			buttonCaptionSettingKey = string.Format("{0}({1})", ToolBarButtonCaptionKey, GenXsltToolBarButtonIndex.ToString());
			LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, buttonCaptionSettingKey, ref buttonText, ref buttonToolTip);
			menuItemGenerateXslt.Image = this.GetBitmap(assembly, this.GetType().Namespace + ".Build.ico");
			this.CreateButton(toolbar, menuItemGenerateXslt.Image, GenXsltToolBarButtonIndex, buttonToolTip);

			buttonCaptionSettingKey = string.Format("{0}({1})", ToolBarButtonCaptionKey, GenProtocolToolBarButtonIndex.ToString());
			LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, buttonCaptionSettingKey, ref buttonText, ref buttonToolTip);
			menuItemGenerateProtocol.Image = this.GetBitmap(assembly, this.GetType().Namespace + ".GenDocuments.ico");
			this.CreateButton(toolbar, menuItemGenerateProtocol.Image, GenProtocolToolBarButtonIndex, buttonToolTip);

			base.AddToolBarButtons(toolbar);
		}

		/// <summary>
		/// Removes the two buttons and their images added by AddToolBarButtons.
		/// </summary>
		public override void RemoveToolBarButtons(ToolBar toolbar)
		{
			toolbar.ImageList.Images.RemoveAt(GenProtocolToolBarButtonIndex);
			toolbar.Buttons.RemoveAt(8);
			toolbar.ImageList.Images.RemoveAt(GenXsltToolBarButtonIndex);
			toolbar.Buttons.RemoveAt(7);

			base.RemoveToolBarButtons(toolbar);
		}

		/// <summary>
		/// The buttons are told apart by their image index and run the Function menu items.
		/// </summary>
		public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
		{
			if (e.Button.ImageIndex == GenXsltToolBarButtonIndex)
				this.menuItemGenerateXslt.PerformClick();
			if (e.Button.ImageIndex == GenProtocolToolBarButtonIndex)
				this.menuItemGenerateProtocol.PerformClick();
		}

		#endregion

		#region Function menu

		/// <summary>
		/// Lists the mapping's errors in the result list; true when there are none.
		/// </summary>
		private bool ValidateMapping()
		{
			ResultMessageCollection resultList = new ResultMessageCollection();
			this.mapperPanel.ValidateXslt(resultList);
			this.listViewResult.LoadError(resultList, true);
			return resultList.Count == 0;
		}

		/// <summary>
		/// Asks for the file to write, after the mapping has passed validation.
		/// </summary>
		private bool AskFunctionFile(string strFilter, string strDefaultExt)
		{
			if (!ValidateMapping())
				return false;
			this.saveFileDialogFunction.Filter = strFilter;
			this.saveFileDialogFunction.DefaultExt = strDefaultExt;
			this.saveFileDialogFunction.InitialDirectory = Directory.GetCurrentDirectory();
			return this.saveFileDialogFunction.ShowDialog() == DialogResult.OK;
		}

		private void menuItemGenerateXslt_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (AskFunctionFile("Extensible Stylesheet Language files (*.xsl)|*.xsl", ".xsl"))
					this.mapperPanel.GenXslt(this.saveFileDialogFunction.FileName);
			}
			catch (Exception exp)
			{
				Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
			}
		}

		private void menuItemGenerateProtocol_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (AskFunctionFile(MapperFileFilter, ".cnv"))
					this.mapperPanel.GenProtocol(this.saveFileDialogFunction.FileName);
			}
			catch (Exception exp)
			{
				Evnevia.UI.Controls.MsgDialog.ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
			}
		}

		/// <summary>
		/// Double-clicking a result moves the focus to the tree or function box it names.
		/// </summary>
		private void listViewResult_ResultDoubleClicked(ResultMessageListViewItem item)
		{
			if (item.ResultObject is Control)
				((Control)item.ResultObject).Focus();
		}

		#endregion
	}
}
