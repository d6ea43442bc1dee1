/*
 * Typed list of dummy cells built on CollectionBase. Every member forwards to the inner List,
 * which casts on read and rejects null elements.
 */
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	public class ReportWriterDummyCellCollection : System.Collections.CollectionBase
	{
		public ReportWriterDummyCell this[int index] 
		{
			get { return (ReportWriterDummyCell)List[index]; }
			set { List[index] = value; }
		}
		/// <summary>
		/// Returns the index at which the cell was stored.
		/// </summary>
		public int Add(ReportWriterDummyCell value) 
		{
			return List.Add(value);
		}
		/// <summary>
		/// Adds the cells one at a time in array order, so a failure partway through leaves the
		/// earlier cells in the list.
		/// </summary>
		public void AddRange(ReportWriterDummyCell[] tableCells)
			
		{
			foreach (ReportWriterDummyCell tableCell in tableCells) 
				List.Add(tableCell);
		}
		public int IndexOf(ReportWriterDummyCell tableCell) 
		{
			return List.IndexOf(tableCell);
		}
        
		public void Insert(int index, ReportWriterDummyCell tableCell) 
		{
			List.Insert(index, tableCell);
		}
		public void Remove(ReportWriterDummyCell tableCell) 
		{
			List.Remove(tableCell);
		}
		/// <summary>
		/// Removes by position, unlike the overload above, which removes by reference.
		/// </summary>
		public void Remove(int iIndex)
		{
			List.RemoveAt(iIndex);
		}
		public bool Contains(ReportWriterDummyCell tableCell) 
		{
			return List.Contains(tableCell);
		}

	}
}
