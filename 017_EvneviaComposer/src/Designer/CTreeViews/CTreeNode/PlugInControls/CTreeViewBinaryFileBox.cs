using System;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Data.Xml.AttributeValues;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MessageControls;
using Common.LoggerHelper;
using System.IO;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	/// <summary>
	/// Summary description for CTreeViewBinaryFileBox.
	/// </summary>
	public class CTreeViewBinaryFileBox : TreeViewFileBox
	{
		/// <summary>
		/// FileName false is set here; the dissemination box below sets it to true instead.
		/// </summary>
		public CTreeViewBinaryFileBox() : base() { base.FileName = false; }
		/// <summary>
		/// After leaving the editor, selection moves to the next editable node and the tree gets
		/// focus back, so focus keeps moving field by field.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave (e);
			// Errors are swallowed, for example when there is no selected node or it is not a
			// CTreeNodeBase, so losing focus never throws.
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

	/// <summary>
	/// Also keeps the node's "fileName" and "format" attributes in step with the chosen file.
	/// </summary>
	public class CTreeViewCCTBinaryFileBox : CTreeViewBinaryFileBox
	{
		private const string FileNameKey = "fileName";
		private const string FormatKey = "format";
		public CTreeViewCCTBinaryFileBox() : base() {}
		public override void ClearValue()
		{
			// Attribute keys are matched trimmed and without regard to case.
			base.ClearValue();
			if (this.TreeNode is CTreeNodeBase){
				AttributeValueCollection attrValues = ((CTreeNodeBase)this.TreeNode).ValueInstance.AttributeValues;
				foreach(AttributeValue value in attrValues)
					if (String.Compare(value.Key.Trim(), FileNameKey, true) == 0)
						value.Value = String.Empty;
					else if (String.Compare(value.Key.Trim(), FormatKey, true) == 0)
						value.Value = String.Empty;
			}
		}

		public override void SetValue()
		{
			base.SetValue();
			// With no file chosen the content already held is kept, and so are these attributes.
			if (this.TreeNode is CTreeNodeBase && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.ControlInputValue)){
				AttributeValueCollection attrValues = ((CTreeNodeBase)this.TreeNode).ValueInstance.AttributeValues;
				// For "C:\x\report.pdf" this gives fileName "report" and format ".pdf".
				FileInfo info = (this.ControlInputValue == null || this.ControlInputValue.Trim().Length == 0) ? null : new FileInfo(this.ControlInputValue);
				string fileName = info == null ? String.Empty : info.Name;
				// Only the last extension is removed, so "a.pdf.pdf" ends up as "a.pdf".
				if (info != null)
					fileName = Path.GetFileNameWithoutExtension(fileName);
				foreach(AttributeValue value in attrValues)
					if (String.Compare(value.Key.Trim(), FileNameKey, true) == 0)
						value.Value = fileName;
					else if (String.Compare(value.Key.Trim(), FormatKey, true) == 0)
						value.Value = info == null ? String.Empty : info.Extension;
			}
		}
		protected override void OnLeave(EventArgs e)
		{
			// The base class already moves to the next node; this keeps that node when it has its
			// own control, else goes on to the next one that has.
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
