using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{
    /// <summary>
    /// LineControlKeyDownEventHandler delegate
    /// </summary>
    public delegate void LineControlKeyDownEventHandler(LineControl line, KeyEventArgs key);
}
