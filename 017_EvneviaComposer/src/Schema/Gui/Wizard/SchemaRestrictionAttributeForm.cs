/*
 * A modal dialog for editing the attribute list of one named complex type with simple content. The
 * constructor compiles the schema and keeps a deep copy of it. It fills the lower tree (treeView1,
 * "current") with the attributes of that type's simple-content extension or restriction. It fills
 * the upper tree (treeView2, "base") either from the passed collection (cct mode) or from the base
 * type's simple-content extension. The user copies base attributes down, creates new ones, removes
 * them, and edits the selected one in the property grid; m_hash ties each current attribute object
 * to its node so that renames in the grid reach the tree. Only when OK was pressed does Closing
 * validate every current attribute and then replace the caller's collection.
 */
namespace Evnevia.Composer.Schema.Gui.Wizard
{
	public class SchemaRestrictionAttributeForm : System.Windows.Forms.Form
	{
		private FlatButtonControl.FlatButton button_Cancel;
		private FlatButtonControl.FlatButton button_OK;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private FlatButtonControl.FlatButton button_Remove;
		private FlatButtonControl.FlatButton button_Add;
		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.TreeView treeView2;
        private System.Windows.Forms.Label label2;

        private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private FlatButtonControl.FlatButton Button_New;
        /// <summary>
        /// Chooses where the base tree is filled from: the passed collection when true, the
        /// schema's base type when false. In this mode Load also disables every editing button and
        /// OK.
        /// </summary>
        private bool m_cct = false;
		public bool IsCct
		{
			get{ return m_cct; }
			set{ m_cct = value; }
		}

		/// <summary>
		/// The live schema; every SchemaAttribute_Impl this form creates is bound to it.
		/// </summary>
		private System.Xml.Schema.XmlSchema m_schema;
		/// <summary>
		/// Deep copy of the compiled schema, read by the constructor when it looks for the named
		/// complex type.
		/// </summary>
		private System.Xml.Schema.XmlSchema m_schema_ori;
		/// <summary>
		/// Set only by the OK and Cancel handlers; Closing commits the edits only while it is true.
		/// </summary>
		private bool m_ok = false;
		/// <summary>
		/// The caller's collection; Closing rewrites it in place, so the caller sees the result
		/// without any return value.
		/// </summary>
		private SchemaAttributeCollection m_col_ori;
		/// <summary>
		/// Maps an attribute object to its node in treeView1; nodes of treeView2 are never added,
		/// so grid edits on them do not rename nodes.
		/// </summary>
		private System.Collections.Hashtable m_hash = new System.Collections.Hashtable();

		public SchemaRestrictionAttributeForm(  SchemaAttributeCollection imp,
												System.Xml.XmlQualifiedName baseType, 
												System.Xml.Schema.XmlSchema schema,
                                                string ComplexTypeName): this(imp, baseType, schema, false, ComplexTypeName)
        {
        }

        /// <summary>
        /// Attributes found on the named complex type, used only to seed treeView1.
        /// </summary>
        SchemaAttributeCollection m_imports = null;
		/// <param name="imp">Actual current attributeCollection.</param>
		public SchemaRestrictionAttributeForm(  SchemaAttributeCollection imp,
				                                System.Xml.XmlQualifiedName baseType, 
												System.Xml.Schema.XmlSchema schema,
												bool cct,
                                                string ComplextTypeName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Compilation fills XmlSchema.SchemaTypes, which InitialBaseTypeRestrictionAttributes
            // enumerates; without it the base tree would stay empty.
            Evnevia.Composer.Schema.Impl.SchemaCommon.Schema_Compile(schema);

			IsCct = cct;
			m_col_ori = imp;
			m_schema = schema;
			m_schema_ori = ComposerHelper.DeepCopySchema(schema);

            //--- read from schemaComplexType object.
            m_imports = new SchemaAttributeCollection();

            System.Xml.Schema.XmlSchemaObjectEnumerator itemenu = m_schema_ori.Items.GetEnumerator(); //here just as same as m_schema object.
            // A null type name becomes the empty string, so Equals below gets a non-null argument
            // and simply matches nothing.
            string ct_name = Common.DetermineValueHelper.NullVal.IfNullStringVal(ComplextTypeName, string.Empty);

            while (itemenu.MoveNext())
            {
                if (itemenu.Current is System.Xml.Schema.XmlSchemaComplexType)
                {
                    System.Xml.Schema.XmlSchemaComplexType xct_org = (System.Xml.Schema.XmlSchemaComplexType)itemenu.Current;

                    if (xct_org.Name.Equals(ct_name))
                    {
                        Evnevia.Composer.Schema.Impl.SchemaComplexType_Impl sctImplInstance = new Evnevia.Composer.Schema.Impl.SchemaComplexType_Impl(m_schema, xct_org);

                        // Only simple-content extension and restriction bodies are read; any other
                        // content leaves the current tree empty.
                        if (sctImplInstance.Content is Evnevia.Composer.Schema.Impl.SchemaSimpleContentExtension_Impl)
                        {
                            Evnevia.Composer.Schema.Impl.SchemaSimpleContentExtension_Impl sceImplInstance = (Evnevia.Composer.Schema.Impl.SchemaSimpleContentExtension_Impl)sctImplInstance.Content;
                            for (int j = 0; j < sceImplInstance.Attributes.Count; j++)
                                m_imports.Add(sceImplInstance.Attributes[j]);
                        }
                        else if (sctImplInstance.Content is Evnevia.Composer.Schema.Impl.SchemaSimpleContentRestriction_Impl)
                        {
                            Evnevia.Composer.Schema.Impl.SchemaSimpleContentRestriction_Impl scrImplInstance = (Evnevia.Composer.Schema.Impl.SchemaSimpleContentRestriction_Impl)sctImplInstance.Content;
                            for (int j = 0; j < scrImplInstance.Attributes.Count; j++)
                                m_imports.Add(scrImplInstance.Attributes[j]);
                        }
                    }
                }
            }

			// Each node shows the attribute name and keeps the attribute in Tag, which the grid,
			// Remove and Closing all read back.
			for(int i = 0; i < m_imports.Count; i++)
			{
				System.Windows.Forms.TreeNode t = new System.Windows.Forms.TreeNode(m_imports[i].Name);
				t.Tag = m_imports[i];

				treeView1.Nodes.Add(t);
				m_hash.Add(m_imports[i], t);
			}
			
			// Runs after treeView1 is filled; the base tree never influences the current tree at
			// construction.
			if(IsCct)
				InitialCctAttributes(imp);
			else
				InitialBaseTypeRestrictionAttributes(baseType,schema);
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
            this.button_Cancel = new FlatButtonControl.FlatButton();
            this.button_OK = new FlatButtonControl.FlatButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button_Remove = new FlatButtonControl.FlatButton();
            this.button_Add = new FlatButtonControl.FlatButton();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Button_New = new FlatButtonControl.FlatButton();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Cancel.IsDefaultButton = false;
            this.button_Cancel.Location = new System.Drawing.Point(392, 352);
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
            this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            // None: Click marks the choice and then closes the form; under Mono a DialogResult closes a
            // modal form at once, before Click has run.
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_OK.IsDefaultButton = false;
            this.button_OK.Location = new System.Drawing.Point(304, 352);
            this.button_OK.Name = "button_OK";
            this.button_OK.PenWidth = 1;
            this.button_OK.ShowFocusWhenTabStop = true;
            this.button_OK.Size = new System.Drawing.Size(80, 32);
            this.button_OK.TabIndex = 17;
            this.button_OK.Text = "&Ok";
            this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = new System.Drawing.Point(216, 24);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(264, 312);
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
            this.button_Remove.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Remove.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Remove.IsDefaultButton = false;
            this.button_Remove.Location = new System.Drawing.Point(112, 352);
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
            this.button_Add.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.button_Add.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Add.IsDefaultButton = false;
            this.button_Add.Location = new System.Drawing.Point(16, 352);
            this.button_Add.Name = "button_Add";
            this.button_Add.PenWidth = 1;
            this.button_Add.ShowFocusWhenTabStop = true;
            this.button_Add.Size = new System.Drawing.Size(80, 32);
            this.button_Add.TabIndex = 14;
            this.button_Add.Text = "&Add";
            this.button_Add.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Add_Click);
            // 
            // treeView2
            // 
            this.treeView2.HideSelection = false;
            this.treeView2.ImageIndex = -1;
            this.treeView2.Location = new System.Drawing.Point(16, 48);
            this.treeView2.Name = "treeView2";
            this.treeView2.SelectedImageIndex = -1;
            this.treeView2.Size = new System.Drawing.Size(176, 128);
            this.treeView2.TabIndex = 13;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // treeView1
            // 
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(16, 208);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(176, 128);
            this.treeView1.TabIndex = 19;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 17);
            this.label1.TabIndex = 20;
            this.label1.Text = "Base Type Attributes:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "Current Attributes:";
            // 
            // Button_New
            // 
            this.Button_New.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.Button_New.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.Button_New.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.Button_New.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.Button_New.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Button_New.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button_New.IsDefaultButton = false;
            this.Button_New.Location = new System.Drawing.Point(208, 352);
            this.Button_New.Name = "Button_New";
            this.Button_New.PenWidth = 1;
            this.Button_New.ShowFocusWhenTabStop = true;
            this.Button_New.Size = new System.Drawing.Size(80, 32);
            this.Button_New.TabIndex = 22;
            this.Button_New.Text = "&New";
            this.Button_New.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.Button_New_Click);
            // 
            // SchemaRestrictionAttributeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(490, 407);
            this.Controls.Add(this.Button_New);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.treeView2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchemaRestrictionAttributeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schema Attribute Form";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaImportForm_Closing);
            this.Load += new System.EventHandler(this.SchemaAttributeForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Wraps a raw schema attribute against the live schema and appends it to the base tree,
		/// with the wrapper in Tag.
		/// </summary>
		private void AddAttributeToTreeView2(System.Xml.Schema.XmlSchemaAttribute attr)
		{
            Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl schemaAttribute_Impl = new Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl(m_schema, attr, true);
            System.Windows.Forms.TreeNode t = new System.Windows.Forms.TreeNode(schemaAttribute_Impl.Name);
            t.Tag = schemaAttribute_Impl;
			treeView2.Nodes.Add(t);
		}

		/// <summary>
		/// A null collection leaves the base tree empty. Each entry is cast to
		/// SchemaAttribute_Impl, so any other ISchemaAttribute type throws an InvalidCastException.
		/// </summary>
		private void InitialCctAttributes(SchemaAttributeCollection attributes)
		{
			if(attributes != null)
			{
				for(int i = 0; i < attributes.Count; i++)
					AddAttributeToTreeView2(((Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl)attributes[i]).Attribute);
			}
		}
		
		/// <summary>
		/// Scans every compiled schema type for the one whose qualified name equals baseType (name
		/// and namespace). Only a complex type with simple content that extends its base
		/// contributes attributes; a restriction or complex content adds nothing.
		/// </summary>
		private void InitialBaseTypeRestrictionAttributes(System.Xml.XmlQualifiedName baseType, System.Xml.Schema.XmlSchema schema)
		{
			System.Collections.IDictionaryEnumerator e = schema.SchemaTypes.GetEnumerator();
			while(e.MoveNext())
			{
				if(e.Value is System.Xml.Schema.XmlSchemaComplexType)
				{
					System.Xml.Schema.XmlSchemaComplexType ct;
					ct = (System.Xml.Schema.XmlSchemaComplexType)e.Value;
					
					// Check if this is a simple content types.
					if(ct.QualifiedName == baseType && 
						ct.ContentModel is System.Xml.Schema.XmlSchemaSimpleContent	&&
						ct.ContentModel.Content is System.Xml.Schema.XmlSchemaSimpleContentExtension)
					{
						System.Xml.Schema.XmlSchemaSimpleContentExtension e_ext = (System.Xml.Schema.XmlSchemaSimpleContentExtension)ct.ContentModel.Content;
						// Attribute groups and other non-attribute items in the list are skipped.
						for(int i = 0; e_ext.Attributes != null && i < e_ext.Attributes.Count; i++)
						{
							if(e_ext.Attributes[i] is System.Xml.Schema.XmlSchemaAttribute)
								AddAttributeToTreeView2((System.Xml.Schema.XmlSchemaAttribute)e_ext.Attributes[i]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Close raises Closing, which reads m_ok; setting it first is what makes the commit
		/// happen.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			m_ok = true;
			Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			m_ok = false;
			Close();
		}

		/// <summary>
		/// Adds a wrapper named "Attribute" without checking existing names, unlike
		/// Button_New_Click, which picks a free name.
		/// </summary>
		private void button_AddNew_Click()
		{
            Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl ia = new Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl(m_schema, "Attribute");
            System.Windows.Forms.TreeNode t = new System.Windows.Forms.TreeNode(ia.Name);
			t.Tag = ia;
			treeView1.Nodes.Add(t);
			m_hash.Add(ia,t);

			propertyGrid1.SelectedObject = t.Tag;
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			// An empty base tree makes Add do nothing, without any message.
			if(treeView2.Nodes.Count == 0 ) return;
			if(treeView2.SelectedNode == null)
			{
                // English default text; it is replaced by the localized message when the
                // configuration returns one, and kept when the lookup gives null.
                string strmsg = "Please choose an Attribute which you want to add";
                Evnevia.AppSettingConfiguration.AppConfigSetting ci = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
                if (ci != null)
                    strmsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(ci.LanguageCaptionDataTable, ci.LanguageCode, ci.ApplicationName, "I-2542"), strmsg);
                MessageBoxComponent.MsgBox.Show(strmsg, MessageBoxComponent.DialogType.Information, "Information", false, System.Windows.Forms.MessageBoxButtons.OK);
                return;
			}
			
			// Names are compared exactly and case-sensitively against the node texts of the
			// current tree, so "ID" and "id" count as different.
			foreach(System.Windows.Forms.TreeNode n in treeView1.Nodes)
				if(string.Equals(treeView2.SelectedNode.Text,n.Text))
				{
                    string strmsg = "Current Attributes have same name attribute.";
                    Evnevia.AppSettingConfiguration.AppConfigSetting ci = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
                    if (ci != null)
                        strmsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(ci.LanguageCaptionDataTable, ci.LanguageCode, ci.ApplicationName, "I-2543"), strmsg);
                    MessageBoxComponent.MsgBox.Show(strmsg, MessageBoxComponent.DialogType.Information, "Information", false, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
				}

			if(treeView2.SelectedNode.Tag is Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl)
			{
                Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl attr1 = (Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl)treeView2.SelectedNode.Tag;

				// Builds a fresh attribute rather than reusing the base one, so edits to the copy
				// do not change the base type's definition.
				System.Xml.Schema.XmlSchemaAttribute attr2 = new System.Xml.Schema.XmlSchemaAttribute();

				attr2.Name = attr1.Attribute.Name;
				attr2.DefaultValue = attr1.Attribute.DefaultValue;
				attr2.FixedValue = attr1.Attribute.FixedValue;
				
				// New XmlQualifiedName instances are made from name and namespace, so the copy
				// holds its own name objects.
				if(!attr1.Attribute.RefName.IsEmpty)
				{
                    System.Xml.XmlQualifiedName refname = attr1.Attribute.RefName;
                    System.Xml.XmlQualifiedName refNewName = new System.Xml.XmlQualifiedName(refname.Name, refname.Namespace);
					attr2.RefName = refNewName;
				}
				if(!attr1.Attribute.SchemaTypeName.IsEmpty)
				{
                    System.Xml.XmlQualifiedName schemaname = attr1.Attribute.SchemaTypeName;
                    System.Xml.XmlQualifiedName schemaNewName = new System.Xml.XmlQualifiedName(schemaname.Name, schemaname.Namespace);
					attr2.SchemaTypeName = schemaNewName;
				}
				// An inline restriction is rebuilt with only its namespaces, source URI and base
				// type name; its facets are not carried over.
				if(attr1.Attribute.SchemaType != null &&
					attr1.Attribute.SchemaType.Content is System.Xml.Schema.XmlSchemaSimpleTypeRestriction)
				{
					System.Xml.Schema.XmlSchemaSimpleTypeRestriction rst = new System.Xml.Schema.XmlSchemaSimpleTypeRestriction();
					System.Xml.Schema.XmlSchemaSimpleType stp = new System.Xml.Schema.XmlSchemaSimpleType();
					attr2.SchemaType = stp;
					stp.Content = rst;

					System.Xml.Schema.XmlSchemaSimpleTypeRestriction src = (System.Xml.Schema.XmlSchemaSimpleTypeRestriction)attr1.Attribute.SchemaType.Content;
					rst.Namespaces = src.Namespaces;
					rst.SourceUri = src.SourceUri;
					if(src.BaseTypeName != null)
					{
                        System.Xml.XmlQualifiedName typename = src.BaseTypeName;
                        System.Xml.XmlQualifiedName typeNewName = new System.Xml.XmlQualifiedName(typename.Name, typename.Namespace);
						rst.BaseTypeName = typeNewName;
					}
				}

                // The wrapper for the copy is registered in m_hash so that grid edits rename its
                // node.
                Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl attrI = new Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl(m_schema, attr2, false);
				System.Windows.Forms.TreeNode t = new System.Windows.Forms.TreeNode(attrI.Name);
				t.Tag = attrI;
				treeView1.Nodes.Add(t);
				m_hash.Add(attrI, t);
				
				// Selecting the new node fires treeView1_AfterSelect, which shows it in the grid.
				treeView1.SelectedNode = t;
				treeView2.SelectedNode = null;
				treeView1.Focus();
			}
		}

		/// <summary>
		/// Only the node leaves the tree; Closing rebuilds the collection from the remaining nodes,
		/// so the removed attribute is dropped on OK.
		/// </summary>
		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if(treeView1.SelectedNode != null)
			{
				treeView1.Nodes.Remove(treeView1.SelectedNode);
				treeView1.Focus();
				
				// After removal the tree may select a neighbouring node; the grid is cleared only
				// when none is left.
				if(treeView1.SelectedNode == null)
					propertyGrid1.SelectedObject = null;
			}
		}

		/// <summary>
		/// The two trees share one grid, so selecting in one clears the other's selection.
		/// </summary>
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			propertyGrid1.SelectedObject = e.Node.Tag;
			treeView2.SelectedNode = null;
		}
		private void treeView2_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			propertyGrid1.SelectedObject = e.Node.Tag;
			treeView1.SelectedNode = null;
		}

		/// <summary>
		/// Base-tree objects are not in m_hash, so only current-tree attributes get their node text
		/// updated. For example, renaming "Attribute0" to "id" in the grid relabels its node "id".
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			ISchemaAttribute i;
			i = (ISchemaAttribute)propertyGrid1.SelectedObject;
			if(m_hash.Contains(i))
			{
				System.Windows.Forms.TreeNode n = (System.Windows.Forms.TreeNode)m_hash[i];
				n.Text = i.Name;
			}
		}
		
		/// <summary>
		/// Does nothing on Cancel or a plain window close, leaving the caller's collection as it
		/// was.
		/// </summary>
		private void SchemaImportForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(m_ok)
			{
				try
				{
					System.Collections.Hashtable h = new System.Collections.Hashtable();
					System.Collections.ArrayList valid = new System.Collections.ArrayList();
					// Every node is validated and checked for a duplicate name before the
					// collection is touched, so a failure leaves m_col_ori unchanged. Each node is
					// selected in turn, so after an error the failing node stays selected in the
					// tree and is shown in the grid.
					for(int i = 0; i < treeView1.Nodes.Count; i++)
					{
						System.Windows.Forms.TreeNode n;
						n = treeView1.Nodes[i];
						treeView1.SelectedNode = n;
						ISchemaAttribute attr;
						attr = (ISchemaAttribute)n.Tag;
						attr.Validate();
						// For two nodes both named "id", the second one hits this check and the
						// E-2525 message is formatted with "id".
						if(h.ContainsKey(attr.Name))
							throw new System.Exception(string.Format(Evnevia.Resources.ResourceHelper.GetMessage("E-2525"),attr.Name));
						h.Add(attr.Name, string.Empty);
						valid.Add(attr);
					}
					// clear all atrributes.
					m_col_ori.Clear();
					foreach(ISchemaAttribute a in valid)
						m_col_ori.Add(a);
					m_col_ori.FinishCollectionUpdate();
				}
				catch(System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),"Error",
                                                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					// Cancelling the close keeps the dialog open for correction; m_ok is reset so
					// that a later close without OK does not commit.
					e.Cancel = true;
					m_ok = false;
				}
			}
		}

        private void SchemaAttributeForm_Load(object sender, System.EventArgs e)
        {
            //--- call this method for overriding language caption information before loading.
            LoadControlsCaption();

            // In cct mode the dialog can only be viewed and then cancelled.
            if (IsCct)
            {
                this.button_OK.Enabled = false;
                this.button_Add.Enabled = false;
                this.button_Remove.Enabled = false;
                this.Button_New.Enabled = false;
            }
        }

        #region - Language Captioning Section
        /// <summary>
        /// Any failure, including a null configuration instance, is logged, and the form keeps its
        /// designer captions.
        /// </summary>
        private void LoadControlsCaption()
        {
            try
            {
                Evnevia.AppSettingConfiguration.AppConfigSetting ci = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();

                LoadControlLanguageCaption.LoadLanguageCaption lLangCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
                lLangCaption.LoadControlResourceText(ci.LanguageCaptionDataTable, ci.LanguageCode, this, tpCtl, ci.LanguageCaptionFile);
                lLangCaption = null;
            }
            catch (System.Exception exception)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, exception, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion

        /// <summary>
        /// Collects the current node texts, skipping repeats, so the name search below is one hash
        /// lookup per try.
        /// </summary>
        private void Button_New_Click(object sender, System.EventArgs e)
        {
            System.Collections.Hashtable hash_current = new System.Collections.Hashtable();
            foreach (System.Windows.Forms.TreeNode n in treeView1.Nodes)
                if (!hash_current.Contains(n.Text))
                    hash_current.Add(n.Text, n);

            string attr_head = "Attribute";
            int index = 0;

            bool found = false;
            // Tries "Attribute0", "Attribute1" and so on until a name is free. With nodes
            // "Attribute0" and "Attribute2", index 0 is taken, 1 is free, and the result is
            // "Attribute1".
            while (!found)
            {
                string attr_name = attr_head + index.ToString();
                if (!hash_current.Contains(attr_name))
                {
                    // attr_head now holds the full chosen name, and the wrapper below is created
                    // with it.
                    attr_head = attr_name;
                    found = true;
                }
                else
                    index++;
            }

            Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl ia = new Evnevia.Composer.Schema.Impl.SchemaAttribute_Impl(m_schema, attr_head);
            System.Windows.Forms.TreeNode t = new System.Windows.Forms.TreeNode(ia.Name);
            t.Tag = ia;
            treeView1.Nodes.Add(t);
            m_hash.Add(ia, t);

            treeView1.SelectedNode = t;
            treeView2.SelectedNode = null;
            treeView1.Focus();
        }

        /// <summary>
        /// Write-only switch that lets the caller enable or disable the New button.
        /// </summary>
        public bool Button_New_Enabled
        {
            set { this.Button_New.Enabled = value; }
        }
    }
}
