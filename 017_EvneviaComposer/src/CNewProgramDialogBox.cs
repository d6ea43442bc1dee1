/*
 * A dialog that lists seven kinds of editor and turns the user's pick into an editor panel.
 * GetFormPanel maps the selected list position to a panel class and asks that panel to run its own
 * "new" step. The panel is returned only when that step reports OK; otherwise the caller gets
 * null.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evnevia.Composer
{
	public class CNewProgramDialogBox : Evnevia.Designer.ProgramDialogBox
	{
		public CNewProgramDialogBox()
		{
			InitializeComponent();			
		}
		/// <summary>
		/// These values are positions in listView.Items in the order AddRange adds them, so
		/// reordering the items requires changing these values. The second ListViewItem argument is
		/// an image index, which is why "Schema Editor" uses image 6 but sits at position 4.
		/// </summary>
		public const int DATA_EDITOR = 0;
		public const int DISSEMINATION_EDITOR = 1;
		public const int TEMPLETE_EDITOR = 2;
		public const int MAPPER_EDITOR = 3;
		public const int SCHEMA_EDITOR = 4;		
		public const int CONVERSION_EDITOR = 5;	
		public const int BATCH_CONVERSION_EDITOR = 6;	
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Evnevia Compliant Data File", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Dissemination Data File", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Data Template", 2);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Data Conversion Mapper", 3);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Schema Editor", 6);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Conversion", 4);			
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Auto Conversion", 5);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CNewProgramDialogBox));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.HideSelection = false;
			this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					 listViewItem1,
																					 listViewItem2,
																					 listViewItem3,
																					 listViewItem4,
																					 listViewItem5,
																					 listViewItem6,
																					 listViewItem7});
			this.listView.LargeImageList = this.imageList;
			this.listView.Location = new System.Drawing.Point(5, 4);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(379, 176);
			// 
			// btnOK
			// 
			this.btnOK.IsDefaultButton = false;
			this.btnOK.Location = new System.Drawing.Point(220, 184);
			this.btnOK.Name = "btnOK";
			this.btnOK.PenWidth = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(304, 184);
			this.btnCancel.Name = "btnCancel";
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// CNewProgramDialogBox
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(391, 224);
			this.Name = "CNewProgramDialogBox";
			this.Text = "New Application";
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Returns null when nothing is selected or when the panel's DoNewCommand answers anything
		/// but OK. The data, dissemination and template panels get an XSD filter and the configured
		/// schema root directory; the other panels get three empty strings.
		/// </summary>
		public override Evnevia.Designer.FormPanel GetFormPanel()
		{
			DialogResult answer = DialogResult.Cancel;
			Evnevia.Designer.FormPanel formPanel = null;
			if(listView.SelectedIndices.Count > 0)
			{
				// Only the first selected index is used; HideSelection is false, so the selection
				// stays visible while the dialog is not focused.
				switch(listView.SelectedIndices[0])
				{
					case DATA_EDITOR:
						formPanel = new DataEditorPanel();
						answer = formPanel.DoNewCommand(string.Empty, "*.xsd", Configuration.ComposerConfigHelper.GetSchemaRootDirectory());
						break;
					case DISSEMINATION_EDITOR:
						formPanel = new DisseminationEditorPanel();
						answer = formPanel.DoNewCommand(string.Empty, "diss*.xsd", Configuration.ComposerConfigHelper.GetSchemaRootDirectory());
						break;
					case TEMPLETE_EDITOR:
						formPanel = new TempleteEditorPanel();
						answer = formPanel.DoNewCommand(string.Empty, "*.xsd", Configuration.ComposerConfigHelper.GetSchemaRootDirectory());
						break;
					case MAPPER_EDITOR:
						formPanel = new MapperEditorPanel();
						answer = formPanel.DoNewCommand(string.Empty, string.Empty, string.Empty);
						break;
					case CONVERSION_EDITOR:
						formPanel = new CConversionPanel();
						answer = formPanel.DoNewCommand(string.Empty, string.Empty, string.Empty);
						break;
					case BATCH_CONVERSION_EDITOR:
						formPanel = new CBatchConversionPanel();
						answer = formPanel.DoNewCommand(string.Empty, string.Empty, string.Empty);
						break;
					case SCHEMA_EDITOR:
						formPanel = new SchemaEditorPanel();
						answer = formPanel.DoNewCommand(string.Empty, string.Empty, string.Empty);
						break;
				}
			}
			else
			{
				answer = DialogResult.Cancel;
			}

			if (answer == DialogResult.OK)
			{
				return formPanel;
			}
			else
			{
				return null;
            }
		}
	}
}
