/*
 * Tool window that hosts CInfoConfigPanel and cancels its own Closing event until the panel
 * reports that an agent code has been saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.Composer.Configuration {
	/// <summary>
	/// Summary description for InfoConfig.
	/// </summary>
	public class CInfoConfig : System.Windows.Forms.Form {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private CInfoConfigPanel cInfoConfigPanel1;
		/// <summary>
		/// Set by the code that opens this form; the panel's OK handler calls its configuration
		/// dialog after closing the form.
		/// </summary>
		public Evnevia.Designer.DWinForm DWinForm;

		public CInfoConfig() {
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
            this.cInfoConfigPanel1 = new CInfoConfigPanel();
            this.SuspendLayout();
            // 
            // cInfoConfigPanel1
            // 
            this.cInfoConfigPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cInfoConfigPanel1.Location = new System.Drawing.Point(0, 0);
            this.cInfoConfigPanel1.Name = "cInfoConfigPanel1";
            this.cInfoConfigPanel1.Size = new System.Drawing.Size(384, 173);
            this.cInfoConfigPanel1.TabIndex = 0;
            // 
            // CInfoConfig
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(378, 136);
            this.Controls.Add(this.cInfoConfigPanel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CInfoConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configuration";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.InfoConfig_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		private void InfoConfig_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// CheckAgentEmpty returns false while no agent code is recorded, also marking the
			// field, so the close is cancelled.
			if(!cInfoConfigPanel1.CheckAgentEmpty()){
				e.Cancel = true;
			}
		}
	}
}
