/*
 * Fixed-size dialog with a list view and OK and Cancel flat buttons; neither button sets a
 * DialogResult and no click handlers are attached here, so other code works through the public
 * ListView, btnOK and btnCancel fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common.StringHelper;


namespace Evnevia.Designer
{
	public class InitialDialog : System.Windows.Forms.Form
	{
		
		public FlatButtonControl.FlatButton btnOK;
		public FlatButtonControl.FlatButton btnCancel;
		public ListView ListView;
			
		private System.ComponentModel.Container components = null;

		public InitialDialog()
		{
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

		#region	"Windows Designer"
		private void InitializeComponent()
		{
			this.btnOK = new FlatButtonControl.FlatButton();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.ListView = new System.Windows.Forms.ListView();
			this.SuspendLayout();

			this.btnOK.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((byte)(179)), ((byte)(176)), ((byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(280, 284);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(80, 32);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "&Ok";
			
			this.btnCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((byte)(179)), ((byte)(176)), ((byte)(208)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(368, 284);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";

			this.ListView.Location = new System.Drawing.Point(4, 5);
			this.ListView.Name = "ListView";
			this.ListView.Size = new System.Drawing.Size(444, 272);
			this.ListView.TabIndex = 2;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(454, 324);
			this.Controls.Add(this.ListView);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "InitialDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "InitialDialog";
			this.ResumeLayout(false);
		}		
		#endregion
	}

}
