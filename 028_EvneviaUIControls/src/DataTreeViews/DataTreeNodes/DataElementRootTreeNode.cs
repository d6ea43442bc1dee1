/*
 * Tree node that DataSchemaNodeMapper uses for an instance with no parent instance, the top of a
 * mapped schema branch. It carries the embedded root bitmap and an adapter with no menu items.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using Evnevia.UI.Controls.ETreeViews;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.EMenus;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataElementRootTreeNode.
	/// </summary>
	public class DataElementRootTreeNode : DataTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.DataElementRootTreeNodeImage.bmp";
		public DataElementRootTreeNode()
		{
			assembly=Assembly.GetExecutingAssembly();
			this.ImageId = "DataElementRootTreeNode";
			try {Image=GetImage(assembly,ResourceStreamImageName);} catch {}
			this.MenuItemsAdapter = new EMenuItemsAdapter();
			
			// Placeholder label only; the mapper replaces it with the instance name.
			this.Text = "Element Node";
		}
	}
}
