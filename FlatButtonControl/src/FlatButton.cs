using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FlatButtonControl
{
	/// <summary>
	/// A flat push button: a plain face with a border, drawn in its own colours when pressed, focused
	/// or standing as the form's default button. It shows its text in <see cref="ButtonLabel"/> and its
	/// image in <see cref="PictureBox"/>, and can be used wherever a Button is (AcceptButton,
	/// CancelButton, DialogResult, PerformClick).
	/// </summary>
	public class FlatButton : Control, IButtonControl
	{
		/// <summary>Handler of the <see cref="Click"/> event.</summary>
		public delegate void ClickEventHandler(object sender, EventArgs e);

		/// <summary>Raised when the button is pressed by mouse, keyboard or <see cref="PerformClick"/>.</summary>
		public new event ClickEventHandler Click;

		private readonly Label lblText;
		private readonly PictureBox picImage;
		private DialogResult dialogResult = DialogResult.None;
		private Color backColorDown = SystemColors.ControlDark;
		private Color backColorFocus = SystemColors.ControlLight;
		private Color borderColor = SystemColors.ControlDark;
		private Color borderColorFocus = SystemColors.Highlight;
		private Color defaultAcceptButtonBorderColor = SystemColors.ControlDarkDark;
		private bool isDefaultButton;
		private bool showFocusWhenTabStop = true;
		private bool acceptArrowKeyPress;
		private int penWidth = 1;
		private int imageMargin = 2;
		private bool mouseDown;
		private bool mouseOver;

		public FlatButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
				| ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);

			lblText = new Label();
			lblText.TextAlign = ContentAlignment.MiddleCenter;
			lblText.UseMnemonic = true;
			picImage = new PictureBox();
			picImage.SizeMode = PictureBoxSizeMode.CenterImage;
			picImage.Visible = false;
			foreach (Control child in new Control[] { lblText, picImage })
			{
				child.MouseDown += new MouseEventHandler(Child_MouseDown);
				child.MouseUp += new MouseEventHandler(Child_MouseUp);
				child.MouseEnter += new EventHandler(Child_MouseEnter);
				child.MouseLeave += new EventHandler(Child_MouseLeave);
				Controls.Add(child);
			}
			Size = new Size(75, 23);
			UpdateFace();
		}

		#region Properties

		/// <summary>The label that shows the button's text.</summary>
		[Browsable(false)]
		public Label ButtonLabel
		{
			get { return lblText; }
		}

		/// <summary>The picture box that shows the button's image.</summary>
		[Browsable(false)]
		public PictureBox PictureBox
		{
			get { return picImage; }
		}

		public override string Text
		{
			get { return lblText.Text; }
			set
			{
				lblText.Text = value;
				base.Text = value;
				PerformLayout();
			}
		}

		/// <summary>Alignment of the text on the button face.</summary>
		public ContentAlignment TextAlign
		{
			get { return lblText.TextAlign; }
			set { lblText.TextAlign = value; }
		}

		/// <summary>Image shown on the button face; to the left of the text when both are given.</summary>
		public Image Image
		{
			get { return picImage.Image; }
			set
			{
				picImage.Image = value;
				picImage.Visible = value != null;
				PerformLayout();
			}
		}

		/// <summary>Space in pixels between the border and the image.</summary>
		public int ImageMargin
		{
			get { return imageMargin; }
			set { imageMargin = value; PerformLayout(); }
		}

		/// <summary>Face colour while the button is held down.</summary>
		public Color BackColorDown
		{
			get { return backColorDown; }
			set { backColorDown = value; UpdateFace(); }
		}

		/// <summary>Face colour while the button has the focus or the mouse is over it.</summary>
		public Color BackColorFocus
		{
			get { return backColorFocus; }
			set { backColorFocus = value; UpdateFace(); }
		}

		/// <summary>Border colour in the normal state.</summary>
		public Color BorderColor
		{
			get { return borderColor; }
			set { borderColor = value; Invalidate(); }
		}

		/// <summary>Border colour while the button has the focus.</summary>
		public Color BorderColorFocus
		{
			get { return borderColorFocus; }
			set { borderColorFocus = value; Invalidate(); }
		}

		/// <summary>Border colour while the button is the form's default (accept) button.</summary>
		public Color DefaultAcceptButtonBorderColor
		{
			get { return defaultAcceptButtonBorderColor; }
			set { defaultAcceptButtonBorderColor = value; Invalidate(); }
		}

		/// <summary>Whether the button is drawn as the form's default button.</summary>
		public bool IsDefaultButton
		{
			get { return isDefaultButton; }
			set { isDefaultButton = value; Invalidate(); }
		}

		/// <summary>Whether the focus colours are shown when the button gets the focus.</summary>
		public bool ShowFocusWhenTabStop
		{
			get { return showFocusWhenTabStop; }
			set { showFocusWhenTabStop = value; UpdateFace(); }
		}

		/// <summary>Whether arrow keys reach the button as input keys (KeyDown) instead of moving the focus.</summary>
		public bool AcceptArrowKeyPress
		{
			get { return acceptArrowKeyPress; }
			set { acceptArrowKeyPress = value; }
		}

		/// <summary>Width of the border pen.</summary>
		public int PenWidth
		{
			get { return penWidth; }
			set { penWidth = value; PerformLayout(); Invalidate(); }
		}

		/// <summary>The result the parent form gets when the button is clicked.</summary>
		public DialogResult DialogResult
		{
			get { return dialogResult; }
			set { dialogResult = value; }
		}

		#endregion

		#region IButtonControl

		/// <summary>Called by the form when the button becomes or stops being its default button.</summary>
		public void NotifyDefault(bool value)
		{
			IsDefaultButton = value;
		}

		/// <summary>Clicks the button as the user would.</summary>
		public void PerformClick()
		{
			if (Enabled)
				OnClick(EventArgs.Empty);
		}

		#endregion

		/// <summary>Sets the form's DialogResult (as a Button does) and raises Click.</summary>
		protected override void OnClick(EventArgs e)
		{
			Form form = FindForm();
			if (form != null)
				form.DialogResult = dialogResult;
			base.OnClick(e);
			if (Click != null)
				Click(this, e);
		}

		#region Look

		private bool ShowsFocus
		{
			get { return Focused && showFocusWhenTabStop; }
		}

		private Color FaceColor
		{
			get
			{
				if (mouseDown && mouseOver)
					return backColorDown;
				if (ShowsFocus || (mouseOver && Enabled))
					return backColorFocus;
				return BackColor;
			}
		}

		private void UpdateFace()
		{
			Color face = FaceColor;
			lblText.BackColor = face;
			picImage.BackColor = face;
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int edge = Math.Max(penWidth, 0) + 1;
			Rectangle inner = Rectangle.Inflate(ClientRectangle, -edge, -edge);
			if (inner.Width < 0 || inner.Height < 0)
				inner.Size = Size.Empty;
			if (picImage.Image == null)
			{
				picImage.Bounds = Rectangle.Empty;
				lblText.Bounds = inner;
				return;
			}
			Rectangle img = Rectangle.Inflate(inner, -imageMargin, -imageMargin);
			if (img.Width < 0 || img.Height < 0)
				img.Size = Size.Empty;
			if (lblText.Text.Length == 0)
			{
				picImage.Bounds = img;
				lblText.Bounds = Rectangle.Empty;
				return;
			}
			int w = Math.Min(picImage.Image.Width, img.Width);
			picImage.Bounds = new Rectangle(img.Left, img.Top, w, img.Height);
			lblText.Bounds = new Rectangle(picImage.Right + imageMargin, inner.Top,
				Math.Max(inner.Right - picImage.Right - imageMargin, 0), inner.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush brush = new SolidBrush(FaceColor))
				g.FillRectangle(brush, ClientRectangle);
			Color border = borderColor;
			if (ShowsFocus)
				border = borderColorFocus;
			else if (isDefaultButton)
				border = defaultAcceptButtonBorderColor;
			if (penWidth > 0)
			{
				using (Pen pen = new Pen(border, penWidth))
				{
					pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
					g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
				}
			}
			base.OnPaint(e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);
			UpdateFace();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			lblText.Enabled = Enabled;
			UpdateFace();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			UpdateFace();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			mouseDown = false;
			UpdateFace();
		}

		#endregion

		#region Mouse and keyboard

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			if (CanFocus)
				Focus();
			mouseDown = true;
			mouseOver = true;
			UpdateFace();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Left || !mouseDown)
				return;
			mouseDown = false;
			bool inside = ClientRectangle.Contains(e.Location);
			UpdateFace();
			if (inside)
			{
				OnClick(EventArgs.Empty);
				OnMouseClick(e);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mouseOver = true;
			UpdateFace();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)))
				mouseOver = false;
			UpdateFace();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mouseDown)
			{
				bool inside = ClientRectangle.Contains(e.Location);
				if (inside != mouseOver)
				{
					mouseOver = inside;
					UpdateFace();
				}
			}
		}

		private MouseEventArgs ToOwn(object sender, MouseEventArgs e)
		{
			Point p = PointToClient(((Control)sender).PointToScreen(e.Location));
			return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}

		private void Child_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(ToOwn(sender, e));
		}

		private void Child_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(ToOwn(sender, e));
		}

		private void Child_MouseEnter(object sender, EventArgs e)
		{
			mouseOver = true;
			UpdateFace();
		}

		private void Child_MouseLeave(object sender, EventArgs e)
		{
			if (!ClientRectangle.Contains(PointToClient(Control.MousePosition)))
				mouseOver = false;
			UpdateFace();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
					return acceptArrowKeyPress;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Enter and Space press a focused button, as they do a Button.</summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData == Keys.Enter && Focused)
			{
				PerformClick();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (e.KeyCode == Keys.Space && e.Modifiers == Keys.None)
				PerformClick();
		}

		protected override bool ProcessMnemonic(char charCode)
		{
			if (Enabled && Visible && IsMnemonic(charCode, Text))
			{
				PerformClick();
				return true;
			}
			return base.ProcessMnemonic(charCode);
		}

		#endregion
	}
}
