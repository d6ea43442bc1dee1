namespace Evnevia.UI.Controls.DragDropControl
{    
    /// <summary>
    /// SizingControllerHideHandlesEventHandler delegate
    /// </summary>
    public delegate void SizingControllerHideHandlesEventHandler(object sender);
}
