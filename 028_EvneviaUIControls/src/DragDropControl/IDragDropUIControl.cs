/*
 * Describes a drag-drop UI control that exposes a read-write sizing controller.
 */
namespace Evnevia.UI.Controls.DragDropControl
{
    /// <summary>
    /// IDragDropUIControl interface
    /// </summary>
    public interface IDragDropUIControl
    {
        DragDropSizingController SizingController
        {
            get; 
            set;
        }
    }
}
