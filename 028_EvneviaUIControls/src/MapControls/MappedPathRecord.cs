/*
 * Stores slash- or backslash-separated paths as a TreeView node hierarchy, one node per segment,
 * so shared prefixes share nodes. AddPath builds the branches, and FindMappedPath checks a path
 * from the root down. GetPaths reads back each leaf's FullPath, which Clone replays into a new
 * record.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls
{
	internal class MappedPathRecord : TreeView , ICloneable
	{
		internal MappedPathRecord() : base() {}

		#region Finding path using by source tree context menu.
		internal bool FindMappedPath(string path)
		{
			bool find = false;
			// A null path or an empty tree gives false without splitting.
			if(this.Nodes.Count > 0 && path != null)
			{
				string[] fragments = path.Split('\\','/');
				find = this.FindMappedPath(fragments, this.Nodes, 0);
			}
			return find;
		}
		private bool FindMappedPath(string[] fragments, TreeNodeCollection nodes, int index)
		{
			bool find = false;
			for(int i=0; i<nodes.Count; i++)
			{
				TreeNode node = nodes[i];
				// Each sibling whose text equals the current fragment is tried. A match on the
				// last fragment means the whole path is present, so a prefix of a stored path also
				// counts as found.
				if(node.Text == fragments[index])
				{
					if(index == fragments.Length-1)
						find = true;
					else
						find = this.FindMappedPath(fragments, node.Nodes, index+1);
				}
			}
			return find;
		}
		#endregion


		#region Create path records using by source construct.
		internal void AddPath(string path)
		{
			string[] fragments = path.Split('\\','/');
			this.AddPath(fragments, this.Nodes, 0);
		}
		private TreeNode FindNameInOneLevel(TreeNodeCollection nodes, string name)
		{
			TreeNode retNode = null;
			for(int i=0; i<nodes.Count; i++)
			{
				TreeNode node = nodes[i];
				if(node.Text == name)
				{
					retNode = node;
					break;
				}
			}
			return retNode;
		}
		private void AddPath(string[] fragments, TreeNodeCollection nodes, int index)
		{
			if(index < fragments.Length)
			{
				// An existing child with the same text is reused, so adding "a/b" and then "a/c"
				// gives one "a" node with two children.
				TreeNode node = this.FindNameInOneLevel(nodes,fragments[index]);
				if(node == null)
				{
					node = new TreeNode(fragments[index]);
					nodes.Add(node);
				}
				this.AddPath(fragments, node.Nodes, index+1);
			}
		}
		internal string[] GetPaths()
		{
			string[] paths = null;
			ArrayList path_list = new ArrayList();
			this.GetPaths(this.Nodes, path_list);
			// An empty record returns null rather than an empty array.
			if(path_list.Count > 0)
			{
				paths = new string[path_list.Count];
				int tmp_i = 0;
				for(int i=0; i<path_list.Count; i++)
					paths[tmp_i++] = (string)path_list[i];
			}
			return paths;
		}
		private void GetPaths(TreeNodeCollection nodes, ArrayList paths)
		{
			for(int i=0; i<nodes.Count; i++)
			{
				TreeNode node = nodes[i];
				// Only leaves are reported: after adding "a" and "a/b", the result is just "a\b",
				// joined with the TreeView's path separator.
				if(node.Nodes.Count > 0)
					this.GetPaths(node.Nodes, paths);
				else
					paths.Add(node.FullPath);
			}
		}
		#endregion

		#region ICloneable
		public object Clone()
		{
			string[] paths = this.GetPaths();
			MappedPathRecord clone = new MappedPathRecord();
			for(int i=0; paths!=null && i<paths.Length; i++)
				clone.AddPath(paths[i]);
			return clone;
		}
		#endregion
	}
}
