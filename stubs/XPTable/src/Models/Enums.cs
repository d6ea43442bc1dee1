// Stand-in for XPTable (XPTable.Models.GridLines and SelectionStyle), the outside grid library no registry serves.
namespace XPTable.Models
{
	/// <summary>
	/// Which grid lines the table draws.
	/// </summary>
	public enum GridLines
	{
		None = 0,
		Columns = 1,
		Rows = 2,
		Both = 3
	}

	/// <summary>
	/// ListView highlights a selected row from its first cell to the right edge of the last
	/// column; Grid highlights only the row's cells.
	/// </summary>
	public enum SelectionStyle
	{
		ListView = 0,
		Grid = 1
	}
}
