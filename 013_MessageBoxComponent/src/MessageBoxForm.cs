/*
 * A custom modal message box that mimics the standard MessageBoxButtons layouts using three
 * reusable flat buttons, an icon picked from an image list, and an optional countdown that presses
 * one button automatically. The constructors only store settings: message, dialog type, caption,
 * interval, button set, timer button and custom captions. Load applies them in a fixed order:
 * icon, button texts and results, choice of the timer button, custom captions, then the counter
 * start. Each 1000 ms tick lowers countTick under a lock and rewrites the timer button's caption
 * as "Text (n)". When the count reaches zero, the next tick strips that suffix and clicks the
 * button. AutoResize runs on Load and on every Activated; it fits the text box to the measured
 * message, caps the form to the primary screen's working area and centres the visible buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Reflection;

using Microsoft.Win32;
using log4net;

namespace MessageBoxComponent
{
	/// <summary>
	/// Summary description for MessageBoxForm.
	/// </summary>
	public class MessageBoxForm : System.Windows.Forms.Form
	{
		#region Const

		/// <summary>
		/// Caption used when the caption check in the constructor rejects the caller's text.
		/// </summary>
		protected const string FormCaptionDefaultText = " ";
		protected const int SpaceGap = 10;
		/// <summary>
		/// Fixed allowance for the title bar, added to layout heights in AutoResize so the outer
		/// Height leaves room for it.
		/// </summary>
		protected const int TitlebarSize = 33;

		protected const int ControlHorizontalSpaceGap = 10;
		protected const int ControlVerticalSpaceGap = 10;

		#endregion

		protected System.Windows.Forms.Timer tmrShow;
		private System.ComponentModel.IContainer components;
		protected System.Windows.Forms.TextBox txtMsg;
		protected System.Windows.Forms.ImageList imageList;
		protected System.Windows.Forms.PictureBox dialogIcon;
		protected FlatButtonControl.FlatButton btnOne;
		protected FlatButtonControl.FlatButton btnThree;
		protected FlatButtonControl.FlatButton btnTwo;
		protected FlatButtonControl.FlatButton btnTimer;

		protected string messageFormCaption      = String.Empty;
		protected string messageSectionTitle     = String.Empty;

		/// <summary>
		/// Guards the countTick decrement in tmrShow_Tick; Dispose sets it to null.
		/// </summary>
		protected System.Object lockObj = new System.Object();

		/// <summary>
		/// Countdown length in ticks of 1000 ms, so the default 30 is about 30 seconds; it is
		/// copied into countTick on every Load.
		/// </summary>
		protected int intervalTick = 30;
		/// <summary>
		/// Remaining ticks, shown in the timer button's caption.
		/// </summary>
		protected int countTick = 0;

		protected ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#region Local Variables

		/// <summary>
		/// Layout applied by DetermineButtonsToShow; any value without its own case falls back to a
		/// single OK button.
		/// </summary>
		protected MessageBoxButtons inBtns = MessageBoxButtons.OK;
		/// <summary>
		/// Logical button the countdown presses; DetermineTimerButton resolves it to btnTimer for
		/// the current layout.
		/// </summary>
		protected TimerButton tmrBtn = TimerButton.Nil;

		protected DialogType diagType = DialogType.Nil;

		/// <summary>
		/// Starts tmrShow on Load; DetermineTimerButton forces it false when no matching button
		/// exists.
		/// </summary>
		protected bool enableTimerCount = false;
		/// <summary>
		/// Optional captions applied by position after the standard texts are set.
		/// </summary>
		protected string[] buttonCaptionArr = null;

		#endregion

		#region Initial Constructors

		public MessageBoxForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public MessageBoxForm(string message)
			: this()
		{
			this.txtMsg.Text = message;
		}

		public MessageBoxForm(string message, DialogType dtype)
			: this(message)
		{
			this.txtMsg.Text = message;
			this.diagType = dtype;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption)
			: this(message, dtype)
		{
			// A rejected caption becomes a single space.
			if(Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageboxCaption))
				this.Text = MessageBoxForm.FormCaptionDefaultText;
			else
				this.Text = messageboxCaption;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			int waitinginterval) : this(message, dtype, messageboxCaption)
		{
			// Only a positive interval turns the countdown on, and it presses OK by default; zero
			// or a negative value leaves the timer off and keeps the 30-tick default.
			if(waitinginterval > 0)
			{
				this.intervalTick = waitinginterval;
				this.enableTimerCount = true;
				this.tmrBtn = TimerButton.OK;
			}
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			bool enableTimer) : this(message, dtype, messageboxCaption)
		{
			// Unlike the interval overload, this one keeps the 30-tick default and sets OK as the
			// timer button even when enableTimer is false; tmrShow still stays off in that case.
			this.enableTimerCount = enableTimer;
			this.tmrBtn = TimerButton.OK;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			bool enableTimer, MessageBoxButtons btns) : this(message, dtype, messageboxCaption, enableTimer)
		{
			this.inBtns = btns;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			int waitinginterval, MessageBoxButtons btns)
			: this(message, dtype, messageboxCaption, waitinginterval)
		{
			this.inBtns = btns;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			int waitinginterval, MessageBoxButtons btns, TimerButton tmrButton) : this(message, dtype, messageboxCaption, waitinginterval, btns)
		{
			// Replaces the OK default set by the chained interval constructor.
			this.tmrBtn = tmrButton;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			bool enableTimer, MessageBoxButtons btns, TimerButton tmrButton) : this(message, dtype, messageboxCaption, enableTimer, btns)
		{
			this.tmrBtn = tmrButton;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			bool enableTimer, MessageBoxButtons btns, TimerButton tmrButton, string[] buttonCaptions) : this(message, dtype, messageboxCaption, enableTimer, btns, tmrButton)
		{
			this.buttonCaptionArr = buttonCaptions;
		}

		public MessageBoxForm(string message, DialogType dtype, string messageboxCaption,
			int waitinginterval, MessageBoxButtons btns, TimerButton tmrButton, string[] buttonCaptions) : this(message, dtype, messageboxCaption, waitinginterval, btns, tmrButton)
		{
			this.buttonCaptionArr = buttonCaptions;
		}


		#endregion Initial Constructors

		#region Public Function

		/// <summary>
		/// Sets Enabled and Visible on ctl and, when childAlsoEffect is set, on its children too.
		/// FlatButton children are set but not recursed into; other children with their own
		/// children are recursed into. Exceptions are logged, not rethrown.
		/// </summary>
		public virtual void EnableVisibleControl(Control ctl, bool enable, bool visible, bool childAlsoEffect)
		{
			try
			{
				ctl.Enabled   = enable;
				ctl.Visible   = visible;

				if(childAlsoEffect)
				{
					if(ctl.HasChildren)
					{
						foreach(Control childctl in ctl.Controls)
						{
							if(childctl is FlatButtonControl.FlatButton)
							{
								((FlatButtonControl.FlatButton)childctl).Enabled = enable;
								((FlatButtonControl.FlatButton)childctl).Visible = visible;
							}
							else
							{
								childctl.Enabled = enable;
								childctl.Visible = visible;
								if(childctl.HasChildren)
									EnableVisibleControl(childctl, enable, visible, childAlsoEffect);
							}
						}//foreach(Control ctlin ctl.Controls)
					}//if(ctl.HasChildren)
				}//if(childAlsoEffect)
			}
			catch(Exception e)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(this.iLog, 
					Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e)
					, MethodBase.GetCurrentMethod().Name);
			}
		}

		#endregion
		
		#region Private Fuction

		/// <summary>
		/// Maps captions by index: 0 to btnOne, 1 to btnTwo, 2 to btnThree. Extra entries are
		/// ignored, and buttons beyond a shorter array keep their standard text. This must run
		/// after DetermineButtonsToShow, because that method would overwrite the captions.
		/// </summary>
		protected virtual void ConstructButtonCaptionInfo(string[] buttonCaptions)
		{
			if(buttonCaptions != null && buttonCaptions.Length > 0)
			{
				for(int i = 0; i < buttonCaptions.Length; i++)
				{
					switch(i)
					{
						case 0:
							btnOne.Text = buttonCaptions[i];
							break;
						case 1:
							btnTwo.Text = buttonCaptions[i];
							break;
						case 2:
							btnThree.Text = buttonCaptions[i];
							break;
					}
				}
			}
		}

		/// <summary>
		/// Picks the icon by fixed imageList index: Question 0, Information 1, Warning 2, Error 3.
		/// Any other type shows no icon.
		/// </summary>
		protected virtual void DetermineDialogType()
		{
			switch(this.diagType)
			{
				case DialogType.Question:
					this.dialogIcon.Image = this.imageList.Images[0];
					break;
				case DialogType.Information:
					this.dialogIcon.Image = this.imageList.Images[1];
					break;
				case DialogType.Warning:
					this.dialogIcon.Image = this.imageList.Images[2];
					break;
				case DialogType.Error:
					this.dialogIcon.Image = this.imageList.Images[3];
					break;
				default:
					this.dialogIcon.Image = null;
					break;
			}
		}

		/// <summary>
		/// Maps the requested logical button to the physical button that holds it in inBtns. For
		/// example, Cancel maps to btnThree under YesNoCancel and to btnTwo under OKCancel, while
		/// Retry maps to btnOne under RetryCancel. A combination the layout lacks, such as Yes with
		/// OKCancel, yields null.
		/// </summary>
		protected virtual void DetermineTimerButton()
		{
			switch(this.tmrBtn)
			{
				case TimerButton.Nil:
					this.btnTimer = null;
					break;
				case TimerButton.Yes:
					if(this.inBtns == MessageBoxButtons.YesNo || this.inBtns == MessageBoxButtons.YesNoCancel)
						this.btnTimer = this.btnOne;
					else
						this.btnTimer = null;
					break;
				case TimerButton.No:
					if(this.inBtns == MessageBoxButtons.YesNo || this.inBtns == MessageBoxButtons.YesNoCancel)
						this.btnTimer = this.btnTwo;
					else
						this.btnTimer = null;
					break;
				case TimerButton.OK:
					if(this.inBtns == MessageBoxButtons.OK || this.inBtns == MessageBoxButtons.OKCancel)
						this.btnTimer = this.btnOne;
					else
						this.btnTimer = null;
					break;
				case TimerButton.Cancel:
					switch(this.inBtns)
					{
						case MessageBoxButtons.OKCancel:
						case MessageBoxButtons.RetryCancel:
							this.btnTimer = this.btnTwo;
							break;
						case MessageBoxButtons.YesNoCancel:
						case MessageBoxButtons.AbortRetryIgnore:
							this.btnTimer = this.btnThree;
							break;
						default:
							this.btnTimer = null;
							break;
					}
					break;
				case TimerButton.Abort:
					if(this.inBtns == MessageBoxButtons.AbortRetryIgnore)
						this.btnTimer = this.btnOne;
					else
						this.btnTimer = null;
					break;
				case TimerButton.Retry:
					switch(this.inBtns)
					{
						case MessageBoxButtons.AbortRetryIgnore:
							this.btnTimer = this.btnTwo;
							break;
						case MessageBoxButtons.RetryCancel:
							this.btnTimer = this.btnOne;
							break;
						default:
							this.btnTimer = null;
							break;
					}
					break;
				default:
					this.btnTimer = null;
					break;
			}

			// Turns the countdown off whenever no button was resolved, so tmrShow is never started
			// without a button for the tick handler to press.
			if(this.btnTimer == null)
				this.enableTimerCount = false;
		}

		#endregion
 

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup happens only when disposing is true; components owns tmrShow and
			// imageList, so disposing it also disposes the timer.
			if( disposing )
			{
				if (this.lockObj != null)
					this.lockObj = null;

				if (this.iLog != null)
					this.iLog = null;

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MessageBoxForm));
			this.tmrShow = new System.Windows.Forms.Timer(this.components);
			this.btnOne = new FlatButtonControl.FlatButton();
			this.btnThree = new FlatButtonControl.FlatButton();
			this.txtMsg = new System.Windows.Forms.TextBox();
			this.dialogIcon = new System.Windows.Forms.PictureBox();
			this.btnTwo = new FlatButtonControl.FlatButton();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// tmrShow
			// 
			this.tmrShow.Interval = 1000;
			this.tmrShow.Tick += new System.EventHandler(this.tmrShow_Tick);
			// 
			// btnOne
			// 
			this.btnOne.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnOne.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnOne.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnOne.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnOne.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOne.IsDefaultButton = false;
			this.btnOne.Location = new System.Drawing.Point(136, 184);
			this.btnOne.Name = "btnOne";
			this.btnOne.PenWidth = 1;
			this.btnOne.ShowFocusWhenTabStop = true;
			this.btnOne.Size = new System.Drawing.Size(100, 32);
			this.btnOne.TabIndex = 1;
			this.btnOne.Text = "&Yes";
			this.btnOne.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOne_Click);
			// 
			// btnThree
			// 
			this.btnThree.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnThree.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnThree.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnThree.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnThree.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnThree.IsDefaultButton = false;
			this.btnThree.Location = new System.Drawing.Point(360, 184);
			this.btnThree.Name = "btnThree";
			this.btnThree.PenWidth = 1;
			this.btnThree.ShowFocusWhenTabStop = true;
			this.btnThree.Size = new System.Drawing.Size(100, 32);
			this.btnThree.TabIndex = 3;
			this.btnThree.Text = "&Cancel";
			this.btnThree.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnThree_Click);
			// 
			// txtMsg
			// 
			this.txtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMsg.Location = new System.Drawing.Point(56, 8);
			this.txtMsg.MaxLength = 200000000;
			this.txtMsg.Multiline = true;
			this.txtMsg.Name = "txtMsg";
			this.txtMsg.ReadOnly = true;
			this.txtMsg.Size = new System.Drawing.Size(472, 152);
			this.txtMsg.TabIndex = 0;
			this.txtMsg.TabStop = false;
			this.txtMsg.Text = "";
			// 
			// dialogIcon
			// 
			this.dialogIcon.Location = new System.Drawing.Point(16, 8);
			this.dialogIcon.Name = "dialogIcon";
			this.dialogIcon.Size = new System.Drawing.Size(32, 32);
			this.dialogIcon.TabIndex = 4;
			this.dialogIcon.TabStop = false;
			// 
			// btnTwo
			// 
			this.btnTwo.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnTwo.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnTwo.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnTwo.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnTwo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnTwo.IsDefaultButton = false;
			this.btnTwo.Location = new System.Drawing.Point(248, 184);
			this.btnTwo.Name = "btnTwo";
			this.btnTwo.PenWidth = 1;
			this.btnTwo.ShowFocusWhenTabStop = true;
			this.btnTwo.Size = new System.Drawing.Size(100, 32);
			this.btnTwo.TabIndex = 2;
			this.btnTwo.Text = "&No";
			this.btnTwo.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnTwo_Click);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MessageBoxForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(544, 224);
			this.ControlBox = false;
			this.Controls.Add(this.btnTwo);
			this.Controls.Add(this.dialogIcon);
			this.Controls.Add(this.txtMsg);
			this.Controls.Add(this.btnThree);
			this.Controls.Add(this.btnOne);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MessageBoxForm_Load);
			this.Activated += new System.EventHandler(this.MessageBoxForm_Activated);
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHander

		/// <summary>
		/// Each tick while countTick is above zero decrements it and redraws "Caption (n)". Once it
		/// reaches zero, the next tick clicks the button. With the default 30, Load shows 30, tick
		/// 30 shows 0, and tick 31 performs the click.
		/// </summary>
		private void tmrShow_Tick(object sender, EventArgs e)
		{
			try
			{
				if(countTick > 0)
				{
					using(Common.ObjectHelper.TimedLock.Lock(this.lockObj))
					{
						countTick--;
					}
					DisplayCounter();
				}
				else
				{
					// The timer stops before the click, so no further tick fires while the form
					// closes.
					this.tmrShow.Enabled = false;
					// Removes the "(n)" suffix so the caption is back to plain text when the click
					// closes the form.
					this.btnTimer.Text = this.GetButtonText(this.btnTimer);
					this.btnTimer.PerformClick();
				}
			}
			catch(Exception ex)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(this.iLog, 
					Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex)
					, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Order matters: InitialVariables must resolve btnTimer before DisplayCounter writes the
		/// count, and AutoResize needs final button visibility to centre the row.
		/// </summary>
		private void MessageBoxForm_Load(object sender, System.EventArgs e)
		{
			InitialVariables();
			DisplayCounter();
			AutoResize();
		}

		private void InitialVariables()
		{
			this.DetermineDialogType();
			this.DetermineButtonsToShow();
			this.DetermineTimerButton();

			if(buttonCaptionArr != null && buttonCaptionArr.Length > 0)
				this.ConstructButtonCaptionInfo(buttonCaptionArr);

			// The countdown restarts from intervalTick on every Load.
			countTick = this.intervalTick;
			tmrShow.Enabled = enableTimerCount;
		}

		/// <summary>
		/// Sets the text and DialogResult for each layout and hides unused buttons with
		/// EnableVisibleControl. The default branch covers OK and any unlisted value. btnThree's
		/// designer DialogResult is Cancel until a case replaces it.
		/// </summary>
		private void DetermineButtonsToShow()
		{
			switch(inBtns)
			{
				case MessageBoxButtons.YesNoCancel:
					this.btnOne.Text = "&Yes";
					this.btnOne.DialogResult = DialogResult.Yes;
					EnableVisibleControl(this.btnOne, true, true, true);

					this.btnTwo.Text = "&No";
					EnableVisibleControl(this.btnTwo, true, true, true);
					this.btnTwo.DialogResult = DialogResult.No;

					this.btnThree.Text = "&Cancel";
					this.btnThree.DialogResult = DialogResult.Cancel;
					EnableVisibleControl(this.btnThree, true, true, true);
					break;
				case MessageBoxButtons.YesNo:
					this.btnOne.Text = "&Yes";
					this.btnOne.DialogResult = DialogResult.Yes;
					EnableVisibleControl(this.btnOne, true, true, true);

					this.btnTwo.Text = "&No";
					EnableVisibleControl(this.btnTwo, true, true, true);
					this.btnTwo.DialogResult = DialogResult.No;

					EnableVisibleControl(this.btnThree, false, false, true);
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					this.btnOne.Text = "&Abort";
					this.btnOne.DialogResult = DialogResult.Abort;
					EnableVisibleControl(this.btnOne, true, true, true);

					this.btnTwo.Text = "&Retry";
					this.btnTwo.DialogResult = DialogResult.Retry;
					EnableVisibleControl(this.btnTwo, true, true, true);

					this.btnThree.Text = "&Ignore";
					this.btnThree.DialogResult = DialogResult.Ignore;
					EnableVisibleControl(this.btnThree, true, true, true);
					break;
				case MessageBoxButtons.RetryCancel:
					this.btnOne.Text = "&Retry";
					this.btnOne.DialogResult = DialogResult.Retry;
					EnableVisibleControl(this.btnOne, true, true, true);

					this.btnTwo.Text = "&Cancel";
					EnableVisibleControl(this.btnTwo, true, true, true);
					this.btnTwo.DialogResult = DialogResult.Cancel;

					EnableVisibleControl(this.btnThree, false, false, true);
					break;
				case MessageBoxButtons.OKCancel:
					this.btnOne.Text = "&Ok";
					this.btnOne.DialogResult = DialogResult.OK;
					EnableVisibleControl(this.btnOne, true, true, true);

					this.btnTwo.Text = "&Cancel";
					EnableVisibleControl(this.btnTwo, true, true, true);
					this.btnTwo.DialogResult = DialogResult.Cancel;

					EnableVisibleControl(this.btnThree, false, false, true);
					break;
				default:
					this.btnOne.Text = "&Ok";
					this.btnOne.DialogResult = DialogResult.OK;
					EnableVisibleControl(this.btnOne, true, true, true);
					EnableVisibleControl(this.btnTwo, false, false, true);
					EnableVisibleControl(this.btnThree, false, false, true);
					break;
			}
		}

		/// <summary>
		/// Returns the text before the last "(", trimmed; for example, "&amp;Yes (12)" gives
		/// "&amp;Yes". A null button gives an empty string. A caption that itself contains "(" is
		/// cut there too.
		/// </summary>
		private string GetButtonText(FlatButtonControl.FlatButton btn)
		{
			string btnCaption = String.Empty;
			if(btn != null)
			{
				int startIndex = btn.Text.LastIndexOf("(");

				if(startIndex >= 0)
					btnCaption = btn.Text.Substring(0, startIndex).Trim();
				else
					btnCaption = btn.Text;
			}
			return btnCaption;
		}

		private void DisplayCounter()
		{
			// The caption is rewritten only when counting is on and a timer button exists; the
			// form is invalidated either way.
			if(btnTimer != null && this.enableTimerCount)
				this.btnTimer.Text = String.Format("{0} ({1})", this.GetButtonText(this.btnTimer),
					countTick.ToString().Trim());

			this.Invalidate();
		}

		/// <summary>
		/// Measures the wrapped message at the text box's current client width and adds SpaceGap. A
		/// message over 256 characters widens the form to 75% of the working-area width, but the
		/// height was already measured at the old width. For example, a 40 px measurement gives a
		/// 50 px text region. With a 32 px button, the form height becomes the text bottom + 10 +
		/// 32 + 10 + 33.
		/// </summary>
		protected virtual void AutoResize()
		{
			Graphics calGraphics = Graphics.FromHwnd(this.txtMsg.Handle);

			SizeF totalMsgSize = calGraphics.MeasureString(this.txtMsg.Text, this.txtMsg.Font, this.txtMsg.ClientSize.Width);

			int currTxtRegionHeight = (int)((float)totalMsgSize.Height + MessageBoxForm.SpaceGap);

			if(this.txtMsg.Text.Length > 256)
			{
				this.Width        = (int)((float)Screen.PrimaryScreen.WorkingArea.Width * (float).75);
				this.txtMsg.Width = this.Width - this.dialogIcon.Width - SystemInformation.VerticalScrollBarWidth - 30;
			}

			// Once the layout would reach the working-area height, the form is clamped to that
			// height minus SpaceGap. The text box then shrinks to leave room for the button, a
			// scroll bar and the title bar, and gains a vertical scroll bar.
			if(currTxtRegionHeight + this.btnOne.Height + 
				MessageBoxForm.SpaceGap + MessageBoxForm.TitlebarSize >= Screen.PrimaryScreen.WorkingArea.Height)
			{
				this.Height = Screen.PrimaryScreen.WorkingArea.Height - MessageBoxForm.SpaceGap;
				currTxtRegionHeight = this.Height - this.btnOne.Height 
					- SystemInformation.HorizontalScrollBarHeight - MessageBoxForm.SpaceGap - MessageBoxForm.TitlebarSize;
				this.txtMsg.Height   = currTxtRegionHeight;
				this.btnOne.Top     = this.txtMsg.Bottom + MessageBoxForm.SpaceGap;
				this.txtMsg.ScrollBars = ScrollBars.Vertical;
			}
			else
			{
				this.txtMsg.Height = currTxtRegionHeight;
				this.btnOne.Top   = this.txtMsg.Bottom + MessageBoxForm.SpaceGap;
				this.Height        = this.btnOne.Bottom + MessageBoxForm.SpaceGap + MessageBoxForm.TitlebarSize;
			}

			// Only btnOne is placed vertically above; the other two align to it.
			this.btnThree.Top   = this.btnOne.Top;
			this.btnTwo.Top   = this.btnOne.Top;

			int curWidth                = this.Width;

			// Sums the widths of the visible buttons with one gap between each pair; three 100 px
			// buttons give 320.
			int totalButtonWidth = 0;
			if(this.btnOne.Visible)
			{
				if(totalButtonWidth > 0)
					totalButtonWidth += MessageBoxForm.ControlHorizontalSpaceGap;
				totalButtonWidth += this.btnOne.Width;
			}

			if(this.btnTwo.Visible)
			{
				if(totalButtonWidth > 0)
					totalButtonWidth += MessageBoxForm.ControlHorizontalSpaceGap;
				totalButtonWidth += this.btnTwo.Width;
			}

			if(this.btnThree.Visible)
			{
				if(totalButtonWidth > 0)
					totalButtonWidth += MessageBoxForm.ControlHorizontalSpaceGap;

				totalButtonWidth += this.btnThree.Width;
			}


			// Centres the row within the outer form width. For example, a width of 600 with 320 of
			// buttons puts them at 140, 250 and 360.
			int StartLocation = (curWidth - totalButtonWidth)/2;

			if(this.btnOne.Visible)
			{
				this.btnOne.Left = StartLocation;
				StartLocation += (this.btnOne.Width + MessageBoxForm.ControlHorizontalSpaceGap);
			}
			
			if(this.btnTwo.Visible)
			{
				this.btnTwo.Left = StartLocation;
				StartLocation += (this.btnTwo.Width + MessageBoxForm.ControlHorizontalSpaceGap);
			}

			if(this.btnThree.Visible)
			{
				this.btnThree.Left = StartLocation;
				StartLocation += (this.btnThree.Width + MessageBoxForm.ControlHorizontalSpaceGap);
			}

			this.Invalidate();

			// The Graphics object created from txtMsg's handle is released after layout.
			if(calGraphics != null)
				calGraphics.Dispose();
		}

		private void btnOne_Click(object sender, System.EventArgs e)
		{
			// The form's DialogResult comes from the button's DialogResult, as set by
			// DetermineButtonsToShow.
			this.DialogResult = this.btnOne.DialogResult;
			this.Close();
		}
		
		private void btnTwo_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = this.btnTwo.DialogResult;
			this.Close();
		}

		private void btnThree_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = this.btnThree.DialogResult;
			this.Close();
		}

		/// <summary>
		/// Repeats the counter display and the layout every time the form is activated, not only on
		/// Load.
		/// </summary>
		private void MessageBoxForm_Activated(object sender, System.EventArgs e)
		{
			this.DisplayCounter();
			this.AutoResize();
		}


		#endregion



	}
}
