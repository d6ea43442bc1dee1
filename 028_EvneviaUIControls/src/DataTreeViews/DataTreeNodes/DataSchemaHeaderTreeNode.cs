/*
 * Header node through which a schema is loaded into the tree. Nearly all of its behaviour lives in
 * a DataSchemaHeaderTreeNodeMenuItemsAdapter created in the constructor. That adapter's Load
 * Schema and Show Attributes items build the schema branch under the tree's first root node. Every
 * member here casts MenuItemsAdapter back to that adapter type, so assigning an adapter of another
 * type makes them throw. The adapter raises ReloadSchema when Load Schema is clicked after a
 * schema is already loaded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.EMenus;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataSchemaHeaderTreeNode.
	/// </summary>
	public class DataSchemaHeaderTreeNode : DataTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.DataSchemaHeaderTreeNodeImage.bmp";
		
		public event EventHandler ReloadSchema;
		public DataSchemaHeaderTreeNode()
		{
			assembly=Assembly.GetExecutingAssembly();
			
			this.ImageId = "DataSchemaHeaderTreeNode";
			try {Image=GetImage(assembly,ResourceStreamImageName);} catch {}
			MenuItemsAdapter = new DataSchemaHeaderTreeNodeMenuItemsAdapter(this);
			
			this.Text = "Schemas";
		}

		public DataSchemaHeaderTreeNode(string FileFilter):this()
		{
			// A null or empty filter keeps the adapter's default of *.*.
			if(FileFilter!=null && FileFilter!="")
				((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).FileFilter=FileFilter;
		}


		public void AddInitialPath(string strPath)
		{
			((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).InitialPath=strPath;
		}
		public override void OnClick(EventArgs e)
		{
			base.OnClick (e);
		}
		public void OnReloadSchema(EventArgs e)
		{
			if(ReloadSchema!=null)
				ReloadSchema(this,e);
		}
		
		/// <summary>
		/// Does nothing while the Load Schema item is hidden.
		/// </summary>
		public void ReloadSchemaFromFile()
		{
			if(((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).menuItemLoadSchema.Visible)
				((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).LoadSchemaFromFile();
		}
		/// <summary>
		/// Represents the schema structure.
		/// </summary>
		public SchemaStructure SchemaStructure
		{
			get{return ((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).Structure;}
		}

		public bool ShowLoadSchemaMenu
		{
			get{return ((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).menuItemLoadSchema.Visible;}
			set{((DataSchemaHeaderTreeNodeMenuItemsAdapter)MenuItemsAdapter).menuItemLoadSchema.Visible=value;}
		}
	}   
}
