/*
 * Hosts a BatchConversionPanel below a top bar with Add and Delete buttons, and passes button
 * clicks, binding, InitialPath and selection straight through to that panel. Data enters as a
 * BatchConversionInfo array through BindBoxes and leaves through GetBatchConversionInfos, which
 * reads each box back into new info objects. The dirty flag lives here, not in the panel. Setting
 * IsDirty raises DirtyChanged with the new value.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Evnevia.UI.Conversion.UI.BatchConversionPanels
{
	/// <summary>
	/// Summary description for BatchConversionPage.
	/// </summary>
	public class BatchConversionPage : System.Windows.Forms.UserControl
	{
		private BatchConversionPanel batchConversionPanel;
		private System.Windows.Forms.Panel panel1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private FlatButtonControl.FlatButton btnDelete;
		private FlatButtonControl.FlatButton btnAdd;
		/// <summary>
		/// Changed only through the IsDirty setter. Nothing in this control sets it by itself.
		/// </summary>
		private bool bDirty = false;

		public BatchConversionPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.batchConversionPanel = new Evnevia.UI.Conversion.UI.BatchConversionPanels.BatchConversionPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnAdd = new FlatButtonControl.FlatButton();
			this.btnDelete = new FlatButtonControl.FlatButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// batchConversionPanel
			// 
			this.batchConversionPanel.AutoScroll = true;
			this.batchConversionPanel.BackColor = System.Drawing.Color.White;
			this.batchConversionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.batchConversionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.batchConversionPanel.InitialPath = "";
			this.batchConversionPanel.Location = new System.Drawing.Point(0, 26);
			this.batchConversionPanel.Name = "batchConversionPanel";
			this.batchConversionPanel.SelectedBox = null;
			this.batchConversionPanel.Size = new System.Drawing.Size(1004, 326);
			this.batchConversionPanel.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.panel1.Controls.Add(this.btnAdd);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1004, 30);
			this.panel1.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnAdd.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnAdd.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnAdd.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnAdd.BorderColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnAdd.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnAdd.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAdd.IsDefaultButton = false;
			this.btnAdd.Location = new System.Drawing.Point(822, 2);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.PenWidth = 1;
			this.btnAdd.ShowFocusWhenTabStop = true;
			this.btnAdd.Size = new System.Drawing.Size(80, 26);
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "&Add";
			this.btnAdd.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnAdd_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDelete.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDelete.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.btnDelete.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.btnDelete.BorderColor = System.Drawing.Color.LightGoldenrodYellow;
			this.btnDelete.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.btnDelete.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.IsDefaultButton = false;
			this.btnDelete.Location = new System.Drawing.Point(910, 2);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.PenWidth = 1;
			this.btnDelete.ShowFocusWhenTabStop = true;
			this.btnDelete.Size = new System.Drawing.Size(80, 26);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnDelete_Click);
			// 
			// BatchConversionPage
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.batchConversionPanel);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "BatchConversionPage";
			this.Size = new System.Drawing.Size(1004, 352);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			batchConversionPanel.Add();
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			batchConversionPanel.Delete();
		}

		public void BindBoxes(BatchConversionInfo[] conversions)
		{
			batchConversionPanel.BindBoxes(conversions);
		}

		/// <summary>
		/// Builds new info objects in the panel's box order from the boxes' current values. With no
		/// boxes it returns an empty collection, not null.
		/// </summary>
		public BatchConversionInfoCollection GetBatchConversionInfos()
		{
			BatchConversionInfoCollection collection = new BatchConversionInfoCollection();
			BatchConversionInfo info = null;
			foreach (BatchConversionBox box in batchConversionPanel.ConversionBoxes)
			{
				info = new BatchConversionInfo();
				info.InputFolder = box.InputFileFolder;
				info.OutputFolder = box.OutputFileFolder;
				info.ConversionFile = box.ConversionFile;
				collection.Add(info);
			}
			return collection;
		}

		/// <summary>
		/// Backing delegate for DirtyChanged. IsDirty reads it to raise the event.
		/// </summary>
		private BatchConversionPanelDirtyChangedEventHandler al;
		public event BatchConversionPanelDirtyChangedEventHandler DirtyChanged 
		{ 
			// Synchronized add and remove lock on the instance, so concurrent subscribe and
			// unsubscribe calls cannot overwrite each other's combined delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { al += value; } 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { al -= value; } 
		}

		public string InitialPath
		{
			get{return batchConversionPanel.InitialPath;} 
			set{batchConversionPanel.InitialPath = value;} 
		}
		public BatchConversionBox SelectedBox
		{
			get{return batchConversionPanel.SelectedBox;} 
			set{batchConversionPanel.SelectedBox = value;} 
		}
		public BatchConversionBoxCollection ConversionBoxes
		{
			get{return batchConversionPanel.ConversionBoxes;} 
		}
		public bool IsDirty
		{
			get{return bDirty;} 
			// Raises DirtyChanged on every set, even when the value does not change, and only if
			// at least one handler is attached.
			set
			{
				bDirty = value;
				if(al != null)
					al(this,value);
			} 
		}
	}
}
