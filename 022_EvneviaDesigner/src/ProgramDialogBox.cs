/*
 * List-picking dialog whose OK button starts disabled and is enabled only while an item is
 * selected. Pressing OK, or double-clicking a selected item, sets DialogResult.OK and closes the
 * form. Captions come from the configured language table when the form loads. GetFormPanel returns
 * null unless a derived dialog overrides it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Evnevia.Designer;
using LoadControlLanguageCaption;
using Evnevia.AppSettingConfiguration;

namespace Evnevia.Designer
{
	public class ProgramDialogBox : System.Windows.Forms.Form
	{
        #region "Member Variables"
        public System.Windows.Forms.ListView listView;
        public FlatButtonControl.FlatButton btnOK;
        public FlatButtonControl.FlatButton btnCancel;
        protected System.Windows.Forms.ToolTip tpCtl;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        public ProgramDialogBox()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
                components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new System.Windows.Forms.ListView();
            this.btnOK = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Location = new System.Drawing.Point(4, 5);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(442, 275);
            this.listView.TabIndex = 0;
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Enabled = false;
            this.btnOK.IsDefaultButton = false;
            this.btnOK.Location = new System.Drawing.Point(282, 288);
            this.btnOK.Name = "btnOK";
            this.btnOK.PenWidth = 3;
            this.btnOK.ShowFocusWhenTabStop = true;
            this.btnOK.Size = new System.Drawing.Size(80, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Ok";
            this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(364, 288);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
            // 
            // ProgramDialogBox
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(450, 326);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.listView);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)0));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgramDialogBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program";
            this.Load += new System.EventHandler(this.ProgramDialogBox_Load);
            this.ResumeLayout(false);

        }
		#endregion
		#region "Overrridable Methods"
		/// <summary>
		/// The debugger steps over this method's body.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		public virtual FormPanel GetFormPanel()
		{
			FormPanel objFormPanel = null;
			return objFormPanel;
		}
		#endregion		
		#region "Events"
		private void btnOK_Click(object sender, System.EventArgs e)
		{	
			// Checked again here so that a click made with no selection leaves the dialog open.
			if (this.listView.SelectedIndices.Count > 0)  
			{			
                this.DialogResult = DialogResult.OK;
                this.Close();
			}							
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{			
			// The designer also gives btnCancel DialogResult.Cancel; this handler sets it and
			// closes the form explicitly.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		private void ProgramDialogBox_Load(object sender, System.EventArgs e)
		{
            this.LoadControlsCaption();
		}
		private void listView_SelectedIndexChanged(object sender, System.EventArgs e)
		{		
			if (this.listView.SelectedIndices.Count > 0)  
				this.btnOK.Enabled = true;    
			else
				this.btnOK.Enabled = false;			
		}
		private void listView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// listView_DoubleClick makes the same check, so a double-click on a selected item can
			// reach btnOK through either handler.
			if (e.Clicks == 2)
			{
				if (this.listView.SelectedIndices.Count > 0)  
					this.btnOK.PerformClick();
			}
		}
        /// <summary>
        /// Unlike FormPanel.LoadControlsCaption there is no try/catch, so an exception from the
        /// caption loader passes out of the Load handler.
        /// </summary>
        private void LoadControlsCaption()
        {
            AppConfigSetting objAppConfigSetting = AppConfigSetting.GetInstance();
            LoadControlLanguageCaption.LoadLanguageCaption objLoadControlLanguageCaption = new LoadControlLanguageCaption.LoadLanguageCaption();
            objLoadControlLanguageCaption.LoadControlResourceText(objAppConfigSetting.LanguageCaptionDataTable, objAppConfigSetting.LanguageCode, this, this.tpCtl, objAppConfigSetting.LanguageCaptionFile);
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            if (this.listView.SelectedIndices.Count > 0)
                this.btnOK.PerformClick();
        }
		#endregion		
	}

}
