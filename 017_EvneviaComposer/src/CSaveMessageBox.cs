/*
 * Modal save confirmation with a fixed-size tool window, a message label and two flat buttons.
 * Each button's click handler sets the form's DialogResult and then closes it. A caller using
 * ShowDialog reads the user's choice from the return value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.Composer
{
	/// <summary>
	/// Confirmation shown before a compliant data file is saved, while Custom Information asks for
	/// it (CAppConfiguration.CShowMessage): OK saves, Cancel keeps the document unsaved.
	/// </summary>
	public class CSaveMessageBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private FlatButtonControl.FlatButton btnOK;
		private FlatButtonControl.FlatButton btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CSaveMessageBox()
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
			// Components are released only on an explicit Dispose, not from the finalizer path.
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(344, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "The EVNEVIA compliant data file will be saved. Press OK to save it or Cancel to go back to the editor.";
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.IsDefaultButton = true;
			this.btnOK.Location = new System.Drawing.Point(188, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "&Ok";
			this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(272, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// CSaveMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(360, 100);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblMessage);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CSaveMessageBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Evnevia Compliant Data File";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Setting the result before Close makes ShowDialog return OK to the caller.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel is returned, so the caller leaves the document unsaved.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
