/*
 * Hosts a two-sided mapping editor: a source schema tree on the left and a target schema tree on
 * the right, each topped by a button that loads a schema through a conversion wizard, with
 * function boxes and connecting lines drawn in the middle strip. Adapters created in the
 * constructor track node points on each tree, function points and lines, and OnResize lays out the
 * trees by the side width and repositions those points. Template saving, dirty checking, XSLT and
 * protocol generation and validation each run between HandleAttBeforeAction and
 * HandleAttAfterAction, so attribute nodes are shown while the writers work and hidden again
 * afterwards. Dirty state compares a freshly written template string with the content captured at
 * the last save or load, and the IsDirty setter raises DirtyChanged. In simple mode, painting
 * hides function boxes whose lines are judged to lie outside the visible area.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Xml;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.FunctionBoxButtons;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.NodePoints;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.MapControls.MapperBuilder;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Conversion.UI.Gui;
using Evnevia.UI.Controls.MessageControls;
using Evnevia.Conversion;
using Evnevia.AppSettingConfiguration;
using Common.ExceptionHelper;
using LoadControlLanguageCaption;
using MineNor.IntegrityValidation;
using FlatButtonControl;
using MessageBoxComponent;

namespace Evnevia.UI.Controls.MapControls
{
	/// <summary>
	/// Derives from DragDropControlPage; the constructor sets that base's Adapter and
	/// FunctionController before building the panel's own children.
	/// </summary>
	public class MapperPanel : DragDropControlPage
	{
        private FlatButton linkSource;
        private FlatButton linkTarget;
        private MapperTreeView treeViewSource;
        private MapperTreeView treeViewTarget;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// Replaced by a new instance whenever a source schema is loaded over a non-empty tree, so
        /// treeViewSource.NodePointAdapter has to be re-pointed at the same time.
        /// </summary>
        private NodePointSourceAdapter leftTreeAdapter;
        private NodePointTargetAdapter rightTreeAdapter;
        private FunctionPointAdapter functionPointAdapter;
        private IContainer components;
        /// <summary>
        /// Replaced by a fresh ToolTip during the first three resizes, so any reference to the
        /// earlier instance ends up pointing at a disposed object.
        /// </summary>
        protected ToolTip tpCtl;
        private MapperDirtyChangedEventHandler ak;
        /// <summary>
        /// Mirrors chkViewMode.Checked; OnPaint reads it to choose between hiding out-of-view
        /// function boxes and showing all of them.
        /// </summary>
        private bool bSimpleMode = false;
        private CheckBox chkViewMode = null;

        /// <summary>
        /// The adapters are built before the trees so that each tree can be handed its node point
        /// adapter as soon as it is created.
        /// </summary>
        public MapperPanel()
		{
            this.InitializeComponent();
            this.Adapter = new MapperPanelAdapter(this);
            // Only function box buttons may be dropped onto the function area.
            this.FunctionController.AllowDropTypes = new string[] { FunctionBoxBaseButton.SenderType };
            this.lineAdapter = new LineControlsAdapter(this);

            leftTreeAdapter = new NodePointSourceAdapter(this);
            rightTreeAdapter = new NodePointTargetAdapter(this);
            functionPointAdapter = new FunctionPointAdapter(this);

            this.linkSource = new FlatButton();
            this.linkSource.BackColor = Color.LightGoldenrodYellow;
            this.linkSource.BackColorDown = SystemColors.InactiveCaption;
            this.linkSource.BackColorFocus = SystemColors.InactiveCaptionText;
            this.linkSource.BorderColor = Color.Transparent;
            this.linkSource.BorderColorFocus = Color.Transparent;
            this.linkSource.DefaultAcceptButtonBorderColor = Color.FromArgb(179, 176, 208);
            this.linkSource.DialogResult = System.Windows.Forms.DialogResult.None;
            this.linkSource.IsDefaultButton = false;
            this.linkSource.PenWidth = 1;
            this.linkSource.ShowFocusWhenTabStop = true;
            // Width is iSide - 22 so that the 22-pixel view-mode checkbox, which OnResize places
            // just right of this button, fits inside the side strip: with iSide 250 the button is
            // 228 wide and the checkbox spans 228 to 250.
            this.linkSource.Size = new Size(iSide - 22, iTreeTop);
            this.linkSource.Text = "Source Schema";
            this.linkSource.Click += new FlatButton.ClickEventHandler(this.linkSource_Click);

            // Toggles simple mode; it has no caption and sits in the same top row as the source
            // button.
            chkViewMode = new CheckBox();
            chkViewMode.Name = "chkViewMode";
            chkViewMode.Text = "";
            chkViewMode.BackColor = Color.LightGoldenrodYellow;
            chkViewMode.Size = new Size(22, iTreeTop);
            chkViewMode.CheckAlign = ContentAlignment.MiddleCenter;
            chkViewMode.CheckedChanged += new EventHandler(chkViewMode_CheckedChanged);

            this.treeViewSource = new MapperTreeView();
            this.treeViewSource.BringToFront();
            // Only the source tree is set right to left; the target tree keeps the default.
            this.treeViewSource.RightToLeft = RightToLeft.Yes;
            this.treeViewSource.NodePointAdapter = leftTreeAdapter;
            

            this.linkTarget = new FlatButton();
            this.linkTarget.BackColor = Color.LightGoldenrodYellow;
            this.linkTarget.BackColorDown = SystemColors.InactiveCaption;
            this.linkTarget.BackColorFocus = SystemColors.InactiveCaptionText;
            this.linkTarget.BorderColor = Color.Transparent;
            this.linkTarget.BorderColorFocus = Color.Transparent;
            this.linkTarget.DefaultAcceptButtonBorderColor = Color.FromArgb(179, 176, 208);
            this.linkTarget.DialogResult = System.Windows.Forms.DialogResult.None;
            this.linkTarget.IsDefaultButton = false;
            this.linkTarget.PenWidth = 1;
            this.linkTarget.ShowFocusWhenTabStop = true;
            // The target button takes the full side width because no checkbox sits beside it.
            this.linkTarget.Size = new System.Drawing.Size(iSide, iTreeTop);
            this.linkTarget.Text = "Target Schema";
            this.linkTarget.Click += new FlatButton.ClickEventHandler(this.linkTarget_Click);

            this.treeViewTarget = new MapperTreeView();
            this.treeViewTarget.BringToFront();
            this.treeViewTarget.NodePointAdapter = rightTreeAdapter;

            

            this.linkSource.Name = "linkSource";
            this.linkTarget.Name = "linkTarget";
            this.treeViewSource.Name = "treeViewSource";
            this.treeViewTarget.Name = "treeViewTarget";

            this.Controls.Add(this.linkSource);
            this.Controls.Add(this.linkTarget);
            this.Controls.Add(this.treeViewSource);
            this.Controls.Add(this.treeViewTarget);

            this.Controls.Add(chkViewMode);

            this.BackColor = System.Drawing.Color.White;

            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog.Filter = "Schema files (*.xsd)|*.xsd";

            // Each tree gets a single header node with its context menu items cleared. The rest of
            // the class reads Nodes[0] as this header and Nodes[0].Nodes[0] as the loaded schema
            // root, so an empty Nodes[0].Nodes means no schema is loaded.
            DataSchemaHeaderTreeNode headerNodeSource = new DataSchemaHeaderTreeNode();
            headerNodeSource.MenuItemsAdapter.MenuItemList.Clear();
            ETreeNodeFactory.AddChildNode(treeViewSource, Guid.Empty, headerNodeSource);
            DataSchemaHeaderTreeNode headerNodeTarget = new DataSchemaHeaderTreeNode();
            headerNodeTarget.MenuItemsAdapter.MenuItemList.Clear();
            ETreeNodeFactory.AddChildNode(treeViewTarget, Guid.Empty, headerNodeTarget);

            // User painting with double buffering covers the separators and the visibility pass
            // done in OnPaint.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Runs after every child control is created and named and after tpCtl exists, because
            // both the panel and tpCtl are handed to the caption loader.
            LoadControlsCaption();
        }

        /// <summary>
        /// tpCtl is owned by the components container; Enter is hooked to the handler that sets up
        /// both trees' popup menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            tpCtl = new ToolTip(this.components);
            this.Enter += new System.EventHandler(this.MapperPanel_Enter);
        }

        #region LoadControlsCaption

        /// <summary>
        /// Language code, caption table and caption file all come from the shared AppConfigSetting
        /// instance.
        /// </summary>
        private void LoadControlsCaption()
        {
            AppConfigSetting appSetting = AppConfigSetting.GetInstance();
            LoadLanguageCaption loadlanguageCaption = new LoadLanguageCaption();
            loadlanguageCaption.LoadControlResourceText(appSetting.LanguageCaptionDataTable,
                appSetting.LanguageCode,
                this,
                this.tpCtl,
                appSetting.LanguageCaptionFile);
        }

        #endregion LoadControlsCaption

		#region Event
        /// <summary>
        /// Add and remove are synchronized on the instance. Handlers are invoked by the IsDirty
        /// setter with the new flag value on every assignment, even when the value does not change.
        /// </summary>
        public event MapperDirtyChangedEventHandler DirtyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ak += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ak -= value; }
        }

		#endregion Event

		#region Methods

        /// <summary>
        /// Records whether each tree currently shows attributes and forces attributes shown where
        /// they were hidden, so writers and generators see attribute nodes. Must be paired with
        /// HandleAttAfterAction, which relies on the two saved flags. Both trees must still hold
        /// their header node at Nodes[0].
        /// </summary>
        public void HandleAttBeforeAction()
        {
            bTempSourceAtt = this.treeViewSource.ShowAtt;
            bTempTargetAtt = this.treeViewTarget.ShowAtt;
            if (!bTempSourceAtt) DataTreeView.ShowAttributes((this.treeViewSource.Nodes[0] as DataTreeNodeBase), true);
            if (!bTempTargetAtt) DataTreeView.ShowAttributes((this.treeViewTarget.Nodes[0] as DataTreeNodeBase), true);
        }

        /// <summary>
        /// Hides attributes again only on trees that had them hidden before, then repositions that
        /// tree's node points, because node positions change when attribute nodes are hidden, and
        /// finally repaints.
        /// </summary>
        public void HandleAttAfterAction()
        {
            if (!bTempSourceAtt) 
            {
                DataTreeView.ShowAttributes((this.treeViewSource.Nodes[0] as DataTreeNodeBase), false);
                leftTreeAdapter.RePosition();
            }
            if (!bTempTargetAtt)
            {
                DataTreeView.ShowAttributes((this.treeViewTarget.Nodes[0] as DataTreeNodeBase), false);
                rightTreeAdapter.RePosition();
            }
            this.Refresh();
        }

        /// <summary>
        /// Writes source, function boxes, lines and target, in that order, through one MapperWriter
        /// and saves them with the generation mode. The saved file is then read back to keep the
        /// MapperInfo element's inner XML, with any GenerationMode child removed, as strContent.
        /// That string is the baseline CheckDirty compares against.
        /// </summary>
        public void SaveTemplate(string strFile, string strCnv)
        {
            HandleAttBeforeAction();
            MapperWriter mWriter = new MapperWriter(this);
            mWriter.WriteSource(inputCnvFile, leftStructure);
            mWriter.WriteFunctionBoxes(functionPointAdapter);
            mWriter.WriteLines(lineAdapter.Lines, this);
            mWriter.WriteTarget(outputCnvFile, rightStructure);
            mWriter.SaveTemplateAs(strFile, strCnv,bGeneration);
            HandleAttAfterAction();

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(strFile);
            string strNodeName = "MapperInfo";
            XmlNodeList xList = xDoc.GetElementsByTagName(strNodeName);
            XmlNode xParent = null;
            XmlNode xNode = null;
            if (xList != null && xList.Count > 0)
            {
                xParent = xList[0];
                strNodeName = "GenerationMode";
                xList = xDoc.GetElementsByTagName(strNodeName);
                if (xList != null && xList.Count > 0)
                {
                    xNode = xList[0];
                    xParent.RemoveChild(xNode);
                }
            }
            strContent = xParent.InnerXml;
        }

        /// <summary>
        /// The reader loads the file and rebuilds the panel. Then, for each XML endpoint,
        /// evneviaInfo is primed from the loaded schema and file location and the schema location
        /// is recomputed, input first and output second. When both endpoints are XML, evneviaInfo
        /// ends up holding the output's state.
        /// </summary>
        public void LoadTemplate(string strFile)
        {
            MapperReader mReader = new MapperReader(this);
            mReader.LoadTemplate(strFile);
            mReader.BuildMapperPanel();

            if (inputCnvFile is ConversionXMLFile)
            {
                evneviaInfo.SetSchemaVersionAndNamespace(leftStructure.XmlSchema);
                evneviaInfo.SetRemainFile(((ConversionXMLFile)inputCnvFile).FileLocation);
                ((ConversionXMLFile)inputCnvFile).SchemaLocation = evneviaInfo.GetSchemaLocation();
            }
            if (outputCnvFile is ConversionXMLFile)
            {
                evneviaInfo.SetSchemaVersionAndNamespace(rightStructure.XmlSchema);
                evneviaInfo.SetRemainFile(((ConversionXMLFile)outputCnvFile).FileLocation);
                ((ConversionXMLFile)outputCnvFile).SchemaLocation = evneviaInfo.GetSchemaLocation();
            }

            // The file is parsed again to read GenerationMode. Generation mode is true only when
            // the element's text equals FromFile ignoring case; any other text, or no such
            // element, gives false.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(strFile);
            string strNodeName = "GenerationMode";
            XmlNodeList xList = xDoc.GetElementsByTagName(strNodeName);
            XmlNode xNode = null;
            string strValue = null;
            if (xList != null && xList.Count > 0)
            {
                xNode = xList[0];
                strValue = xNode.InnerXml;
                if (strValue != null)
                    if (string.Compare(strValue, "FromFile", true) == 0) bGeneration = true;
                    else bGeneration = false;
            }
            else bGeneration = false;

            // strContent takes MapperInfo's inner XML without GenerationMode, the same shape
            // SaveTemplate keeps. MapperInfo is then removed from the document and the rest of the
            // file becomes strPreviewContent. Without MapperInfo, strContent is empty and the
            // whole document is kept as preview.
            strNodeName = "MapperInfo";
            xList = xDoc.GetElementsByTagName(strNodeName);
            XmlNode xParent = null;
            if (xList != null && xList.Count > 0)
            {
                xParent = xList.Item(0);
                if(xNode != null)
                    xParent.RemoveChild(xNode);
            }
            strContent = xParent != null ? xParent.InnerXml : string.Empty;
            if (xParent != null)
                xDoc.DocumentElement.RemoveChild(xParent);
            strPreviewContent = xDoc.InnerXml;
        }

        /// <summary>
        /// Builds the template string the same way SaveTemplate writes it, without saving, and
        /// compares it with strContent as plain text. Any textual difference marks the panel dirty.
        /// IsDirty is assigned on every call, so DirtyChanged fires each time.
        /// </summary>
        public void CheckDirty()
        {
            HandleAttBeforeAction();
            MapperWriter mWriter = new MapperWriter(this);
            mWriter.WriteSource(inputCnvFile, leftStructure);
            mWriter.WriteFunctionBoxes(functionPointAdapter);
            mWriter.WriteLines(lineAdapter.Lines, this);
            mWriter.WriteTarget(outputCnvFile, rightStructure);
            string strCurrent = mWriter.GetTemplateString();
            IsDirty = strCurrent != strContent;
            HandleAttAfterAction();
        }

        /// <summary>
        /// XSLT is generated only when both trees have a schema root under their header; otherwise
        /// nothing is written. StartWrap and the attribute toggling run either way.
        /// </summary>
        public void GenXslt(string strFile)
        {
            HandleAttBeforeAction();
            BuildXsltEngine xbuilder = new BuildXsltEngine(this);
            xbuilder.StartWrap();
            if (treeViewSource.Nodes[0].Nodes.Count > 0 && treeViewTarget.Nodes[0].Nodes.Count > 0)
                xbuilder.GenXslt(leftStructure.XmlSchema.TargetNamespace, rightStructure.XmlSchema.TargetNamespace,
                    treeViewSource.Nodes[0].Nodes[0], treeViewTarget.Nodes[0].Nodes[0], strFile);
            HandleAttAfterAction();
        }

        /// <summary>
        /// For XML output, the schema location passed on is computed from the right structure's
        /// schema and schema path; for other output types an empty location is passed.
        /// </summary>
        public void GenProtocol(string strFile)
        {
            HandleAttBeforeAction();
            BuildXsltEngine xbuilder = new BuildXsltEngine(this);
            xbuilder.StartWrap();
            if (treeViewSource.Nodes[0].Nodes.Count > 0 && treeViewTarget.Nodes[0].Nodes.Count > 0)
            {
                string strSchemaLocation = string.Empty;
                if (outputCnvFile is ConversionXMLFile)
                {
                    evneviaInfo.SetSchemaVersionAndNamespace(this.rightStructure.XmlSchema);
                    evneviaInfo.SetRemainFile(this.rightStructure.SchemaPath);
                    strSchemaLocation = evneviaInfo.GetSchemaLocation();
                }

                xbuilder.GenProtocol(leftStructure.XmlSchema.TargetNamespace,
                        rightStructure.XmlSchema.TargetNamespace, strSchemaLocation,
                        treeViewSource.Nodes[0].Nodes[0], treeViewTarget.Nodes[0].Nodes[0], inputCnvFile, outputCnvFile, strFile);
            }
            HandleAttAfterAction();
        }

        /// <summary>
        /// String-returning variant; it returns an empty string when either tree is empty. For XML
        /// output, the location computed through evneviaInfo is replaced by the one stored on the
        /// output file. The evneviaInfo calls still run and update its state.
        /// </summary>
        public string GenProtocol()
        {
            HandleAttBeforeAction();
            string protocol = string.Empty;
            BuildXsltEngine xbuilder = new BuildXsltEngine(this);
            xbuilder.StartWrap();
            if (treeViewSource.Nodes[0].Nodes.Count > 0 && treeViewTarget.Nodes[0].Nodes.Count > 0)
            {
                string strSchemaLocation = string.Empty;
                if (outputCnvFile is ConversionXMLFile)
                {
                    evneviaInfo.SetSchemaVersionAndNamespace(this.rightStructure.XmlSchema);
                    evneviaInfo.SetRemainFile(this.rightStructure.SchemaPath);
                    strSchemaLocation = evneviaInfo.GetSchemaLocation();
                    strSchemaLocation = ((ConversionXMLFile)outputCnvFile).SchemaLocation;
                }
                protocol = xbuilder.GenProtocol(leftStructure.XmlSchema.TargetNamespace,
                        rightStructure.XmlSchema.TargetNamespace, strSchemaLocation,
                        treeViewSource.Nodes[0].Nodes[0], treeViewTarget.Nodes[0].Nodes[0], inputCnvFile, outputCnvFile);
            }
            HandleAttAfterAction();
            return protocol;
        }


        /// <summary>
        /// Adds one error for each tree that has no schema loaded, then lets every function box add
        /// its own results. Results accumulate in the caller's collection, which is not cleared
        /// here.
        /// </summary>
        public void ValidateXslt(ResultMessageCollection resultList)
        {
            HandleAttBeforeAction();
            if (treeViewSource.Nodes[0].Nodes.Count == 0) 
                resultList.Add(treeViewSource, "Source Tree View", "Error: Source tree view should have one schema loaded!");
            if (treeViewTarget.Nodes[0].Nodes.Count == 0) 
                resultList.Add(treeViewTarget, "Target Tree View", "Error: Target tree view should have one schema loaded!");
            foreach (FunctionPoint t in functionPointAdapter.MapPoints)
                t.FunctionBox.XsltValidation(resultList);
            HandleAttAfterAction();
        }

        /// <summary>
        /// A null control is ignored. The tooltip is set on the current tpCtl, which OnResize may
        /// replace during the first resizes.
        /// </summary>
        public virtual void SetTooTip(Control ctl, string msg)
		{
			if(ctl != null)
				this.tpCtl.SetToolTip(ctl, msg);
		}

		#endregion Methods

		#region Helper
        /// <summary>
        /// Runs the conversion wizard rooted at evneviaInfo's root directory. Cancel returns null
        /// and leaves cnvFile unchanged. OK sets cnvFile even when the XML integrity check then
        /// fails and null is returned. The structure is built according to file type; a file type
        /// not handled below returns a structure with nothing loaded. Every non-null result also
        /// marks the panel dirty.
        /// </summary>
        private Evnevia.Data.Xml.SchemaStructure GetStructure(ref IConversionFile cnvFile)
        {
            DataConversionWizard cnvWizard = new DataConversionWizard();
            cnvWizard.SchemaRootFolder = evneviaInfo.RootDirectory;
            if (cnvWizard.ShowDialog() == DialogResult.OK)
            {
                cnvFile = cnvWizard.ConversionFile;
                Evnevia.Data.Xml.SchemaStructure newStructure = new Evnevia.Data.Xml.SchemaStructure();
                switch (cnvWizard.SelectedFileType)
                {
                    // An XML schema must pass the integrity check before it is loaded. After
                    // loading, evneviaInfo is updated and the computed schema location is stored
                    // on the conversion file.
                    case ConversionFileType.XML:
                        ConversionXMLFile xmlCnv = (ConversionXMLFile)cnvWizard.ConversionFile;
                        IntegrityValidator v = new IntegrityValidator();
                        v.WorkFolder = evneviaInfo.RootDirectory;
                        v.CheckIntegrity(xmlCnv.FileLocation);
                        if (v.HasError || !v.IsIntegrityValid)
                        {
                            ErrorDialog.Show(v.ValidationItems.GetTotalError());
                            return null;
                        }
                        newStructure.LoadSchema(xmlCnv.FileLocation);
                        evneviaInfo.SetSchemaVersionAndNamespace(newStructure.XmlSchema);
                        evneviaInfo.SetRemainFile(xmlCnv.FileLocation);
                        xmlCnv.SchemaLocation = evneviaInfo.GetSchemaLocation();
                        break;

                    // A CSV schema is parsed from the XSD text the wizard produced rather than
                    // read from disk.
                    case ConversionFileType.CSV:
                        System.IO.StringReader stringReader = new System.IO.StringReader(cnvWizard.CsvSchemaContent);
                        System.Xml.Schema.XmlSchema xmlSchema = System.Xml.Schema.XmlSchema.Read(stringReader, null);
                        newStructure.LoadSchema(xmlSchema);
                        break;

                    case ConversionFileType.PDF:
                        ConversionPDFFile pdfCnv = (ConversionPDFFile)cnvWizard.ConversionFile;
                        AppConfigSetting appSetting = AppConfigSetting.GetInstance();
                        // Every occurrence of the configured namespace text is replaced by the
                        // root folder. For example, with namespace N and root R, a location
                        // N/a/b.xsd becomes R/a/b.xsd, which LocalPath then resolves on disk.
                        string schemaLocation = pdfCnv.SchemaLocation.Replace(appSetting.EvneviaTargetNamespace, evneviaInfo.RootDirectory);
                        newStructure.LoadSchema(LocalPath(schemaLocation));
                        break;
                }
                this.IsDirty = true;
                return newStructure;
            }
            else return null;
        }

        /// <summary>
        /// The file that a path built from namespace text names: where a folder or file of that
        /// name is missing, one whose name differs only in case is taken, as the namespace's folder
        /// names (wdd) may differ in case from the schema folder's (Wdd, beside the editor's WDD).
        /// </summary>
        internal static string LocalPath(string path)
        {
            // The root is taken from the path, and the rest is split into names with empty entries
            // dropped, so a doubled slash adds no step. If no existing file matches, the
            // slash-normalised path itself is returned.
            path = path.Replace('\\', '/');
            string root = System.IO.Path.GetPathRoot(path);
            string found = LocalPath(root, path.Substring(root.Length).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries), 0);
            return found != null ? found : path;
        }

        /// <summary>
        /// Depth-first search. At each level the exact name is tried first, then every entry in the
        /// folder whose name matches ignoring case, in the order the file system lists them; the
        /// first complete match to an existing file wins. Reaching the end of the parts succeeds
        /// only on a file, so a path ending at a folder yields null. Trace: parts [wdd, a.xsd]
        /// under R where R/wdd is missing: the exact try returns null, the scan finds Wdd, and
        /// R/Wdd/a.xsd exists, so it is returned.
        /// </summary>
        private static string LocalPath(string folder, string[] parts, int index)
        {
            if (index == parts.Length)
                return System.IO.File.Exists(folder) ? folder : null;
            if (!System.IO.Directory.Exists(folder))
                return null;
            string found = LocalPath(System.IO.Path.Combine(folder, parts[index]), parts, index + 1);
            if (found == null)
                foreach (string entry in System.IO.Directory.GetFileSystemEntries(folder))
                    if (found == null && string.Compare(System.IO.Path.GetFileName(entry), parts[index], true) == 0)
                        found = LocalPath(entry, parts, index + 1);
            return found;
        }

        /// <summary>
        /// Removes every line attached to each node point, then the point's line point control.
        /// Each map point is cast to NodePoint. Iteration runs over arrays obtained from the
        /// collections, not the collections themselves. The tree nodes are cleared by the caller.
        /// </summary>
        private void DeleteNodeLines(MapPointCollection mapPoints)
        {
            MapPoint[] points = mapPoints.GetMapPointArray();
            foreach (MapPoint mp in points)
            {
                NodePoint np = (NodePoint)mp;
                LineControl[] lines = np.LinePoint.Lines.GetLineControlArray();
                foreach (LineControl line in lines)
                    LineControlsAdapter.RemoveLine(line);
                this.Controls.Remove(np.LinePoint);
            }
        }
		#endregion Helper

		#region Event Handler
        /// <summary>
        /// Asks before replacing a loaded schema, and answering No keeps everything. If the wizard
        /// yields no structure, the old schema, points and lines stay in place. Any exception is
        /// shown in an error dialog instead of propagating.
        /// </summary>
        private void linkSource_Click(object sender, EventArgs args)
        {
            try
            {
                if (treeViewSource.Nodes[0].Nodes.Count > 0)
                {
                    DialogResult dr = MsgBox.Show("Reload the source will cause information lose. Do you want to reload the source now?", 
                        DialogType.Question, "Reload", false, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) return;
                }
                IConversionFile newCnvFile = null;
                Evnevia.Data.Xml.SchemaStructure newStructure = GetStructure(ref newCnvFile);
                if (newStructure != null)
                {
                    // Structure and file are replaced first; the cleanup below depends only on the
                    // old adapter, which still holds the old points.
                    leftStructure = newStructure;
                    inputCnvFile = newCnvFile;

                    if (treeViewSource.Nodes[0].Nodes.Count > 0)
                    {
                        DeleteNodeLines(leftTreeAdapter.MapPoints);
                        leftTreeAdapter = new NodePointSourceAdapter(this);
                        treeViewSource.Nodes[0].Nodes.Clear();
                        treeViewSource.NodePointAdapter = leftTreeAdapter;
                    }


                    // The new root is mapped under the header node, and its node points are built
                    // before attributes are hidden. ShowAtt is then set to false to match, which
                    // HandleAttBeforeAction later reads.
                    leftStructure.SelectRootElement();
                    DataTreeNodeBase root = DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)this.treeViewSource.Nodes[0], leftStructure.Root, true);
                    leftTreeAdapter.BuildTreeNodePoint(root);
                    DataTreeView.ShowAttributes(root,false);
                    treeViewSource.ShowAtt = false;
                    if (this.treeViewSource.Nodes[0] != null)
                        this.treeViewSource.Nodes[0].EnsureVisible();
                    // OnResize is called directly so the new adapter gets its PointLeft and its
                    // points are positioned now rather than at the next resize.
                    this.OnResize(args);
                }
            }
            catch (Exception e)
            {
                ErrorDialog.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
            }
        }

        /// <summary>
        /// Mirrors linkSource_Click for the target side: confirmation, wizard, removal of the old
        /// target lines and points, a new NodePointTargetAdapter, remapping of the root and
        /// relayout.
        /// </summary>
        private void linkTarget_Click(object sender, EventArgs args)
        {
            try
            {
                if (TreeViewTarget.Nodes[0].Nodes.Count > 0)
                {
                    DialogResult dr = MsgBox.Show("Reload the target will cause information lose. Do you want to reload the target now?", DialogType.Question, "Reload", false, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No) return;
                }
                IConversionFile newCnvFile = null;
                Evnevia.Data.Xml.SchemaStructure newStructure = GetStructure(ref newCnvFile);
                if (newStructure != null)
                {
                    rightStructure = newStructure;
                    outputCnvFile = newCnvFile;

                    if (TreeViewTarget.Nodes[0].Nodes.Count > 0)
                    {
                        DeleteNodeLines(rightTreeAdapter.MapPoints);
                        rightTreeAdapter = new NodePointTargetAdapter(this);
                        treeViewTarget.Nodes[0].Nodes.Clear();
                        treeViewTarget.NodePointAdapter = rightTreeAdapter;
                    }
                    

                    rightStructure.SelectRootElement();
                    DataTreeNodeBase root = DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)this.treeViewTarget.Nodes[0], rightStructure.Root, true);
                    rightTreeAdapter.BuildTreeNodePoint(root);
                    DataTreeView.ShowAttributes(root,false);
                    treeViewTarget.ShowAtt = false;
                    if (this.treeViewTarget.Nodes[0] != null)
                        this.treeViewTarget.Nodes[0].EnsureVisible();
                    this.OnResize(args);
                }
            }
            catch (Exception e)
            {
                ErrorDialog.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
            }
        }
		#endregion Event Handler

		#region Property

        public LineControlsAdapter LineControlsAdapter
        {
            get { return lineAdapter; }
            set { lineAdapter = value; }
        }

        /// <summary>
        /// Setting this does not re-point treeViewSource.NodePointAdapter; code replacing the
        /// adapter must do that too, as linkSource_Click does.
        /// </summary>
        public NodePointSourceAdapter NodePointSourceAdapter
        {
            get { return leftTreeAdapter; }
            set { leftTreeAdapter = value; }
        }

        /// <summary>
        /// Setting this does not re-point treeViewTarget.NodePointAdapter either.
        /// </summary>
        public NodePointTargetAdapter NodePointTargetAdapter
        {
            get { return rightTreeAdapter; }
            set { rightTreeAdapter = value; }
        }

        public Evnevia.Data.Xml.SchemaStructure LeftStructure
        {
            get { return leftStructure; }
            set { leftStructure = value; }
        }

        public Evnevia.Data.Xml.SchemaStructure RightStructure
        {
            get { return rightStructure; }
            set { rightStructure = value; }
        }

        public MapperTreeView TreeViewSource
        {
            get { return treeViewSource; }
            set { treeViewSource = value; }
        }

        public MapperTreeView TreeViewTarget
        {
            get { return treeViewTarget; }
            set { treeViewTarget = value; }
        }

        public FunctionPointAdapter FunctionPointAdapter
        {
            get { return functionPointAdapter; }
        }

        /// <summary>
        /// Width of each tree strip. OnResize and OnPaint read it for tree layout, target button
        /// position and separator lines; the button sizes set in the constructor do not follow
        /// later changes.
        /// </summary>
        public int SideWidth
        {
            get { return iSide; }
            set { iSide = value; }
        }

        public ResultMessageCollection ResultList
        {
            get { return resultList; }
            set { resultList = value; }
        }

        public MineNor.IntegrityValidation.EvneviaInfo EvneviaInfo
        {
            get { return evneviaInfo; }
            set { evneviaInfo = value; }
        }

        public IConversionFile InputConversionFile
        {
            get { return inputCnvFile; }
            set { inputCnvFile = value; }
        }

        public IConversionFile OutputConversionFile
        {
            get { return outputCnvFile; }
            set { outputCnvFile = value; }
        }

        /// <summary>
        /// Assigned by GetStructure on each successful schema load and by CheckDirty after each
        /// comparison.
        /// </summary>
        public bool IsDirty
        {
            get { return bDirty; }
            set
            {
                bDirty = value;
                if (ak != null)
                    ak(this, value);
            }
        }

        /// <summary>
        /// Repaints only when the mode actually changes; OnPaint then applies the new mode.
        /// </summary>
        private void chkViewMode_CheckedChanged(object sender, EventArgs e)
        {
            if (this.bSimpleMode != this.chkViewMode.Checked)
            {
                this.bSimpleMode = this.chkViewMode.Checked;
                this.Refresh();
            }
            else this.bSimpleMode = this.chkViewMode.Checked;
        }

        public bool SimpleMode
        {
            get { return this.bSimpleMode; }
        }

        /// <summary>
        /// Passed to the writer by SaveTemplate and set by LoadTemplate from the template's
        /// GenerationMode element.
        /// </summary>
        public bool GenerationMode
        {
            get { return this.bGeneration; }
            set { this.bGeneration = value; }
        }

        public string XmlFileContent
        {
            get { return this.strFileContent; }
        }

        public string MapperXSL
        {
            get { return this.strMapperXSL; }
            set { strMapperXSL = value; }
        }

        /// <summary>
        /// LoadTemplate sets this to the template document with MapperInfo removed.
        /// </summary>
        public string PreviewXMLContent
        {
            get { return this.strPreviewContent; }
            set { this.strPreviewContent = value; }
        }

		#endregion Property

		#region Member Variable
        private bool bGeneration = false;

        /// <summary>
        /// Pixel offset. Target points sit this far left of the target tree, and OnPaint's line
        /// test widens the side-strip bounds by the same amount.
        /// </summary>
        private const int popLeftShift = 6;
        private Evnevia.Data.Xml.SchemaStructure leftStructure = null;
        private Evnevia.Data.Xml.SchemaStructure rightStructure = null;
        /// <summary>
        /// Default side strip width: 250 pixels for each tree.
        /// </summary>
        private int iSide = 250;
        /// <summary>
        /// Height of the top button row; the trees start below the button heights.
        /// </summary>
        private int iTreeTop = 24;
        private LineControlsAdapter lineAdapter = null;
        private ResultMessageCollection resultList = new ResultMessageCollection();
        private IConversionFile inputCnvFile = null;
        private IConversionFile outputCnvFile = null;
        private MineNor.IntegrityValidation.EvneviaInfo evneviaInfo = null;
        
        private bool bDirty = false;
        /// <summary>
        /// Template baseline from the last save or load, compared in CheckDirty.
        /// </summary>
        private string strContent = string.Empty;
        private string strFileContent = string.Empty;
        private string strPreviewContent = string.Empty;
        private string strMapperXSL = string.Empty;
        /// <summary>
        /// Counts tooltip rebuilds in OnResize, which stop after three.
        /// </summary>
        private int resetToolTip = 0;
        /// <summary>
        /// Attribute visibility saved by HandleAttBeforeAction and restored by
        /// HandleAttAfterAction.
        /// </summary>
        private bool bTempSourceAtt = false;
        private bool bTempTargetAtt = false;

#endregion Member Variable

        #region Overriden Method
        /// <summary>
        /// Draws two light-gray separators at the inner edges of the side strips; with width 800
        /// and iSide 250 they fall at x=250 and x=549. Then sets function box visibility: normal
        /// mode shows every box, its points and lines, and simple mode hides boxes out of view. Any
        /// exception from the visibility pass is caught here, so base painting still runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawLine(new Pen(Color.LightGray), iSide, 0, iSide, this.Height);
            e.Graphics.DrawLine(new Pen(Color.LightGray), this.Width - iSide - 1, 0, this.Width - iSide - 1, this.Height);

            try
            {
                FunctionBox func = null;
                Pen p = new Pen(Color.Black);
                int iTopPos = 40;
                int i = 0;
                bool bResult = false;
                bool bTempVisible = false;
                bool bAdjusted = true;
                if (bSimpleMode)
                {
                    if (functionPointAdapter.MapPoints.Count > 0)
                    {
                        // vflags starts as each box's current Visible value and ends up holding
                        // the visibility to apply. All lines are first unhidden so the passes
                        // start from a clean state.
                        bool[] vflags = new bool[functionPointAdapter.MapPoints.Count];
                        #region Init Function Box visual state
                        for (int j = 0; j < functionPointAdapter.MapPoints.Count; j++)
                        {
                            func = (FunctionBox)functionPointAdapter.MapPoints[j].MapObject;
                            vflags[j] = func.Visible;
                            if (func.TargetPoint != null && func.TargetPoint.Lines.Count > 0)
                            {
                                foreach (LineControl lc in func.TargetPoint.Lines)
                                    lc.IsHidden = false;
                            }
                            if (func.SourcePoint != null && func.SourcePoint.Lines.Count > 0)
                            {
                                foreach (LineControl lc in func.SourcePoint.Lines)
                                    lc.IsHidden = false;
                            }
                        }
                        #endregion Init Function Box visual state

                        // Passes repeat until one changes no flag. In each pass, a box's
                        // still-shown target lines are tested; other lines become hidden. If all
                        // target lines are hidden, the box is hidden; otherwise its source lines
                        // are tested the same way. A box with no lines on either side stays
                        // visible. Lines only change from shown to hidden inside this loop, so the
                        // repetition ends.
                        while (bAdjusted)
                        {
                            bAdjusted = false;

                            for (int k = 0; k < functionPointAdapter.MapPoints.Count; k++)
                            {
                                func = (FunctionBox)functionPointAdapter.MapPoints[k].MapObject;
                                bTempVisible = func.Visible;
                                bResult = true;

                                if (func.TargetPoint != null && func.TargetPoint.Lines.Count > 0)
                                {
                                    if (bResult)
                                    {
                                        i = 0;
                                        foreach (LineControl lc in func.TargetPoint.Lines)
                                            if (!lc.IsHidden)
                                            {
                                                // A line stays shown when its start lies right of
                                                // the source strip or vertically between iTopPos and
                                                // the panel height, and its end satisfies the
                                                // matching test on the target side; && binds tighter
                                                // than ||. Example: with the source tree 250 wide, a
                                                // start at x=300 passes whatever its y, while a
                                                // start at x=250, y=20 fails, since 250 is not above
                                                // 256 and 20 is not above 40.
                                                if (lc.StartPoint.X > this.TreeViewSource.Width + popLeftShift || lc.StartPoint.Y > iTopPos && lc.StartPoint.Y < this.Height)
                                                    if (lc.EndPoint.X < this.TreeViewTarget.Left - popLeftShift || lc.EndPoint.Y > iTopPos && lc.EndPoint.Y < this.Height)
                                                    {
                                                        lc.IsHidden = false;
                                                        continue;
                                                    }
                                                i++;
                                                lc.IsHidden = true;
                                            }
                                            else
                                                i++;
                                        // i counts hidden lines; when all of them are hidden, this
                                        // box has nothing in view.
                                        if (i == func.TargetPoint.Lines.Count) 
                                            bResult = false;
                                        else 
                                            bResult = true;
                                    }
                                }
                                if (bResult && func.SourcePoint != null && func.SourcePoint.Lines.Count > 0)
                                {
                                    i = 0;
                                    foreach (LineControl lc in func.SourcePoint.Lines)
                                        if (!lc.IsHidden)
                                        {
                                            if (lc.StartPoint.X > this.TreeViewSource.Width + popLeftShift || lc.StartPoint.Y > iTopPos && lc.StartPoint.Y < this.Height)
                                                if (lc.EndPoint.X < this.TreeViewTarget.Left - popLeftShift || lc.EndPoint.Y > iTopPos && lc.EndPoint.Y < this.Height)
                                                {
                                                    lc.IsHidden = false;
                                                    continue;
                                                }
                                            i++;
                                            lc.IsHidden = true;
                                        }
                                        else
                                            i++;
                                    if (i == func.SourcePoint.Lines.Count) 
                                        bResult = false; 
                                    else 
                                        bResult = true;
                                }

                                // A box judged out of view hides all of its lines on both sides.
                                if (!bResult)
                                {
                                    if (func.TargetPoint != null && func.TargetPoint.Lines.Count > 0)
                                    {
                                        foreach (LineControl lc in func.TargetPoint.Lines)
                                            lc.IsHidden = true;
                                    }
                                    if (func.SourcePoint != null && func.SourcePoint.Lines.Count > 0)
                                    {
                                        foreach (LineControl lc in func.SourcePoint.Lines)
                                            lc.IsHidden = true;
                                    }
                                }

                                // Any flag change schedules another pass, because lines hidden
                                // here count as hidden when other boxes are tested later.
                                if (vflags[k] != bResult)
                                    bAdjusted = true;
                                vflags[k] = bResult;
                            }
                        }

                        #region Set Function Box visual state
                        // Each box and both of its points take the final flag; if a box being
                        // hidden has focus, focus moves to the panel.
                        for (int j = 0; j < vflags.Length; j++)
                        {
                            func = (FunctionBox)functionPointAdapter.MapPoints[j].MapObject;
                            bResult = vflags[j];
                            func.Visible = bResult;
                            if(func.SourcePoint != null)
                                func.SourcePoint.Visible = bResult;
                            if(func.TargetPoint != null)
                                func.TargetPoint.Visible = bResult;
                            if (!bResult && func.IsFocus)
                                this.Focus();
                        }
                        #endregion Set Function Box visual state
                    }                    
                }
                else
                {
                    // Normal mode shows every box, both of its points and all of their lines.
                    for (int j = 0; j < functionPointAdapter.MapPoints.Count; j++)
                    {
                        func = (FunctionBox)functionPointAdapter.MapPoints[j].MapObject;
                        bResult = true;
                        func.Visible = bResult;
                        if(func.SourcePoint != null)
                            func.SourcePoint.Visible = bResult;
                        if(func.TargetPoint != null)
                            func.TargetPoint.Visible = bResult;

                        if (func.TargetPoint != null && func.TargetPoint.Lines.Count > 0)
                        {
                            foreach (LineControl lc in func.TargetPoint.Lines)
                                lc.IsHidden = false;
                        }
                        if (func.SourcePoint != null && func.SourcePoint.Lines.Count > 0)
                        {
                            foreach (LineControl lc in func.SourcePoint.Lines)
                                lc.IsHidden = false;
                        }
                    }
                }
            }
            catch
            {
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Source button at top left with the checkbox to its right; target button and tree at the
        /// right edge. Both trees are iSide wide and fill the height under their buttons. Source
        /// points start at the source tree's right edge and target points popLeftShift left of the
        /// target tree: with width 800 and iSide 250, the target tree starts at 550 and its points
        /// at 544. Points are reset and repositioned before the repaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            this.linkSource.Location = new Point(0, 0);
            this.chkViewMode.Location = new Point(this.linkSource.Width, 0);
            this.linkTarget.Location = new Point(this.Width - iSide, 0);

            this.treeViewSource.Location = new Point(0, this.linkSource.Height);
            this.treeViewSource.Size = new System.Drawing.Size(iSide, this.Height - this.linkSource.Height);
            this.treeViewTarget.Location = new Point(Width - iSide, this.linkTarget.Height);
            this.treeViewTarget.Size = new System.Drawing.Size(iSide, this.Height - this.linkTarget.Height);
            this.leftTreeAdapter.PointLeft = this.treeViewSource.Width;
            this.rightTreeAdapter.PointLeft = this.treeViewTarget.Left - popLeftShift;
            this.treeViewTarget.BringToFront();
            this.treeViewSource.BringToFront();
            this.leftTreeAdapter.ResetPointPosition();
            this.rightTreeAdapter.ResetPointPosition();
            this.leftTreeAdapter.RePosition();
            this.rightTreeAdapter.RePosition();
            this.Refresh();
            base.OnResize(e);

            // For the first three resizes, tpCtl is replaced by a new ToolTip carrying the text of
            // each of the panel's direct child controls from the old one; the old tooltip is then
            // cleared and disposed.
            if (resetToolTip < 3)
            {
                ToolTip old = this.tpCtl;
                this.tpCtl = new ToolTip();
                foreach (Control ctl in this.Controls)
                    this.tpCtl.SetToolTip(ctl, old.GetToolTip(ctl));
                old.RemoveAll();
                old.Dispose();
                resetToolTip++;
            }
        }

        /// <summary>
        /// Unlike OnResize, this neither moves the trees nor sets PointLeft or resets point
        /// positions, and it invalidates instead of repainting immediately.
        /// </summary>
        public void CallRePosition()
        {
            leftTreeAdapter.RePosition();
            rightTreeAdapter.RePosition();
            this.Invalidate();
        }

        /// <summary>
        /// A click on the panel clears the line adapter's pending source, target and current line,
        /// then invalidates so the change is painted.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            this.lineAdapter.SetSource(null);
            this.lineAdapter.SetTarget(null);
            this.lineAdapter.SetCurrentLineNull();
            this.Invalidate();
            base.OnClick(e);
        }
        #endregion Overriden Method

        /// <summary>
        /// Popup menus for both trees are set up again on every Enter; SetupTreeViewContextMenu
        /// does the same on demand.
        /// </summary>
        private void MapperPanel_Enter(object sender, EventArgs e)
        {
            TreeViewSource.SetupPopMenu(); 
            TreeViewTarget.SetupPopMenu();
        }

        public void SetupTreeViewContextMenu()
        {
            TreeViewSource.SetupPopMenu();
            TreeViewTarget.SetupPopMenu();
        }
    }
}
