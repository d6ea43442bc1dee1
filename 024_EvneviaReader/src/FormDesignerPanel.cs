/*
 * Hosts a report-template designer. The left side holds a schema tree, a palette of report
 * controls, a data-file property grid and a property grid for selected controls. The right side
 * shows the design surface plus Xslt, Xml and HTML preview tabs. New and Open place a schema
 * header node as the tree's first node, and Open then loads a saved template, validates its schema
 * and maps it into the tree. Every view, print and export path renders XSL from the design page
 * using the tree's root element, namespace and schema location. That XSL is applied to the chosen
 * data file, or, when there is none, to an empty document built from the root element. Save, Save
 * As and close record or compare a serialized template string to keep the dirty flag current.
 */
namespace Evnevia.Reader
{
	using System;
    using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Win32;
    using System.IO;
    using System.Text;
    using System.Data.SqlClient;
    using System.Reflection;
    using System.Collections.Generic;

    using Common;
    using Common.ExceptionHelper;
    using Common.DirectoryHelper;
    using Common.DetermineValueHelper;
    using Common.FileHelper;
    using Common.LoggerHelper;
    using Common.StringHelper;

    using log4net;    

	using Evnevia.Designer;
    using Evnevia.Conversion;
    using Evnevia.AppSettingConfiguration;
    using Evnevia.ComposerCommon;
    using Evnevia.Data.Xml;

    using Evnevia.UI.Controls.ETabControls;
    using Evnevia.UI.Controls.EControls;
	using Evnevia.UI.Controls.ETreeViews;
    using Evnevia.UI.Controls.EMenus;
	using Evnevia.UI.Controls.MsgDialog;
	using Evnevia.UI.Controls.DataTreeViews;
    using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
    

    using Evnevia.UI.Controls.ReportWriters;
    using Evnevia.UI.Controls.ReportWriters.ReportWriterControls;
    using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons;
    using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
        
    using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

    using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;

    using MineNor.IntegrityValidation;
    using XmlManipulationHelper;

	/// <summary>
	/// FormDesignerPanel describes the report design panel. 
	/// </summary>
	public class FormDesignerPanel : FormPanel
	{
		/// <summary>
		/// Prefix for the language-caption keys. AddToolBarButtons appends the image index in
		/// parentheses, so index 5 gives "toolBar.ToolBarButton(5)".
		/// </summary>
		private const string ToolBarButtonCaptionKey = "toolBar.ToolBarButton";
        /// <summary>
        /// Holds the chosen data file. It is shown in the Data property grid from Load on, and its
        /// DataFileChanged event refreshes whichever of the Preview or Xml tabs is showing.
        /// </summary>
        private ReaderDataInfo dataInfo = new ReaderDataInfo();
        private EPropertyGrid propertyGrid;
		private Splitter splitter1;
		private ETabControl tabControlEditor;
		private Splitter splitter2;
		private TabPage tabPageSchema;
		private TabPage tabPageControl;   
		private TabPage tabPageData;
        private Panel panel2;
		private ReportWriterTreeView reportWriterTreeView;
        private ReportWriterSelectButtonGroup reportWriterSelectButtonGroup;
		private EPropertyGrid propertyGridData;
		private TabPage tabPageDesign;
		private TabPage tabPagePreview;
		private TabPage tabPageXml;
		private TabPage tabPageXslt;
		private ETabControl tabControlViewer;
		private ReportWriterPage reportWriterPage;
		private EXmlViewerPanel xmlViewerXML;
		private EXmlViewerPanel xmlViewerXSLT;
		private Panel panel1;
		private EWebBrowser webBrowserHtml;
		private EMenuItemHeader menuItemFunction;
        private EMenuItem menuItemGenerateXslt;
		private SaveFileDialog saveFileDialogXslt;
        private EMenuItem menuItemGenerateHtml;
        private SaveFileDialog saveFileDialogHtml;
        /// <summary>
        /// Whether the background-printing registry value read by SaveStatus was "yes" before
        /// printing. LoadStatus writes "no" back only when this is false.
        /// </summary>
        private bool Reg_Print_BackGround = false;
        /// <summary>
        /// Serialized template as last saved or opened. CheckDirty compares a freshly built
        /// template string against it to decide IsDirty. It stays empty until the first save or
        /// open.
        /// </summary>
        private string strContent = string.Empty;


		/// <summary>
		/// Subscribes to dataInfo's DataFileChanged here, so a data file picked in the Data grid
		/// re-renders the open view. Also adds the Function menu, holding Generate Xslt and Save
		/// result, to HeaderMenuItems.
		/// </summary>
		public FormDesignerPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Subscribe the event 
            dataInfo.DataFileChanged += new DataFileChangedEventHandler(dataInfo_DataFileChanged);						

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
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControlEditor = new Evnevia.UI.Controls.ETabControls.ETabControl();
			this.tabPageSchema = new System.Windows.Forms.TabPage();
			this.reportWriterTreeView = new Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews.ReportWriterTreeView();
			this.tabPageControl = new System.Windows.Forms.TabPage();
			this.reportWriterSelectButtonGroup = new Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons.ReportWriterSelectButtonGroup();
			this.tabPageData = new System.Windows.Forms.TabPage();
			this.propertyGridData = new Evnevia.UI.Controls.EControls.EPropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.propertyGrid = new Evnevia.UI.Controls.EControls.EPropertyGrid();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControlViewer = new Evnevia.UI.Controls.ETabControls.ETabControl();
			this.tabPageDesign = new System.Windows.Forms.TabPage();
			this.reportWriterPage = new Evnevia.UI.Controls.ReportWriters.ReportWriterPage();
			this.tabPagePreview = new System.Windows.Forms.TabPage();
			this.tabPageXml = new System.Windows.Forms.TabPage();
			this.xmlViewerXML = new Evnevia.UI.Controls.EControls.EXmlViewerPanel();
			this.tabPageXslt = new System.Windows.Forms.TabPage();
			this.xmlViewerXSLT = new Evnevia.UI.Controls.EControls.EXmlViewerPanel();
			this.menuItemFunction = new Evnevia.UI.Controls.EMenus.EMenuItemHeader();
			this.menuItemGenerateXslt = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.saveFileDialogXslt = new System.Windows.Forms.SaveFileDialog();
			this.menuItemGenerateHtml = new Evnevia.UI.Controls.EMenus.EMenuItem();
			this.saveFileDialogHtml = new System.Windows.Forms.SaveFileDialog();
			this.panel1.SuspendLayout();
			this.tabControlEditor.SuspendLayout();
			this.tabPageSchema.SuspendLayout();
			this.tabPageControl.SuspendLayout();
			this.tabPageData.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControlViewer.SuspendLayout();
			this.tabPageDesign.SuspendLayout();
			this.tabPageXml.SuspendLayout();
			this.tabPageXslt.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.tabControlEditor);
			this.panel1.Controls.Add(this.splitter1);
			this.panel1.Controls.Add(this.propertyGrid);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 306);
			this.panel1.TabIndex = 0;
			// 
			// tabControlEditor
			// 
			this.tabControlEditor.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControlEditor.Controls.Add(this.tabPageSchema);
			this.tabControlEditor.Controls.Add(this.tabPageControl);
			this.tabControlEditor.Controls.Add(this.tabPageData);
			this.tabControlEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlEditor.Location = new System.Drawing.Point(0, 0);
			this.tabControlEditor.Name = "tabControlEditor";
			this.tabControlEditor.SelectedIndex = 0;
			this.tabControlEditor.Size = new System.Drawing.Size(216, 64);
			this.tabControlEditor.TabIndex = 2;
			// 
			// tabPageSchema
			// 
			this.tabPageSchema.Controls.Add(this.reportWriterTreeView);
			this.tabPageSchema.Location = new System.Drawing.Point(4, 4);
			this.tabPageSchema.Name = "tabPageSchema";
			this.tabPageSchema.Size = new System.Drawing.Size(208, 35);
			this.tabPageSchema.TabIndex = 0;
			this.tabPageSchema.Text = "Schema";
			// 
			// reportWriterTreeView
			// 
			this.reportWriterTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.reportWriterTreeView.CurrentType = "ReaderWriterTreeView";
			this.reportWriterTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportWriterTreeView.Location = new System.Drawing.Point(0, 0);
			this.reportWriterTreeView.Name = "reportWriterTreeView";
			this.reportWriterTreeView.ParentForm = null;
			this.reportWriterTreeView.Size = new System.Drawing.Size(208, 35);
			this.reportWriterTreeView.TabIndex = 0;
			// 
			// tabPageControl
			// 
			this.tabPageControl.Controls.Add(this.reportWriterSelectButtonGroup);
			this.tabPageControl.Location = new System.Drawing.Point(4, 4);
			this.tabPageControl.Name = "tabPageControl";
			this.tabPageControl.Size = new System.Drawing.Size(192, 71);
			this.tabPageControl.TabIndex = 1;
			this.tabPageControl.Text = "Controls";
			// 
			// reportWriterSelectButtonGroup
			// 
			this.reportWriterSelectButtonGroup.AutoScroll = true;
			this.reportWriterSelectButtonGroup.BackColor = System.Drawing.Color.White;
			this.reportWriterSelectButtonGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportWriterSelectButtonGroup.Location = new System.Drawing.Point(0, 0);
			this.reportWriterSelectButtonGroup.Name = "reportWriterSelectButtonGroup";
			this.reportWriterSelectButtonGroup.Size = new System.Drawing.Size(192, 71);
			this.reportWriterSelectButtonGroup.TabIndex = 0;
			// 
			// tabPageData
			// 
			this.tabPageData.Controls.Add(this.propertyGridData);
			this.tabPageData.Location = new System.Drawing.Point(4, 4);
			this.tabPageData.Name = "tabPageData";
			this.tabPageData.Size = new System.Drawing.Size(192, 71);
			this.tabPageData.TabIndex = 2;
			this.tabPageData.Text = "Data";
			// 
			// propertyGridData
			// 
			this.propertyGridData.CommandsVisibleIfAvailable = true;
			this.propertyGridData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridData.HelpVisible = false;
			this.propertyGridData.LargeButtons = false;
			this.propertyGridData.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridData.Location = new System.Drawing.Point(0, 0);
			this.propertyGridData.Name = "propertyGridData";
			this.propertyGridData.Size = new System.Drawing.Size(192, 71);
			this.propertyGridData.TabIndex = 0;
			this.propertyGridData.Text = "ePropertyGrid1";
			this.propertyGridData.ToolbarVisible = false;
			this.propertyGridData.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridData.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 64);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(216, 2);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 66);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(216, 240);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "ePropertyGrid1";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point(216, 0);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(2, 306);
			this.splitter2.TabIndex = 1;
			this.splitter2.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tabControlViewer);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(218, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(540, 306);
			this.panel2.TabIndex = 3;
			// 
			// tabControlViewer
			// 
			this.tabControlViewer.Controls.Add(this.tabPageDesign);
			this.tabControlViewer.Controls.Add(this.tabPagePreview);
			this.tabControlViewer.Controls.Add(this.tabPageXml);
			this.tabControlViewer.Controls.Add(this.tabPageXslt);
			this.tabControlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlViewer.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.tabControlViewer.Location = new System.Drawing.Point(0, 0);
			this.tabControlViewer.Name = "tabControlViewer";
			this.tabControlViewer.SelectedIndex = 0;
			this.tabControlViewer.Size = new System.Drawing.Size(540, 306);
			this.tabControlViewer.TabIndex = 2;
			this.tabControlViewer.SelectedIndexChanged += new System.EventHandler(this.tabControlViewer_SelectedIndexChanged);
			// 
			// tabPageDesign
			// 
			this.tabPageDesign.Controls.Add(this.reportWriterPage);
			this.tabPageDesign.Location = new System.Drawing.Point(4, 25);
			this.tabPageDesign.Name = "tabPageDesign";
			this.tabPageDesign.Size = new System.Drawing.Size(532, 277);
			this.tabPageDesign.TabIndex = 0;
			this.tabPageDesign.Text = "Design";
			// 
			// reportWriterPage
			// 
			this.reportWriterPage.AutoScroll = true;
			this.reportWriterPage.BackColor = System.Drawing.SystemColors.Control;
			this.reportWriterPage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.reportWriterPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportWriterPage.Location = new System.Drawing.Point(0, 0);
			this.reportWriterPage.Name = "reportWriterPage";
			this.reportWriterPage.Size = new System.Drawing.Size(532, 277);
			this.reportWriterPage.TabIndex = 1;
			// 
			// tabPagePreview
			// 
			this.tabPagePreview.Location = new System.Drawing.Point(4, 25);
			this.tabPagePreview.Name = "tabPagePreview";
			this.tabPagePreview.Size = new System.Drawing.Size(192, 71);
			this.tabPagePreview.TabIndex = 1;
			this.tabPagePreview.Text = "Preview";
			// 
			// tabPageXml
			// 
			this.tabPageXml.Controls.Add(this.xmlViewerXML);
			this.tabPageXml.Location = new System.Drawing.Point(4, 25);
			this.tabPageXml.Name = "tabPageXml";
			this.tabPageXml.Size = new System.Drawing.Size(192, 71);
			this.tabPageXml.TabIndex = 2;
			this.tabPageXml.Text = "Xml";
			// 
			// xmlViewerXML
			// 
			this.xmlViewerXML.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xmlViewerXML.Location = new System.Drawing.Point(0, 0);
			this.xmlViewerXML.Name = "xmlViewerXML";
			this.xmlViewerXML.ReadOnly = true;
			this.xmlViewerXML.Size = new System.Drawing.Size(192, 71);
			this.xmlViewerXML.TabIndex = 0;
			// 
			// tabPageXslt
			// 
			this.tabPageXslt.Controls.Add(this.xmlViewerXSLT);
			this.tabPageXslt.Location = new System.Drawing.Point(4, 25);
			this.tabPageXslt.Name = "tabPageXslt";
			this.tabPageXslt.Size = new System.Drawing.Size(192, 71);
			this.tabPageXslt.TabIndex = 3;
			this.tabPageXslt.Text = "Xslt";
			// 
			// xmlViewerXSLT
			// 
			this.xmlViewerXSLT.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xmlViewerXSLT.Location = new System.Drawing.Point(0, 0);
			this.xmlViewerXSLT.Name = "xmlViewerXSLT";
			this.xmlViewerXSLT.ReadOnly = true;
			this.xmlViewerXSLT.Size = new System.Drawing.Size(192, 71);
			this.xmlViewerXSLT.TabIndex = 0;
			// 
			// menuItemFunction
			// 
			this.menuItemFunction.Id = string.Empty;
			this.menuItemFunction.Image = null;
			this.menuItemFunction.Index = -1;
			this.menuItemFunction.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.menuItemGenerateXslt,
																							  this.menuItemGenerateHtml});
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
			// menuItemGenerateHtml
			// 
			this.menuItemGenerateHtml.Id = string.Empty;
			this.menuItemGenerateHtml.Image = null;
			this.menuItemGenerateHtml.Index = 0;
			this.menuItemGenerateHtml.OwnerDraw = true;
			this.menuItemGenerateHtml.ShortCutText = string.Empty;
			this.menuItemGenerateHtml.Text = "Save result(.html)";
			this.menuItemGenerateHtml.Click += new System.EventHandler(this.menuItemGenerateHtml_Click);
			// 
			// FormDesignerPanel
			// 
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.panel1);
			this.Header = "Report Designer";
			this.Name = "FormDesignerPanel";
			this.Size = new System.Drawing.Size(758, 306);
			this.Load += new System.EventHandler(this.FormDesignerPanel_Load);
			this.panel1.ResumeLayout(false);
			this.tabControlEditor.ResumeLayout(false);
			this.tabPageSchema.ResumeLayout(false);
			this.tabPageControl.ResumeLayout(false);
			this.tabPageData.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControlViewer.ResumeLayout(false);
			this.tabPageDesign.ResumeLayout(false);
			this.tabPageXml.ResumeLayout(false);
			this.tabPageXslt.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Do when the panel is loading.
		/// </summary>
		private void FormDesignerPanel_Load(object sender, System.EventArgs e)
		{
			// Set the data property grid
			propertyGridData.SelectedObject = dataInfo;

            // Subscribe the event
            reportWriterPage.FirstPage.Adapter.ChildFocus += new Evnevia.UI.Controls.DragDropControl.ChildFocusEventHandler(Adapter_ChildFocus);		

			// The following lines are used to create the WebBrowser control.
			this.webBrowserHtml = new EWebBrowser();
			// The browser is built and added to the Preview tab only here in Load, so
			// webBrowserHtml is null until the panel has loaded; Dock Fill overrides the Location
			// and Size set here. The host form is then cast to ReaderFORM to disable printing,
			// which throws if the panel is not inside a ReaderFORM.
			this.webBrowserHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowserHtml.Enabled = true;
			this.webBrowserHtml.Location = new System.Drawing.Point(0, 0);
			this.webBrowserHtml.Size = new System.Drawing.Size(513, 403);
			this.webBrowserHtml.TabIndex = 0;
			this.tabPagePreview.Controls.Add(this.webBrowserHtml);

            (this.FindForm() as ReaderFORM).menuItemPrint.Enabled = false;
            (this.FindForm() as ReaderFORM).toolBarButtonPrint.Enabled = false;
            (this.FindForm() as ReaderFORM).menuItemPrintPreview.Enabled = false;
            (this.FindForm() as ReaderFORM).toolBarButtonPrintPreview.Enabled = false;
            // Saving HTML stays disabled until the Preview tab is selected, where
            // tabControlViewer_SelectedIndexChanged enables it.
            menuItemGenerateHtml.Enabled = false;
		}
	
		/// <summary>
		/// Apply the property grid object when the focus changed.
		/// </summary>
		/// <param name="sender"></param>
		private void Adapter_ChildFocus(object sender)
		{
            //  if the object of focus is one kind of ReportWriter controls, then show their properties on property grid
            if (sender is Evnevia.UI.Controls.ReportWriters.IReportWriter)
            {
                // With nothing in the grid yet, only the focused writer's property object is
                // shown. Once something is shown, each later focus event builds a multi-selection
                // from every focused control on the first page.
                if (this.propertyGrid.SelectedObject == null)
                {
                    this.propertyGrid.SelectedObject = (sender as Evnevia.UI.Controls.ReportWriters.IReportWriter).ReportWriterPropertyObject;
                }
                else
                {
                    try
                    {

                        // The sender must also implement IDragDropControl; otherwise this cast
                        // throws and the outer catch rethrows it to the event's raiser.
                        Evnevia.UI.Controls.DragDropControl.IDragDropControl dropSource = (Evnevia.UI.Controls.DragDropControl.IDragDropControl)sender;
                        Evnevia.UI.Controls.DragDropControl.IDragDropControl cur = null;
                        Evnevia.UI.Controls.ReportWriters.ReportWriterRow row = null;

                        object curObj = null;

                        // The sender goes in first, so its property object is the first of the
                        // selected objects.
                        ArrayList lstWriters = new ArrayList();

                        lstWriters.Add(dropSource);

                        // Treats each control on the first page as a ReportWriterRow. A control
                        // that is not a row leaves row null, the property access throws, and the
                        // empty catch skips that control.
                        foreach (System.Windows.Forms.Control r in this.reportWriterPage.FirstPage.Controls)
                        {
                            try
                            {
                                row = r as Evnevia.UI.Controls.ReportWriters.ReportWriterRow;
                                // Each top-level drag-drop control of the row is searched
                                // recursively for focused controls. A failure on one child is
                                // swallowed, so the rest of the row is still searched.
                                for (int i = 0; i < row.Adapter.DragDropControls.Controls.Count; i++)
                                {
                                    curObj = row.Adapter.DragDropControls.Controls[i];
                                    cur = curObj as Evnevia.UI.Controls.DragDropControl.IDragDropControl;
                                    try
                                    {
                                        this.GetSelectedDDControls(cur, ref lstWriters);
                                    }
                                    catch { }
                                }
                            }
                            catch { }                            
                        }

                        // Converts each collected control to its ReportWriterPropertyObject. An
                        // entry that is not an IReportWriter gives null from the as-cast and
                        // throws here, which the catch below rethrows.
                        object[] lstPropertyObjects = new object[lstWriters.Count];
                        for (int i = 0; i < lstWriters.Count; i++)
                        {
                            lstPropertyObjects[i] = (lstWriters[i] as Evnevia.UI.Controls.ReportWriters.IReportWriter).ReportWriterPropertyObject;                            
                        }

                        // Setting SelectedObjects lets the grid show and edit the properties
                        // shared by all the collected objects at once.
                        propertyGrid.SelectedObjects = lstPropertyObjects;
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            else if(sender == null)
            {
                // A null sender clears the grid, so the next focused writer again starts a single
                // selection. Any other sender that is not a writer leaves the grid as it is.
                this.propertyGrid.SelectedObject = null;                      
            }
		}

        /// <summary>
        /// To get those (DESelectable)objects fulfill following conditions: 
        /// 1.The object is one type of DDLabel, DDTextBox or DDRepeater.
        /// 2.The object is seleced.
        /// </summary>
        /// <param name="ctl">attached control</param>
        /// <param name="col">the collection used to pass the selected objects back</param>
        private void GetSelectedDDControls(Evnevia.UI.Controls.DragDropControl.IDragDropControl ctl, ref ArrayList col)
        {
            // Everything below is wrapped, so a bad control adds nothing instead of failing the
            // caller. This includes a null ctl, whose IsFocus access throws.
            try
            {
                // A control is collected when its IsFocus is true, before its children are
                // visited, which gives a pre-order list.
                if (ctl.IsFocus)
                {
                    col.Add(ctl);
                }

                // Only children that implement IDragDropControl are descended into, so focused
                // controls nested under a plain child control are not found. Example: a focused
                // repeater holding a focused label adds the repeater first, then the label.
                foreach (Control cc in ((Control)ctl).Controls)
                {
                    if (cc is Evnevia.UI.Controls.DragDropControl.IDragDropControl)
                    {
                        try
                        {
                            this.GetSelectedDDControls(cc as Evnevia.UI.Controls.DragDropControl.IDragDropControl, ref col);
                        }
                        catch { }
                    }
                }
            }
            catch { }
        }

        /// <summary>
		/// Do when the designer panel need to be shown.
		/// </summary>
		private void tabControlViewer_SelectedIndexChanged(object sender, System.EventArgs e)
		{ 
			// Set the print menu item and toolbar button initially.
			(this.FindForm() as ReaderFORM).menuItemPrint.Enabled = true;
            (this.FindForm() as ReaderFORM).toolBarButtonPrint.Enabled = true;
			(this.FindForm() as ReaderFORM).menuItemPrintPreview.Enabled = true;
            (this.FindForm() as ReaderFORM).toolBarButtonPrintPreview.Enabled = true;
			(this.FindForm() as ReaderFORM).toolBar.Buttons[8].Enabled = false;
			// Every tab change starts with print enabled and the HTML export disabled. The
			// branches below then re-enable the export for Preview or turn printing off for
			// Design.
			menuItemGenerateHtml.Enabled = false;

			// Show the view according the what the selected is.
			if (this.tabControlViewer.SelectedTab.Equals(tabPageXslt))
			{
				// Regenerates the stylesheet on each visit, so the Xslt tab reflects the current
				// design and schema. GetSL also refreshes EvneviaInfo's schema version and
				// namespace as a side effect.
				this.xmlViewerXSLT.LoadXml(reportWriterPage.RenderXsl(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace, this.GetSL(), dataInfo.DataFile));
				this.tabPageXslt.Focus();
			}
			else if (this.tabControlViewer.SelectedTab.Equals(tabPageXml))
			{
                // Only an existing data file is shown. An empty or missing path clears the viewer
                // instead of raising an error.
                if (dataInfo.DataFile != String.Empty && File.Exists(dataInfo.DataFile))
                {
                    this.xmlViewerXML.LoadXmlFile(dataInfo.DataFile);
                    this.tabPageXml.Focus();
                }
                else
                    this.xmlViewerXML.Text = String.Empty;
            }		
			else if (this.tabControlViewer.SelectedTab.Equals(tabPagePreview))
			{
                // The preview is rebuilt from scratch: render the stylesheet, pick the input
                // document, then transform it in the browser.
                string xslt = reportWriterPage.RenderXsl(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace, this.GetSL(), dataInfo.DataFile);
                XmlDocument xDoc = new XmlDocument();
                // Clearing XmlResolver keeps Load from fetching external DTDs or entities that the
                // data file references.
                xDoc.XmlResolver = null;

                  string dataFile = dataInfo.DataFile;
                 // When no data file is set or it no longer exists, falls back to an empty
                 // document built from the schema root, so the stylesheet still produces a layout
                 // without data.
                 if (dataFile != null && dataFile != String.Empty && File.Exists(dataFile))
                                  {
                    xDoc.Load(dataFile);
                                    DomainDataAttachmentHelper.GetDomainDataFileDSFolder(dataFile);
                                  }else
                xDoc = GetEmptyXml(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace);


                // The browser applies the stylesheet to the document and displays the resulting
                // HTML on the Preview tab.
                string htmlContent = this.webBrowserHtml.LoadFromXsltToHtml(xslt, xDoc);
                this.tabPagePreview.Focus();
				(this.FindForm() as ReaderFORM).toolBar.Buttons[8].Enabled = true;
				// The export is enabled only after the transform above has run, so an exception
				// during rendering leaves it disabled.
				menuItemGenerateHtml.Enabled = true;
			}
			else
			{
				(this.FindForm() as ReaderFORM).menuItemPrint.Enabled = false;
                (this.FindForm() as ReaderFORM).toolBarButtonPrint.Enabled = false;
				(this.FindForm() as ReaderFORM).menuItemPrintPreview.Enabled = false;
                (this.FindForm() as ReaderFORM).toolBarButtonPrintPreview.Enabled = false;
			}
		}
        
        
        /// <summary>
        /// Get empty xml
        /// </summary>
        /// <param name="strRootElement"></param>
        /// <returns></returns>
        public XmlDocument GetEmptyXml(string strRootElement, string strNameSpace)
        {
            // Builds a document holding only the root element. With namespace "urn:a" and root
            // "Order" the markup is <Order xmlns='urn:a'></Order>. With a blank namespace it is
            // <Order/>, and with a blank root as well it is <root/>. strNameSpace must not be
            // null, since Trim is called on it, and a root name that is not a valid XML name makes
            // LoadXml throw.
            XmlDocument xInitial = new XmlDocument();
            if (strNameSpace.Trim() != "")
                xInitial.LoadXml("<" + strRootElement + " xmlns='"+strNameSpace+"'></" + strRootElement + ">");
            else
                if (CheckNullEmptyString.IsNullEmptyString(strRootElement))
                    xInitial.LoadXml("<root/>");
                else
                    xInitial.LoadXml("<" + strRootElement + "/>");
            return xInitial;
        }

       
		

		/// <summary>
		/// Do when the menu item of Generate Html is clicked.
		/// </summary>
		private void menuItemGenerateHtml_Click(object sender, System.EventArgs e)
		{
			// The dialog targets .html files and starts in the process's current working
			// directory.
			this.saveFileDialogHtml.DefaultExt = ".html";
			this.saveFileDialogHtml.Filter = "HyperText Markup Language files (*.html)|*.html";
			this.saveFileDialogHtml.InitialDirectory = Directory.GetCurrentDirectory();
			// Nothing is rendered or written unless the user confirms a file name.
			if (this.saveFileDialogHtml.ShowDialog() == DialogResult.OK)
			{
				try 
				{
					// Repeats the render-and-transform steps of the Preview tab, so the saved page
					// reflects the design as it is at the moment of saving.
					string xslt = reportWriterPage.RenderXsl(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace, this.GetSL(), dataInfo.DataFile);
                    
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.XmlResolver = null;

                    string dataFile = dataInfo.DataFile.Trim();
                    if (dataFile != null && dataFile != String.Empty && File.Exists(dataFile))
                    {
                        xDoc.Load(dataFile);
                    DomainDataAttachmentHelper.GetDomainDataFileDSFolder(dataFile);
                    }
                    else
                        xDoc = GetEmptyXml(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace);

                    string htmlContent = this.webBrowserHtml.LoadFromXsltToHtml(xslt, xDoc);
					// Passing false opens the target for overwrite, so an existing file is
					// replaced rather than appended to.
					StreamWriter sw = new StreamWriter(this.saveFileDialogHtml.FileName, false);
                    // Attachments named in the data are copied from the data file's folder into
                    // the saved page's folder before the HTML itself is written. Copy failures are
                    // logged inside PerformCopyAttachment and do not stop the save.
                    if (dataFile != null && File.Exists(dataFile))
                        this.PerformCopyAttachment(xDoc, FileTool.ExtractDirNameFromPathFile(dataFile), FileTool.ExtractDirNameFromPathFile(this.saveFileDialogHtml.FileName));
					sw.Write(htmlContent);
					sw.Close();
				}
				catch (Exception exp)
				{
                    // Any failure in rendering, loading or writing is reported in an error dialog
                    // instead of propagating to the menu.
                    ErrorDialog.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
				}
			}
		}


        /// <summary>
        /// Copy the attachment files listed by the nodes into the output path.
        /// </summary>
        /// <param name="xl"></param>
        private void TraverseXmlAttachementNodeList(XmlNodeList xl, string sourcePath, string outputPath)
        {
            // Nothing is copied unless there are nodes and both folders are non-empty.
            // PerformCopyAttachment fills empty folders with the current directory before calling.
            if (xl != null && xl.Count > 0 && !CheckNullEmptyString.IsNullEmptyString(sourcePath) && 
                !CheckNullEmptyString.IsNullEmptyString(outputPath))
            {
                string s, curFilePath;
                bool isFileExist;
                string newCurFilePath;
                foreach (XmlNode xn in xl)
                {
                    // Each node's text is taken as a file path; nodes with empty text are skipped.
                    s = NullVal.IfNullStringVal(xn.InnerText, string.Empty);
                    if (!CheckNullEmptyString.IsNullEmptyString(s))
                    {
                        curFilePath = s;
                        isFileExist = true;

                        // A path that does not exist as written is retried by its bare file name
                        // inside sourcePath, so data moved together with its attachments can still
                        // be found. If neither path exists, the entry is skipped silently.
                        if (!System.IO.File.Exists(curFilePath))
                        {
                            curFilePath = FileTool.FilePath(sourcePath, FileTool.ExtractFileNameFromPathFile(curFilePath));
                            if (!System.IO.File.Exists(curFilePath))
                                isFileExist = false;
                        }

                        if (isFileExist)
                        {
                            // The copy keeps the file name, overwrites any existing file of that
                            // name, and creates outputPath first if needed. If two entries share a
                            // file name but come from different folders, the last one copied wins.
                            newCurFilePath = FileTool.FilePath(outputPath, FileTool.ExtractFileNameFromPathFile(curFilePath));
                            DirectoryTool.CreateDirectory(outputPath);
                            System.IO.File.Copy(curFilePath, newCurFilePath, true);
                        }                        
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Copy attachments file
        /// </summary>
        /// <param name="xDoc"></param>
        /// <param name="sourcePath"></param>
        /// <param name="outputPath"></param>
        private void PerformCopyAttachment(XmlDocument xDoc, string sourcePath, string outputPath)
        {
            try
            {
                if (xDoc != null)
                {
                    // Empty folder arguments default to the process's current directory.
                    if (CheckNullEmptyString.IsNullEmptyString(sourcePath))
                        sourcePath = Directory.GetCurrentDirectory();

                    if (CheckNullEmptyString.IsNullEmptyString(outputPath))
                        outputPath = Directory.GetCurrentDirectory();  
                    
                    // Image attachments are copied before file attachments, and
                    // GetElementsByTagName matches these element names at any depth. An exception
                    // on one file ends the whole copy: it leaves the loop and lands in the catch
                    // below, which logs it instead of failing the export.
                    XmlNodeList xl = xDoc.GetElementsByTagName("AttachmentImage");
                    this.TraverseXmlAttachementNodeList(xl, sourcePath, outputPath);

                    xl = xDoc.GetElementsByTagName("AttachmentFileName");
                    this.TraverseXmlAttachementNodeList(xl, sourcePath, outputPath);
                }
            }
            catch(Exception exp)
            {
                // Log the exception message into log file
                Log4NetHelper.WriteExceptionLog(iLog,
                    ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }  

		/// <summary>
		/// Apply this method to handle the data file changed, and shown the web browser only when preview.
		/// </summary>
		/// <param name="strFile"></param>
		private void dataInfo_DataFileChanged(string strFile)
		{
			// Reacts only on the Preview and Xml tabs; other tabs are left as they are until they
			// are selected again.
			if (this.tabControlViewer.SelectedTab.Equals(tabPagePreview))
			{                
				// Re-renders the preview against the new file using the same steps as selecting
				// the Preview tab, but leaves the print and export enable states unchanged.
				string xslt = reportWriterPage.RenderXsl(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace, this.GetSL(), dataInfo.DataFile);                                                               
                
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;

                string dataFile = dataInfo.DataFile;
                if (dataFile != null && dataFile != String.Empty && File.Exists(dataFile))
                {
                    xDoc.Load(dataFile);
                    DomainDataAttachmentHelper.GetDomainDataFileDSFolder(dataFile);
                }
                else
                    xDoc = GetEmptyXml(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace);

                string htmlContent = this.webBrowserHtml.LoadFromXsltToHtml(xslt, xDoc);
			}
			else if (this.tabControlViewer.SelectedTab.Equals(tabPageXml))
            {
                // Uses the same existence check as the Xml tab: a missing or empty path clears the
                // viewer.
                if (dataInfo.DataFile != String.Empty && File.Exists(dataInfo.DataFile))
                    this.xmlViewerXML.LoadXmlFile(dataInfo.DataFile);
                else
                    this.xmlViewerXML.Text = String.Empty;
            }		
		}

		/// <summary>
		/// Do when the menu item of Generate Xslt is clicked.
		/// </summary>
		private void menuItemGenerateXslt_Click(object sender, System.EventArgs e)
		{ 			
			// Before the initial folder is computed, EvneviaInfo is updated with the loaded
			// schema's version, namespace and path, and GetInitialFilePath then receives it.
			if (((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure != null)
			{
				SchemaStructure schemaStructure = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure;
				base.EvneviaInfo.SetSchemaVersionAndNamespace(schemaStructure.XmlSchema);
				base.EvneviaInfo.SetRemainFile(schemaStructure.SchemaPath);
			}
						
			// The dialog opens in a folder derived from the schema root directory, the name
			// "Conversion" and the current EvneviaInfo.
			string strFilterPath =
				Evnevia.ComposerCommon.FileHelper.GetInitialFilePath(
					Evnevia.Reader.Configuration.ReaderConfigHelper.GetSchemaRootDirectory(), "Conversion", 
					EvneviaInfo);
			
			this.saveFileDialogXslt.DefaultExt = ".xsl";
			this.saveFileDialogXslt.Filter = "Extensible Stylesheet Language files (*.xsl)|*.xsl";
			this.saveFileDialogXslt.InitialDirectory = strFilterPath;
			if (this.saveFileDialogXslt.ShowDialog() == DialogResult.OK)
			{
				try 
				{
					// The stylesheet is rendered into the Xslt viewer first and the file is
					// written from the viewer's text, so the saved content matches what the viewer
					// shows.
					this.xmlViewerXSLT.LoadXml(reportWriterPage.RenderXsl(reportWriterTreeView.RootElement, reportWriterTreeView.NameSpace, this.GetSL(), dataInfo.DataFile));
					// Converts line feeds to CRLF, so "a\nb" becomes "a\r\nb". The result is
					// written as UTF-8 over any existing file.
					string content = this.xmlViewerXSLT.Text.Replace("\n", "\r\n");
					StreamWriter sw = new StreamWriter(this.saveFileDialogXslt.FileName, false, Encoding.UTF8);
					sw.Write(content);
					sw.Close();
				}
				catch (Exception exp)
				{
                    ErrorDialog.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(exp));
				}
			}
		}

		/// <summary>
		/// Do when the print command is executed.
		/// </summary>
		public override void DoPrintCommand()
		{
			// Printing follows the selected viewer tab; on the Design tab nothing is printed.
			if (this.tabControlViewer.SelectedTab.Equals(tabPageXslt))
				this.xmlViewerXSLT.Print();
			else if (this.tabControlViewer.SelectedTab.Equals(tabPageXml))
				this.xmlViewerXML.Print();
			else if (this.tabControlViewer.SelectedTab.Equals(tabPagePreview))
			{
                // The order matters: SaveStatus records the current registry value, SetReg turns
                // background printing on for this job, and LoadStatus resets it to "no" only if it
                // was not "yes" before.
                this.SaveStatus();
                this.SetReg();
				this.webBrowserHtml.Print();
                this.LoadStatus();
			}
		}

		/// <summary>
		/// Do when the print preview command is executed.
		/// </summary>
		public override void DoPrintPreviewCommand()
		{
			if (this.tabControlViewer.SelectedTab.Equals(tabPageXslt))
				this.xmlViewerXSLT.PrintPreview();
			else if (this.tabControlViewer.SelectedTab.Equals(tabPageXml))
				this.xmlViewerXML.PrintPreview();
			else if (this.tabControlViewer.SelectedTab.Equals(tabPagePreview))
			{
                // Runs the same save-set-restore sequence as DoPrintCommand, around the browser's
                // print preview.
                this.SaveStatus();
                this.SetReg();
				this.webBrowserHtml.PrintPreview();
                this.LoadStatus();
			}
		}
        

        /// <summary>
        /// Load the status into registry key
        /// </summary>
        private void LoadStatus()
        {
            // A value that was already "yes" is left in place; otherwise "no" is written back,
            // which also covers a value that was missing before. If the key is absent, nothing is
            // written.
            if (!Reg_Print_BackGround)
            {
                RegistryKey myReg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main", true);
                if (myReg == null)
                    return;
                myReg.SetValue("Print_Background", "no");
                myReg.Close();
            }
        }
        
        /// <summary>
        /// Set the registry key
        /// </summary>
        private void SetReg()
        {
            // Opens the key for writing and creates it when absent, so background printing is
            // turned on even for a user who has no such key yet.
            RegistryKey myReg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main", true);
            if (myReg == null)
            {
                myReg = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main");
                myReg.SetValue("Print_Background", "yes");
            }
            else
                myReg.SetValue("Print_Background", "yes");
            
            myReg.Close();
            
        }

        /// <summary>
        /// Save the status into registry key
        /// </summary>
        private void SaveStatus()
        {
            // A missing key or value counts as "no". The comparison ignores case, so "YES" also
            // counts as on.
            RegistryKey myReg = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main", true);
            if (myReg == null)
                Reg_Print_BackGround = false;
            else
            {
                string print_Background = myReg.GetValue("Print_Background", "no").ToString();
                Reg_Print_BackGround = (print_Background.ToLower() == "yes");
                myReg.Close();
            }
        }

		/// <summary>
		/// Do when the Save command is executed.
		/// </summary>
		public override DialogResult DoSaveCommand()
		{
			// The template is written only when the base command returns DialogResult.None. Any
			// other result is passed back unchanged, with nothing saved here.
			DialogResult dr = base.DoSaveCommand();
            if (dr == DialogResult.None)
            {
                ReportWriterTemplate rwt = new ReportWriterTemplate();

                // A template saved before a schema is chosen has no ReportWriterSource, only its
                // controls.
                if (((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure != null)
                {
                    rwt.ReportWriterSource = new ReportWriterSource();
                    rwt.ReportWriterSource.Root = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.Root.Name;
                    // The schema path is stored relative to the root directory: root "C:\S" and
                    // path "C:\S\v1\a.xsd" give "v1\a.xsd". A path outside the root is stored
                    // unchanged. DoOpenCommand rebuilds the full path by prefixing the root again.
                    rwt.ReportWriterSource.SourceInfo = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.SchemaPath.Replace(base.EvneviaInfo.RootDirectory + Path.DirectorySeparatorChar, "");
                }
                
                rwt.ReportWriterControl = this.reportWriterPage.GetTemplateControl();
                rwt.SaveTemplate(base.AppInfo.Save);
                
                // Rereads the saved file and keeps its root element's inner XML as the clean
                // baseline for CheckDirty, then clears the dirty flag.
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(base.AppInfo.Save);
                strContent = xDoc.DocumentElement.InnerXml;
               
                base.IsDirty = false;
            }

			return dr;
		}

		/// <summary>
		/// Do when the SaveAs command is executed.
		/// </summary>
		public override DialogResult DoSaveAsCommand()
		{
			DialogResult dr = DialogResult.Cancel;
			// Save As always offers .rrt files, starting from the current directory regardless of
			// where the template was opened.
			SetSaveDialog("Report reader template files (*.rrt)|*.rrt", ".rrt", Directory.GetCurrentDirectory());
			dr = base.DoSaveAsCommand();
            // Only an OK from the base dialog writes the template, to AppInfo.SaveAs, using the
            // same steps as DoSaveCommand.
            if (dr == DialogResult.OK)
            {
                ReportWriterTemplate rwt = new ReportWriterTemplate();

                if (((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure != null)
                {
                    rwt.ReportWriterSource = new ReportWriterSource();
                    rwt.ReportWriterSource.Root = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.Root.Name;
                    rwt.ReportWriterSource.SourceInfo = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.SchemaPath.Replace(base.EvneviaInfo.RootDirectory + Path.DirectorySeparatorChar, "");
                }

                rwt.ReportWriterControl = this.reportWriterPage.GetTemplateControl();
                rwt.SaveTemplate(base.AppInfo.SaveAs);
                
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(base.AppInfo.SaveAs);
                strContent = xDoc.DocumentElement.InnerXml;
               
                base.IsDirty = false;
			
            }

            return dr;
		}

		/// <summary>
		/// Do when the New command is executed.
		/// </summary>
		/// <param name="strFilter">The file filter</param>
		/// <param name="strDefaultExt">The default extension of the file</param>
		/// <param name="strInitialDir">The file initial directory</param>
		public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
            // The filter, extension and folder arguments are not used; the panel always starts
            // from the configured schema root directory.
            base.EvneviaInfo.RootDirectory = Evnevia.Reader.Configuration.ReaderConfigHelper.GetSchemaRootDirectory();

			// The schema header node becomes the tree's first node. GetSL, the save commands and
			// CheckDirty all read Nodes[0] as this node, so New or Open must run before any of
			// them.
			DataSchemaHeaderTreeNode node = new DataSchemaHeaderTreeNode("*.xsd");
			((DataSchemaHeaderTreeNode)node).AddInitialPath(base.EvneviaInfo.RootDirectory);
			((ReportWriterTreeView)this.reportWriterTreeView).AddChildNode(Guid.Empty, (ETreeNode)node);
            dataInfo.InitialPath = base.EvneviaInfo.RootDirectory;
			// A new template counts as unsaved from the start.
			base.IsDirty = true;
            // A reload request from the node replaces this whole panel; see node_ReloadSchema.
            node.ReloadSchema += new EventHandler(node_ReloadSchema);
            return DialogResult.OK;
		}

        /// <summary>
        /// Apply this method to handle the ReloadSchema event of the tree node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void node_ReloadSchema(object sender, EventArgs e)
        {
            // Yes saves first, and a Cancel from that save aborts the reload. No reloads without
            // saving. Cancel does nothing.
            DialogResult dr = ConfirmDialog.ShowYesNoCancel("Reload", "Reload the schema will cause information lose. Do you want to save it before reload?");
            if (dr == DialogResult.Yes)
                dr = this.DoSaveCommand();
            if (dr != DialogResult.Cancel)
            {
                Evnevia.Designer.DWinForm mainForm = base.DWinForm;
                // This panel is removed and a fresh panel takes its place. DoNewCommand must run
                // before ReloadSchemaFromFile, because it adds the header node that Nodes[0]
                // refers to.
                mainForm.RemoveFormPanel(this);
                FormDesignerPanel fpNew = new FormDesignerPanel();
                fpNew.DoNewCommand("", "", "");
                mainForm.AddFormPanel(fpNew);
                (fpNew.reportWriterTreeView.Nodes[0] as DataSchemaHeaderTreeNode).ReloadSchemaFromFile();                
            }
        }

		/// <summary>
		/// Do when the DoOpen command is exceuted.
		/// </summary>
		/// <param name="strFilter">The file filter</param>
		/// <param name="strDefaultExt">The default extension of the file</param>
		/// <param name="strInitialDir">The file initial directory</param>
		public override DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
        {
            // Sets up the same schema header node as DoNewCommand before the file dialog opens, so
            // the tree has its first node even when opening is cancelled.
            base.EvneviaInfo.RootDirectory = Evnevia.Reader.Configuration.ReaderConfigHelper.GetSchemaRootDirectory();

			DataSchemaHeaderTreeNode node = new DataSchemaHeaderTreeNode("*.xsd");
			((DataSchemaHeaderTreeNode)node).AddInitialPath(base.EvneviaInfo.RootDirectory);
			((ReportWriterTreeView)this.reportWriterTreeView).AddChildNode(Guid.Empty, (ETreeNode)node);
            node.ReloadSchema += new EventHandler(node_ReloadSchema);
            dataInfo.InitialPath = base.EvneviaInfo.RootDirectory;
            DialogResult dialogResult = base.DoOpenCommand(strFilter, strDefaultExt, strInitialDir);
            if (dialogResult == DialogResult.OK)
            {
                // The template is loaded from the chosen file. A template without a source only
                // restores its controls.
                ReportWriterTemplate rwt = ReportWriterTemplate.LoadTemplate(base.AppInfo.Open);
                if (rwt.ReportWriterSource != null)
                {
                    // Rebuilds the absolute schema path from the stored relative one: root "C:\S"
                    // and "v1\a.xsd" give "C:\S\v1\a.xsd" on Windows.
                    string strSourceInfo = base.EvneviaInfo.RootDirectory + Path.DirectorySeparatorChar + rwt.ReportWriterSource.SourceInfo;

                    // Checking the integrity
                    IntegrityValidator validator = new IntegrityValidator();
                    // Integrity is checked against the root directory before the schema is parsed.
                    // Any error or failed check is shown, and the open is reported as Cancel,
                    // leaving the design page and dirty flag unchanged.
                    validator.WorkFolder = base.EvneviaInfo.RootDirectory;
                    validator.CheckIntegrity(strSourceInfo);
                    if (validator.HasError || !validator.IsIntegrityValid)
                    {
                        ErrorDialog.Show(validator.ValidationItems.GetTotalError());
                        return DialogResult.Cancel;
                    }

                    // Loads the schema, selects the saved root element and initializes its values,
                    // then updates EvneviaInfo's version and namespace from it.
                    SchemaStructure schemaStructure = new SchemaStructure();
                    schemaStructure.LoadSchema(strSourceInfo);
                    schemaStructure.SelectRootElement(rwt.ReportWriterSource.Root);
                    schemaStructure.InitValue();

                    EvneviaInfo.SetSchemaVersionAndNamespace(schemaStructure.XmlSchema);

                    ((DataSchemaHeaderTreeNodeMenuItemsAdapter)((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).MenuItemsAdapter).Structure = schemaStructure;
                    // The structure is attached to the header node's menu adapter, and the schema
                    // root is mapped into the tree, so the Schema tab shows the saved schema.
                    DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0], ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.Root, false);
                }
                
                // The loaded template's string becomes the clean baseline for CheckDirty before
                // the controls are rebuilt on the design page.
                strContent = rwt.GetTemplateString();
                this.reportWriterPage.SetTemplateControls(rwt.ReportWriterControl);
                
                base.IsDirty = false;
                
            }            
            return dialogResult;
		}

		/// <summary>
		/// To open a confirmation dialog box to query whether to save the opening document when closing.
		/// </summary>
		/// <returns>If the choice is Yes or No, return DialogResult.OK to close current tab page;
		/// if the choice is Cancel, return DialogResult.Cancel to keep current tab page open.</returns>
		public override System.Windows.Forms.DialogResult DoCloseCommand()
		{            
            // A panel already marked dirty skips the comparison. Otherwise CheckDirty recomputes
            // IsDirty from the current design, so the base close command sees an up-to-date flag.
            if (!IsDirty)
                CheckDirty();
			return base.DoCloseCommand();
		}

		/// <summary>
		/// Apply this to add menu items or toolbar buttons.
		/// </summary>
		/// <param name="toolbar">The toolbar needed to be added.</param>
		public override void AddToolBarButtons(ToolBar toolbar)
		{
			// Get the caption setting.
			Assembly assembly = Assembly.GetExecutingAssembly();			
			AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();

			String buttonCaptionSettingKey = String.Empty;
			String buttonText = String.Empty;
			String buttonToolTip = String.Empty;

			// Each button's tooltip is looked up by panel name and key in the configured language,
			// using the settings singleton fetched above.
			buttonCaptionSettingKey = String.Format("{0}({1})", ToolBarButtonCaptionKey, 5.ToString());
            LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, buttonCaptionSettingKey, ref buttonText, ref buttonToolTip);
            // The icons come from resources embedded in this assembly and are shared by the menu
            // items and the new toolbar buttons.
            menuItemGenerateXslt.Image = this.GetBitmap(assembly, "Evnevia.Reader.Build.ico");
			// The image indices passed here, 5 and 6, are what HandleAdditionToolBarButtonClick
			// checks later to route clicks back to the menu items.
			this.CreateButton(toolbar, menuItemGenerateXslt.Image, 5, buttonToolTip);

			buttonCaptionSettingKey = String.Format("{0}({1})", ToolBarButtonCaptionKey, 6.ToString());
            LanguageCaptionHelper.LanguageCaptionTool.GetLangTextAndToolTip(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this.Name, buttonCaptionSettingKey, ref buttonText, ref buttonToolTip);
            menuItemGenerateHtml.Image = this.GetBitmap(assembly, "Evnevia.Reader.GenDocuments.ico");
			this.CreateButton(toolbar, menuItemGenerateHtml.Image, 6, buttonToolTip);

			// The toolbar button at index 8 starts disabled. tabControlViewer_SelectedIndexChanged
			// enables it, together with the HTML export, only on the Preview tab.
			toolbar.Buttons[8].Enabled = false;

			// Handle the iamge list and buttons in the base class.
			base.AddToolBarButtons(toolbar);
		}

		/// <summary>
		/// To remove menu item or toolbar button.
		/// </summary>
		/// <param name="toolbar">The toolbar needed to be removed.</param>
		public override void RemoveToolBarButtons(ToolBar toolbar)
		{
			// Remove the images in the image list first, because the ImageList object is strongly typed.
			toolbar.ImageList.Images.RemoveAt(6);
			// Removes the higher index first in each collection, so the second removal still hits
			// the intended lower-index entry: image 6 before image 5, and button 8 before button
			// 7.
			toolbar.Buttons.RemoveAt(8);
			toolbar.ImageList.Images.RemoveAt(5);
			toolbar.Buttons.RemoveAt(7);

			// Handle the iamge list and buttons in the base class.
			base.RemoveToolBarButtons(toolbar);
		}

		/// <summary>
		/// This method is used to handle the click event of the button explicitly.
		/// </summary>
		/// <param name="e">ToolBarButtonClickEventArgs</param>
		public override void HandleAdditionToolBarButtonClick(ToolBarButtonClickEventArgs e)
		{
			// Clicks are routed by image index, not by button position, so this mapping must match
			// the indices given to CreateButton in AddToolBarButtons.
			if (e.Button.ImageIndex == 5)
				this.menuItemGenerateXslt.PerformClick();
			if (e.Button.ImageIndex == 6)
				this.menuItemGenerateHtml.PerformClick();
		}

		/// <summary>
		/// To get schemaLocation.
		/// </summary>
		/// <returns></returns>
		private string GetSL()
		{
			// Stays empty when no schema is loaded.
			string schemaLocation = "";
			if (((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure != null)
			{
				SchemaStructure schemaStructure = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure;
				// Every render call passes GetSL(), so each render also refreshes EvneviaInfo as a
				// side effect.
				base.EvneviaInfo.SetSchemaVersionAndNamespace(schemaStructure.XmlSchema);
				base.EvneviaInfo.SetRemainFile(schemaStructure.SchemaPath);
				schemaLocation = base.EvneviaInfo.GetSchemaLocation();
			}

			return schemaLocation;
		}

		/// <summary>
		/// Builds the same template as DoSaveCommand without writing a file, and marks the panel
		/// dirty when its serialized string differs from strContent. Example: right after Open with
		/// no edits, the strings match and IsDirty becomes false. After any change that alters the
		/// template string, they differ and IsDirty becomes true.
		/// </summary>
		public void CheckDirty()
		{
            ReportWriterTemplate rwt = new ReportWriterTemplate();

            if (((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure != null)
            {
                rwt.ReportWriterSource = new ReportWriterSource();
                rwt.ReportWriterSource.Root = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.Root.Name;
                rwt.ReportWriterSource.SourceInfo = ((DataSchemaHeaderTreeNode)((ReportWriterTreeView)this.reportWriterTreeView).Nodes[0]).SchemaStructure.SchemaPath.Replace(base.EvneviaInfo.RootDirectory + Path.DirectorySeparatorChar, "");
            }

            rwt.ReportWriterControl = this.reportWriterPage.GetTemplateControl();
			string str = rwt.GetTemplateString();
            IsDirty = !(str == strContent);
		}
	}
}
