/*
 * Extends the tree view with an attachment folder for digital-signature data, and makes Enter act
 * like a double-click. The folder can be set directly, which creates it on disk when it is
 * missing. It can also be generated as a unique subfolder under the configured base folder.
 */
using System;
using System.IO;
using Common.DirectoryHelper;
using Common.StringHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.Conversion;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using System.Windows.Forms;

namespace Evnevia.Composer.Designer.CTreeViews
{
	/// <summary>
	/// Summary description for CTreeView.
	/// </summary>
	public class CTreeView : ETreeView
	{
		protected string attachmentDSFolder = string.Empty;
		public CTreeView()
		{
		}

		public string AttachmentDSFolder
		{
			get{return attachmentDSFolder;}
			// Creates the folder when a non-empty path does not yet exist. A null or empty value
			// is stored without touching the disk.
			set
			{
				attachmentDSFolder = value;
				if(!CheckNullEmptyString.IsNullEmptyString(attachmentDSFolder) && !Directory.Exists(attachmentDSFolder))
					DirectoryTool.CreateDirectory(attachmentDSFolder);
			}
		}

		public bool IsEmptyAttachmentDSFolder()
		{
			return CheckNullEmptyString.IsNullEmptyString(attachmentDSFolder);
		}

		public bool IsAttachmentDSFolderExisted()
		{
			return !CheckNullEmptyString.IsNullEmptyString(attachmentDSFolder) && Directory.Exists(attachmentDSFolder);
		}

		/// <summary>
		/// Creates a unique subfolder under the base folder via DirectoryTool and stores its full
		/// path in the field directly, bypassing the property setter.
		/// </summary>
		public void ConstructAttachmentDSFolder()
		{
			string reportID = string.Empty;

			string folder = GetDSSignatureFolder();
			DirectoryInfo folderInfo = DirectoryTool.CreateUniqueSubfolder(folder, reportID);		
			this.attachmentDSFolder = folderInfo.FullName;		
			folderInfo = null;
		}

		/// <summary>
		/// Virtual, so a subclass can supply a base folder other than the one in the application
		/// configuration.
		/// </summary>
		protected virtual string GetDSSignatureFolder()
		{
			AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
			return appConfigSetting.AttachmentDigitalSignatureFolder;
		}

		/// <summary>
		/// Enter is replayed as a double-click after the normal key handling.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			
			//Check to see if the enter key has pressed
			if(e.KeyData == System.Windows.Forms.Keys.Enter)
				this.OnDoubleClick(new EventArgs());
		}
	}
}
