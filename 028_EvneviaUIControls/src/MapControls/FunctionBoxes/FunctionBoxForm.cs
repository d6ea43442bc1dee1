using System;
using System.Drawing;
using System.Windows.Forms;
using FlatButtonControl;
using LoadControlLanguageCaption;
using Evnevia.AppSettingConfiguration;
using Evnevia.UI.Controls.MsgDialog;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Property dialog of a function box: its name, the lines coming into it and a preview of the
	/// expression it makes. Changes reach the box only through AfterOK, when OK is pressed.
	/// </summary>
	public class FunctionBoxForm : Form
	{
		protected Label lblName;
		protected TextEditBoxControl.TextEditBox txtName;
		protected TextEditBoxControl.TextEditBox outputBox;
		protected ListBox listBoxMapObjects;
		protected UpDownButtons upDownButtons;
		protected FlatButton btnOk;
		protected FlatButton btnCancel;
		protected ToolTip tpCtl;

		private FunctionBox functionBox = null;
		private string strSeparator = ",";
		private string strFunctionTitle = string.Empty;
		private string[] arrFrontNames = null;
		/// <summary>
		/// The box's source lines in the order the list shows them.
		/// </summary>
		protected LineControlCollection listLines = new LineControlCollection();

		#region Designer
		private void InitializeComponent()
		{
			this.lblName = new Label();
			this.txtName = new TextEditBoxControl.TextEditBox();
			this.listBoxMapObjects = new ListBox();
			this.upDownButtons = new UpDownButtons();
			this.outputBox = new TextEditBoxControl.TextEditBox();
			this.btnOk = new FlatButton();
			this.btnCancel = new FlatButton();
			this.tpCtl = new ToolTip();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Location = new Point(12, 14);
			this.lblName.Name = "lblName";
			this.lblName.Size = new Size(80, 20);
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.LabelVisible = false;
			this.txtName.Location = new Point(96, 12);
			this.txtName.Name = "txtName";
			this.txtName.ShowSearchButton = false;
			this.txtName.Size = new Size(300, 22);
			// 
			// listBoxMapObjects
			// 
			this.listBoxMapObjects.Location = new Point(12, 44);
			this.listBoxMapObjects.Name = "listBoxMapObjects";
			this.listBoxMapObjects.Size = new Size(384, 160);
			// 
			// upDownButtons
			// 
			this.upDownButtons.Location = new Point(400, 44);
			this.upDownButtons.Name = "upDownButtons";
			this.upDownButtons.UpButtonClick += new UpButtonClickEventHandler(this.upDownButtons_UpButtonClick);
			this.upDownButtons.DownButtonClick += new DownButtonClickEventHandler(this.upDownButtons_DownButtonClick);
			// 
			// outputBox
			// 
			this.outputBox.LabelVisible = false;
			this.outputBox.Location = new Point(12, 214);
			this.outputBox.Name = "outputBox";
			this.outputBox.ShowSearchButton = false;
			this.outputBox.Size = new Size(384, 60);
			this.outputBox.TextBoxMultiLine = true;
			this.outputBox.TextBoxReadOnly = true;
			// 
			// btnOk
			// 
			this.btnOk.Location = new Point(236, 284);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new Size(76, 24);
			this.btnOk.Text = "OK";
			this.btnOk.Click += new FlatButton.ClickEventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(320, 284);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(76, 24);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new FlatButton.ClickEventHandler(this.btnCancel_Click);
			// 
			// FunctionBoxForm
			// 
			this.ClientSize = new Size(456, 320);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.listBoxMapObjects);
			this.Controls.Add(this.upDownButtons);
			this.Controls.Add(this.outputBox);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FunctionBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
		#endregion

		public FunctionBoxForm()
		{
			InitializeComponent();
			// Only the sequence forms may reorder the inputs.
			this.upDownButtons.Visible = false;
			this.upDownButtons.Enabled = false;
		}

		#region LoadControlsCaption
		protected void LoadControlsCaption()
		{
			AppConfigSetting appSetting = AppConfigSetting.GetInstance();
			LoadLanguageCaption loadlanguageCaption = new LoadLanguageCaption();
			loadlanguageCaption.LoadControlResourceText(appSetting.LanguageCaptionDataTable,
				appSetting.LanguageCode,
				this,
				this.tpCtl,
				appSetting.LanguageCaptionFile);
		}
		#endregion LoadControlsCaption

		#region Methods
		/// <summary>
		/// Fills the dialog from FunctionBox: its name, the names of the source ends of its input
		/// lines in the order the input point holds them, and the preview.
		/// </summary>
		public virtual void SetList()
		{
			txtName.StringValue = functionBox.BoxName;
			listLines.Clear();
			listBoxMapObjects.Items.Clear();
			if (functionBox.SourcePoint != null)
			{
				foreach (LineControl line in functionBox.SourcePoint.Lines)
				{
					listLines.Add(line);
					listBoxMapObjects.Items.Add(line.SourcePointName);
				}
			}
			outputBox.StringValue = GetFullSourceFunction();
		}

		/// <summary>
		/// The value a parameter slot shows in the preview: the source name of its line, else its
		/// front name, else "?".
		/// </summary>
		protected string GetParameterText(LineControl line, int iIndex)
		{
			if (line != null)
				return line.SourcePointName;
			if (arrFrontNames != null && iIndex < arrFrontNames.Length)
				return arrFrontNames[iIndex];
			return "?";
		}

		/// <summary>
		/// The expression the box makes from its inputs in list order, e.g. "a + b" for a separator,
		/// or "concat(a, b)" with a function title; a box without inputs shows its constant.
		/// </summary>
		public virtual string GetFullSourceFunction()
		{
			int iCount = listLines.Count;
			if (arrFrontNames != null && arrFrontNames.Length > iCount)
				iCount = arrFrontNames.Length;
			if (iCount == 0)
				return functionBox != null ? functionBox.ConstantValue : string.Empty;
			string[] parts = new string[iCount];
			for (int i = 0; i < iCount; i++)
				parts[i] = GetParameterText(i < listLines.Count ? listLines[i] : null, i);
			if (strFunctionTitle != string.Empty)
				return strFunctionTitle + "(" + string.Join(strSeparator, parts) + ")";
			return string.Join(" " + strSeparator.Trim() + " ", parts);
		}

		/// <summary>
		/// Writes the dialog's values to the box. A name that is empty or belongs to another box is
		/// refused, since lines are saved by box name; false keeps the dialog open.
		/// </summary>
		public virtual bool ApplyName()
		{
			string strName = txtName.StringValue.Trim();
			if (strName == functionBox.BoxName)
				return true;
			FunctionPoint other = functionBox.FunctionPointAdapter.GetFunctionPoint(strName);
			if (strName == string.Empty || (other != null && other.FunctionBox != functionBox))
			{
				WarningDialog.Show("The function box name must be filled in and differ from the other boxes' names!");
				return false;
			}
			functionBox.BoxName = strName;
			return true;
		}

		/// <summary>
		/// Hook for the forms that write more than the name to the box.
		/// </summary>
		public virtual void AfterOK()
		{
		}
		#endregion

		#region Event Handler
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!ApplyName())
				return;
			AfterOK();
			if (functionBox.MapperPanel != null)
				functionBox.MapperPanel.Invalidate();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Moves the selected input one place up or down in the list.
		/// </summary>
		protected void MoveSelected(int iStep)
		{
			int i = listBoxMapObjects.SelectedIndex;
			int j = i + iStep;
			if (i < 0 || j < 0 || j >= listLines.Count)
				return;
			LineControl line = listLines[i];
			listLines.Remove(i);
			listLines.Insert(j, line);
			object item = listBoxMapObjects.Items[i];
			listBoxMapObjects.Items.RemoveAt(i);
			listBoxMapObjects.Items.Insert(j, item);
			listBoxMapObjects.SelectedIndex = j;
			outputBox.StringValue = GetFullSourceFunction();
		}

		private void upDownButtons_UpButtonClick(FlatButton button)
		{
			MoveSelected(-1);
		}

		private void upDownButtons_DownButtonClick(FlatButton button)
		{
			MoveSelected(1);
		}
		#endregion

		#region Properties
		public FunctionBox FunctionBox
		{
			get { return functionBox; }
			set { functionBox = value; }
		}

		/// <summary>
		/// Text between the inputs in the preview.
		/// </summary>
		public string Separator
		{
			get { return strSeparator; }
			set { strSeparator = value; }
		}

		/// <summary>
		/// Function name the preview wraps the inputs in; empty for an infix preview.
		/// </summary>
		public string FunctionTitle
		{
			get { return strFunctionTitle; }
			set { strFunctionTitle = value; }
		}

		/// <summary>
		/// What each input slot stands for, shown in the preview while the slot has no line.
		/// </summary>
		public string[] FrontNames
		{
			get { return arrFrontNames; }
			set { arrFrontNames = value; }
		}
		#endregion
	}

	/// <summary>
	/// The up and down buttons beside the input list of a function box dialog.
	/// </summary>
	public class UpDownButtons : UserControl
	{
		private FlatButton btnUp = new FlatButton();
		private FlatButton btnDown = new FlatButton();
		private UpButtonClickEventHandler onUp;
		private DownButtonClickEventHandler onDown;

		public UpDownButtons()
		{
			btnUp.Text = "Up";
			btnUp.Name = "btnUp";
			btnUp.Bounds = new Rectangle(0, 0, 44, 24);
			btnUp.Click += new FlatButton.ClickEventHandler(btnUp_Click);
			btnDown.Text = "Down";
			btnDown.Name = "btnDown";
			btnDown.Bounds = new Rectangle(0, 28, 44, 24);
			btnDown.Click += new FlatButton.ClickEventHandler(btnDown_Click);
			this.Controls.Add(btnUp);
			this.Controls.Add(btnDown);
			this.Size = new Size(44, 52);
		}

		public event UpButtonClickEventHandler UpButtonClick
		{
			add { onUp += value; }
			remove { onUp -= value; }
		}

		public event DownButtonClickEventHandler DownButtonClick
		{
			add { onDown += value; }
			remove { onDown -= value; }
		}

		private void btnUp_Click(object sender, EventArgs e)
		{
			if (onUp != null)
				onUp(btnUp);
		}

		private void btnDown_Click(object sender, EventArgs e)
		{
			if (onDown != null)
				onDown(btnDown);
		}
	}
}
