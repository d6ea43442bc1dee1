using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Evnevia.Conversion;

namespace Evnevia.UI.Conversion.UI.Gui
{
	/// <summary>
	/// TreeView that fills each directory node only when it is expanded and keeps one icon per file
	/// extension in its own image list.
	/// </summary>
	public class FileTreeView : TreeView
	{
		/// <summary>
		/// Key for the folder icon in _systemIcons. It is an int while extensions are strings, so
		/// it never collides with an extension key.
		/// </summary>
		public static readonly int Folder = 0;
		private bool _showFiles = true;
		private ImageList _imageList = new ImageList();
		/// <summary>
		/// Maps an extension (or Folder) to an index in _imageList.
		/// </summary>
		private Hashtable _systemIcons = new Hashtable();
        private string strFilter = "*.*";
        private string strInputFile = string.Empty;
        private ConversionFilter cnvFilter = null;

		public FileTreeView()
		{
			//Set the TreeView's image list
			this.ImageList = _imageList;
			
			//Tell the system to call FileSystemTreeView_MouseDown when
			//a node is clicked upon. This will give us the ability to set 
			//the selected node based upon a right-button click.
			this.MouseDown += new MouseEventHandler(FileSystemTreeView_MouseDown);
			
			//Tell the system to call FileSystemTreeView_BeforeExpand
			//before the node is expanded
			this.BeforeExpand += new TreeViewCancelEventHandler(FileSystemTreeView_BeforeExpand);

            // Keeps the selected node highlighted while focus is on other controls, such as the
            // dialog buttons.
            this.HideSelection = false;
		}

		public ImageList IconImageList
		{
			get
			{
				return _imageList;
			}
		}

		private void FileSystemTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode node = this.GetNodeAt(e.X, e.Y);
			if (node == null) return;
			
			// Selects on any mouse button, so a right-click also changes the selection.
			this.SelectedNode = node;
		}

		private void FileSystemTreeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// File nodes have no children to load.
			if (e.Node is FileNode) return;

			DirectoryNode node = (DirectoryNode)e.Node; 
			// Children are rebuilt on every expand, so changes on disk show up and earlier nodes
			// are not duplicated.
			node.Nodes.Clear();
			
			node.LoadDirectory();
			if (_showFiles) node.LoadFiles();
		}
		
		public void Load(string directoryPath)
		{
			if (!Directory.Exists(directoryPath))
				throw new DirectoryNotFoundException("Directory Not Found");
			
			_systemIcons.Clear();
			this.Nodes.Clear();
			
			//Load default folder icon
			_systemIcons.Add(Folder, 0);

			//Instantiate and Load the master directory into the TreeView
			DirectoryNode mainNode = new DirectoryNode(this, new DirectoryInfo(directoryPath), strFilter);
			// Expanding raises BeforeExpand, which loads the root's contents.
			mainNode.Expand();
		}

		/// <summary>
		/// Files with the same extension share one icon fetched from the shell once. For example,
		/// with 3 images already in the list, the first ".xml" file adds image 3 and every later
		/// ".xml" reuses it.
		/// </summary>
		public int GetIconImageIndex(string path)
		{
			string extension = Path.GetExtension(path);

			//Check to see if the image collection contains an image 
			//for this extension, using the extension as a key.
			if (!_systemIcons.ContainsKey(extension))
			{
				//If not, add the image to the image list, and add an
				//entry for that extension to the hashtable 
				System.Drawing.Icon fileIcon = FileHelper.GetSmallIcon(path);
				_imageList.Images.Add(fileIcon);

				// The image just appended is at Count - 1.
				_systemIcons.Add(extension, _imageList.Images.Count - 1);
			}
 
			return (int)_systemIcons[Path.GetExtension(path)];
		}

		/// <summary>
		/// Same cache as GetIconImageIndex, but directories share the Folder entry, which Load
		/// already maps to 0.
		/// </summary>
		public int GetIconImageIndex3(string path)
		{
			int icon = 0;

			if (Directory.Exists(path))
			{
				if (!_systemIcons.ContainsKey(Folder))
				{
					Icon fileIcon = FileHelper.GetSmallIcon(path);
					_imageList.Images.Add(fileIcon);
					icon = _imageList.Images.Count - 1;
					_systemIcons.Add(Folder, icon);
				}
				else
					icon = (int)_systemIcons[Folder];
			}
			else
			{
                string ext = Path.GetExtension(path);
                if (!_systemIcons.ContainsKey(ext))
				{
					Icon fileIcon = FileHelper.GetSmallIcon(path);
					_imageList.Images.Add(fileIcon);
					icon = _imageList.Images.Count - 1;
                    _systemIcons.Add(ext, icon);
				}
				else
                    icon = (int)_systemIcons[ext];
			}

			return icon;
		}
		
		public bool ShowFiles
		{
			get { return _showFiles; }
			set { _showFiles = value; }
		}

        /// <summary>
        /// Only read by Load; changing it afterwards does not affect nodes that are already loaded.
        /// </summary>
        public string Filter
        {
            get { return strFilter; }
            set { strFilter = value; }
        }

        public ConversionFilter ConversionFilter
        {
            get { return cnvFilter; }
            set { cnvFilter = value; }
        }

        public string InputFile
        {
            get { return strInputFile; }
            // Also replaces ConversionFilter, overwriting any value set directly.
            set
            {
                strInputFile = value;
                cnvFilter = ConversionFilter.GetConversionFilter(strInputFile);
            }
        }

    }
}
