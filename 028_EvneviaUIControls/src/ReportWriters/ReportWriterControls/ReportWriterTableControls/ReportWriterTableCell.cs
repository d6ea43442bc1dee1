/*
 * Represents one cell of the designer table: a section that holds dragged report controls and
 * renders them as a stacked table in XSL. It also keeps its size in step with the rest of its row
 * and column. The owning table and row are assigned through ParentTable and ParentRow, and until
 * ParentTable is set, size changes are not propagated. Mouse movement is translated into the
 * parent's coordinates and passed upward, so the parent sees pointer moves made over its cells.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.DragDropControl;
using Common;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for TableCell.
	/// </summary>
	public class ReportWriterTableCell : ReportWriterSection, IDragDropUIControl
	{

		#region Variables

		bool bIsRowOver=false;
		bool bIsColOver=false;
		ReportWriterTableControl table=null;
		ReportWriterTableRow row=null;

		DragDropSizingController szController=null;

		/// <summary>
		/// These hold the size seen at the previous SizeChanged and are used to tell a height
		/// change from a width change. Because they start at 0, the first size change always counts
		/// as a height change.
		/// </summary>
		private int iPreWidth=0;
		private int iPreHeight=0;
		#endregion

		#region Methods
		public ReportWriterTableCell()
		{
			this.ReportWriterPropertyObject=new ReportWriterTableCellPropertyObject(this);
			this.ReportWriterPropertyObject.Type="Table Cell";
			this.Adapter=new ReportWriterTableCellAdapter(this);
			this.SizingController=new ReportWriterUISizingController(this);
			// Cells cannot be moved or deleted on their own; their position is set by the table's
			// adapter.
			this.SizingController.AllowMove=false;
			this.FunctionController.CanDelete=false;
			this.BackColor=System.Drawing.Color.White;
			this.BorderStyle=BorderStyle.None;
		}

		public override string RenderXsl(bool bRepeat, string strRepeat, string strN1)
		{
			TableHelper helper=new TableHelper();
			helper.StartTable("");
			// Each child that implements IReportWriter becomes one top-aligned row, and other
			// controls are skipped. With no such child, the result is whatever an empty
			// TableHelper table returns.
			foreach(IDragDropControl control in this.Adapter.DragDropControls.Controls)
			{
				if(control is IReportWriter)
				{
					IReportWriter writer=(IReportWriter)control;
					string strContent=writer.RenderXsl(bRepeat,strRepeat,strN1);
					helper.AppendRow(strContent, "", "top", "");
				}
			}
			return helper.GetTable();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			bool isDelete=this.FunctionController.CanDelete;
			base.OnKeyDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			// Example: for a cell at Left 6, Top 6 with the pointer at (3,4), the parent is given
			// (9,10).
			int left=this.Left+e.X;
			int top=this.Top+e.Y;
			MouseEventArgs me=new MouseEventArgs(e.Button,e.Clicks,left,top,e.Delta);
			Evnevia.ComposerCommon.Assembly.AssemblyHelper.RaiseProtectedMethod(this.Parent,"OnMouseMove",new object[]{me});
		}

		#region IDragDropSource
		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		public object GetPassObject()
		{
			return this;
		}
		#endregion	
		protected override void OnSizeChanged(EventArgs e)
		{
			if(table!=null)
			{
				// A height change is copied to every cell in the same row. Otherwise the width is
				// copied to the cell at the same index in every other row. Each assigned cell
				// raises its own SizeChanged, and the chain ends once sizes already match, because
				// WinForms raises no event for an unchanged size.
				if(iPreHeight!=this.Height)
				{
					foreach(ReportWriterTableCell cell in this.row.Cells)
						cell.Height=this.Height;
				}
				else
				{
					int index=this.row.Cells.IndexOf(this);
					foreach(ReportWriterTableRow rr in this.table.Rows)
					{
						if(!rr.Equals(this.row))
							rr.Cells[index].Width=this.Width;
					}
				}
			}
			iPreWidth=this.Width;
			iPreHeight=this.Height;
			base.OnSizeChanged (e);
		}
		#endregion
		#region Properties

		public bool IsRowOver
		{
			get{return this.bIsRowOver;}
			set{this.bIsRowOver=value;}
		}
		public bool IsColOver
		{
			get{return this.bIsColOver;}
			set{this.bIsColOver=value;}
		}
		public ReportWriterTableControl ParentTable
		{
			get{return this.table;}
			set{this.table=value;}
		}
		public ReportWriterTableRow ParentRow
		{
			get{return this.row;}
			set{this.row=value;}
		}
		public DragDropSizingController SizingController
		{
			get{return this.szController;}
			set{this.szController=value;}
		}
		#endregion
	}
}
