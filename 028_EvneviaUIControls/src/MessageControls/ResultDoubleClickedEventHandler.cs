namespace Evnevia.UI.Controls.MessageControls
{
    /// <summary>
    /// Handler of ResultMessageList.ResultDoubleClicked; the item carries the message's ResultObject.
    /// </summary>
    public delegate void ResultDoubleClickedEventHandler(ResultMessageListViewItem item);
}
