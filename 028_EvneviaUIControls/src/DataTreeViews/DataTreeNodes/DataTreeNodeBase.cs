/*
 * Common base for the schema tree nodes. It adds to ETreeNode the schema instance shown, an
 * attribute flag, the attribute child nodes recorded by the mapper, and two mapping collections
 * exposed through ISchemaTreeNode and IDataComponent.
 */
using System.Windows.Forms;
using System.Reflection;
using Evnevia.Data.Xml;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.MapControls;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.DataTreeViews.DataTreeNodes
{
	/// <summary>
	/// Summary description for DataTreeNodeBase.
	/// </summary>
	public class DataTreeNodeBase : ETreeNode, ISchemaTreeNode, IDataComponent
	{
		private SchemaInstance instance = null;
		private bool bIsAttribute = false;
		private DataComponentCollection sourceMappings = new DataComponentCollection();
		private DataComponentCollection targetMappings = new DataComponentCollection();
		public DataTreeNodeBase()
		{
			// The prefix serves the single-argument GetImage. The assembly is also what subclasses
			// pass to the two-argument overload when they do not set it themselves.
			strImageAssembly = "Evnevia.UI.Controls.DataTreeViews.DataTreeNodes.";
			assembly = Assembly.GetExecutingAssembly();

		}
        /// <summary>
        /// Filled by DataSchemaNodeMapper when it maps with attributes, one entry per attribute
        /// node it adds under this node.
        /// </summary>
        public System.Collections.ArrayList AttributeNodes = new System.Collections.ArrayList();
        /// <summary>
        /// Represents the schema instance of this object.
        /// </summary>
		public SchemaInstance SchemaInstance
		{
			get{return instance;}
			set{instance = value;}
		}

		public bool IsAttribute
		{
			get{return bIsAttribute;}
			set{bIsAttribute = value;}
		}
		public TreeNode Node
		{
			get{return this;}
		}
		public DataComponentCollection TargetMappings
		{
			get{return sourceMappings;}
			set{sourceMappings = value;}
		}		
		public DataComponentCollection SourceMappings
		{
			get{return targetMappings;}
			set{targetMappings = value;}
		}	
		public string DataComponentId
		{
			// Each ETreeNode draws a new Guid, so this text is unique per node.
			get{return this.Id.ToString();}
		}
	}
}
