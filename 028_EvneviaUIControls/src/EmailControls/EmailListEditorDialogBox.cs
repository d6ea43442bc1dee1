/*
 * Lets the user edit an address book of named groups, each holding accounts with a name and an
 * email, and save it to the file given by ListFile. On load, the list is read through EmailHelper
 * and shown in two list views. Picking a group row loads that group's accounts, and picking an
 * account row fills the name and email boxes. Rows are kept in the same order as the model's
 * GroupList and AccountList, so a row's index is used directly as the model index. Text box edits
 * are written straight into the model, and OK checks every group and account before writing the
 * file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Schema;
using Evnevia.AppSettingConfiguration;

namespace Evnevia.UI.Controls.EmailControls
{
	/// <summary>
	/// Summary description for EmailListEditorDialogBox.
	/// </summary>
	public class EmailListEditorDialogBox : System.Windows.Forms.Form
	{
		#region Control Declarations
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView lvGroups;
		private System.Windows.Forms.ColumnHeader columnHeaderGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbGroup;
		private FlatButtonControl.FlatButton btnRemoveGroup;
		private FlatButtonControl.FlatButton btnAddGroup;
		private System.Windows.Forms.GroupBox groupBox2;
		private FlatButtonControl.FlatButton btnRemoveAccount;
		private FlatButtonControl.FlatButton btnAddAccount;
		private System.Windows.Forms.ListView lvAccount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderEmail;
		private System.Windows.Forms.TextBox tbEmail;
		private System.Windows.Forms.Label label2;
		private FlatButtonControl.FlatButton btnCancel;
		private FlatButtonControl.FlatButton btnOK;
		private System.Windows.Forms.ToolTip tpCtl;
		private System.Windows.Forms.ErrorProvider epCtl;
		#endregion Control Declarations

		#region Field Declarations
		/// <summary>
		/// Replaced by the list read in the Load handler, then edited in place until OK writes it
		/// out.
		/// </summary>
		private EmailList emailList = new EmailList();
		/// <summary>
		/// Group whose accounts fill lvAccount; null when no group is chosen, which blocks adding
		/// accounts and the text box write-backs.
		/// </summary>
		private EmailGroup curGroup = null;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Empty until ListFile sets it; the Load handler reads it and OK writes to it, so it must
		/// be set before the form is shown.
		/// </summary>
		private string strFile = string.Empty;

		private Evnevia.AppSettingConfiguration.AppConfigSetting mAppSetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
		#endregion Field Declarations

		public EmailListEditorDialogBox()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmailListEditorDialogBox));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbGroup = new System.Windows.Forms.TextBox();
			this.btnRemoveGroup = new FlatButtonControl.FlatButton();
			this.btnAddGroup = new FlatButtonControl.FlatButton();
			this.lvGroups = new System.Windows.Forms.ListView();
			this.columnHeaderGroup = new System.Windows.Forms.ColumnHeader();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tbEmail = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnRemoveAccount = new FlatButtonControl.FlatButton();
			this.btnAddAccount = new FlatButtonControl.FlatButton();
			this.lvAccount = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderEmail = new System.Windows.Forms.ColumnHeader();
			this.btnCancel = new FlatButtonControl.FlatButton();
			this.btnOK = new FlatButtonControl.FlatButton();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.epCtl = new System.Windows.Forms.ErrorProvider();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.tbGroup);
			this.groupBox1.Controls.Add(this.btnRemoveGroup);
			this.groupBox1.Controls.Add(this.btnAddGroup);
			this.groupBox1.Controls.Add(this.lvGroups);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(4, 2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(652, 220);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Groups";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 192);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 20);
			this.label1.TabIndex = 4;
			this.label1.Text = "Group Name";
			// 
			// tbGroup
			// 
			this.tbGroup.Location = new System.Drawing.Point(90, 189);
			this.tbGroup.Name = "tbGroup";
			this.tbGroup.Size = new System.Drawing.Size(260, 22);
			this.tbGroup.TabIndex = 1;
			this.tbGroup.Text = "";
			this.tbGroup.TextChanged += new System.EventHandler(this.tbGroup_TextChanged);
			this.tbGroup.Leave += new System.EventHandler(this.tbGroup_Leave);
			// 
			// btnRemoveGroup
			// 
			this.btnRemoveGroup.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnRemoveGroup.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnRemoveGroup.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnRemoveGroup.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnRemoveGroup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRemoveGroup.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveGroup.Image")));
			this.btnRemoveGroup.IsDefaultButton = false;
			this.btnRemoveGroup.Location = new System.Drawing.Point(512, 187);
			this.btnRemoveGroup.Name = "btnRemoveGroup";
			this.btnRemoveGroup.PenWidth = 1;
			this.btnRemoveGroup.ShowFocusWhenTabStop = true;
			this.btnRemoveGroup.Size = new System.Drawing.Size(132, 26);
			this.btnRemoveGroup.TabIndex = 3;
			this.btnRemoveGroup.Text = "Remo&ve Group";
			this.btnRemoveGroup.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnRemoveGroup_Click);
			// 
			// btnAddGroup
			// 
			this.btnAddGroup.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnAddGroup.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAddGroup.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnAddGroup.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnAddGroup.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAddGroup.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGroup.Image")));
			this.btnAddGroup.IsDefaultButton = false;
			this.btnAddGroup.Location = new System.Drawing.Point(374, 187);
			this.btnAddGroup.Name = "btnAddGroup";
			this.btnAddGroup.PenWidth = 1;
			this.btnAddGroup.ShowFocusWhenTabStop = true;
			this.btnAddGroup.Size = new System.Drawing.Size(132, 26);
			this.btnAddGroup.TabIndex = 2;
			this.btnAddGroup.Text = "Add &Group";
			this.btnAddGroup.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnAddGroup_Click);
			// 
			// lvGroups
			// 
			this.lvGroups.AutoArrange = false;
			this.lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnHeaderGroup});
			this.lvGroups.FullRowSelect = true;
			this.lvGroups.GridLines = true;
			this.lvGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvGroups.HideSelection = false;
			this.lvGroups.Location = new System.Drawing.Point(8, 18);
			this.lvGroups.MultiSelect = false;
			this.lvGroups.Name = "lvGroups";
			this.lvGroups.Size = new System.Drawing.Size(616, 164);
			this.lvGroups.TabIndex = 0;
			this.lvGroups.View = System.Windows.Forms.View.Details;
			this.lvGroups.SelectedIndexChanged += new System.EventHandler(this.lvGroups_SelectedIndexChanged);
			// 
			// columnHeaderGroup
			// 
			this.columnHeaderGroup.Text = "Group";
			this.columnHeaderGroup.Width = 612;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tbEmail);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.tbName);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.btnRemoveAccount);
			this.groupBox2.Controls.Add(this.btnAddAccount);
			this.groupBox2.Controls.Add(this.lvAccount);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox2.Location = new System.Drawing.Point(4, 226);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(652, 342);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Accounts";
			// 
			// tbEmail
			// 
			this.tbEmail.Location = new System.Drawing.Point(90, 309);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.Size = new System.Drawing.Size(260, 22);
			this.tbEmail.TabIndex = 2;
			this.tbEmail.Text = "";
			this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
			this.tbEmail.Leave += new System.EventHandler(this.tbEmail_Leave);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 309);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 21);
			this.label2.TabIndex = 7;
			this.label2.Text = "Email";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(90, 282);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(260, 22);
			this.tbName.TabIndex = 1;
			this.tbName.Text = "";
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			this.tbName.Leave += new System.EventHandler(this.tbName_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 284);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 21);
			this.label3.TabIndex = 5;
			this.label3.Text = "Name";
			// 
			// btnRemoveAccount
			// 
			this.btnRemoveAccount.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnRemoveAccount.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnRemoveAccount.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnRemoveAccount.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnRemoveAccount.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnRemoveAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveAccount.Image")));
			this.btnRemoveAccount.IsDefaultButton = false;
			this.btnRemoveAccount.Location = new System.Drawing.Point(512, 307);
			this.btnRemoveAccount.Name = "btnRemoveAccount";
			this.btnRemoveAccount.PenWidth = 1;
			this.btnRemoveAccount.ShowFocusWhenTabStop = true;
			this.btnRemoveAccount.Size = new System.Drawing.Size(132, 26);
			this.btnRemoveAccount.TabIndex = 4;
			this.btnRemoveAccount.Text = "&Remove Account";
			this.btnRemoveAccount.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnRemoveAccount_Click);
			// 
			// btnAddAccount
			// 
			this.btnAddAccount.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnAddAccount.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAddAccount.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnAddAccount.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnAddAccount.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAddAccount.Image = ((System.Drawing.Image)(resources.GetObject("btnAddAccount.Image")));
			this.btnAddAccount.IsDefaultButton = false;
			this.btnAddAccount.Location = new System.Drawing.Point(374, 307);
			this.btnAddAccount.Name = "btnAddAccount";
			this.btnAddAccount.PenWidth = 1;
			this.btnAddAccount.ShowFocusWhenTabStop = true;
			this.btnAddAccount.Size = new System.Drawing.Size(132, 26);
			this.btnAddAccount.TabIndex = 3;
			this.btnAddAccount.Text = "&Add Account";
			this.btnAddAccount.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnAddAccount_Click);
			// 
			// lvAccount
			// 
			this.lvAccount.AutoArrange = false;
			this.lvAccount.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeaderName,
																						this.columnHeaderEmail});
			this.lvAccount.FullRowSelect = true;
			this.lvAccount.GridLines = true;
			this.lvAccount.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvAccount.HideSelection = false;
			this.lvAccount.Location = new System.Drawing.Point(8, 18);
			this.lvAccount.MultiSelect = false;
			this.lvAccount.Name = "lvAccount";
			this.lvAccount.Size = new System.Drawing.Size(616, 259);
			this.lvAccount.TabIndex = 0;
			this.lvAccount.View = System.Windows.Forms.View.Details;
			this.lvAccount.SelectedIndexChanged += new System.EventHandler(this.lvAccount_SelectedIndexChanged);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 200;
			// 
			// columnHeaderEmail
			// 
			this.columnHeaderEmail.Text = "Email";
			this.columnHeaderEmail.Width = 412;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.IsDefaultButton = false;
			this.btnCancel.Location = new System.Drawing.Point(580, 572);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.PenWidth = 1;
			this.btnCancel.ShowFocusWhenTabStop = true;
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(500, 572);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 1;
			this.btnOK.ShowFocusWhenTabStop = true;
			this.btnOK.Size = new System.Drawing.Size(75, 32);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "&Ok";
			this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
			// 
			// epCtl
			// 
			this.epCtl.ContainerControl = this;
			// 
			// EmailListEditorDialogBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(662, 612);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmailListEditorDialogBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Email Address Book Editor";
			this.Load += new System.EventHandler(this.EmailListEditorDialogBox_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Captions load first. BuildGroup then selects the first row, which through
		/// lvGroups_SelectedIndexChanged fills the account list.
		/// </summary>
		private void EmailListEditorDialogBox_Load(object sender, System.EventArgs e)
		{
			this.LoadControlsLanguageCaption();

			EmailHelper emailhelper = new EmailHelper();
			emailList = emailhelper.GetEmailList(strFile,true);
			BuildGroup();
		}

		#region Private Methods for Error Provider
		/// <summary>
		/// The error is shown beside the whole list view rather than a row; a null control is
		/// ignored.
		/// </summary>
		private void ShowErrorMessage(Control ctl, string msg)
		{
			if (ctl != null)
				epCtl.SetError(ctl, msg);
		}

		/// <summary>
		/// Errors are set on list views inside the group boxes; all of them are cleared.
		/// </summary>
		private void ClearAllControlsErrorProvider()
		{
			// Clear drops every error the provider holds, nested controls included. Walking the
			// controls never ends under Mono, whose provider adds an icon control beside each
			// control it is asked about.
			epCtl.Clear();
		}


		/// <summary>
		/// Sets an empty error on every descendant of ctl, depth first, recursing only into
		/// controls that have children.
		/// </summary>
		private void RecursiveClearErrorPriovider(System.Windows.Forms.Control ctl)
		{
			if (ctl != null) 
			{
				foreach(Control controlContainer in ctl.Controls)
				{
					epCtl.SetError(controlContainer, String.Empty);
					if (controlContainer.Controls.Count > 0) 
					{
						RecursiveClearErrorPriovider(controlContainer);
					}
				}
			}
		}
		#endregion 

		#region Private methods to set Language Caption
		/// <summary>
		/// Replaces control captions and tooltips using the language table, language code and
		/// caption file from the app settings.
		/// </summary>
		private void LoadControlsLanguageCaption() 
		{
			LoadControlLanguageCaption.LoadLanguageCaption loadLanguageCaptionObj = new LoadControlLanguageCaption.LoadLanguageCaption();
			//Call method to load language caption.
			loadLanguageCaptionObj.LoadControlResourceText(mAppSetting.LanguageCaptionDataTable,
				mAppSetting.LanguageCode, this, this.tpCtl, mAppSetting.LanguageCaptionFile);
		}
		#endregion

		#region private list box events
		/// <summary>
		/// A row's index equals its group's position in GroupList. A focused row loads that group
		/// and its accounts; with no focused row the three boxes are disabled, though curGroup
		/// keeps its last value.
		/// </summary>
		private void lvGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvGroups.FocusedItem != null)
			{
				if (lvGroups.FocusedItem.Index >=0)
				{
					curGroup = (EmailGroup)emailList.GroupList[lvGroups.FocusedItem.Index];
					tbGroup.Text = curGroup.GroupName;
					BuildAccount(curGroup);

					tbGroup.Enabled = true;
					
					lvGroups.EnsureVisible(lvGroups.FocusedItem.Index);

				}
			}
			else
			{
				tbGroup.Enabled = false;
				tbEmail.Enabled = false;
				tbName.Enabled = false;
			}
		}

		/// <summary>
		/// Reads the account at the row's index in curGroup.AccountList; the TextChanged handlers
		/// raised by filling the boxes write the same values back.
		/// </summary>
		private void lvAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (lvAccount.FocusedItem != null)
			{
				if (lvAccount.FocusedItem.Index >=0)
				{

					tbName.Text = ((EmailAccount)curGroup.AccountList[lvAccount.FocusedItem.Index]).Name;
					tbEmail.Text = ((EmailAccount)curGroup.AccountList[lvAccount.FocusedItem.Index]).Email;
					tbEmail.Enabled = true;
					tbName.Enabled = true;

					lvAccount.EnsureVisible(lvAccount.FocusedItem.Index);
				}
			}
			else
			{
				tbEmail.Enabled = false;
				tbName.Enabled = false;
			}		
		}
		#endregion

		#region event for buttons 
		private void btnAddGroup_Click(object sender, System.EventArgs e)
		{
			ClearAllControlsErrorProvider();

			ListViewItem lvi = this.GetGroupItem(String.Empty);
			lvGroups.Items.Add(lvi);

			// The row and the group are added together so the row index keeps matching the
			// GroupList index.
			emailList.AddItem(new EmailGroup());

			// Selecting the row raises lvGroups_SelectedIndexChanged, which reads GroupList at
			// this index, so the group must already be in the model.
			lvGroups.Items[lvi.Index].Focused = true;
			lvGroups.Items[lvi.Index].Selected = true; 

			// Focus moves to the name box so the blank name can be typed at once; ValidateField
			// rejects it if left empty.
			tbGroup.Focus();

			
		}

		private void btnRemoveGroup_Click(object sender, System.EventArgs e)
		{
			ClearAllControlsErrorProvider();

			if (lvGroups.FocusedItem != null)
			{
				int index = lvGroups.FocusedItem.Index;

				// The model entry and the row are removed at the same index to keep the two lists
				// aligned.
				emailList.RemoveAt(index);
				lvGroups.Items.Remove(lvGroups.FocusedItem);

				// Selects the row that took the removed one's place, or else the new last row.
				// With three groups, removing index 1 selects the old third group, now at 1;
				// removing index 2 selects index 1. When none remain, the editors are cleared and
				// disabled.
				if (index <=  lvGroups.Items.Count - 1)
				{

					lvGroups.Items[index].Focused = true;
					lvGroups.Items[index].Selected = true; 

				}
				else if (lvGroups.Items.Count > 0)
				{
					lvGroups.Items[index - 1].Focused = true;
					lvGroups.Items[index - 1].Selected = true; 
				}
				else
				{
					curGroup = null;
					tbGroup.Text = string.Empty;
					lvAccount.Items.Clear();
					tbEmail.Text = string.Empty;
					tbName.Text = string.Empty;

					tbGroup.Enabled = false;
					tbEmail.Enabled = false;
					tbName.Enabled = false;

				}
			}
		}

		private void btnAddAccount_Click(object sender, System.EventArgs e)
		{
			ClearAllControlsErrorProvider();

			// Accounts need a chosen group; otherwise the error is shown on the account list.
			if (curGroup != null)
			{
				ListViewItem lvi = this.GetAccountItem(String.Empty, String.Empty);
				lvAccount.Items.Add(lvi);
			

				curGroup.AddItem(new EmailAccount());

				// As with groups, the account is already in curGroup when the selection makes the
				// handlers read it by index.
				lvAccount.Items[lvi.Index].Focused = true;
				lvAccount.Items[lvi.Index].Selected = true; 

				tbName.Focus();
			}
			else
				this.ShowErrorMessage(this.lvAccount, "No any email group is selected !");

			
		}

		private void btnRemoveAccount_Click(object sender, System.EventArgs e)
		{
			ClearAllControlsErrorProvider();

			if (lvAccount.FocusedItem != null)
			{
				int index = lvAccount.FocusedItem.Index;

				curGroup.RemoveAt(index);
				lvAccount.Items.Remove(lvAccount.FocusedItem);

				// Same reselection rule as removing a group, applied to the chosen group's
				// accounts.
				if (index <=  lvAccount.Items.Count - 1)
				{

					lvAccount.Items[index].Focused = true;
					lvAccount.Items[index].Selected = true; 

				}
				else if (lvAccount.Items.Count > 0)
				{
					lvAccount.Items[index - 1].Focused = true;
					lvAccount.Items[index - 1].Selected = true; 
				}
				else
				{
					lvAccount.Items.Clear();
					tbEmail.Text = string.Empty;
					tbName.Text = string.Empty;

					tbEmail.Enabled = false;
					tbName.Enabled = false;
				}
			}
		}
		#endregion

		#region Text box events
		private void tbGroup_Leave(object sender, System.EventArgs e)
		{
		}

		private void tbName_Leave(object sender, System.EventArgs e)
		{
			
		}

		private void tbEmail_Leave(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Edits go into the model as they are typed. The FocusedItem check matters when BuildGroup
		/// clears the rows before blanking this box: with no focused row, the blank text is not
		/// written into the previous group.
		/// </summary>
		private void tbGroup_TextChanged(object sender, System.EventArgs e)
		{
			if (curGroup != null && lvGroups.FocusedItem != null)
			{
				curGroup.GroupName = tbGroup.Text;
				lvGroups.FocusedItem.Text = tbGroup.Text;
			}
		}

		private void tbName_TextChanged(object sender, System.EventArgs e)
		{
			// Same guard as for the group name; BuildAccount clears the rows first, so blanking
			// the boxes leaves the accounts untouched.
			if (curGroup != null && lvAccount.FocusedItem != null)
			{
				((EmailAccount)curGroup.AccountList[lvAccount.FocusedItem.Index]).Name = tbName.Text;
				lvAccount.FocusedItem.Text = tbName.Text;
			}
		}

		private void tbEmail_TextChanged(object sender, System.EventArgs e)
		{
			if (curGroup != null && lvAccount.FocusedItem != null)
			{
				((EmailAccount)curGroup.AccountList[lvAccount.FocusedItem.Index]).Email = tbEmail.Text;
				// Sub-item 1 is the email column created by GetAccountItem.
				lvAccount.FocusedItem.SubItems[1].Text = tbEmail.Text;
			}
		}
		
		#endregion

		#region Ok and Cancel button
		/// <summary>
		/// Closes without saving; only OK passes emailList to SetEmailList.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			ClearAllControlsErrorProvider();

			// On a failed check the dialog stays open with the error shown on a list view.
			if (ValidateField())
			{
				Cursor = Cursors.WaitCursor;
                EmailHelper emailhelper = new EmailHelper();
                emailhelper.SetEmailList(strFile, emailList);
                Cursor = Cursors.Default;
				this.Close();
			}
		}
		#endregion
		
		#region private methods for adding item etc
		/// <summary>
		/// Rebuilds the group rows from emailList in list order and selects the first, which loads
		/// its accounts; with no groups, the editors are disabled.
		/// </summary>
		private void BuildGroup()
		{
			lvGroups.Items.Clear();
			tbGroup.Text = string.Empty;


			foreach (EmailGroup group in emailList.GroupList)
			{
				lvGroups.Items.Add(GetGroupItem(group.GroupName));
			}

			if (lvGroups.Items.Count > 0)
			{
				lvGroups.Items[0].Focused = true;
				lvGroups.Items[0].Selected = true; 
			}
			else
			{
				tbGroup.Enabled = false;
				tbEmail.Enabled = false;
				tbName.Enabled = false;
			}
		}

		/// <summary>
		/// Clears the rows before blanking the boxes so the TextChanged handlers find no focused
		/// row. It then selects the first account, if there is one.
		/// </summary>
		private void BuildAccount(EmailGroup group)
		{

			lvAccount.Items.Clear();
			tbName.Text = string.Empty;
			tbEmail.Text = string.Empty;


			foreach (EmailAccount account in group.AccountList)
			{
				lvAccount.Items.Add(GetAccountItem(account.Name, account.Email));
			}

			if (lvAccount.Items.Count > 0)
			{
				lvAccount.Items[0].Focused = true;
				lvAccount.Items[0].Selected = true; 
			}
			else
			{
				tbEmail.Enabled = false;
				tbName.Enabled = false;
			}
		}

		private ListViewItem GetGroupItem(string strText)
		{
			ListViewItem item = new ListViewItem();
			item.Text = strText;
			return item;
		}

		private ListViewItem GetAccountItem(string strName, string strEmail)
		{
			ListViewItem item = new ListViewItem();
			item.Text = strName;

			// The email sub-item takes the row's colours and font so both columns look the same.
			item.SubItems.Add(strEmail, item.ForeColor, item.BackColor, item.Font);
			return item;
		}

		/// <summary>
		/// Walks the groups and their accounts in list order and stops at the first empty group
		/// name, empty account name, empty email or badly formatted email. The error appears on the
		/// matching list view. The email format is checked on the trimmed text, while the stored
		/// value keeps any spaces.
		/// </summary>
		private bool ValidateField()
		{
			foreach (EmailGroup group in emailList.GroupList)
			{
				string groupName = group.GroupName;
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(groupName))
				{
					ShowErrorMessage(this.lvGroups, "'Group Name' cannot be empty !");
					lvGroups.Focus();
					return false;
				}

				foreach (EmailAccount account in group.AccountList)
				{
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(account.Name))
					{
						ShowErrorMessage(this.lvAccount, string.Format("'Name' in group '{0}' cannot be empty !", groupName));
						lvAccount.Focus();
						return false;
					}
					else if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(account.Email))
					{
						ShowErrorMessage(this.lvAccount, string.Format("'Email' in group '{0}' cannot be empty !", groupName));
						lvAccount.Focus();
						return false;
					}
					else if (!EmailHelper.CheckEmailFormat(account.Email.Trim()))
					{
						ShowErrorMessage(this.lvAccount, string.Format("Format of 'Email' in group '{0}' is incorrect !", groupName));
						lvAccount.Focus();
						return false;
					}

				}
			}
			return true;
		}
		#endregion
		
		#region public field
		/// <summary>
		/// Address book file path used by both the Load handler and OK.
		/// </summary>
		public string ListFile
		{
			get
			{
				return strFile;
			}
			set 
			{
				strFile = value;
			}
		}
		#endregion
	}
}
