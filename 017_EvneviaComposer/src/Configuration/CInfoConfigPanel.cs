/*
 * Edits the agent responsible code, the country code and the confirm-before-saving flag of the
 * application configuration. On Load it applies language captions and clears errors. It then binds
 * the country list, read from an XML file in the application directory, to the combo box. Next it
 * fills the controls from ComposerConfigHelper's configuration, saving a default country when none
 * is set. OK validates the agent code, saves all three values, closes the parent form and calls
 * the parent CInfoConfig's DWinForm. Whether Cancel is enabled doubles as the record that an agent
 * code exists, which CheckAgentEmpty reports to the hosting form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.AppSettingConfiguration;
using LoadControlLanguageCaption;
using FlatButtonControl;
using Common.StringHelper;

namespace Evnevia.Composer.Configuration
{
    /// <summary>
    /// Configuration panel for the agent responsible code and the country code.
    /// </summary>
    public class CInfoConfigPanel : System.Windows.Forms.UserControl
    {
        #region Constant define

        /// <summary>
        /// Message of the exception thrown when the country file holds no usable list; the Load
        /// handler shows it in an error box.
        /// </summary>
        private const string NullCountryListExceptionMessage = "Country list is null reference !";
        private const string ARCTextboxTooltipMessage = "Input the agent responsible code";
        private const string CountryComboboxTooltipMessage = "Select the country";
        private const string ConfirmSavingTooltipMessage = "Prompt confirm message for saving EVNEVIA compliant data file";
        private const string SaveSettingTooltipMessage = "Save the setting";
        private const string CancelSettingTooltipMessage = "Discard to save the setting";

        #endregion

        #region Msg constant define

        /// <summary>
        /// Error texts set on the agent box by ValidateARC and CheckAgentEmpty.
        /// </summary>
        private const string ARCEmptyErrorMessage = "Agent Responsible Code cannot be empty!";
        private const string InvalidARCContentErrorMessage = "Agent Responsible Codes cannot contain any of the following characters: \\/:*?\"<>|";

        #endregion

        #region Control constant

        private FlatButton btnOK;
        private FlatButton btnCancel;
        private System.Windows.Forms.Label label1;
        
        #endregion

        #region Component constant

        private System.Windows.Forms.TextBox tbAgent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbCountry;
        private System.Windows.Forms.CheckBox chkShowMessage;
        /// <summary>
        /// Read in LoadAppConfigSetting and written back by the OK handler.
        /// </summary>
        private CAppConfiguration appConfig;
        private ToolTip tpCtl;
        private ErrorProvider epCtl;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public CInfoConfigPanel()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.label1 = new System.Windows.Forms.Label();
            this.tbAgent = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCountry = new System.Windows.Forms.ComboBox();
            this.chkShowMessage = new System.Windows.Forms.CheckBox();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.epCtl = new System.Windows.Forms.ErrorProvider();
            this.SuspendLayout();
            // 
            // btnOK
            // 			
            this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.IsDefaultButton = false;
            this.btnOK.Location = new System.Drawing.Point(188, 92);
            this.btnOK.Name = "btnOK";
            this.btnOK.PenWidth = 1;
            this.btnOK.ShowFocusWhenTabStop = true;
            this.btnOK.Size = new System.Drawing.Size(80, 32);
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(272, 92);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Agent Responsible Code";
            // 
            // tbAgent
            // 
            this.tbAgent.Location = new System.Drawing.Point(156, 8);
            this.tbAgent.Name = "tbAgent";
            this.tbAgent.Size = new System.Drawing.Size(196, 21);
            this.tbAgent.TabIndex = 0;
            this.tbAgent.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Country Code";
            // 
            // cbCountry
            // 
            this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCountry.Location = new System.Drawing.Point(156, 36);
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Size = new System.Drawing.Size(196, 23);
            this.cbCountry.TabIndex = 1;
            // 
            // chkShowMessage
            // 
            this.chkShowMessage.Location = new System.Drawing.Point(4, 64);
            this.chkShowMessage.Name = "chkShowMessage";
            this.chkShowMessage.Size = new System.Drawing.Size(348, 20);
            this.chkShowMessage.TabIndex = 5;
            this.chkShowMessage.Text = "Confirm before saving a compliant data file";
            // 
            // epCtl
            // 
            this.epCtl.ContainerControl = this;
            // 
            // CInfoConfigPanel
            // 
            this.Controls.Add(this.chkShowMessage);
            this.Controls.Add(this.cbCountry);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbAgent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "CInfoConfigPanel";
            this.Size = new System.Drawing.Size(364, 132);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));            
            this.Load += new System.EventHandler(this.CInfoConfigPanel_Load);
            this.ResumeLayout(false);
        }
        #endregion

        #region Private methos
    
        /// <summary>
        /// Captions come before clearing errors, and both run before any data is loaded.
        /// </summary>
        private void PerformControlsSetting()
        {
            this.LoadControlsLanguageSetting();
            this.ClearAllControlsErrorProvider();
        }

        /// <summary>
        /// Load language base caption to all the controls in the form
        /// </summary>
        private void LoadControlsLanguageSetting()
        {
            // Any failure while loading captions is swallowed, and the designer texts stay.
            try
            {
                AppConfigSetting appConfig = AppConfigSetting.GetInstance();
                LoadLanguageCaption LoadCaption = new LoadLanguageCaption();
                LoadCaption.LoadControlResourceText(appConfig.LanguageCaptionDataTable, appConfig.LanguageCode,
                    this, this.tpCtl, appConfig.LanguageCaptionFile);
                LoadCaption = null;                
            }
            catch
            { }
        }

        /// <summary>
        /// Clear the error providers of all the controls
        /// </summary>
        private void ClearAllControlsErrorProvider()
        {
            // Only direct children are visited, and only text boxes and combo boxes have their
            // error cleared.
            foreach (System.Windows.Forms.Control ctrl in this.Controls)
            {
                if (ctrl is TextBox || ctrl is ComboBox)
                    this.epCtl.SetError(ctrl, string.Empty);
            }
        }

        /// <summary>
        /// Load the countryCode into the combobox
        /// </summary>
        private void LoadCountryCodeInfo()
        {
            // The path is the application directory and the country file name joined with a
            // backslash.
            string countryCodeFile = ComposerUtil.AppicationDirectory + "\\" + ComposerUtil.CountryCodeFile;
            DataSet countryCodeDS = new DataSet();
            countryCodeDS.ReadXml(countryCodeFile);
            // The list is the second table of the file; a file without it, or with no rows in it,
            // gives the NullReferenceException below.
            if (countryCodeDS.Tables.Count > 1 && countryCodeDS.Tables[1].Rows.Count > 0)
            {
                // The second table's first column is shown and its second column is the value, so
                // SelectedValue and the saved country code come from that second column.
                this.cbCountry.DataSource = countryCodeDS.Tables[1];
                this.cbCountry.DisplayMember = countryCodeDS.Tables[1].Columns[0].ColumnName;
                this.cbCountry.ValueMember = countryCodeDS.Tables[1].Columns[1].ColumnName;
            }
            else
                throw new NullReferenceException(CInfoConfigPanel.NullCountryListExceptionMessage);
        }

        /// <summary>
        /// Load the configuration setting
        /// </summary>
        private void LoadAppConfigSetting()
        {
            this.appConfig = ComposerConfigHelper.GetAppConfiguration();
            // A missing country code gets a fixed default, which is saved at once before the
            // controls are filled.
            if (CheckNullEmptyString.IsNullEmptyString(this.appConfig.CCountryCode))
            {
                appConfig.CCountryCode = "HK";
                ComposerConfigHelper.SetAppConfiguration(this.appConfig);
            }
            
            this.tbAgent.Text = this.appConfig.CAgentCode;
            // With no agent code Cancel is disabled; CheckAgentEmpty then keeps the hosting form
            // from closing until OK saves a code.
            if(CheckNullEmptyString.IsNullEmptyString(this.appConfig.CAgentCode))
                this.btnCancel.Enabled = false;
            // Works only because LoadCountryCodeInfo has already bound the list; the stored code
            // is matched against the value column.
            this.cbCountry.SelectedValue = this.appConfig.CCountryCode;
            this.chkShowMessage.Checked = this.appConfig.CShowMessage;
        }
        #endregion

        #region Event handler
        /// <summary>
        /// Perform actions on loading event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CInfoConfigPanel_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The parent form shows a wait cursor while loading, and the finally block
                // restores it even after an error.
                this.ParentForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.PerformControlsSetting();
                // Any failure in these three steps is shown in an error box; the panel is left
                // filled only as far as the failing step.
                this.LoadCountryCodeInfo();
                this.LoadAppConfigSetting();
            }
            catch (Exception ex)
            {
                ErrorDialog.Show(this.ParentForm, ex);
            }
            finally
            {
                this.ParentForm.Cursor = System.Windows.Forms.Cursors.Default;
            }            
        }

        /// <summary>
        /// Cancel and exit the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes without saving; the hosting form's Closing check still applies.
            this.ParentForm.Close();
        }

        /// <summary>
        /// Perform validation of the ARC
        /// </summary>
        /// <returns>error message</returns>
        private string ValidateARC()
        {
            // Returns an error text or an empty string. Empty input gives the empty-code message,
            // and any of the nine listed characters gives the invalid-content message, checked in
            // list order. For example, "AB:1" stops at ":" and returns the invalid-content text,
            // while "AB1" returns empty.
            if (CheckNullEmptyString.IsNullEmptyString(this.tbAgent.Text))
                return CInfoConfigPanel.ARCEmptyErrorMessage;
            string[] returnChars = { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" };
            foreach (string returnChar in returnChars)
            {
                if (this.tbAgent.Text.IndexOf(returnChar) > -1)
                    return CInfoConfigPanel.InvalidARCContentErrorMessage;
            }
            return string.Empty;
        }
        /// <summary>
        /// Save the changed configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Errors are cleared first so a corrected entry loses its old mark; a failing check
            // leaves the dialog open with focus on the agent box.
            this.ClearAllControlsErrorProvider();
            string errorMessage = this.ValidateARC();
            if (!CheckNullEmptyString.IsNullEmptyString(errorMessage))
            {
                this.epCtl.SetError(this.tbAgent, errorMessage);
                this.tbAgent.Focus();
            }
            else
            {
                // Write configuration into the configuration file
                this.appConfig.CCountryCode = (string)this.cbCountry.SelectedValue;
                // The code is saved trimmed, and the country comes from the combo box's value
                // column.
                this.appConfig.CAgentCode = this.tbAgent.Text.Trim();
                this.appConfig.CShowMessage = this.chkShowMessage.Checked;
                ComposerConfigHelper.SetAppConfiguration(this.appConfig);
                // Must come before Close: Close runs the hosting form's Closing check, which reads
                // this flag and would otherwise cancel.
                this.btnCancel.Enabled = true;
                this.ParentForm.Close();
                ((CInfoConfig)this.ParentForm).DWinForm.CallConfigurationInfomationDialog();
            }
        }

        /// <summary>
        /// Check the ARC is empty or not
        /// </summary>
        /// <returns>True: empty, False: not empty</returns>
        public bool CheckAgentEmpty()
        {
            // Returns true when Cancel is enabled, that is when a code was present at load or has
            // been saved by OK; when false it marks the agent box with the empty-code error and
            // focuses it.
            if (!this.btnCancel.Enabled)
            {
                this.epCtl.SetError(this.tbAgent, CInfoConfigPanel.ARCEmptyErrorMessage);
                this.tbAgent.Focus();
            }
            return this.btnCancel.Enabled;
        }
        #endregion
    }
}
