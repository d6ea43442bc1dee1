/*
 * Property object for a dummy cell. It emits an inline, scrollable block style with font,
 * background, width and height, and it adds the cell's row and column position to the saved
 * template.
 */
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ReportWriterDummyCellPropertyObject : ReportWriterSectionPropertyObject
	{
		private ReportWriterDummyCell cell = null;
		/// <summary>
		/// The base constructor runs first and caches the control's font. The cast then requires
		/// the control to be a ReportWriterDummyCell.
		/// </summary>
		public ReportWriterDummyCellPropertyObject(Control ctlParent): base(ctlParent)
		{
			cell = (ReportWriterDummyCell)ctlParent;
		}

		public override string GetStyle()
		{
			return this.GetStyle(new string[]{"DISPLAY: inline; OVERFLOW: hidden; overflow-x:auto; overflow-y:auto;",
												 this.GetFont(), 
												 this.GetBlockStyle(), 
												 this.GetSize()," "});
		}

		/// <summary>
		/// Overrides the section version, which emits width only, to add height back. For example,
		/// a 120 by 40 cell gives " WIDTH: 120px; HEIGHT: 40px;".
		/// </summary>
		public override string GetSize()
		{
			string sTmp = string.Empty;
			sTmp = sTmp + " WIDTH: " + this.Width.ToString() + "px;";
			sTmp = sTmp + " HEIGHT: " + this.Height.ToString() + "px;";
	
			return sTmp;		
		}
		[Category("Index")]
		[ReadOnly(true)]
		public int RowIndex
		{
			get{return cell.ParentRow.RowIndex;}
		}
		[ReadOnly(true)]
		[Category("Index")]
		public int ColumnIndex
		{
			// Read at call time from the parent row's Cells, so it follows any reordering of the
			// row.
			get{return cell.ParentRow.Cells.IndexOf(cell);}
		}

		/// <summary>
		/// Extends the base template with a dummy-cell record that holds the current row and column
		/// indexes.
		/// </summary>
		public override Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControlProperty GetTemplateProperty()
		{
			Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControlProperty property = base.GetTemplateProperty();
			property.ReportWriterDummyCellProperty = new Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterDummyCellProperty();
			property.ReportWriterDummyCellProperty.RowIndex = this.RowIndex;
			property.ReportWriterDummyCellProperty.ColumnIndex = this.ColumnIndex;
			return property;
		}
	}
}
