// Stand-in for XPTable (XPTable.Editors.EditStartAction), the outside grid library no registry serves.
namespace XPTable.Editors
{
	/// <summary>
	/// What starts editing a cell. The stand-in's cells are read-only, so it is only kept.
	/// </summary>
	public enum EditStartAction
	{
		DoubleClick = 0,
		SingleClick = 1,
		CustomKey = 2,
		None = 3
	}
}
