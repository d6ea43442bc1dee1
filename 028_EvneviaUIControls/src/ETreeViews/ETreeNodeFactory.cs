using System;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
	/// <summary>
	/// Adds nodes to and removes them from an ETreeView, keeping its node container in step.
	/// </summary>
	public class ETreeNodeFactory
	{
		/// <summary>
		/// Adds the node as the last child of the node of parentId; Guid.Empty adds it as a root.
		/// </summary>
		public static void AddChildNode(ETreeView treeView, Guid parentId, ETreeNode node)
		{
			GetNodes(treeView, parentId).Add(node);
			Register(treeView, node);
		}

		/// <summary>
		/// Inserts the node at the position among the children of the node of parentId; Guid.Empty
		/// inserts it among the roots.
		/// </summary>
		public static void InsertChildNode(ETreeView treeView, Guid parentId, ETreeNode node, int iPosition)
		{
			GetNodes(treeView, parentId).Insert(iPosition, node);
			Register(treeView, node);
		}

		/// <summary>
		/// Removes the node from the tree.
		/// </summary>
		public static void RemoveNode(ETreeView treeView, ETreeNode node)
		{
			treeView.TreeNodeContainer.Remove(node);
			node.Remove();
		}

		/// <summary>
		/// Removes the node and its whole subtree from the tree.
		/// </summary>
		public static void RemoveNodes(ETreeView treeView, ETreeNode node)
		{
			Unregister(treeView, node);
			node.Remove();
		}

		private static TreeNodeCollection GetNodes(ETreeView treeView, Guid parentId)
		{
			if(parentId == Guid.Empty)
				return treeView.Nodes;

			ETreeNode parent = treeView.TreeNodeContainer[parentId];
			if(parent == null)
				parent = FindNode(treeView.Nodes, parentId);
			return parent.Nodes;
		}

		private static ETreeNode FindNode(TreeNodeCollection nodes, Guid id)
		{
			foreach(TreeNode node in nodes)
			{
				if(node is ETreeNode && ((ETreeNode)node).Id == id)
					return (ETreeNode)node;
				ETreeNode found = FindNode(node.Nodes, id);
				if(found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// Keeps the node and the nodes already under it, and gives each its image.
		/// </summary>
		private static void Register(ETreeView treeView, ETreeNode node)
		{
			treeView.TreeNodeContainer.Add(node);
			node.ChangeImage(node.Image, node.ImageId);
			foreach(TreeNode child in node.Nodes)
				if(child is ETreeNode)
					Register(treeView, (ETreeNode)child);
		}

		private static void Unregister(ETreeView treeView, ETreeNode node)
		{
			treeView.TreeNodeContainer.Remove(node);
			foreach(TreeNode child in node.Nodes)
				if(child is ETreeNode)
					Unregister(treeView, (ETreeNode)child);
		}
	}
}
