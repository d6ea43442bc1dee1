/*
 * Tree node that DataSchemaNodeMapper uses for non-root instances that are ComplexInstance or
 * AnyInstance. It loads its embedded bitmap and gets an adapter with no menu items.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.EMenus;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataComplexTreeNode.
	/// </summary>
	public class DataComplexTreeNode : DataTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.DataComplexTreeNodeImage.bmp";
		public DataComplexTreeNode()
		{
			assembly=Assembly.GetExecutingAssembly();
			
			ImageId = "DataComplexTreeNode";
			try {Image=GetImage(assembly,ResourceStreamImageName);} catch {}
			// With an empty item list, ETreeView adds no context menu entries for this node.
			MenuItemsAdapter = new EMenuItemsAdapter();
			
			this.Text = "Complex Node";
		}
	}
}
