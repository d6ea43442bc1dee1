/*
 * Holds a table control's design-time properties and turns them into inline CSS and template data.
 * Setting Rows or Columns adds or removes rows and cells on the owning table. Each change runs
 * between Suspend and Resume of the table's function controller and is followed by ReConfigure.
 * Setting Border also calls ReConfigure. GetBorder feeds the shared XSL border generator, and
 * GetBorderCol builds a variant whose right and bottom edges are zeroed at the grid's end for the
 * adapter. GetTemplateProperty and SetTemplateProperty save and restore the border, the color and
 * the grid size.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// ReportWriterTableControlPropertyObject 的摘要描述。
	/// </summary>
	public class ReportWriterTableControlPropertyObject : ReportWriterPropertyObject
	{
		//HTMLTABLE該table的構成
		//		<table style="...." border="1" cellspacing="0" width="300">
		//			<tr>
		//				<td width="100">1111</td>
		//				<td width="100">2222</td>
		//				<td width="100">3333</td>
		//			</tr>
		//			<tr>
		//				<td width="100">4444</td>
		//				<td width="100">5555</td>
		//				<td width="100">6666</td>
		//			</tr>
		//			<tr>
		//				<td width="100">7777</td>
		//				<td width="100">8888</td>
		//				<td width="100">9999</td>
		//			</tr>
		//		</table>

		private int				iCol		= 1;
		/// <summary>
		/// The grid starts at one row by one column, and the Rows and Columns setters reject
		/// anything under one.
		/// </summary>
		private int				iRow		= 1;
		/// <summary>
		/// Border width in pixels; zero makes GetBorder and GetBorderCol return an empty string.
		/// </summary>
		private int				iBorder		= 1;
		private System.Drawing.Color cBorder		= System.Drawing.Color.Black;
		private ReportWriterTableControl	table		= null;
		
		public ReportWriterTableControlPropertyObject(Control ctlParent) : base(ctlParent)
		{
			// The parent must be a ReportWriterTableControl; any other control makes this cast
			// throw InvalidCastException.
			table = (ReportWriterTableControl)ctlParent;
		}

		/// <summary>
		/// Unlike the label style, no size fragment is joined in, so the table's width and height
		/// are not written into this CSS.
		/// </summary>
		public override string GetStyle()
		{
			//TD的BORDER要在此產生
			return this.GetStyle(this.GetFont(),
				this.GetBlockStyle(),
				this.GetBorder(),
				this.GetPosition());
		}

		public virtual string GetBorder()
		{
			string strBorder = string.Empty;
			string strBorderColor = string.Empty;
			// The generator is a shared instance; each call creates a new XSL variable and stores
			// this width in it, even when the width is zero and no CSS is produced.
			XslHtmlBorderGenerator variableController = XslHtmlBorderGenerator.GetInstance();
			// A transparent color leaves strBorderColor empty, so each rule reads like "
			// BORDER-RIGHT:  2px solid;" with no color.
			if(this.BorderColor != Color.Transparent)
				strBorderColor = this.ConvertColor(this.BorderColor);
			//將類別加入Controller, XSL產生 
			variableController.GenerateNewXslHtmlTableBorderVariable();
			variableController.HtmlTableBorderWidth = this.iBorder;
			if(iBorder > 0)
			{
				strBorder = strBorder + " BORDER-RIGHT: " + strBorderColor + " " + this.iBorder + "px solid;";
				// The top edge takes its width from the generated XSL variable through a {$name}
				// attribute value template, so it resolves when the XSL runs; the other three
				// edges write iBorder directly, e.g. 2 gives "2px".
				strBorder = strBorder + " BORDER-TOP: "   + strBorderColor + " {$" + variableController.XslBorderWidthVariable + "}px solid;";
				strBorder = strBorder + " BORDER-LEFT: "  + strBorderColor + " " + this.iBorder + "px solid;";
				strBorder = strBorder + " BORDER-BOTTOM: "+ strBorderColor + " " + this.iBorder + "px solid;";
			}

			return strBorder;
		}

		//Table內有些border需特別處理，所以另外加出此Method,給Adapter用
		public virtual string GetBorderCol(int ttlRow, int ttlCol)
		{
			string strBorder = string.Empty;
			string strBorderColor = string.Empty;
			if(this.BorderColor != Color.Transparent)
				strBorderColor = this.ConvertColor(this.BorderColor);
			if(iBorder > 0)
			{
				// Compares this object's Columns with the total passed in: with Columns 3 and
				// ttlCol 3 the right edge is 0px, with Columns 2 it is iBorder px.
				if(this.Columns != ttlCol) 
					strBorder = strBorder + " BORDER-RIGHT: " + strBorderColor + " " + this.iBorder + "px solid;";
				else 
					strBorder = strBorder + " BORDER-RIGHT: " + strBorderColor + " 0px solid;"; //最後一行，border是0px
				// The bottom edge is 0px when Rows equals ttlRow or Rows is 1, so a one-row table
				// never gets a bottom border from here.
				if(this.Rows != ttlRow && this.Rows != 1) 
					strBorder = strBorder + " BORDER-BOTTOM: "+ strBorderColor + " " + this.iBorder + "px solid;";
				else 
					strBorder = strBorder + " BORDER-BOTTOM: "+ strBorderColor + " 0px solid;"; //最後一行，border是0px
			}

			return strBorder;
		}

		[CategoryAttribute("Block Style")]
		public int Border
		{
			get {return iBorder;}
			set
			{
				// ReConfigure runs after the width is stored, so it works with the new value.
				this.iBorder = value;
				((ReportWriterTableControlFunctionController)this.table.FunctionController).ReConfigure();
			}
		}

		[CategoryAttribute("Block Style")]
		public System.Drawing.Color BorderColor
		{
			get{ return cBorder; }
			set{ cBorder = value; }
		}

		[CategoryAttribute("Structure")]
		public int Columns
		{
			get{return iCol;}
			set 
			{
				// Values below one throw before any row, cell or count changes.
				if(value <= 0)
					throw new Exception("Table must contain at least one column.");
				((ReportWriterTableControlFunctionController)this.table.FunctionController).Suspend();
				// AddOrRemoveCols takes the old count from the table property object's Columns, so
				// the count is changed only after the cells have been added or removed.
				this.AddOrRemoveCols(value);
				iCol = value;
				((ReportWriterTableControlFunctionController)this.table.FunctionController).Resume();
				((ReportWriterTableControlFunctionController)this.table.FunctionController).ReConfigure();
				//set focus to the table after property changed
				this.ctlParent.Focus();
			}
		}

		[CategoryAttribute("Structure")]
		public int Rows
		{
			get{return iRow;}
			set 
			{
				if(value <= 0)
					throw new Exception("Table must contain at least one row.");
				((ReportWriterTableControlFunctionController)this.table.FunctionController).Suspend();
				// iRow can be stored first because AddOrRemoveRows takes its old count from
				// table.Rows.Count, not from Rows.
				iRow = value;
				AddOrRemoveRows(value);
				((ReportWriterTableControlFunctionController)this.table.FunctionController).Resume();
				((ReportWriterTableControlFunctionController)this.table.FunctionController).ReConfigure();
				//set focus to the table after property changed
				this.ctlParent.Focus();
			}
		}

		public override int GetiBorder()
		{
			return this.iBorder;
		}

		public void AddOrRemoveCols(int iNew)
		{
			// Growing from 2 to 4 adds two cells to every row; shrinking is handled row by row.
			ReportWriterTableControlPropertyObject property = (ReportWriterTableControlPropertyObject)table.ReportWriterPropertyObject;
			int iPre = property.Columns;

			if(iNew > iPre)
			{
				for(int i = iPre; i < iNew; i++)
					foreach(ReportWriterTableRow row in table.Rows )
						row.AddColumn();
			}
			else if(iPre > iNew)
			{
				foreach(ReportWriterTableRow row in table.Rows)
				{
					ArrayList removeCells = new ArrayList();
					// Cells from the old last index down to iNew are collected first and removed
					// afterwards, so removal does not shift indexes still to be read; e.g. going
					// from 5 to 3 removes cells 4 and 3 of each row.
					for(int i = iPre - 1; i >= iNew ; i--)
						removeCells.Add(row.Cells[i] );
					foreach(ReportWriterTableCell cell in removeCells)
						row.RemoveColumn(cell);
				}
			}
		}

		public void AddOrRemoveRows(int iNew)
		{
			int iPre = table.Rows.Count;
			if(iNew > iPre)
			{
				for(int i = iPre; i < iNew; i++)
					table.Rows.Add(new ReportWriterTableRow() );
			}
			else if(iPre > iNew)
			{
				// Rows are gathered from the end first; each row's cells leave the adapter before
				// the row leaves the collection, whose Remove then clears the already empty cell
				// list again.
				ArrayList removeRows = new ArrayList();
				for(int j = iPre - 1; j >= iNew ; j--)
					removeRows.Add(table.Rows[j] );
				foreach(ReportWriterTableRow row in removeRows)
				{
					row.RemoveColumns();
					table.Rows.Remove(row);
				}
			}
		}

		[CategoryAttribute("Size")]
		[BrowsableAttribute(false)]
		public int Width
		{
			// The size is read and written on the table control itself and is hidden from the
			// property grid.
			get{return this.ctlParent.Width;}
			set{this.ctlParent.Width = value;}
		}

		[CategoryAttribute("Size")]
		[BrowsableAttribute(false)]
		public int Height
		{
			get{return this.ctlParent.Height;}
			set{this.ctlParent.Height = value;}
		}

		public override ReportWriterControlProperty GetTemplateProperty()
		{
			ReportWriterControlProperty property = base.GetTemplateProperty();

			property.ReportWriterTableControlProperty = new ReportWriterTableControlProperty();
			property.ReportWriterTableControlProperty.Border = this.Border;
			// The color is stored as an HTML color string and read back with
			// ColorTranslator.FromHtml.
			property.ReportWriterTableControlProperty.BorderColor = ColorTranslator.ToHtml(this.BorderColor);
			property.ReportWriterTableControlProperty.Rows = this.Rows;
			property.ReportWriterTableControlProperty.Columns = this.Columns;

			return property;
		}

		public override void SetTemplateProperty(ReportWriterControlProperty property)
		{
			base.SetTemplateProperty (property);
			//要先增加column、row再新增屬性
			this.Rows = property.ReportWriterTableControlProperty.Rows;
			this.Columns = property.ReportWriterTableControlProperty.Columns;
			// The base properties are applied a second time, once the new rows and cells exist.
			base.SetTemplateProperty(property);

			// Border goes through its setter and triggers ReConfigure; BorderColor only stores the
			// color.
			this.Border = property.ReportWriterTableControlProperty.Border;
			this.BorderColor = ColorTranslator.FromHtml(property.ReportWriterTableControlProperty.BorderColor);
		}
	}
}
