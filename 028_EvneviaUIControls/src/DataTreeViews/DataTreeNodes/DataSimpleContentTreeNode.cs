/*
 * Tree node that DataSchemaNodeMapper uses for non-root instances that are neither ComplexInstance
 * nor AnyInstance. It shows its embedded bitmap and gets an adapter with no menu items.
 */
using System.Windows.Forms;
using System.Drawing;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.EMenus;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataSimpleContentTreeNode.
	/// </summary>
	public class DataSimpleContentTreeNode : DataTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.DataSimpleContentTreeNodeImage.bmp";
		public DataSimpleContentTreeNode()
		{
			ImageId = "DataSimpleContentTreeNode";
			// assembly is set by the DataTreeNodeBase constructor, which runs before this body.
			try {Image=GetImage(assembly,ResourceStreamImageName);} catch {}
			MenuItemsAdapter = new EMenuItemsAdapter();
			this.Text = "Simple Node";
		}
	}
}
