/*
 * Presents the data schema as a tree that acts as a drag source. Dragging a node hands the drop
 * target a pass object carrying the node's schema instance, plus its attribute instance for
 * attribute nodes. The namespace and root element name are read from the schema held by the first
 * root node.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.Data.Xml.SchemaInstances;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews
{
    public class ReportWriterTreeView : DataTreeView, IDragDropSender
    {
        /// <summary>
        /// Report rows list this sender type in AllowDropTypes, and the constructor copies it into
        /// CurrentType.
        /// </summary>
        public static string SenderType = "ReaderWriterTreeView";
        private string strCurType = string.Empty;
        private DragDropSenderController senderController = null;

 

        public ReportWriterTreeView()
            : base()
        {
            this.CurrentType = SenderType;
            this.senderController = new ReportWriterTreeViewDragDropSenderController(this);
            this.BorderStyle = BorderStyle.FixedSingle;
        }
        #region IDragDropSender Members

        public DragDropData GetDragDropData()
        {
            // Always returns a new, empty DragDropData; the node content is exposed by
            // GetPassObject.
            return new DragDropData();
        }

        public object GetPassObject()
        {
            // Without a selected node this returns null. The selected node is cast to
            // DataTreeNodeBase, and an attribute node to DataAttributeTreeNode. Element nodes
            // leave AttributeInstance null.
            if (this.SelectedNode != null)
            {
                ReportWriterTreeViewPassObject newObject = new ReportWriterTreeViewPassObject();
                newObject.SchemaInstance = ((DataTreeNodeBase)this.SelectedNode).SchemaInstance;
                if (((DataTreeNodeBase)this.SelectedNode).IsAttribute)
                    newObject.AttributeInstance = ((DataAttributeTreeNode)this.SelectedNode).AttributeInstance;
                return newObject;
            }
            return null;
        }

        public string CurrentType
        {
            get { return this.strCurType; }
            set { this.strCurType = value; }
        }

        public DragDropSenderController SenderController
        {
            get { return this.senderController; }
        }
        #endregion

        #region Properties

        public string NameSpace
        {
            get
            {
                // Each missing link, from an empty tree down to a null TargetNamespace, yields an
                // empty string instead of null. The first root node is cast to
                // DataSchemaHeaderTreeNode.
                if (Nodes.Count <= 0)
                    return "";
                else if (((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure == null)
                    return "";
                else if (((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure.XmlSchema == null)
                    return "";
                else if (((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure.XmlSchema.TargetNamespace == null)
                    return "";
                else
                    return ((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure.XmlSchema.TargetNamespace;
            }
        }

        public string RootElement
        {
            get
            {
                // The same guard chain applies here: an empty tree, a missing schema structure or
                // a missing root gives an empty string.
                if (Nodes.Count <= 0)
                    return "";
                else if (((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure == null)
                    return "";
                else if (((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure.Root == null)
                    return "";
                else
                    return ((DataSchemaHeaderTreeNode)Nodes[0]).SchemaStructure.Root.Name;
            }
        }

        #endregion
    }
}
