/*
 * Email text box editor for a composer tree node. It stores the first selected account's address
 * as its value and copies that account's name into each sibling node whose schema is named Name.
 * On leaving, it moves the selection to the next editable node.
 */
using System;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MessageControls;
using Common.LoggerHelper;
using Evnevia.UI.Controls.EmailControls;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	/// <summary>
	/// Summary description for CTreeViewEmailTextBox.
	/// </summary>
	public class CTreeViewEmailTextBox : TreeViewEmailTextBox
	{
		public CTreeViewEmailTextBox()
		{
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			try
			{
				this.TreeNode.TreeView.SelectedNode = PlugInControlHelper.GetNextEditableTreeNode((CTreeNodeBase)this.TreeNode.TreeView.SelectedNode);
				this.TreeNode.TreeView.SelectedNode.EnsureVisible();
				this.TreeNode.TreeView.Invalidate();
				this.TreeNode.TreeView.Focus();
			}
			catch{}
		}

		public override void SetValue()
		{
			// Only the first account is used, because the loop breaks on the second; a null or
			// empty selection leaves the value unchanged.
			bool isFirstSharedAccount = true;
			if (base.SelectedAccounts != null){
				foreach(EmailAccount account in base.SelectedAccounts)
					if (isFirstSharedAccount){
						base.StringValue = account.Email;
						// Every sibling must be a CTreeNodeBase; each one whose simple schema is
						// named Name gets the account name and is refreshed by ConfigNode.
						foreach(CTreeNodeBase node in ((TreeNode)this.TreeNode).Parent.Nodes)
							if ((node.ValueInstance.SchemaInstance is SimpleInstance)  && (((SchemaInstance)(SimpleInstance)node.ValueInstance.SchemaInstance).Name == "Name")){
								node.ValueInstance.Value = account.Name;
								node.ConfigNode();
							}
						isFirstSharedAccount = false;
					}
					else{
						break;
					}
			}
		}
	}
}
