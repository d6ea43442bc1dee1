/*
 * Shows a modal dialog where the user picks a schema type from a tree of SelectTypeTreeNode
 * entries, with the details of the highlighted type or element in a property grid. The constructor
 * compiles the schema, adds the caller's tree and preselects the node whose QName matches the
 * given name. Search replaces the tree with a filtered copy of the original root, and an empty
 * search puts the original back. Select only raises a flag. The Closing handler then either stores
 * the node's QName for SelectedType or shows an error and keeps the form open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml;

using System.Reflection;
using Evnevia.Composer.Schema.Impl;
using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Summary description for SchemaTypeForm.
	/// </summary>
	public class SchemaTypeForm : System.Windows.Forms.Form
	{
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.Label label1;
		private FlatButtonControl.FlatButton button_Select;
		private FlatButtonControl.FlatButton button_Cancel;
		private System.Windows.Forms.TextBox textBox_Search;
		private FlatButtonControl.FlatButton button_Search;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.ImageList imageList1;
		private FlatButtonControl.FlatButton button_Reset;
		/// <summary>
		/// Root of the full tree as passed in, kept so that search can filter from it and an empty
		/// search can restore it.
		/// </summary>
		private SelectTypeTreeNode m_original_node = null;
		private System.Xml.Schema.XmlSchema m_schema;
		/// <summary>
		/// Stays null unless the Closing handler accepts a node or Reset stores an empty QName.
		/// </summary>
		private XmlQualifiedName m_selected_type = null;
		/// <summary>
		/// Set by Select and read by the Closing handler, which clears it again when it rejects the
		/// node.
		/// </summary>
		private bool m_selected = false;
		private System.Windows.Forms.ToolTip tpCtl;
		/// <summary>
		/// Creator
		/// </summary>
		public SchemaTypeForm(XmlSchema schema, SelectTypeTreeNode node, XmlQualifiedName selected_name)
		{
			//
			// Required for Windows Form Designer support
			//
			m_schema = schema;
			// Compiled before any node can be selected, since treeView1_AfterSelect looks up nodes
			// in the schema's SchemaTypes and Elements tables.
			SchemaCommon.Schema_Compile(schema);
			m_original_node = node;
			InitializeComponent();
			// The node must be in treeView1 before focus_node runs, because focus_node searches
			// only treeView1.Nodes.
			treeView1.Nodes.Add(node);
			focus_node(selected_name);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SchemaTypeForm));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.button_Select = new FlatButtonControl.FlatButton();
			this.button_Cancel = new FlatButtonControl.FlatButton();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.button_Search = new FlatButtonControl.FlatButton();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.button_Reset = new FlatButtonControl.FlatButton();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.ImageList = this.imageList1;
			this.treeView1.Location = new System.Drawing.Point(8, 32);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 4;
			this.treeView1.Size = new System.Drawing.Size(344, 360);
			this.treeView1.TabIndex = 0;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 24);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select A Type";
			// 
			// button_Select
			// 
			this.button_Select.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Select.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Select.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Select.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			// None: Click marks the choice and then closes the form; under Mono a DialogResult closes a
			// modal form at once, before Click has run.
			this.button_Select.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Select.IsDefaultButton = true;
			this.button_Select.Location = new System.Drawing.Point(360, 408);
			this.button_Select.Name = "button_Select";
			this.button_Select.PenWidth = 1;
			this.button_Select.ShowFocusWhenTabStop = true;
			this.button_Select.Size = new System.Drawing.Size(72, 32);
			this.button_Select.TabIndex = 2;
			this.button_Select.Text = "S&elect";
			this.button_Select.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Select_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.IsDefaultButton = false;
			this.button_Cancel.Location = new System.Drawing.Point(440, 408);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.PenWidth = 1;
			this.button_Cancel.ShowFocusWhenTabStop = true;
			this.button_Cancel.Size = new System.Drawing.Size(72, 32);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
			// 
			// textBox_Search
			// 
			this.textBox_Search.Location = new System.Drawing.Point(8, 408);
			this.textBox_Search.Name = "textBox_Search";
			this.textBox_Search.Size = new System.Drawing.Size(224, 21);
			this.textBox_Search.TabIndex = 4;
			this.textBox_Search.Text = "";
			// 
			// button_Search
			// 
			this.button_Search.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Search.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Search.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Search.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Search.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Search.IsDefaultButton = false;
			this.button_Search.Location = new System.Drawing.Point(240, 408);
			this.button_Search.Name = "button_Search";
			this.button_Search.PenWidth = 3;
			this.button_Search.ShowFocusWhenTabStop = true;
			this.button_Search.Size = new System.Drawing.Size(72, 32);
			this.button_Search.TabIndex = 5;
			this.button_Search.Text = "&Search";
			this.button_Search.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Search_Click);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(360, 32);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(336, 368);
			this.propertyGrid1.TabIndex = 6;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ToolbarVisible = false;
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// button_Reset
			// 
			this.button_Reset.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Reset.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Reset.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Reset.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Reset.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Reset.IsDefaultButton = false;
			this.button_Reset.Location = new System.Drawing.Point(624, 408);
			this.button_Reset.Name = "button_Reset";
			this.button_Reset.PenWidth = 1;
			this.button_Reset.ShowFocusWhenTabStop = true;
			this.button_Reset.Size = new System.Drawing.Size(72, 32);
			this.button_Reset.TabIndex = 7;
			this.button_Reset.Text = "&Reset";
			this.button_Reset.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Reset_Click);
			this.button_Reset.Visible = false;
			// 
			// SchemaTypeForm
			// 
			this.AcceptButton = this.button_Select;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(704, 448);
			this.Controls.Add(this.button_Reset);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.button_Search);
			this.Controls.Add(this.textBox_Search);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Select);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.treeView1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemaTypeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Type Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaTypeForm_Closing);
			this.Load += new System.EventHandler(this.SchemaTypeForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A null or empty name leaves the selection alone. Each root is searched in turn, and the
		/// loop stops at the first root whose subtree holds a match.
		/// </summary>
		private void focus_node(XmlQualifiedName selected_name)
		{
			if (selected_name != null
				&& !selected_name.IsEmpty)
			{
				for(int loop = 0; loop < this.treeView1.Nodes.Count; loop++)
				{
					if (find_node(this.treeView1.Nodes[loop], selected_name))
						break;
				}
			}
		}

		/// <summary>
		/// Searches depth-first and in order, but compares only descendants and never the parent
		/// itself. A child that is not a SelectTypeTreeNode is skipped along with its subtree. With
		/// children A (holding B) and C, the order is A, B, C. A match at B selects B and returns
		/// true through every level.
		/// </summary>
		private bool find_node(TreeNode parent, XmlQualifiedName selected_name)
		{
			bool found = false;
			for(int loop = 0; loop < parent.Nodes.Count; loop++)
			{
				if (parent.Nodes[loop] is SelectTypeTreeNode)
				{
					SelectTypeTreeNode child_node = (SelectTypeTreeNode)parent.Nodes[loop];
					if (child_node.QName.Equals(selected_name))
					{
						this.treeView1.SelectedNode = child_node;
						found = true;
						break;
					}
					else
					{
						found = find_node(child_node, selected_name);
					}
				}
				if (found)
					break;
			}
			return found;
		}

		/// <summary>
		/// Callback routine
		/// </summary>
		/// <param name="sender"></param>
		public void propertyGrid_refresh(object sender)
		{
			if (this.propertyGrid1 != null)
			{
				object selected = this.propertyGrid1.SelectedObject;
				if (this.treeView1.SelectedNode.NextNode != null)//Force object to refresh by scrolling down
					this.propertyGrid1.SelectedObject = this.treeView1.SelectedNode.NextNode.Tag;
				else if (this.treeView1.SelectedNode.PrevNode != null)//Force object to refresh by scrolling up
					this.propertyGrid1.SelectedObject = this.treeView1.SelectedNode.PrevNode.Tag;
				else this.propertyGrid1.Refresh();//no other choice, give this last chance
				this.propertyGrid1.SelectedObject = selected;
				this.treeView1.Focus();

			}
		}

		public XmlQualifiedName SelectedType
		{
			get { return m_selected_type ; }
		}
		public bool IsItemSelected
		{
			get { return m_selected; }
		}

		private void button_Select_Click(object sender, System.EventArgs e)
		{
			m_selected = true;
			this.Close();
		}

		/// <summary>
		/// The selection is checked here and not in the Select handler, so a rejected choice can
		/// cancel the close.
		/// </summary>
		private void SchemaTypeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_selected)
			{
				SelectTypeTreeNode node = (SelectTypeTreeNode)treeView1.SelectedNode;
				// Accepted only if the node is a leaf, is not a root and has a non-empty QName. A
				// grouping node or the root is rejected.
				if (node != null
					&& node.Nodes.Count == 0
					&& node.Parent != null
					&& !node.QName.IsEmpty)
				{
					XmlQualifiedName selected_type = node.QName;
					this.m_selected_type = selected_type;
				}
				else
				{
					MessageBoxComponent.MsgBox.Show(ResourceHelper.GetMessage("E-2527"), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					e.Cancel = true;
					// Cleared so that a later close by other means is not taken as a selection.
					m_selected = false;
				}
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			m_selected = false;
			this.Close();
		}

		private void button_Search_Click(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate keep the tree from repainting while it is cleared and
			// filled again.
			this.treeView1.BeginUpdate();
			this.treeView1.Nodes.Clear();
			if (textBox_Search.Text.Length == 0)
				this.treeView1.Nodes.Add(m_original_node);
			else
			{
				SelectTypeTreeNode root_node = new SelectTypeTreeNode("Search Result");
				search_tree(this.m_original_node, root_node, this.textBox_Search.Text);
				this.treeView1.Nodes.Add(root_node);
			}
			this.treeView1.EndUpdate();
		}

		/// <summary>
		/// Builds copies and never moves the original nodes, so m_original_node stays intact for
		/// later searches. A node with an empty QName is always copied. Other nodes are kept when
		/// the lowercased search text appears in their lowercased QName.ToString(), which also
		/// includes the namespace. Each child is searched into new_node whether or not new_node
		/// itself was added to parent.
		/// </summary>
		private void search_tree(SelectTypeTreeNode node_to_search, SelectTypeTreeNode parent, string text)
		{
			for(int loop = 0; loop < node_to_search.Nodes.Count; loop++)
			{
				SelectTypeTreeNode node = (SelectTypeTreeNode)node_to_search.Nodes[loop];
				SelectTypeTreeNode new_node = new SelectTypeTreeNode(node.Text);
				new_node.QName = node.QName;
				new_node.ImageIndex = node.ImageIndex;
				if (node.QName.IsEmpty)
					parent.Nodes.Add(new_node);
				else
				{
					String textsearch = text.ToLower();
					String sNodeText = node.QName.ToString().ToLower();
					int i = sNodeText.IndexOf(textsearch);
					if (i >= 0)
					{
						parent.Nodes.Add(new_node);
					}
				}
				search_tree(node, new_node, text);
			}
			// Expands only levels that received results, so every hit is visible after a search.
			if (parent.Nodes.Count > 0)
				parent.Expand();
		}

		/// <summary>
		/// Looks up the node's QName first among schema types and then among global elements.
		/// Complex types get an editable wrapper with change events attached. Simple types and
		/// elements are shown read-only. Nodes with no match, or with an empty QName, clear the
		/// grid.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			SelectTypeTreeNode node = (SelectTypeTreeNode)e.Node;
			if (!node.QName.IsEmpty)//make sure not root node or link to element ref schema
			{
				XmlSchemaObject o_schema = this.m_schema.SchemaTypes[node.QName];
				if (o_schema != null)
				{
					if (o_schema is XmlSchemaComplexType)
					{
						SchemaComplexType_Impl itme = null;
						// The wrapper is built with the extra true argument only when the parent
						// node's text is cct.xsd, compared without regard to case.
						if (node.Parent.Text.ToLower().Equals("cct.xsd"))
						{
							itme = new SchemaComplexType_Impl(true, this.m_schema, (XmlSchemaComplexType)o_schema);
						}
						else
						{
							itme = new SchemaComplexType_Impl(this.m_schema, (XmlSchemaComplexType)o_schema);
						}
						// These handlers keep the tree text in step with renames. They also ask
						// for confirmation before the content type changes and redraw the grid
						// when the wrapper or its content signals a change.
						itme.NameChanged +=new OnSchemaTypeNameChangeEventHandler(this.name_changed);
						itme.BeforeChangeContentType += new OnBeforeChangeContentTypeEventHandler(before_change_content_type);
						if(itme!= null)
						{
							itme.PropertyGridRefresh += new OnPropertyGridRefreshEventHandler(this.propertyGrid_refresh);
							if(itme.Content != null)
								((ISchemaContent)itme.Content).PropertyGridRefresh += new OnPropertyGridRefreshEventHandler(this.propertyGrid_refresh);
						}
						this.propertyGrid1.SelectedObject = itme;
					}
					else if (o_schema is XmlSchemaSimpleType)
					{
						SchemaSimpleType_Impl itme = new SchemaSimpleType_Impl(this.m_schema, (XmlSchemaSimpleType)o_schema);
						itme.IsReadOnly = true;
						this.propertyGrid1.SelectedObject = itme;
					}
				}
                else
                {
                    o_schema = this.m_schema.Elements[node.QName];
                    if (o_schema != null && o_schema is XmlSchemaElement)
                    {
                        SchemaElement_Impl itme = new SchemaElement_Impl(this.m_schema, (XmlSchemaElement)o_schema);
                        itme.IsReadOnly = true;
                        this.propertyGrid1.SelectedObject = itme;
                    }
                    else this.propertyGrid1.SelectedObject = null;
                }
			}
			else this.propertyGrid1.SelectedObject = null;
		}

		/// <summary>
		/// Closes with m_selected false, so callers can tell a reset (empty QName) apart from a
		/// cancel (null).
		/// </summary>
		private void button_Reset_Click(object sender, System.EventArgs e)
		{
			m_selected = false;
			//Change it to a empty QName to avoid the return of null value
			this.m_selected_type = new XmlQualifiedName();
			this.Close();
		}

		private void SchemaTypeForm_Load(object sender, System.EventArgs e)
		{
			LoadControlsCaption();
		}

		/// <summary>
		/// Returns true only if the user answers Yes to the warning, which lets the content-type
		/// change go ahead.
		/// </summary>
		private bool before_change_content_type(object sender)
		{
			if (MessageBoxComponent.MsgBox.Show(ResourceHelper.GetMessage("W-2504"), MessageBoxComponent.DialogType.Warning, "Warning", false, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				return true;
			else
				return false;

		}

		/// <summary>
		/// Renames the selected tree node to match the complex type's new name. Has no effect when
		/// the grid shows any other kind of object.
		/// </summary>
		private void name_changed(Object sender)
		{

			if (this.propertyGrid1.SelectedObject is SchemaComplexType_Impl)
				this.treeView1.SelectedNode.Text = ((SchemaComplexType_Impl)this.propertyGrid1.SelectedObject).Name;

		}

        /// <summary>
        /// Loads the control captions and tooltips for the configured language. Any exception is
        /// logged and the form still opens with its default captions.
        /// </summary>
        private void LoadControlsCaption()
        {
			try
			{
				Evnevia.AppSettingConfiguration.AppConfigSetting appConfig = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
				LoadControlLanguageCaption.LoadLanguageCaption languageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
				languageCaption.LoadControlResourceText(appConfig.LanguageCaptionDataTable, appConfig.LanguageCode, this, tpCtl, appConfig.LanguageCaptionFile);
				languageCaption = null;
			}
			catch (System.Exception ex)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
	
        }
	}
}
