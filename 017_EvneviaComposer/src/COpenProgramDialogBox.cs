/*
 * Shows five document kinds in a list view, with icons loaded from the form's resources, and turns
 * the chosen one into an editor panel. GetFormPanel maps the selected list position to a new panel
 * and has that panel run its open command with a file filter, a default extension and a starting
 * folder. It returns the panel only when that command reports OK.
 */
namespace Evnevia.Composer
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.IO;
	using Evnevia.Designer;

	/// <summary>
	/// Dialog that lists the kinds of documents that can be opened and builds the matching editor
	/// panel for the selected one.
	/// </summary>
	public class COpenProgramDialogBox : Evnevia.Designer.ProgramDialogBox
	{
		/// <summary>
		/// These values equal the positions of the items added in InitializeComponent, so
		/// reordering the items means renumbering these.
		/// </summary>
		public const int DATA_EDITOR = 0;
		public const int DISSEMINATION_EDITOR = 1;
		public const int MAPPER_EDITOR = 2;
		public const int SCHEMA_EDITOR = 3;
		public const int BATCH_CONVERSION_EDITOR = 4;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Evnevia Compliant Data File", 0);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Dissemination Data File", 1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Data Conversion Mapper", 2);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Schema Editor", 3);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Auto Conversion", 3);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(COpenProgramDialogBox));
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
																					 listViewItem5});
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
			// COpenProgramDialogBox
			// 
			this.AcceptButton = null;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = null;
			this.ClientSize = new System.Drawing.Size(391, 224);
			this.Name = "COpenProgramDialogBox";
			this.Text = "Open Program";
			this.ResumeLayout(false);
		}

		public COpenProgramDialogBox()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates the form panel of the selected kind and lets it open its file. It returns null
		/// when nothing is selected or the panel's open command does not give OK.
		/// </summary>
		public override FormPanel GetFormPanel()
		{
			// Cancel is the starting result, so the check below returns null unless a case's open
			// command reports OK.
			DialogResult resType = DialogResult.Cancel;
			FormPanel formPanel = null;

			//Check that the item is selected.
			if (listView.SelectedIndices.Count == 0)
				return null;

			// The case value is the list position, and the constants above follow that order.
			switch (listView.SelectedIndices[0])
			{
				case DATA_EDITOR:
					formPanel = new DataEditorPanel();
					// The data and dissemination editors start browsing in the process's current
					// directory, the mapper passes an empty folder, and the schema editor starts
					// in the configured schema root.
					resType = formPanel.DoOpenCommand("Xml files (*.xml)|*.xml", ".xml", System.IO.Directory.GetCurrentDirectory());
					break;
				case DISSEMINATION_EDITOR:
					formPanel = new DisseminationEditorPanel();
					resType = formPanel.DoOpenCommand("Dissemination files (*.dis)|*.dis", ".dis", System.IO.Directory.GetCurrentDirectory());
					break;
				case MAPPER_EDITOR:
					formPanel = new MapperEditorPanel();
					resType = formPanel.DoOpenCommand("Conversion Protocol Data files (*.cnv)|*.cnv", ".cnv", "");
					break;
				case SCHEMA_EDITOR:
					formPanel = new SchemaEditorPanel();
					resType = formPanel.DoOpenCommand("Schema files (*.xsd)|*.xsd", ".xsd", Configuration.ComposerConfigHelper.GetSchemaRootDirectory());
					break;
				case BATCH_CONVERSION_EDITOR:
					formPanel = new CBatchConversionPanel();
					// The batch conversion panel gets an empty filter, extension and folder.
					resType = formPanel.DoOpenCommand("", "", "");
					break;
			}

			//Open program was cancelled.
			if (resType != DialogResult.OK)
				return null;

			// Reached only when the chosen panel opened its file, so the caller receives a loaded
			// panel.
			return formPanel;
		}
	}
}
