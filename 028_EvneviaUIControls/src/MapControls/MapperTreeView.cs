using System;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;

using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.MapControls.NodePoints;

using Evnevia.UI.Controls.EMenus;

namespace Evnevia.UI.Controls.MapControls
{
	#region - class MapperTreeView -
	/// <summary>
	/// TreeView class for MapperForm
	/// </summary>
	public class MapperTreeView : DataTreeView
	{
		#region - Interface WndProc -
		private const int WM_CONTEXTMENU = 0x007B;
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg)
			{
				case WM_CONTEXTMENU:
				{
					SetupPopMenu();
					if( base.ContextMenu != null )
						if(m.LParam.ToInt32() == -1)
						{
							ContextMenu.Show(this, selectedNodePoint);
							return;
						}
					break;
				}
			}
			// Unless the menu was already shown from the keyboard, the base handler still runs
			// after the menu is rebuilt, so the default context menu
			// handling also sees the new menu.
			base.WndProc( ref m );
		}
		#endregion

		#region - Interface OnMouseDown -
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			if( e.Button == MouseButtons.Right )
			{
				SetupPopMenu();
				selectedNodePoint = new Point( e.X, e.Y );
				// Right-click rebuilds the menu and shows it here directly, so the menu text
				// always reflects the current ShowAtt value.
				ContextMenu.Show(this, selectedNodePoint);
			}
		}
		#endregion

		private void InitializeComponent()
		{
		}
		#region - Class Properties -
		private NodePointAdapter nodePointAdapter;
		public NodePointAdapter NodePointAdapter
		{
			get
			{
				return nodePointAdapter;
			}
			set
			{
				nodePointAdapter = value;
			}
		}
		#endregion

		#region - Interface PopMenu -
		public bool ShowAtt;//indicate the status of Attributes so that all nodes can be check.
		private Point selectedNodePoint;
		private EMenuItem menuAtt;

		/// <summary>
		/// SetupPopMenu()
		/// </summary>
		public virtual void SetupPopMenu()
		{
			//dispose old object before creating new one.
			if( menuAtt != null )
			{
				menuAtt.Click -= new EventHandler( menuAtt_Click );
				menuAtt.Dispose();
				menuAtt = null;
			}

			//dispose old object before creating new one.
			if( ContextMenu != null )
			{
				ContextMenu.MenuItems.Clear();
				ContextMenu.Dispose();
				ContextMenu = null;
			}

			ContextMenu = new ContextMenu();

			menuAtt = new EMenuItem();
			menuAtt.Click += new EventHandler( menuAtt_Click );

			//set up pop menu.
			DetermineMenuText();
			ContextMenu.MenuItems.Add( menuAtt );

			Invalidate();	//refresh
		}

		/// <summary>
		/// DetermineMenuText(): Set the menu text based on the setting of "ShowAtt"
		/// </summary>
		protected virtual void DetermineMenuText()
		{
			if(ShowAtt)
				menuAtt.Text = "Hide Attributes";
			else
				menuAtt.Text = "Show Attributes";
		}

		/// <summary>
		/// Show/Hide Attribute info in the treeview by toggling ShowAtt
		/// </summary>
		/// <param name="sender">the control raise this event.</param>
		/// <param name="e">EventArgs</param>
		protected virtual void menuAtt_Click( object sender, EventArgs e )
		{
			MapperPanel mp = Parent as MapperPanel;

			// ShowAtt only toggles when the first root node has children; an empty tree or a
			// childless root always resets it to false.
			if( Nodes != null && Nodes.Count > 0 )
			{
				DataTreeNodeBase dctn = Nodes[0] as DataTreeNodeBase;
				if( dctn != null && dctn.Nodes.Count > 0 )
					ShowAtt = !ShowAtt;
				else
					ShowAtt = false;
			}
			else
				ShowAtt = false;
			
			if( Nodes.Count > 0 )
				ShowAttributes( Nodes[0] as DataTreeNodeBase, ShowAtt);
			// Throws if the parent is not a MapperPanel, because mp is then null.
			mp.CallRePosition();
		}
		#endregion - Interface PopMenu -

		#region - Interface OnAfterCollapse -
		/// <summary>
		/// paint the points
		/// </summary>
		/// <param name="e">TreeViewEventArgs</param>
		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse (e);
			// Connection points are tied to node screen positions, so they must be recomputed
			// whenever expanding, collapsing or scrolling moves rows; nodePointAdapter must be set
			// before any of these events fire. Mono lays out the rows only after this event, so the
			// points are placed once it has.
			BeginInvoke(new MethodInvoker(nodePointAdapter.RePosition));
			Invalidate();
		}
		#endregion

		#region - Interface OnAfterExpand -
		/// <summary>
		/// paint the points
		/// </summary>
		/// <param name="e">TreeViewEventArgs</param>
		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand (e);
			BeginInvoke(new MethodInvoker(nodePointAdapter.RePosition));
			Invalidate();
		}
		#endregion

		#region - Interface OnVScroll -
		/// <summary>
		/// paint the points
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected override void OnVScroll(EventArgs e)
		{
			base.OnVScroll (e);
			nodePointAdapter.RePosition();
			Invalidate();
		}
		#endregion
	}
	#endregion
}
