using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnNodeLabelEditedEventHandler delegate
    /// </summary>
    public delegate void OnNodeLabelEditedEventHandler(object sender, NodeLabelEditEventArgs e);
}
