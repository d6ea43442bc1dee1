/*
 * Dialog for listing, adding, renaming and removing the attributes of one named complex type in an
 * XML schema, editing each attribute in a property grid. The constructor reads that type's
 * attributes from a copy of the schema and turns them into tree nodes, each node's Tag holding its
 * attribute object; m_hash maps each attribute back to its node so grid edits can rename the node.
 * On OK, the closing handler validates every attribute in the tree and rejects duplicate names.
 * Only after that does it replace the caller's collection; on any failure it shows an error and
 * keeps the form open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Schema;

using Evnevia.Composer.Schema.Impl;

using MessageBoxComponent;

using Common;
using Evnevia.Resources;
using Common.ExceptionHelper;
using FlatButtonControl;
using LoadControlLanguageCaption;

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	public class SchemaAttributeForm : System.Windows.Forms.Form {
		#region private attribute

		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private bool m_cct = false;

		private FlatButton button_Cancel;
		private FlatButton button_OK;
		private PropertyGrid propertyGrid1;
		private FlatButton button_Remove;
		private FlatButton button_Add;
		private TreeView treeView1;
		private ToolTip tpCtl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		// flag menunjukkan OK di click
		private bool m_ok = false;
		// hashtable yang menghubungkan object attribut ke node
		private Hashtable m_hash = new Hashtable();
		// attribut2 yang diimport
		private SchemaAttributeCollection m_imports = null;
		// daftar attribut yang dikasih
		private SchemaAttributeCollection m_col_ori;
		private XmlSchema m_schema;
		private XmlSchema m_schema_ori;
		#endregion

		#region Public members
		/// <summary>
		/// When true, Load disables OK, Add and Remove, so the dialog can only be viewed and
		/// cancelled.
		/// </summary>
		public Boolean IsCct
		{
			get{ return m_cct;}
			set{ m_cct = value;}
		}
		#endregion //Public members


		/// <summary>
		/// Same as the main constructor with cct set to false.
		/// </summary>
		public SchemaAttributeForm(SchemaAttributeCollection imp, XmlSchema schema, string ComplecxTypeName) : this(imp,schema, false, ComplecxTypeName) {
		}

		public SchemaAttributeForm(SchemaAttributeCollection imp, XmlSchema schema, bool cct, string ComplextTypeName) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SchemaCommon.Schema_Compile(schema);
			IsCct = cct;
			m_col_ori = imp;
			m_schema = schema;

			// Attributes are read from this copy, but each SchemaAttribute_Impl is built against
			// m_schema.
			m_schema_ori = ComposerHelper.DeepCopySchema(m_schema);

			m_imports = new SchemaAttributeCollection();
			XmlSchemaObjectEnumerator schema_list_enum = m_schema_ori.Items.GetEnumerator();
			string complextypename = DetermineValueHelper.NullVal.IfNullStringVal(ComplextTypeName,string.Empty);
			while (schema_list_enum.MoveNext()){
				if(schema_list_enum.Current is XmlSchemaComplexType){
					XmlSchemaComplexType xsct = (XmlSchemaComplexType)schema_list_enum.Current;
					if(xsct.Name.Equals(complextypename)){
						// Only XmlSchemaAttribute entries are taken and any other kind of entry is
						// skipped. If several complex types share the name, the attributes of all
						// of them are collected.
						for(int i=0;i<xsct.Attributes.Count;i++){
							if(xsct.Attributes[i] is XmlSchemaAttribute){
								XmlSchemaAttribute imp_attribut = (XmlSchemaAttribute)xsct.Attributes[i];
								SchemaAttribute_Impl sa = new SchemaAttribute_Impl(m_schema,imp_attribut);
								m_imports.Add(sa);
							}
						}
					}
				}
			}

			for(int i=0; i < m_imports.Count; i++){
				TreeNode nodeX = new TreeNode(m_imports[i].Name);
				nodeX.Tag = m_imports[i];
				treeView1.Nodes.Add(nodeX);
				m_hash.Add(m_imports[i],nodeX);
			}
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.button_Cancel = new FlatButtonControl.FlatButton();
			this.button_OK = new FlatButtonControl.FlatButton();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.button_Remove = new FlatButtonControl.FlatButton();
			this.button_Add = new FlatButtonControl.FlatButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Cancel.IsDefaultButton = false;
			this.button_Cancel.Location = new System.Drawing.Point(392, 292);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.PenWidth = 1;
			this.button_Cancel.ShowFocusWhenTabStop = true;
			this.button_Cancel.Size = new System.Drawing.Size(80, 32);
			this.button_Cancel.TabIndex = 18;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_OK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_OK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			// None: Click marks the choice and then closes the form; under Mono a DialogResult closes a
			// modal form at once, before Click has run.
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_OK.IsDefaultButton = true;
			this.button_OK.Location = new System.Drawing.Point(304, 292);
			this.button_OK.Name = "button_OK";
			this.button_OK.PenWidth = 3;
			this.button_OK.ShowFocusWhenTabStop = true;
			this.button_OK.Size = new System.Drawing.Size(80, 32);
			this.button_OK.TabIndex = 17;
			this.button_OK.Text = "&Ok";
			this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(208, 21);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(264, 263);
			this.propertyGrid1.TabIndex = 16;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// button_Remove
			// 
			this.button_Remove.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Remove.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Remove.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Remove.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Remove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Remove.IsDefaultButton = false;
			this.button_Remove.Location = new System.Drawing.Point(112, 258);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.PenWidth = 1;
			this.button_Remove.ShowFocusWhenTabStop = true;
			this.button_Remove.Size = new System.Drawing.Size(80, 32);
			this.button_Remove.TabIndex = 15;
			this.button_Remove.Text = "&Remove";
			this.button_Remove.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Remove_Click);
			// 
			// button_Add
			// 
			this.button_Add.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Add.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Add.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Add.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Add.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Add.IsDefaultButton = false;
			this.button_Add.Location = new System.Drawing.Point(16, 258);
			this.button_Add.Name = "button_Add";
			this.button_Add.PenWidth = 1;
			this.button_Add.ShowFocusWhenTabStop = true;
			this.button_Add.Size = new System.Drawing.Size(80, 32);
			this.button_Add.TabIndex = 14;
			this.button_Add.Text = "&Add";
			this.button_Add.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Add_Click);
			// 
			// treeView1
			// 
			this.treeView1.HideSelection = false;
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(16, 21);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(176, 229);
			this.treeView1.TabIndex = 13;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// SchemaAttributeForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(488, 331);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.treeView1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemaAttributeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Attribute Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaImportForm_Closing);
			this.Load += new System.EventHandler(this.SchemaAttributeForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// m_ok must be set before Close, because the Closing handler commits only when it is true.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e) {
			m_ok = true;
			Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e) {
			m_ok = false;
			Close();
		}

		private void button_Add_Click(object sender, System.EventArgs e) {
			// Collects the current node texts, keeping one entry per text, so GetSequenceName can
			// derive a name prefixed "Attribute" for the new attribute.
			Hashtable n = new Hashtable();
			foreach(TreeNode x in treeView1.Nodes) {
				if(n.Contains(x.Text))
				{
				}
				else
				{
					n.Add(x.Text,x);
				}
			}
			string s = ComposerHelper.GetSequenceName(n,"Attribute");
			SchemaAttribute_Impl sa = new SchemaAttribute_Impl(m_schema,s);
			TreeNode nodeX = new TreeNode(sa.Name);
			nodeX.Tag = sa;
			treeView1.Nodes.Add(nodeX);
			m_hash.Add(sa,nodeX);

			// Selecting the node raises AfterSelect, which puts the new attribute into the
			// property grid.
			treeView1.SelectedNode = nodeX;
			treeView1.Focus();
		}

		private void button_Remove_Click(object sender, System.EventArgs e) {
			if(null != treeView1.SelectedNode) {
				// The attribute's m_hash entry stays, but the committed list is rebuilt only from
				// tree nodes, so a removed attribute is dropped on OK.
				treeView1.Nodes.Remove(treeView1.SelectedNode);
				treeView1.Focus();
				// Clears the grid if no node is left selected, so it stops showing the removed
				// attribute.
				if(null == treeView1.SelectedNode)
					propertyGrid1.SelectedObject = null;
			}
		}

		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
			propertyGrid1.SelectedObject = e.Node.Tag;
		}

		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e){
			// The cast relies on the grid only ever receiving node Tags, which hold attribute
			// objects.
			ISchemaAttribute sa = (ISchemaAttribute)propertyGrid1.SelectedObject;
			if(m_hash.Contains(sa)){
				TreeNode n = (TreeNode)m_hash[sa];
				n.Text = sa.Name;
			}
		}

		private void SchemaImportForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if(m_ok) {
				try{
					Hashtable t = new Hashtable();
					List<ISchemaAttribute> valid = new List<ISchemaAttribute>();
					for(int i=0; i < treeView1.Nodes.Count; i++) {
						TreeNode node = treeView1.Nodes[i];
						// Selecting each node before checking it leaves the failing attribute
						// selected and shown in the grid when an exception stops the loop.
						treeView1.SelectedNode = node;
						ISchemaAttribute a = (ISchemaAttribute)node.Tag;
						a.Validate();
						// For example, with two attributes named "id", the second throws the
						// E-2525 message formatted with "id".
						if(t.ContainsKey(a.Name)){ throw new Exception(string.Format(ResourceHelper.GetMessage("E-2525"),a.Name));}
						t.Add(a.Name, "");
						valid.Add(a);
					}
					// The caller's collection is cleared only after every attribute has passed, so
					// a failure leaves it unchanged.
					m_col_ori.Clear();
					foreach(ISchemaAttribute v in valid)
						m_col_ori.Add(v);
					m_col_ori.FinishCollectionUpdate();
				}catch(Exception ex) {
					MessageBoxComponent.MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
						MessageBoxComponent.DialogType.Error,
                        "Error",
						false,
						MessageBoxButtons.OK);
					// Keeps the form open, and resetting m_ok stops a later close by other means
					// from trying the commit again.
					e.Cancel = true;
					m_ok = false;
				}
			}
		}

		private void SchemaAttributeForm_Load(object sender, System.EventArgs e) {
			LoadControlsCaption();
			if (IsCct) {
				this.button_OK.Enabled = false;
				this.button_Add.Enabled = false;
				this.button_Remove.Enabled = false;
			}
		}

		private void LoadControlsCaption()
		{
			try
			{
				AppSettingConfiguration.AppConfigSetting oAPS = AppSettingConfiguration.AppConfigSetting.GetInstance();
				LoadLanguageCaption oLLC = new LoadLanguageCaption();
				// Applies the configured language captions to this form's controls and tooltips.
				oLLC.LoadControlResourceText(oAPS.LanguageCaptionDataTable, oAPS.LanguageCode, this, this.tpCtl, oAPS.LanguageCaptionFile);
				oLLC = null;
			}
			catch(Exception Ex)
			{
				// A caption failure is only logged, and the form still opens with its default
				// texts.
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(this.iLog, Ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}
	}
}
