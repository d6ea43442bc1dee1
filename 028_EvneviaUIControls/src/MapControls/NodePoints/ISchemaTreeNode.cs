using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    /// <summary>
    /// ISchemaTreeNode
    /// </summary>
    public interface ISchemaTreeNode : 
        IDataComponent
    {
        /// <summary>
        /// IsAttribute
        /// </summary>
        bool IsAttribute
        {
            get;
            set;
        }
        /// <summary>
        /// Node
        /// </summary>
        TreeNode Node
        {
            // Get-only, so callers cannot rebind the TreeNode through this interface.
            get;
        }
    }
}
