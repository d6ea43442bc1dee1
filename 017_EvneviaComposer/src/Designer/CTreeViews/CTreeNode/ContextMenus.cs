/*
 * Builds and maintains the context menu of a node in the composer tree. BuildMenuItems fills the
 * adapter's list from the node's schema: for an ordinary node, an "Optional" header, one "Add"
 * item per child schema, a separator and "Remove"; for a signature node named Signature, at most
 * one "Sign document" item. EnableMenuItems then hides Add items whose schema has reached MaxOccur
 * and disables Remove where removal would break MinOccur. The click handlers edit the value tree,
 * mark the top-level value dirty and update the tree nodes to match.
 */
using System;
using System.Drawing;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Composer.Mapper;
using System.Windows.Forms;
using Common.LoggerHelper;
using System.Reflection;
using Common.ExceptionHelper;
using Common.FileHelper;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode
{
	public class CMenuItem : EMenuItem
	{
		/// <summary>
		/// The child schema this item adds; it stays null for the "Sign document" item, which never
		/// sets it.
		/// </summary>
		private SchemaInstance instance = null;
		public CMenuItem () : base()
		{}

		public SchemaInstance SchemaInstance {get {return instance;} set {instance = value;}}
	}

	public class CMenuItemOptionHeader : EMenuItem
	{
		public CMenuItemOptionHeader()
		{
			base.OwnerDraw = true;
			base.Enabled = false;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.Graphics.FillRectangle(new SolidBrush(Color.CornflowerBlue), e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
			Font font = new Font(e.Font.FontFamily, 11, FontStyle.Bold);
			// Left offset that centers the text, e.g. an item 200 pixels wide with text 60 wide
			// gives 70.
			int width = (e.Bounds.Width - e.Graphics.MeasureString("Optional", font).ToSize().Width) / 2;
			e.Graphics.DrawString("Optional", font, new SolidBrush(Color.White), width , 2);
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = 30;
			e.ItemWidth = 40;
			base.OnMeasureItem (e);
		}
	}

	public class CMenuItemsAdapter : EMenuItemsAdapter
	{
		private log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public CMenuItemsAdapter (ETreeNode treeNode) : base (treeNode)
		{
		}

		public virtual void BuildMenuItems()
		{
			if (!((CTreeNodeBase)base.ParentNode).IsSignature){
				SchemaInstanceCollection col = null;
				col = ((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance.ChildInstances;
				// The header and separator appear only when there is at least one child schema to
				// add; Remove is added either way.
				if (col.Count > 0){
					CMenuItemOptionHeader menuOptionHeader = new CMenuItemOptionHeader();
					base.MenuItemList.Add(menuOptionHeader);
				}
				foreach(SchemaInstance instance in col){
					CMenuItem item = new CMenuItem();
					item.SchemaInstance = instance;
					item.Text = "Add " + instance.Name;
					base.MenuItemList.Add(item);
					item.Click += new EventHandler(item_Click);
				}
				if (col.Count > 0){
					EMenuItem sep = EMenuItem.GetSeparatorItem();
					sep.Id = "RemoveSep";
					base.MenuItemList.Add(sep);
				}

				EMenuItem removeItem = EMenuItem.GetEMenuItem("Remove", "Remove");
				removeItem.Click += new EventHandler(menuItemRemove_Click);
				base.MenuItemList.Add(removeItem);
                
			}
		else if (((CTreeNodeBase)base.ParentNode).ValueInstance.Name == "Signature"){
				SchemaInstanceCollection col = null;
				col = ((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance.ChildInstances;
				// Signing is offered only when no child schema is named Signature, compared
				// trimmed and case-insensitively.
				bool allowSignature = true;
				if ((col != null) && (col.Count > 0))
					foreach(SchemaInstance childSchema in col)
						if (String.Compare(childSchema.Name.Trim(), "Signature", true) == 0)
							allowSignature = false;  

				if (allowSignature){
					CMenuItem item = new CMenuItem();
					item.Text = "Sign document";
					base.MenuItemList.Add(item);
					item.Click += new EventHandler(signature_Click);
				}
			}
		}

		private void signature_Click(object sender, EventArgs e)
		{
			if (sender is CMenuItem){
				DataEditorPanel panel = null;
				try{
					// The panel is reached through the tree view's parent form; a wrong type
					// anywhere in this chain throws and is reported by the catch below.
					panel = (DataEditorPanel)((ComposerFORM)((CTreeView)((TreeNode)base.ParentNode).TreeView).ParentForm).FormPanel;
					if (panel != null)
					{
						bool doSign = false;
						
						// With unsaved changes the user must agree to save; answering No cancels
						// signing.
						if (panel.IsDirty) 
						{
							if (UI.Controls.MsgDialog.QuestionYesNoDialog.Show("Save the xml document before signing digital signature ?") == DialogResult.Yes)
								doSign = true;
						}
						else
							doSign = true;
						
						if (doSign)
						{
							// Signing goes on only after this save returns OK.
							DialogResult result = panel.DoSaveAsCommand(false, false);
							if (result == DialogResult.OK)
							{
								UI.Controls.SignatureControl.SignatureEngine engine = new Evnevia.UI.Controls.SignatureControl.SignatureEngine();
								engine.ResetAttachFiles(((CTreeNodeBase)base.ParentNode).ValueInstance);
								System.Xml.XmlDocument toSignDoc = new System.Xml.XmlDocument();
								// Signs XML rebuilt from the panel's current values, then binds
								// the signed result back into the panel and saves again.
								toSignDoc.LoadXml(panel.BuildXml(true, true));
								if (engine.SignXml(toSignDoc, ((CTreeNodeBase)base.ParentNode).ValueInstance))
								{
									System.Xml.XmlDocument signedDoc = new System.Xml.XmlDocument();
									signedDoc.LoadXml(toSignDoc.InnerXml);
									panel.BindXml(signedDoc);
									panel.DoSaveCommand();
								}
							}
						}
					}
				}
				catch (Exception exception)
				{
					// Errors are logged and listed in the panel; failures while reporting are
					// swallowed, so the handler does not throw.
					try
					{
						Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exception), MethodBase.GetCurrentMethod().Name);
						UI.Controls.MessageControls.ResultMessageCollection errList = new UI.Controls.MessageControls.ResultMessageCollection();
						errList.Add(null, "Xml digital signature error", ExceptionMessageHelper.PrepareTracingExceptionMessage(exception));
						if (panel != null)
							panel.ShowErrorList(errList);
					}
					catch{}
				}
				finally
				{
					try{if (panel != null) panel.ParentForm.Cursor = Cursors.Default;}
					catch{}
				}
			}
		}

		private void item_Click(object sender, EventArgs e)
		{
			if (sender is CMenuItem){
				CMenuItem item = (CMenuItem) sender;
				// Builds the new value and its child values from the item's schema before
				// attaching it under this node.
				ValueInstance value = SchemaParser.BuildValue(item.SchemaInstance);
				SchemaParser.BuildChildValues(value, item.SchemaInstance);
				value.ParentValueInstance = ((CTreeNodeBase)base.ParentNode).ValueInstance;
				value.FindTopLevelValueInstance().IsDirty = true;
				ValueInstanceCollection valueInsCol = ((CTreeNodeBase)base.ParentNode).ValueInstance.ChildValues;
				SchemaInstanceCollection schemaInsCol = ((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance.ChildInstances;
				int index = schemaInsCol.IndexOf(item.SchemaInstance);
				// An empty list takes the value at the end, and the tree node is mapped without an
				// index.
				if (valueInsCol.Count == 0){
					valueInsCol.Add(value);
					CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNodeBase)base.ParentNode, value);
				}else{
					// Try to insert under suitable place
					// If failed, insert on top always
					for (int i=index; i>=0; i--)
					{
						// Walks the schemas from the clicked one back to the first, and for each
						// finds the last existing value with that name, inserting just after it.
						// E.g. with schemas A,B,C and values A,A,C, adding B finds no B, then the
						// last A at 1, so B goes in at 2, giving A,A,B,C.
						SchemaInstance inst = schemaInsCol[i];
						for (int j=valueInsCol.Count-1; j>=0; j--)
						{
							ValueInstance val = valueInsCol[j];
							if (String.Equals(val.Name, inst.Name))
							{
								valueInsCol.Insert(j+1, value);
                                // The value list and the tree use the same index, so both stay in
                                // the same order.
                                CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNodeBase)base.ParentNode, value, j + 1);
								return;
							}
						}
					}
					// No value of this or any earlier schema exists, so the new value goes first.
					valueInsCol.Insert(0, value);
					CSchemaEditorNodeSchemaMapper.MapTreeNode((CTreeNodeBase)base.ParentNode, value, 0);
				}
			}
		}

		private void menuItemRemove_Click(object sender, EventArgs e)
		{
			// After confirmation the value leaves its parent's children, the document is marked
			// dirty and the tree nodes are removed.
			if (ConfirmDialog.ShowRemove(((CTreeNodeBase)base.ParentNode).ValueInstance.Name)){
				((CTreeNodeBase)base.ParentNode).ValueInstance.ParentValueInstance.ChildValues.Remove(((CTreeNodeBase)base.ParentNode).ValueInstance);
				((CTreeNodeBase)base.ParentNode).ValueInstance.FindTopLevelValueInstance().IsDirty = true;
				ETreeNodeFactory.RemoveNodes((ETreeView)base.ParentNode.TreeView, base.ParentNode);
			}
		}
		
		public virtual void EnableMenuItems()
		{
			EnableMax();
			EnableMin();
		}

		private void EnableMin()
		{
			if (!((CTreeNodeBase)base.ParentNode).IsSignature && (base.ParentNode.Parent is CTreeNodeBase)){
				int count = 0;
				// Counts the children of the parent tree node that share this node's schema, this
				// node included.
				foreach(CTreeNodeBase node in ((CTreeNodeBase)base.ParentNode.Parent).Nodes)
					if (node.ValueInstance.SchemaInstance.Equals(((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance))
						count++;
					
				// Remove is disabled when the schema is required and the count is at most
				// MinOccur, e.g. MinOccur 2 with two such siblings; the root node is exempt.
				if (!(base.ParentNode is ElementRootTreeNode) && (((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance.MinOccur > 0) && (count <= ((CTreeNodeBase)base.ParentNode).ValueInstance.SchemaInstance.MinOccur))
					((MenuItem)base.MenuItemList.GetItem("Remove")).Enabled = false;
			}
		}

		private void EnableMax()
		{
			if (!((CTreeNodeBase)base.ParentNode).IsSignature){
				foreach(MenuItem menuItem in base.MenuItemList)
					if (menuItem is CMenuItem){
						CMenuItem item = (CMenuItem)menuItem;
						SchemaInstance instance = item.SchemaInstance;
						int count = 0;
						foreach(CTreeNodeBase node in ((CTreeNodeBase)base.ParentNode).Nodes)
							if (item.SchemaInstance.Equals(node.ValueInstance.SchemaInstance))
								count++;
						// MaxOccur 0 means no limit and leaves visibility as it is; otherwise,
						// e.g. MaxOccur 1 with one matching child hides the item.
						if (instance.MaxOccur != 0)
							if (count >= instance.MaxOccur)
								((MenuItem)item).Visible = false;
							else
								((MenuItem)item).Visible = true;
					}
			}
		}
	}
}
