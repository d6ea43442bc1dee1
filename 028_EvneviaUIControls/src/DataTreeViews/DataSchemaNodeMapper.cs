/*
 * Builds a tree-view branch that mirrors a schema instance hierarchy. MapTreeNode gets a node type
 * from GetTreeNode and attaches the node under the given parent by Id. When bWithAtt is true it
 * adds one attribute child per attribute instance. It then recurses depth-first into each child
 * instance.
 */
using System.Windows.Forms;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MapControls;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.DataTreeViews
{
	/// <summary>
	/// Summary description for DataSchemaNodeMapper.
	/// </summary>
	public class DataSchemaNodeMapper
	{
		public static DataTreeNodeBase MapTreeNode(DataTreeNodeBase treeNodeParent, SchemaInstance instance,bool bWithAtt)
		{
			DataTreeNodeBase tn = GetTreeNode(instance);
			tn.SchemaInstance = instance;
			tn.Text = instance.Name;
			// Nodes are attached through the parent's TreeView cast to ETreeView, so the parent
			// must already sit in an ETreeView.
			ETreeNodeFactory.AddChildNode((ETreeView)treeNodeParent.TreeView, treeNodeParent.Id, tn);

			if(bWithAtt)
			{
				DataAttributeTreeNode atTn;
				foreach(AttributeInstance at in instance.Attributes)
				{
					atTn = new DataAttributeTreeNode();
					atTn.AttributeInstance = at;
					atTn.IsAttribute = true;
					atTn.Text = at.Key;
					atTn.SchemaInstance = instance;
					ETreeNodeFactory.AddChildNode((ETreeView)treeNodeParent.TreeView, tn.Id, atTn);
					tn.AttributeNodes.Add(atTn);
				}

			}
			// Child elements are mapped after the attributes, so attribute nodes come first under
			// each element.
			foreach(SchemaInstance si in instance.ChildInstances)
				MapTreeNode(tn, si,bWithAtt);
			
			return tn;
		}

		public static DataTreeNodeBase GetTreeNode(SchemaInstance instance)
		{
			// Any instance without a parent counts as the root, whatever its concrete type.
			if(instance.ParentInstance == null)
				
				return new DataElementRootTreeNode();
			
			if(instance is ComplexInstance ||instance is AnyInstance)				
				return new DataComplexTreeNode();
			
			return new DataSimpleContentTreeNode();
		}
	}
}
