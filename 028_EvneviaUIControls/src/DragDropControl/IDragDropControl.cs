/*
 * Describes a drag-drop control. It has a Guid identity, a focus flag and a settable adapter,
 * function controller and event controller, all as read-write properties. It also has OnDelete,
 * which receives the sender object.
 */
using System;

namespace Evnevia.UI.Controls.DragDropControl
{
    /// <summary>
    /// IDragDropControl interface
    /// </summary>
    public interface IDragDropControl
    {
        Guid Id
        {
            get;
            set;
        }
        DragDropControlAdapter Adapter
        {
            get; 
            set;
        }
        bool IsFocus
        {
            get;
            set;
        }
        DragDropFunctionController FunctionController
        {
            get;
            set;
        }
        DragDropEventController EventController
        {
            get;
            set;
        }
        /// <summary>
        /// OnDelete method
        /// </summary>
        /// <param name="sender">DragDropControl</param>
        void OnDelete(object sender);
    }
}
