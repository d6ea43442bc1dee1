using System;
using System.Collections;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for ReportWriterTableCellCollection.
	/// </summary>
	public class ReportWriterTableCellCollection : System.Collections.CollectionBase
	{
		// <summary>
		// Constructor
		// </summary>
		public ReportWriterTableCellCollection()
		{
		}

		// <summary>
		// Gets the element at索引 index
		// </summary>
		public ReportWriterTableCell this[int index]
		{
			get
			{
				return ((ReportWriterTableCell)(List[index]));	
			}
			set
			{
				List[index] = value;
			}
		}

		// <summary>
		// Adds an element to the end of the list
		// </summary>
		// <param name="value"></param>
		// <returns>the list's index</returns>
		public  int Add(ReportWriterTableCell value)
		{
			return( List.Add( value ));
		}

		/// <summary>
		/// Cells are appended in array order.
		/// </summary>
		public void AddRange(ReportWriterTableCell[] tableCells)
		{
			foreach(ReportWriterTableCell cell in tableCells)
				List.Add(cell);
		}


		// <summary>
		// Gets the element index
		// </summary>
		// <param name="value"></param>
		// <returns>the list's index</returns>
		public int IndexOf(ReportWriterTableCell tableCell)
		{
			return( List.IndexOf( tableCell ));
		}

		// <summary>
		// Inserts a changeable in index position
		// </summary>
		// <param name="index">索引index</param>
		// <param name="value"></param>
		public void Insert(int index, ReportWriterTableCell tableCell)
		{
			List.Insert( index, tableCell );
		}

		// <summary>
		// Deletes the element
		// </summary>
		// <param name="value"></param>
		public void Remove(ReportWriterTableCell tableCell)
		{
			List.Remove( tableCell );
		}

		// <summary>
		// Deletes the element at the index location
		// </summary>
		// <param name="iIndex">deletes the indized value</param>
		public void Remove(int iIndex)
		{
			List.RemoveAt(iIndex);
		}

		// <summary>
		// Has the list this changeable been comprised？
		// </summary>
		// <param name="value"></param>
		// <returns></returns>
		public bool Contains(ReportWriterTableCell tableCell)
		{
			// If value is not of type TableCell, this will return false.
			return(List.Contains(tableCell));
		}
	}
}
