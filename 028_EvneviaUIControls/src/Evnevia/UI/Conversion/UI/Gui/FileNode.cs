/*
 * Tree node for a single file, labeled with the file's name. It takes its icon index through the
 * directory node's TreeView and then adds itself to that directory node's children. Its properties
 * read straight from the stored FileInfo.
 */
using System.IO;
using System.Windows.Forms;

using Evnevia.Conversion;
using Evnevia.UI.Conversion;

namespace Evnevia.UI.Conversion.UI.Gui
{
	public class FileNode : TreeNode
	{
		private FileInfo _fileInfo;
		private DirectoryNode _directoryNode;
		
		public FileNode(DirectoryNode directoryNode, FileInfo fileInfo) : base(fileInfo.Name)
		{
			_directoryNode = directoryNode;
			_fileInfo = fileInfo;

			this.ImageIndex = _directoryNode.TreeView.GetIconImageIndex(_fileInfo.FullName);
			// The selected and unselected states share one icon, so selecting the node never swaps
			// its image.
			this.SelectedImageIndex = this.ImageIndex;

			_directoryNode.Nodes.Add(this);
		}

		public string FileName
		{
			get
			{
				return _fileInfo.Name;
			}
		}

		public string FullName
		{
			get
			{
				return _fileInfo.FullName;
			}
		}

		public string Extension
		{
			get
			{
				return _fileInfo.Extension;
			}
		}

		public string Directory
		{
			get
			{
				return _fileInfo.DirectoryName;
			}
		}
	}
}
