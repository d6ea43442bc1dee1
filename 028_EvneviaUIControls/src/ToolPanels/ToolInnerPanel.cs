/*
 * A collapsible panel whose header row holds a title label and up/down scroll labels, plus a typed
 * collection of such panels. Holding the mouse on a scroll label starts a background thread that,
 * every 10 ms, runs a one-pixel step on the UI thread through Invoke. Each step shifts the direct
 * child controls other than the title and scroll labels and tracks the total shift in MoveDelta,
 * and the loop stops on mouse-up, on mouse-leave, or when the step's limit is reached. Opening the
 * panel tells the parent ToolPanel through SetPanel, but only once IsStartBuild is true.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
#region namespace
using log4net;
using Common.LoggerHelper;
#endregion

namespace Evnevia.UI.Controls.ToolPanels
{
	/// <summary>
	/// Summary description for ToolInnerPanel.
	/// </summary>
	public class ToolInnerPanel : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label btnUp;
		private System.Windows.Forms.Label btnDown;

		private bool bOpen = true;
		private bool bStartBuild = false;

		private string strTitle = "Title";
		/// <summary>
		/// The total scroll offset in pixels: 0 at the start, going negative as content moves up.
		/// </summary>
		private int iDelta = 0;
		private int iBottom = 0;
		private bool bDownOver = false;
		private bool bUpOver = false;

		private System.ComponentModel.Container components = null;

		public ToolInnerPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolInnerPanel));
			this.panel = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnUp = new System.Windows.Forms.Label();
			this.btnDown = new System.Windows.Forms.Label();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.lblTitle);
			this.panel.Controls.Add(this.btnUp);
			this.panel.Controls.Add(this.btnDown);
			this.panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(160, 20);
			this.panel.TabIndex = 0;
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(0, 20);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "Title";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
			// 
			// btnUp
			// 
			this.btnUp.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
			this.btnUp.Location = new System.Drawing.Point(200, 0);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(20, 10);
			this.btnUp.TabIndex = 0;
			this.btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseUp);
			this.btnUp.MouseLeave += new System.EventHandler(this.btnUp_MouseLeave);
			this.btnUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnUp_MouseDown);
			// 
			// btnDown
			// 
			this.btnDown.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
			this.btnDown.Location = new System.Drawing.Point(281, 10);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(20, 10);
			this.btnDown.TabIndex = 0;
			this.btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseUp);
			this.btnDown.MouseLeave += new System.EventHandler(this.btnDown_MouseLeave);
			this.btnDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnDown_MouseDown);
			// 
			// ToolInnerPanel
			// 
			this.AllowDrop = true;
			this.Controls.Add(this.panel);
			this.Size = new System.Drawing.Size(160, 232);
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Inner Function
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.Initial();
			this.SetButtons();
		}

		private void SetControls()
		{
			this.iBottom = GetBottom();
		}

		private void ResetOtherPanel()
		{
			if (bStartBuild && bOpen && Parent != null)
				((ToolPanel)Parent).SetPanel(this);
		}

		private int GetBottom()
		{
			int iTemp = 0;
			foreach (Control ctl in this.Controls)
				if (iTemp < ctl.Bottom)
					iTemp = ctl.Bottom;
			// Adds a 4-pixel margin; direct children ending at 20 and 250 give 254.
			return iTemp + 4;
		}

		private void MoveControls(int iDelta)
		{
			foreach (Control ctl in this.Controls)
				if (!ctl.Equals(btnDown) && !ctl.Equals(btnUp) && !ctl.Equals(lblTitle))
					ctl.Top += iDelta;
		}

		public void Collapse()
		{
			// Shrinks the panel to the title height without changing IsOpen.
			this.Height = lblTitle.Height;
		}

		private void SetButtons()
		{
			if (!IsOpen)
			{
				btnUp.Visible = false;
				btnDown.Visible = false;
			}
			else
			{
				btnUp.Visible = true;
				btnDown.Visible = true;

				// Up is enabled only after content has scrolled, that is, while the offset is
				// negative.
				btnUp.Enabled = MoveDelta < 0;

				// Down is enabled while the content, including the margin, reaches below the
				// panel's height.
				btnDown.Enabled = GetBottom() > this.Height;
			}
		}

		public void Initial()
		{
			btnUp.BringToFront();
			this.btnUp.Left = this.Width - btnUp.Width;
			btnDown.BringToFront();
			this.btnDown.Left = this.Width - btnDown.Width;
			this.lblTitle.Width = this.Width;
		}
		#endregion

		#region IO
		private void lblTitle_Click(object sender, System.EventArgs e)
		{
			// Clicking the title only opens the panel; it never closes it.
			IsOpen = true;
		}

		private void btnUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bUpOver = true;
			// A new thread is started on each mouse-down, and it loops until bUpOver is cleared.
			Thread tTemp = new Thread(new ThreadStart(StartUp));
			tTemp.Start();
		}

		private void StartUp()
		{
			while (bUpOver)
			{
				// Invoke blocks this thread until the step has run on the UI thread.
				this.Invoke(new MethodInvoker(StepUp));

				Thread.Sleep(10);
			}
		}

		private void StepUp()
		{
			// Trace from MoveDelta -2: the steps give -1, 0 and 1, and the next step sees 1 and
			// clears bUpOver.
			if (MoveDelta <= 0)
			{
				MoveDelta++; ;
				MoveControls(1);
			}
			else
				bUpOver = false;

			SetButtons();
		}

		private void btnUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bUpOver = false;
		}

		private void btnUp_MouseLeave(object sender, System.EventArgs e)
		{
			bUpOver = false;
		}

		private void btnDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bDownOver = true;
			Thread tTemp = new Thread(new ThreadStart(StartDown));
			tTemp.Start();
		}

		private void StartDown()
		{
			while (bDownOver)
			{
				this.Invoke(new MethodInvoker(StepDown));

				Thread.Sleep(10);
			}
		}

		private void StepDown()
		{
			iBottom = GetBottom();

			// Continues while the content bottom lies below the panel's height, then stops the
			// loop.
			if ((iBottom) > this.Height)
			{
				MoveDelta--;
				MoveControls(-1);
			}
			else
				bDownOver = false;

			SetButtons();
		}

		private void btnDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bDownOver = false;
		}

		private void btnDown_MouseLeave(object sender, System.EventArgs e)
		{
			bDownOver = false;
		}
		#endregion

		#region Define
		public System.Windows.Forms.Label TitleLabel
		{
			get
			{
				return lblTitle;
			}
			set
			{
				lblTitle = value;
			}
		}

		public bool IsOpen
		{
			get
			{
				return bOpen;
			}
			set
			{
				// The cached bottom is refreshed even when the value does not change.
				SetControls();
				if (bOpen != value)
				{
					bOpen = value;
					SetButtons();
					ResetOtherPanel();
				}
			}
		}
		public bool IsStartBuild
		{
			get
			{
				return bStartBuild;
			}
			set
			{
				bStartBuild = value;
			}
		}

		public string Title
		{
			get
			{
				return strTitle;
			}
			set
			{
				strTitle = value;
				lblTitle.Text = strTitle;
			}
		}

		private int MoveDelta
		{
			get
			{
				return iDelta;
			}
			set
			{
				iDelta = value;
			}
		}
		#endregion
	}


	/// <summary>
	/// A typed list of inner panels. AddRange casts each control, so a control of another type
	/// throws InvalidCastException after the earlier ones have already been added.
	/// </summary>
	public class ToolInnerPanelCollection : System.Collections.CollectionBase
	{
		public ToolInnerPanel this[int index]
		{
			get { return ((ToolInnerPanel)List[index]); }
			set { List[index] = value; }
		}

		public int Add(ToolInnerPanel value)
		{
			return (List.Add(value));
		}

		public void AddRange(Control[] value)
		{
			ToolInnerPanel tempToolInnerPanel;
			foreach (Control ctl in value)
			{
				tempToolInnerPanel = ((ToolInnerPanel)ctl);
				List.Add(tempToolInnerPanel);
			}
		}

		public int IndexOf(ToolInnerPanel value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, ToolInnerPanel value)
		{
			List.Insert(index, value);
		}

		public void Remove(ToolInnerPanel value)
		{
			List.Remove(value);
		}

		public bool Contains(ToolInnerPanel value)
		{
			return (List.Contains(value));
		}
	}

}
