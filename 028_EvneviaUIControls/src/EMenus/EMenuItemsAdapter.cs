/*
 * Holds the menu items a tree node offers, together with the node they act on. ETreeView copies
 * MenuItems into its shared context menu whenever a node is selected or pressed with the mouse.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Evnevia.UI.Controls.ETreeViews;

namespace Evnevia.UI.Controls.EMenus
{
	/// <summary>
	/// Holds the context menu items that belong to a tree node.
	/// </summary>
	public class EMenuItemsAdapter : Component
	{
		private ETreeNode node;
		private EMenuItemCollection menuItemList = new EMenuItemCollection();

		public EMenuItemsAdapter()
		{
		}

		/// <summary>
		/// The parameterless constructor leaves ParentNode null, so ParentForm throws until a node
		/// is assigned.
		/// </summary>
		public EMenuItemsAdapter(ETreeNode node)
		{
			this.node = node;
		}

		public void DisableItems()
		{
			foreach(EMenuItem item in menuItemList)
				item.Enabled = false;
		}

		public void EnableItems()
		{
			foreach(EMenuItem item in menuItemList)
				item.Enabled = true;
		}

		#region Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EMenuItemCollection MenuItemList
		{
			get{return menuItemList;}
			set{menuItemList = value;}
		}

		[Browsable(false)]
		public EMenuItem[] MenuItems
		{
			get
			{
				// Builds a new array on every call, so changes to the returned array do not touch
				// MenuItemList.
				EMenuItem[] items = new EMenuItem[MenuItemList.Count];
				for(int i = 0; i < MenuItemList.Count; i++)
					items[i] = MenuItemList[i];
				return items;
			}
		}

		[Browsable(false)]
		public ETreeNode ParentNode
		{
			get{return node;}
			set{node = value;}
		}

		[Browsable(false)]
		public Form ParentForm
		{
			get{return ParentNode.ParentForm;}
		}
		#endregion
	}
}
