/*
 * Busy indicator made of two 32×32 picture boxes placed on the same spot; StartProcess and
 * StopProcess choose which image shows by bringing its box to the front. When given a parent, the
 * control pins itself near the parent's top-right corner and moves again whenever that parent is
 * resized.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.Designer
{
	public class StatusIndicator : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.PictureBox pictureBoxProcessStop;
        private System.Windows.Forms.PictureBox pictureBoxProcess;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public StatusIndicator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StatusIndicator));
            this.pictureBoxProcessStop = new System.Windows.Forms.PictureBox();
            this.pictureBoxProcess = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pictureBoxProcessStop
            // 
            this.pictureBoxProcessStop.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxProcessStop.Image")));
            this.pictureBoxProcessStop.Location = new System.Drawing.Point(0, -6);
            this.pictureBoxProcessStop.Name = "pictureBoxProcessStop";
            this.pictureBoxProcessStop.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxProcessStop.TabIndex = 0;
            this.pictureBoxProcessStop.TabStop = false;
            // 
            // pictureBoxProcess
            // 
            this.pictureBoxProcess.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxProcess.Image")));
            this.pictureBoxProcess.Location = new System.Drawing.Point(0, -6);
            this.pictureBoxProcess.Name = "pictureBoxProcess";
            this.pictureBoxProcess.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxProcess.TabIndex = 1;
            this.pictureBoxProcess.TabStop = false;
            // 
            // StatusIndicator
            // 
            this.Controls.Add(this.pictureBoxProcessStop);
            this.Controls.Add(this.pictureBoxProcess);
            this.Name = "StatusIndicator";
            this.Size = new System.Drawing.Size(32, 26);
            this.ParentChanged += new System.EventHandler(this.StatusIndicator_ParentChanged);
            this.ResumeLayout(false);

        }
		#endregion
        #region "Methods"
        /// <summary>
        /// Only the front box can be seen. The stop image was added first, so it is on top of the
        /// z-order and shows until StartProcess runs.
        /// </summary>
        public void StartProcess()
        {
            this.pictureBoxProcess.BringToFront();
        }
        public void StopProcess()
        {
            this.pictureBoxProcessStop.BringToFront();
        }
        #endregion
        #region "Events"
        private void StatusIndicator_ParentChanged(object sender, System.EventArgs e)
        {
            if (this.Parent != null)
            {
                // Example: a parent 400 pixels wide puts the control at x = 400 − 32 − 8 = 360, y
                // = 1.
                this.Location = new System.Drawing.Point(this.Parent.Width - this.Width - 8, 1);
                this.Parent.SizeChanged += new EventHandler(this.Parent_SizeChanged);
            }
        }
        private void Parent_SizeChanged(object sender, System.EventArgs e)
        {
            // An earlier parent still raises SizeChanged into this handler after the control has
            // moved, so the handler detaches from that sender instead of repositioning.
            if (this.Parent != sender)
            {
                ((Control)sender).SizeChanged -= new EventHandler(this.Parent_SizeChanged);
                return;
            }
            this.Location = new System.Drawing.Point(this.Parent.Width - this.Width - 8, 1);
        }        
        #endregion
    }
}
