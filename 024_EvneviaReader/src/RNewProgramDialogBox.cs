/*
 * Offers a list of program types and, in GetFormPanel, turns the first selected entry into a newly
 * created panel that has been asked to start a new document. An empty selection, or an entry whose
 * new command does not answer OK, gives null, which callers treat as a cancel.
 */
namespace Evnevia.Reader
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Evnevia.Designer;

	/// <summary>
	/// Summary description for NewProgramDialogBox.
	/// </summary>
	public class RNewProgramDialogBox : Evnevia.Designer.ProgramDialogBox
	{
		/// <summary>
		/// These values match the item positions in the list view, though the switch below tests
		/// the positions as literals; the second ListViewItem argument is an image index, not a
		/// position.
		/// </summary>
		public const int REPORT_DESIGNER = 0 ;
		public const int REPORT_MAPPER = 1 ;
		public const int REPORT_CONVERSION = 2 ;
		public const int REPORT_BATCH_CONVERSION = 3 ;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Report Designer", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Data Conversion Mapper", 2);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Conversion", 1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Auto Conversion", 3);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RNewProgramDialogBox));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					 listViewItem1,
																					 listViewItem2,
																					 listViewItem3,
																					 listViewItem4});
			this.listView.LargeImageList = this.imageList;
			this.listView.Location = new System.Drawing.Point(5, 6);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(319, 168);
			// 
			// btnOK
			// 
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(160, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(244, 180);
			this.btnCancel.Name = "btnCancel";
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RNewProgramDialogBox
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(330, 220);
			this.Name = "RNewProgramDialogBox";
			this.Text = "New Program";
			this.ResumeLayout(false);
		}
		public RNewProgramDialogBox()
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
			if (listView.SelectedIndices.Count>0)
			{
				switch (listView.SelectedIndices[0])
				{
					case 0:	//Form Designer option.
						formPanel = new FormDesignerPanel() ;
						formPanel.DoNewCommand("","","");
						resType = DialogResult.OK ;
						break ;

					case 1:	//Data Conversion Mapper option.
						formPanel = new RMapperEditorPanel() ;
						resType = formPanel.DoNewCommand("","","");
						resType = DialogResult.OK ;
						break ;

					case 2:	//Data Conversion option.
						//Create the conversion panel.
						formPanel = new RConversionPanel() ;
						resType = formPanel.DoNewCommand("","","");
						resType = DialogResult.OK ;
						break ;

          // Unlike the cases above, this result is kept, so the batch panel is returned only if
          // its new command answers OK.
          case 3:	//Auto Data Conversion option.
            //Create the conversion panel.
            formPanel = new RBatchConversionPanel() ;
            resType = formPanel.DoNewCommand("","","");
            break ;
				}
			}
			else
				resType = DialogResult.Cancel ;

			//Open program was cancelled.
			if (resType!=DialogResult.OK)
				return null ;

			return formPanel ;
		}
	}
}
