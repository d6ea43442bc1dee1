/*
 * A multi-page wizard control that shows one page at a time. Pages added through Pages pass
 * through OnInsertComplete to PageAdded, which docks each page and re-shows the current one. Next
 * and Back both run the same sequence: raise a Before event whose NewIndex a handler may change,
 * check that index, update the history stack, show the page, then raise the After event.
 * iSelectedIndex and history are the shared state. Cancel only raises an event and leaves closing
 * to the handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevia.UI.WizardControls.MapperWizardControl
{
	/// <summary>
	/// Shows one WizardPage at a time above a Back / Next / Cancel button bar. Before each move the
	/// Before... event may change the page to go to (NewIndex), or keep the current one by setting
	/// it to OldIndex. Back returns to the page the user came from. On a Finish page Next reads
	/// "Finish" and raises Finish.
	/// </summary>
	public class Wizard : System.Windows.Forms.UserControl
	{
		#region Event args and delegates
		/// <summary>
		/// NewIndex is writable so a Before handler can redirect or veto the move, while OldIndex
		/// stays fixed.
		/// </summary>
		public class BeforeSwitchPagesEventArgs : EventArgs
		{
			private int iOldIndex;
			private int iNewIndex;

			public BeforeSwitchPagesEventArgs(int iOldIndex, int iNewIndex)
			{
				this.iOldIndex = iOldIndex;
				this.iNewIndex = iNewIndex;
			}

			public int OldIndex
			{
				get { return iOldIndex; }
			}

			public int NewIndex
			{
				get { return iNewIndex; }
				set { iNewIndex = value; }
			}
		}

		public class AfterSwitchPagesEventArgs : EventArgs
		{
			private int iOldIndex;
			private int iNewIndex;

			public AfterSwitchPagesEventArgs(int iOldIndex, int iNewIndex)
			{
				this.iOldIndex = iOldIndex;
				this.iNewIndex = iNewIndex;
			}

			public int OldIndex
			{
				get { return iOldIndex; }
			}

			public int NewIndex
			{
				get { return iNewIndex; }
			}
		}

		public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
		public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);
		public delegate void BeforeSwitchPagesBackEventHandler(object sender, BeforeSwitchPagesEventArgs e);
		public delegate void AfterSwitchPagesBackEventHandler(object sender, AfterSwitchPagesEventArgs e);

		public event BeforeSwitchPagesEventHandler BeforeSwitchPages;
		public event AfterSwitchPagesEventHandler AfterSwitchPages;
		public event BeforeSwitchPagesBackEventHandler BeforeSwitchPagesBack;
		public event AfterSwitchPagesBackEventHandler AfterSwitchPagesBack;
		public event EventHandler Finish;
		public event CancelEventHandler Cancel;
		#endregion

		/// <summary>
		/// The pages of the wizard in order; the indexes of the events are positions here.
		/// </summary>
		public class WizardPageCollection : CollectionBase
		{
			private Wizard owner;

			public WizardPageCollection(Wizard owner)
			{
				this.owner = owner;
			}

			public WizardPage this[int index]
			{
				get { return (WizardPage)List[index]; }
			}

			public int Add(WizardPage page)
			{
				return List.Add(page);
			}

			public void AddRange(WizardPage[] pages)
			{
				foreach (WizardPage page in pages)
					List.Add(page);
			}

			public int IndexOf(WizardPage page)
			{
				return List.IndexOf(page);
			}

			/// <summary>
			/// Each List insertion, including each item of AddRange, ends here, so every page
			/// reaches PageAdded.
			/// </summary>
			protected override void OnInsertComplete(int index, object value)
			{
				base.OnInsertComplete(index, value);
				owner.PageAdded((WizardPage)value);
			}
		}

		private const int ButtonBarHeight = 48;
		private WizardPageCollection pages;
		/// <summary>
		/// Indexes of the pages left by Next, most recent on top, which lets Back retrace jumps.
		/// </summary>
		private Stack history = new Stack();
		/// <summary>
		/// -1 until the first page arrives.
		/// </summary>
		private int iSelectedIndex = -1;
		private Image headerImage;
		private Image welcomeImage;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;

		public Wizard()
		{
			pages = new WizardPageCollection(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.panelButtons = new System.Windows.Forms.Panel();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnBack
			// 
			this.btnBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(75, 24);
			this.btnBack.TabIndex = 0;
			this.btnBack.Text = "< &Back";
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(75, 24);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Next >";
			this.btnNext.Click += new EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.btnBack);
			this.panelButtons.Controls.Add(this.btnNext);
			this.panelButtons.Controls.Add(this.btnCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Height = ButtonBarHeight;
			this.panelButtons.Resize += new EventHandler(this.panelButtons_Resize);
			// 
			// Wizard
			// 
			this.Controls.Add(this.panelButtons);
			this.Name = "Wizard";
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#region Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public WizardPageCollection Pages
		{
			get { return pages; }
		}

		public Image HeaderImage
		{
			get { return headerImage; }
			// Repaints the children too, because the pages draw this image from their parent.
			set { headerImage = value; Invalidate(true); }
		}

		public Image WelcomeImage
		{
			get { return welcomeImage; }
			set { welcomeImage = value; Invalidate(true); }
		}
		#endregion

		#region Page switching
		internal void PageAdded(WizardPage page)
		{
			if (!this.Controls.Contains(page))
				this.Controls.Add(page);
			page.Dock = DockStyle.Fill;
			// The first page added is shown as page 0. Later additions re-show the current page,
			// which hides the new page and rechecks the button label: with one page Next reads
			// "&Finish", and after a second is added it reads "&Next >".
			ShowPage(iSelectedIndex < 0 ? 0 : iSelectedIndex);
		}

		private void ShowPage(int index)
		{
			iSelectedIndex = index;
			for (int i = 0; i < pages.Count; i++)
				pages[i].Visible = i == index;
			WizardPage page = pages[index];
			page.BringToFront();
			btnBack.Enabled = index > 0;
			btnNext.Text = page.Style == WizardPageStyle.Finish || index == pages.Count - 1 ? "&Finish" : "&Next >";
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			// Without pages Next does nothing.
			if (iSelectedIndex < 0)
				return;
			WizardPage page = pages[iSelectedIndex];
			if (page.Style == WizardPageStyle.Finish || iSelectedIndex == pages.Count - 1)
			{
				if (Finish != null)
					Finish(this, EventArgs.Empty);
				return;
			}

			int iOld = iSelectedIndex;
			BeforeSwitchPagesEventArgs args = new BeforeSwitchPagesEventArgs(iOld, iOld + 1);
			if (BeforeSwitchPages != null)
				BeforeSwitchPages(this, args);
			// Keeping OldIndex or giving an out-of-range index cancels the move. For example, a
			// handler on page 1 of 5 that sets NewIndex to 3 jumps there.
			if (args.NewIndex == iOld || args.NewIndex < 0 || args.NewIndex >= pages.Count)
				return;

			// History is pushed only after the target is validated, so a vetoed move leaves it
			// unchanged.
			history.Push(iOld);
			ShowPage(args.NewIndex);
			if (AfterSwitchPages != null)
				AfterSwitchPages(this, new AfterSwitchPagesEventArgs(iOld, args.NewIndex));
		}

		private void btnBack_Click(object sender, EventArgs e)
		{
			if (iSelectedIndex <= 0)
				return;

			int iOld = iSelectedIndex;
			// The default target is the page actually left, not the one before it: after a jump
			// from 0 to 3, Back defaults to 0.
			int iDefault = history.Count > 0 ? (int)history.Peek() : iOld - 1;
			BeforeSwitchPagesEventArgs args = new BeforeSwitchPagesEventArgs(iOld, iDefault);
			if (BeforeSwitchPagesBack != null)
				BeforeSwitchPagesBack(this, args);
			if (args.NewIndex == iOld || args.NewIndex < 0 || args.NewIndex >= pages.Count)
				return;

			// Pages left behind by the jump are dropped from the way back.
			while (history.Count > 0 && (int)history.Pop() != args.NewIndex) ;
			// The target itself has been popped as well. With history 0, 2, 4 and a Back from 6 to
			// 2, the loop pops 4 and 2 and leaves 0; a target never pushed empties the stack.
			ShowPage(args.NewIndex);
			if (AfterSwitchPagesBack != null)
				AfterSwitchPagesBack(this, new AfterSwitchPagesEventArgs(iOld, args.NewIndex));
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Nothing reads the event's Cancel flag afterwards.
			if (Cancel != null)
				Cancel(this, new CancelEventArgs());
		}

		private void panelButtons_Resize(object sender, EventArgs e)
		{
			// With a bar height of 48 and a button height of 24, the buttons sit at top 12. For a
			// width of 500, Cancel lands at x 413, Next at 326 and Back at 251, flush against
			// Next.
			int iTop = (panelButtons.Height - btnNext.Height) / 2;
			btnCancel.Location = new Point(panelButtons.Width - btnCancel.Width - 12, iTop);
			btnNext.Location = new Point(btnCancel.Left - btnNext.Width - 12, iTop);
			btnBack.Location = new Point(btnNext.Left - btnBack.Width, iTop);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Draws a divider one pixel above the button bar.
			e.Graphics.DrawLine(SystemPens.ControlDark, 0, panelButtons.Top - 1, this.Width, panelButtons.Top - 1);
		}
		#endregion
	}
}
