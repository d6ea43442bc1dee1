/*
 * Edits a function box's three input slots, each holding a map line. On load, the box's
 * MapLines[0..2] are copied into line1..line3 and shown by source point name. The Add buttons put
 * the line chosen in the list box into a slot, and the Remove buttons empty it. The box itself is
 * written only in AfterOK, so until then all changes live in the three fields. After every change,
 * the output box is refilled from GetFullSourceFunction.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.XsltExtend;
using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	public class FunctionBoxFormThreeParm : FunctionBoxFormSequence
	{
        protected ButtonAdd buttonAdd1;
        protected Label label1;
        protected Label label2;
        protected Label label3;
        protected ButtonRemove buttonRemove1;
        protected ButtonAdd buttonAdd2;
        protected ButtonRemove buttonRemove2;
        protected ButtonAdd buttonAdd3;
        protected ButtonRemove buttonRemove3;
        protected TextEditBoxControl.TextEditBox textBox1;
        protected TextEditBoxControl.TextEditBox textBox2;
        protected TextEditBoxControl.TextEditBox textBox3;
        /// <summary>
        /// Staged slot values, where null means the slot is empty; AfterOK copies them as they
        /// stand, nulls included.
        /// </summary>
        protected LineControl line1 = null;
        protected LineControl line2 = null;
        protected LineControl line3 = null;
        #region Designer
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionBoxFormThreeParm));
            this.buttonAdd1 = new ButtonAdd();
            this.buttonRemove1 = new ButtonRemove();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAdd2 = new ButtonAdd();
            this.buttonRemove2 = new ButtonRemove();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonAdd3 = new ButtonAdd();
            this.buttonRemove3 = new ButtonRemove();
            this.textBox1 = new TextEditBoxControl.TextEditBox();
            this.textBox2 = new TextEditBoxControl.TextEditBox();
            this.textBox3 = new TextEditBoxControl.TextEditBox();
            this.SuspendLayout();
            // 
            // listBoxMapObjects
            // 
            this.listBoxMapObjects.Location = new System.Drawing.Point(12, 152);
            this.listBoxMapObjects.Name = "listBoxMapObjects";
            this.listBoxMapObjects.Size = new System.Drawing.Size(360, 289);
            this.listBoxMapObjects.TabIndex = 3;
            // 
            // upDownButtons
            // 
            this.upDownButtons.Enabled = false;
            this.upDownButtons.Location = new System.Drawing.Point(16, 452);
            this.upDownButtons.Name = "upDownButtons";
            this.upDownButtons.Size = new System.Drawing.Size(29, 52);
            this.upDownButtons.Visible = false;
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(10, 17);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(67, 21);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(82, 15);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(619, 23);
            this.txtName.TextBoxLines = new string[0];
            this.txtName.TextBoxVisible = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(540, 474);
            this.btnOk.Name = "btnOk";
            this.btnOk.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(624, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 14;
            // 
            // outputBox
            // 
            this.outputBox.Enabled = true;
            this.outputBox.Location = new System.Drawing.Point(10, 50);
            this.outputBox.Name = "outputBox";
            this.outputBox.Size = new System.Drawing.Size(691, 90);
            this.outputBox.TextBoxEnabled = true;
            this.outputBox.TextBoxLines = new string[0];
            this.outputBox.TextBoxVisible = true;
            this.outputBox.Visible = true;
            // 
            // buttonAdd1
            // 
            this.buttonAdd1.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonAdd1.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonAdd1.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonAdd1.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonAdd1.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonAdd1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd1.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd1.Image")));
            this.buttonAdd1.ImageMargin = 2;
            this.buttonAdd1.IsDefaultButton = false;
            this.buttonAdd1.Location = new System.Drawing.Point(384, 184);
            this.buttonAdd1.Name = "buttonAdd1";
            this.buttonAdd1.PenWidth = 1;
            this.buttonAdd1.ShowFocusWhenTabStop = true;
            this.buttonAdd1.Size = new System.Drawing.Size(24, 24);
            this.buttonAdd1.TabIndex = 4;
            this.buttonAdd1.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonAdd1_Click);
            // 
            // buttonRemove1
            // 
            this.buttonRemove1.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonRemove1.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonRemove1.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonRemove1.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonRemove1.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonRemove1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRemove1.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove1.Image")));
            this.buttonRemove1.ImageMargin = 2;
            this.buttonRemove1.IsDefaultButton = false;
            this.buttonRemove1.Location = new System.Drawing.Point(384, 216);
            this.buttonRemove1.Name = "buttonRemove1";
            this.buttonRemove1.PenWidth = 1;
            this.buttonRemove1.ShowFocusWhenTabStop = true;
            this.buttonRemove1.Size = new System.Drawing.Size(24, 24);
            this.buttonRemove1.TabIndex = 5;
            this.buttonRemove1.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonRemove1_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(379, 156);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(379, 260);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "label2";
            // 
            // buttonAdd2
            // 
            this.buttonAdd2.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonAdd2.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonAdd2.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonAdd2.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonAdd2.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonAdd2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd2.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd2.Image")));
            this.buttonAdd2.ImageMargin = 2;
            this.buttonAdd2.IsDefaultButton = false;
            this.buttonAdd2.Location = new System.Drawing.Point(384, 288);
            this.buttonAdd2.Name = "buttonAdd2";
            this.buttonAdd2.PenWidth = 1;
            this.buttonAdd2.ShowFocusWhenTabStop = true;
            this.buttonAdd2.Size = new System.Drawing.Size(24, 24);
            this.buttonAdd2.TabIndex = 7;
            this.buttonAdd2.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonAdd2_Click);
            // 
            // buttonRemove2
            // 
            this.buttonRemove2.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonRemove2.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonRemove2.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonRemove2.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonRemove2.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonRemove2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRemove2.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove2.Image")));
            this.buttonRemove2.ImageMargin = 2;
            this.buttonRemove2.IsDefaultButton = false;
            this.buttonRemove2.Location = new System.Drawing.Point(384, 320);
            this.buttonRemove2.Name = "buttonRemove2";
            this.buttonRemove2.PenWidth = 1;
            this.buttonRemove2.ShowFocusWhenTabStop = true;
            this.buttonRemove2.Size = new System.Drawing.Size(24, 24);
            this.buttonRemove2.TabIndex = 8;
            this.buttonRemove2.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonRemove2_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(379, 364);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "label3";
            // 
            // buttonAdd3
            // 
            this.buttonAdd3.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonAdd3.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonAdd3.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonAdd3.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonAdd3.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonAdd3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonAdd3.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd3.Image")));
            this.buttonAdd3.ImageMargin = 2;
            this.buttonAdd3.IsDefaultButton = false;
            this.buttonAdd3.Location = new System.Drawing.Point(384, 392);
            this.buttonAdd3.Name = "buttonAdd3";
            this.buttonAdd3.PenWidth = 1;
            this.buttonAdd3.ShowFocusWhenTabStop = true;
            this.buttonAdd3.Size = new System.Drawing.Size(24, 24);
            this.buttonAdd3.TabIndex = 10;
            this.buttonAdd3.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonAdd3_Click);
            // 
            // buttonRemove3
            // 
            this.buttonRemove3.BackColorDown = System.Drawing.SystemColors.ActiveCaption;
            this.buttonRemove3.BackColorFocus = System.Drawing.SystemColors.ControlLight;
            this.buttonRemove3.BorderColor = System.Drawing.SystemColors.Control;
            this.buttonRemove3.BorderColorFocus = System.Drawing.SystemColors.Control;
            this.buttonRemove3.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.buttonRemove3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRemove3.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemove3.Image")));
            this.buttonRemove3.ImageMargin = 2;
            this.buttonRemove3.IsDefaultButton = false;
            this.buttonRemove3.Location = new System.Drawing.Point(384, 424);
            this.buttonRemove3.Name = "buttonRemove3";
            this.buttonRemove3.PenWidth = 1;
            this.buttonRemove3.ShowFocusWhenTabStop = true;
            this.buttonRemove3.Size = new System.Drawing.Size(24, 24);
            this.buttonRemove3.TabIndex = 11;
            this.buttonRemove3.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.buttonRemove3_Click);
            // 
            // textBox1
            // 
            this.textBox1.BooleanValue = false;
            this.textBox1.ByteValue = ((byte)(0));
            this.textBox1.DataSource = null;
            this.textBox1.DateTimeValue = new System.DateTime(((long)(0)));
            this.textBox1.DecimalValue = new decimal(new int[] {
                                                                                 0,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.textBox1.DoubleValue = 0;
            this.textBox1.EditAndLabelRatio = 0;
            this.textBox1.FileDialogFileFilter = "";
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.LabelAllowDrop = false;
            this.textBox1.LabelAutoSize = false;
            this.textBox1.LabelBackColor = System.Drawing.SystemColors.Control;
            this.textBox1.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.textBox1.LabelDescOutputLayout = null;
            this.textBox1.LabelEnabled = false;
            this.textBox1.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.textBox1.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox1.LabelImage = null;
            this.textBox1.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox1.LabelImageIndex = -1;
            this.textBox1.LabelImageList = null;
            this.textBox1.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox1.LabelText = "";
            this.textBox1.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.textBox1.LabelUseMnemonic = false;
            this.textBox1.LabelVisible = false;
            this.textBox1.Location = new System.Drawing.Point(418, 180);
            this.textBox1.LongValue = ((long)(0));
            this.textBox1.Name = "textBox1";
            this.textBox1.NumberRoundingClass = null;
            this.textBox1.OnlyTextBoxReadOnly = true;
            this.textBox1.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.textBox1.SearchButtonBackgoundImage = null;
            this.textBox1.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.textBox1.SearchButtonEnabled = false;
            this.textBox1.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox1.SearchButtonImage = null;
            this.textBox1.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox1.SearchButtonTapStop = true;
            this.textBox1.SearchButtonText = "...";
            this.textBox1.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox1.SearchButtonVisible = false;
            this.textBox1.ShowErrorWhenSelectedFileNotExist = true;
            this.textBox1.ShowSearchButton = false;
            this.textBox1.Size = new System.Drawing.Size(286, 72);
            this.textBox1.TabIndex = 6;
            this.textBox1.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.textBox1.TextBoxBackgroundImage = null;
            this.textBox1.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox1.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.TextBoxContextMenu = null;
            this.textBox1.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.textBox1.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.TextBoxHideSelection = true;
            this.textBox1.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox1.TextBoxLines = new string[0];
            this.textBox1.TextBoxMultiLine = true;
            this.textBox1.TextBoxPasswordChar = '\0';
            this.textBox1.TextBoxReadOnly = true;
            this.textBox1.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox1.TextBoxScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.TextBoxTag = null;
            this.textBox1.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxWordWrap = true;
            this.textBox1.TextEditBoxOutputLayout = null;
            this.textBox1.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            // 
            // textBox2
            // 
            this.textBox2.BooleanValue = false;
            this.textBox2.ByteValue = ((byte)(0));
            this.textBox2.DataSource = null;
            this.textBox2.DateTimeValue = new System.DateTime(((long)(0)));
            this.textBox2.DecimalValue = new decimal(new int[] {
                                                                                 0,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.textBox2.DoubleValue = 0;
            this.textBox2.EditAndLabelRatio = 0;
            this.textBox2.FileDialogFileFilter = "";
            this.textBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.LabelAllowDrop = false;
            this.textBox2.LabelAutoSize = false;
            this.textBox2.LabelBackColor = System.Drawing.SystemColors.Control;
            this.textBox2.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.textBox2.LabelDescOutputLayout = null;
            this.textBox2.LabelEnabled = false;
            this.textBox2.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.textBox2.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox2.LabelImage = null;
            this.textBox2.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox2.LabelImageIndex = -1;
            this.textBox2.LabelImageList = null;
            this.textBox2.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox2.LabelText = "";
            this.textBox2.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.textBox2.LabelUseMnemonic = false;
            this.textBox2.LabelVisible = false;
            this.textBox2.Location = new System.Drawing.Point(418, 284);
            this.textBox2.LongValue = ((long)(0));
            this.textBox2.Name = "textBox2";
            this.textBox2.NumberRoundingClass = null;
            this.textBox2.OnlyTextBoxReadOnly = true;
            this.textBox2.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.textBox2.SearchButtonBackgoundImage = null;
            this.textBox2.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.textBox2.SearchButtonEnabled = false;
            this.textBox2.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox2.SearchButtonImage = null;
            this.textBox2.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox2.SearchButtonTapStop = true;
            this.textBox2.SearchButtonText = "...";
            this.textBox2.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox2.SearchButtonVisible = false;
            this.textBox2.ShowErrorWhenSelectedFileNotExist = true;
            this.textBox2.ShowSearchButton = false;
            this.textBox2.Size = new System.Drawing.Size(286, 72);
            this.textBox2.TabIndex = 9;
            this.textBox2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.textBox2.TextBoxBackgroundImage = null;
            this.textBox2.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox2.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox2.TextBoxContextMenu = null;
            this.textBox2.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.textBox2.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox2.TextBoxHideSelection = true;
            this.textBox2.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox2.TextBoxLines = new string[0];
            this.textBox2.TextBoxMultiLine = true;
            this.textBox2.TextBoxPasswordChar = '\0';
            this.textBox2.TextBoxReadOnly = true;
            this.textBox2.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox2.TextBoxScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox2.TextBoxTag = null;
            this.textBox2.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox2.TextBoxWordWrap = true;
            this.textBox2.TextEditBoxOutputLayout = null;
            this.textBox2.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            // 
            // textBox3
            // 
            this.textBox3.BooleanValue = false;
            this.textBox3.ByteValue = ((byte)(0));
            this.textBox3.DataSource = null;
            this.textBox3.DateTimeValue = new System.DateTime(((long)(0)));
            this.textBox3.DecimalValue = new decimal(new int[] {
                                                                                 0,
                                                                                 0,
                                                                                 0,
                                                                                 0});
            this.textBox3.DoubleValue = 0;
            this.textBox3.EditAndLabelRatio = 0;
            this.textBox3.FileDialogFileFilter = "";
            this.textBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.LabelAllowDrop = false;
            this.textBox3.LabelAutoSize = false;
            this.textBox3.LabelBackColor = System.Drawing.SystemColors.Control;
            this.textBox3.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.textBox3.LabelDescOutputLayout = null;
            this.textBox3.LabelEnabled = false;
            this.textBox3.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.textBox3.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox3.LabelImage = null;
            this.textBox3.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox3.LabelImageIndex = -1;
            this.textBox3.LabelImageList = null;
            this.textBox3.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox3.LabelText = "";
            this.textBox3.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.textBox3.LabelUseMnemonic = false;
            this.textBox3.LabelVisible = false;
            this.textBox3.Location = new System.Drawing.Point(418, 388);
            this.textBox3.LongValue = ((long)(0));
            this.textBox3.Name = "textBox3";
            this.textBox3.NumberRoundingClass = null;
            this.textBox3.OnlyTextBoxReadOnly = true;
            this.textBox3.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.textBox3.SearchButtonBackgoundImage = null;
            this.textBox3.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.textBox3.SearchButtonEnabled = false;
            this.textBox3.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox3.SearchButtonImage = null;
            this.textBox3.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox3.SearchButtonTapStop = true;
            this.textBox3.SearchButtonText = "...";
            this.textBox3.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.textBox3.SearchButtonVisible = false;
            this.textBox3.ShowErrorWhenSelectedFileNotExist = true;
            this.textBox3.ShowSearchButton = false;
            this.textBox3.Size = new System.Drawing.Size(286, 72);
            this.textBox3.TabIndex = 12;
            this.textBox3.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.textBox3.TextBoxBackgroundImage = null;
            this.textBox3.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.textBox3.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox3.TextBoxContextMenu = null;
            this.textBox3.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.textBox3.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox3.TextBoxHideSelection = true;
            this.textBox3.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBox3.TextBoxLines = new string[0];
            this.textBox3.TextBoxMultiLine = true;
            this.textBox3.TextBoxPasswordChar = '\0';
            this.textBox3.TextBoxReadOnly = true;
            this.textBox3.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox3.TextBoxScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox3.TextBoxTag = null;
            this.textBox3.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox3.TextBoxWordWrap = true;
            this.textBox3.TextEditBoxOutputLayout = null;
            this.textBox3.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            // 
            // FunctionBoxFormThreeParm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(718, 516);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.buttonRemove3);
            this.Controls.Add(this.buttonAdd3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonRemove2);
            this.Controls.Add(this.buttonAdd2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAdd1);
            this.Controls.Add(this.buttonRemove1);
            this.Name = "FunctionBoxFormThreeParm";
            this.Load += new System.EventHandler(this.FunctionBoxFormThreeParm_Load);
            this.Controls.SetChildIndex(this.outputBox, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.txtName, 0);
            this.Controls.SetChildIndex(this.buttonRemove1, 0);
            this.Controls.SetChildIndex(this.buttonAdd1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.buttonAdd2, 0);
            this.Controls.SetChildIndex(this.buttonRemove2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.buttonAdd3, 0);
            this.Controls.SetChildIndex(this.buttonRemove3, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.listBoxMapObjects, 0);
            this.Controls.SetChildIndex(this.upDownButtons, 0);
            this.Controls.SetChildIndex(this.textBox2, 0);
            this.Controls.SetChildIndex(this.textBox3, 0);
            this.ResumeLayout(false);

        }
        #endregion

        public FunctionBoxFormThreeParm()
		{
            // Captions are set after InitializeComponent because the labels and buttons must exist
            // first.
            InitializeComponent();
            LoadControlsCaption();
        }   
 
        private LineControl GetLine()
        {
            // The list box index is used directly as an index into SourcePoint.Lines, so both must
            // list the lines in the same order; with nothing selected (index -1), the result is
            // null.
            if (listBoxMapObjects.SelectedIndex > -1)
                return this.FunctionBox.SourcePoint.Lines[listBoxMapObjects.SelectedIndex];
            else
                return null;
        }

        private void FunctionBoxFormThreeParm_Load(object sender, System.EventArgs e)
        {
            // Without a function box, the slots stay null and the output box keeps its designer
            // value.
            if (this.FunctionBox != null)
            {
                // A null entry leaves its slot empty and its text box blank.
                if (this.FunctionBox.MapLines[0] != null)
                {
                    line1 = this.FunctionBox.MapLines[0];
                    textBox1.StringValue = this.FunctionBox.MapLines[0].SourcePointName;
                }
                if (this.FunctionBox.MapLines[1] != null)
                {
                    line2 = this.FunctionBox.MapLines[1];
                    textBox2.StringValue = this.FunctionBox.MapLines[1].SourcePointName;
                }
                if (this.FunctionBox.MapLines[2] != null)
                {
                    line3 = this.FunctionBox.MapLines[2];
                    textBox3.StringValue = this.FunctionBox.MapLines[2].SourcePointName;
                }
                outputBox.StringValue = GetFullSourceFunction();
            }
        }

        public override void AfterOK()
        {
            // All three slots are written, so a slot emptied with Remove also clears that MapLines
            // entry.
            this.FunctionBox.MapLines[0] = line1;
            this.FunctionBox.MapLines[1] = line2;
            this.FunctionBox.MapLines[2] = line3;
        }     

        private void buttonAdd1_Click(object sender, EventArgs e)
        {
            line1 = GetLine();
            // With no list selection, GetLine returns null and the slot is emptied, just as Remove
            // does.
            if (line1 != null)
                textBox1.StringValue = line1.SourcePointName;
            else
                textBox1.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }

        private void buttonRemove1_Click(object sender, EventArgs e)
        {
            line1 = null;
            textBox1.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }

        /// <summary>
        /// Same steps as buttonAdd1_Click, for the second slot.
        /// </summary>
        private void buttonAdd2_Click(object sender, EventArgs e)
        {
            line2 = GetLine();
            if (line2 != null)
                textBox2.StringValue = line2.SourcePointName;
            else
                textBox2.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }

        private void buttonRemove2_Click(object sender, EventArgs e)
        {
            line2 = null;
            textBox2.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }

        /// <summary>
        /// Same steps as buttonAdd1_Click, for the third slot.
        /// </summary>
        private void buttonAdd3_Click(object sender, EventArgs e)
        {
            line3 = GetLine();
            if (line3 != null)
                textBox3.StringValue = line3.SourcePointName;
            else
                textBox3.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }

        private void buttonRemove3_Click(object sender, EventArgs e)
        {
            line3 = null;
            textBox3.StringValue = string.Empty;
            outputBox.StringValue = GetFullSourceFunction();
        }
	}
}
