/*
 * Finds the tree node to select after an editor is left. It returns the node itself if it has a
 * PlugInControl, otherwise the first match down its chain of first children, otherwise a match
 * among its following siblings and their first-child chains. If nothing is found or any error
 * occurs, the given node stays selected; a null node gives null.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Data.Xml.SchemaInstances;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	public sealed class PlugInControlHelper
	{
		private PlugInControlHelper()
		{
		}

		public static TreeNode GetNextEditableTreeNode(CTreeNodeBase cNode)
		{
			if (cNode != null){
				CTreeNodeBase nextNode = GetNextEditableNode(cNode);
				if (nextNode != null)
					return nextNode;
				else
					return cNode;
			}
			else
				return null;
		}

		/// <summary>
		/// Checks each following sibling, the sibling itself first and then its first-child chain;
		/// it never climbs to the parent's siblings.
		/// </summary>
		private static CTreeNodeBase CheckNextControlNode(CTreeNodeBase nNode)
		{
			bool found = false;
			CTreeNodeBase chekedNode = null;

			while(!found && (nNode != null)){
				if (nNode.NextNode != null){
					CTreeNodeBase checkNode = (CTreeNodeBase)nNode.NextNode;
					if (checkNode.PlugInControl != null){
						chekedNode = checkNode;
						found = true;
					}else{
						chekedNode = CheckChildNodeControl(checkNode);
						if (chekedNode != null)
							found = true;
					}
				}
				if (!found)
					nNode = (CTreeNodeBase)nNode.NextNode;
			}
			return chekedNode;
		}

		/// <summary>
		/// Follows only first children: e.g. from A, if first child B lacks a control and B's first
		/// child C has one, C is returned; other children of A or B are never examined.
		/// </summary>
		private static CTreeNodeBase CheckChildNodeControl(CTreeNodeBase nNode)
		{
			bool found = false;
			CTreeNodeBase chekedNode = null;
			while(!found && (nNode != null)){
				if (nNode.FirstNode != null){
					CTreeNodeBase checkNode = (CTreeNodeBase)nNode.FirstNode;
					if (checkNode.PlugInControl != null){
						chekedNode = checkNode;
						found = true;
					}
				}
				nNode = (CTreeNodeBase)nNode.FirstNode;
			}
			return chekedNode;
		}

		private static CTreeNodeBase GetNextEditableNode(CTreeNodeBase cNode)
		{
			try{
				CTreeNodeBase nextNode = null;
				if (cNode != null){
					if (cNode.PlugInControl != null)
						return cNode;
					else
					{
						CTreeNodeBase nNode = cNode;
						nextNode = CheckChildNodeControl(nNode);
						if (nextNode == null)
							nextNode = CheckNextControlNode(nNode);
						return nextNode;
					}
				}
				else
					return null;
			}
			catch
			{return null;}
		}
	}
}
