/*
 * File picker editor for a composer tree node that copies the chosen file into an attachment
 * folder and stores the copied file's path as the node value. The folder comes from the CTreeView,
 * built on first use, or otherwise from application settings through the overridable
 * GetDSSignature. Leaving the control moves the selection to the next editable node.
 */
using System;
using System.Windows.Forms;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MessageControls;
using Common.LoggerHelper;
using System.IO;
using AppSetting = Evnevia.AppSettingConfiguration;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.StringHelper;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls
{
	/// <summary>
	/// Summary description for CTreeViewFileBox.
	/// </summary>
	public class CTreeViewFileBox : TreeViewFileBox
	{
		private const string FileExistInDSFolderMessage = "File: {0} has already existed in {1}, overwrite it ?";
		public CTreeViewFileBox() : base() { base.FileName = true; }
		
		public override void SetValue()
		{
			string desDSFolder = string.Empty;
			if (!CheckNullEmptyString.IsNullEmptyString(this.ControlInputValue)){
				if (this.TreeNode.TreeView is CTreeView){
					CTreeView cTreeView = this.TreeNode.TreeView as CTreeView;
					if (cTreeView.IsEmptyAttachmentDSFolder())
						cTreeView.ConstructAttachmentDSFolder();
					desDSFolder = cTreeView.AttachmentDSFolder;
				}else{
					desDSFolder = GetDSSignature();
				}
				FileInfo srcInfo = new FileInfo(this.ControlInputValue);
				string desFile = FileTool.FilePath(desDSFolder, srcInfo.Name);
				bool copy = true;
				// An existing file at a different path is overwritten only if the user agrees;
				// when the source already is the destination, compared case-insensitively, nothing
				// is copied.
				if (File.Exists(desFile))
					if (string.Compare(this.ControlInputValue, desFile, true) != 0){
						if (QuestionYesNoDialog.Show(string.Format(FileExistInDSFolderMessage, srcInfo.Name, desDSFolder)) == DialogResult.No)
							copy = false;	
					}else
						copy = false;
				if (copy){
					// The folder is created if missing, and File.Copy overwrites any file already
					// there.
					if (!Directory.Exists(desDSFolder)){DirectoryTool.CreateDirectory(desDSFolder);}
					File.Copy(this.ControlInputValue, desFile, true);
				}
				// The value points to the destination even when the copy was skipped, so it may
				// name the file that was already there.
				base.Value = desFile;
			}
			else
				base.Value = String.Empty;
		}

		protected virtual string GetDSSignature()
		{
			AppSetting.AppConfigSetting appConfigSetting = AppSetting.AppConfigSetting.GetInstance();
			return appConfigSetting.AttachmentDigitalSignatureFolder;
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
	}
}
