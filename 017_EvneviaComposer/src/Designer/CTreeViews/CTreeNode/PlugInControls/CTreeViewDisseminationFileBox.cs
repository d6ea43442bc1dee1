using System;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MessageControls;
using Common.LoggerHelper;
using System.IO;
using Common.StringHelper;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	/// <summary>
	/// Summary description for CTreeViewDisseminationFileBox.
	/// </summary>
	public class CTreeViewDisseminationFileBox : CTreeViewBinaryFileBox
	{
		public CTreeViewDisseminationFileBox() : base() { base.FileName = true; }

		/// <summary>
		/// Keeps only the file name, e.g. "C:\x\a.pdf" becomes "a.pdf". The file is not copied, and
		/// the base SetValue is not called.
		/// </summary>
		public override void SetValue()
		{
			if (!CheckNullEmptyString.IsNullEmptyString(this.ControlInputValue)){
				FileInfo info = new FileInfo(this.ControlInputValue);
				base.Value = info.Name;
			}
			else
				base.Value = String.Empty;
		}
		protected override void OnLeave(EventArgs e)
		{
			// The base class moves the selection; this keeps that node when it has its own control,
			// else goes on to the next one that has.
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
	}
}
