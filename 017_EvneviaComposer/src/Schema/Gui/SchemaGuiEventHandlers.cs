/*
 * Delegate signature for mouse click handlers in schema GUI controls.
 */
using System.Windows.Forms;

namespace Evnevia.Composer.Schema.Gui
{
	public delegate void OnClickEventHandler(object sender, MouseEventArgs e);
}
