/*
 * Shows a fixed, parent-centred dialog with one text box and OK and Cancel buttons. The buttons'
 * DialogResult values, together with AcceptButton and CancelButton, let Enter and Escape end the
 * dialog as clicks do. ElementName reads and writes the text box directly, so a value set before
 * showing is what the user edits. On load, control texts are looked up for the configured
 * language.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Common.LoggerHelper;

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Asks for the name of the element made when a type node is dropped onto an element; the
	/// caller fills ElementName with the type's name and reads it back after OK.
	/// </summary>
	public class SchemaNameInputForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Logger named after this class; it records only caption-loading failures.
		/// </summary>
		private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Name;
		private FlatButtonControl.FlatButton button_OK;
		private FlatButtonControl.FlatButton button_Cancel;
		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;

		public SchemaNameInputForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The name typed in the box.
		/// </summary>
		public string ElementName
		{
			get
			{
				return textBox_Name.Text;
			}
			set
			{
				textBox_Name.Text = value;
			}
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox_Name = new System.Windows.Forms.TextBox();
			this.button_OK = new FlatButtonControl.FlatButton();
			this.button_Cancel = new FlatButtonControl.FlatButton();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Element Name";
			// 
			// textBox_Name
			// 
			this.textBox_Name.Location = new System.Drawing.Point(112, 16);
			this.textBox_Name.Name = "textBox_Name";
			this.textBox_Name.Size = new System.Drawing.Size(208, 20);
			this.textBox_Name.TabIndex = 1;
			this.textBox_Name.Text = "";
			// 
			// button_OK
			// 
			this.button_OK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_OK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_OK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.IsDefaultButton = true;
			this.button_OK.Location = new System.Drawing.Point(152, 48);
			this.button_OK.Name = "button_OK";
			this.button_OK.PenWidth = 3;
			this.button_OK.ShowFocusWhenTabStop = true;
			this.button_OK.Size = new System.Drawing.Size(80, 32);
			this.button_OK.TabIndex = 2;
			this.button_OK.Text = "&Ok";
			this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.IsDefaultButton = false;
			this.button_Cancel.Location = new System.Drawing.Point(240, 48);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.PenWidth = 1;
			this.button_Cancel.ShowFocusWhenTabStop = true;
			this.button_Cancel.Size = new System.Drawing.Size(80, 32);
			this.button_Cancel.TabIndex = 3;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
			// 
			// SchemaNameInputForm
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(336, 90);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Name);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemaNameInputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Name Input Form";
			this.Load += new System.EventHandler(this.SchemaNameInputForm_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// The caller's ShowDialog returns this value, which tells it whether to read
			// ElementName.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void SchemaNameInputForm_Load(object sender, System.EventArgs e)
		{
			// Runs at Load, after InitializeComponent has created every control whose text is
			// replaced.
			LoadControlsCaption();
		}

		/// <summary>
		/// Puts the captions of the current language on the form; a failure is only logged.
		/// </summary>
		private void LoadControlsCaption()
		{
			try
			{
				Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();

				LoadControlLanguageCaption.LoadLanguageCaption load_CLC
					= new LoadControlLanguageCaption.LoadLanguageCaption();

				load_CLC.LoadControlResourceText(
					app_setting.LanguageCaptionDataTable,
					app_setting.LanguageCode,
					this,
					tpCtl,
					app_setting.LanguageCaptionFile);

				load_CLC = null;
			}
			catch (Exception ex)
			{
				// Swallowing the error leaves the dialog usable with the captions set in
				// InitializeComponent.
				Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
			}
		}
	}
}
