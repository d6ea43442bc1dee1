/*
 * Shows the program types that can be reopened and, in GetFormPanel, creates the panel for the
 * first selected entry and asks it to open an existing file. The panel is returned only when its
 * open command answers OK; no selection, a cancelled open or an unlisted index gives null.
 */
namespace Evnevia.Reader
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using Evnevia.Designer;

	/// <summary>
	/// Summary description for OpenProgramDialogBox.
	/// </summary>
	public class ROpenProgramDialogBox : Evnevia.Designer.ProgramDialogBox
	{
		/// <summary>
		/// These constants follow list positions, and the batch entry sits at 2 because this list
		/// has no plain conversion item.
		/// </summary>
		public const int REPORT_DESIGNER=0 ;
		public const int REPORT_MAPPER=1 ;
    public const int REPORT_BATCH_CONVERSION=2 ;	
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Report Designer", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Data Conversion Mapper", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Auto Conversion", 2);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ROpenProgramDialogBox));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					 listViewItem1,
																					 listViewItem2,
																					 listViewItem3});
			this.listView.LargeImageList = this.imageList;
			this.listView.Location = new System.Drawing.Point(5, 6);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(295, 150);
			// 
			// btnOK
			// 
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(136, 160);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(220, 160);
			this.btnCancel.Name = "btnCancel";
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ROpenProgramDialogBox
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(306, 200);
			this.Name = "ROpenProgramDialogBox";
			this.Text = "Open Program";
			this.ResumeLayout(false);
		}
		public ROpenProgramDialogBox()
		{
			InitializeComponent();
		}


		/// <summary>
		/// This function creates the form panel for the selected option.
		/// It returns the appropriate FormPanel object.
		/// </summary>
		public override FormPanel GetFormPanel()
		{
			DialogResult resType=DialogResult.Cancel ;
			FormPanel formPanel=null ;

			//Check that the item is selected.
			if (listView.SelectedIndices.Count==0)
				return null ;

			//Check the selected index.
			switch (listView.SelectedIndices[0])
			{
				case 0:	//Form Designer option.
					formPanel = new FormDesignerPanel() ;
					// Designer templates are filtered to .rrt files, and the process's current
					// working directory is passed along.
					resType = formPanel.DoOpenCommand("Report reader template files (*.rrt)|*.rrt",
						".rrt",System.IO.Directory.GetCurrentDirectory());
					break ;

				case 1:	//Data Conversion option.
					formPanel = new RMapperEditorPanel() ;
					resType = formPanel.DoOpenCommand("Conversion Protocol Data files (*.cnv)|*.cnv",
						".cnv","");
					break ;

        case 2:	//Auto Data Conversion option.
          formPanel = new RBatchConversionPanel() ;
          resType = formPanel.DoOpenCommand("","","");
          break ;
			}

			//Open program was cancelled.
			if (resType!=DialogResult.OK)
				return null ;

			return formPanel ;
		}
	}
}
