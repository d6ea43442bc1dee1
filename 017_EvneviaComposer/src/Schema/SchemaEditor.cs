using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Impl;
using Evnevia.UI.Controls.EControls;
using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// The schema editor hosted by SchemaEditorPanel: the schema tree on the left and, on the
	/// right, the property grid the tree's nodes edit (the tree finds it in its Tag).
	/// </summary>
	public class SchemaEditor : System.Windows.Forms.UserControl
	{
		private Evnevia.Composer.Schema.Gui.SchemaTreeView schemaTreeView1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.ImageList imageList1;
		private Evnevia.UI.Controls.EControls.EXmlViewer xmlViewer;
		private System.ComponentModel.IContainer components;

		public SchemaEditor()
		{
			InitializeComponent();

			// Blank placeholders, one per TreeNodeIcon value (0 to 8).
			for (int i = 0; i <= (int)TreeNodeIcon.Element_Error; i++)
				this.imageList1.Images.Add(new Bitmap(16, 16));

			this.schemaTreeView1.Tag = this.propertyGrid1;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.schemaTreeView1 = new Evnevia.Composer.Schema.Gui.SchemaTreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.xmlViewer = new Evnevia.UI.Controls.EControls.EXmlViewer();
			this.SuspendLayout();
			// 
			// schemaTreeView1
			// 
			this.schemaTreeView1.DefaultIconIndex = (int)TreeNodeIcon.Default;
			this.schemaTreeView1.ElementIconIndex = (int)TreeNodeIcon.Element;
			this.schemaTreeView1.ComplexTypeIconIndex = (int)TreeNodeIcon.ComplexType;
			this.schemaTreeView1.SimpleTypeIconIndex = (int)TreeNodeIcon.SimpleType;
			this.schemaTreeView1.Dock = System.Windows.Forms.DockStyle.Left;
			this.schemaTreeView1.HideSelection = false;
			this.schemaTreeView1.ImageList = this.imageList1;
			this.schemaTreeView1.ImageIndex = (int)TreeNodeIcon.Default;
			this.schemaTreeView1.SelectedImageIndex = (int)TreeNodeIcon.Selected;
			this.schemaTreeView1.Location = new System.Drawing.Point(0, 0);
			this.schemaTreeView1.Name = "schemaTreeView1";
			this.schemaTreeView1.Size = new System.Drawing.Size(300, 483);
			this.schemaTreeView1.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(300, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 483);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(303, 0);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(504, 483);
			this.propertyGrid1.TabIndex = 2;
			// 
			// xmlViewer (the schema text that Print and Print Preview lay out)
			// 
			this.xmlViewer.Name = "xmlViewer";
			this.xmlViewer.Visible = false;
			// 
			// SchemaEditor
			// 
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.schemaTreeView1);
			this.Controls.Add(this.xmlViewer);
			this.Name = "SchemaEditor";
			this.Size = new System.Drawing.Size(807, 483);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Starts a new schema that imports cct.xsd from the WDD folder of the schema root.
		/// </summary>
		public void NewSchema()
		{
			this.schemaTreeView1.New();
		}

		public void OpenSchema(string file)
		{
			this.schemaTreeView1.Build(file);
		}

		/// <summary>
		/// Checks every element and type of the tree, then compiles the schema; throws with the
		/// reason when either finds the schema invalid.
		/// </summary>
		public void ValidateSchema()
		{
			this.schemaTreeView1.Validate(this.schemaTreeView1.Nodes);

			if (!this.schemaTreeView1.Validate())
			{
				StringBuilder message = new StringBuilder("Validate failed.");
				foreach (ResultMessage result in SchemaCommon.ValidationExceptionCollection)
				{
					// The start and finish markers carry no object.
					if (result.ResultObject != null)
						message.Append("\r\n" + result.ResultSource + " : " + result.ResultDescription);
				}
				throw new Exception(message.ToString());
			}
		}

		public void SaveSchema(string file, bool validate)
		{
			this.schemaTreeView1.Save(file, validate);
		}

		/// <summary>
		/// The schema's XSD text.
		/// </summary>
		public string GetXslt(bool validate)
		{
			return this.schemaTreeView1.GetXslt(validate);
		}

		public void PrintSchema()
		{
			this.xmlViewer.Load(GetXslt(false));
			this.xmlViewer.Print();
		}

		public void PrintPreviewSchema()
		{
			this.xmlViewer.Load(GetXslt(false));
			this.xmlViewer.PrintPreview();
		}

		/// <summary>
		/// Opens every node of the schema tree.
		/// </summary>
		public void Expand()
		{
			this.schemaTreeView1.ExpandAll();
		}
	}
}
