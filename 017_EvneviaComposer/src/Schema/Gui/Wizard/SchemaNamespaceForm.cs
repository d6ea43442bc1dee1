/*
 * Edits a schema's namespace list through copies, so the caller's collection is untouched until
 * OK. The constructor copies each prefix/namespace pair, adds one tree node per copy with the copy
 * in its Tag, and records the copy-to-node pair in m_hash. Selecting a node shows its entry in the
 * property grid, where Prefix edits rename the node through m_hash. Add and Remove change only the
 * tree. OK checks that prefixes and namespaces are unique and that TargetNamespace is among them,
 * then rebuilds the original collection from the tree's entries.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;
using Evnevia.Composer.Schema.Impl;
using Evnevia.AppSettingConfiguration;
using LoadControlLanguageCaption;
using LanguageCaptionHelper;
using Common.DetermineValueHelper;
using Common.LoggerHelper;

using Evnevia.Resources;
using MessageBoxComponent;
using Evnevia.Composer;


namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Dialog for editing the namespace collection of a schema.
	/// </summary>
	public class SchemaNamespaceForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Used only by LoadControlsCaption to log a failed caption load.
        /// </summary>
        private ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private FlatButtonControl.FlatButton button_Add;
		private FlatButtonControl.FlatButton button_Remove;
		private FlatButtonControl.FlatButton button_OK;
		private FlatButtonControl.FlatButton button_Cancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// OK refuses to commit unless some entry's namespace equals this value, so callers set it
		/// before showing the dialog.
		/// </summary>
		private string targetNamespace;
		private System.Windows.Forms.ToolTip tpCtl;
		/// <summary>
		/// Tree text for an entry with an empty prefix. Remove will not delete a node with this
		/// text, and OK turns a prefix equal to it back into an empty string.
		/// </summary>
		private static string m_default_name = "[default]";

		public string TargetNamespace
		{
			get
			{
				return targetNamespace;
			}
			set
			{
				targetNamespace = value;
			}
		}
		/// <summary>
		/// The caller's collection; it is written only when OK passes validation.
		/// </summary>
		private NamespaceCollection m_collection_ori = null;
		/// <summary>
		/// Working copies shown in the tree; grid edits change these objects, not the caller's.
		/// </summary>
		private NamespaceCollection m_collection = null;

		/// <summary>
		/// Lets the property-grid handler find the node to rename when an entry's Prefix changes.
		/// </summary>
		private Hashtable m_hash = new Hashtable();//record collection to treenode mapping

		public SchemaNamespaceForm(NamespaceCollection collection)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_collection_ori = collection;
			m_collection = new NamespaceCollection();
			for (int i=0;i<m_collection_ori.Count;i++)
			{
				SchemaNamespace_Impl ns = new SchemaNamespace_Impl(m_collection_ori[i].Prefix,m_collection_ori[i].Namespace);
				m_collection.Add(ns);
			}
			for (int i=0;i<m_collection.Count;i++)
			{
				TreeNode node = null;
				// Only the node text is replaced; the copied entry keeps its empty Prefix.
				if (m_collection[i].Prefix.Length == 0)//default name
					node = new TreeNode(m_default_name);
				else
					node = new TreeNode(m_collection[i].Prefix);
				node.Tag = m_collection[i];
				treeView1.Nodes.Add(node);
				m_hash.Add(m_collection[i],node);
			}
			treeView1.ExpandAll();
		}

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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button_Add = new FlatButtonControl.FlatButton();
            this.button_Remove = new FlatButtonControl.FlatButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button_OK = new FlatButtonControl.FlatButton();
            this.button_Cancel = new FlatButtonControl.FlatButton();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(16, 7);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(176, 229);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button_Add
            // 
            this.button_Add.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Add.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Add.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Add.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Add.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Add.IsDefaultButton = false;
            this.button_Add.Location = new System.Drawing.Point(16, 250);
            this.button_Add.Name = "button_Add";
            this.button_Add.PenWidth = 1;
            this.button_Add.ShowFocusWhenTabStop = true;
            this.button_Add.Size = new System.Drawing.Size(80, 32);
            this.button_Add.TabIndex = 2;
            this.button_Add.Text = "&Add";
            this.button_Add.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Add_Click);
            // 
            // button_Remove
            // 
            this.button_Remove.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Remove.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Remove.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Remove.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Remove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Remove.IsDefaultButton = false;
            this.button_Remove.Location = new System.Drawing.Point(112, 250);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.PenWidth = 1;
            this.button_Remove.ShowFocusWhenTabStop = true;
            this.button_Remove.Size = new System.Drawing.Size(80, 32);
            this.button_Remove.TabIndex = 3;
            this.button_Remove.Text = "&Remove";
            this.button_Remove.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Remove_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = new System.Drawing.Point(208, 7);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(264, 263);
            this.propertyGrid1.TabIndex = 4;
            this.propertyGrid1.Text = "propertyGrid1";
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // button_OK
            // 
            this.button_OK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_OK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_OK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_OK.IsDefaultButton = true;
            this.button_OK.Location = new System.Drawing.Point(304, 278);
            this.button_OK.Name = "button_OK";
            this.button_OK.PenWidth = 3;
            this.button_OK.ShowFocusWhenTabStop = true;
            this.button_OK.Size = new System.Drawing.Size(80, 32);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "&Ok";
            this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.IsDefaultButton = false;
            this.button_Cancel.Location = new System.Drawing.Point(392, 278);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.PenWidth = 1;
            this.button_Cancel.ShowFocusWhenTabStop = true;
            this.button_Cancel.Size = new System.Drawing.Size(80, 32);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
            // 
            // SchemaNamespaceForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(488, 318);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchemaNamespaceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Namespace Collection";
            this.Load += new System.EventHandler(this.SchemaNamespaceForm_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void propertyGrid1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The grid edits the Tag object in place, so changes land directly on the working
			// copy.
			this.propertyGrid1.SelectedObject = e.Node.Tag;
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			TreeNode node;
			//generate prefix
			Hashtable prefixes = new Hashtable();
			Hashtable nss = new Hashtable();
			for (int i=0;i<this.treeView1.Nodes.Count;i++)
			{
				node = treeView1.Nodes[i];
				ISchemaNamespace item = (ISchemaNamespace)node.Tag;
				// Entries may already share a prefix or namespace, and Hashtable.Add throws on a
				// duplicate key, hence the Contains checks.
				if (!prefixes.Contains(item.Prefix))
					prefixes.Add(item.Prefix,item.Namespace);
				if (!nss.Contains(item.Namespace))
					nss.Add(item.Namespace,item.Prefix);
			}
			SchemaNamespace_Impl semp = new SchemaNamespace_Impl(ComposerHelper.GetSequenceName(prefixes,"q"),
				Evnevia.Composer.ComposerHelper.GetSequenceName(nss,"Namespace"));

			node = new TreeNode(semp.Prefix);
			m_hash.Add(semp,node);
			node.Tag = semp;
			treeView1.Nodes.Add(node);

			// Selecting the new node raises AfterSelect, which puts the new entry in the grid
			// ready for editing.
			treeView1.SelectedNode = node;
			treeView1.Focus();
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode != null)
			{
				TreeNode node = treeView1.SelectedNode;
				// Protection goes by node text: the default entry and a node titled "xs" cannot be
				// removed.
				if (node.Text.Equals(m_default_name) || node.Text.Equals("xs"))
					MsgBox.Show (ResourceHelper.GetMessage("E-2518"), DialogType.Warning, "Error");
				else
				{
					treeView1.Nodes.Remove(treeView1.SelectedNode);
					treeView1.Focus();
					// Clears the grid if no node is selected after removal, so it does not keep
					// showing the deleted entry.
					if (treeView1.SelectedNode==null)
						this.propertyGrid1.SelectedObject = null;
				}
			}
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// tmp is keyed by prefix and tmp1 by namespace; every later entry reusing a key is
			// collected. For example, (q1,A) then (q1,B) puts (q1,B) in duplication.
			Hashtable tmp = new Hashtable();
			NamespaceCollection duplication = new NamespaceCollection();
			Hashtable tmp1 = new Hashtable();
			NamespaceCollection duplicationns = new NamespaceCollection();
			for (int i=0;i<treeView1.Nodes.Count;i++)
			{
				TreeNode node = treeView1.Nodes[i];
				ISchemaNamespace item = (ISchemaNamespace)node.Tag;
				if (tmp.Contains(item.Prefix))
					duplication.Add(item);
				else
					tmp.Add(item.Prefix,item.Namespace);

				if (tmp1.Contains(item.Namespace))
					duplicationns.Add(item);
				else
					tmp1.Add(item.Namespace,item.Prefix);
			}

			// Only one problem is reported per click, in this order: duplicate prefixes, then
			// duplicate namespaces, then a missing target namespace. The message comes from
			// caption E-2536, with the English text as fallback when there is no config or no
			// caption.
			if (duplication.Count > 0)
			{
                AppConfigSetting instance = AppConfigSetting.GetInstance();
                string textMesg = "Found duplicated namespaces as following, please check.";
                if (instance != null)
                {
                    textMesg = LanguageCaptionTool.GetLangTextMSG(instance.LanguageCaptionDataTable, instance.LanguageCode, instance.ApplicationName, "E-2536");
                    textMesg = NullVal.IfNullStringVal(textMesg, "Found duplicated namespaces as following, please check.");
                }

                string s = textMesg + "\r\n";
				for (int i=0;i<duplication.Count;i++)
				{
					s += "\r\n"+duplication[i].Prefix+" "+duplication[i].Namespace;
				}
				MsgBox.Show (s, DialogType.Error, "Validation");
			}
			else if (duplicationns.Count > 0)
			{
                AppConfigSetting instance = AppConfigSetting.GetInstance();
                string textMesg = "Found duplicated namespaces as following, please check.";
                if (instance != null)
                {
                    textMesg = LanguageCaptionTool.GetLangTextMSG(instance.LanguageCaptionDataTable, instance.LanguageCode, instance.ApplicationName, "E-2536");
                    textMesg = NullVal.IfNullStringVal(textMesg, "Found duplicated namespaces as following, please check.");
                }

                string s = textMesg + "\r\n";
				for (int i=0;i<duplicationns.Count;i++)
				{
					s += "\r\n"+duplicationns[i].Prefix+" "+duplicationns[i].Namespace;
				}
				MsgBox.Show (s, DialogType.Error, "Validation");
			}
			else if (!tmp1.Contains(this.TargetNamespace))
			{
                AppConfigSetting instance = AppConfigSetting.GetInstance();
                string textMesg = "One of the namespaces must equal to the TargetNamespace!";
                if (instance != null)
                {
                    textMesg = LanguageCaptionTool.GetLangTextMSG(instance.LanguageCaptionDataTable, instance.LanguageCode, instance.ApplicationName, "E-2535");
                    textMesg = NullVal.IfNullStringVal(textMesg, "One of the namespaces must equal to the TargetNamespace!");
                }

                MsgBox.Show(textMesg, DialogType.Error, "Validation");
			}
			else
			{
				// The original is refilled in tree order with the tree's own entry objects, so
				// removed nodes drop out and added ones join.
				m_collection_ori.Clear();
				//run again for clear
				for (int i=0;i<treeView1.Nodes.Count;i++)
				{
					TreeNode node = treeView1.Nodes[i];
					ISchemaNamespace item = (ISchemaNamespace)node.Tag;
					// Reverses the display mapping in case a user typed "[default]" as a prefix.
					if (item.Prefix.Equals(m_default_name))
						item.Prefix = string.Empty;
					m_collection_ori.Add(item);
				}
				// Called once, after all entries have been added.
				m_collection_ori.FinishCollectionUpdate();
				// Reached only when validation passes; every failure path returns with the dialog
				// still open for correction.
				base.Dispose();
			}
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written back, because all edits so far touched only copies and the tree.
			Close();
		}

		private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// The cast holds because every node Tag in this form is a SchemaNamespace_Impl.
			SchemaNamespace_Impl obj = (SchemaNamespace_Impl)this.propertyGrid1.SelectedObject;
			if (m_hash.Contains(obj))
			{
				// Clearing a Prefix is rejected with warning E-2519 and the old value restored.
				// Any other edit to a non-empty prefix renames the node, while an entry whose
				// prefix is empty keeps the "[default]" text.
				if (obj.Prefix.Length == 0 && e.ChangedItem.PropertyDescriptor != null && e.ChangedItem.PropertyDescriptor.Name == "Prefix")
				{
					MsgBox.Show (ResourceHelper.GetMessage("E-2519"), DialogType.Warning, "Error");
					obj.Prefix = (string)e.OldValue;
				}
				else if (obj.Prefix.Length > 0)
					((TreeNode)m_hash[obj]).Text = obj.Prefix;
			}
		}

        private void SchemaNamespaceForm_Load(object sender, System.EventArgs e)
        {
            LoadControlsCaption();
        }

        private void LoadControlsCaption()
        {
            try
            {
                AppConfigSetting config = AppConfigSetting.GetInstance();
                LoadLanguageCaption load = new LoadLanguageCaption();
                // On failure the exception is logged and the form keeps its designer captions.
                load.LoadControlResourceText(config.LanguageCaptionDataTable, config.LanguageCode, this, this.tpCtl, config.LanguageCaptionFile);
                load = null;
            }
            catch (Exception err)
            {
                this.iLog.WriteExceptionLog(err, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

    }
    
}
