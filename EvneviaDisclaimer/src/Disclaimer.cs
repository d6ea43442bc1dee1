/*
 * Shows the disclaimer in a fixed-size dialog with two flat buttons and records the user's answer
 * in one flag. Accept sets the flag and then closes the form; Decline, Escape and the close box
 * only close it. Enter presses Accept because it is the form's AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FlatButtonControl;

namespace EvneviaDisclaimer
{
	/// <summary>
	/// The first window of each program: shows the disclaimer and asks the user to accept or decline it.
	/// The program reads <see cref="IsAccepted"/> from its Closing event and opens only when it is true.
	/// </summary>
	public class Disclaimer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by the Accept button; declining or closing the window any other way leaves it false.
		/// </summary>
		private bool isAccepted = false;
		private System.Windows.Forms.Label lblDisclaimer;
		private FlatButtonControl.FlatButton btnAccept;
		private FlatButtonControl.FlatButton btnDecline;
		private System.ComponentModel.IContainer components = null;

		public Disclaimer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// True only after the user has pressed Accept.
		/// </summary>
		public bool IsAccepted
		{
			get
			{
				return isAccepted;
			}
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

		#region Disclaimer.InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblDisclaimer = new System.Windows.Forms.Label();
            this.btnAccept = new FlatButtonControl.FlatButton();
            this.btnDecline = new FlatButtonControl.FlatButton();
            this.SuspendLayout();
            // 
            // lblDisclaimer
            // 
            this.lblDisclaimer.Location = new System.Drawing.Point(16, 16);
            this.lblDisclaimer.Name = "lblDisclaimer";
            this.lblDisclaimer.Size = new System.Drawing.Size(544, 264);
            this.lblDisclaimer.TabIndex = 0;
            this.lblDisclaimer.Text = "Disclaimer: The information, procedures, programs and files of the EVNEVIA Software " +
                "are complied by the Civic Planning Office of Examplia" +
                "(\'the Government\') for facilitating the use of the Works Project " +
                "Information Standard (\'the EVNEVIA\') only. Whilst the Government endeavours to ensu" +
                "re the accuracy, reliability of the EVNEVIA Software, no statement, representation," +
                " warranty or guarantee, express or implied, is given as to its accuracy, reliabil" +
                "ity or appropriateness for using the EVNEVIA Software or the results of the use of t" +
                "he EVNEVIA Software in any particular circumstances. The Government is not responsib" +
                "le for any loss or damage whatsoever arising out of or in connection with the use" +
                " of the EVNEVIA Software, and the consequences of the download and installation of t" +
                "he EVNEVIA Software to users\' computer systems including but not limited to any damag" +
                "e to users\' computer systems and loss or damage to users\' data that results from t" +
                "he download and installation of the EVNEVIA Software. The Government reserves the r" +
                "ight to omit, suspend, edit or update the EVNEVIA Software at any time in its absolu" +
                "te discretion without giving any reason or prior notice. Users are responsible fo" +
                "r making their own assessment of the EVNEVIA Software and are advised to verify the" +
                " accuracy, reliability, appropriateness of such the EVNEVIA Software before using it" +
                ".";
            // 
            // btnAccept
            // 
            this.btnAccept.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnAccept.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnAccept.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnAccept.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAccept.IsDefaultButton = true;
            this.btnAccept.Location = new System.Drawing.Point(392, 288);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.PenWidth = 3;
            this.btnAccept.ShowFocusWhenTabStop = true;
            this.btnAccept.Size = new System.Drawing.Size(80, 32);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "&Accept";
            this.btnAccept.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnAccept_Click);
            // 
            // btnDecline
            // 
            this.btnDecline.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnDecline.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnDecline.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnDecline.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnDecline.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDecline.IsDefaultButton = false;
            this.btnDecline.Location = new System.Drawing.Point(480, 288);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.PenWidth = 1;
            this.btnDecline.ShowFocusWhenTabStop = true;
            this.btnDecline.Size = new System.Drawing.Size(80, 32);
            this.btnDecline.TabIndex = 2;
            this.btnDecline.Text = "&Decline";
            this.btnDecline.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnDecline_Click);
            // 
            // Disclaimer
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnDecline;
            this.ClientSize = new System.Drawing.Size(576, 336);
            this.Controls.Add(this.lblDisclaimer);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.btnDecline);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Disclaimer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Disclaimer";
            this.ResumeLayout(false);

        }
		#endregion Disclaimer.InitializeComponent

		private void btnAccept_Click(object sender, System.EventArgs e)
		{
			// Set before Close so that the Closing handlers of the programs read it as accepted.
			isAccepted = true;
			this.Close();
		}

		private void btnDecline_Click(object sender, System.EventArgs e)
		{
			// Closes without touching isAccepted, so the answer stays false; Escape also ends
			// here, because the form's CancelButton is this button and pressing it raises this
			// Click.
			this.Close();
		}
	}
}
