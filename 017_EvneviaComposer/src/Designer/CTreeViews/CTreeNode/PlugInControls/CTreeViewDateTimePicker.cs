/*
 * Date and time picker editor for a composer tree node. When it loses focus, the selection moves
 * on to the next node that carries an editing control, and the tree is redrawn and focused.
 */
using System;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MessageControls;
using Common.LoggerHelper;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	/// <summary>
	/// Summary description for CTreeViewDateTimePicker.
	/// </summary>
	public class CTreeViewDateTimePicker : TreeViewDateTimePicker
	{
		public CTreeViewDateTimePicker()
		{
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			try
			{
				// The empty catch below swallows any error in this step.
				this.TreeNode.TreeView.SelectedNode = PlugInControlHelper.GetNextEditableTreeNode((CTreeNodeBase)this.TreeNode.TreeView.SelectedNode);
				this.TreeNode.TreeView.SelectedNode.EnsureVisible();
				this.TreeNode.TreeView.Invalidate();
				this.TreeNode.TreeView.Focus();
			}
			catch{}
		}
	}
}
