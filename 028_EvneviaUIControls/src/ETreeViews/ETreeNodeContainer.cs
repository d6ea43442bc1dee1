using System;
using System.Collections;

namespace Evnevia.UI.Controls.ETreeViews
{
	/// <summary>
	/// Keeps the nodes of an ETreeView by their Id, so a parent can be found by its Guid.
	/// </summary>
	public class ETreeNodeContainer
	{
		private Hashtable nodes = new Hashtable();

		public ETreeNodeContainer()
		{
		}

		/// <summary>
		/// Gets the node of the given Id, or null when no such node is kept.
		/// </summary>
		public ETreeNode this[Guid id]
		{
			get{return (ETreeNode)nodes[id];}
		}

		public int Count
		{
			get{return nodes.Count;}
		}

		public void Add(ETreeNode node)
		{
			nodes[node.Id] = node;
		}

		public void Remove(ETreeNode node)
		{
			nodes.Remove(node.Id);
		}

		public bool Contains(Guid id)
		{
			return nodes.ContainsKey(id);
		}

		public void Clear()
		{
			nodes.Clear();
		}
	}
}
