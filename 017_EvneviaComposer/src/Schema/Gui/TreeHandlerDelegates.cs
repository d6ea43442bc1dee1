using System.Windows.Forms;

namespace Evnevia.Composer.Schema.Gui
{
    /// <summary>
    /// Provide a callback if the user click on a node in the tree.
    /// </summary>
    public delegate void OnSelectEventHandler(object sender, TreeViewEventArgs e);

    /// <summary>
    /// Provide a callback to the use of the Tree. Shows that the a key has been pressed.
    /// </summary>
    public delegate void OnKeyDownEventHandler(object sender, KeyEventArgs e);
}
