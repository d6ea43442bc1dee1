/*
 * Designs a repeating free-style section. A start tag and an end tag frame the child report
 * controls, and RenderXsl turns the section into an HTML table whose rows sit inside an
 * xsl:for-each. The constructor adds and colours the tags and routes their single left clicks to
 * this control. It also creates the sizing controller, the layout adapter, a drag sender and a
 * property object typed "Free Style Repeat Element". Each child that implements IReportWriter
 * renders with repeat mode on and this element's schema path as the enclosing path, so its paths
 * come out relative to the repeated node.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Common;
using Evnevia.UI.Controls;
using Evnevia.UI.Controls.DragDropControl;
using Evnevia.UI.Controls.ReportWriters;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterElements;
using Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterTableControls;
using Evnevia.UI.Controls.ReportWriters.ReportWriterTreeViews;

using Evnevia.UI.Controls.ReportWriters.RoportWriterTempletes;

namespace Evnevia.UI.Controls.ReportWriters.ReportWriterControls.ReportWriterFreeStyleElements
{
	public class ReportWriterFreeStyleElement : ReportWriterSection, IDragDropSender, IDragDropUIControl
	{
        private string strCurType = string.Empty;
        private DragDropSenderController senderController = null;
		private ReportWriterElementStartTag startTag = new ReportWriterElementStartTag();
		private ReportWriterElementEndTag endTag = new ReportWriterElementEndTag();
        private DragDropSizingController szController = null;

        public ReportWriterFreeStyleElement()
            : base()
		{
            this.Controls.Add(startTag);
            this.Controls.Add(endTag);
            startTag.MouseDown += new MouseEventHandler(startTag_MouseDown);
            startTag.MouseUp += new MouseEventHandler(startTag_MouseUp);
            endTag.MouseDown += new MouseEventHandler(endTag_MouseDown);
            endTag.MouseUp += new MouseEventHandler(endTag_MouseUp);

            ElementStartTag.BackColor = Color.LightBlue;
            ElementStartTag.ForeColor = Color.SteelBlue;
            ElementEndTag.BackColor = Color.LightBlue;
            ElementEndTag.ForeColor = Color.SteelBlue;

            szController = new ReportWriterElementSizingController(this);
            Adapter = new ReportWriterFreeStyleElementAdapter(this);
            senderController = new DragDropSenderController(this);
            // The sender type is read once from the tree view at construction time.
            CurrentType = ReportWriterTreeView.SenderType;

            ReportWriterPropertyObject = new ReportWriterFreeStyleElementPropertyObject(this);
            ReportWriterPropertyObject.Type = "Free Style Repeat Element";
            this.BorderStyle = BorderStyle.None;
        }

        /// <summary>
        /// Emits a table whose rows repeat with xsl:for-each over the element's schema path. In a
        /// repeat, the path is made relative by cutting the enclosing repeat path and its following
        /// '/'; a path equal to the repeat path becomes ".".
        /// </summary>
        public override string RenderXsl(bool bRepeat, string strRepeat, string strN1)
        {
            string strRst = ReportWriterPropertyObject.SchemaPath;
            if (bRepeat && strRepeat != string.Empty)
            {
                // Example: SchemaPath "Root/Items/Item" inside repeat "Root/Items" gives index 0;
                // 15 > 10, so Substring(11) leaves "Item". If the repeat path is not found, the
                // full path is kept.
                int rst = strRst.IndexOf(strRepeat);
                if (rst > -1)
                    strRst = strRst.Length > rst + strRepeat.Length ? strRst.Substring(rst + strRepeat.Length + 1) : ".";
            }
            string strWhere = string.Empty;
            int iCount = 0;
            // With no prefix, or when the path is already ".", the path is used as it stands.
            // Outside a repeat, "A/B" with "/n1:" gives "/n1:A/n1:B".
            if (strN1 != string.Empty && strRst != ".")
            {
                // Each path step gets the strN1 prefix ("/n1:", which brings the "/"); inside a
                // repeat a leading "." is added, so "A/B" gives "./n1:A/n1:B".
                string[] path = strRst.Split('/');
                foreach (string wsPath in path)
                {
                    if (bRepeat && iCount == 0)
                        strWhere += ".";
                    strWhere += strN1;
                    strWhere += wsPath;
                    iCount++;
                }
            }
            else
                strWhere = strRst;

            //progress border width
            TableHelper tHelper = new TableHelper();
            tHelper.StartTable(ReportWriterPropertyObject.GetStyle());

            XslHtmlBorderGenerator xslHtmlBorderintr = XslHtmlBorderGenerator.GetInstance();
            int tablecount = 0;
            // The number of IReportWriter children is stored on the shared border generator
            // instance before any child renders its row.
            foreach (IDragDropControl ddCtrl in Adapter.DragDropControls.Controls)
            {
                if (ddCtrl is IReportWriter)
                    ++tablecount;
            }
            xslHtmlBorderintr.PreviousTableRowCount = tablecount;

            //add rows by for each
            tHelper.Content += "<xsl:for-each select='" + strWhere + "'>";
            foreach (IDragDropControl ddCtrl in Adapter.DragDropControls.Controls)
            {
                if (ddCtrl is IReportWriter)
                {
                    IReportWriter wr = (IReportWriter)ddCtrl;
                    // Children are not given strRepeat but this element's own SchemaPath, which
                    // makes their paths relative to each for-each item.
                    tHelper.AppendRow(wr.RenderXsl(true, ReportWriterPropertyObject.SchemaPath, strN1), "", "Top", "");
                }
            }
            tHelper.Content += "</xsl:for-each>";
            return tHelper.GetTable();
        }

        /// <summary>
        /// get paint witdh for first right table, make a whole table
        /// 遍历第一层太容易出错，如果设计者将第二层隐藏（虽然隐藏了，但是节点还是存在）， 将导致边框出错
        /// 更加严格的办法是遍历第一层和第二层
        /// </summary>
        /// <param name="ddCtrl"></param>
        /// <returns></returns>
        private int GetBorderWidthOfFirstTable(IDragDropControl ddCtrl)
        {
            // Returns a border only when the element has exactly one child, and that child is a
            // ReportWriterRow holding exactly one ReportWriterTableControl; otherwise it returns
            // 0.
            int rst = 0;
            if (ddCtrl.Adapter.DragDropControls.Controls.Count == 1)
            {
                foreach (IDragDropControl wsDD in ddCtrl.Adapter.DragDropControls.Controls)
                {
                    if (wsDD is ReportWriterRow && wsDD.Adapter.DragDropControls.Controls.Count == 1 &&
                        wsDD.Adapter.DragDropControls.Controls[0] is ReportWriterTableControl)
                        rst = ((ReportWriterTableControl)wsDD.Adapter.DragDropControls.Controls[0]).GetiBorder();
                }
            }
            return rst;
        }		
		#region Tag MouseDown / MouseUp
		private void startTag_MouseDown(object sender, MouseEventArgs e)
		{
			// Only single left clicks are forwarded; double clicks and other buttons stop at the
			// tag.
			if(e.Button == MouseButtons.Left&&e.Clicks==1)
			{
				// Tag coordinates are shifted into this control's space so clicking a tag behaves
				// like clicking the element. The mouse-up handlers raise OnMouseUp the same way.
				MouseEventArgs arg = new MouseEventArgs(e.Button, e.Clicks, e.X + startTag.Left, e.Y + startTag.Top, e.Delta);
				this.OnMouseDown(arg);
			}
		}

		private void startTag_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left&&e.Clicks==1)
			{
				MouseEventArgs arg = new MouseEventArgs(e.Button, e.Clicks, e.X + startTag.Left, e.Y + startTag.Top, e.Delta);
				this.OnMouseUp(arg);
			}
		}

		private void endTag_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left&&e.Clicks==1)
			{
				MouseEventArgs arg = new MouseEventArgs(e.Button, e.Clicks, e.X + endTag.Left, e.Y + endTag.Top, e.Delta);
				this.OnMouseDown(arg);
			}
		}

		private void endTag_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left&&e.Clicks==1)
			{
				MouseEventArgs arg = new MouseEventArgs(e.Button, e.Clicks, e.X + endTag.Left, e.Y + endTag.Top, e.Delta);
				this.OnMouseUp(arg);
			}
		}
		#endregion

		#region IDragDropSender
		/// <summary>
		/// The data object gets no values here. The drop payload is the element itself, through
		/// GetPassObject.
		/// </summary>
		public DragDropData GetDragDropData()
		{
			DragDropData dgData = new DragDropData();
			return dgData;
		}

		public object GetPassObject()
		{
			return this;
		}
		#endregion
        #region Sender
        public string CurrentType
        {
            get
            {
                return strCurType;
            }
            set
            {
                strCurType = value;
            }
        }

        public DragDropSenderController SenderController
        {
            get { return senderController; }
        }
        #endregion
        #region Layout
        /// <summary>
        /// Assigning a new tag only swaps the reference. The Controls membership and mouse handlers
        /// set up in the constructor stay with the original tag objects.
        /// </summary>
        public ReportWriterElementStartTag ElementStartTag
        {
            get { return startTag; }
            set { startTag = value; }
        }

        public ReportWriterElementEndTag ElementEndTag
        {
            get { return endTag; }
            set { endTag = value; }
        }

        public DragDropSizingController SizingController
        {
            get { return this.szController; }
            set { this.szController = value; }
        }
        #endregion
    }
}
