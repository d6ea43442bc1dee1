using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Evnevia.Conversion;

namespace Evnevia.UI.Conversion.UI.Gui
{
	/// <summary>
	/// Node for one folder. It attaches itself to its parent (or to the tree as its root) and holds
	/// a fake child, so it shows an expand button until FileTreeView loads its contents.
	/// </summary>
	public class DirectoryNode : TreeNode
	{
		private DirectoryInfo _directoryInfo;
		private FileTreeView _treeView;
		private string _filter;

		/// <summary>
		/// Root node of the tree.
		/// </summary>
		public DirectoryNode(FileTreeView treeView, DirectoryInfo directoryInfo, string filter) : base(directoryInfo.Name)
		{
			_treeView = treeView;
			_directoryInfo = directoryInfo;
			_filter = filter;
			this.ImageIndex = FileTreeView.Folder;
			this.SelectedImageIndex = this.ImageIndex;

			treeView.Nodes.Add(this);
			new FakeChildNode(this);
		}

		/// <summary>
		/// Sub-folder node under parent.
		/// </summary>
		public DirectoryNode(DirectoryNode parent, DirectoryInfo directoryInfo) : base(directoryInfo.Name)
		{
			_treeView = parent.TreeView;
			_directoryInfo = directoryInfo;
			_filter = parent._filter;
			this.ImageIndex = FileTreeView.Folder;
			this.SelectedImageIndex = this.ImageIndex;

			parent.Nodes.Add(this);
			new FakeChildNode(this);
		}

		/// <summary>
		/// Adds a node for each sub-folder.
		/// </summary>
		public void LoadDirectory()
		{
			foreach (DirectoryInfo directoryInfo in _directoryInfo.GetDirectories())
				new DirectoryNode(this, directoryInfo);
		}

		/// <summary>
		/// Adds a node for each file matching the filter; when the tree has a ConversionFilter, only
		/// the files it lets through.
		/// </summary>
		public void LoadFiles()
		{
			// The filter matches names ignoring case, as on Windows, where "*.*" takes every file.
			Regex filter = new Regex("^" + Regex.Escape(_filter == "*.*" ? "*" : _filter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
			FileInfo[] files = Array.FindAll(_directoryInfo.GetFiles(), file => filter.IsMatch(file.Name));
			ConversionFilter cnvFilter = _treeView.ConversionFilter;
			if (cnvFilter != null)
			{
				cnvFilter.Filter(files);
				files = cnvFilter.ConversionFiles;
				if (files == null)
					return;
			}

			foreach (FileInfo file in files)
				new FileNode(this, file);
		}

		public new FileTreeView TreeView
		{
			get { return _treeView; }
		}

		public string FullName
		{
			get { return _directoryInfo.FullName; }
		}
	}
}
