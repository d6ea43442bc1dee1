/*
 * Shows a modal message box whose OK button counts down once per second and is clicked
 * automatically when the count runs out. The constructor overloads chain down to the designer
 * constructor, each layering on message text, captions, a wait time and button captions. On Load
 * the count is seeded from the wait time, the timer is started and the OK caption gets a "(n)"
 * suffix. Each tick lowers the count, and the tick after it reaches zero closes the form with
 * DialogResult.OK. Clicking Cancel or pressing Escape returns DialogResult.Cancel instead.
 */
namespace TimerMessageBoxComponent
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.ComponentModel;
    using System.Windows.Forms;

    using FlatButtonControl;

    using log4net;
    using Common.ObjectHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using Common.StringHelper;
    
	/// <summary>
	/// Summary description for TimerMessageBoxForm.
	/// </summary>
	public class TimerMessageBoxForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// it is a message form title caption
        /// </summary>
        private string messageFormCaption = string.Empty;
        
        /// <summary>
        /// it is a section title in the message content
        /// </summary>
        private string messageSectionTitle = string.Empty;

        /// <summary>
        /// caption of the ok button
        /// </summary>
        private string okButtonCaption = string.Empty;

        /// <summary>
        /// caption of the cancel button
        /// </summary>
        private string cancelButtonCaption = string.Empty;

        /// <summary>
        /// lock object
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// it is a wait interval time for waiting the output option selecting by user (second)
        /// </summary>
        private int intervalTick = 30;

        /// <summary>
        /// it is a counter to check the option waiting time
        /// </summary>
        private int countTick = 0;

        /// <summary>
        /// Declared log4net
        /// </summary>
        private ILog iLog = LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Timer tmrShow;
        private System.Windows.Forms.GroupBox gpMsg;
        private System.Windows.Forms.TextBox txtMsg;
        private FlatButtonControl.FlatButton btnOk;
        private FlatButtonControl.FlatButton btnCancel;

        #region Constructor Components

        public TimerMessageBoxForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


        #region Constructor overloads

        /// <summary>
        /// Runs the four-argument chain first, then keeps only the non-empty captions. Empty ones
        /// are replaced on Load with the designer button text.
        /// </summary>
        public TimerMessageBoxForm(string message, string messageboxCaption, string messageTitleCaption, int waitinginterval, string okButtonCaption, string cancelButtonCaption):this(message, messageboxCaption, messageTitleCaption, waitinginterval)
        {
            if (!CheckNullEmptyString.IsNullEmptyString(okButtonCaption))
                this.okButtonCaption = okButtonCaption;
            
            if (!CheckNullEmptyString.IsNullEmptyString(cancelButtonCaption))
                this.cancelButtonCaption = cancelButtonCaption;
        }
        

        /// <summary>
        /// Runs InitializeComponent first so txtMsg exists before its text is set.
        /// </summary>
        public TimerMessageBoxForm(string message):this()
        {
            this.txtMsg.Text = message;
        }

        public TimerMessageBoxForm(string message, string messageboxCaption, string messageTitleCaption) : this(message)
        {
            this.Text = messageboxCaption;
            this.gpMsg.Text = messageTitleCaption;
        }

        public TimerMessageBoxForm(string message, string messageboxCaption, string messageTitleCaption, int waitinginterval) : this(message, messageboxCaption, messageTitleCaption)
        {
            // A zero or negative wait keeps the default of 30 seconds.
            if (waitinginterval > 0)
                intervalTick = waitinginterval;
        }
        #endregion


        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The timer was created with components as its container, so disposing components also
            // releases it.
            if(disposing)
            {
                if (this.lockObj != null)
                    lockObj = null;

                if (this.iLog != null)
                    iLog = null;
                
                if (components != null)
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
            this.tmrShow = new System.Windows.Forms.Timer(this.components);
            this.gpMsg = new System.Windows.Forms.GroupBox();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.btnOk = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.gpMsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrShow
            // 
            this.tmrShow.Interval = 1000;
            this.tmrShow.Tick += new System.EventHandler(this.tmrShow_Tick);
            // 
            // gpMsg
            // 
            this.gpMsg.Controls.Add(this.txtMsg);
            this.gpMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.gpMsg.ForeColor = System.Drawing.Color.Purple;
            this.gpMsg.Location = new System.Drawing.Point(8, 8);
            this.gpMsg.Name = "gpMsg";
            this.gpMsg.Size = new System.Drawing.Size(528, 232);
            this.gpMsg.TabIndex = 0;
            this.gpMsg.TabStop = false;
            this.gpMsg.Text = "Message Content";
            // 
            // txtMsg
            // 
            this.txtMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtMsg.Location = new System.Drawing.Point(8, 24);
            this.txtMsg.MaxLength = 200000000;
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMsg.Size = new System.Drawing.Size(512, 200);
            this.txtMsg.TabIndex = 0;
            this.txtMsg.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOk.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOk.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOk.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.IsDefaultButton = true;
            this.btnOk.Location = new System.Drawing.Point(368, 248);
            this.btnOk.Name = "btnOk";
            this.btnOk.PenWidth = 3;
            this.btnOk.ShowFocusWhenTabStop = true;
            this.btnOk.Size = new System.Drawing.Size(80, 32);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(456, 248);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
            // 
            // TimerMessageBoxForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(544, 288);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.gpMsg);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "TimerMessageBoxForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Message";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TimerMessageBoxForm_Load);
            this.gpMsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// display a counter for waiting interval time using
        /// </summary>
        private void DisplayCounter()
        {
            // With caption "&Ok" and a count of 30 this gives "&Ok (30)".
            this.btnOk.Text = this.okButtonCaption + " (" + this.countTick.ToString().Trim() + ")";
            this.Invalidate();
        }

        /// <summary>
        /// a tick event of the timer triggered each interval
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrShow_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // With a start of 30 the count reaches 0 on the 30th tick, so the timeout fires on
                // the 31st tick, about 31 seconds after Load.
                if (this.countTick > 0)
                {
                    // The decrement is done inside a TimedLock block on lockObj, and the block is
                    // released when the using scope ends.
                    using(TimedLock m = TimedLock.Lock(this.lockObj))
                    {
                        this.countTick = --this.countTick;
                    }
                    
                    this.DisplayCounter();
                    
                }//no selection , set a dialog result is OK to close the form.
                else
                {
                    // The timer is stopped before the click so no further tick can try to close
                    // the form again.
                    this.tmrShow.Enabled = false;

                    // Drops the countdown suffix from the OK button text before the automatic
                    // click.
                    this.btnOk.Text = this.okButtonCaption;
                    // Raises the OK click, so a timeout ends in btnOk_Click and ShowDialog returns
                    // OK, the same as a user choosing OK.
                    this.btnOk.PerformClick();
                }
            }
            catch(Exception ex)
            {
				// The exception is logged here rather than passed on to the message loop.
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        private void TimerMessageBoxForm_Load(object sender, System.EventArgs e)
        {
            // The count is seeded here, not in the constructors, so a wait time set by any
            // overload is in place before the countdown starts.
            this.InitialVariables();
            this.DisplayCounter();
        }

        /// <summary>
        /// declare variables
        /// </summary>
        private void InitialVariables()
        {
            // Each showing restarts the countdown from the full wait time.
            this.countTick = this.intervalTick;
            this.tmrShow.Enabled = true;
            
            // A caption left empty by the constructors falls back to the designer text "&Ok", so
            // DisplayCounter always has a base caption.
            if (CheckNullEmptyString.IsNullEmptyString(okButtonCaption))
                okButtonCaption = btnOk.Text;

            if (CheckNullEmptyString.IsNullEmptyString(cancelButtonCaption))
                cancelButtonCaption = btnCancel.Text;
        }

        /// <summary>
        /// btnOk has DialogResult None, so the result is set here explicitly before closing.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Runs on a click and also on Escape, because btnCancel is the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

	}
}
