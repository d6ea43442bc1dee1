/*
 * Stacks the label, image, table, line and dummy select buttons at 20-pixel steps in a scrolling
 * white panel and keeps each button as wide as the panel. InitializeComponent replaces each
 * button's image with one from the group's resources and captions the dummy button Dummy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWritterSelectButtons
{
	/// <summary>
	/// Summary description for ReportWriterSelectButtonGroup.
	/// </summary>
	public class ReportWriterSelectButtonGroup : System.Windows.Forms.UserControl
	{
		private ReportWriterImageSelectButton reportWriterImageSelectButton;
		private ReportWriterLabelSelectButton reportWriterLabelSelectButton;
		private ReportWriterLineSelectButton reportWriterLineSelectButton;
		private ReportWriterTableSelectButton reportWriterTableSelectButton;
		/// <summary>
		/// Designer container; Dispose releases it when present.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ReportWriterDummySelectButton reportWriterDummySelectButton;

		public ReportWriterSelectButtonGroup()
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
				if(components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		
		}

		#region Component Designer generated code
		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReportWriterSelectButtonGroup));
            this.reportWriterImageSelectButton = new ReportWriterImageSelectButton();
            this.reportWriterLabelSelectButton = new ReportWriterLabelSelectButton();
            this.reportWriterLineSelectButton = new ReportWriterLineSelectButton();
            this.reportWriterTableSelectButton = new ReportWriterTableSelectButton();
            this.reportWriterDummySelectButton = new ReportWriterDummySelectButton();

            this.SuspendLayout();
            // 
            // reportWriterImageSelectButton
            // 
            this.reportWriterImageSelectButton.BackColor = System.Drawing.SystemColors.Control;
            this.reportWriterImageSelectButton.CurrentType = "ReportWriterSelectButton";
            this.reportWriterImageSelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reportWriterImageSelectButton.Image = ((System.Drawing.Image)(resources.GetObject("reportWriterImageSelectButton.Image")));
            this.reportWriterImageSelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportWriterImageSelectButton.Location = new System.Drawing.Point(0, 20);
            this.reportWriterImageSelectButton.Name = "reportWriterImageSelectButton";
            this.reportWriterImageSelectButton.Size = new System.Drawing.Size(176, 20);
            this.reportWriterImageSelectButton.TabIndex = 1;
            this.reportWriterImageSelectButton.Text = "Image";
            // 
            // reportWriterLabelSelectButton
            // 
            this.reportWriterLabelSelectButton.BackColor = System.Drawing.SystemColors.Control;
            this.reportWriterLabelSelectButton.CurrentType = "ReportWriterSelectButton";
            this.reportWriterLabelSelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reportWriterLabelSelectButton.Image = ((System.Drawing.Image)(resources.GetObject("reportWriterLabelSelectButton.Image")));
            this.reportWriterLabelSelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportWriterLabelSelectButton.Location = new System.Drawing.Point(0, 0);
            this.reportWriterLabelSelectButton.Name = "reportWriterLabelSelectButton";
            this.reportWriterLabelSelectButton.Size = new System.Drawing.Size(176, 20);
            this.reportWriterLabelSelectButton.TabIndex = 2;
            this.reportWriterLabelSelectButton.Text = "Label";
            // 
            // reportWriterLineSelectButton
            // 
            this.reportWriterLineSelectButton.BackColor = System.Drawing.SystemColors.Control;
            this.reportWriterLineSelectButton.CurrentType = "ReportWriterSelectButton";
            this.reportWriterLineSelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reportWriterLineSelectButton.Image = ((System.Drawing.Image)(resources.GetObject("reportWriterLineSelectButton.Image")));
            this.reportWriterLineSelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportWriterLineSelectButton.Location = new System.Drawing.Point(0, 60);
            this.reportWriterLineSelectButton.Name = "reportWriterLineSelectButton";
            this.reportWriterLineSelectButton.Size = new System.Drawing.Size(176, 20);
            this.reportWriterLineSelectButton.TabIndex = 4;
            this.reportWriterLineSelectButton.Text = "Line";
            // 
            // reportWriterTableSelectButton
            // 
            this.reportWriterTableSelectButton.BackColor = System.Drawing.SystemColors.Control;
            this.reportWriterTableSelectButton.CurrentType = "ReportWriterSelectButton";
            this.reportWriterTableSelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reportWriterTableSelectButton.Image = ((System.Drawing.Image)(resources.GetObject("reportWriterTableSelectButton.Image")));
            this.reportWriterTableSelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportWriterTableSelectButton.Location = new System.Drawing.Point(0, 40);
            this.reportWriterTableSelectButton.Name = "reportWriterTableSelectButton";
            this.reportWriterTableSelectButton.Size = new System.Drawing.Size(176, 20);
            this.reportWriterTableSelectButton.TabIndex = 5;
            this.reportWriterTableSelectButton.Text = "Table";
            // 
            // reportWriterDummySelectButton
            // 
            this.reportWriterDummySelectButton.BackColor = System.Drawing.SystemColors.Control;
            this.reportWriterDummySelectButton.CurrentType = "ReportWriterSelectButton";
            this.reportWriterDummySelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.reportWriterDummySelectButton.Image = ((System.Drawing.Image)(resources.GetObject("reportWriterDummySelectButton.Image")));
            this.reportWriterDummySelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.reportWriterDummySelectButton.Location = new System.Drawing.Point(0, 80);
            this.reportWriterDummySelectButton.Name = "reportWriterDummySelectButton";
            this.reportWriterDummySelectButton.Size = new System.Drawing.Size(176, 20);
            this.reportWriterDummySelectButton.TabIndex = 6;
            this.reportWriterDummySelectButton.Text = "Dummy";
            // 
            // ReportWriterSelectButtonGroup
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.reportWriterDummySelectButton,
                                                                          this.reportWriterTableSelectButton,
                                                                          this.reportWriterLineSelectButton,
                                                                          this.reportWriterLabelSelectButton,
                                                                          this.reportWriterImageSelectButton});
            this.Name = "ReportWriterSelectButtonGroup";
            this.Size = new System.Drawing.Size(192, 192);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Every child is stretched to the panel's width before the base handler runs, so for a
		/// panel 192 pixels wide each button becomes 192 pixels wide.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			foreach(Control C in Controls)
				C.Width=Width;
			base.OnSizeChanged (e);
		}
	}
}
