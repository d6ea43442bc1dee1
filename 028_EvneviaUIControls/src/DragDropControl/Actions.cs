/*
 * Lists the drag-drop action states: none, moving, and four direction values.
 */
namespace Evnevia.UI.Controls.DragDropControl
{
    /// <summary>
    /// Actions enum
    /// </summary>
    public enum Actions
    {
        Nothing,
        Moving,
        Left, 
        Right,
        Up, 
        Down
    }
}
