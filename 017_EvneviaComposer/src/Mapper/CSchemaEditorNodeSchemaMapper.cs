/*
 * Builds designer tree nodes from a ValueInstance hierarchy. GetTreeNode picks the node class.
 * MapTreeNode configures the node, attaches it under the parent in the tree view, and recurses
 * into the child values. The two MapTreeNode overloads differ only in whether the top node is
 * appended or inserted at a position; children are appended in both.
 */
using Evnevia.Composer.Designer.CTreeViews.CTreeNode;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ETreeViews;

namespace Evnevia.Composer.Mapper
{
	/// <summary>
	/// Summary description for CSchemaEditorNodeSchemaMapper.
	/// </summary>
	public class CSchemaEditorNodeSchemaMapper
	{
		/// <summary>
		/// Generate all nodes from a value instance that has no position (appended at the end)
		/// </summary>
		public static void MapTreeNode(CTreeNodeBase treeNodeParent, ValueInstance valueInstance)
		{
			// The node inherits the signature flag from its parent, so once set, the flag covers
			// the whole subtree.
			CTreeNodeBase node = GetTreeNode(valueInstance);
			node.IsSignature = treeNodeParent.IsSignature;

			// A value named Signature starts a signature subtree only when its schema has no child
			// named Signature (trimmed, case-insensitive). A nested schema of that name leaves the
			// inherited flag as it is.
			if(valueInstance.Name == "Signature")
			{
				SchemaInstanceCollection siCollection = valueInstance.SchemaInstance.ChildInstances;
				bool blnFirst = true;
				if(siCollection != null && siCollection.Count > 0)
				{
					foreach(SchemaInstance si in siCollection)
					{
						if(string.Compare(si.Name.Trim(), "Signature", true) == 0)
							blnFirst = false;
					}
				}
				if(blnFirst == true)
					node.IsSignature = true;
			}
			// ValueInstance must be set before SetPlugInControl and ConfigNode, which both read
			// it. Signature nodes get no editor. BuildMenuItems is reached through a cast of the
			// adapter to CMenuItemsAdapter.
			node.ValueInstance = valueInstance;
			if(!node.IsSignature)
				node.SetPlugInControl();
			((CMenuItemsAdapter)node.MenuItemsAdapter).BuildMenuItems();
			node.ConfigNode();

			// The node is added only after it is configured, so it enters the tree with its label,
			// menu and editor ready.
			ETreeNodeFactory.AddChildNode((ETreeView)treeNodeParent.TreeView, treeNodeParent.Id, node);
			
			// ChangeImage runs once for each optional (MinOccur 0) child schema, so it may run
			// several times for one node.
			foreach (SchemaInstance schemaInstance in valueInstance.SchemaInstance.ChildInstances)
				if (schemaInstance.MinOccur == 0)
					node.ChangeImage();

			foreach(ValueInstance valueInstanceSub in valueInstance.ChildValues)
				MapTreeNode(node, valueInstanceSub);
		}

		/// <summary>
		/// Generate all nodes from a value instance placed at the position iPosition
		/// </summary>
		public static void MapTreeNode(CTreeNodeBase treeNodeParent, ValueInstance valueInstance, int iPosition)
		{
			CTreeNodeBase node = GetTreeNode(valueInstance);
			node.IsSignature = treeNodeParent.IsSignature;

			if(valueInstance.Name == "Signature")
			{
				SchemaInstanceCollection siCollection = valueInstance.SchemaInstance.ChildInstances;
				bool blnFirst = true;
				if(siCollection != null && siCollection.Count > 0)
				{
					foreach(SchemaInstance si in siCollection)
					{
						if(string.Compare(si.Name.Trim(), "Signature", true) == 0)
							blnFirst = false;
					}
				}
				if(blnFirst == true)
					node.IsSignature = true;
			}
			node.ValueInstance = valueInstance;
			if(!node.IsSignature)
				node.SetPlugInControl();
			((CMenuItemsAdapter)node.MenuItemsAdapter).BuildMenuItems();
			node.ConfigNode();

			ETreeNodeFactory.InsertChildNode((ETreeView)treeNodeParent.TreeView, treeNodeParent.Id, node, iPosition);

			foreach (SchemaInstance schemaInstance in valueInstance.SchemaInstance.ChildInstances)
				if (schemaInstance.MinOccur == 0)
					node.ChangeImage();

			// Children use the appending overload, so only this top node is placed at iPosition.
			foreach(ValueInstance valueInstanceSub in valueInstance.ChildValues)
				MapTreeNode(node, valueInstanceSub);
		}
		
		/// <summary>
		/// Create a tree node base on a value instance type
		/// </summary>
		/// <returns>Tree node</returns>
		public static CTreeNodeBase GetTreeNode(ValueInstance valueInstance)
		{
			// A value with no parent becomes the Schemas root. Complex and any values become
			// complex nodes. Every other value becomes a simple node with an editor.
			if(valueInstance.ParentValueInstance == null)
				return new ElementRootTreeNode();
			else if(valueInstance is ComplexValue || valueInstance is AnyValue)
				return new ComplexTreeNode();
			else 
				return new SimpleContentTreeNode();
		}
	}
}
