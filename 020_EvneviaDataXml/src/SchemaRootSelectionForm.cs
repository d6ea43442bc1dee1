/*
 * Dialog that shows the names of schema root elements in a list and lets the user pick one.
 * LoadRoots fills the list, and OK stores the chosen element's name in ResultRoot. Cancel clears
 * ResultRoot.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

namespace Evnevia.Data.Xml
{
	public class SchemaRootSelectionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox listBox;
		private FlatButtonControl.FlatButton btnOK;
		private FlatButtonControl.FlatButton btnCancel;

		private String strRoot = String.Empty;
		private ArrayList roots = null;

		private System.ComponentModel.Container components = null;

		public SchemaRootSelectionForm()
		{
			InitializeComponent();
		}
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

		private void InitializeComponent()
		{
			this.listBox = new System.Windows.Forms.ListBox();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.ItemHeight = 12;
			this.listBox.Location = new System.Drawing.Point(4, 5);
			this.listBox.Name = "listBox";
			this.listBox.Size = new System.Drawing.Size(344, 148);
			this.listBox.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(182, 158);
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
			this.btnCancel.Location = new System.Drawing.Point(264, 158);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(80, 32);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// SchemaRootSelectionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 196);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SchemaRootSelectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Root Element Selection";
			this.ResumeLayout(false);

		}
		public void LoadRoots (ArrayList roots)
		{
			this.roots = roots;
			foreach (object obj in this.roots)
			{
				XmlSchemaElement ele = (XmlSchemaElement) obj;
				this.listBox.Items.Add (ele.Name);
				// Every pass selects the first item, so the first root starts selected. An empty
				// list leaves nothing selected.
				this.listBox.SelectedIndex = 0;
			}
		}
		public string ResultRoot
		{
			get
			{
				return strRoot;
			}
			set
			{
				strRoot = value;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;		
			// The list holds the names in the same order as roots, so the selected index maps
			// straight back to its element. With nothing selected the index is -1, and this lookup
			// throws.
			this.strRoot = ((XmlSchemaElement) roots[this.listBox.SelectedIndex]).Name;
			return;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.strRoot = String.Empty;
		}
	}
}
