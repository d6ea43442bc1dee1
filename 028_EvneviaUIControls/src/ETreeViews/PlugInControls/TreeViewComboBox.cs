/*
 * Turns a WinForms ComboBox into a tree-node editor whose dropdown list can scroll sideways when
 * an item is wider than the list. At construction, and again in SetFocus, it fetches the native
 * list handle through GetComboBoxInfo and attaches a SubClass to it. DropDown measures the widest
 * item into pixelWidth, adds WS_HSCROLL and a horizontal extent to the list, and turns the
 * subclass on. From then on the WM_SIZE and WM_HSCROLL handler keeps xCurrentScroll, xMaxScroll
 * and the native scroll info in step. Enter is passed on as Tab, and leaving the control validates
 * it, hides it through the owning ETreeNode and selects the next tree node.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using Evnevia.UI.Controls;
using System.ComponentModel;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    public class TreeViewComboBox : ComboBox, ITreeViewPlugInControl
    {
        #region Interop constants

        /// <summary>
        /// Keyboard message ids; PreProcessMessage tests only WM_KEYDOWN and WM_KEYUP.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;

        /// <summary>
        /// Window style, style index and messages used to give the native list a horizontal scroll
        /// bar and to react to its resizing and scrolling.
        /// </summary>
        public const int WS_HSCROLL = 0x00100000;
        public const int GWL_STYLE = -0x0010;
        public const int LB_SETHORIZONTALEXTENT = 0x0194;
        public const int WM_SIZE = 0x0005;
        public const int WM_HSCROLL = 0x0114;

        // LoWord
        private const int SB_LINEUP = 0;
        /// <summary>
        /// Scroll request codes carried in the low word of WM_HSCROLL's wParam. The LEFT/RIGHT
        /// names share values with UP/DOWN, so the handler's UP/DOWN cases also serve horizontal
        /// requests.
        /// </summary>
        private const int SB_LINELEFT = 0;
        private const int SB_LINEDOWN = 1;
        private const int SB_LINERIGHT = 1;
        private const int SB_PAGEUP = 2;
        private const int SB_PAGELEFT = 2;
        private const int SB_PAGEDOWN = 3;
        private const int SB_PAGERIGHT = 3;
        private const int SB_THUMBPOSITION = 4;
        private const int SB_THUMBTRACK = 5;
        private const int SB_TOP = 6;
        private const int SB_LEFT = 6;
        private const int SB_BOTTOM = 7;
        private const int SB_RIGHT = 7;
        private const int SB_ENDSCROLL = 8;

        //wBar
        private const int SB_HORZ = 0;
        private const int SB_VERT = 1;
        private const int SB_CTL = 2;
        private const int SB_BOTH = 3;

        //for SendMessage
        private const int SBM_ENABLE_ARROWS = 0x00E4;

        // for SetScrollInfo
        private const int SBM_SETSCROLLINFO = 233;
        private const int SBM_GETSCROLLINFO = 234;
        /// <summary>
        /// Mask bits that choose which SCROLLINFO fields SetScrollInfo reads. The WM_SIZE branch
        /// sends range, page and position; the WM_HSCROLL branch sends only position.
        /// </summary>
        private const int SIF_RANGE = 0x0001;
        private const int SIF_PAGE = 0x0002;
        private const int SIF_POS = 0x0004;
        private const int SIF_DISABLENOSCROLL = 0x0008;
        private const int SIF_TRACKPOS = 0x0010;
        private const int SIF_ALL = (SIF_RANGE | SIF_PAGE | SIF_POS | SIF_DISABLENOSCROLL | SIF_TRACKPOS);

        #endregion

        #region Interop calls

        /// <summary>
        /// Fills a COMBOBOXINFO for the combo handle, including hwndList. The struct's cbSize must
        /// be set before the call, as InitComboBoxInfo does.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern bool GetComboBoxInfo(
            IntPtr hwndCombo,
            ref COMBOBOXINFO info);

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int GetWindowLong(IntPtr hwnd, int nIndex);

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int SetWindowLong(IntPtr hwnd, int nIndex, int dwNewLong);

        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int GetClientRect(IntPtr hwnd, ref RECT lpRect);

        /// <summary>
        /// Applies the SCROLLINFO to the bar chosen by n (SB_HORZ here); redraw says whether the
        /// bar is repainted at once.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32")]
        public static extern int SetScrollInfo(
            IntPtr hwnd,
            int n,
            ref SCROLLINFO lpcScrollInfo,
            [MarshalAs(UnmanagedType.Bool)]
            bool redraw);

        #endregion

        #region Variables declaration

        /// <summary>
        /// Holds the last Text read or set through Value when no DataSource is bound.
        /// </summary>
        private string strValue = string.Empty;
        private ETreeNode treeNode = null;

        /// <summary>
        /// Widest item width plus the scroll bar allowance, measured on each DropDown. It stays -1
        /// before the first dropdown or when the list is empty, and it feeds xMaxScroll in the
        /// WM_SIZE branch.
        /// </summary>
        private int pixelWidth = -1;
        /// <summary>
        /// Native combo info; only hwndList is used, and it is refreshed every time
        /// InitComboBoxInfo runs.
        /// </summary>
        private COMBOBOXINFO cbi;
        private RECT cboListRect;
        private SubClass scList = null;
        private SCROLLINFO si;
        /// <summary>
        /// Horizontal scroll state in pixels. The position is kept within 0..xMaxScroll, and
        /// xNewSize is the list's last reported client width.
        /// </summary>
        private int xMaxScroll = 0;
        private int xCurrentScroll = 0;
        private int xMinScroll = 0;
        private int xNewSize = 0;
        /// <summary>
        /// True when the native info was fetched; DropDown touches the list window only when this
        /// is set.
        /// </summary>
        private bool gotCBI = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Reading Handle inside InitComboBoxInfo forces the native window to be created, so the
        /// list handle exists before the subclass is attached. If the lookup fails, scList stays
        /// null until a later SetFocus succeeds.
        /// </summary>
        public TreeViewComboBox()
        {
            this.InitializeComponent();
            gotCBI = InitComboBoxInfo(this);
            if (gotCBI)
            {
                cboListRect = new RECT();
                si = new SCROLLINFO();
                scList = new SubClass(cbi.hwndList, false);
                scList.SubClassedWndProc += new SubClass.SubClassWndProcEventHandler(scList_SubClassedWndProc);
            }
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.DropDown += new System.EventHandler(this.TreeViewComboBox_DropDown);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false on non-NT platforms or when GetComboBoxInfo fails, and cbi is then not
        /// usable. Callers must check the result before relying on cbi.hwndList.
        /// </summary>
        private bool InitComboBoxInfo(ComboBox cbo)
        {
            // The native list window and user32 exist only on Windows; elsewhere the list keeps
            // its plain behaviour.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return false;
            cbi = new COMBOBOXINFO();
            cbi.cbSize = Marshal.SizeOf(cbi);
            if (!GetComboBoxInfo(cbo.Handle, ref cbi)) return false;
            return true;
        }

        /// <summary>
        /// Handles the messages delivered through scList and keeps the list's horizontal scroll bar
        /// consistent with pixelWidth and the list's current width.
        /// </summary>
        private void scList_SubClassedWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_SIZE:
                    GetClientRect(cbi.hwndList, ref cboListRect);
                    // Example: pixelWidth 300 and a new width of 200 give xMaxScroll 100. With
                    // range 0..299 and page 200, the thumb can travel 100 pixels. When pixelWidth
                    // is narrower than the list, xMaxScroll is 0 and the bar has nothing to move.
                    xNewSize = scList.LoWord(m.LParam.ToInt32());
                    xMaxScroll = Math.Max(pixelWidth - xNewSize, 0);
                    //make sure the current scroll postion doesn't get out of hand since the window can   
                    //never get smaller, but it can get larger  
                    xCurrentScroll = Math.Min(xCurrentScroll, xMaxScroll);

                    // si is a field shared by both branches, so cbSize and fMask are set again
                    // before each call.
                    si.cbSize = Marshal.SizeOf(si);
                    si.nMax = xMaxScroll + xNewSize - 1;
                    si.nMin = xMinScroll;
                    si.nPos = xCurrentScroll;
                    si.nPage = xNewSize;
                    si.fMask = SIF_PAGE | SIF_POS | SIF_RANGE;
                    SetScrollInfo(cbi.hwndList, (int)SB_HORZ, ref si, false);
                    break;
                case WM_HSCROLL:
                    int xAmountToChange = 0;
                    int xNewPos = 0;
                    int xPage;
                    if (xNewSize > pixelWidth)
                    {
                        xPage = xNewSize;
                    }
                    else
                    {
                        xPage = xNewSize;
                    }
                    // The low word is the scroll request; for SB_THUMBPOSITION the high word
                    // carries the thumb position. Any other request, such as SB_THUMBTRACK or
                    // SB_ENDSCROLL, leaves the position unchanged.
                    switch (scList.LoWord(m.WParam.ToInt32()))
                    {
                        case SB_PAGEUP:
                            xNewPos = xCurrentScroll - xPage;
                            break;
                        case SB_PAGEDOWN:
                            xNewPos = xCurrentScroll + xPage;
                            break;
                        case SB_LINEUP:
                            xNewPos = xCurrentScroll - 1;
                            break;
                        case SB_LINEDOWN:
                            xNewPos = xCurrentScroll + 1;
                            break;
                        case SB_THUMBPOSITION:
                            xNewPos = scList.HiWord(m.WParam.ToInt32());
                            break;
                        default:
                            xNewPos = xCurrentScroll;
                            break;
                    }
                    // Clamps the new position to 0..xMaxScroll. Example: at 100 with xMaxScroll
                    // 100, SB_LINEDOWN gives 101, which is clamped back to 100, so the equality
                    // check returns without touching the bar.
                    xNewPos = Math.Max(0, xNewPos);
                    xNewPos = Math.Min(xMaxScroll, xNewPos);

                    if (xNewPos == xCurrentScroll) return;
                    xAmountToChange = xNewPos - xCurrentScroll;
                    xCurrentScroll = xNewPos;
                    
                    // Only the position is sent, with redraw true, so the thumb repaints at its
                    // new place.
                    si.cbSize = Marshal.SizeOf(si);
                    si.fMask = SIF_POS;
                    si.nPos = xCurrentScroll;
                    SetScrollInfo(cbi.hwndList, (int)SB_HORZ, ref si, true);
                    break;
            }
        }

        /// <summary>
        /// Measures every entry with the control's font and writes the widest into largestWidth, or
        /// -1 when there are no items. Each width adds the vertical scroll bar width plus 2, and
        /// plain items add another 2. A bound DataSource must be a DataTable whose DisplayMember
        /// column holds strings, or the casts throw. Example: with a scroll bar of 17 and text
        /// measuring 120.6, the width is 120 + 2 + 19 = 141 for a plain item and 139 for a bound
        /// row.
        /// </summary>
        private void GetLargestTextExtent(ComboBox cbo, ref int largestWidth)
        {
            int retVal = -1;
            if (cbo.Items.Count > 0)
            {
                using (Graphics g = cbo.CreateGraphics())
                {
                    int scrollBarWidth = SystemInformation.VerticalScrollBarWidth + 2;
                    if (cbo.DataSource != null)
                    {
                        foreach (System.Data.DataRow row in ((System.Data.DataTable)cbo.DataSource).Rows)
                        {
                            string strValue = (string)row[cbo.DisplayMember];
                            int width = (int)g.MeasureString(strValue, cbo.Font).Width + scrollBarWidth;
                            if (width > retVal) retVal = width;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < cbo.Items.Count; i++)
                        {
                            int width = (int)g.MeasureString(cbo.Items[i].ToString(), cbo.Font).Width + 2 + scrollBarWidth;
                            if (width > retVal) retVal = width;
                        }
                    }
                }
            }
            largestWidth = retVal;
        }

        #endregion

        #region ITreeViewPlugInControl Members

        /// <summary>
        /// Switching to DropDownList can recreate the native window. The list handle is therefore
        /// fetched again, and a fresh subclass is attached when the handle differs from the one in
        /// use. The width is then fitted to the items.
        /// </summary>
        public void SetFocus()
        {
            Focus();
            IntPtr oldList = cbi.hwndList;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            gotCBI = InitComboBoxInfo(this);
            if (gotCBI && cbi.hwndList != oldList)
            {
                scList = new SubClass(cbi.hwndList, false);
                scList.SubClassedWndProc += new SubClass.SubClassWndProcEventHandler(scList_SubClassedWndProc);
            }
            CalculateControlWidth();
        }

        public ETreeNode TreeNode
        {
            get
            {
                return this.treeNode;
            }
            set
            {
                this.treeNode = value;
            }
        }

        /// <summary>
        /// With a DataSource, Value maps to SelectedValue, which must be a string; without one it
        /// maps to Text. The setter falls back to the first item when the binding rejects the value
        /// or the value is not among Items.
        /// </summary>
        public string Value
        {
            get
            {
                if (this.DataSource != null)
                    return (string)this.SelectedValue;
                else
                {
                    strValue = this.Text;
                    return strValue;
                }
            }
            set
            {
                if (this.DataSource != null)
                {
                    try
                    {
                        this.SelectedValue = value;
                    }
                    catch
                    {
                        this.SelectedIndex = 0;
                    }
                }
                else
                {
                    if (this.Items.Contains(value))
                    {
                        strValue = value;
                        this.Text = value;
                    }
                    else
                        this.SelectedIndex = 0;
                }
            }
        }

        #endregion

        #region Overrides OnPreProcessMessage

        /// <summary>
        /// WM_KeyDown is not a part of Form OnPreProcessMessage Event
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override bool PreProcessMessage(ref Message m)
        {
            // The low 16 bits of wParam hold the virtual key code.
            System.Windows.Forms.Keys keyData = (Keys)(m.WParam.ToInt32() & 65535);
            try
            {
                //If the message is WM_KEYDOWN or WN_KEYUP
                if ((m.Msg == WM_KEYDOWN) || (m.Msg == WM_KEYUP))
                {
                    // Enter, on key down or key up, reaches the base handling as Tab instead.
                    switch (keyData)
                    {
                        //Condition: If the user enter presses the enter key
                        case Keys.Enter:
                            // Assigned result to the message WParam
                            m.WParam = new IntPtr((int)Keys.Tab);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return base.PreProcessMessage(ref m);
        }

        #endregion

        #region Overrides OnGotFocus

        /// <summary>
        /// Only bound lists are touched. Reassigning SelectedValue to itself pushes the current
        /// value through the binding again; if that throws, the first item is selected instead.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (this.DataSource != null)
            {
                try
                {
                    this.SelectedValue = this.SelectedValue;
                }
                catch
                {
                    this.SelectedIndex = 0;
                }
            }
            base.OnGotFocus(e);
        }

        #endregion

        #region Overrides OnLeave

        /// <summary>
        /// Raises Validating directly, and a cancel keeps the editor open without moving on.
        /// Otherwise it hides itself through treeNode, runs the base leave handling and then
        /// selects the next node. An exception in the try is discarded and leaves bSucess true, so
        /// SetNextNode still runs.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool bSucess = true;
            try
            {
                System.ComponentModel.CancelEventArgs eCancel = new System.ComponentModel.CancelEventArgs();
                this.OnValidating(eCancel);
                if (eCancel.Cancel)
                {
                    bSucess = false;
                }
                else
                {
                    //After validation it calls hide plugin controls
                    treeNode.HidePlugInControl();
                    base.OnLeave(e);
                }
            }
            catch
            {
            }
            finally
            {
                if (bSucess) SetNextNode();
            }
        }

        #region Private Method

        /// <summary>
        /// Picks the node to select after editing. It takes the next sibling if there is one, else
        /// the parent's next sibling. Failing that, when a grandparent exists, it walks up from the
        /// grandparent to the first ancestor with a next sibling and takes that sibling; with no
        /// grandparent, it reselects the edited node. Example: A holds A1 and A2, A1 holds x and y,
        /// and B follows A. Leaving y selects A2, and leaving the last child of A2 selects B. A
        /// root node with no next sibling leaves the selection unchanged.
        /// </summary>
        private void SetNextNode()
        {
            try
            {
                System.Windows.Forms.TreeNode node = null;
                if (treeNode.NextNode != null)
                    node = treeNode.NextNode;
                else if (treeNode.Parent != null)
                {
                    System.Windows.Forms.TreeNode parent = null;
                    while (parent == null)
                    {
                        parent = treeNode.Parent.NextNode;
                        if (parent == null)
                        {
                            //Condition: That all current child node are selected => parent.parent is not null
                            if (treeNode.Parent.Parent != null)
                            {
                                System.Windows.Forms.TreeNode uncleNode = treeNode.Parent.Parent;
                                while (uncleNode.NextNode == null) uncleNode = uncleNode.Parent;
                                parent = uncleNode;
                                if ((parent != null) && (parent.NextNode != null))
                                    parent = parent.NextNode;
                                else
                                    parent = uncleNode;
                            }
                            //Condition: the last node is selected
                            else
                            {
                                parent = treeNode;
                            }
                        }
                    }
                    node = parent;
                }
                if (node != null)
                {
                    this.treeNode.TreeView.SelectedNode = node;
                    this.treeNode.TreeView.SelectedNode.EnsureVisible();
                    this.treeNode.TreeView.Invalidate();
                }
            }
            catch
            {
            }
        }

        #endregion

        #endregion

        #region Private Method CalculateControlWidth

        /// <summary>
        /// Sizes both the box and its dropdown to the widest item, capped 10 pixels short of the
        /// parent's right edge. Example: with the parent 400 wide, Left 150 and the widest item
        /// 300, 300 exceeds 250, so both become 240. An empty list gives -1, and the width falls to
        /// the minimum of 1.
        /// </summary>
        private void CalculateControlWidth()
        {
            int maxWidth = -1;
            GetLargestTextExtent(this, ref maxWidth);
            if ((this.Parent != null) && (maxWidth > this.Parent.Width - this.Left)) maxWidth = this.Parent.Width - this.Left - 10;

            if (maxWidth <= 0)
            {
                this.Width = 1;
                this.DropDownWidth = 1;
            }
            else
            {
                this.Width = maxWidth;
                this.DropDownWidth = maxWidth;
            }
        }

        #endregion

        #region Private Method CalculateLength

        /// <summary>
        /// Sets Width to the widest display string plus 48 pixels. Plain items must all be strings
        /// for the foreach cast to succeed.
        /// </summary>
        private void CalculateLength()
        {
            Graphics graphic = this.CreateGraphics();
            int maxLength = 0;
            int temp = 0;
            if (this.DataSource != null)
            {
                DataTable table = (DataTable)this.DataSource;
                foreach (DataRow row in table.Rows)
                {
                    string str = (string)row[this.DisplayMember];
                    temp = graphic.MeasureString(str, this.Font).ToSize().Width;
                    if (temp > maxLength) maxLength = temp;
                }
            }
            else
            {
                foreach (string str in this.Items)
                {
                    temp = graphic.MeasureString(str, this.Font).ToSize().Width;
                    if (temp > maxLength) maxLength = temp;
                }
            }
            //add extra space to the end /
            this.Width = maxLength + 48;
        }

        #endregion

        #region Handles events

        /// <summary>
        /// Runs on each dropdown. When the widest item exceeds DropDownWidth and the list handle is
        /// known, the list gets WS_HSCROLL and scList.SubClassed is set. LB_SETHORIZONTALEXTENT
        /// then gives the list pixelWidth as its scrollable width.
        /// </summary>
        private void TreeViewComboBox_DropDown(object sender, EventArgs e)
        {
            GetLargestTextExtent(this, ref pixelWidth);
            if ((pixelWidth != -1) && (pixelWidth > this.DropDownWidth) && gotCBI)
            {
                int lS = GetWindowLong(cbi.hwndList, GWL_STYLE);
                lS = lS | WS_HSCROLL;
                lS = SetWindowLong(cbi.hwndList, GWL_STYLE, lS);
                scList.SubClassed = true;
                SendMessage(cbi.hwndList, LB_SETHORIZONTALEXTENT, (int)pixelWidth, IntPtr.Zero);
            }
        }

        #endregion
    }
}
