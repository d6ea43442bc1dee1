/*
 * Turns a panel into a grid table that can be dragged in the report designer. It paints light-gray
 * edges, shows a corner button on hover and renders itself both as a template record and as an XSL
 * table fragment. The constructor creates a property object, an adapter, a function controller, an
 * event controller, a sizing controller and a sender controller, each given this control. Any
 * change to rows, columns or border goes from the property object to the function controller,
 * whose ReConfigure has the adapter size and place every cell in every row. The rows collection
 * must exist before Rows is first set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;
using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;
using Evnevia.UI.Controls.DragDropControl;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls
{
	public class ReportWriterDummyControl : Panel, IDragDropControl, IDragDropUIControl, IDragDropSender, IReportWriter
	{
		/// <summary>
		/// Replaced in the constructor by a ReportWriterDummyControlPropertyObject. OnPaint,
		/// RenderXsl, the adapter and the function controller all cast it to that type, so
		/// assigning any other type through the setter makes those casts throw.
		/// </summary>
		private ReportWriterPropertyObject reportWriterPropertyObject = null;
		public ReportWriterPropertyObject ReportWriterPropertyObject
		{
			get {return reportWriterPropertyObject;}
			set {reportWriterPropertyObject = value;}
		}

		/// <summary>
		/// Builds the serializable template from the type name and the property snapshot. One
		/// nested template is added per child drag-drop control, in the adapter's order, and each
		/// child must implement IReportWriter or the cast throws. With no children,
		/// ReportWriterControls stays unset.
		/// </summary>
		public ReportWriterControl GetTemplateControl()
		{
			ReportWriterControl rw=new ReportWriterControl();
			rw.Type=this.GetType().ToString();
			rw.ReportWriterControlProperty=this.reportWriterPropertyObject.GetTemplateProperty();
			if(this.Adapter.DragDropControls.Controls.Count>0)
			{
				rw.ReportWriterControls=new Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes.ReportWriterControls();
				rw.ReportWriterControls.ReportWriterControlGroup=new ReportWriterControl[this.Adapter.DragDropControls.Controls.Count];
				for(int i=0;i<this.Adapter.DragDropControls.Controls.Count;i++)
					rw.ReportWriterControls.ReportWriterControlGroup[i]=((IReportWriter)this.Adapter.DragDropControls.Controls[i]).GetTemplateControl();
			}
			return rw;		
		}

		/// <summary>
		/// Each instance starts with a fresh identifier, which the Id setter can overwrite.
		/// </summary>
		private Guid guidId = Guid.NewGuid();
		private bool bFocus = false;
		private DragDropControlAdapter adapter = null;
		private DragDropFunctionController functionController = null;
		private DragDropEventController eventController = null;
		private DragDropSizingController szController = null;
		private string strCurType = string.Empty;
		private DragDropSenderController senderController = null;
		private ReportWriterDummyRowCollection rows = null;
		/// <summary>
		/// Shown near the left-hand corners on hover. Its single left-button presses and releases
		/// are passed on to this panel, so the table can still be grabbed through it.
		/// </summary>
		private Button btnFocus = null;


		public ReportWriterDummyControl()
		{
			//Table button
			btnFocus = new Button();
			// The icon is read from the embedded resource under its full manifest name. Renaming
			// the namespace or the resource file changes that name, and the load then fails.
			Icon icoFocus = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterDummyControls.SelectTable.ico"));
			this.btnFocus.Image =icoFocus.ToBitmap();
			this.btnFocus.Size = new Size(20,20);
			this.btnFocus.FlatStyle = FlatStyle.Flat;
			btnFocus.Hide();
			this.Controls.Add(this.btnFocus);

			#region registration of button event
			this.btnFocus.Click += new EventHandler(btnFocus_Click);
			this.btnFocus.MouseLeave += new EventHandler(btnFocus_MouseLeave);
			this.btnFocus.LostFocus += new EventHandler(btnFocus_LostFocus);
			this.btnFocus.MouseDown += new MouseEventHandler(btnFocus_MouseDown);
			this.btnFocus.MouseUp += new MouseEventHandler(btnFocus_MouseUp);
			#endregion

			SetStyle(ControlStyles.Selectable, true);
			this.reportWriterPropertyObject = new ReportWriterDummyControlPropertyObject(this);
			this.reportWriterPropertyObject.Type="Dummy";
			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			this.BorderStyle=BorderStyle.None;
			this.Size = new Size(30, 20);
			this.AllowDrop = false;
			this.adapter = new ReportWriterDummyControlAdapter(this);
			this.functionController = new ReportWriterDummyControlFunctionController(this);
			this.eventController = new DragDropEventController(this);
			this.szController = new ReportWriterDummyControlSizingController(this);
			this.szController.SizingControllerHideHandles+=new Evnevia.UI.Controls.DragDropControl.DragDropSizingController.SizingControllerHideHandlesEventHandler(szController_SizingControllerHideHandles);
			this.senderController = new DragDropSenderController(this);
			this.CurrentType = ReportWriterTreeView.SenderType;	
			// Must come before Rows is set below, because the Rows setter calls AddOrRemoveRows,
			// which reads table.Rows.Count.
			this.rows = new ReportWriterDummyRowCollection(this);
			((ReportWriterDummyControlPropertyObject)this.reportWriterPropertyObject).Rows=1;
			((ReportWriterDummyControlFunctionController)this.functionController).ReConfigure();
		}

		/// <summary>
		/// Emits one table row per dummy row and one cell per dummy cell. Each cell's own XSL sits
		/// between wp:AddNewRangTop(0) and wp:RemoveOldRangTop() inside a div that carries the
		/// cell's style. The row and col counters start at 1, matching what GetBorderCol expects.
		/// </summary>
		public virtual string RenderXsl(bool bRepeat,string strRepeat,string strN1)
		{
			string strXsl=string.Empty;
			int col=0,row=0;
			TableHelper helper=new TableHelper();
			helper.StartTable(this.reportWriterPropertyObject.GetStyle());
			foreach(ReportWriterDummyRow r  in this.rows)
			{
				helper.AddEmptyRow();
				col=0;
				row++;
				foreach(ReportWriterDummyCell cell in r.Cells)
				{
					col++;
					string strRenderXsl=string.Empty;
					strRenderXsl="<xsl:value-of select='wp:AddNewRangTop(0)'/>";
					strRenderXsl+=cell.RenderXsl(bRepeat,strRepeat,strN1);
					String strStyle=cell.ReportWriterPropertyObject.GetStyle();
					// Cuts the last two characters off the cell style, appends fixed margins and
					// closes the style attribute with its own quote. A style shorter than two
					// characters makes Substring throw.
					strRenderXsl="<div "+strStyle.Substring(0,strStyle.Length-2)+"; margin-left:1px; margin-top:1px; margin-bottom:0px; margin-right:0px;'>"+strRenderXsl+"</div>";
					strRenderXsl+="<xsl:value-of select='wp:RemoveOldRangTop()'/>";

					// Only right and bottom borders are set per cell. For example, in a 2x2 table
					// with border 1, cell (1,1) gets 1px on the right and bottom, and cell (2,2)
					// gets 0px on both.
					helper.AppendCell(strRenderXsl,"style=' "+((ReportWriterDummyControlPropertyObject)this.reportWriterPropertyObject).GetBorderCol(row,col)+"'","Top","");
				}
				helper.EndAddEmptyRow();
			}

			strXsl+=helper.GetTable();
			return strXsl;
		}

		public int GetiBorder()
		{
			return this.ReportWriterPropertyObject.GetiBorder();
		}

		public void OnDelete(object sender)
		{
		}

		public DragDropData GetDragDropData()
		{
			return new DragDropData();
		}

		/// <summary>
		/// The drag payload is the control itself.
		/// </summary>
		public object GetPassObject()
		{
			return this;
		}

		/// <summary>
		/// Fills bands as wide as the border along the panel's edges, then fills transparent bands
		/// of the same width around each cell child.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			ReportWriterDummyControlPropertyObject to=(ReportWriterDummyControlPropertyObject)this.ReportWriterPropertyObject;
			int iBord=to.Border;
			Brush bru = new SolidBrush(Color.LightGray);
			e.Graphics.FillRectangle(bru,0,0,iBord,this.Height);
			e.Graphics.FillRectangle(bru,0,0,this.Width,iBord);
			e.Graphics.FillRectangle(bru,this.Width-iBord,0,this.Width,this.Height);
			e.Graphics.FillRectangle(bru,0,this.Height-iBord,this.Width,iBord);
			Brush bru2 = new SolidBrush(Color.Transparent);
			// Only cell children are framed; the focus button is skipped.
			foreach(Control ct in this.Controls)
			{
				if(ct is ReportWriterDummyCell)
				{
					e.Graphics.FillRectangle(bru2,ct.Left-iBord,ct.Top-iBord,ct.Width+iBord*2,iBord);
					e.Graphics.FillRectangle(bru2,ct.Left-iBord,ct.Top-iBord,iBord,ct.Height+iBord*2);
					e.Graphics.FillRectangle(bru2,ct.Right,ct.Top-iBord,iBord,ct.Height+iBord*2);
					e.Graphics.FillRectangle(bru2,ct.Left-iBord,ct.Bottom,ct.Width+iBord*2,iBord);
				}
			}

			base.OnPaint (e);
		}


		/// <summary>
		/// A 20x20 zone at the top-left shows the button at (1,1). A zone at the bottom-left shows
		/// it at (1, Height-21): with Height 40 and y=25, the button goes to (1,19). Anywhere else
		/// the button is hidden.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			int x=e.X;
			int y=e.Y;
			if(x>=0 &&x<=20 && y>=0 && y<=20 )
			{
				btnFocus.Location = new Point(1,1);
				btnFocus.Show();
				btnFocus.BringToFront();
			}
			else if( x>=0 && x<=20 && y>=this.Height-20 && y<=Height)
			{
				btnFocus.Location = new Point(1,this.Height-21);
				btnFocus.Show();
				btnFocus.BringToFront();
			}
			else
				btnFocus.Hide();
			base.OnMouseMove (e);
		}


		/// <summary>
		/// Arrow keys would otherwise go to dialog focus navigation. Here they are raised as
		/// KeyDown on this control and reported as handled.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					this.OnKeyDown(new KeyEventArgs(keyData));
					return true;
			}

			return base.ProcessDialogKey (keyData);
		}
		#region IDragDropControl members,variables and eventhandler
		public System.Guid Id
		{
			get { return this.guidId;}
			set { this.guidId = value;}
		}

		public bool IsFocus
		{
			get { return this.bFocus;}
			set { this.bFocus = value; }
		}

		public DragDropControlAdapter Adapter
		{
			get { return this.adapter;}
			set { this.adapter = value; }
		}

		public DragDropFunctionController FunctionController
		{
			get { return this.functionController;}
			set { this.functionController = value;}
		}

		public DragDropEventController EventController
		{
			get { return this.eventController;}
			set { this.eventController = value;}
		}

		public DragDropSizingController SizingController
		{
			get{ return this.szController;}
			set { this.szController = value;}
		}

		public string CurrentType
		{
			get { return this.strCurType;}
			set { this.strCurType = value;}
		}

		public DragDropSenderController SenderController
		{
			get { return this.senderController;}
		}
		
		
		private void btnFocus_LostFocus(object sender, EventArgs e)
		{
			this.btnFocus.Hide();
		}
		private void btnFocus_MouseLeave(object sender, EventArgs e)
		{
			this.btnFocus.Hide();
		}
		private void btnFocus_Click(object sender, EventArgs e)
		{
			
		}
		/// <summary>
		/// The event args are passed on unchanged, so the coordinates are relative to the button,
		/// not to the panel.
		/// </summary>
		private void btnFocus_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left && e.Clicks==1)
			{
				this.OnMouseDown(e);
			}
		}
		private void btnFocus_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left && e.Clicks==1)
			{
				this.OnMouseUp(e);
			}
		}
		/// <summary>
		/// Keeps the button hidden whenever the sizing handles are hidden.
		/// </summary>
		private void szController_SizingControllerHideHandles(object sender)
		{
			this.btnFocus.Hide();
		}
		#endregion
		#region IDragDropSender
		/// <summary>
		/// Read by the adapter's layout, by RenderXsl and by the property object's row and column
		/// edits.
		/// </summary>
		public ReportWriterDummyRowCollection Rows
		{
			get { return this.rows;}
			set { this.rows = value;}
		}

		#endregion
	}
}
