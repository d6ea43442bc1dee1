/*
 * The root node of a schema tree wraps an XmlSchema in a Schema_Impl and gives it a context menu
 * for adding imports, includes, namespaces, elements and complex types, and for validating. The
 * import, include and namespace handlers open modal forms built from the matching Schema_Impl
 * members. The element and complex-type handlers add a newly named child under the tree view's
 * category root and select it. The validate handler runs the tree view's Validate and reports the
 * outcome in a message box. The handlers share m_treeview, which each sets before use.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;

using MessageBoxComponent;
using Common;
using Common.DetermineValueHelper;
using Common.ExceptionHelper;
using LanguageCaptionHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.Composer.Schema.Gui.Wizard;
using Evnevia.Composer.Schema.Impl;

namespace Evnevia.Composer.Schema.Gui
{
	public class SchemaRootTreeNode : SchemaTreeNodeBase
	{
		/// <summary>
		/// Filled by right_click only when the sender is a SchemaTreeView; the add and validate
		/// handlers take it from this.TreeView instead.
		/// </summary>
		private SchemaTreeView m_treeview;

		private MenuItem m_add_import = new MenuItem("Add &Import");
		private MenuItem m_add_include = new MenuItem("Add I&nclude");
		private MenuItem m_add_namespace = new MenuItem("Add &Namespace");
		private MenuItem m_add_element = new MenuItem("Add &Element");
		private MenuItem m_add_complex_type = new MenuItem("Add &ComplexType");
		private MenuItem m_separator = new MenuItem("-");
		private MenuItem m_validate = new MenuItem("&Validate");

		/// <summary>
		/// Also stored in Tag, so the wrapped schema can be reached from the node itself.
		/// </summary>
		private Evnevia.Composer.Schema.Impl.Schema_Impl m_schema_impl = null;

		/// <summary>
		/// Passes false as the second Schema_Impl argument, where the other constructor forwards
		/// isNew. Both wire the same handlers and build the same seven-item m_context_menu.
		/// </summary>
		public SchemaRootTreeNode(XmlSchema schema, string text):base()
		{
				this.Schema = schema;
				this.Text = text;

				m_schema_impl = new Evnevia.Composer.Schema.Impl.Schema_Impl(schema, false);
				this.Tag = m_schema_impl;

				this.Click += new OnClickEventHandler(right_click);
				this.Select += new OnSelectEventHandler(item_select);
				m_add_import.Click += new EventHandler(add_import_Click);
				m_add_include.Click += new EventHandler(add_include_Click);
				m_add_namespace.Click += new EventHandler(add_namespace_Click);
				m_add_element.Click += new EventHandler(add_element_Click);
				m_add_complex_type.Click += new EventHandler(add_complex_type_Click);

				m_validate.Click += new EventHandler(validate_Click);

				m_context_menu = new ContextMenu();
				m_context_menu.MenuItems.Add(m_add_import);
				m_context_menu.MenuItems.Add(m_add_include);
				m_context_menu.MenuItems.Add(m_add_namespace);
				m_context_menu.MenuItems.Add(m_add_element);
				m_context_menu.MenuItems.Add(m_add_complex_type);
				m_context_menu.MenuItems.Add(m_separator);
				m_context_menu.MenuItems.Add(m_validate);

		}

		public SchemaRootTreeNode(XmlSchema schema, string text, bool isNew):base()
		{
			this.Schema = schema;
			this.Text = text;

			m_schema_impl = new Evnevia.Composer.Schema.Impl.Schema_Impl(schema, isNew);
			this.Tag = m_schema_impl;

			this.Click += new OnClickEventHandler(right_click);
			this.Select += new OnSelectEventHandler(item_select);
			m_add_import.Click += new EventHandler(add_import_Click);
			m_add_include.Click += new EventHandler(add_include_Click);
			m_add_namespace.Click += new EventHandler(add_namespace_Click);
			m_add_element.Click += new EventHandler(add_element_Click);
			m_add_complex_type.Click += new EventHandler(add_complex_type_Click);

			m_validate.Click += new EventHandler(validate_Click);

			m_context_menu = new ContextMenu();
			m_context_menu.MenuItems.Add(m_add_import);
			m_context_menu.MenuItems.Add(m_add_include);
			m_context_menu.MenuItems.Add(m_add_namespace);
			m_context_menu.MenuItems.Add(m_add_element);
			m_context_menu.MenuItems.Add(m_add_complex_type);
			m_context_menu.MenuItems.Add(m_separator);
			m_context_menu.MenuItems.Add(m_validate);	

		}

		/// <summary>
		/// On a right click over this node, a new five-item menu (no separator or Validate) opens
		/// at the pointer. A right click anywhere else selects the node under the pointer, which
		/// may be null.
		/// </summary>
		private void right_click(object sender, MouseEventArgs e)
		{
			if (sender is SchemaTreeView)
				m_treeview = (SchemaTreeView)sender;

			if (e.Button == MouseButtons.Right)
			{
					TreeNode node = m_treeview.GetNodeAt(e.X, e.Y);
					
					if (node != null && node.Equals(this))
					{
						ContextMenu context_menu = new ContextMenu();

						context_menu.MenuItems.Add(m_add_import);
						context_menu.MenuItems.Add(m_add_include);
						context_menu.MenuItems.Add(m_add_namespace);
						context_menu.MenuItems.Add(m_add_element);
						context_menu.MenuItems.Add(m_add_complex_type);

						context_menu.Show((Control)sender, new Point(e.X, e.Y));
					}
					else m_treeview.SelectedNode = node;
			}
		}

		/// <summary>
		/// Clears the property grid while the root is selected; Grid may be null, in which case
		/// nothing happens.
		/// </summary>
		private void item_select(object sender, TreeViewEventArgs e)
		{
			if (this.Grid != null)
				this.Grid.SelectedObject = null;
		}

		private void add_import_Click(object sender, EventArgs e)
		{
			SchemaImportForm form = new SchemaImportForm(m_schema_impl.Import, this.Schema);
			form.ShowDialog();
		}

		private void add_include_Click(object sender, EventArgs e)
		{
			SchemaIncludeForm form = new SchemaIncludeForm(m_schema_impl.Include, this.Schema);
			form.ShowDialog();
		}

		private void add_namespace_Click(object sender, EventArgs e)
		{
			SchemaNamespaceForm form = new SchemaNamespaceForm(m_schema_impl.Namespace);

			// A null TargetNamespace is passed to the form as an empty string.
			form.TargetNamespace = NullVal.IfNullStringVal(this.Schema.TargetNamespace, "");
			
			form.ShowDialog();
		}
        
		private void add_element_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;
			// Collects the names already used under ElementRoot, skipping repeats because
			// Hashtable.Add throws on a duplicate key. GetSequenceName then gets the existing
			// names and the "Element" prefix.
			Hashtable hash = new Hashtable();
			foreach (TreeNode node in m_treeview.ElementRoot.Nodes)
				if (!hash.Contains(node.Text))
					hash.Add(node.Text, node);

			SchemaElementTreeNode element_node = new SchemaElementTreeNode(this.Schema, ComposerHelper.GetSequenceName(hash, "Element"));
			element_node.ImageIndex = m_treeview.ElementIconIndex;
			// The node is added before it is selected, so the tree view selects a node that is
			// already in the tree.
			m_treeview.ElementRoot.Nodes.Add(element_node);
			m_treeview.SelectedNode = element_node;
		}

		private void add_complex_type_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;
			Hashtable hash = new Hashtable();
			foreach (TreeNode node in m_treeview.ComplexTypeRoot.Nodes)
				if (!hash.Contains(node.Text))
					hash.Add(node.Text, node);

			SchemaComplexTypeTreeNode complex_type_node = new SchemaComplexTypeTreeNode(this.Schema, ComposerHelper.GetSequenceName(hash, "ComplexType"));
			complex_type_node.ImageIndex = m_treeview.ComplexTypeIconIndex;
			m_treeview.ComplexTypeRoot.Nodes.Add(complex_type_node);
			m_treeview.SelectedNode = complex_type_node;
		}

		/// <summary>
		/// The new node's name uses FileIndex instead of the names already in the tree. For
		/// example, a FileIndex of 3 gives "SimpleType3".
		/// </summary>
		private void add_simple_type_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;
			SchemaSimpleTypeTreeNode simple_type_node = new SchemaSimpleTypeTreeNode(this.Schema, "SimpleType" + FileIndex);
			simple_type_node.ImageIndex = m_treeview.SimpleTypeIconIndex;
			m_treeview.SimpleTypeRoot.Nodes.Add(simple_type_node);
			m_treeview.SelectedNode = simple_type_node;
		}

		private void validate_Click(object sender, EventArgs e)
		{
			try
			{
				m_treeview = (SchemaTreeView)this.TreeView;

				if (m_treeview.Validate())
				{
					// The English text is the default. If an AppConfigSetting instance exists, a
					// localized text is looked up by message code, and a null result falls back to
					// the default.
					AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
					String configStr = "Validate successfully!";
					if ( appConfigSetting != null )
					  configStr = NullVal.IfNullStringVal( LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, "I-2534"),configStr );
					
					MsgBox.Show( configStr, DialogType.Information, "Validation", false, MessageBoxButtons.OK );
				}
				else
				{
					AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
					String configStr = "Validate failed.";
					if ( appConfigSetting != null )
					  configStr = NullVal.IfNullStringVal( LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, "W-2548"),configStr );
					
					MsgBox.Show( configStr, DialogType.Information, "Validation", false, MessageBoxButtons.OK );
				}

				// TreeView raises its select events only when the selection changes. Clearing it
				// first makes re-selecting this node count as a change, so item_select runs again.
				m_treeview.SelectedNode = null;
				m_treeview.SelectedNode = this;
				m_treeview.Focus();
			}
			catch (Exception ex)
			{
				// Any exception from validation or from the message lookup is shown in an error
				// dialog with tracing details and is not rethrown.
				MsgBox.Show( ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), DialogType.Error, "Error", false, MessageBoxButtons.OK );
			}
		}
	}
}
