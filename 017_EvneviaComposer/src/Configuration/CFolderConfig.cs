using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Evnevia.Composer.Configuration {
	/// <summary>
	/// Summary description for FolderConfig.
	/// </summary>
	public class CFolderConfig : System.Windows.Forms.Form {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The opener must set this before OK is pressed. After saving, the panel casts its parent
		/// to this form and calls the configuration dialog through it.
		/// </summary>
		public Evnevia.Designer.DWinForm DWinForm;
		protected CFolderConfigPanel folderConfig = null;

		public CFolderConfig() {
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
            this.folderConfig = new CFolderConfigPanel();
            this.SuspendLayout();
            // 
            // folderConfig
            // 
            this.folderConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.folderConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.folderConfig.Location = new System.Drawing.Point(0, 0);
            this.folderConfig.Name = "folderConfig";
            this.folderConfig.Size = new System.Drawing.Size(706, 112);
            this.folderConfig.TabIndex = 0;
            // 
            // CFolderConfig
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(706, 112);
            this.Controls.Add(this.folderConfig);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CFolderConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schema Folder Configuration";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
