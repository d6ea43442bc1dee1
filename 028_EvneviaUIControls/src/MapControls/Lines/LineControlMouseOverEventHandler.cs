using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{
    /// <summary>
    /// LineControlMouseOverEventHandler delegate
    /// </summary>
    public delegate void LineControlMouseOverEventHandler(LineControl line, MouseEventArgs args);
}
