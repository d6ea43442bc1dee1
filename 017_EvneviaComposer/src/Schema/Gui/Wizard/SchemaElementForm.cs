/*
 * A modal dialog that edits the child elements of one complex type, or of an element's own type,
 * as a list of names in a tree beside a property grid. The constructor fills a working list and
 * the tree, either from the named complex type or from the caller's collection. m_hash links each
 * element to its tree node so that grid edits can rename nodes. Add, Remove and the move buttons
 * change only the tree, and the tree's node order is what gets saved. Only when OK sets m_ok does
 * Closing validate every element and then rewrite the caller's collection in tree order; a
 * validation failure keeps the form open and leaves the collection unchanged.
 */
#region UsingDirectives
using System;
using System.Drawing;
using System.Collections;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Reflection;

using FlatButtonControl;
using MessageBoxComponent;

using Common;
using Common.LoggerHelper;
using Common.ExceptionHelper;

using Evnevia.Data;

using Evnevia.Composer.Schema.Impl;

using log4net;
#endregion

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Summary description for SchemaElementForm.
	/// </summary>
	public class SchemaElementForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Set only by the OK and Cancel handlers and read in Closing; while it is false, closing
        /// the form writes nothing back.
        /// </summary>
        private bool m_ok = false;
        /// <summary>
        /// Maps each element to its tree node, so that a property change can find the node to
        /// rename. Hashtable.Add throws if the same element is added twice.
        /// </summary>
        private Hashtable m_hash = new Hashtable();
        private FlatButtonControl.FlatButton button_Cancel;
        private FlatButtonControl.FlatButton button_OK;
        /// <summary>
        /// Working list built in the constructor; it only seeds the tree, which then holds the list
        /// the user edits.
        /// </summary>
        private SchemaElementCollection m_elements = null;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private FlatButtonControl.FlatButton button_Remove;
        private FlatButtonControl.FlatButton button_Add;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolTip tpCtl;
        private System.ComponentModel.IContainer components;
        private XmlSchema m_schema;
        private FlatButtonControl.FlatButton button_Move_Up;
        private FlatButtonControl.FlatButton button_Move_Down;
        /// <summary>
        /// The group under which Add creates new elements: the named type's particle, or a fresh
        /// sequence when no type matched.
        /// </summary>
        private XmlSchemaGroupBase m_parent;
        private XmlSchema m_schema_ori;
        private SchemaElementCollection m_elements_ori;
        private XmlSchemaGroupBase original_m_parent;
        //Log4Net implementation
        private readonly ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Schema_Compile runs before the controls exist and before the type search below.
		/// </summary>
		public SchemaElementForm(XmlSchema schema, XmlSchemaGroupBase parent, SchemaElementCollection col, string ComplextTypeName)
		{
            Schema.Impl.SchemaCommon.Schema_Compile(schema);
			//
            // Required for Windows Form Designer support
			//
			InitializeComponent();
            m_elements_ori = col;
            original_m_parent = parent;
            m_schema = schema;
            m_schema_ori = ComposerHelper.DeepCopySchema(schema);
            m_elements = new SchemaElementCollection();
          
            // The search walks the items of the schema that DeepCopySchema returned, while each
            // element it finds is wrapped together with m_schema.
            XmlSchemaObjectEnumerator enumerator = m_schema_ori.Items.GetEnumerator();
            
            string l_complexTypeName = DetermineValueHelper.NullVal.IfNullStringVal(ComplextTypeName, string.Empty);
            while (enumerator.MoveNext())
                if (enumerator.Current is XmlSchemaComplexType)
                {
                    XmlSchemaComplexType s = (XmlSchemaComplexType)enumerator.Current;
                    // If more than one complex type has this name, the last one sets m_parent, and
                    // the elements of all of them are listed.
                    if (s.Name.Equals(l_complexTypeName))
                    {
                        // The cast needs the particle to be a sequence, choice, all or null; a
                        // null particle leaves m_parent null, so the fallback below takes over.
                        // Items in the group that are not elements are skipped.
                        XmlSchemaGroupBase p = (XmlSchemaGroupBase)s.Particle;
                        for (int i = 0; p != null && i < p.Items.Count; i++)
                            if (p.Items[i] is XmlSchemaElement)
                            {
                                XmlSchemaElement el = (XmlSchemaElement)p.Items[i];
                                SchemaElement_Impl se = new SchemaElement_Impl(m_schema, el);
                                se.IsComplexType = true;
                                m_elements.Add(se);
                            }
                        m_parent = p;
                    }
                }
            // An element's own complex type has no name to match: its elements are the caller's,
            // and Add makes new ones in a sequence of their own until OK writes the list back.
            if (m_parent == null)
            {
                m_parent = new XmlSchemaSequence();
                foreach (ISchemaElement el in col)
                    m_elements.Add(el);
            }
            // Each node's Tag is its element, which AfterSelect hands to the grid and Closing
            // reads back.
            for (int i = 0; i < m_elements.Count; i ++)
            {
                TreeNode node = new TreeNode(m_elements[i].Name);
                node.Tag = m_elements[i];
                treeView1.Nodes.Add(node);
                m_hash.Add(m_elements[i],node);

                // Only SchemaElement_Impl instances are subscribed to the refresh event, so other
                // ISchemaElement types from col are not.
                if (m_elements[i] is SchemaElement_Impl)
                    ((SchemaElement_Impl)m_elements[i]).PropertyGridRefresh +=new OnPropertyGridRefreshEventHandler(this.propertyGrid_refresh);
            }
            treeView1.Tag = propertyGrid1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
                if(components != null)
                    components.Dispose();         
            base.Dispose( disposing );
		}
        #region InitialiseComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_Cancel = new FlatButtonControl.FlatButton();
            this.button_OK = new FlatButtonControl.FlatButton();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button_Remove = new FlatButtonControl.FlatButton();
            this.button_Add = new FlatButtonControl.FlatButton();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button_Move_Up = new FlatButtonControl.FlatButton();
            this.button_Move_Down = new FlatButtonControl.FlatButton();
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
            this.button_Cancel.Location = new System.Drawing.Point(392, 298);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.PenWidth = 1;
            this.button_Cancel.ShowFocusWhenTabStop = true;
            this.button_Cancel.Size = new System.Drawing.Size(80, 28);
            this.button_Cancel.TabIndex = 24;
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
            this.button_OK.Location = new System.Drawing.Point(304, 298);
            this.button_OK.Name = "button_OK";
            this.button_OK.PenWidth = 3;
            this.button_OK.ShowFocusWhenTabStop = true;
            this.button_OK.Size = new System.Drawing.Size(80, 28);
            this.button_OK.TabIndex = 23;
            this.button_OK.Text = "&Ok";
            this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Location = new System.Drawing.Point(208, 28);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(264, 263);
            this.propertyGrid1.TabIndex = 22;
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
            this.button_Remove.Location = new System.Drawing.Point(112, 291);
            this.button_Remove.Name = "button_Remove";
            this.button_Remove.PenWidth = 1;
            this.button_Remove.ShowFocusWhenTabStop = true;
            this.button_Remove.Size = new System.Drawing.Size(80, 28);
            this.button_Remove.TabIndex = 21;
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
            this.button_Add.Location = new System.Drawing.Point(16, 291);
            this.button_Add.Name = "button_Add";
            this.button_Add.PenWidth = 1;
            this.button_Add.ShowFocusWhenTabStop = true;
            this.button_Add.Size = new System.Drawing.Size(80, 28);
            this.button_Add.TabIndex = 20;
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
            this.treeView1.TabIndex = 19;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button_Move_Up
            // 
            this.button_Move_Up.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Move_Up.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Move_Up.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Move_Up.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.button_Move_Up.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Move_Up.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button_Move_Up.IsDefaultButton = false;
            this.button_Move_Up.Location = new System.Drawing.Point(16, 258);
            this.button_Move_Up.Name = "button_Move_Up";
            this.button_Move_Up.PenWidth = 1;
            this.button_Move_Up.ShowFocusWhenTabStop = true;
            this.button_Move_Up.Size = new System.Drawing.Size(80, 28);
            this.button_Move_Up.TabIndex = 25;
            this.button_Move_Up.Text = "Move &Up";
            this.button_Move_Up.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Move_Up_Click);
            // 
            // button_Move_Down
            // 
            this.button_Move_Down.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.button_Move_Down.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.button_Move_Down.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.button_Move_Down.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.button_Move_Down.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Move_Down.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.button_Move_Down.IsDefaultButton = false;
            this.button_Move_Down.Location = new System.Drawing.Point(112, 258);
            this.button_Move_Down.Name = "button_Move_Down";
            this.button_Move_Down.PenWidth = 1;
            this.button_Move_Down.ShowFocusWhenTabStop = true;
            this.button_Move_Down.Size = new System.Drawing.Size(80, 28);
            this.button_Move_Down.TabIndex = 26;
            this.button_Move_Down.Text = "Move &Down";
            this.button_Move_Down.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Move_Down_Click);
            // 
            // SchemaElementForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(488, 331);
            this.Controls.Add(this.button_Move_Down);
            this.Controls.Add(this.button_Move_Up);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.button_Remove);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.treeView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SchemaElementForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schema Element Form";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaElementForm_Closing);
            this.Load += new System.EventHandler(this.SchemaElementForm_Load);
            this.ResumeLayout(false);
        }
        #endregion
        #region Refresh
        /// <summary>
        /// Handler for each element's PropertyGridRefresh event; it redraws the grid so that the
        /// grid shows current values.
        /// </summary>
        public void propertyGrid_refresh(object sender)
        {
            if (propertyGrid1 != null)
                propertyGrid1.Refresh();
        } 
        #endregion
        #region TreeBoxClick
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // The grid edits the element object held in the node's Tag directly.
            propertyGrid1.SelectedObject = e.Node.Tag;
        } 
        #endregion
        #region DataGridClick
        private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Keeps the node label in step with the element's Name after an edit in the grid;
            // elements not in m_hash are left alone.
            SchemaElement_Impl o = (SchemaElement_Impl)propertyGrid1.SelectedObject;
            if (m_hash.Contains(o))
            {
                System.Windows.Forms.TreeNode node = (System.Windows.Forms.TreeNode)m_hash[o];
                node.Text = o.Name;
            }
        } 
        #endregion
        #region CommandButtonClick
        #region Add
        private void button_Add_Click(object sender, System.EventArgs e)
        {
            // Collects the distinct node texts, skipping repeats because Hashtable.Add would throw
            // on them, so that GetSequenceName receives the names already in use.
            Hashtable hash = new Hashtable(); 
            foreach (TreeNode node in treeView1.Nodes)
                if (!hash.Contains(node.Text))
                    hash.Add(node.Text,node);
            SchemaElement_Impl t = new SchemaElement_Impl(m_schema, m_parent, ComposerHelper.GetSequenceName(hash, "Element"));
            t.IsComplexType = true;
            t.PropertyGridRefresh +=new OnPropertyGridRefreshEventHandler(this.propertyGrid_refresh);
            TreeNode newNode = new TreeNode(t.Name);
            newNode.Tag = t;
            treeView1.Nodes.Add(newNode);
            m_hash.Add(t,newNode);
            // Selecting the new node fires AfterSelect, which puts the new element into the grid
            // for immediate editing.
            treeView1.SelectedNode = newNode;
            treeView1.Focus();
        } 
        #endregion
        #region Remove
        private void button_Remove_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                // Because Closing builds the list from the tree, an element whose node is removed
                // here is not written back.
                treeView1.Nodes.Remove(treeView1.SelectedNode);
                treeView1.Focus();
                // After the removal the tree may select another node, whose AfterSelect updates
                // the grid. When nothing is selected, the grid is cleared here so that it does not
                // keep showing the removed element.
                if (treeView1.SelectedNode == null)
                    propertyGrid1.SelectedObject = null;
            }
        } 
        #endregion
        #region OK
        private void button_OK_Click(object sender, System.EventArgs e)
        {
            // Close raises Closing, which does the validation and write-back and can cancel the
            // close.
            m_ok = true;
            Close();
        } 
        #endregion
        #region Cancel
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            m_ok = false;
            Close();
        } 
        #endregion
        #region Closing
        private void SchemaElementForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Runs on every close, including the title-bar close button; without m_ok nothing is
            // checked or saved.
            if (m_ok)
            {
                try
                {
                    for (int i = 0; i < treeView1.Nodes.Count; i ++)
                    {
                        TreeNode node = treeView1.Nodes[i];
                        // Each node is selected first, so the element that fails Validate is the
                        // one selected and shown in the grid when the error appears.
                        treeView1.SelectedNode = node;
                        ISchemaElement element = (ISchemaElement)node.Tag;
                        element.Validate();
                    }
                    // The clear happens only after all elements have passed, and the collection is
                    // then refilled in tree order.
                    m_elements_ori.Clear();
                    for (int i = 0; i < treeView1.Nodes.Count; i ++)
                        m_elements_ori.Add((ISchemaElement)treeView1.Nodes[i].Tag);
                    m_elements_ori.FinishCollectionUpdate();
                }
                catch (Exception x)
                {
                    MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(x), DialogType.Error, "Error", false, MessageBoxButtons.OK);
                    // Cancelling keeps the dialog open for correction. Resetting m_ok means a
                    // later close by Cancel or the title bar skips validation and saves nothing.
                    e.Cancel = true;
                    m_ok = false;
                }
            }
        } 
        #endregion
        #region Move Up
        private void button_Move_Up_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                TreeNode node = treeView1.SelectedNode;
                int idx = treeView1.Nodes.IndexOf(node);
                // The first node cannot move up. The node is reselected after insertion so it
                // stays current for repeated moves. Example: with A, B, C and C selected at index
                // 2, removal leaves A, B, and inserting at 1 gives A, C, B.
                if (idx > 0)
                {
                    treeView1.Nodes.Remove(node);
                    treeView1.Nodes.Insert(idx - 1, node);
                    treeView1.SelectedNode = node;
                }
            }
        } 
        #endregion
        #region Move Down
        private void button_Move_Down_Click(object sender, System.EventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                TreeNode node = treeView1.SelectedNode;
                int idx = treeView1.Nodes.IndexOf(node);
                // The last node cannot move down. Example: with A, B, C and A at index 0, removal
                // leaves B, C, and inserting at 1 gives B, A, C.
                if (idx < treeView1.Nodes.Count - 1)
                {
                    treeView1.Nodes.Remove(node);
                    treeView1.Nodes.Insert(idx + 1, node);
                    treeView1.SelectedNode = node;
                }
            }
        }
        #endregion
        #endregion

        #region Form Load Methods
        private void SchemaElementForm_Load(object sender, EventArgs e)
        {
            // Control captions and tooltips are loaded from the language settings when the form
            // loads.
            LoadControlsCaption();
        }


        private void LoadControlsCaption()
        {
            try
            {
                // Any failure here is only logged, so the form still opens with the captions set
                // in InitializeComponent.
                Evnevia.AppSettingConfiguration.AppConfigSetting appConfigSetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();

                LoadControlLanguageCaption.LoadLanguageCaption controlLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
                controlLanguageCaption.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, this, tpCtl, appConfigSetting.LanguageCaptionFile);
                controlLanguageCaption = null;
            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
            }
        }
        #endregion
    }
}
