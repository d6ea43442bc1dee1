/*
 * A single row control with a select check box, a read-only input file box, a conversion file box
 * and a lookup button. It stretches to its parent's width minus a scrollbar gap. The owning
 * collection is supplied through ParentCollection, and ConfigBox reads this box's position in it
 * to choose an alternating row colour. The lookup button opens a file tree dialog only while the
 * box is checked, and writes the chosen full name into the conversion text box.
 * CalculateControlHeightWidth lays the children out left to right whenever the size changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using log4net;
using MessageBoxComponent;
using Evnevia.Conversion;
using Evnevia.UI.Conversion.UI.Gui;
using Common.ExceptionHelper;

namespace Evnevia.UI.Conversion.UI.ConversionPanels
{
	/// <summary>
	/// Summary description for ConversionBox.
	/// </summary>
	public class ConversionBox : System.Windows.Forms.UserControl
	{
		private ILog iLog = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );
		private string strSingleFileName = string.Empty;
		private string strFullFile = string.Empty;
		private string strInitialPath = string.Empty;
		ConversionFilter mConversionFilter = null;
		private System.Windows.Forms.CheckBox cbSelect;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbInputFile;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbConversion;
		private FlatButtonControl.FlatButton btnLookUp;
		/// <summary>
		/// Rows at even indexes, including index 0, are white, and rows at odd indexes are sky
		/// blue.
		/// </summary>
		private Color OddColor = Color.SkyBlue;
		private Color EvenColor = Color.White;
		private ConversionBoxCollection pCollection;
		private OpenFileTreeViewDialogBox openFileDialog;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip tpCtl;
		/// <summary>
		/// Vertical scrollbar width plus 2 pixels, so the box still fits when the parent shows a
		/// vertical scrollbar.
		/// </summary>
		private int DefaultRightSideWidthGap = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 2;

		public ConversionBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			}
			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConversionBox));
            this.cbSelect = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbInputFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbConversion = new System.Windows.Forms.TextBox();
            this.btnLookUp = new FlatButtonControl.FlatButton();
            this.openFileDialog = new Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox();
            this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // cbSelect
            // 
            this.cbSelect.Location = new System.Drawing.Point(4, 4);
            this.cbSelect.Name = "cbSelect";
            this.cbSelect.Size = new System.Drawing.Size(16, 20);
            this.cbSelect.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Input File";
            // 
            // tbInputFile
            // 
            this.tbInputFile.BackColor = System.Drawing.Color.White;
            this.tbInputFile.Location = new System.Drawing.Point(88, 6);
            this.tbInputFile.Name = "tbInputFile";
            this.tbInputFile.ReadOnly = true;
            this.tbInputFile.Size = new System.Drawing.Size(214, 21);
            this.tbInputFile.TabIndex = 2;
            this.tbInputFile.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(306, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(156, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Conversion Protocol File";
            // 
            // tbConversion
            // 
            this.tbConversion.BackColor = System.Drawing.Color.White;
            this.tbConversion.Location = new System.Drawing.Point(464, 6);
            this.tbConversion.Name = "tbConversion";
            this.tbConversion.Size = new System.Drawing.Size(514, 21);
            this.tbConversion.TabIndex = 4;
            this.tbConversion.Text = "";
            // 
            // btnLookUp
            // 
            this.btnLookUp.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnLookUp.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnLookUp.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnLookUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLookUp.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.btnLookUp.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnLookUp.Image = ((System.Drawing.Image)(resources.GetObject("btnLookUp.Image")));
            this.btnLookUp.IsDefaultButton = false;
            this.btnLookUp.Location = new System.Drawing.Point(978, 6);
            this.btnLookUp.Name = "btnLookUp";
            this.btnLookUp.PenWidth = 1;
            this.btnLookUp.ShowFocusWhenTabStop = true;
            this.btnLookUp.Size = new System.Drawing.Size(24, 22);
            this.btnLookUp.TabIndex = 5;
            this.btnLookUp.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnLookUp_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.openFileDialog.ClientSize = new System.Drawing.Size(434, 415);
            this.openFileDialog.Filter = "*.*";
            this.openFileDialog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.openFileDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.openFileDialog.InputFile = "";
            this.openFileDialog.Location = new System.Drawing.Point(176, 232);
            this.openFileDialog.Name = "openFileDialog";
            this.openFileDialog.Path = "";
            this.openFileDialog.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.openFileDialog.Text = "Open";
            this.openFileDialog.Visible = false;
            this.openFileDialog.Load += new System.EventHandler(this.openFileDialog_Load);
            // 
            // ConversionBox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnLookUp);
            this.Controls.Add(this.tbConversion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbInputFile);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbSelect);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "ConversionBox";
            this.Size = new System.Drawing.Size(1004, 32);
            this.SizeChanged += new System.EventHandler(this.ConversionBox_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ConversionBox_Paint);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// Requires ParentCollection to be set. If this box is not in the collection, IndexOf gives
		/// -1, and -1 % 2 is -1 in C#, so the odd colour is used.
		/// </summary>
		public void ConfigBox()
		{
			//Config back color
			if (pCollection.IndexOf(this) % 2 == 0)
				this.BackColor = EvenColor;
			else
				this.BackColor = OddColor;
		}
		private void btnLookUp_Click(object sender, System.EventArgs e)
		{
			Cursor cursorBackup = null;
			try
			{
				// Unchecked boxes ignore the click.
				if (cbSelect.Checked)
				{
					if (this.Parent != null)
					{
						cursorBackup = this.Parent.Cursor;
						this.Parent.Cursor = Cursors.WaitCursor;
					}
					// A new dialog is created on each click, replacing the designer-created
					// instance. FullFile is passed as the preselected input file, and
					// strInitialPath is the starting folder with an all-files filter.
					openFileDialog = new OpenFileTreeViewDialogBox();
					openFileDialog.InputFile = FullFile;
					if (openFileDialog.Show(strInitialPath, "*.*") == DialogResult.OK)
						this.tbConversion.Text = openFileDialog.FullName;
				}
			}
			catch (Exception ex)
			{
                // Exceptions are shown to the user in an error message box instead of propagating
                // out of the click handler.
                MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), DialogType.Error, "Error", false, MessageBoxButtons.OK);
			}	
			finally
			{
				try
				{
					// A null backup means the cursor was never changed, so there is nothing to
					// restore. The surrounding empty catch keeps cursor restoration from throwing
					// out of finally.
					if (cursorBackup != null) // Set cursor after exception
						if (this.Parent != null)
						{
							this.Parent.Cursor = cursorBackup;
						}
				}
				catch{}
			}
		}

		private void ConversionBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The border is drawn one pixel in from the right and bottom so those edges fall
			// inside the client area.
			e.Graphics.DrawRectangle(new Pen(Color.DarkGray), 0,0,this.Width-1,this.Height-1);
		}

		private void ConversionBox_SizeChanged(object sender, System.EventArgs e)
		{
			// Setting Width here raises SizeChanged again. That nested call sets the same width,
			// so the recursion settles after one level.
			if (this.Parent != null)
				this.Width = this.Parent.Width - DefaultRightSideWidthGap;
			CalculateControlHeightWidth();
		}

		#region properties
		public ConversionBoxCollection ParentCollection
		{
			get {return pCollection;}
			set {pCollection = value;}
		}
		/// <summary>
		/// These return the TextBox controls themselves, so callers read and change Text directly.
		/// </summary>
		public TextBox InputFile
		{
			get {return tbInputFile;}
		}
		public TextBox ConversionFile
		{
			get {return tbConversion;}
		}
		public string SingleFileName
		{
			get {return strSingleFileName;}
			set {strSingleFileName = value;}
		}
		/// <summary>
		/// Used as the dialog's preselected input file. Nothing here ties it to the input file text
		/// box.
		/// </summary>
		public string FullFile
		{
			get {return strFullFile;}
			set {strFullFile = value;}
		}
		public bool Checked
		{
			get{ return cbSelect.Checked;}
			set{cbSelect.Checked = value;}
		}
		public string InitialPath
		{
			get{return strInitialPath;} 
			set{strInitialPath = value;} 
		}
		public ConversionFilter ConversionFilter
		{
			get {return mConversionFilter;}
			set {mConversionFilter = value;}
		}

		public void SetToolTip(Control ctl, string tipText)
		{
			// A null control is ignored.
			if (ctl != null)
				tpCtl.SetToolTip(ctl,tipText);
		}

		/// <summary>
		/// Example with Width 1004 and the designer widths 16, 64, 156 and 24: iTemp = 1004 − 260 −
		/// 9 = 735. The input box gets 735 × 0.35 → 257 and the conversion box gets 478. The lookup
		/// button then sits at left 975 and ends at 999, inside the 1004 width.
		/// </summary>
		public virtual void CalculateControlHeightWidth()
		{
			int iTemp = 0;
			this.cbSelect.Height = this.Height - 8;
			this.label1.Height = this.Height - 10;
			this.label2.Height = this.Height - 10;
			this.tbInputFile.Height = this.Height;
			this.tbConversion.Height = this.Height;
			this.btnLookUp.Height = this.tbConversion.Height;
			this.btnLookUp.Width = this.btnLookUp.Width ;
	
			iTemp = this.Width  
				- this.cbSelect.Width - this.label1.Width - this.label2.Width - this.btnLookUp.Width - 9;

			this.cbSelect.Left = 1;
			this.label1.Left = this.cbSelect.Left + this.cbSelect.Width;
			this.tbInputFile.Left = this.label1.Left + this.label1.Width;
			tbInputFile.Width = System.Convert.ToInt32(iTemp * 0.35f);

			this.label2.Left = this.tbInputFile.Left + this.tbInputFile.Width + 3;
			this.tbConversion.Left = this.label2.Left + this.label2.Width;
			this.tbConversion.Width = iTemp - this.tbInputFile.Width ;
			this.btnLookUp.Left = this.tbConversion.Left + this.tbConversion.Width;
			this.Invalidate();
		}

		private void openFileDialog_Load(object sender, System.EventArgs e)
		{
			
		}
		#endregion


	}
}
