using System;
using System.Windows.Forms;

using Evnevia.UI.Controls.ETreeViews;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// Contract for plug-in controls bound to one ETreeNode, holding a string Value.
    /// </summary>
    public interface ITreeViewPlugInControl
    {
        void SetFocus();// We need second method to prevent the event "GotFocus" fired twice
        String Value
        {
            set;
            get;
        }
        ETreeNode TreeNode
        {
            set;
            get;
        }
    }
}
