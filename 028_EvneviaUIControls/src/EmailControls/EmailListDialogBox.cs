/*
 * A modal address-book picker. On Load it fills the group drop-down from EmailList.GroupList and
 * selects the first group, which in turn lists that group's accounts by name and email. The chosen
 * accounts are kept in selectAccounts, which is cleared on every group change and filled either by
 * the Ok button or by a double-click on a row. Callers read the result through SelectedAccounts
 * after the form closes. EmailList must be assigned before the form loads, because the controls
 * are built only once, during Load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;



namespace Evnevia.UI.Controls.EmailControls
{
	/// <summary>
	/// Dialog box for selecting email accounts from the address book.
	/// </summary>
	public class EmailListDialogBox : System.Windows.Forms.Form
	{
		#region Constants
		/// <summary>
		/// Texts that LoadControlsTooltip attaches to the controls when the form loads.
		/// </summary>
		private const string ComboEmailGroupTooltip = "Select an email address group";
		private const string ListEmailTooltip		= "Select an email address";
		private const string OkButtonTooltip		= "Accept the selection";
		private const string CancelButtonTooltip	= "Cancel the selection";
		#endregion

		#region User Interface
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private FlatButtonControl.FlatButton btnOK;
		private FlatButtonControl.FlatButton btnCancel;
		#endregion

		#region Private Members
		private System.Windows.Forms.ListView listViewAccount;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderEmail;
		/// <summary>
		/// Starts as a fresh EmailList, so the dialog still has a list to read if the property is
		/// never set.
		/// </summary>
		private EmailList	 emailList = new EmailList();
		private EmailAccount[] selectAccounts = null;
		private System.Windows.Forms.ComboBox cbGroups;
		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;	// Required for tooltip

		#endregion
		/// <summary>
		/// Default Constructor
		/// </summary>

		public EmailListDialogBox()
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
			if( disposing )
			{
				if (components != null)
					components.Dispose();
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.listViewAccount = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEmail = new System.Windows.Forms.ColumnHeader();
			this.cbGroups = new System.Windows.Forms.ComboBox();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 19);
			this.label1.TabIndex = 2;
			this.label1.Text = "Groups :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(4, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 18);
			this.label2.TabIndex = 3;
			this.label2.Text = "Account :";
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(492, 475);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(75, 32);
			this.btnOK.TabIndex = 2;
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
			this.btnCancel.Location = new System.Drawing.Point(572, 475);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// listViewAccount
			// 
			this.listViewAccount.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewAccount.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
			this.listViewAccount.AllowColumnReorder = true;
			this.listViewAccount.AutoArrange = false;
			this.listViewAccount.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							  this.columnHeaderName,
																							  this.columnHeaderEmail});
			this.listViewAccount.FullRowSelect = true;
			this.listViewAccount.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewAccount.HideSelection = false;
			this.listViewAccount.Location = new System.Drawing.Point(60, 37);
			this.listViewAccount.MultiSelect = false;
			this.listViewAccount.Name = "listViewAccount";
			this.listViewAccount.Size = new System.Drawing.Size(590, 425);
			this.listViewAccount.TabIndex = 1;
			this.listViewAccount.View = System.Windows.Forms.View.Details;
			this.listViewAccount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewAccount_MouseDown);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 200;
			// 
			// columnHeaderEmail
			// 
			this.columnHeaderEmail.Text = "Email";
			this.columnHeaderEmail.Width = 385;
			// 
			// cbGroups
			// 
			this.cbGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbGroups.Location = new System.Drawing.Point(60, 5);
			this.cbGroups.MaxDropDownItems = 100;
			this.cbGroups.Name = "cbGroups";
			this.cbGroups.Size = new System.Drawing.Size(592, 20);
			this.cbGroups.TabIndex = 0;
			this.cbGroups.SelectedIndexChanged += new System.EventHandler(this.cbGroups_SelectedIndexChanged);
			// 
			// EmailListDialogBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(658, 512);
			this.Controls.Add(this.cbGroups);
			this.Controls.Add(this.listViewAccount);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailListDialogBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Address Book";
			this.Load += new System.EventHandler(this.EmailListDialogBox_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		///  Display tooltips for Email controls if any
		/// </summary>
		private void LoadControlsTooltip()
		{
			tpCtl.SetToolTip(this.cbGroups, ComboEmailGroupTooltip);
			tpCtl.SetToolTip(this.listViewAccount, ListEmailTooltip);
			tpCtl.SetToolTip(this.btnOK, OkButtonTooltip);
			tpCtl.SetToolTip(this.btnCancel, CancelButtonTooltip);
		}
		#region Events
		private void EmailListDialogBox_Load(object sender, System.EventArgs e)
		{
			LoadControlsTooltip();
			// BuildGroup selects index 0, which raises SelectedIndexChanged and fills the account
			// list without a click.
			BuildGroup();
		}

		private void cbGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = cbGroups.SelectedIndex;
			if(index >= 0)
				BuildAccount((EmailGroup)this.EmailList.GroupList[index]);
			else
				listViewAccount.Items.Clear();
			
			// Reset after every group change, so an account picked from the previous group is
			// never returned.
			this.selectAccounts = null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(listViewAccount.FocusedItem != null)
			{
				// Rows are added in AccountList order, so a row index is also the account's
				// position in the current group. MultiSelect is off, so this array holds at most
				// one account. It can be empty if a row has focus but none is selected.
				this.selectAccounts = new EmailAccount[listViewAccount.SelectedIndices.Count];

				for(int i=0; i < listViewAccount.SelectedIndices.Count; i++)
				{
					// Prepare email account selected
					this.selectAccounts[i] = (EmailAccount)((EmailGroup)this.EmailList.GroupList[cbGroups.SelectedIndex]).AccountList[listViewAccount.SelectedIndices[i]];
				}
			}
			else
				// Unable to get focus listview, then clear selected accounts
				this.selectAccounts = null;

			// Set here as well as on the button, because the handler closes the form itself.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void listViewAccount_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click on MouseDown accepts at once. A double-click on empty space leaves
			// the dialog open.
			if(e.Clicks == 2)
			{
				// Get item if there is
				ListViewItem selectedItem = listViewAccount.GetItemAt(e.X, e.Y);
				if(selectedItem != null)				
				{
					// Prepare email account selected
					this.selectAccounts = new EmailAccount[1];
					// Combo indices follow GroupList order from BuildGroup, so SelectedIndex picks
					// the same group whose rows are shown.
					this.selectAccounts[0] = (EmailAccount)((EmailGroup)this.EmailList.GroupList[cbGroups.SelectedIndex]).AccountList[selectedItem.Index];
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}
		#endregion
		
		#region Private Functions
		private void BuildGroup()
		{
			this.Cursor = Cursors.AppStarting;
			foreach(EmailGroup group in emailList.GroupList)
			{
				cbGroups.Items.Add(group.GroupName);
			}

			// With no groups, nothing is selected and the account list stays empty.
			if(cbGroups.Items.Count > 0)
				cbGroups.SelectedIndex = 0;

			this.Cursor = Cursors.Default;
		}

		private void BuildAccount(EmailGroup group)
		{
			this.Cursor = Cursors.AppStarting;
			// Clear items listed
			listViewAccount.Items.Clear();

			ListViewItem listItem;
			foreach(EmailAccount account in group.AccountList)
			{
				listItem = new ListViewItem(account.Name);
				listItem.SubItems.Add(account.Email);
				listViewAccount.Items.Add(listItem);

				// After each row is added, the first row is selected and focused, so Ok returns it
				// with no click.
				if(listViewAccount.Items.Count > 0)
				{
					// Set default focus
					listViewAccount.Items[0].Selected = true;
					listViewAccount.Items[0].Focused = true;
				}
			}
			this.Cursor = Cursors.Default;
		}
		#endregion

		#region Public
		/// <summary>
		/// Gets and sets EmailList collection
		/// </summary>
		public EmailList EmailList
		{
			// Replacing the list after Load does not rebuild the combo or the rows.
			set{ emailList = value; }
			get{ return emailList; }
		}
		/// <summary>
		/// Gets list of accounts selected
		/// </summary>
		public EmailAccount[] SelectedAccounts
		{
			// Null until Ok or a double-click accepts a selection. Check DialogResult before
			// reading it.
			get{ return selectAccounts; }
		}
		#endregion

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
