/*
 * Paint callback that receives the line control and its paint arguments.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{
    public delegate void LineControlPaintEventHandler(LineControl line, PaintEventArgs args);
}
