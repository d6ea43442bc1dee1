/*
 * A single batch rule row that shows an input folder, a protocol file and an output folder in
 * three edit boxes. Editing the protocol box rereads that file to set InputFileExt and then flags
 * the enclosing BatchConversionPage as dirty; editing either folder box only flags it. The row's
 * number and background come from its position in ParentCollection and from the selected flag set
 * through SetSelect. Entering the row makes it the SelectedBox of a parent BatchConversionPanel,
 * and CalculateControlHeightWidth lays the controls out in one line across the row's width.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using log4net;
using Evnevia.Conversion;
using Common.LoggerHelper;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	/// <summary>
	/// One batch conversion rule: an input folder, the conversion protocol file and an output
	/// folder. Rows alternate colours like ConversionBox; an edit marks the page dirty.
	/// </summary>
	public class BatchConversionBox : System.Windows.Forms.UserControl
	{
		private ILog iLog = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		private string strInitialPath = string.Empty;
		/// <summary>
		/// Empty until GetInformationFromCnv finds a known input type; nothing else writes it.
		/// </summary>
		private string strInputFileExt = string.Empty;
		private bool bSelected = false;
		private System.Windows.Forms.Label lblIndex;
		private System.Windows.Forms.Label label1;
		private TextEditBoxControl.TextEditBox tbInputFolder;
		private System.Windows.Forms.Label label2;
		private TextEditBoxControl.TextEditBox tbConversion;
		private System.Windows.Forms.Label label3;
		private TextEditBoxControl.TextEditBox tbOutputFolder;
		private Color OddColor = Color.SkyBlue;
		private Color EvenColor = Color.White;
		private Color SelectedColor = Color.LightGoldenrodYellow;
		/// <summary>
		/// The row's position in this collection gives both its shown number and its colour parity.
		/// </summary>
		private BatchConversionBoxCollection pCollection;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip tpCtl;

		public BatchConversionBox()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblIndex = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tbInputFolder = new TextEditBoxControl.TextEditBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbConversion = new TextEditBoxControl.TextEditBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbOutputFolder = new TextEditBoxControl.TextEditBox();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblIndex
			// 
			this.lblIndex.Location = new System.Drawing.Point(1, 5);
			this.lblIndex.Name = "lblIndex";
			this.lblIndex.Size = new System.Drawing.Size(30, 22);
			this.lblIndex.TabIndex = 0;
			this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 22);
			this.label1.TabIndex = 1;
			this.label1.Text = "Input Folder";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbInputFolder
			// 
			this.tbInputFolder.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFolderDialog;
			this.tbInputFolder.Name = "tbInputFolder";
			this.tbInputFolder.Size = new System.Drawing.Size(200, 24);
			this.tbInputFolder.TabIndex = 2;
			this.tbInputFolder.TextEditBoxTextTextChanged += new TextEditBoxControl.TextEditBox.TextEditBoxTextTextChangedEventHandler(this.tb_TextChanged);
			// 
			// label2
			// 
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(156, 22);
			this.label2.TabIndex = 3;
			this.label2.Text = "Conversion Protocol File";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbConversion
			// 
			this.tbConversion.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFileDialog;
			this.tbConversion.FileDialogFileFilter = "Conversion files (*.cnv)|*.cnv|All files (*.*)|*.*";
			this.tbConversion.Name = "tbConversion";
			this.tbConversion.Size = new System.Drawing.Size(200, 24);
			this.tbConversion.TabIndex = 4;
			this.tbConversion.TextEditBoxTextTextChanged += new TextEditBoxControl.TextEditBox.TextEditBoxTextTextChangedEventHandler(this.tbConversion_TextChanged);
			// 
			// label3
			// 
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 22);
			this.label3.TabIndex = 5;
			this.label3.Text = "Output Folder";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbOutputFolder
			// 
			this.tbOutputFolder.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFolderDialog;
			this.tbOutputFolder.Name = "tbOutputFolder";
			this.tbOutputFolder.Size = new System.Drawing.Size(200, 24);
			this.tbOutputFolder.TabIndex = 6;
			this.tbOutputFolder.TextEditBoxTextTextChanged += new TextEditBoxControl.TextEditBox.TextEditBoxTextTextChangedEventHandler(this.tb_TextChanged);
			// 
			// BatchConversionBox
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.tbOutputFolder);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbConversion);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbInputFolder);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblIndex);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "BatchConversionBox";
			this.Size = new System.Drawing.Size(1004, 32);
			this.Enter += new System.EventHandler(this.BatchConversionBox_Enter);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.BatchConversionBox_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// ParentCollection must be set first. Rows 0, 2, 4 get EvenColor, 1, 3, 5 OddColor, and the
		/// selected row its own colour; the index label shows the row number.
		/// </summary>
		public void ConfigBox()
		{
			lblIndex.Text = Index.ToString();
			// Selection is checked before parity, so a selected row keeps SelectedColor wherever
			// it sits. Parity uses the zero-based position while the label is one-based: the row
			// labelled 1 (position 0) gets EvenColor, and the row labelled 2 gets OddColor.
			if (bSelected)
				this.BackColor = SelectedColor;
			else if (pCollection.IndexOf(this) % 2 == 0)
				this.BackColor = EvenColor;
			else
				this.BackColor = OddColor;
		}

		public void SetSelect(bool bSelect)
		{
			bSelected = bSelect;
			// Without a collection only the flag is stored, and the colour follows on the next
			// ConfigBox.
			if (pCollection != null)
				ConfigBox();
		}

		/// <summary>
		/// Reads the input type of the conversion protocol file, which gives InputFileExt ("xml",
		/// "csv" or "pdf"); a file that cannot be read leaves it empty, so every file is taken.
		/// </summary>
		public void GetInformationFromCnv(string strCnvFile)
		{
			// Cleared first so that a missing, unreadable or UNKNOWN-typed file never keeps the
			// previous file's extension.
			strInputFileExt = string.Empty;
			try
			{
				if (File.Exists(strCnvFile))
				{
					ConversionMapping mapping = new ConversionMapping(strCnvFile);
					if (mapping.InputFileType != ConversionFileType.UNKNOWN)
						strInputFileExt = mapping.InputFileType.ToString().ToLower();
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, so the text change that triggered the
				// read still goes through with an empty extension.
				Log4NetHelper.WriteExceptionLog(iLog, ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Lays the row out in one line; the three boxes share the width left by the labels.
		/// </summary>
		public virtual void CalculateControlHeightWidth()
		{
			// Width left for the three boxes. With Width 1004 and labels 30 + 80 + 156 + 90: 1004
			// - 356 - 12 = 636, which gives iBox = 212.
			int iTemp = this.Width - this.lblIndex.Width - this.label1.Width - this.label2.Width - this.label3.Width - 12;
			int iBox = iTemp / 3;
			int iTop = (this.Height - this.tbInputFolder.Height) / 2;

			this.lblIndex.Left = 1;
			this.label1.Left = this.lblIndex.Right;
			this.tbInputFolder.Left = this.label1.Right;
			this.tbInputFolder.Width = iBox;
			this.label2.Left = this.tbInputFolder.Right + 3;
			this.tbConversion.Left = this.label2.Right;
			this.tbConversion.Width = iBox;
			this.label3.Left = this.tbConversion.Right + 3;
			this.tbOutputFolder.Left = this.label3.Right;
			// The last box takes the rounding remainder: with iTemp 637 the first two boxes get
			// 212 each and this one gets 213.
			this.tbOutputFolder.Width = iTemp - 2 * iBox;

			this.label1.Top = this.label2.Top = this.label3.Top = this.lblIndex.Top = (this.Height - this.label1.Height) / 2;
			this.tbInputFolder.Top = this.tbConversion.Top = this.tbOutputFolder.Top = iTop;
			// Repaints so that the border drawn in Paint follows the new size.
			this.Invalidate();
		}

		public void SetToolTip(Control ctl, string tipText)
		{
			if (ctl != null)
				tpCtl.SetToolTip(ctl, tipText);
		}

		/// <summary>
		/// TextEditBox carries its own tips for the text part and the search button, so it does not
		/// use the shared tpCtl.
		/// </summary>
		public void SetToolTip(TextEditBoxControl.TextEditBox box, string textBoxTip, string searchButtonTip)
		{
			if (box != null)
			{
				box.TextBoxToolTip = textBoxTip;
				box.SearchButtonToolTip = searchButtonTip;
			}
		}

		#region Event handlers
		private void tb_TextChanged(object sender, EventArgs e)
		{
			MarkDirty();
		}

		private void tbConversion_TextChanged(object sender, EventArgs e)
		{
			// Rereads the protocol before marking dirty, so InputFileExt already matches the new
			// file name.
			GetInformationFromCnv(ConversionFile);
			MarkDirty();
		}

		/// <summary>
		/// Only a row already shown on a page marks it; rows being bound are not yet on one.
		/// </summary>
		private void MarkDirty()
		{
			// Walks up through every ancestor, because the row may be nested in panels below the
			// page; the first page found is marked.
			for (Control ctl = this.Parent; ctl != null; ctl = ctl.Parent)
			{
				if (ctl is BatchConversionPage)
				{
					((BatchConversionPage)ctl).IsDirty = true;
					return;
				}
			}
		}

		private void BatchConversionBox_Enter(object sender, EventArgs e)
		{
			// Only a direct parent is checked; a row nested deeper is not selected on entry.
			if (this.Parent is BatchConversionPanel)
				((BatchConversionPanel)this.Parent).SelectedBox = this;
		}

		private void BatchConversionBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Width-1 and Height-1 keep the right and bottom edges inside the client area.
			e.Graphics.DrawRectangle(new Pen(Color.DarkGray), 0,0,this.Width-1,this.Height-1);
		}
		#endregion

		#region properties
		/// <summary>
		/// The row number, counted from 1; 0 while the row is in no collection.
		/// </summary>
		public int Index
		{
			get {return pCollection == null ? 0 : pCollection.IndexOf(this) + 1;}
		}
		public BatchConversionBoxCollection ParentCollection
		{
			get {return pCollection;}
			set {pCollection = value;}
		}
		/// <summary>
		/// Start folder of the protocol file dialog.
		/// </summary>
		public string InitialPath
		{
			get {return strInitialPath;}
			set
			{
				strInitialPath = value;
				// Setting the path also points the protocol box's file dialog at it.
				tbConversion.FileDialogInitialDirectory = value;
			}
		}
		public string InputFileFolder
		{
			get {return tbInputFolder.StringValue;}
			set {tbInputFolder.StringValue = value;}
		}
		public string InputFileExt
		{
			get {return strInputFileExt;}
		}
		public string OutputFileFolder
		{
			get {return tbOutputFolder.StringValue;}
			set {tbOutputFolder.StringValue = value;}
		}
		public string ConversionFile
		{
			get {return tbConversion.StringValue;}
			set {tbConversion.StringValue = value;}
		}
		public TextEditBoxControl.TextEditBox InputFileFolderTextEditBox
		{
			get {return tbInputFolder;}
		}
		public TextEditBoxControl.TextEditBox OutputFileFolderTextEditBox
		{
			get {return tbOutputFolder;}
		}
		public TextEditBoxControl.TextEditBox ConversionFileTextEditBox
		{
			get {return tbConversion;}
		}
		#endregion
	}
}
