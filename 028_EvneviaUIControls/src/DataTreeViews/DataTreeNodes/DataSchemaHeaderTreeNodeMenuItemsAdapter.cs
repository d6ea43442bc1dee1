/*
 * Supplies the header node's context menu and does the schema loading behind it.
 * LoadSchemaFromFile gets a file from a standard .xsd open dialog, or from a tree-view file dialog
 * when an initial path is set. It then runs an integrity check, loads the schema, selects its
 * first root element and maps it under the tree's first root node. The loaded SchemaStructure is
 * kept in structure, which gates the other actions: Show Attributes only toggles once a schema
 * exists, and Load Schema then raises the header node's ReloadSchema event instead of loading
 * again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml.Schema;
using Evnevia.Data.Xml;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataSchemaHeaderTreeNodeMenuItemsAdapter.
	/// </summary>
	public class DataSchemaHeaderTreeNodeMenuItemsAdapter : EMenuItemsAdapter
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		public EMenuItem menuItemLoadSchema;
		public EMenuItem menuAtt;
		private Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox eTreeBox=null;
		public bool ShowAtt=false;
		public string FileFilter="*.*";
		private SchemaStructure structure=null;
		private string strInitialPath=String.Empty;
		public DataSchemaHeaderTreeNodeMenuItemsAdapter(ETreeNode treeNode) : base(treeNode)
		{
			InitializeComponent();
		}
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.menuItemLoadSchema = new EMenuItem();
			this.menuAtt = new EMenuItem();
			// 
			// menuItemLoadSchema
			// 
			this.menuItemLoadSchema.Id = String.Empty;
			this.menuItemLoadSchema.Index = -1;
			this.menuItemLoadSchema.Text = "Load Schema";
			this.menuItemLoadSchema.Click += new System.EventHandler(this.menuItemLoadSchema_Click);
			// 
			// menuAtt
			// 
			this.menuAtt.Id = "";
			this.menuAtt.Image = null;
			this.menuAtt.Index = -1;
			this.menuAtt.OwnerDraw = true;
			this.menuAtt.ShortCutText = "";
			this.menuAtt.Text = "Show Attributes";
			this.menuAtt.Click+=new EventHandler(menuAtt_Click);
			// 
			// dataSchemaHeaderTreeNodeMenuItems
			// 
			this.MenuItemList.AddRange(new EMenuItem[] {
				this.menuItemLoadSchema,this.menuAtt});

		}
		
		/// <summary>
		/// Without a loaded schema ShowAtt is forced back to false, so the label stays Show
		/// Attributes.
		/// </summary>
		private void menuAtt_Click(object sender, EventArgs e)
		{
			//check if the schema is loaded
			if(structure!=null)
				ShowAtt = !ShowAtt;
			else
				ShowAtt=false;
			if(ShowAtt)
				menuAtt.Text = "Hide Attributes";
			else
				menuAtt.Text = "Show Attributes";

			try
			{
				if(structure!=null)
				{
					ShowAttributes();
				}
			}
			catch(Exception ee)
			{
				ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ee));
			}
		
		}
		
		public void ShowAttributes()
		{
			try
			{
				// The branch under the first root node is passed to RemoveNodes, then mapped again
				// from structure.Root with attribute nodes only while ShowAtt is true.
				ETreeNodeFactory.RemoveNodes((ETreeView)ParentNode.TreeView,(ETreeNode)ParentNode.TreeView.Nodes[0].FirstNode);
				if(ShowAtt)
					DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)ParentNode.TreeView.Nodes[0],structure.Root,true);
				else
					DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)ParentNode.TreeView.Nodes[0],structure.Root,false);
				if(ParentNode.TreeView.Nodes[0] !=null)
					ParentNode.TreeView.Nodes[0].EnsureVisible();

			}
			catch(Exception e)
			{
				ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
			}
		}
		#region Events
		public void LoadSchemaFromFile()
		{
			DialogResult dlgResult = DialogResult.Cancel;
			string strFile=string.Empty;
			// An empty InitialPath selects the standard dialog limited to .xsd files. Otherwise
			// the tree dialog starts at InitialPath and filters with FileFilter.
			if(strInitialPath==string.Empty)
			{
				openFileDialog.FileName = string.Empty;
				openFileDialog.Filter = "Schema files (*.xsd)|*.xsd";
				dlgResult = openFileDialog.ShowDialog();
				strFile=openFileDialog.FileName;
			}
			else
			{
				eTreeBox= new Evnevia.UI.Conversion.UI.Gui.OpenFileTreeViewDialogBox();
				eTreeBox.Path=strInitialPath;
				eTreeBox.Filter=FileFilter;
				dlgResult=eTreeBox.ShowDialog();
				strFile=eTreeBox.FullName;
			}

			if (dlgResult == DialogResult.OK)
			{
				try
				{
					MineNor.IntegrityValidation.IntegrityValidator integrity = new MineNor.IntegrityValidation.IntegrityValidator();
					integrity.WorkFolder=this.strInitialPath;
					integrity.CheckIntegrity(strFile);

					// Either an error or a failed integrity result stops the load and leaves any
					// earlier structure in place.
					if(integrity.HasError  || (!integrity.IsIntegrityValid))
					{
						ErrorDialog.Show(integrity.ValidationItems.GetTotalError());
						return;
					}
					SchemaStructure struct1 = new SchemaStructure();
					struct1.LoadSchema(strFile);
					// The first root element is always chosen. A schema with no root elements
					// throws here, and the catch below reports it.
					struct1.SelectRootElement(((XmlSchemaElement)struct1.RootElements[0]).Name);
					struct1.InitValue();				
					// structure is assigned only after loading and initialisation succeed, so an
					// exception keeps the previous value.
					this.structure= struct1;
					// New loads are mapped without attribute nodes, whatever ShowAtt currently
					// holds.
					DataSchemaNodeMapper.MapTreeNode((DataTreeNodeBase)ParentNode.TreeView.Nodes[0],struct1.Root,false);
					if(ParentNode.TreeView.Nodes[0] !=null)
						ParentNode.TreeView.Nodes[0].EnsureVisible();
				}
				catch(Exception e)
				{
					ErrorDialog.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(e));
				}
			}
		}
		private void menuItemLoadSchema_Click(object sender, EventArgs e)
		{
			// The cast assumes this adapter belongs to a DataSchemaHeaderTreeNode.
			if(structure!=null)
				(ParentNode as DataSchemaHeaderTreeNode).OnReloadSchema(e);
			else
				LoadSchemaFromFile();
		}
		#endregion
		#region Properties
		public SchemaStructure Structure
		{
			get{return this.structure;}
			set{this.structure=value;}
		}

		public string InitialPath
		{
			get{return strInitialPath;}
			set{strInitialPath=value;}
		}
		#endregion
	}
}
