/*
 * Tree view that gives each ETreeNode its own context menu, label-edit setting and events. On
 * selection or mouse-down it rebuilds the shared ContextMenu from the node's MenuItemsAdapter and
 * applies the node's AllowEditLabel. Click, double-click, label-edit and selection are forwarded
 * to the node itself. Scrolling, the mouse wheel and resizing reposition the selected node's
 * plug-in control while this tree hosts it. Images are registered in TreeImageContainer, whose
 * ImageList backs the node images.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;

namespace Evnevia.UI.Controls.ETreeViews
{
	public delegate void PaintEventHandler(ETreeView treeView, PaintEventArgs e);

	public delegate void VScrollEventHandler(ETreeView tv, EventArgs e);

	public delegate void HScrollEventHandler(ETreeView tv, EventArgs e);

	/// <summary>
	/// Summary description for ETreeView.
	/// </summary>
	public class ETreeView : TreeView
	{
		private Form parentForm;
		private ETreeNodeContainer treeNodeContainer = new ETreeNodeContainer();
		private ETreeImageContainer treeImageContainer = new ETreeImageContainer();

		public ETreeView()
		{
			// Sharing the container's ImageList lets the indexes that ChangeImage looks up resolve
			// against this tree.
			ImageList = treeImageContainer.ImageList;
			ContextMenu = new ContextMenu();
		}

		#region Properties
		public ETreeNodeContainer TreeNodeContainer
		{
			get{return treeNodeContainer;}
		}

		public ETreeImageContainer TreeImageContainer
		{
			get{return treeImageContainer;}
		}

		public Form ParentForm
		{
			get
			{
				// Without an explicit form, the top-level control is returned when it is a Form.
				// Any other top-level control fails the cast and yields null.
				if(parentForm == null)
					if(TopLevelControl != null)
					{
						try
						{
							return (Form)TopLevelControl;
						}
						catch
						{
							return null;
						}
					}
					else
						return null;
				else
					return parentForm;
			}
			set{parentForm = value;}
		}

		public Control IsTopLevelControl
		{
			get{return TopLevelControl;}
		}
		#endregion

		/// <summary>
		/// Adds the node under the node of parentId; Guid.Empty adds it as a root.
		/// </summary>
		public void AddChildNode(Guid parentId, ETreeNode node)
		{
			ETreeNodeFactory.AddChildNode(this, parentId, node);
		}

		public event PaintEventHandler Paint;
		public event VScrollEventHandler VScroll;//Appear when there is Scroll vertically
		public event VScrollEventHandler HScroll;//Appear when there is Scroll Horizontally

    /// <summary>
    /// Standard Win32 message ids: 276 is WM_HSCROLL and 277 is WM_VSCROLL.
    /// </summary>
    private   int WM_HSRCOLL = 276; // Horizontal scroll
    private   int WM_VSRCOLL = 277; // Vertical scroll

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			if(Paint != null)
				Paint(this, e);
		}
		protected override void OnResize(EventArgs e)
		{
			ReCalculatePluginControlLocation();
			base.OnResize (e);
		}
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Items are cleared first, so a node without adapter items shows an empty menu instead
			// of the previous node's items.
			ContextMenu.MenuItems.Clear();
			
			// Every node is assumed to be an ETreeNode; these casts throw for a plain TreeNode.
			if(((ETreeNode)e.Node).MenuItemsAdapter != null)
				if(((ETreeNode)e.Node).MenuItemsAdapter.MenuItemList.Count > 0)
					ContextMenu.MenuItems.AddRange(((ETreeNode)e.Node).MenuItemsAdapter.MenuItems);

			// Label editing is switched per node, because the TreeView setting applies to the
			// whole control.
			LabelEdit = ((ETreeNode)e.Node).AllowEditLabel;

			base.OnAfterSelect (e);
			((ETreeNode)e.Node).HasSelected(this);
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{ 
			TreeNode nodeAt = GetNodeAt(e.X, e.Y);
			// Selection follows any mouse button, so right-clicking a node selects it and loads
			// its menu. Pressing on empty space sets SelectedNode to null.
			SelectedNode = nodeAt;
			
			ContextMenu.MenuItems.Clear();

			if(nodeAt != null)
			{
				if(((ETreeNode)SelectedNode).MenuItemsAdapter != null)
                    if (((ETreeNode)SelectedNode).MenuItemsAdapter.MenuItemList.Count > 0)
                    {
						ContextMenu.MenuItems.AddRange(((ETreeNode)SelectedNode).MenuItemsAdapter.MenuItems);
                    }
				LabelEdit = ((ETreeNode)SelectedNode).AllowEditLabel;
			}
            // The node's Click is raised on every mouse-button press over it, before base
            // processing.
            if (nodeAt is ETreeNode)
                ((ETreeNode)nodeAt).OnClick(new EventArgs());
			base.OnMouseDown (e);
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			if(SelectedNode is ETreeNode)
				((ETreeNode)SelectedNode).OnDblClick(new EventArgs());
			base.OnDoubleClick (e);
		}
		protected virtual void OnVScroll(EventArgs e)
		{
            // The control is moved only while it is actually among this tree's child controls,
            // that is while it is shown.
            if (SelectedNode != null && ((ETreeNode)SelectedNode).PlugInControl != null && Controls.Contains(((ETreeNode)SelectedNode).PlugInControl))
				((ETreeNode)SelectedNode).RePosition();

			if(VScroll != null)
				VScroll(this, e);
		}
		protected virtual void OnHScroll(EventArgs e)
		{
            ReCalculatePluginControlLocation();

			if(HScroll != null)
				HScroll(this, e);
		}

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ReCalculatePluginControlLocation();
        }
		/// <summary>
		/// Raises the custom events after default processing, so handlers see the tree already
		/// scrolled.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc (ref m);

            if(m.Msg == WM_HSRCOLL) 
                OnHScroll(new EventArgs());
			else if (m.Msg == WM_VSRCOLL)
                OnVScroll(new EventArgs());
		}
		
		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			((ETreeNode)e.Node).OnNodeLabelEdited(e);
			base.OnAfterLabelEdit (e);
		}
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Shared by resize, mouse-wheel and horizontal-scroll handling so that each repositions
		/// the hosted plug-in control the same way.
		/// </summary>
		protected virtual void ReCalculatePluginControlLocation()
		{
            if (SelectedNode != null && ((ETreeNode)SelectedNode).PlugInControl != null && Controls.Contains(((ETreeNode)SelectedNode).PlugInControl))
				((ETreeNode)SelectedNode).RePosition();
		}
	}
}
