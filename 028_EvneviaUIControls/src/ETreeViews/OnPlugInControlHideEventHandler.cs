using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnPlugInControlHideEventHandler delegate
    /// </summary>
    public delegate void OnPlugInControlHideEventHandler(Control controlPlugIn);
}
