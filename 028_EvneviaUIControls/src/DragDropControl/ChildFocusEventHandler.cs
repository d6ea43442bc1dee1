namespace Evnevia.UI.Controls.DragDropControl
{   
    /// <summary>
    /// ChildFocusEventHandler delegate
    /// </summary>
    public delegate void ChildFocusEventHandler(object sender);
}
