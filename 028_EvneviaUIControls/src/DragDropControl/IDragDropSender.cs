/*
 * Describes a drag source with a read-write type string and a read-only sender controller. Its two
 * methods return the object being passed and its DragDropData.
 */
namespace Evnevia.UI.Controls.DragDropControl
{
    /// <summary>
    /// IDragDropSender interface
    /// </summary>
    public interface IDragDropSender
    {
        string CurrentType
        {
            get;
            set;
        }
        DragDropSenderController SenderController
        {
            get;
        }
        object GetPassObject();
        DragDropData GetDragDropData();
    }
}
