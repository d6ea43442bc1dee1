/*
 * Designer table control: a Panel that holds ReportWriterTableCell children arranged in rows, with
 * controllers for layout, functions, events, sizing and drag sending. The constructor builds the
 * controllers, sets the row count on the property object and then calls ReConfigure, which lays
 * the cells out through the adapter. RenderXsl walks Rows to produce table markup, while
 * GetTemplateControl saves the adapter's child controls. OnPaint draws the outer border and a
 * frame around each cell. A small select button appears when the pointer nears a left corner and
 * forwards single left clicks to the table itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Xsl;
using System.Xml.Schema;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterUIControls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls
{
	/// <summary>
	/// Summary description for TableControl.
	/// </summary>
	public class ReportWriterTableControl : System.Windows.Forms.Panel, IDragDropControl, IDragDropUIControl, IDragDropSender, IReportWriter
	{
		#region IReportWriter
		private ReportWriterPropertyObject reportWriterPropertyObject=null;
		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			get
			{
				return reportWriterPropertyObject;
			}
			set
			{
				reportWriterPropertyObject=value;
			}
		}
	
		public ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl templateControl=new ReportWriterControl();
			templateControl.Type=this.GetType().ToString();
			templateControl.ReportWriterControlProperty=this.reportWriterPropertyObject.GetTemplateProperty();
			// Child templates are added only when the adapter holds controls; otherwise
			// ReportWriterControls stays unset. Every child must implement IReportWriter, or the
			// cast throws.
			if(this.Adapter.DragDropControls.Controls.Count>0)
			{
				templateControl.ReportWriterControls=new Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControls();
				templateControl.ReportWriterControls.ReportWriterControlGroup=new ReportWriterControl[this.Adapter.DragDropControls.Controls.Count];
				for(int i=0; i<this.Adapter.DragDropControls.Controls.Count;i++)
				{
					templateControl.ReportWriterControls.ReportWriterControlGroup[i]=((IReportWriter)this.Adapter.DragDropControls.Controls[i]).GetTemplateControl();
				}				
			}
			return templateControl;
		}
		#endregion
		#region Variables
		/// <summary>
		/// Each instance gets a fresh id, and the Id setter lets a caller replace it.
		/// </summary>
		Guid guidId=Guid.NewGuid();
		bool bFocus=false;

		private DragDropControlAdapter adapter=null;
		private DragDropFunctionController functionController=null;
		private DragDropEventController eventController=null;
		private DragDropSizingController szController=null;
		private string strCurType=string.Empty;
		private DragDropSenderController senderController=null;
		ReportWriterTableRowCollection rows=null;
		Button btnFocus = null;		
		
		#endregion
		 
		#region Methods
		
		public ReportWriterTableControl()
		{
			this.btnFocus = new System.Windows.Forms.Button();
			// The button's image is read from an icon embedded in the executing assembly under
			// this resource name.
			Icon curIcon= new Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls.SelectTable.ico"));
			this.btnFocus.Image=curIcon.ToBitmap();
			this.btnFocus.Size=new System.Drawing.Size(20,20);
			this.btnFocus.FlatStyle=FlatStyle.Flat;
			// The button starts hidden and is shown only by OnMouseMove, when the pointer is near
			// a left corner.
			this.btnFocus.Hide();
			this.Controls.Add(this.btnFocus);								
			this.btnFocus.Click += new System.EventHandler(this.btnFocus_Click);			
			this.btnFocus.MouseLeave += new System.EventHandler(this.btnFocus_MouseLeave);
			this.btnFocus.LostFocus += new System.EventHandler(this.btnFocus_LostFocus);	
			this.btnFocus.MouseDown+=new MouseEventHandler(this.btnFocus_MouseDown);
			this.btnFocus.MouseUp+=new MouseEventHandler(this.btnFocus_MouseUp);	
			
			SetStyle(ControlStyles.UserMouse, true);
			reportWriterPropertyObject=new ReportWriterTableControlPropertyObject(this);
			reportWriterPropertyObject.Type="Table";
			
			SetStyle(ControlStyles.DoubleBuffer, true);
			this.BackColor=Color.Transparent;
			this.BorderStyle=BorderStyle.None;

			// This is the starting size; ReConfigure below may replace it with the size computed
			// from the rows.
			this.Size=new Size(100,30);
			this.AllowDrop=false;
			this.adapter=new ReportWriterTableControlAdapter(this);
			this.functionController=new ReportWriterTableControlFunctionController(this);			
			this.eventController=new DragDropEventController(this);
			this.szController=new ReportWriterTableControlSizingController(this);			
			// When the sizing controller hides its handles, the select button is hidden too.
			this.szController.SizingControllerHideHandles+=new DragDropSizingController.SizingControllerHideHandlesEventHandler(this.OnSizingControllerHideHandles);
			this.senderController=new DragDropSenderController(this);
			this.CurrentType=Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews.ReportWriterTreeView.SenderType;
			// The rows collection is created before the row count is set and before ReConfigure
			// runs, because the adapter that ReConfigure drives reads Rows and the property
			// object's Columns.
			rows=new ReportWriterTableRowCollection(this);
			((ReportWriterTableControlPropertyObject)reportWriterPropertyObject).Rows=1;
			((ReportWriterTableControlFunctionController)functionController).ReConfigure();
		}
		
		public virtual string RenderXsl(bool bRepeat, string strRepeat, string strN1)
		{	
			XslHtmlBorderGenerator generator=XslHtmlBorderGenerator.GetInstance();
			string strTableContent=string.Empty;
			int columnCount=0;
			int rowCount=0;
			TableHelper helper=new TableHelper();
			// The opening tag takes the table style, the border width and the border generator's
			// PreviousTableRowCount.
			helper.StartTable(this.reportWriterPropertyObject.GetStyle(),((ReportWriterTableControlPropertyObject)reportWriterPropertyObject).GetiBorder(),generator.PreviousTableRowCount);
			foreach(ReportWriterTableRow row in rows)
			{					
				helper.AddEmptyRow();
				columnCount=0;
				rowCount++;
				// rowCount and columnCount are 1-based positions passed to GetBorderCol; for the
				// second cell of the first row, it is called with (1,2).
				foreach(ReportWriterTableCell cell in row.Cells)
				{
					columnCount++;
					string strContent=string.Empty;
					strContent+=cell.RenderXsl(bRepeat,strRepeat,strN1);
					string strStyle=cell.ReportWriterPropertyObject.GetStyle();
					// The cell style loses its last two characters, and the attribute is closed
					// here with the margins added. The style string must therefore be at least two
					// characters long and end with two characters meant to be replaced.
					strContent="<div "+strStyle.Substring(0,strStyle.Length-2)+"; margin-left:1px; margin-top:1px; margin-bottom:0px; margin-right:0px;'>"+strContent+"</div>";
					helper.AppendCell(strContent,"style=' "+((ReportWriterTableControlPropertyObject)this.reportWriterPropertyObject).GetBorderCol(rowCount,columnCount)+"'", "Top", "");
				}
				helper.EndAddEmptyRow();
			}
			strTableContent+=helper.GetTable();
			return strTableContent;		
		}
		public int GetiBorder()
		{
			return this.ReportWriterPropertyObject.GetiBorder();
		}
		public void OnDelete(object sender)
		{
		}

		#endregion
		#region IDragDropUIControl

		#endregion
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
		protected override void OnPaint(PaintEventArgs e)
		{
			ReportWriterTableControlPropertyObject tableProperty=(ReportWriterTableControlPropertyObject)this.ReportWriterPropertyObject;
			// iBorder is the width actually drawn; it is raised to 1 when Border is 0 so the
			// outline still has some width.
			int iBorder=tableProperty.Border;
			Brush brush=null;
			if(tableProperty.Border==0) //change it to a light gray to indicate the border
			{
				iBorder=1;
				brush=new SolidBrush(Color.LightGray);
			}
			else
				brush=new SolidBrush(tableProperty.BorderColor);
			
			// The four strips draw the left, top, right and bottom edges of the panel.
			e.Graphics.FillRectangle(brush,0,0,iBorder,this.Height);
			e.Graphics.FillRectangle(brush,0,0,this.Width,iBorder);
			e.Graphics.FillRectangle(brush,this.Width-iBorder,0,this.Width,this.Height);
			e.Graphics.FillRectangle(brush,0,this.Height-iBorder,this.Width,iBorder);
			Brush curBrush=new SolidBrush(Color.Silver);
			// Each cell gets a silver frame iBorder wide, just outside its bounds. Example: a cell
			// at Left 6, Top 6 that is 80 wide, with iBorder 1, gets a top strip starting at (5,5)
			// that is 82 wide.
			foreach(Control control in this.Controls)
			{
				if(control is ReportWriterTableCell)
				{
					e.Graphics.FillRectangle(curBrush,control.Left-iBorder,control.Top-iBorder,control.Width+iBorder*2,iBorder);
					e.Graphics.FillRectangle(curBrush,control.Left-iBorder,control.Top-iBorder,iBorder,control.Height+iBorder*2);
					e.Graphics.FillRectangle(curBrush,control.Right,control.Top-iBorder,iBorder,control.Height+iBorder*2);
					e.Graphics.FillRectangle(curBrush,control.Left-iBorder,control.Bottom,control.Width+iBorder*2,iBorder);
				}
			}
			base.OnPaint (e);
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{			
			// Two 20-pixel zones at the left corners show the button. At the default height of 30
			// they overlap for Y from 10 to 20; there the first branch wins and the button goes to
			// (1,1).
			if(e.X>=0 &&e.X<=20 && e.Y>=0 && e.Y<=20)
			{
				this.btnFocus.Location=new Point(1,1);
				this.btnFocus.Show();
				this.btnFocus.BringToFront();
			}
			else if(e.X>=0 &&e.X<=20 && e.Y>=this.Height-20 && e.Y<=this.Height)
			{
				// Height-21 keeps the 20-pixel button one pixel above the bottom edge.
				this.btnFocus.Location=new Point(1,this.Height-21);
				this.btnFocus.Show();
				this.btnFocus.BringToFront();
			}
			else
				this.btnFocus.Hide();
			base.OnMouseMove (e);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{//Arrow keys should behave as if the TableControl were a focusable control.
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					// Arrow keys go to OnKeyDown and the method returns true, so the form does not
					// use them to move focus to another control.
					this.OnKeyDown(new KeyEventArgs(keyData));	
					return true;
				default:				
					return base.ProcessDialogKey (keyData);
			}
		}

		#region Properties
		public Guid Id
		{
			get{return guidId;}
			set{guidId=value;}
		}
		public bool IsFocus
		{
			get{return bFocus;}
			set{bFocus=value;}
		}
		
		public DragDropControlAdapter Adapter
		{
			get{return this.adapter;}
			set{this.adapter=value;}
		}

		public DragDropFunctionController FunctionController
		{
			get{return this.functionController;}
			set{this.functionController=value;}
		}
		public DragDropEventController EventController
		{
			get{return this.eventController;}
			set{this.eventController=value;}
		}
		public DragDropSizingController SizingController
		{
			get{return this.szController;}
			set{this.szController=value;}
		}
		public string CurrentType
		{
			get{return this.strCurType;}
			set{this.strCurType=value;}
		}
		/// <summary>
		/// SenderController has no setter, so the instance the constructor creates is kept.
		/// </summary>
		public DragDropSenderController SenderController
		{
			get{return this.senderController;}
		}
		public ReportWriterTableRowCollection Rows
		{
			get{return this.rows;}
			set{rows=value;}
		}


		#endregion
		#region Focus
		private void btnFocus_LostFocus(object sender, System.EventArgs e)
		{
			this.btnFocus.Hide();
		}
		private void btnFocus_MouseLeave(object sender, System.EventArgs e)
		{
			this.btnFocus.Hide();
		}
		private void btnFocus_Click(object sender, System.EventArgs e)
		{
		}
		private void btnFocus_MouseDown(object sender, MouseEventArgs e)
		{
			// Only single left clicks are forwarded, with coordinates still relative to the
			// button, so pressing the button acts on the table itself.
			if(e.Button==MouseButtons.Left && e.Clicks==1)
			this.OnMouseDown(e);
		}
		private void btnFocus_MouseUp(object sender, MouseEventArgs e)
		{	
			if(e.Button==MouseButtons.Left && e.Clicks==1)
			this.OnMouseUp(e);
		}
		#endregion
		private void OnSizingControllerHideHandles(object sender)
		{
			this.btnFocus.Hide();
		}
	}
}
