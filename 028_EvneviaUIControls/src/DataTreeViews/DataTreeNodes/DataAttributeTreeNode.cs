/*
 * Tree node for a single schema attribute. DataSchemaNodeMapper creates one for each attribute
 * instance of an element when attributes are shown, then sets its text, the owning schema instance
 * and the IsAttribute flag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataAttributeTreeNode.
	/// </summary>
	public class DataAttributeTreeNode : DataTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.DataAttributeTreeNodeImage.bmp";
		/// <summary>
		/// Starts with a fresh AttributeInstance, so the getter returns an object before the mapper
		/// assigns one.
		/// </summary>
		private AttributeInstance att = new AttributeInstance();
		
		public DataAttributeTreeNode()
		{
			assembly=Assembly.GetExecutingAssembly();
			
			ImageId = "DataAttributeTreeNode";
			// If the embedded bitmap is missing or unreadable, Image stays null and construction
			// still succeeds.
			try {Image=GetImage(assembly,ResourceStreamImageName);} catch {}
			MenuItemsAdapter = new EMenuItemsAdapter();
			
			this.Text = "Attribute Node";
		}
		
		#region Properties
		/// <summary>
		/// Rerpresents the the inner schema attribute instance.
		/// </summary>
		public AttributeInstance AttributeInstance
		{
			get{return att;}
			set{att = value;}
		}
		
		#endregion
	}
}
