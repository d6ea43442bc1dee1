/*
 * Builds an XML instance template from a schema. DoNewCommand picks a schema file and checks its
 * integrity, then loads it and maps its root element into a checkbox tree. BuildXml walks the
 * checked nodes to produce the document. Every checked attribute and every simple-content element
 * gets its value from the one text box. Save, save-as, print and preview all render fresh BuildXml
 * output through xmlViewer, and bStartCheck and bShow are shared across the tree and button
 * handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Evnevia.Data.Xml;
using Evnevia.Designer;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.AppSettingConfiguration;

using Common.FileHelper;
using Evnevia.Composer.GlobalVariables;
using Evnevia.Composer.Configuration;
using Evnevia.UI.Controls.DataTreeViews;

using System.Xml;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.EControls;
using MineNor.IntegrityValidation;

using Common.StringHelper;
using log4net;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.ComposerCommon;

namespace Evnevia.Composer
{
	/// <summary>
	/// Description of TempleteEditorPanel.
	/// </summary>
	public class TempleteEditorPanel : FormPanel
	{
		#region Member Variables
		private SchemaStructure structure = null;
		private ETreeView treeView;
		/// <summary>
		/// Re-entrancy guard for treeView_AfterCheck; true while a cascade of programmatic Checked
		/// changes is running.
		/// </summary>
		private bool bStartCheck = false;
		/// <summary>
		/// Whether attribute nodes are shown; it also decides whether the check/uncheck-all buttons
		/// are visible.
		/// </summary>
		private bool bShow = false;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Its text becomes the value of every checked attribute and the inner text of every
		/// simple-content element; unless edited it is "[Please Edit]".
		/// </summary>
		private System.Windows.Forms.TextBox tbEditor;
		private System.Windows.Forms.Label label1;
		private Evnevia.UI.Controls.ETabControls.ETabControl tabControl;
		private System.Windows.Forms.TabPage tabPageEditor;
		private System.Windows.Forms.TabPage tabPageViewer;
		/// <summary>
		/// Read-only viewer reloaded from BuildXml before each preview, save or print, so it never
		/// shows a stale tree.
		/// </summary>
		private EXmlViewerPanel xmlViewer;
		private FlatButtonControl.FlatButton btnUnSelAtts;
		private FlatButtonControl.FlatButton btnSelAtts;
		private FlatButtonControl.FlatButton btnShow;
		#endregion
		#region Constructors
		public TempleteEditorPanel()
		{
			InitializeComponent();
		}
		#endregion

		#region Windows Forms Designer generated code
		private void InitializeComponent()
		{
			this.treeView = new Evnevia.UI.Controls.ETreeViews.ETreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnShow = new FlatButtonControl.FlatButton();
			this.btnUnSelAtts = new FlatButtonControl.FlatButton();
			this.btnSelAtts = new FlatButtonControl.FlatButton();
			this.label1 = new System.Windows.Forms.Label();
			this.tbEditor = new System.Windows.Forms.TextBox();
			this.tabControl = new Evnevia.UI.Controls.ETabControls.ETabControl();
			this.tabPageEditor = new System.Windows.Forms.TabPage();
			this.tabPageViewer = new System.Windows.Forms.TabPage();
			this.xmlViewer = new Evnevia.UI.Controls.EControls.EXmlViewerPanel();
			this.panel1.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageEditor.SuspendLayout();
			this.tabPageViewer.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeView
			// 
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.CheckBoxes = true;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.Location = new System.Drawing.Point(0, 30);
			this.treeView.Name = "treeView";
			this.treeView.ParentForm = null;
			this.treeView.Size = new System.Drawing.Size(1034, 532);
			this.treeView.TabIndex = 0;
			this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterCheck);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnShow);
			this.panel1.Controls.Add(this.btnUnSelAtts);
			this.panel1.Controls.Add(this.btnSelAtts);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.tbEditor);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1034, 30);
			this.panel1.TabIndex = 1;
			// 
			// btnShow
			// 
			this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnShow.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnShow.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnShow.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnShow.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnShow.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnShow.IsDefaultButton = false;
			this.btnShow.Location = new System.Drawing.Point(936, 4);
			this.btnShow.Name = "btnShow";
			this.btnShow.PenWidth = 1;
			this.btnShow.ShowFocusWhenTabStop = true;
			this.btnShow.Size = new System.Drawing.Size(96, 20);
			this.btnShow.TabIndex = 3;
			this.btnShow.Text = "Show Attributes";
			this.btnShow.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnShow_Click);
			// 
			// btnUnSelAtts
			// 
			this.btnUnSelAtts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnSelAtts.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnUnSelAtts.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnUnSelAtts.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnUnSelAtts.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnUnSelAtts.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUnSelAtts.IsDefaultButton = false;
			this.btnUnSelAtts.Location = new System.Drawing.Point(664, 4);
			this.btnUnSelAtts.Name = "btnUnSelAtts";
			this.btnUnSelAtts.PenWidth = 1;
			this.btnUnSelAtts.ShowFocusWhenTabStop = true;
			this.btnUnSelAtts.Size = new System.Drawing.Size(132, 20);
			this.btnUnSelAtts.TabIndex = 2;
			this.btnUnSelAtts.Text = "Un-check All Attributes";
			this.btnUnSelAtts.Visible = false;
			this.btnUnSelAtts.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnUnSelAtts_Click);
			// 
			// btnSelAtts
			// 
			this.btnSelAtts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelAtts.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnSelAtts.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnSelAtts.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnSelAtts.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnSelAtts.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelAtts.IsDefaultButton = false;
			this.btnSelAtts.Location = new System.Drawing.Point(800, 4);
			this.btnSelAtts.Name = "btnSelAtts";
			this.btnSelAtts.PenWidth = 1;
			this.btnSelAtts.ShowFocusWhenTabStop = true;
			this.btnSelAtts.Size = new System.Drawing.Size(132, 20);
			this.btnSelAtts.TabIndex = 1;
			this.btnSelAtts.Text = "Check All Attributes";
			this.btnSelAtts.Visible = false;
			this.btnSelAtts.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnSelAtts_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Text";
			// 
			// tbEditor
			// 
			this.tbEditor.Location = new System.Drawing.Point(56, 4);
			this.tbEditor.Name = "tbEditor";
			this.tbEditor.Size = new System.Drawing.Size(556, 22);
			this.tbEditor.TabIndex = 0;
			this.tbEditor.Text = "[Please Edit]";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageEditor);
			this.tabControl.Controls.Add(this.tabPageViewer);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(1042, 591);
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPageEditor
			// 
			this.tabPageEditor.Controls.Add(this.treeView);
			this.tabPageEditor.Controls.Add(this.panel1);
			this.tabPageEditor.Location = new System.Drawing.Point(4, 25);
			this.tabPageEditor.Name = "tabPageEditor";
			this.tabPageEditor.Size = new System.Drawing.Size(1034, 562);
			this.tabPageEditor.TabIndex = 0;
			this.tabPageEditor.Text = "Editor";
			// 
			// tabPageViewer
			// 
			this.tabPageViewer.Controls.Add(this.xmlViewer);
			this.tabPageViewer.Location = new System.Drawing.Point(4, 25);
			this.tabPageViewer.Name = "tabPageViewer";
			this.tabPageViewer.Size = new System.Drawing.Size(192, 71);
			this.tabPageViewer.TabIndex = 1;
			this.tabPageViewer.Text = "Preview";
			// 
			// xmlViewer
			// 
			this.xmlViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xmlViewer.Location = new System.Drawing.Point(0, 0);
			this.xmlViewer.Name = "xmlViewer";
			this.xmlViewer.ReadOnly = true;
			this.xmlViewer.Size = new System.Drawing.Size(192, 71);
			this.xmlViewer.TabIndex = 0;
			this.xmlViewer.UseNewLine = true;
			// 
			// TempleteEditorPanel
			// 
			this.Controls.Add(this.tabControl);
			this.Header = "Data Template";
			this.Name = "TempleteEditorPanel";
			this.Size = new System.Drawing.Size(1042, 591);
			this.Load += new System.EventHandler(this.TempleteEditorPanel_Load);
			this.panel1.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageEditor.ResumeLayout(false);
			this.tabPageViewer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Methods
		#region Controls Event Handlers
		/// <summary>
		/// Fills control captions once the panel is loaded.
		/// </summary>
		private void TempleteEditorPanel_Load(object sender, EventArgs e)
		{
			LoadControlsCaption();
		}
		#endregion
		#region Opver-Ride Definition Document Methods
		public override DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			// The header node is added before the dialog opens, so it stays in the tree even if
			// the user cancels.
			DataSchemaHeaderTreeNode rootNode = new DataSchemaHeaderTreeNode();
			rootNode.MenuItemsAdapter.MenuItemList.Clear();
			rootNode.ShowLoadSchemaMenu = false;

			ETreeNodeFactory.AddChildNode(treeView, Guid.Empty, rootNode);

			SetOpenDialog(strFilter, strDefaultExt, strInitialDir);
			DialogResult result = OpenFileTreeViewDialogBox.ShowDialog();
			// Cancel returns before any schema or EvneviaInfo state changes.
			if(result == DialogResult.Cancel)
				return DialogResult.Cancel;

			OpenFileInfo = new FileInfo(OpenFileTreeViewDialogBox.FullName);
			SetNewAppInfo();

			//檢查完整性
			IntegrityValidator integrityValidator = new IntegrityValidator();
			integrityValidator.WorkFolder = ComposerConfigHelper.GetSchemaRootDirectory();
			integrityValidator.CheckIntegrity(OpenFileInfo.FullName);
			if(integrityValidator.HasError || !integrityValidator.IsIntegrityValid)
			{
				ErrorDialog.Show(this.ParentForm, integrityValidator.Message());
				return DialogResult.Cancel;
			}
			integrityValidator = null;

			SchemaStructure schema = new SchemaStructure();
			// The schema comes from AppInfo.Open, which SetNewAppInfo prepares from the chosen
			// file.
			schema.LoadSchema(AppInfo.Open);
			schema.SelectRootElement();

			// BuildXml reads EvneviaInfo's namespace and schema location, so these must be set
			// before any preview, save or print.
			EvneviaInfo.RootDirectory = ComposerConfigHelper.GetSchemaRootDirectory();
			EvneviaInfo.SetSchemaVersionAndNamespace(schema.XmlSchema);
			EvneviaInfo.SetRemainFile(AppInfo.Open);

			this.structure = schema;

			// BuildXml starts from Nodes[0].Nodes[0], so the mapped schema root must end up as the
			// header's first child.
			treeView.Nodes[0].Nodes.Clear();
			DataTreeNodeBase refNode = DataSchemaNodeMapper.MapTreeNode(treeView.Nodes[0] as DataTreeNodeBase, schema.Root, true);
			// Setting Checked raises AfterCheck, and CheckChildBoxes then checks the whole mapped
			// tree, so the template starts fully selected.
			treeView.Nodes[0].Checked = true;

			// Applies the current bShow setting to the freshly mapped tree.
			ChangeTreeView();

			return result;
		}

		public override void SetNewAppInfo()
		{
			base.SetNewAppInfo ();
			// The default save-as name is the opened file's single name with a .tplt extension.
			AppInfo.SaveAs = AppInfo.SingleName + ".tplt";
		}
		
		public override DialogResult DoSaveCommand()
		{
			DialogResult result = base.DoSaveCommand ();
			// Writing happens only when the base save returns None; when the flag is set, an .rtf
			// copy with the same base name goes into the same folder.
			if (result == DialogResult.None) 
			{
				this.xmlViewer.LoadXml (this.BuildXml ());
				xmlViewer.SaveInUTF8File (AppInfo.Save);
				if (GlobalVars.PrintRTFFormatDomainTemplateFlag ) 
					{
						string xmlFileName = FileTool.ExtractFileNameWithoutExt (AppInfo.Save);
						string rtfFile = FileTool.FilePath (FileTool.ExtractDirNameFromPathFile (AppInfo.Save), xmlFileName + ".rtf");
						xmlViewer.SaveFile (rtfFile, RichTextBoxStreamType.RichText);
					}
			}
			return result;
		}

		public override DialogResult DoSaveAsCommand()
		{
			SetSaveDialog("Evnevia template files (*.tplt)|*.tplt", ".tplt", FileHelper.GetInitialFilePath (ComposerConfigHelper.GetSchemaRootDirectory (), "Template", EvneviaInfo));
			DialogResult result = base.DoSaveAsCommand ();
			// The file is written only after the user confirms the dialog with OK.
			if (result == DialogResult.OK)
			{
				this.xmlViewer.LoadXml (this.BuildXml ());
				xmlViewer.SaveInUTF8File (AppInfo.SaveAs);
				if (GlobalVars.PrintRTFFormatDomainTemplateFlag ) 
				{
					string xmlFileName = FileTool.ExtractFileNameWithoutExt (AppInfo.SaveAs);
					string rtfFile = FileTool.FilePath (FileTool.ExtractDirNameFromPathFile (AppInfo.SaveAs), xmlFileName + ".rtf");
					xmlViewer.SaveFile (rtfFile, RichTextBoxStreamType.RichText);
				}
			}
			return result;
		}
		
		public override void DoPrintCommand ()
		{
			// The viewer is rebuilt first, so it prints the current checks and text.
			this.xmlViewer.LoadXml (this.BuildXml ());
			this.xmlViewer.Print ();
		}
		
		public override void DoPrintPreviewCommand()
		{
			this.xmlViewer.LoadXml (this.BuildXml ());
			xmlViewer.PrintPreview ();
			base.DoPrintPreviewCommand();
		}
		#endregion

		#region TreeView Event Handlers
		private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// Avoid recursion by thowing out changes made 
			// by the recursive tree traversal.
			if(!bStartCheck)
			{
				// Children are updated before parents; unchecking cascades only downward, while
				// checking cascades both down and up.
				bStartCheck = true;
				CheckChildBoxes(e.Node, e.Node.Checked);
				CheckParentBoxes(e.Node, e.Node.Checked);
				bStartCheck = false;
			}
		}
		
		// Checks or unchecks all children of a given node.
		private void CheckChildBoxes(TreeNode node, bool bCheck)
		{
			// Each assignment re-raises AfterCheck, which bStartCheck turns into a no-op.
			node.Checked = bCheck;
			foreach(TreeNode child in node.Nodes)
			{
				CheckChildBoxes(child, bCheck);
			}
		}

		// Ensures all parents of checked nodes are also checked.
		private void CheckParentBoxes(TreeNode node, bool bCheck)
		{
			// Unchecking stops here, so a parent stays checked even after its last child is
			// cleared.
			if(!bCheck)
				return;

			node.Checked = bCheck;
			if(node.Parent != null)
				CheckParentBoxes(node.Parent, bCheck);
		}
		#endregion

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The preview is rebuilt every time its tab is selected, with a busy cursor shown
			// while it builds.
			if (this.tabControl.SelectedTab.Equals (tabPageViewer))
			{
				this.ParentForm.Cursor = Cursors .AppStarting ;
				this.xmlViewer.LoadXml (BuildXml ());
				this.ParentForm.Cursor = Cursors.Default ;
				tabPageViewer.Focus ();
			}
			else
			{
				tabPageEditor.Focus ();
			}
		}

		public void BuildXml(String strFile)
		{
			string xml = BuildXml ();
			// File.CreateText replaces any existing file at that path.
			StreamWriter sr = File.CreateText(strFile);
			sr.Write( xml );
			sr.Close();
		}
		
		private string BuildXml()
		{
			AppConfigSetting appConfig = AppConfigSetting.GetInstance();
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", string.Empty));
			// Parallel key/value lists that are applied only to the root element; key index i
			// pairs with value i.
			ArrayList strKeys = new ArrayList();
			ArrayList strValues = new ArrayList();
			
			//header info
			strKeys.Add(string.Format("{0}:{1}", appConfig.W3CXmlNS, appConfig.W3CXmlNSVariable));
			strValues.Add(appConfig.W3CNamespace);
			//need ws add if target name space existing
			if (!CheckNullEmptyString.IsNullEmptyString (EvneviaInfo.Namespace))
			{
				strKeys.Add("xmlns");
				strValues.Add(EvneviaInfo.Namespace);
			}
				
			strKeys.Add("schemaLocation");
			strValues.Add(EvneviaInfo.GetSchemaLocation());
			
			// The walk starts at the mapped schema root; if DoNewCommand never mapped one, the
			// Nodes[0] index throws.
			BuildXmlFromNode(doc , doc, treeView.Nodes[0].Nodes[0], strKeys, strValues);
			
			// The document is serialized through a UTF-8 memory stream and read back, so the
			// returned string is the saved text, declaration included.
			MemoryStream mStream = new MemoryStream();
			StreamWriter sw = new StreamWriter(mStream, System.Text.Encoding.UTF8);
			doc.Save(sw);
			StreamReader sr = new StreamReader(new MemoryStream(mStream.ToArray()), System.Text.Encoding.UTF8);
			string results = sr.ReadToEnd ();
			sr.Close();
			mStream.Close();
			return results;
		}
		
		private void BuildXmlFromNode(XmlDocument doc, XmlNode nodeParent, TreeNode node, ArrayList strAppendKeys, ArrayList strAppendValues)
		{
			AppConfigSetting appConfig = AppConfigSetting.GetInstance();
			// Unchecked nodes drop their whole subtree; attribute nodes are written by
			// BuildAttributeXml, not as elements.
			if(node.Checked && node is DataTreeNodeBase && !(node is DataAttributeTreeNode))
			{
				DataTreeNodeBase curElementNode = (DataTreeNodeBase)node;
				XmlElement xeTemp = doc.CreateElement(curElementNode.SchemaInstance.Name, CheckNullEmptyString.IsNullEmptyString (EvneviaInfo.Namespace) ? string.Empty : EvneviaInfo.Namespace);
				nodeParent.AppendChild(xeTemp);

				if (strAppendKeys != null)
				{
					for (int i = 0; i < strAppendKeys.Count; i++) 
					{
						// The comparison ignores case: schemaLocation goes in the instance
						// namespace under the configured prefix, and every other key becomes a
						// plain attribute such as "xmlns".
						if(((string)strAppendKeys[i]).ToUpper() == "SCHEMALOCATION")
						{
							//since set namespace as xsi
							XmlAttribute attributeSchemaLocation = doc.CreateAttribute (appConfig.W3CXmlNSVariable, (string)strAppendKeys[i], appConfig.W3CNamespace);
							attributeSchemaLocation.Value = (string)strAppendValues[i];
							xeTemp.Attributes.Append (attributeSchemaLocation);
						}
						else
						{
							xeTemp.SetAttribute((string)strAppendKeys[i], (string)strAppendValues[i]);
						}
					}
				}
				//attributes
				BuildAttributeXml(xeTemp, node);
				
				//write comments
				foreach (string comment in curElementNode.SchemaInstance.GetCommentsText()) 
				{
					// The element must already be appended, because its ParentNode is used; the
					// comments land before it in list order.
					xeTemp.ParentNode.InsertBefore (doc.CreateComment (comment), xeTemp);
				}

				if(node is DataSimpleContentTreeNode)
				{
					// A simple-content element takes the editor text, and its child nodes are not
					// visited as elements.
					xeTemp.InnerText = tbEditor.Text;
				}
				else
				{
					foreach(TreeNode childNode in node.Nodes)
						BuildXmlFromNode(doc, xeTemp, childNode, null, null);
				}
			}
		}
		
		/// <summary>
		/// Only direct children are examined; each checked attribute gets the editor text, and a
		/// repeated key overwrites the earlier value.
		/// </summary>
		private void BuildAttributeXml(XmlElement nodeElement, TreeNode nodeParent)
		{
			foreach(TreeNode node in nodeParent.Nodes)
			{
				if(node is DataAttributeTreeNode && node.Checked)
				{
					DataAttributeTreeNode attributeNode = (DataAttributeTreeNode)node;
					nodeElement.SetAttribute(attributeNode.AttributeInstance.Key, this.tbEditor.Text);
				}
			}	
		}
		
		/// <summary>
		/// Each Checked change raises AfterCheck unguarded, so checking an attribute also checks
		/// its ancestors through CheckParentBoxes.
		/// </summary>
		private void SetAttributes(TreeNode nodeParent, bool bCheck)
		{
			if(nodeParent is DataAttributeTreeNode)
				nodeParent.Checked = bCheck;
		
			foreach(TreeNode node in nodeParent.Nodes)
				SetAttributes(node, bCheck);
		}

		private void btnSelAtts_Click(object sender, EventArgs e)
		{
			SetAttributes(treeView.Nodes[0], true);
			treeView.Focus();
		}

		private void btnUnSelAtts_Click(object sender, EventArgs e)
		{
			SetAttributes(treeView.Nodes[0], false);
			treeView.Focus();
		}		
		
		private void ChangeTreeView()
		{
			// Shows or hides attribute nodes below the header according to bShow.
			DataTreeView.ShowAttributes(treeView.Nodes[0] as DataTreeNodeBase, bShow);
		}
		
		private void btnShow_Click(object sender, EventArgs e)
		{
			// The check/uncheck-all buttons are visible only while attributes are shown.
			bShow = !bShow;
			if(bShow)
				btnShow.Text = "Hide Attributes";
			else
				btnShow.Text = "Show Attributes";
			this.btnSelAtts.Visible = bShow;
			this.btnUnSelAtts.Visible = bShow;
			
			ChangeTreeView();
		}
		#endregion
	}
}
