using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnPlugInControlShowedEventHandler delegate
    /// </summary>
    public delegate void OnPlugInControlShowedEventHandler(Control controlPlugIn);
}
