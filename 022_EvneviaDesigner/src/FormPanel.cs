/*
 * Base panel for one designer document: it fills its host form, keeps the document's paths in an
 * AppInfo, and runs New, Open, Save, Save As, Close and Delete through file dialogs that it
 * reuses. New and Open both set up the open dialog through SetOpenDialog, then copy the picked
 * file's names into AppInfo. Only Open fills an empty AppInfo.Save, so after New, DoSaveCommand
 * goes through Save As while Save is still empty. The host form is reached through DWinForm: its
 * Header starts GetHeader, and the Delete menu and close command are driven from here. Print and
 * toolbar members are empty virtual hooks, and captions load from the language table when the
 * panel loads.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using Common.StringHelper;
using Common;
using Common.ExceptionHelper;

using Evnevia.AppSettingConfiguration;
using Evnevia.UI.Controls.MsgDialog;

using log4net;
using MineNor.IntegrityValidation;
using MessageBoxComponent;
using Evnevia.UI.Controls.EMenus;
using LoadControlLanguageCaption;


namespace Evnevia.Designer
{
	public class FormPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the current document's paths. Open, Name, FullName and SingleName describe the
		/// picked file; Save is the path used by DoSaveCommand, GetHeader and DoDeleteCommand;
		/// SaveAs becomes the save dialog's suggested file name.
		/// </summary>
		private AppInfo appInfo = new AppInfo();
		private System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
		private System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		private System.Windows.Forms.OpenFileDialog delFileDialog = new System.Windows.Forms.OpenFileDialog();
		/// <summary>
		/// SetOpenDialog copies the default extension and initial folder into this dialog as its
		/// Filter and Path.
		/// </summary>
		private Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox openTreeViewDialog = new Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox();
		private MineNor.IntegrityValidation.EvneviaInfo evneviaInfo = new MineNor.IntegrityValidation.EvneviaInfo();
		private string strHeader = string.Empty;
		private EMenuItemCollection headerMenuItems = new EMenuItemCollection();
        /// <summary>
        /// DoCloseCommand asks about saving only while this is true.
        /// </summary>
        private bool bDirty = false;
        /// <summary>
        /// The initializer runs inside FormPanel's constructor, so the logger is named for
        /// FormPanel even in derived panels.
        /// </summary>
        protected log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region "Constructor"
		public FormPanel()
		{						
			this.SuspendLayout();
			// Fill makes the panel take the whole client area of the form it is placed on; layout
			// is suspended so this and InitializeComponent are applied in one pass.
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoScroll = false;
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.ResumeLayout(false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                if (components != null) components.Dispose();
				iLog = null;
			}
			base.Dispose(disposing);
		}
		#region "Member Variables"
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The file last picked by DoNewCommand or DoOpenCommand; SetNewAppInfo and SetOpenAppInfo
		/// read it, so it must be set before either is called.
		/// </summary>
		private System.IO.FileInfo openFileInfo;
		protected System.Windows.Forms.ToolTip tpCtl;
		protected System.Windows.Forms.ErrorProvider epCtl;
		#endregion
		#region "InitializeComponent"
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.epCtl = new System.Windows.Forms.ErrorProvider();
            this.epCtl.ContainerControl = this;
            //
            // CoreFormPanel
            //
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.Name = "FormPanel";
            this.Load += new System.EventHandler(this.FormPanel_Load);
        }
		#endregion
        #endregion
		#region "Methods"	
		#region	"Virtual Methods"	
        /// <summary>
        /// Passes the configured language table, language code and caption file, together with this
        /// panel and its tooltip, to the caption loader. Any exception is logged under this
        /// method's name and not rethrown, so the panel keeps its designer text.
        /// </summary>
        public virtual void LoadControlsCaption()
        {
            try
            {
                AppConfigSetting objAppConfigSetting = AppConfigSetting.GetInstance();

                LoadControlLanguageCaption.LoadLanguageCaption objLoadControlLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
                objLoadControlLanguageCaption.LoadControlResourceText(objAppConfigSetting.LanguageCaptionDataTable, objAppConfigSetting.LanguageCode, this, this.tpCtl, objAppConfigSetting.LanguageCaptionFile);
                objLoadControlLanguageCaption = null;
            }
            catch (Exception e)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, e, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
		/// <summary>
		/// Picks the file through the open dialog. Cancel returns before AppInfo or the Delete menu
		/// is touched. The program dialog calls it before the panel is put on a DWinForm; the Delete
		/// menu is then left to the host, which keeps it off for a new document.
		/// </summary>
		public virtual System.Windows.Forms.DialogResult DoNewCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			System.Windows.Forms.DialogResult result = new DialogResult();
			SetOpenDialog(strFilter, strDefaultExt, strInitialDir);
			result = this.openFileDialog.ShowDialog();
			if (result == DialogResult.Cancel) 
				return DialogResult.Cancel;
			else
			{
				openFileInfo = new System.IO.FileInfo(this.openFileDialog.FileName);				
				this.SetNewAppInfo();
				if (this.DWinForm != null)
					this.DWinForm.menuItemDel.Enabled = false;
				return result;
			}			
		}
		/// <summary>
		/// Overwrites the four name fields from openFileInfo but leaves Save untouched, and fills
		/// SaveAs only when it is empty, so an earlier Save As target is kept. Example: picking
		/// dir\a.prg gives Name a.prg and SingleName a.
		/// </summary>
		public virtual void SetNewAppInfo()
		{								
			this.appInfo.Open = this.openFileInfo.FullName;
			this.appInfo.Name = this.openFileInfo.Name;
			this.appInfo.FullName = this.openFileInfo.FullName;
			this.appInfo.SingleName = System.IO.Path.GetFileNameWithoutExtension(this.openFileInfo.Name);
			if (CheckNullEmptyString.IsNullEmptyString(this.appInfo.SaveAs))
				this.appInfo.SaveAs = this.openFileInfo.FullName;		
		}		
		
		public virtual System.Windows.Forms.DialogResult DoOpenCommand(string strFilter, string strDefaultExt, string strInitialDir)
		{
			System.Windows.Forms.DialogResult result = new DialogResult();		
			SetOpenDialog(strFilter, strDefaultExt, strInitialDir);
			result = this.openFileDialog.ShowDialog();
			if (result == DialogResult.Cancel) 
				return DialogResult.Cancel;
			else
			{
				openFileInfo = new System.IO.FileInfo(this.openFileDialog.FileName);				
				this.SetOpenAppInfo();
				return result;
			}			
		}		
		/// <summary>
		/// Same as SetNewAppInfo, but it also fills an empty Save, so a later DoSaveCommand does
		/// not open a dialog. A non-empty Save or SaveAs left from earlier is kept unchanged.
		/// </summary>
		public virtual void SetOpenAppInfo()
		{								
			this.appInfo.Open = this.openFileInfo.FullName;
			this.appInfo.Name = this.openFileInfo.Name;
			this.appInfo.FullName = this.openFileInfo.FullName;
			this.appInfo.SingleName = System.IO.Path.GetFileNameWithoutExtension(this.openFileInfo.Name);
			if (CheckNullEmptyString.IsNullEmptyString(this.appInfo.Save))				
				this.appInfo.Save = this.openFileInfo.FullName;			
			if (CheckNullEmptyString.IsNullEmptyString(this.appInfo.SaveAs))			
				this.appInfo.SaveAs = this.openFileInfo.FullName;			
		}		
		public virtual System.Windows.Forms.DialogResult DoSaveCommand()
		{
			System.Windows.Forms.DialogResult result = new DialogResult();			
			// Only an empty Save leads to Save As. When Save is set, the result stays
			// DialogResult.None, the value of new DialogResult().
			if (CheckNullEmptyString.IsNullEmptyString(this.appInfo.Save))	
				result = DoSaveAsCommand(); 						
			return result;
		}
		/// <summary>
		/// A confirmed choice becomes both Save and SaveAs, and the host's Delete menu is turned on
		/// so DoDeleteCommand can act on that path; this step expects the panel to sit on a
		/// DWinForm.
		/// </summary>
		public virtual System.Windows.Forms.DialogResult DoSaveAsCommand()
		{			
			System.Windows.Forms.DialogResult result = new DialogResult();	
			result = this.saveFileDialog.ShowDialog();
			if (result == DialogResult.Cancel) 
				return DialogResult.Cancel;
			else
			{
				this.appInfo.Save = this.saveFileDialog.FileName;
				this.appInfo.SaveAs = this.saveFileDialog.FileName;	
				this.DWinForm.menuItemDel.Enabled = true;
				return result;
			}					
		}
		/// <summary>
		/// Filter and DefaultExt are skipped only for string.Empty, while InitialDirectory is
		/// skipped only for null. The dialog is reused, so skipped values keep whatever they were
		/// set to before.
		/// </summary>
		public virtual void SetSaveDialog(string strFilter, string strDefaultExt, string strInitialDir)
		{
			if (strFilter != string.Empty)
				this.saveFileDialog.Filter = strFilter;
			if (strDefaultExt != string.Empty)
				this.saveFileDialog.DefaultExt = strDefaultExt;
			if (strInitialDir != null)
				this.saveFileDialog.InitialDirectory = strInitialDir;
			// Suggests the current SaveAs path as the file name.
			if (this.appInfo.SaveAs != string.Empty)
				this.saveFileDialog.FileName = this.appInfo.SaveAs;
		}		
		public virtual void DoDeleteCommand()
		{
			this.Delete(this.AppInfo.Save);
		}
		public virtual void DoPrintCommand()
		{
		}
		public virtual void DoPrintPreviewCommand()
		{
		}
		/// <summary>
		/// Starts at No, so a clean panel returns No without asking. A dirty one returns the box's
		/// No or Cancel as given, while Yes is replaced by DoSaveCommand's result.
		/// </summary>
		public virtual System.Windows.Forms.DialogResult DoCloseCommand()
		{
			System.Windows.Forms.DialogResult result = DialogResult.No;
			if (IsDirty)
				result = MsgBox.Show("Do you want to save any changes?", DialogType.Question, "Save", false, MessageBoxButtons.YesNoCancel);
			if (result == DialogResult.Yes) 
				result = DoSaveCommand();			
			return result;
		}	
		/// <summary>
		/// The local strHeader hides the field of the same name; that field is read only through
		/// Header. Example: host Header "Designer", Header "Form" and Save dir\a.prg give "Designer
		/// - Form (a.prg)".
		/// </summary>
		public virtual string GetHeader()
		{
			string strHeader = GetInitialHeader();
			// Trim means a Save made only of spaces adds no file name.
			if (this.AppInfo.Save.Trim() != string.Empty)
			{
				System.IO.FileInfo objFileInfo = new System.IO.FileInfo(this.AppInfo.Save);
                strHeader += " (" + objFileInfo.Name + ")";
			}
			return strHeader;
		}
		public virtual void AddToolBarButtons(System.Windows.Forms.ToolBar toolbar) 
		{
		}
        public virtual void RemoveToolBarButtons(System.Windows.Forms.ToolBar toolbar)
        {
        }
		/// <summary>
		/// Reads the embedded icon named strName and asks for its 10×10 image; the name must match
		/// a manifest resource of the given assembly.
		/// </summary>
		public System.Drawing.Bitmap GetBitmap(System.Reflection.Assembly assembly, string strName)
		{
			System.IO.Stream iostream = assembly.GetManifestResourceStream(strName);
			System.Drawing.Icon icon = new System.Drawing.Icon(iostream, 10, 10);                
			return icon.ToBitmap();
		}
		public System.Windows.Forms.ToolBarButton CreateButton(System.Windows.Forms.ToolBar toolbar, System.Drawing.Bitmap bitmap, int iButtonIndex) 
		{
			return CreateButton(toolbar, bitmap, iButtonIndex, string.Empty);
		}
		/// <summary>
		/// The bitmap is appended to toolbar.ImageList, which must exist, but ImageIndex comes from
		/// iButtonIndex rather than from where the bitmap landed. With three images already in the
		/// list, the caller passes 3 to show the new one.
		/// </summary>
		public System.Windows.Forms.ToolBarButton CreateButton(System.Windows.Forms.ToolBar toolbar, System.Drawing.Bitmap bitmap, int iButtonIndex, string toolTipText)
        {
            System.Windows.Forms.ToolBarButton tbb = new ToolBarButton();            
            tbb.ToolTipText = toolTipText;
            toolbar.ImageList.Images.Add(bitmap);
            toolbar.Buttons.Add(tbb);            
            tbb.ImageIndex = iButtonIndex;            
            return tbb;
        }
        public virtual void HandleAdditionToolBarButtonClick(System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
		}
		/// <summary>
		/// Asks for confirmation first, and No leaves the file alone. A missing file is reported as
		/// an error rather than deleted, and any exception from the delete is caught and shown as a
		/// tracing message.
		/// </summary>
		public void Delete(string strFile)
		{
			string strMessage = "Do you want to delete '" + strFile + "'?";
			if (MsgBox.Show(strMessage, DialogType.Information, "Information", false, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try
				{
						if (System.IO.File.Exists(strFile))
						{
							System.IO.File.Delete(strFile);
							InformationDialog.Show("'" + strFile + "' has been deleted.");
							// Once the file is gone, the host form's own close command runs.
							this.DWinForm.DoCloseCommand();
						}
                        else
                        {
                            ErrorDialog.Show(this.ParentForm, string.Format("'{0}' does not exist.", strFile));                            
                        }
				}
				catch (Exception e)
				{					
					ErrorDialog.Show(this.ParentForm, ExceptionMessageHelper.PrepareTracingExceptionMessage(e));					
				}
			}					
		}
		/// <summary>
		/// Empty arguments leave the reused dialogs as they were. A non-empty extension is copied
		/// to both dialogs, becoming the tree-view dialog's Filter, and a non-empty folder becomes
		/// its Path.
		/// </summary>
		public void SetOpenDialog(string strFilter, string strDefaultExt, string strInitialDir)
		{
			if (strFilter != string.Empty)
				this.openFileDialog.Filter = strFilter;
			if (strDefaultExt != string.Empty) 
			{
				this.openFileDialog.DefaultExt = strDefaultExt;
				this.openTreeViewDialog.Filter = strDefaultExt;				
			}
			if (strInitialDir != string.Empty) 
			{
				this.openFileDialog.InitialDirectory = strInitialDir;
				this.openTreeViewDialog.Path = strInitialDir;				
			}
		}
		#endregion		
		#endregion
		#region	"Properties"  
		public AppInfo AppInfo
		{
			get {return this.appInfo;}
			set {this.appInfo = value;}
		}
		public System.Windows.Forms.OpenFileDialog OpenFileDialog
		{
			get {return this.openFileDialog;}
			set {this.openFileDialog = value;}
		}		
		public System.Windows.Forms.SaveFileDialog SaveFileDialog
		{
			get {return this.saveFileDialog;}
			set {this.saveFileDialog = value;}
		}

		public Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox OpenFileTreeViewDialogBox
		{
			get {return this.openTreeViewDialog;}
			set {this.openTreeViewDialog = value;}
		}
		public System.IO.FileInfo OpenFileInfo
		{
			get {return this.openFileInfo;}
			set {this.openFileInfo = value;}
		}
		public MineNor.IntegrityValidation.EvneviaInfo EvneviaInfo
		{
			get {return this.evneviaInfo;}
			set {this.evneviaInfo = value;}
		}
		public string Header
		{
			get {return this.strHeader;}
			set {this.strHeader = value;}
		}
		public EMenuItemCollection HeaderMenuItems
		{
			get {return this.headerMenuItems;}
			set {this.headerMenuItems = value;}
		}
		/// <summary>
		/// Example: host Header "Designer" and Header "Form" give "Designer - Form".
		/// </summary>
		public string GetInitialHeader()
		{
			return this.DWinForm.Header + " - " + this.Header;
		}
		public DWinForm DWinForm
		{
			get {
				// A null ParentForm casts to null, so a panel not yet placed on a form gets null
				// here.
				if (((DWinForm)this.ParentForm) == null)
					return null;
				else
					return ((DWinForm)this.ParentForm);
			}
		}
		public bool IsDirty
		{
			get {return this.bDirty;}
			set {this.bDirty = value;}
		}       
		#endregion
		#region	"Events"	
		private void FormPanel_Load(object sender, System.EventArgs e)
		{
			// Captions are applied when the panel loads, so they use the language settings in
			// force at that moment.
			this.LoadControlsCaption();
		}
		#endregion

    }
}
