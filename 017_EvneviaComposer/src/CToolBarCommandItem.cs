namespace Evnevia.Composer
{
	/// <summary>
	/// Toolbar commands the data editor adds after the common ones; each value is the command's
	/// image index on the toolbar and its caption key number ("toolBar.ToolBarButton(n)").
	/// </summary>
	public enum CToolBarCommandItem
	{
		ValidateCommandState = 5,
		CheckSignCommandState = 6
	}
}
