namespace Evnevia.UI.Controls.EmailControls {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using TextEditBoxControl;

  /// <summary>
  /// EmailTextBox: can input an email address, also, the search button can select the email accounts from the selection email list 
  /// </summary>
  public class EmailTextBox : TextEditBoxControl.TextEditBox {
    private const int DefaultWidth = 300;
    private const string EmailTextBoxTooltip = "Input an email address";
    private const string EmailSearchBoxTooltip = "Select an email address from the email address group list";
    /// <summary>
    /// Reserves room for a vertical scrollbar plus a two-pixel margin when the box is stretched to
    /// its parent's right edge.
    /// </summary>
    private int DefaultWidthGap = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 2;

    private string strFile; //use for loading data

    private EmailList emailList;
    private EmailAccount[] selectedAccounts; //the selectedAccounts

    private System.Windows.Forms.ToolTip tpCtl;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// EmailTextBox
    /// </summary>
    public EmailTextBox() {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    public virtual void SetFocus() {
      this.Focus();
      CalControlWidth();
    }

    /// <summary>
    /// Stretches the box to end DefaultWidthGap short of the parent's right edge, never narrower
    /// than DefaultWidth; with no parent it is DefaultWidth.
    /// </summary>
    public virtual void CalControlWidth() {
      if (this.Parent != null) {
        // Example: parent width 800, Left 100, gap 19 gives 681; a result under 300 falls back to
        // 300.
        int length = this.Parent.Width - this.Left - DefaultWidthGap;
        if (length < DefaultWidth)
          this.Width = DefaultWidth;
        else
          this.Width = length;
      } else
            this.Width = DefaultWidth;
    }

    /// <summary>
    /// Disposed the resources
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EmailTextBox));
      this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
      this.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.IsSearchable;
      this.Name = "EmailTextBox";
      this.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("$this.SearchButtonImage")));
      this.SearchButtonText = "";
      this.Size = new System.Drawing.Size(270, 24);
      this.TextBoxLines = new string[0];
      this.UseOwnSearchButtonClickEvent = true;
      this.OnSearchButtonClick += new TextEditBoxControl.TextEditBox.OnSearchButtonClickEventHandler(this.EmailTextBox_OnSearchButtonClick);
      this.Load += new System.EventHandler(this.EmailTextBox_Load);

    }
    #endregion

    /// <summary>
    /// Set Address as TextBox's value
    /// </summary>
    public virtual void SetValue() {
      // Joins the selected addresses with ";" and no trailing separator; a null array leaves
      // StringValue untouched, and an empty array also changes nothing.
      if (this.selectedAccounts != null) {
        bool isFirstRecord = true;
        foreach (EmailAccount account in this.selectedAccounts) {
          if (isFirstRecord) {
            this.StringValue = account.Email;
            isFirstRecord = false;
          } else
                    this.StringValue = this.StringValue + ";" + account.Email;
        }
      }
    }

    private void EmailTextBox_Load(object sender, System.EventArgs e) {
        this.LoadControlsTooltip();
    }

    private void LoadControlsTooltip() {
        this.TextBoxToolTip = EmailTextBoxTooltip;
        this.SearchButtonToolTip = EmailSearchBoxTooltip;
    }

    /// <summary>
    /// The list is reloaded from ListFile on every click, so the EmailList property is overwritten
    /// each time the dialog opens.
    /// </summary>
    private void EmailTextBox_OnSearchButtonClick(object sender, System.EventArgs e) {
      EmailHelper emailHelper = new EmailHelper();
      this.emailList = emailHelper.GetEmailList(this.strFile, false);
      EmailListDialogBox emailListDialogBox = new EmailListDialogBox();
      emailListDialogBox.EmailList = this.emailList;
      DialogResult result = emailListDialogBox.ShowDialog();
      // Only OK replaces the selection; cancelling keeps the previous accounts and text, but focus
      // and width are recalculated either way.
      if (result == DialogResult.OK) {
        this.selectedAccounts = emailListDialogBox.SelectedAccounts;
        this.SetValue();
      }
      this.SetFocus();
    }

    /// <summary>
    /// validatePattern of the email textbox
    /// </summary>
    public bool IsValidatePattern {
      // Checks the whole StringValue, which may hold several ";"-joined addresses after a
      // selection.
      get {return EmailHelper.CheckEmailFormat(this.StringValue);}
    }

    /// <summary>
    /// EmailList
    /// </summary>
    public EmailList EmailList {
      get {return emailList;}
      set {emailList = value;}
    }

    /// <summary>
    /// File for loading the email account List
    /// </summary>
    public String ListFile {
      get {return strFile;}
      set {strFile = value;}
    }

    /// <summary>
    /// selectedAccounts
    /// </summary>
    public EmailAccount[] SelectedAccounts {
      get {return selectedAccounts;}
      set {selectedAccounts = value;}
    }
  }

}
