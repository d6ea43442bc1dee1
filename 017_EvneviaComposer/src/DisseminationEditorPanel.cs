/*
 * Specializes the data editor panel for dissemination data files by hiding two menu items and
 * building the suggested save name. The prefix is the configured country and agent codes joined by
 * dashes. After a confirmed open, the suggested name keeps the opened file's base name with a .dis
 * extension.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Evnevia.Designer;
using Evnevia.Composer;
using Evnevia.Data;
using Evnevia.Composer.Configuration;

namespace Evnevia.Composer
{
	public class DisseminationEditorPanel: DataEditorPanel
	{
		public DisseminationEditorPanel()
		{
			InitializeComponent();
		}
		private void InitializeComponent() 
		{
			this.Header = "Dissemination Data File";
			this.Name = "DisseminationEditorPanel";
			menuItemCheckSign.Visible =false;
			eMenuItem1.Visible =false;
		}

		public override void SetNewAppInfo() 
		{
			base.SetNewAppInfo();
			AppInfo.SaveAs = AppInfo.SingleName + ".dis";
		}
	
		public override void SetSaveDialog(string strFilter, string strDefaultExt, string strInitialDir) 
		{

			CAppConfiguration _oCAppConfiguration = ComposerConfigHelper.GetAppConfiguration();

			// This overwrites any SaveAs set by SetNewAppInfo; codes X and Y with single name Z
			// give "X-Y-Z", with no extension added here.
			AppInfo.SaveAs = _oCAppConfiguration.CCountryCode + "-" + _oCAppConfiguration.CAgentCode + "-" + AppInfo.SingleName;

			
			// The caller's filter, extension and directory are not passed on, so the dialog always
			// shows .dis files in the current working directory.
			base.SetSaveDialog("Dissemination data files (*.dis)|*.dis",	".dis", System.IO.Directory.GetCurrentDirectory());
		}
			
		public override System.Windows.Forms.DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir) 
		{
			System.Windows.Forms.DialogResult _oDialogResult = base.DoOpenCommand(strFilter, strDefaultExt, strInitialDir);
      // Only an OK result rewrites the suggested save name; any other result leaves SaveAs as it
      // was.
      if (_oDialogResult == DialogResult.OK)
      {
        CAppConfiguration _oCAppConfiguration = ComposerConfigHelper.GetAppConfiguration();
        FileInfo oFI = new FileInfo(AppInfo.Open);

        // The suggested name keeps the opened file's base name but swaps its extension for .dis.
        // Only the last extension is swapped, so "a.dat.dat" becomes "a.dat.dis".
        AppInfo.SaveAs = _oCAppConfiguration.CCountryCode + "-" + _oCAppConfiguration.CAgentCode + "-" + "PROJECT_ID-" + Path.GetFileNameWithoutExtension(oFI.Name) + ".dis";
      }
      return _oDialogResult;
		}
	}
}
