/*
 * Keeps the schema header node from being dragged. StartDrag goes to the base class unless the
 * tree's selected node is a DataSchemaHeaderTreeNode, and a null selection still reaches the base.
 */
using Evnevia.UI.Controls.DragDropControl;
using System.Windows.Forms;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews
{
   public class ReportWriterTreeViewDragDropSenderController : DragDropSenderController
    {
        public ReportWriterTreeViewDragDropSenderController(IDragDropSender sender)
            : base(sender)
        {
        }

        public override void StartDrag()
        {
            if (!(((TreeView)this.ParentSender).SelectedNode is DataSchemaHeaderTreeNode))
                base.StartDrag();
        }
    }
}
