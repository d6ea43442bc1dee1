/*
 * Modal dialog for picking one file from a FileTreeView rooted at a chosen folder. Show stores the
 * folder and filter and then runs ShowDialog. On Load the dialog localizes its captions, passes
 * the filter and input file to the tree, and loads the folder, or closes and throws if the folder
 * is missing. Selecting a file node fills FileName, FullName, Extension and Directory and enables
 * OK, while a double click on a file node presses OK.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using FlatButtonControl;
using log4net;
using Common.LoggerHelper;
using Evnevia.Conversion;
using Evnevia.AppSettingConfiguration;
using LoadControlLanguageCaption;

namespace Evnevia.UI.Conversion.UI.Gui
{
	public class OpenFileTreeViewDialogBox : System.Windows.Forms.Form
	{
		private Gui.FileTreeView eFileTreeView1;
		private FlatButtonControl.FlatButton btnOK;
		private FlatButtonControl.FlatButton btnCancel;
        private ImageList imageList1;
	    private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip tpCtl;

        private string strFilter = "*.*";
        private string strPath = string.Empty;
        private string strFileName = string.Empty;
        private string strExtension = string.Empty;
        private string strFullName = string.Empty;
        private string strDirectory = string.Empty;
        private string strInputFile = string.Empty;

        private ILog iLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		
		public OpenFileTreeViewDialogBox()
		{
			InitializeComponent();
			
			// Copies the bundled images into the tree's image list in order. FileTreeView.Load
			// maps its Folder key to index 0, so the first image copied here is the one stored for
			// that key, and icons looked up later are appended after these images.
			for (int i = 0; i < imageList1.Images.Count; i++)
				this.eFileTreeView1.IconImageList.Images.Add(imageList1.Images[i]);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OpenFileTreeViewDialogBox));
            this.eFileTreeView1 = new Gui.FileTreeView();
            this.btnOK = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // eFileTreeView1
            // 
            this.eFileTreeView1.ConversionFilter = null;
            this.eFileTreeView1.Filter = "*.*";
            this.eFileTreeView1.HideSelection = false;
            this.eFileTreeView1.InputFile = "";
            this.eFileTreeView1.Location = new System.Drawing.Point(8, 9);
            this.eFileTreeView1.Name = "eFileTreeView1";
            this.eFileTreeView1.ShowFiles = true;
            this.eFileTreeView1.Size = new System.Drawing.Size(416, 360);
            this.eFileTreeView1.TabIndex = 0;
            this.eFileTreeView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.eFileTreeView1_MouseDown);
            this.eFileTreeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.eFileTreeView1_AfterSelect);
            // 
            // btnOK
            // 
            this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.IsDefaultButton = true;
            this.btnOK.Location = new System.Drawing.Point(272, 378);
            this.btnOK.Name = "btnOK";
            this.btnOK.PenWidth = 3;
            this.btnOK.ShowFocusWhenTabStop = true;
            this.btnOK.Size = new System.Drawing.Size(75, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Ok";
            this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(352, 378);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(75, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OpenFileTreeViewDialogBox
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.eFileTreeView1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OpenFileTreeViewDialogBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open";
            this.Load += new System.EventHandler(this.EOpenFileTreeViewDialogBox_Load);
            this.ResumeLayout(false);

		}
		#endregion
		
		#region Event handlers
		/// <summary>
		/// Sets the root folder and filter so the Load handler sees them. Despite its name, it is
		/// modal and returns the dialog's result.
		/// </summary>
		public DialogResult Show(string strPath, string strFilter)
		{
			this.strPath = strPath;
			this.strFilter = strFilter;
			
			return this.ShowDialog();
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // AfterSelect disables OK whenever a non-file node is selected, so this check stops
            // the dialog from closing with OK while a directory is selected.
            if (btnOK.Enabled)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
        }
        #endregion
        /// <summary>
        /// LoadControlsCaption
        /// </summary>
        private void LoadControlsCaption()
        {
            // Applies localized captions to the form's controls and tooltip from the app settings.
            // Any failure is logged, and the controls keep their designer text.
            try
            {
                AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
                LoadLanguageCaption loadLanguageCaption = new LoadLanguageCaption();
                loadLanguageCaption.LoadControlResourceText(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode,
                    this, this.tpCtl, appConfigSetting.LanguageCaptionFile);
                loadLanguageCaption = null;
            }
            catch (Exception exp)
            {
                Log4NetHelper.WriteExceptionLog(iLog, exp, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        #region Event handlers
        private void EOpenFileTreeViewDialogBox_Load(object sender, System.EventArgs e)
        {
            LoadControlsCaption();

            // Both values must reach the tree before it loads. Setting InputFile also recomputes
            // the tree's conversion filter.
            eFileTreeView1.Filter = strFilter;
            eFileTreeView1.InputFile = strInputFile;

            // A missing folder closes the form and throws, so the tree is never loaded.
            if (!System.IO.Directory.Exists(this.Path))
            {
                this.Close();
                throw new Exception("Directory: '" + this.Path + "' does not exist. Please select the evnevia schema working folder.");
            }

            eFileTreeView1.Load(this.Path);
        }

		private void eFileTreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Only file nodes produce a result. Any other node clears all four result fields, so
			// they never describe a previously selected file.
			if (e.Node is FileNode)
			{
				btnOK.Enabled = true; 
				FileNode fileNode = (FileNode)e.Node;

                strFileName = fileNode.FileName;
				strExtension = fileNode.Extension;
				strFullName = fileNode.FullName;
				strDirectory = fileNode.Directory;
			}
			else
			{
				btnOK.Enabled = false;

				strFileName = string.Empty;
				strExtension = string.Empty;
				strFullName = string.Empty;
				strDirectory = string.Empty;
			}
		}

		private void eFileTreeView1_MouseDown(object sender, MouseEventArgs e)
		{
			// Two clicks on a file node act as pressing OK, which still closes the dialog only if
			// OK is enabled.
			if (e.Clicks == 2)
			{
				TreeNode node = eFileTreeView1.GetNodeAt(e.X, e.Y);
				if (node is FileNode)
					btnOK.PerformClick();
			}
		}	
		#endregion

		#region public properties 
		public string Filter
		{
			get
			{
				return strFilter;
			}
			set
			{
				strFilter = value;
			}
		}

		public string Path
		{
			get
			{
				return strPath;
			}
			set
			{
				strPath = value;
			}
		}

		public string FileName
		{
			get
			{
				return strFileName;
			}
		}

		public string Extension
		{
			get
			{
				return strExtension;
			}
		}

		public string FullName
		{
			get
			{
				return strFullName;
			}
		}

		public string Directory
		{
			get
			{
				return strDirectory;
			}
		}

        /// <summary>
        /// The tree receives this value only during Load, so setting it after the form has loaded
        /// does not change the tree's conversion filter.
        /// </summary>
        public string InputFile
        {
            get { return strInputFile; }
            set { strInputFile = value; }
        }
		#endregion
    }
}
