/*
 * Supplies a table cell's designer properties: its inline style, its pixel size, and its row and
 * column position, which are also written into the saved template. The constructor requires the
 * owning control to be a ReportWriterTableCell.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using log4net;
using Evnevia.UI.Controls.DragDropControl;
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for ReportWriterTableCellPropertyObject.
	/// </summary>
	public class ReportWriterTableCellPropertyObject : ReportWriterSectionPropertyObject
	{
		private ReportWriterTableCell cell=null;
		public ReportWriterTableCellPropertyObject(Control ctlParent)
			:base(ctlParent)
		{
			cell = (ReportWriterTableCell)ctlParent;
		}
		public override string GetStyle()
		{
			// The position part is only "relative", with no coordinates from GetPosition.
			return base.GetStyle("DISPLAY: inline; OVERFLOW: hidden; overflow-x:auto;overflow-y:auto;",GetFont(),this.GetBlockStyle(),this.GetSize()," POSITION: relative;");
		}

		public override string GetSize()
		{
			string strSize=string.Empty;
			// Example: a width of 80 and a height of 20 give " WIDTH: 80px; HEIGHT: 20px;".
			strSize+=" WIDTH: "+this.Width.ToString()+"px;";
			strSize+=" HEIGHT: "+this.Height.ToString()+"px;";
			return strSize;
		}

		#region lOCATION
		[Category("Index"),
		ReadOnly(true)]
		public int RowIndex
		{
			get{return cell.ParentRow.RowIndex;}
		}

		[Category("Index"),
		ReadOnly(true)]
		public int ColumnIndex
		{
			// IndexOf returns -1 if the cell is not in its row's collection. ParentRow must be set
			// for either index to be read.
			get{ return cell.ParentRow.Cells.IndexOf(cell);}
		}

		#endregion
		public override ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty property=base.GetTemplateProperty();
			property.ReportWriterTableCellProperty=new ReportWriterTableCellProperty();
			property.ReportWriterTableCellProperty.RowIndex=this.RowIndex;
			property.ReportWriterTableCellProperty.ColumnIndex=this.ColumnIndex;
			return property;
		}
	}
}
