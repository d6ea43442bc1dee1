/*
 * Holds the table's row and column counts, border width and border colour, and turns them into CSS
 * strings and template records. Setting Rows or Columns suspends layout, adds or removes rows and
 * cells, resumes, runs ReConfigure once and refocuses the control. Setting Border runs ReConfigure
 * directly. GetTemplateProperty and SetTemplateProperty copy these values to and from the
 * template.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
	
	namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
	{
		public class ReportWriterDummyControlPropertyObject : ReportWriterPropertyObject
		{
			/// <summary>
			/// New tables start at 1x1 with a 1-pixel black border.
			/// </summary>
			int iCol=1;
			int iRow=1;
			int iBorder=1;
			Color cBorder=Color.Black;
			ReportWriterDummyControl table = null;
			public ReportWriterDummyControlPropertyObject(Control ctlParent):base(ctlParent)
			{
				this.table = (ReportWriterDummyControl)ctlParent;
			}
			/// <summary>
			/// Fetches CSS code from the class object.
			/// </summary>
			/// <returns></returns>
			public override string GetStyle()
			{
				return base.GetStyle(GetFont(),GetBlockStyle(),GetBorder(),GetPosition());
			}
			/// <summary>
			/// Gets the CSS code relating to the inner borders of the table.
			/// </summary>
			/// <returns></returns>
			public virtual string GetBorder()
			{
			// All four sides get the same width and colour. A Transparent colour leaves the colour
			// text empty, and Border 0 returns an empty string.
			string strXsl=string.Empty;
			string strBorColor=string.Empty;
			// When BorderColor is anything but Transparent, the emitted colour text is the
			// HTML form of the chosen colour.
			if(this.BorderColor!=Color.Transparent)
				strBorColor=System.Drawing.ColorTranslator.ToHtml(this.BorderColor);

			if(iBorder>0)
			{
				strXsl= strXsl + " BORDER-RIGHT: " + strBorColor + " " + iBorder.ToString() + "px solid;";
				strXsl= strXsl + " BORDER-TOP: " + strBorColor + " " + iBorder.ToString() + "px solid;";
				strXsl= strXsl + " BORDER-LEFT: " + strBorColor + " " + iBorder.ToString() + "px solid;";
				strXsl= strXsl + " BORDER-BOTTOM: " + strBorColor + " " + iBorder.ToString() + "px solid;";
			}
			return strXsl;			
			}

			/// <summary>
			/// Produces inner grid lines only. The right border is 0px in the last column. The
			/// bottom border is 0px in the last row, and in every row when Rows is 1.
			/// </summary>
			public virtual string GetBorderCol(int ttlRow,int ttlCol)
			{
				string strXsl=string.Empty;
				string strBorColor=string.Empty;
				if(this.BorderColor!=Color.Transparent)
					strBorColor=System.Drawing.ColorTranslator.ToHtml(this.BorderColor);
				
				if(iBorder>0)
				{
					if(this.Columns!=ttlCol)
					strXsl= strXsl + " BORDER-RIGHT: " + strBorColor + " " + iBorder.ToString() + "px solid;";
					else
						strXsl= strXsl + " BORDER-RIGHT: " + strBorColor + " 0px solid;";
					if(this.Rows!=ttlRow && this.Rows !=1)
					strXsl= strXsl + " BORDER-BOTTOM: " + strBorColor + " " + iBorder.ToString() + "px solid;";
					else
					strXsl= strXsl + " BORDER-BOTTOM: " + strBorColor + " 0px solid;";
				}
				
				return strXsl;
				}
			[Category("Block Style"
			 )]
			 public int Border
			 {
			  get{ return this.iBorder;}
			  // Runs the layout again at once, so the gaps between cells follow the new width.
			  set{
				  this.iBorder = value;
				  ((ReportWriterDummyControlFunctionController)
					  table.FunctionController).ReConfigure();
				 }
			  }

			[Category("Block Style"
			 )]
			 [Browsable(false)]
			 public Color BorderColor
			 {
			  get{ return this.cBorder;}
			  // Runs no layout or repaint; the colour is used only in the generated CSS and the
			  // template.
			  set{
				  this.cBorder = value;
				 }
			  }
			
			
			[Browsable(false)]
			[Category("Structure"
			 )]
			public int Columns
			  {
			   get{ return iCol;}
			  // Counts of zero or less throw. AddOrRemoveCols runs before iCol is updated, because
			  // it reads the old count through Columns. Layout is suspended so the handlers that
			  // call ReConfigure on each added or removed cell do nothing until the single
			  // ReConfigure afterwards.
			  set {
					  if(value<=0)
						  throw new Exception("Table must contain at least one column.");
					  
						  ((ReportWriterDummyControlFunctionController)table.FunctionController).Suspend();
						   AddOrRemoveCols(value);	
						   iCol = value;
						   ((ReportWriterDummyControlFunctionController)
							   table.FunctionController).Resume();
						   ((ReportWriterDummyControlFunctionController)
							   table.FunctionController).ReConfigure();
						   this.ctlParent.Focus();
					  
 
				   }
				}
			[Browsable(false)]
			[Category("Structure"
			 )]
			 public int Rows
			 {
			  get{ return iRow;}
			  // Here iRow is updated first, because AddOrRemoveRows takes the old count from
			  // table.Rows.Count, not from iRow.
			  set {
					  if(value<=0)
						  throw new Exception("Table must contain at least one row.");
					  
					  ((ReportWriterDummyControlFunctionController)
						  table.FunctionController).Suspend();
					  iRow = value;
					  AddOrRemoveRows(value);
					  ((ReportWriterDummyControlFunctionController)
						  table.FunctionController).Resume();
					  ((ReportWriterDummyControlFunctionController)
						  table.FunctionController).ReConfigure();
					  this.ctlParent.Focus();
				  
				  }
				 }
			
			public override int GetiBorder()
			{
				return this.iBorder;
			}

			/// <summary>
			/// Adds or removes columns from the table.
			/// </summary>
			/// <param name="iNew"></param>
			public void AddOrRemoveCols(int iNew)
			{
				ReportWriterDummyControlPropertyObject propertyObject = (ReportWriterDummyControlPropertyObject)this.table.ReportWriterPropertyObject;
				// Still holds the old count, since the Columns setter stores the new value only
				// after this call.
				int iOld = propertyObject.Columns;
                //adding
				if(iNew>iOld)
				{
					// Adds one cell to every row for each new column. For example, going from 2 to
					// 4 columns on 3 rows adds 6 cells.
					for(int i=iOld;i<iNew;i++)
					{
						foreach(ReportWriterDummyRow r in this.table.Rows)
							r.AddColumn();
					}
				}			
                   //removing
				else if(iOld > iNew)
				{
					foreach(ReportWriterDummyRow r in table.Rows)
					{
						ArrayList cellsToRemove=new ArrayList();
						// Indexes are collected from the last one down to iNew before anything is
						// removed. For example, going from 3 to 1 column collects indexes 2 and 1.
						for(int i= iOld-1;i>=iNew;i--)
							cellsToRemove.Add(r.Cells[i]);

						foreach(ReportWriterDummyCell c in cellsToRemove)
							r.RemoveColumn(c);
					}
				}
			}

			/// <summary>
			/// Adds or removes rows from the table.
			/// </summary>
			/// <param name="iNew"></param>
			public void AddOrRemoveRows(int iNew)
			{
				int iOld = this.table.Rows.Count;
				//adding
				if(iNew > iOld)
				{
					for(int i=iOld;i<iNew;i++)
						this.table.Rows.Add(new ReportWriterDummyRow());
				}
				else if(iOld > iNew)
				{
					// Collects the surplus rows first, then strips each row's cells out of the
					// adapter before dropping the row.
					ArrayList rowsToRemove=new ArrayList();
					for(int i=iOld-1;i>=iNew;i--)
						rowsToRemove.Add(this.table.Rows[i]);
					foreach(ReportWriterDummyRow row in rowsToRemove)
					{
						row.RemoveColumns();
						this.table.Rows.Remove(row);
					}
				}
			}


			[Category("Size")]
			[Browsable(false)]
			public int Width
			{
				// Width and Height read and write the parent control's size directly.
				get { return this.ctlParent.Width;}
				set {this.ctlParent.Width = value;}
				}


			[Category("Size")]
			[Browsable(false)]
			public int Height
			{
				get { return this.ctlParent.Height;}
				set {this.ctlParent.Height = value;}
			}

			public override ReportWriterControlProperty GetTemplateProperty()
			{
				//Table Property
				ReportWriterControlProperty baseProperty = base.GetTemplateProperty();
				baseProperty.ReportWriterDummyControlProperty=new Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterDummyControlProperty();
				baseProperty.ReportWriterDummyControlProperty.Border=this.Border;
				// The colour is stored as HTML colour text and read back with FromHtml in
				// SetTemplateProperty.
				baseProperty.ReportWriterDummyControlProperty.BorderColor =System.Drawing.ColorTranslator.ToHtml(this.BorderColor);
				baseProperty.ReportWriterDummyControlProperty.Rows =this.Rows;
				baseProperty.ReportWriterDummyControlProperty.Columns =this.Columns;
				return baseProperty;
				
			}

			public override void SetTemplateProperty(ReportWriterControlProperty property)
			{
				base.SetTemplateProperty(property);
				// Rows and then Columns rebuild the grid, each with its own layout pass. The base
				// settings are then applied again, and Border triggers one more layout.
				this.Rows=property.ReportWriterDummyControlProperty.Rows;
				this.Columns=property.ReportWriterDummyControlProperty.Columns;
				base.SetTemplateProperty(property);
            
				this.Border=property.ReportWriterDummyControlProperty.Border;
				this.BorderColor=System.Drawing.ColorTranslator.FromHtml(property.ReportWriterDummyControlProperty.BorderColor);
			}
		}


	}
