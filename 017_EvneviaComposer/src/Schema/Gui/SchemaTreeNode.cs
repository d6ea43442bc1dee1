/*
 * Builds the tree nodes of a schema editor: root nodes for complex types, elements and simple
 * types, and item nodes that each wrap one schema object. The base class keeps the shared property
 * grid, schema and context menu. Its OnClick, OnSelect and OnKeyDown methods raise the node's own
 * Click, Select and KeyDown events, which each subclass subscribes to in its constructor.
 * Selecting a type or element node shows its wrapper object in the grid, while selecting a root
 * clears the grid. Roots add new, uniquely named children through their context menu. Type and
 * element nodes remove themselves from the schema's Items and from the tree after a Yes/No prompt,
 * and update their caption when the wrapper raises a name change.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Schema;
using Evnevia.Composer.Schema.Impl;
using MessageBoxComponent;
using Evnevia.Resources;
using Evnevia.AppSettingConfiguration;

using ExceptionHelper = Common.ExceptionHelper;
using NullVal = Common.DetermineValueHelper.NullVal;
using LanguageCaptionTool = LanguageCaptionHelper.LanguageCaptionTool;

namespace Evnevia.Composer.Schema.Gui
{
	/// <summary>
	/// Base for every node in this file. It holds the state the subclasses share and exposes
	/// explicit-accessor events that its On* methods raise.
	/// </summary>
	public class SchemaTreeNodeBase : TreeNode
	{

		#region construct member field

		/// <summary>
		/// Remembers the value last given to BoldFont; the getter returns this flag and does not
		/// inspect NodeFont.
		/// </summary>
		private bool bBold = false;
		protected PropertyGrid m_grid = null;
		private System.Xml.Schema.XmlSchema m_schema = null;
		/// <summary>
		/// Starts at 1 and is advanced by each read of FileIndex, so it is a per-node counter, not
		/// a count of files.
		/// </summary>
		private int m_file_index = 1;
		/// <summary>
		/// Built by each subclass constructor or its configuration_events; stays null on a plain
		/// base node.
		/// </summary>
		protected ContextMenu m_context_menu = null;

        #endregion

		public SchemaTreeNodeBase():base()
		{
		}

		/// <summary>
		/// Setting true gives the node an italic, underlined 8.25pt font, and false gives a regular
		/// one. Each set creates a new Font and then calls EnsureVisible on the node.
		/// </summary>
		public bool BoldFont{get{return bBold;} set{
				bBold = value;
				if(value)
					this.NodeFont = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline);
				else
					this.NodeFont = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular);
			
				this.EnsureVisible();
			}
		}

		#region event member

		/// <summary>
		/// Click, Select and KeyDown keep their handlers in private delegates, so the On* methods
		/// below can check for subscribers and invoke them directly.
		/// </summary>
		private OnClickEventHandler onclickevent;
		public event OnClickEventHandler Click { add {onclickevent+=value;} remove{onclickevent-=value;} }
		private OnSelectEventHandler onselectevent;
		public event OnSelectEventHandler Select { add{onselectevent+=value;} remove{onselectevent-=value;} }
		private OnKeyDownEventHandler onselectkeydown;
		public event OnKeyDownEventHandler KeyDown { add {onselectkeydown+=value;} remove{onselectkeydown-=value;} }

		#endregion		

		#region propery

        /// <summary>
        /// Set from outside. Every handler that touches the grid checks it for null first, so a
        /// node without a grid just skips grid updates.
        /// </summary>
        public PropertyGrid Grid { get { return m_grid; } set { m_grid = value; } }
		public System.Xml.Schema.XmlSchema Schema{ get {return this.m_schema;} set {this.m_schema = value;} }
		/// <summary>
		/// Reading this has a side effect: it returns the current counter and then increments it,
		/// so three reads give 1, 2 and 3.
		/// </summary>
		public int FileIndex { get{ return m_file_index++; } }
		/// <summary>
		/// Read-only; returns the menu the subclass built, or null.
		/// </summary>
		public ContextMenu ContextMenu{ get {return this.m_context_menu;} }

		#endregion

		#region event fire method

		/// <summary>
		/// Passes the caller's sender through unchanged. The subclasses' right_click handlers cast
		/// that sender to Control to place the popup, so it must be a control.
		/// </summary>
		public virtual void OnClick(object sender, MouseEventArgs e)
		{
			if(onclickevent!=null)onclickevent(sender,e);
		}

		/// <summary>
		/// Forwards a selection to Select subscribers; nothing happens when none are attached.
		/// </summary>
		public virtual void OnSelect(object sender, TreeViewEventArgs e )
		{
			if(onselectevent!=null)onselectevent(sender,e);
		}

		public virtual void OnKeyDown(object sender, KeyEventArgs e)
		{
			if(onselectkeydown!=null)onselectkeydown(sender,e);
		}

		#endregion

		#region public method

		/// <summary>
		/// Makes the grid reload the object it shows after that object changed. The current
		/// selection is saved, and the grid is pointed at a sibling's Tag (the next sibling first,
		/// else the previous one) and then set back, which makes it rebuild its rows. With no
		/// sibling, only Refresh is called. Focus then goes to the tree view.
		/// </summary>
		public void propertyGrid_refresh(object sender)
		{
			if(this.Grid!=null)
			{
				object obj = this.Grid.SelectedObject;
				if(this.NextNode!=null)
				{
					this.Grid.SelectedObject = this.NextNode.Tag;
				}
				else if(this.PrevNode!=null)
				{
					this.Grid.SelectedObject = this.PrevNode.Tag;
				}
				else
				{
					this.Grid.Refresh();
				}
				// Runs after all three branches, so the grid always ends on the object it started
				// with.
				this.Grid.SelectedObject = obj;
				this.TreeView.Focus();
			}
		}

		#endregion
	}




	/// <summary>
	/// Root node under which complex type nodes are listed; its menu offers adding a new complex
	/// type.
	/// </summary>
	public class SchemaComplexTypeRootTreeNode : SchemaTreeNodeBase
	{
		/// <summary>
		/// Set by right_click when the sender is a SchemaTreeView, and by add_complex_type_Click
		/// from this.TreeView.
		/// </summary>
		private SchemaTreeView m_treeview;
		/// <summary>
		/// One menu item shared by the stored context menu and each popup built in right_click.
		/// </summary>
		private MenuItem m_add_complex_type = new MenuItem("Add &ComplexType");

		public SchemaComplexTypeRootTreeNode(System.Xml.Schema.XmlSchema schema,string text) : base()
		{
			this.Schema = schema;
			this.Text = text;
			this.Click += new OnClickEventHandler(right_click);
			this.Select += new OnSelectEventHandler(item_select);
			
			m_add_complex_type.Click += new EventHandler(add_complex_type_Click);
			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_add_complex_type);
		}
		
		/// <summary>
		/// A right-click on this root shows a fresh popup with the add item at the cursor. A
		/// right-click over any other node only selects that node, and left clicks do nothing.
		/// m_treeview must already be set when the sender is not a SchemaTreeView, because
		/// GetNodeAt is called on it.
		/// </summary>
		private void right_click(object  sender, MouseEventArgs e)
		{
			if(sender is SchemaTreeView)m_treeview = (SchemaTreeView)sender;
			
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				TreeNode node = m_treeview.GetNodeAt(e.X,e.Y);
				if(node == null) return;

				// GetNodeAt returns null when no node is under the cursor, and such a click is
				// ignored.
				if(node.Equals(this))
				{
					ContextMenu context_menu = new ContextMenu();
					context_menu.MenuItems.Add(m_add_complex_type);
					context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					m_treeview.SelectedNode = node;
				}
			}
		}
       
		/// <summary>
		/// A root has no object to edit, so selecting it empties the property grid.
		/// </summary>
		private void item_select(object sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = null;
			}
		}

		/// <summary>
		/// Adds a new complex type node under the tree's ComplexTypeRoot, selects it and then
		/// compiles the schema.
		/// </summary>
		private void add_complex_type_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;

			// Only the keys matter here. A caption that appears twice is stored once, since
			// Hashtable.Add would throw on a repeated key.
			System.Collections.Hashtable node_name_hash = new Hashtable();
			foreach(TreeNode node in m_treeview.ComplexTypeRoot.Nodes)
			{
				if(!node_name_hash.Contains(node.Text))
				{
					node_name_hash.Add(node.Text , node);
				}
			}

            // ComposerHelper.GetSequenceName receives the taken captions and the prefix
            // "ComplexType", and its result becomes the new node's name.
            string valStr = ComposerHelper.GetSequenceName(node_name_hash, "ComplexType");
			// The name-only constructor builds a new wrapper, and the node comes with its content
			// child already attached.
			SchemaComplexTypeTreeNode node1 = new SchemaComplexTypeTreeNode(this.Schema,valStr);

			node1.ImageIndex = 1;
			m_treeview.ComplexTypeRoot.Nodes.Add(node1);
			m_treeview.SelectedNode = node1;

			// Called after the node has been added and selected.
			SchemaCommon.Schema_Compile(this.Schema);
		}
        
    }//End Class

		
	/// <summary>
	/// Tree node for one complex type. It wraps the type in an ISchemaComplexType that serves as
	/// both Tag and grid object, and each constructor gives it one content child node.
	/// </summary>
	public class SchemaComplexTypeTreeNode : SchemaTreeNodeBase
	{
		/// <summary>
		/// configuration_events casts this field to SchemaComplexType_Impl, so any other
		/// ISchemaComplexType implementation throws InvalidCastException there.
		/// </summary>
		private ISchemaComplexType m_complex_type;
		private MenuItem m_delete_item = new MenuItem("&Delete");
		private MenuItem m_validate_item = new MenuItem("&Validate");

		/// <summary>
		/// Wraps an XmlSchemaComplexType already in the schema and uses its Name as the caption.
		/// </summary>
		public SchemaComplexTypeTreeNode(System.Xml.Schema.XmlSchema schema,System.Xml.Schema.XmlSchemaComplexType element) : base()
		{
			this.Schema = schema;
			this.m_complex_type = new SchemaComplexType_Impl(schema,element);
			this.Text = element.Name;

            configuration_events();

			this.Tag = m_complex_type;
            
            SchemaComplexTypeContentTreeNode node1 = new SchemaComplexTypeContentTreeNode(this.Schema,m_complex_type);
			this.Nodes.Add(node1);
		}

		/// <summary>
		/// Creates a new wrapper from just a name, as add_complex_type_Click does.
		/// </summary>
		public SchemaComplexTypeTreeNode(System.Xml.Schema.XmlSchema schema,string name) : base()
		{
			this.Schema = schema;
			this.m_complex_type = new SchemaComplexType_Impl(schema,name);
			this.Text = name;
			this.Tag = m_complex_type;

			this.configuration_events();
			
			SchemaComplexTypeContentTreeNode node1 = new SchemaComplexTypeContentTreeNode(this.Schema,m_complex_type);
			this.Nodes.Add(node1);
		}

		/// <summary>
		/// Reuses an existing wrapper; the caption is not set in this constructor.
		/// </summary>
		public SchemaComplexTypeTreeNode(System.Xml.Schema.XmlSchema schema,ISchemaComplexType element) : base()
		{
			this.Schema = schema;
			this.m_complex_type = element;
			this.Tag = m_complex_type;

			this.configuration_events();

			SchemaComplexTypeContentTreeNode node1 = new SchemaComplexTypeContentTreeNode(this.Schema,m_complex_type);
			this.Nodes.Add(node1);
        }
		
		/// <summary>
		/// Wires this node's own events, the menu item clicks and the wrapper's name, content-type
		/// and refresh events. Each constructor calls it once; a second call would attach every
		/// handler twice.
		/// </summary>
		private void configuration_events()
		{
			this.Select +=new OnSelectEventHandler(item_select);
			this.KeyDown +=new OnKeyDownEventHandler(key_down);
			this.Click +=new OnClickEventHandler(right_click);

			m_delete_item.Click += new EventHandler(delete_item_Click);
			
			m_validate_item.Click += new EventHandler(validate_item_Click);

			((SchemaComplexType_Impl)m_complex_type).NameChanged +=new OnSchemaTypeNameChangeEventHandler(name_changed);
			
			((SchemaComplexType_Impl)m_complex_type).BeforeChangeContentType += new OnBeforeChangeContentTypeEventHandler(before_change_content_type);

			((SchemaComplexType_Impl)m_complex_type).AfterChangeContentType += new OnAfterChangeContentTypeEventHandler(after_change_content_type);
			
			// Both the content object and the type itself can request a grid refresh, and both
			// requests end in propertyGrid_refresh.
			m_complex_type.Content.PropertyGridRefresh +=new OnPropertyGridRefreshEventHandler(propertyGrid_refresh);

			((SchemaComplexType_Impl)m_complex_type).PropertyGridRefresh +=new OnPropertyGridRefreshEventHandler(propertyGrid_refresh);

			// The stored context menu holds only the delete item.
			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_delete_item);
		}
		
		/// <summary>
		/// Keeps the caption in step with the wrapper's Name when the wrapper reports a rename.
		/// </summary>
		private void name_changed(object sender)
		{
			this.Text = m_complex_type.Name;
		}

		/// <summary>
		/// Raised by the wrapper before its content type changes. Returns true only when the user
		/// answers Yes to warning W-2504; any other result gives false.
		/// </summary>
		private bool before_change_content_type(object sender)
		{
			DialogResult result;
			string strMsg = ResourceHelper.GetMessage("W-2504");
			result = MsgBox.Show(strMsg,DialogType.Warning,"Warning",false,MessageBoxButtons.YesNo);
			return result == DialogResult.Yes;
		}

		/// <summary>
		/// Drops all children and builds a new content node from the updated Content. Because the
		/// collection was just cleared, either branch leaves the new node as the only child.
		/// </summary>
		private void after_change_content_type(object sender)
		{
			this.Nodes.Clear();
			SchemaComplexTypeContentTreeNode node1 = new SchemaComplexTypeContentTreeNode(this.Schema,m_complex_type);
			if(m_complex_type.SchemaComplexTypeObject.Particle is System.Xml.Schema.XmlSchemaSequence)
			{
				this.Nodes.Insert(0,node1);
			}
			else 
			{
				this.Nodes.Add(node1);
			}
		}

		/// <summary>
		/// Shows the complex type wrapper in the property grid.
		/// </summary>
		private void item_select(object  sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = m_complex_type;
			}
		}
		
		/// <summary>
		/// The Delete key goes through the same confirmed delete as the menu item.
		/// </summary>
		private void key_down(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				delete();
			}
		}

		/// <summary>
		/// Any right-click shows a fresh popup with the delete item at the cursor, placed relative
		/// to the sender control.
		/// </summary>
		private void right_click(object  sender, MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				ContextMenu context_menu = new ContextMenu();
				context_menu.MenuItems.Add(m_delete_item);
				context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
			}
		}
		
		private void delete_item_Click(object  sender, EventArgs e)
		{
			delete();
		}

		/// <summary>
		/// On success, sets image 2 and shows an information box. Its text comes from a lookup of
		/// I-2534 when app settings exist, with "Validate successfully!" passed as the fallback.
		/// Any exception from Validate is shown as a traced error and sets image 7.
		/// </summary>
		private void validate_item_Click(object  sender, EventArgs e)
		{		
			try
			{
				this.m_complex_type.Validate();
				this.ImageIndex = 2;
				AppConfigSetting appSet=AppConfigSetting.GetInstance();
				string strMsg = "Validate successfully!";
				if (appSet != null) 
				{
					strMsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(appSet.LanguageCaptionDataTable,
						appSet.LanguageCode,
						appSet.ApplicationName,
						"I-2534"),strMsg);
				}
				MsgBox.Show(strMsg,DialogType.Information,"Validation",false,MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				MsgBox.Show(ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),DialogType.Error,"Error",false,MessageBoxButtons.OK);
                this.ImageIndex = 7;
			}
		}

		/// <summary>
		/// Removes the type from the schema's Items first, then removes the node from its parent,
		/// then calls SetTypeNode on the tree view. Any answer other than Yes leaves both the
		/// schema and the tree untouched.
		/// </summary>
		private void delete()
		{
			DialogResult result;
			string strMsg = string.Format(ResourceHelper.GetMessage("W-2505"),m_complex_type.Name);
			result = MsgBox.Show(strMsg,DialogType.Question,"Warning",false,MessageBoxButtons.YesNo);
			
			if(result == DialogResult.Yes)
			{
				// Taken before the node is removed, because a detached node's Parent and TreeView
				// are null.
				SchemaTreeView m_treeview = this.Parent.TreeView as SchemaTreeView;

				m_complex_type.SchemaObject.Items.Remove(m_complex_type.SchemaComplexTypeObject);

				this.Parent.Nodes.Remove(this);

				m_treeview.SetTypeNode();

				return;
			}
			

		}

	}//End Class

	/// <summary>
	/// Child node showing a complex type's content. Its Tag is the type's Content object, and its
	/// caption names the kind of content.
	/// </summary>
	public class SchemaComplexTypeContentTreeNode : SchemaTreeNodeBase
	{
		private ISchemaContent m_content;

		public SchemaComplexTypeContentTreeNode(System.Xml.Schema.XmlSchema schema,ISchemaComplexType element) : base()
		{
			this.Schema = schema;
			this.m_content = element.Content;
			this.Tag = m_content;
			// The checks run in this order, so content matching more than one interface gets the
			// first caption, and content matching none leaves Text empty.
			if(m_content is ISchemaDefaultComplexContent)
			{
				this.Text = "Default Content";
			}
			else if(m_content is ISchemaSimpleContent)
			{
				this.Text = "Simple Content";
			}
			else if(m_content is ISchemaComplexContent)
			{
				this.Text = "Complex Content";
			}

			this.ImageIndex = 5;
		}
	}//End Class


	/// <summary>
	/// Root for top-level elements. Its click and select behavior matches the complex type root,
	/// with an add element item instead.
	/// </summary>
	public class SchemaElementRootTreeNode : SchemaTreeNodeBase
	{
		private SchemaTreeView m_treeview;
		private MenuItem m_add_element = new MenuItem("Add &Element");

		public SchemaElementRootTreeNode(System.Xml.Schema.XmlSchema schema,string text) : base()
		{
			this.Schema = schema;
			this.Text = text;
			this.Click += new OnClickEventHandler(right_click);
			this.Select +=new OnSelectEventHandler(item_select);

			m_add_element.Click += new EventHandler(add_element_Click);
			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_add_element);
		}
		
		
		private void right_click(object  sender, MouseEventArgs e)
		{
			if(sender is SchemaTreeView)m_treeview = (SchemaTreeView)sender;
			
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				TreeNode node = m_treeview.GetNodeAt(e.X,e.Y);
				if(node == null) return;

				if(node.Equals(this))
				{
					ContextMenu context_menu = new ContextMenu();
					context_menu.MenuItems.Add(m_add_element);
					context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					m_treeview.SelectedNode = node;
				}
			}
		}

        private void item_select(object sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = null;
			}
		}
		
		/// <summary>
		/// Works like adding a complex type, but uses ElementRoot, the prefix "Element" and image
		/// 3, and does not compile the schema afterwards.
		/// </summary>
		private void add_element_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;

			System.Collections.Hashtable node_name_hash = new Hashtable();
			foreach(TreeNode node in m_treeview.ElementRoot.Nodes)
			{
				if(!node_name_hash.Contains(node.Text))
				{
					node_name_hash.Add(node.Text , node);
				}
			}
            string valStr = ComposerHelper.GetSequenceName(node_name_hash, "Element");
			SchemaElementTreeNode node1 = new SchemaElementTreeNode(this.Schema, valStr);

			node1.ImageIndex = 3;
			m_treeview.ElementRoot.Nodes.Add(node1);
			m_treeview.SelectedNode = node1;
		}

        
    }//End Class


	/// <summary>
	/// Tree node for one top-level element. It wraps the element in an ISchemaElement used as Tag
	/// and grid object, and it has no child nodes.
	/// </summary>
	public class SchemaElementTreeNode : SchemaTreeNodeBase
	{
		/// <summary>
		/// configuration_events casts this field to SchemaElement_Impl; both constructors create
		/// that class.
		/// </summary>
		private ISchemaElement m_element;

		private MenuItem m_delete_item = new MenuItem("&Delete");
		private MenuItem m_validate_item = new MenuItem("&Validate");

		public SchemaElementTreeNode(System.Xml.Schema.XmlSchema schema,System.Xml.Schema.XmlSchemaElement element) : base()
		{
			this.Schema = schema;
			this.m_element = new SchemaElement_Impl(schema,element);
			this.Text = element.Name;
			
			configuration_events();

			this.Tag = m_element;
		}

		public SchemaElementTreeNode(System.Xml.Schema.XmlSchema schema,string name) : base()
		{
			this.Schema = schema;
			this.m_element = new SchemaElement_Impl(schema,name);
			this.Text = m_element.Name;
			
			configuration_events();

			this.Tag = m_element;
		}
		
		/// <summary>
		/// Besides the shared events, subscribes to the element's before-content, before-type and
		/// after-type changes, so the user confirms each change and the tree is updated after a
		/// type change.
		/// </summary>
		private void configuration_events()
		{
			this.Select += new OnSelectEventHandler(item_select);
			this.Click +=new OnClickEventHandler(right_click);
			this.KeyDown +=new OnKeyDownEventHandler(key_down);

			m_delete_item.Click += new EventHandler(delete_item_Click);
			m_validate_item.Click += new EventHandler(validate_item_Click);

			((SchemaElement_Impl)m_element).NameChanged +=new OnSchemaTypeNameChangeEventHandler(name_changed);
			((SchemaElement_Impl)m_element).BeforeChangeContent +=new OnBeforeChangeContentEventHandler(before_content_change);
			((SchemaElement_Impl)m_element).BeforeChangeType +=new OnBeforeChangeTypeEventHandler(before_type_change);
			((SchemaElement_Impl)m_element).AfterChangeType +=new OnAfterChangeTypeEventHandler(after_type_change);
			((SchemaElement_Impl)m_element).PropertyGridRefresh += new OnPropertyGridRefreshEventHandler(propertyGrid_refresh);

			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_delete_item);
		}

		private void right_click(object  sender, MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				ContextMenu context_menu = new ContextMenu();
				context_menu.MenuItems.Add(m_delete_item);
				context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
			}
		}

		private void item_select(object sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = m_element;
			}
		}

		private void name_changed(object sender)
		{
			this.Text = m_element.Name;
		}

		private void delete_item_Click(object  sender, EventArgs e)
		{
			delete();
		}

		/// <summary>
		/// Same flow as for complex types, except that success sets image 3 and failure sets image
		/// 8.
		/// </summary>
		private void validate_item_Click(object  sender, EventArgs e)
		{
			try
			{
				m_element.Validate();
				this.ImageIndex = 3;
				AppConfigSetting appSet=AppConfigSetting.GetInstance();
				string strMsg = "Validate successfully!";
				if (appSet != null) 
				{
					strMsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(appSet.LanguageCaptionDataTable,
						appSet.LanguageCode,
						appSet.ApplicationName,
						"I-2534"),strMsg);
				}
				MsgBox.Show(strMsg,DialogType.Information,"Validation",false,MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				MsgBox.Show(ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),DialogType.Error,"Error",false,MessageBoxButtons.OK);
				this.ImageIndex = 8;
			}
		}

		/// <summary>
		/// Confirmation shown before the element's content changes (W-2512); returns true only on
		/// Yes.
		/// </summary>
		private bool before_content_change(object sender)
		{
			DialogResult result;
			string strMsg = ResourceHelper.GetMessage("W-2512");
			result = MsgBox.Show(strMsg,DialogType.Warning,"Warning",false,MessageBoxButtons.YesNo);
			return result == DialogResult.Yes;
		}

		/// <summary>
		/// Confirmation shown before the element's type changes (W-2513); returns true only on Yes.
		/// </summary>
		private bool before_type_change(object sender)
		{
			DialogResult result;
			string strMsg = ResourceHelper.GetMessage("W-2513");
			result = MsgBox.Show(strMsg,DialogType.Warning,"Warning",false,MessageBoxButtons.YesNo);
			return result == DialogResult.Yes;
		}

		/// <summary>
		/// Calls SetTypeNode on the tree view after a type change; the node must sit in a
		/// SchemaTreeView, since the as-cast result is used directly.
		/// </summary>
		private void after_type_change(object sender)
		{
			TreeNode node = this.Parent;
			SchemaTreeView m_treeview = this.TreeView as SchemaTreeView;
			m_treeview.SetTypeNode();
		}
		
		/// <summary>
		/// Same order as deleting a complex type, after confirming W-2514 with the element name:
		/// schema Items first, then the tree, then SetTypeNode.
		/// </summary>
		private void delete()
		{
			DialogResult result;
			string strMsg = string.Format(ResourceHelper.GetMessage("W-2514"),m_element.Name);
			result = MsgBox.Show(strMsg,DialogType.Question,"Warning",false,MessageBoxButtons.YesNo);
			
			if(result == DialogResult.Yes)
			{
				SchemaTreeView m_treeview = this.Parent.TreeView as SchemaTreeView;

				m_element.SchemaObject.Items.Remove(m_element.SchemaElementObject);

				this.Parent.Nodes.Remove(this);

				m_treeview.SetTypeNode();

				return;
			}
		}

		private void key_down(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				delete();
			}
		}
	}//End Class





	/// <summary>
	/// Root for simple types. Unlike the other roots, it names new children itself with FileIndex
	/// instead of GetSequenceName.
	/// </summary>
	public class SchemaSimpleTypeRootTreeNode : SchemaTreeNodeBase
	{
		private SchemaTreeView m_treeview;
		private MenuItem m_add_simple_type = new MenuItem("Add &SimpleType");

		public SchemaSimpleTypeRootTreeNode(System.Xml.Schema.XmlSchema schema,string text) : base()
		{
			this.Schema = schema;
			this.Text = text;
			this.Click += new OnClickEventHandler(right_click);
			this.Select +=new OnSelectEventHandler (item_select );

			m_add_simple_type.Click += new EventHandler(add_simple_type_Click);
			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_add_simple_type);
		}

		private void right_click(object  sender, MouseEventArgs e)
		{
			if(sender is SchemaTreeView)m_treeview = (SchemaTreeView)sender;
			
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				TreeNode node = m_treeview.GetNodeAt(e.X,e.Y);
				if(node == null) return;

				if(node.Equals(this))
				{
					ContextMenu context_menu = new ContextMenu();
					context_menu.MenuItems.Add(m_add_simple_type);
					context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
				}
				else
				{
					m_treeview.SelectedNode = node;
				}
			}
		}


        private void item_select(object sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = null;
			}
		}

		private void add_simple_type_Click(object sender, EventArgs e)
		{
			m_treeview = (SchemaTreeView)this.TreeView;

			// The name comes from FileIndex, so repeated adds give SimpleType1, SimpleType2 and so
			// on. Numbers whose name is already used by an existing node are skipped.
			System.Collections.Hashtable node_name_hash = new Hashtable();
			foreach(TreeNode child in m_treeview.SimpleTypeRoot.Nodes)
			{
				if(!node_name_hash.Contains(child.Text))
				{
					node_name_hash.Add(child.Text , child);
				}
			}
			// The counter is never reset. On a fresh root with SimpleType1 and SimpleType2
			// present, the reads give 1 (taken), 2 (taken) and 3, so the node is SimpleType3 and
			// the counter is left at 4. A later add after deleting SimpleType1 still starts at 4.
			string valStr = "SimpleType" + this.FileIndex;
			while(node_name_hash.Contains(valStr))
			{
				valStr = "SimpleType" + this.FileIndex;
			}
			SchemaSimpleTypeTreeNode node = new SchemaSimpleTypeTreeNode(this.Schema,valStr);
			node.ImageIndex = 2;
			m_treeview.SimpleTypeRoot.Nodes.Add(node);
			m_treeview.SelectedNode = node;
		}
	}//End Class

	/// <summary>
	/// Node for one simple type. It stores SchemaSimpleType_Impl directly, so wiring its events
	/// needs no casts.
	/// </summary>
	public class SchemaSimpleTypeTreeNode : SchemaTreeNodeBase
	{
		private SchemaSimpleType_Impl m_element;

		private MenuItem m_delete_item = new MenuItem("&Delete");
		private MenuItem m_validate_item = new MenuItem("&Validate");

		public SchemaSimpleTypeTreeNode(System.Xml.Schema.XmlSchema schema,System.Xml.Schema.XmlSchemaSimpleType element) : base()
		{
			this.Schema = schema;
			this.m_element = new SchemaSimpleType_Impl(schema,element);
			this.Tag = m_element;
			this.Text = element.Name;
			configuration_events();
		}

		public SchemaSimpleTypeTreeNode(System.Xml.Schema.XmlSchema schema,string name) : base()
		{
			this.Schema = schema;
			this.m_element = new SchemaSimpleType_Impl(schema,name);
			this.Tag = m_element;
			this.Text = m_element.Name;
			configuration_events();
		}

		/// <summary>
		/// The cast throws InvalidCastException for any other ISchemaSimpleType implementation;
		/// Text is not set here.
		/// </summary>
		public SchemaSimpleTypeTreeNode(System.Xml.Schema.XmlSchema schema,ISchemaSimpleType element) : base()
		{
			this.Schema = schema;
			this.m_element = (SchemaSimpleType_Impl)element;
			this.Tag = m_element;
			configuration_events();
		}
		
		/// <summary>
		/// Subscribes only to NameChanged on the wrapper, with no refresh or before/after change
		/// events.
		/// </summary>
		private void configuration_events()
		{
			this.Select += new OnSelectEventHandler(item_select);
			this.KeyDown +=new OnKeyDownEventHandler(key_down);
			this.Click +=new OnClickEventHandler(right_click);

			m_delete_item.Click += new EventHandler(delete_item_Click);
			m_validate_item.Click += new EventHandler(validate_item_Click);

			m_element.NameChanged +=new OnSchemaTypeNameChangeEventHandler(name_changed);
		
			m_context_menu = new System.Windows.Forms.ContextMenu();
			m_context_menu.MenuItems.Add(m_delete_item);
		}
		
		private void name_changed(object sender)
		{
			this.Text = m_element.Name;
		}
		
		private void right_click(object  sender, MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				ContextMenu context_menu = new ContextMenu();
				context_menu.MenuItems.Add(m_delete_item);
				context_menu.Show((System.Windows.Forms.Control)sender,new System.Drawing.Point(e.X, e.Y));
			}
		}

		private void item_select(object sender, TreeViewEventArgs e)
		{
			if(this.Grid!=null)
			{
				this.Grid.SelectedObject = m_element;
			}
		}
		
		private void delete_item_Click(object  sender, EventArgs e)
		{
			delete();
		}

		/// <summary>
		/// Same flow as for complex types: image 2 on success, image 7 on failure.
		/// </summary>
		private void validate_item_Click(object  sender, EventArgs e)
		{
			try
			{
				this.m_element.Validate();
				this.ImageIndex = 2;
				AppConfigSetting appSet=AppConfigSetting.GetInstance();
				string strMsg = "Validate successfully!";
				if (appSet != null) 
				{
					strMsg = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionTool.GetLangTextMSG(appSet.LanguageCaptionDataTable,
						appSet.LanguageCode,
						appSet.ApplicationName,
						"I-2534"),strMsg);
				}
				MsgBox.Show(strMsg,DialogType.Information,"Validation",false,MessageBoxButtons.OK);
			}
			catch (Exception ex)
			{
				MsgBox.Show(ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),DialogType.Error,"Error",false,MessageBoxButtons.OK);
				this.ImageIndex = 7;
			}
		}

		/// <summary>
		/// After the user confirms W-2502, removes the simple type from the schema's Items and then
		/// removes the node from its parent; no SetTypeNode call follows.
		/// </summary>
		private void delete()
		{
			DialogResult result;
			string strMsg = string.Format(ResourceHelper.GetMessage("W-2502"),m_element.Name);
			result = MsgBox.Show(strMsg,DialogType.Question,"Warning",false,MessageBoxButtons.YesNo);
			
			if(result == DialogResult.Yes)
			{
				m_element.SchemaObject.Items.Remove(m_element.SchemaSimpleTypeObject);
				this.Parent.Nodes.Remove(this);
				return;
			}
		}

		private void key_down(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				delete();
			}
		}
	}//End Class
}
