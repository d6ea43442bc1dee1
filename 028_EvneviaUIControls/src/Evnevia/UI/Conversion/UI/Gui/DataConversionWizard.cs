/*
 * Runs a modal wizard in which the user picks an input source (an XML schema file, a raw CSV file,
 * a saved CSV structure or a PDF form) and builds the matching conversion object for the caller.
 * Navigation is driven by wizard1_BeforeSwitchPages, which looks at the page being left, checks
 * its input and redirects by page index into the fixed page order set up in InitializeComponent.
 * Raw CSV passes through three pages: delimiter options, column renaming, and a schema preview.
 * The other sources jump to the finish page once their file loads. The parsed objects are held in
 * m_xml, m_csv and m_pdf, and the caller reads them through ConversionFile after Finish sets
 * DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.ComponentModel;
using System.Text;

using Evnevia.UI.WizardControls.MapperWizardControl;
using Evnevia.Conversion;

namespace Evnevia.UI.Conversion.UI.Gui
{
	public class DataConversionWizard : System.Windows.Forms.Form
	{
		private Evnevia.UI.WizardControls.MapperWizardControl.Wizard wizard1;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage startPage;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage finishPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioButton_Xml;
		private System.Windows.Forms.RadioButton radioButton_Csv;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage xmlPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox_Xml_Schema_File;
		private FlatButtonControl.FlatButton button_Xml_Browse;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage csvPage1;
		private FlatButtonControl.FlatButton button_Csv_Browse;
		private System.Windows.Forms.TextBox textBox_Csv_File;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox checkBox_Csv_Comma;
		private System.Windows.Forms.CheckBox checkBox_Csv_Tab;
		private System.Windows.Forms.CheckBox checkBox_Csv_Whitespace;
		private System.Windows.Forms.CheckBox checkBox_Csv_Others;
		private System.Windows.Forms.TextBox textBox_Csv_Others;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage csvPage2;
		/// <summary>
		/// CSV model shared by the raw CSV path and the saved-structure path; the column rename
		/// handlers, CsvSchemaContent and both save buttons all read it, so it must be set before
		/// any of them run.
		/// </summary>
		private Evnevia.Conversion.ConversionCSVFile m_csv = null;

		private CsvListView csvListView1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_Csv_Fieldname;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Xml;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Csv;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Index of the list view column whose header is being edited; set by
		/// csvListView1_ColumnClick and read when the edit is committed.
		/// </summary>
		private int m_select_column = 0;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage csvPage3;
		private System.Windows.Forms.RichTextBox richTextBox_Csv_Schema;
		private System.Windows.Forms.CheckBox checkBox_Csv_HasQuotes;
		private System.Windows.Forms.RadioButton radioButton_CsvXml;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_CsvXml;
		private FlatButtonControl.FlatButton button_Csv_SaveSchema;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage csvXmlPage1;
		private FlatButtonControl.FlatButton button_CsvXml_Browse;
		private System.Windows.Forms.TextBox textBox_CsvXml_File;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.OpenFileDialog openFileDialog_CsvXml;
		private Evnevia.UI.WizardControls.MapperWizardControl.WizardPage pdfPage1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.OpenFileDialog openFileDialog_Pdf;
		private FlatButtonControl.FlatButton button_PDF_Browse;
		private System.Windows.Forms.TextBox textBox_PDF_File;
		private System.Windows.Forms.RadioButton radioButton_Pdf;
		private FlatButtonControl.FlatButton button_Csv_SaveSchema2;
		private System.Windows.Forms.SaveFileDialog saveFileDialog_CsvSchema;
		/// <summary>
		/// Set only when the PDF page is left with a file that parses.
		/// </summary>
		private ConversionPDFFile m_pdf;
		/// <summary>
		/// Set when the XML page is left with a non-empty path.
		/// </summary>
		private ConversionXMLFile m_xml;
        private log4net.ILog iLog = log4net.LogManager.GetLogger(
		System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Root folder for the tree-view browser used to pick an .xsd file; callers can change it
		/// through SchemaRootFolder.
		/// </summary>
		private string m_schema_root_folder = @"c:\";
		private System.Windows.Forms.CheckBox checkBox_Csv_Firstline;
		private System.Windows.Forms.ToolTip tpCtl;

		public DataConversionWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The same embedded bitmap is used for both the header image and the welcome image.
			System.Reflection.Assembly sa = System.Reflection.Assembly.GetExecutingAssembly();
			string[] ss = sa.GetManifestResourceNames();

			Image v_welcome_image = Image.FromStream(sa.GetManifestResourceStream("Evnevia.UI.Conversion.UI.Gui.welcomImage.bmp"));
			Image v_header_image = Image.FromStream(sa.GetManifestResourceStream("Evnevia.UI.Conversion.UI.Gui.welcomImage.bmp"));

			this.wizard1.HeaderImage = v_header_image;
			this.wizard1.WelcomeImage = v_welcome_image;
			
			// Captions are applied after InitializeComponent so that translated text replaces the
			// designer defaults.
			this.LoadControlsCaption();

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
				// Drops the logger reference along with the managed components when disposing.
				if (iLog != null)
					iLog = null;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataConversionWizard));
			this.wizard1 = new Evnevia.UI.WizardControls.MapperWizardControl.Wizard();
			this.startPage = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButton_Pdf = new System.Windows.Forms.RadioButton();
			this.radioButton_CsvXml = new System.Windows.Forms.RadioButton();
			this.radioButton_Csv = new System.Windows.Forms.RadioButton();
			this.radioButton_Xml = new System.Windows.Forms.RadioButton();
			this.finishPage = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.csvPage3 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.button_Csv_SaveSchema2 = new FlatButtonControl.FlatButton();
			this.richTextBox_Csv_Schema = new System.Windows.Forms.RichTextBox();
			this.csvPage2 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.button_Csv_SaveSchema = new FlatButtonControl.FlatButton();
			this.textBox_Csv_Fieldname = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.csvListView1 = new CsvListView();
			this.csvPage1 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.checkBox_Csv_HasQuotes = new System.Windows.Forms.CheckBox();
			this.checkBox_Csv_Firstline = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox_Csv_Others = new System.Windows.Forms.TextBox();
			this.checkBox_Csv_Others = new System.Windows.Forms.CheckBox();
			this.checkBox_Csv_Whitespace = new System.Windows.Forms.CheckBox();
			this.checkBox_Csv_Tab = new System.Windows.Forms.CheckBox();
			this.checkBox_Csv_Comma = new System.Windows.Forms.CheckBox();
			this.button_Csv_Browse = new FlatButtonControl.FlatButton();
			this.textBox_Csv_File = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pdfPage1 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.button_PDF_Browse = new FlatButtonControl.FlatButton();
			this.textBox_PDF_File = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.csvXmlPage1 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.button_CsvXml_Browse = new FlatButtonControl.FlatButton();
			this.textBox_CsvXml_File = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.xmlPage1 = new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage();
			this.button_Xml_Browse = new FlatButtonControl.FlatButton();
			this.textBox_Xml_Schema_File = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.openFileDialog_Xml = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog_Csv = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog_CsvXml = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog_CsvXml = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialog_Pdf = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog_CsvSchema = new System.Windows.Forms.SaveFileDialog();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.wizard1.SuspendLayout();
			this.startPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.csvPage3.SuspendLayout();
			this.csvPage2.SuspendLayout();
			this.csvPage1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.pdfPage1.SuspendLayout();
			this.csvXmlPage1.SuspendLayout();
			this.xmlPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// wizard1
			// 
			this.wizard1.Controls.Add(this.startPage);
			this.wizard1.Controls.Add(this.finishPage);
			this.wizard1.Controls.Add(this.csvPage3);
			this.wizard1.Controls.Add(this.csvPage2);
			this.wizard1.Controls.Add(this.csvPage1);
			this.wizard1.Controls.Add(this.pdfPage1);
			this.wizard1.Controls.Add(this.csvXmlPage1);
			this.wizard1.Controls.Add(this.xmlPage1);
			this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizard1.Location = new System.Drawing.Point(0, 0);
			this.wizard1.Name = "wizard1";
			this.wizard1.Pages.AddRange(new Evnevia.UI.WizardControls.MapperWizardControl.WizardPage[] {
																										 this.startPage,
																										 this.xmlPage1,
																										 this.csvXmlPage1,
																										 this.pdfPage1,
																										 this.csvPage1,
																										 this.csvPage2,
																										 this.csvPage3,
																										 this.finishPage});
			this.wizard1.Size = new System.Drawing.Size(544, 366);
			this.wizard1.TabIndex = 0;
			this.wizard1.BeforeSwitchPages += new Evnevia.UI.WizardControls.MapperWizardControl.Wizard.BeforeSwitchPagesEventHandler(this.wizard1_BeforeSwitchPages);
			this.wizard1.AfterSwitchPagesBack += new Evnevia.UI.WizardControls.MapperWizardControl.Wizard.AfterSwitchPagesBackEventHandler(this.wizard1_AfterSwitchPagesBack);
			this.wizard1.BeforeSwitchPagesBack += new Evnevia.UI.WizardControls.MapperWizardControl.Wizard.BeforeSwitchPagesBackEventHandler(this.wizard1_BeforeSwitchPagesBack);
			this.wizard1.AfterSwitchPages += new Evnevia.UI.WizardControls.MapperWizardControl.Wizard.AfterSwitchPagesEventHandler(this.wizard1_AfterSwitchPages);
			this.wizard1.Finish += new System.EventHandler(this.wizard1_Finish);
			this.wizard1.Cancel += new System.ComponentModel.CancelEventHandler(this.wizard1_Cancel);
			// 
			// startPage
			// 
			this.startPage.Controls.Add(this.groupBox1);
			this.startPage.Description = "Please select a file type";
			this.startPage.Location = new System.Drawing.Point(0, 0);
			this.startPage.Name = "startPage";
			this.startPage.Size = new System.Drawing.Size(544, 318);
			this.startPage.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Welcome;
			this.startPage.TabIndex = 10;
			this.startPage.Title = "Data Conversion Input/Output Options";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.radioButton_Pdf);
			this.groupBox1.Controls.Add(this.radioButton_CsvXml);
			this.groupBox1.Controls.Add(this.radioButton_Csv);
			this.groupBox1.Controls.Add(this.radioButton_Xml);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 72);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(528, 240);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Available Options";
			// 
			// radioButton_Pdf
			// 
			this.radioButton_Pdf.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Pdf.Location = new System.Drawing.Point(8, 128);
			this.radioButton_Pdf.Name = "radioButton_Pdf";
			this.radioButton_Pdf.Size = new System.Drawing.Size(504, 24);
			this.radioButton_Pdf.TabIndex = 3;
			this.radioButton_Pdf.Text = "PDF E-Form (.pdf)";
			// 
			// radioButton_CsvXml
			// 
			this.radioButton_CsvXml.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_CsvXml.Location = new System.Drawing.Point(8, 96);
			this.radioButton_CsvXml.Name = "radioButton_CsvXml";
			this.radioButton_CsvXml.Size = new System.Drawing.Size(504, 24);
			this.radioButton_CsvXml.TabIndex = 2;
			this.radioButton_CsvXml.Text = "Saved CSV structure";
			// 
			// radioButton_Csv
			// 
			this.radioButton_Csv.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Csv.Location = new System.Drawing.Point(8, 64);
			this.radioButton_Csv.Name = "radioButton_Csv";
			this.radioButton_Csv.Size = new System.Drawing.Size(504, 24);
			this.radioButton_Csv.TabIndex = 1;
			this.radioButton_Csv.Text = "Raw CSV - Comma Separated Value File Format";
			// 
			// radioButton_Xml
			// 
			this.radioButton_Xml.Checked = true;
			this.radioButton_Xml.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButton_Xml.Location = new System.Drawing.Point(8, 32);
			this.radioButton_Xml.Name = "radioButton_Xml";
			this.radioButton_Xml.Size = new System.Drawing.Size(504, 24);
			this.radioButton_Xml.TabIndex = 0;
			this.radioButton_Xml.TabStop = true;
			this.radioButton_Xml.Text = "Xml Schema file (.xsd)";
			// 
			// finishPage
			// 
			this.finishPage.Description = "Please press \'Finish\' to continue";
			this.finishPage.Location = new System.Drawing.Point(0, 0);
			this.finishPage.Name = "finishPage";
			this.finishPage.Size = new System.Drawing.Size(544, 318);
			this.finishPage.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Finish;
			this.finishPage.TabIndex = 11;
			this.finishPage.Title = "Finish";
			this.finishPage.Visible = false;
			// 
			// csvPage3
			// 
			this.csvPage3.Controls.Add(this.button_Csv_SaveSchema2);
			this.csvPage3.Controls.Add(this.richTextBox_Csv_Schema);
			this.csvPage3.Location = new System.Drawing.Point(0, 0);
			this.csvPage3.Name = "csvPage3";
			this.csvPage3.Size = new System.Drawing.Size(428, 208);
			this.csvPage3.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.csvPage3.TabIndex = 15;
			this.csvPage3.Title = "CSV to Xml Schema Preview";
			this.csvPage3.Visible = false;
			// 
			// button_Csv_SaveSchema2
			// 
			this.button_Csv_SaveSchema2.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Csv_SaveSchema2.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Csv_SaveSchema2.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Csv_SaveSchema2.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_Csv_SaveSchema2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Csv_SaveSchema2.IsDefaultButton = false;
			this.button_Csv_SaveSchema2.Location = new System.Drawing.Point(440, 288);
			this.button_Csv_SaveSchema2.Name = "button_Csv_SaveSchema2";
			this.button_Csv_SaveSchema2.PenWidth = 1;
			this.button_Csv_SaveSchema2.ShowFocusWhenTabStop = true;
			this.button_Csv_SaveSchema2.Size = new System.Drawing.Size(96, 24);
			this.button_Csv_SaveSchema2.TabIndex = 4;
			this.button_Csv_SaveSchema2.Text = "&Save Schema";
			this.button_Csv_SaveSchema2.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Csv_SaveSchema2_Click);
			// 
			// richTextBox_Csv_Schema
			// 
			this.richTextBox_Csv_Schema.Location = new System.Drawing.Point(8, 72);
			this.richTextBox_Csv_Schema.Name = "richTextBox_Csv_Schema";
			this.richTextBox_Csv_Schema.ReadOnly = true;
			this.richTextBox_Csv_Schema.Size = new System.Drawing.Size(528, 208);
			this.richTextBox_Csv_Schema.TabIndex = 0;
			this.richTextBox_Csv_Schema.Text = "";
			// 
			// csvPage2
			// 
			this.csvPage2.Controls.Add(this.button_Csv_SaveSchema);
			this.csvPage2.Controls.Add(this.textBox_Csv_Fieldname);
			this.csvPage2.Controls.Add(this.label3);
			this.csvPage2.Controls.Add(this.csvListView1);
			this.csvPage2.Description = "You can change the Field Name if required";
			this.csvPage2.Location = new System.Drawing.Point(0, 0);
			this.csvPage2.Name = "csvPage2";
			this.csvPage2.Size = new System.Drawing.Size(428, 208);
			this.csvPage2.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.csvPage2.TabIndex = 14;
			this.csvPage2.Title = "CSV Structure";
			this.csvPage2.Visible = false;
			// 
			// button_Csv_SaveSchema
			// 
			this.button_Csv_SaveSchema.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Csv_SaveSchema.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Csv_SaveSchema.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Csv_SaveSchema.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_Csv_SaveSchema.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Csv_SaveSchema.IsDefaultButton = false;
			this.button_Csv_SaveSchema.Location = new System.Drawing.Point(440, 288);
			this.button_Csv_SaveSchema.Name = "button_Csv_SaveSchema";
			this.button_Csv_SaveSchema.PenWidth = 1;
			this.button_Csv_SaveSchema.ShowFocusWhenTabStop = true;
			this.button_Csv_SaveSchema.Size = new System.Drawing.Size(96, 24);
			this.button_Csv_SaveSchema.TabIndex = 3;
			this.button_Csv_SaveSchema.Text = "&Save Structure";
			this.button_Csv_SaveSchema.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Csv_SaveSchema_Click);
			// 
			// textBox_Csv_Fieldname
			// 
			this.textBox_Csv_Fieldname.Enabled = false;
			this.textBox_Csv_Fieldname.Location = new System.Drawing.Point(88, 288);
			this.textBox_Csv_Fieldname.Name = "textBox_Csv_Fieldname";
			this.textBox_Csv_Fieldname.Size = new System.Drawing.Size(336, 21);
			this.textBox_Csv_Fieldname.TabIndex = 2;
			this.textBox_Csv_Fieldname.Text = "";
			this.textBox_Csv_Fieldname.Leave += new System.EventHandler(this.textBox_Csv_Fieldname_Leave);
			this.textBox_Csv_Fieldname.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Csv_Fieldname_KeyDown);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 288);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 24);
			this.label3.TabIndex = 1;
			this.label3.Text = "Field Name";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// csvListView1
			// 
			this.csvListView1.GridLines = true;
			this.csvListView1.Location = new System.Drawing.Point(8, 80);
			this.csvListView1.Name = "csvListView1";
			this.csvListView1.Size = new System.Drawing.Size(528, 200);
			this.csvListView1.TabIndex = 0;
			this.csvListView1.View = System.Windows.Forms.View.Details;
			this.csvListView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.csvListView1_ColumnClick);
			// 
			// csvPage1
			// 
			this.csvPage1.Controls.Add(this.checkBox_Csv_HasQuotes);
			this.csvPage1.Controls.Add(this.checkBox_Csv_Firstline);
			this.csvPage1.Controls.Add(this.groupBox2);
			this.csvPage1.Controls.Add(this.button_Csv_Browse);
			this.csvPage1.Controls.Add(this.textBox_Csv_File);
			this.csvPage1.Controls.Add(this.label2);
			this.csvPage1.Location = new System.Drawing.Point(0, 0);
			this.csvPage1.Name = "csvPage1";
			this.csvPage1.Size = new System.Drawing.Size(428, 208);
			this.csvPage1.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.csvPage1.TabIndex = 13;
			this.csvPage1.Title = "CSV Options";
			this.csvPage1.Visible = false;
			// 
			// checkBox_Csv_HasQuotes
			// 
			this.checkBox_Csv_HasQuotes.Checked = true;
			this.checkBox_Csv_HasQuotes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Csv_HasQuotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_HasQuotes.Location = new System.Drawing.Point(264, 208);
			this.checkBox_Csv_HasQuotes.Name = "checkBox_Csv_HasQuotes";
			this.checkBox_Csv_HasQuotes.Size = new System.Drawing.Size(272, 24);
			this.checkBox_Csv_HasQuotes.TabIndex = 8;
			this.checkBox_Csv_HasQuotes.Text = "Contains single or double quotation marks";
			// 
			// checkBox_Csv_Firstline
			// 
			this.checkBox_Csv_Firstline.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_Firstline.Location = new System.Drawing.Point(8, 208);
			this.checkBox_Csv_Firstline.Name = "checkBox_Csv_Firstline";
			this.checkBox_Csv_Firstline.Size = new System.Drawing.Size(232, 24);
			this.checkBox_Csv_Firstline.TabIndex = 7;
			this.checkBox_Csv_Firstline.Text = "First Line as Field Name";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox_Csv_Others);
			this.groupBox2.Controls.Add(this.checkBox_Csv_Others);
			this.groupBox2.Controls.Add(this.checkBox_Csv_Whitespace);
			this.groupBox2.Controls.Add(this.checkBox_Csv_Tab);
			this.groupBox2.Controls.Add(this.checkBox_Csv_Comma);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(8, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(528, 96);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Delimitor";
			// 
			// textBox_Csv_Others
			// 
			this.textBox_Csv_Others.Location = new System.Drawing.Point(400, 24);
			this.textBox_Csv_Others.Name = "textBox_Csv_Others";
			this.textBox_Csv_Others.Size = new System.Drawing.Size(48, 21);
			this.textBox_Csv_Others.TabIndex = 4;
			this.textBox_Csv_Others.Text = "";
			// 
			// checkBox_Csv_Others
			// 
			this.checkBox_Csv_Others.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_Others.Location = new System.Drawing.Point(336, 24);
			this.checkBox_Csv_Others.Name = "checkBox_Csv_Others";
			this.checkBox_Csv_Others.Size = new System.Drawing.Size(64, 24);
			this.checkBox_Csv_Others.TabIndex = 3;
			this.checkBox_Csv_Others.Text = "Others";
			// 
			// checkBox_Csv_Whitespace
			// 
			this.checkBox_Csv_Whitespace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_Whitespace.Location = new System.Drawing.Point(216, 24);
			this.checkBox_Csv_Whitespace.Name = "checkBox_Csv_Whitespace";
			this.checkBox_Csv_Whitespace.Size = new System.Drawing.Size(96, 24);
			this.checkBox_Csv_Whitespace.TabIndex = 2;
			this.checkBox_Csv_Whitespace.Text = "White space";
			// 
			// checkBox_Csv_Tab
			// 
			this.checkBox_Csv_Tab.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_Tab.Location = new System.Drawing.Point(120, 24);
			this.checkBox_Csv_Tab.Name = "checkBox_Csv_Tab";
			this.checkBox_Csv_Tab.Size = new System.Drawing.Size(72, 24);
			this.checkBox_Csv_Tab.TabIndex = 1;
			this.checkBox_Csv_Tab.Text = "Tab";
			// 
			// checkBox_Csv_Comma
			// 
			this.checkBox_Csv_Comma.Checked = true;
			this.checkBox_Csv_Comma.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_Csv_Comma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox_Csv_Comma.Location = new System.Drawing.Point(24, 24);
			this.checkBox_Csv_Comma.Name = "checkBox_Csv_Comma";
			this.checkBox_Csv_Comma.Size = new System.Drawing.Size(72, 24);
			this.checkBox_Csv_Comma.TabIndex = 0;
			this.checkBox_Csv_Comma.Text = "Comma";
			// 
			// button_Csv_Browse
			// 
			this.button_Csv_Browse.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Csv_Browse.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Csv_Browse.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Csv_Browse.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_Csv_Browse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Csv_Browse.Image = ((System.Drawing.Image)(resources.GetObject("button_Csv_Browse.Image")));
			this.button_Csv_Browse.IsDefaultButton = false;
			this.button_Csv_Browse.Location = new System.Drawing.Point(512, 72);
			this.button_Csv_Browse.Name = "button_Csv_Browse";
			this.button_Csv_Browse.PenWidth = 1;
			this.button_Csv_Browse.ShowFocusWhenTabStop = true;
			this.button_Csv_Browse.Size = new System.Drawing.Size(24, 24);
			this.button_Csv_Browse.TabIndex = 5;
			this.button_Csv_Browse.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Csv_Browse_Click);
			// 
			// textBox_Csv_File
			// 
			this.textBox_Csv_File.Location = new System.Drawing.Point(56, 72);
			this.textBox_Csv_File.Name = "textBox_Csv_File";
			this.textBox_Csv_File.Size = new System.Drawing.Size(456, 21);
			this.textBox_Csv_File.TabIndex = 4;
			this.textBox_Csv_File.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "File";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pdfPage1
			// 
			this.pdfPage1.Controls.Add(this.button_PDF_Browse);
			this.pdfPage1.Controls.Add(this.textBox_PDF_File);
			this.pdfPage1.Controls.Add(this.label5);
			this.pdfPage1.Description = "Please make sure you have already installed Acrobat 7.0 or above.";
			this.pdfPage1.Location = new System.Drawing.Point(0, 0);
			this.pdfPage1.Name = "pdfPage1";
			this.pdfPage1.Size = new System.Drawing.Size(428, 208);
			this.pdfPage1.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.pdfPage1.TabIndex = 17;
			this.pdfPage1.Title = "Select a PDF Eform";
			this.pdfPage1.Visible = false;
			// 
			// button_PDF_Browse
			// 
			this.button_PDF_Browse.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_PDF_Browse.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_PDF_Browse.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_PDF_Browse.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_PDF_Browse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_PDF_Browse.Image = ((System.Drawing.Image)(resources.GetObject("button_PDF_Browse.Image")));
			this.button_PDF_Browse.IsDefaultButton = false;
			this.button_PDF_Browse.Location = new System.Drawing.Point(512, 72);
			this.button_PDF_Browse.Name = "button_PDF_Browse";
			this.button_PDF_Browse.PenWidth = 1;
			this.button_PDF_Browse.ShowFocusWhenTabStop = true;
			this.button_PDF_Browse.Size = new System.Drawing.Size(24, 24);
			this.button_PDF_Browse.TabIndex = 5;
			this.button_PDF_Browse.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_PDF_Browse_Click);
			// 
			// textBox_PDF_File
			// 
			this.textBox_PDF_File.Location = new System.Drawing.Point(56, 72);
			this.textBox_PDF_File.Name = "textBox_PDF_File";
			this.textBox_PDF_File.Size = new System.Drawing.Size(456, 21);
			this.textBox_PDF_File.TabIndex = 4;
			this.textBox_PDF_File.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 24);
			this.label5.TabIndex = 3;
			this.label5.Text = "File";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// csvXmlPage1
			// 
			this.csvXmlPage1.Controls.Add(this.button_CsvXml_Browse);
			this.csvXmlPage1.Controls.Add(this.textBox_CsvXml_File);
			this.csvXmlPage1.Controls.Add(this.label4);
			this.csvXmlPage1.Description = "Please select a xml file";
			this.csvXmlPage1.Location = new System.Drawing.Point(0, 0);
			this.csvXmlPage1.Name = "csvXmlPage1";
			this.csvXmlPage1.Size = new System.Drawing.Size(428, 208);
			this.csvXmlPage1.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.csvXmlPage1.TabIndex = 16;
			this.csvXmlPage1.Title = "Load Saved CSV Structure file";
			this.csvXmlPage1.Visible = false;
			// 
			// button_CsvXml_Browse
			// 
			this.button_CsvXml_Browse.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_CsvXml_Browse.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_CsvXml_Browse.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_CsvXml_Browse.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_CsvXml_Browse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_CsvXml_Browse.Image = ((System.Drawing.Image)(resources.GetObject("button_CsvXml_Browse.Image")));
			this.button_CsvXml_Browse.IsDefaultButton = false;
			this.button_CsvXml_Browse.Location = new System.Drawing.Point(512, 72);
			this.button_CsvXml_Browse.Name = "button_CsvXml_Browse";
			this.button_CsvXml_Browse.PenWidth = 1;
			this.button_CsvXml_Browse.ShowFocusWhenTabStop = true;
			this.button_CsvXml_Browse.Size = new System.Drawing.Size(24, 24);
			this.button_CsvXml_Browse.TabIndex = 5;
			this.button_CsvXml_Browse.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_CsvXml_Browse_Click);
			// 
			// textBox_CsvXml_File
			// 
			this.textBox_CsvXml_File.Location = new System.Drawing.Point(56, 72);
			this.textBox_CsvXml_File.Name = "textBox_CsvXml_File";
			this.textBox_CsvXml_File.Size = new System.Drawing.Size(456, 21);
			this.textBox_CsvXml_File.TabIndex = 4;
			this.textBox_CsvXml_File.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 24);
			this.label4.TabIndex = 3;
			this.label4.Text = "File";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// xmlPage1
			// 
			this.xmlPage1.Controls.Add(this.button_Xml_Browse);
			this.xmlPage1.Controls.Add(this.textBox_Xml_Schema_File);
			this.xmlPage1.Controls.Add(this.label1);
			this.xmlPage1.Description = "Please select a schema file";
			this.xmlPage1.Location = new System.Drawing.Point(0, 0);
			this.xmlPage1.Name = "xmlPage1";
			this.xmlPage1.Size = new System.Drawing.Size(428, 208);
			this.xmlPage1.Style = Evnevia.UI.WizardControls.MapperWizardControl.WizardPageStyle.Standard;
			this.xmlPage1.TabIndex = 12;
			this.xmlPage1.Title = "Xml Options";
			this.xmlPage1.Visible = false;
			// 
			// button_Xml_Browse
			// 
			this.button_Xml_Browse.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Xml_Browse.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Xml_Browse.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Xml_Browse.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(179, 176, 208);
			this.button_Xml_Browse.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Xml_Browse.Image = ((System.Drawing.Image)(resources.GetObject("button_Xml_Browse.Image")));
			this.button_Xml_Browse.IsDefaultButton = false;
			this.button_Xml_Browse.Location = new System.Drawing.Point(512, 72);
			this.button_Xml_Browse.Name = "button_Xml_Browse";
			this.button_Xml_Browse.PenWidth = 1;
			this.button_Xml_Browse.ShowFocusWhenTabStop = true;
			this.button_Xml_Browse.Size = new System.Drawing.Size(24, 24);
			this.button_Xml_Browse.TabIndex = 2;
			this.button_Xml_Browse.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Xml_Browse_Click);
			// 
			// textBox_Xml_Schema_File
			// 
			this.textBox_Xml_Schema_File.Location = new System.Drawing.Point(48, 72);
			this.textBox_Xml_Schema_File.Name = "textBox_Xml_Schema_File";
			this.textBox_Xml_Schema_File.Size = new System.Drawing.Size(464, 21);
			this.textBox_Xml_Schema_File.TabIndex = 1;
			this.textBox_Xml_Schema_File.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "File";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openFileDialog_Xml
			// 
			this.openFileDialog_Xml.Filter = "Xml Schema files|*.xsd";
			// 
			// openFileDialog_Csv
			// 
			this.openFileDialog_Csv.Filter = "CSV files|*.csv;*.txt";
			// 
			// saveFileDialog_CsvXml
			// 
			this.saveFileDialog_CsvXml.Filter = "Xml files|*.xml";
			// 
			// openFileDialog_CsvXml
			// 
			this.openFileDialog_CsvXml.Filter = "Csv Xml files|*.xml";
			// 
			// openFileDialog_Pdf
			// 
			this.openFileDialog_Pdf.Filter = "PDF Eform files|*.pdf";
			// 
			// saveFileDialog_CsvSchema
			// 
			this.saveFileDialog_CsvSchema.DefaultExt = "xsd";
			this.saveFileDialog_CsvSchema.Filter = "Xml Schema files|*.xsd";
			// 
			// DataConversionWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(544, 366);
			this.Controls.Add(this.wizard1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DataConversionWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Data Conversion Wizard";
			this.wizard1.ResumeLayout(false);
			this.startPage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.csvPage3.ResumeLayout(false);
			this.csvPage2.ResumeLayout(false);
			this.csvPage1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.pdfPage1.ResumeLayout(false);
			this.csvXmlPage1.ResumeLayout(false);
			this.xmlPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Properties
		public ConversionFileType SelectedFileType
		{
			get
			{
				// Both the raw CSV and the saved CSV structure options report CSV, because both
				// produce m_csv.
				if(this.radioButton_Xml.Checked)
					return ConversionFileType.XML;
				else if(this.radioButton_Pdf.Checked)
					return ConversionFileType.PDF;
				else
					return ConversionFileType.CSV;
			}
		}

		public string XmlSchemaLocation
		{
			get {return this.textBox_Xml_Schema_File.Text;}
		}
		
		/// <summary>
		/// Renders m_csv as an XML schema string; m_csv must already be built, which happens when
		/// csvPage1 or csvXmlPage1 is left successfully.
		/// </summary>
		public string CsvSchemaContent
		{
			get 
			{
				StringWriter strwriter = new StringWriter();
				this.m_csv.WriteXmlSchema(strwriter);
				strwriter.Close();
				return strwriter.ToString();
			}
		}

        public IConversionFile ConversionFile
        {
            get
            {
                // Picks the object that matches the checked radio button; it may be null if the
                // matching page was never completed.
                if(this.SelectedFileType == ConversionFileType.XML)
                    return this.m_xml;
                else if(this.SelectedFileType == ConversionFileType.PDF)
                    return this.m_pdf;
                else
                    return this.m_csv;
            }
        }

		public string SchemaRootFolder
		{
			get {return m_schema_root_folder;}
			set {m_schema_root_folder = value;}
		}
		
		#endregion

		#region Event Methods
		private void wizard1_AfterSwitchPages(object sender, Evnevia.UI.WizardControls.MapperWizardControl.Wizard.AfterSwitchPagesEventArgs e)
		{
		}

		private void wizard1_AfterSwitchPagesBack(object sender, Evnevia.UI.WizardControls.MapperWizardControl.Wizard.AfterSwitchPagesEventArgs e)
		{
		}

		/// <summary>
		/// Page indexes follow the Pages order: 0 start, 1 XML, 2 saved CSV, 3 PDF, 4 CSV options,
		/// 5 CSV structure, 6 schema preview, 7 finish. Setting NewIndex to the page being left
		/// keeps the user on it; setting it to 7 skips straight to finish.
		/// </summary>
		private void wizard1_BeforeSwitchPages(object sender, Evnevia.UI.WizardControls.MapperWizardControl.Wizard.BeforeSwitchPagesEventArgs e)
		{
			WizardPage thispage = this.wizard1.Pages[e.OldIndex];

			//select options
			if(thispage == this.startPage)
			{
				// XML is the default choice and needs no redirect, because index 1 already follows
				// the start page.
				if(this.radioButton_Csv.Checked)
					e.NewIndex = 4;
				else if(this.radioButton_CsvXml.Checked)
					e.NewIndex = 2;
				else if(this.radioButton_Pdf.Checked)
					e.NewIndex = 3;
			}
				//Xml options
			else if(thispage == this.xmlPage1)
			{
				if(this.textBox_Xml_Schema_File.Text.Length == 0)
				{
					MessageBoxComponent.MsgBox.Show("Please select a schema file!", MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					// Stays on the XML page until a path is entered.
					e.NewIndex = 1;
				}
				else
				{
					// Only records the path here; any error from building the XML object is shown,
					// and the wizard still moves on to the finish page.
					try
					{
						this.m_xml = new ConversionXMLFile();
						this.m_xml.FileLocation = this.textBox_Xml_Schema_File.Text;
					}
					catch(Exception ex)
					{
						MessageBoxComponent.MsgBox.Show(ex.Message, MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					}
					e.NewIndex = 7;
				}
			}
				//Csv Xml options
			else if(thispage == this.csvXmlPage1)
			{
				if(this.textBox_CsvXml_File.Text.Length == 0)
				{
					MessageBoxComponent.MsgBox.Show("Please select a csv xml file!", MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					e.NewIndex = 2;
				}
				else
				{
					try
					{
						XmlDocument doc = new XmlDocument();
						// With no resolver set, Load does not fetch external resources that the
						// saved structure file refers to.
						doc.XmlResolver = null;
						doc.Load(this.textBox_CsvXml_File.Text);
						// The saved structure file's root element rebuilds the CSV model, so this
						// path skips the column and preview pages.
						this.m_csv = new ConversionCSVFile(doc.DocumentElement);
						e.NewIndex = 7;
					}
					catch(Exception ex)
					{
						MessageBoxComponent.MsgBox.Show(ex.Message.ToString(), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
						e.NewIndex = 2;
					}
				}
			}
				//pdf options
			else if(thispage == this.pdfPage1)
			{
				if(this.textBox_PDF_File.Text.Length == 0)
				{
					MessageBoxComponent.MsgBox.Show("Please select a PDF E-form file!", MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					e.NewIndex = 3;
				}
				else
				{
					try
					{
						this.m_pdf = new ConversionPDFFile();
						// Parsing happens here, so a bad PDF is reported while the user can still
						// pick another file.
						this.m_pdf.ParsePDF(this.textBox_PDF_File.Text);
						e.NewIndex = 7;
					}
					catch(Exception ex)
					{
						MessageBoxComponent.MsgBox.Show(ex.Message.ToString(), MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
						e.NewIndex = 3;
					}
				}
			}
				//csv options and structure
			else if(thispage == this.csvPage1)
			{
				if(this.textBox_Csv_File.Text.Length == 0)
				{
					MessageBoxComponent.MsgBox.Show("Please select a CSV file!", MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
					e.NewIndex = 4;
				}
				else
					process_raw_csv(e);
			}
				//Csv structure
			else if(thispage == this.csvPage2)
			{
				// Refreshes the preview from m_csv as it stands after any column renames, so the
				// preview matches the edited field names.
				this.richTextBox_Csv_Schema.Text = this.CsvSchemaContent;
			}
		}
		
		/// <summary>
		/// Builds a fresh CSV model from the options page, parses the chosen file into m_csv and
		/// fills csvListView1 with it. On any failure the user is kept on the options page (index
		/// 4).
		/// </summary>
		private void process_raw_csv(Evnevia.UI.WizardControls.MapperWizardControl.Wizard.BeforeSwitchPagesEventArgs e)
		{
			this.m_csv = new ConversionCSVFile();
			StreamReader strreader = null;
			
			this.m_csv.FirstLineField = this.checkBox_Csv_Firstline.Checked;
			this.m_csv.HasQuotes = this.checkBox_Csv_HasQuotes.Checked;
			StringBuilder strbuilder = new StringBuilder();
			// Each checked option adds its characters to the delimiter string; for example, Comma
			// plus Tab gives ",\t", and Others with "|" adds "|".
			if(this.checkBox_Csv_Comma.Checked)
				strbuilder.Append(","); 
			if(this.checkBox_Csv_Tab.Checked)
				strbuilder.Append("\t"); 
			if(this.checkBox_Csv_Whitespace.Checked)
				strbuilder.Append(" "); 
			if(this.checkBox_Csv_Others.Checked)
				strbuilder.Append(this.textBox_Csv_Others.Text);
			// If no option is checked, Delimitor is not assigned and keeps whatever value
			// ConversionCSVFile starts with.
			if(strbuilder.Length > 0)
				this.m_csv.Delimitor = strbuilder.ToString();
			
			try
			{
				// Reads the file with the system default ANSI code page instead of detecting
				// UTF-8.
				strreader = new StreamReader(this.textBox_Csv_File.Text, Encoding.Default);
				this.m_csv.ParseCsvFile(strreader, this.csvListView1);
				this.csvListView1.resize();
			}
			catch(Exception)
			{
				MessageBoxComponent.MsgBox.Show("CSV file Error!", MessageBoxComponent.DialogType.Error, "Error", false, MessageBoxButtons.OK);
				e.NewIndex = 4;
			}
			finally
			{
				// The reader is closed on both success and failure; it stays null if the
				// constructor itself throws.
				if(strreader!=null)
					strreader.Close();
			}
		}

		/// <summary>
		/// The options pages for CSV, saved CSV and PDF do not follow the start page in index
		/// order, so going Back from them is redirected to index 0 rather than to the previous page
		/// in the list.
		/// </summary>
		private void wizard1_BeforeSwitchPagesBack(object sender, Evnevia.UI.WizardControls.MapperWizardControl.Wizard.BeforeSwitchPagesEventArgs e)
		{
			WizardPage thispage = this.wizard1.Pages[e.OldIndex];
			
			//return to the start page
			if(thispage == this.csvPage1)
				e.NewIndex = 0;
			else if(thispage == this.csvXmlPage1)
				e.NewIndex = 0;
			else if(thispage == this.pdfPage1)
				e.NewIndex = 0;
		}
		
		private void button_Xml_Browse_Click(object sender, System.EventArgs e)
		{
			OpenFileTreeViewDialogBox open = new OpenFileTreeViewDialogBox();
			if(open.Show(this.m_schema_root_folder, "*.xsd")==DialogResult.OK)
				this.textBox_Xml_Schema_File.Text = open.FullName;
		}

		private void button_Csv_Browse_Click(object sender, System.EventArgs e)
		{
			// Picks the dialog by the selected source: the XML dialog when the saved-structure
			// option is checked, otherwise the CSV/TXT dialog.
			if(this.radioButton_CsvXml.Checked)
			{
				if(this.openFileDialog_Xml.ShowDialog()==DialogResult.OK)
					this.textBox_Csv_File.Text = this.openFileDialog_Xml.FileName;
			}
			else
			{
				if(this.openFileDialog_Csv.ShowDialog()==DialogResult.OK)
					this.textBox_Csv_File.Text = this.openFileDialog_Csv.FileName;
			}
		}

		/// <summary>
		/// Starts a header rename: copies the clicked column's text into the editor, enables and
		/// focuses it, and remembers the column for the commit handlers.
		/// </summary>
		private void csvListView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			this.textBox_Csv_Fieldname.Enabled = true;
			this.textBox_Csv_Fieldname.Text = this.csvListView1.Columns[e.Column].Text;
			this.textBox_Csv_Fieldname.Focus();
			this.textBox_Csv_Fieldname.SelectAll();
			this.m_select_column = e.Column;
		}

		private void textBox_Csv_Fieldname_Leave(object sender, System.EventArgs e)
		{
			// Commits on losing focus, replacing spaces with underscores (for example, "First
			// Name" becomes "First_Name"), then copies the headers into the CSV model.
			this.csvListView1.Columns[this.m_select_column].Text = this.textBox_Csv_Fieldname.Text.Replace(" ", "_");
			this.textBox_Csv_Fieldname.Enabled = false;
			this.Synchronize();
		}

		private void textBox_Csv_Fieldname_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter commits the same way as leaving the box, so the new name takes effect without
			// moving focus.
			if(e.KeyCode == Keys.Enter)
			{
				this.csvListView1.Columns[this.m_select_column].Text = this.textBox_Csv_Fieldname.Text.Replace(" ", "_");
				this.textBox_Csv_Fieldname.Enabled = false;
				this.Synchronize();
			}
		}

		private void wizard1_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void wizard1_Finish(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void button_Csv_SaveSchema_Click(object sender, System.EventArgs e)
		{
			if(this.saveFileDialog_CsvXml.ShowDialog()==DialogResult.OK)
			{
				// The extension check ignores case; a name like "data.txt" becomes "data.txt.xml",
				// while "DATA.XML" is kept as it is.
				FileInfo f = new FileInfo(this.saveFileDialog_CsvXml.FileName);
				string strextension = f.Extension.ToLower();
				if(strextension != ".xml")
					f = new FileInfo(f.FullName + ".xml");

				//file writer here
				StreamWriter strwriter = new StreamWriter(f.FullName, false, new UTF8Encoding());	
				XmlDocument docroot = new XmlDocument();
				// The model's string output is parsed into a document before saving, so the file
				// is written as well-formed UTF-8 XML.
				docroot.InnerXml = m_csv.ToXmlSchemaString();
				docroot.Save(strwriter);
				strwriter.Close();
			}
		}

		private void button_CsvXml_Browse_Click(object sender, System.EventArgs e)
		{
			if(this.openFileDialog_CsvXml.ShowDialog()==DialogResult.OK)
				this.textBox_CsvXml_File.Text = this.openFileDialog_CsvXml.FileName;
		}

		private void Synchronize()
		{
			// Copies header texts into m_csv.Fields by position, but only when the counts match;
			// otherwise the model keeps its old names.
			if(this.m_csv.Fields.Count == this.csvListView1.Columns.Count)
			{
				for(int x=0; x<this.csvListView1.Columns.Count; x++)
					m_csv.Fields[x] = this.csvListView1.Columns[x].Text;
			}
		}

		private void button_PDF_Browse_Click(object sender, System.EventArgs e)
		{
			if(this.openFileDialog_Pdf.ShowDialog()==DialogResult.OK)
				this.textBox_PDF_File.Text = this.openFileDialog_Pdf.FileName;
		}

		private void button_Csv_SaveSchema2_Click(object sender, System.EventArgs e)
		{
			if(this.saveFileDialog_CsvSchema.ShowDialog()==DialogResult.OK)
			{
				// Writes the XSD form of m_csv to the chosen path, overwriting any existing file;
				// unlike the structure save, no extension is appended here.
				StreamWriter strwriter = new StreamWriter(this.saveFileDialog_CsvSchema.FileName, false, new UTF8Encoding());	
				this.m_csv.WriteXmlSchema(strwriter);
				strwriter.Close();
			}
		}

		#endregion

		/// <summary>
		/// Applies language captions and tooltips from the app settings to this form; it is virtual
		/// so subclasses can load captions another way.
		/// </summary>
		public virtual void LoadControlsCaption()
		{
			try
			{
				Evnevia.AppSettingConfiguration.AppConfigSetting appsetting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
			
				LoadControlLanguageCaption.LoadLanguageCaption languagehelper = new LoadControlLanguageCaption.LoadLanguageCaption();

				languagehelper.LoadControlResourceText(appsetting.LanguageCaptionDataTable, 
				appsetting.LanguageCode, 
				this,
				this.tpCtl,
				appsetting.LanguageCaptionFile);

				languagehelper = null;
				
			}
			catch (Exception ex)
			{
				// Failures are only logged, so a missing or broken caption source leaves the
				// designer text in place and does not stop the form from opening.
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(this.iLog,ex,
					System.Reflection.MethodBase.GetCurrentMethod().Name);
			}

		}


	}
}
