using System.Windows.Forms;

namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// PaintEventHandler delegate
    /// </summary>
    public delegate void PaintEventHandler(object sender, PaintEventArgs e);
}
