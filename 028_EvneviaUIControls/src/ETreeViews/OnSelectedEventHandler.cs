namespace Evnevia.UI.Controls.ETreeViews
{
    /// <summary>
    /// OnSelectedEventHandler delegate
    /// </summary>
    public delegate void OnSelectedEventHandler(object sender);
}
