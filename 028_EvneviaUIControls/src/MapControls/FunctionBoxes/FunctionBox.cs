/*
 * A button that stands for one function on a mapper panel, with a left source line point and a
 * right target line point for lines to attach to. When the box gets a parent, OnParentChanged
 * calls AddLinePoints, which subclasses override to create those points beside the box and
 * register them with the panel's FunctionPointAdapter. Moving the box repositions the points, and
 * OnDelete removes their lines and the points themselves. A double click opens the form from
 * GetFunctionBoxForm. GetFunctionBoxInfo and GetFunctionBox convert to and from a FunctionBoxInfo
 * record: the type name selects the subclass by reflection, and the source line order is kept as
 * an underscore-joined id list.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using Evnevia.UI.Controls.MapControls.MapperBuilder;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.Lines;

using Evnevia.UI.Controls.DragDropControl;

using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Defines the ability for the user control to register itself with the DragDropContext.
    /// </summary>
    public abstract class FunctionBox : Button
        , IDragDropControl
        , IDragDropUIControl
        , IFunctionBoxBase
        , IDataComponent
    {
        /// <summary>
        /// A fresh Guid per instance gives each box its identity, exposed both as Id and as the
        /// DataComponentId string; the Id setter can replace it.
        /// </summary>
        private Guid guidId = Guid.NewGuid();

        //屬性一:可在A畫面的Function[1] --> B畫面的Function[1]
        #region Adapter

        DragDropControlAdapter adapter = null;
        DragDropFunctionController functionController = null;
        DragDropEventController eventController = null;

        DataComponentCollection sourceMappings = new DataComponentCollection();
        DataComponentCollection targetMappings = new DataComponentCollection();

        /// <summary>
        /// Creates the drag-drop adapter and the controllers with this box as their owner, so they
        /// exist before the box is placed. Line points are not created here because they need a
        /// parent.
        /// </summary>
        public FunctionBox()
        {
            this.Size = new Size(20, 20);
            this.BackColor = Color.CornflowerBlue;
            adapter = new FunctionBoxAdapter (this);  
            eventController = new DragDropEventController (this);
            functionController = new DragDropFunctionController(this);

            szController = new FunctionBoxSizingController(this);

            this.AllowDrop = false;
        }

        public Guid Id
        {
            get { return guidId; }
            set { guidId = value; }
        }

        /// <summary>
        /// Tracks keyboard focus: OnGotFocus sets it true and OnLostFocus sets it false.
        /// </summary>
        bool bFocus = false;
        public bool IsFocus
        {
            get { return bFocus; }
            set { bFocus = value; }
        }

        public DragDropControlAdapter Adapter
        {
            get { return adapter; }
            set { adapter = value; }
        }

        public DragDropFunctionController FunctionController

        {
            get { return functionController; }
            set { functionController = value; }
        }
        public DragDropEventController EventController
        {
            get { return eventController; }
            set { eventController = value; }
        }

        DragDropSizingController szController = null;
        public DragDropSizingController SizingController
        {
            get { return szController; }
            set { szController = value; }
        }

        /// <summary>
        /// This is null whenever the parent is not a MapperPanel, including before the box is
        /// added. OnDelete and the AddLinePoints overrides dereference it without a check.
        /// </summary>
        public MapperPanel MapperPanel
        {
            get
            {
                if (this.Parent is MapperPanel)
                    return (MapperPanel)this.Parent;
                else
                    return null;
            }
        }

        /// <summary>
        /// Free text kept apart from ConstantValue; neither GetFunctionBoxInfo nor GetFunctionBox
        /// reads or writes it.
        /// </summary>
        string strContent = string.Empty;
        public string Content
        {
            get { return strContent; }
            set { strContent = value; }
        }

        #endregion

        //屬性二:GEN xslt
        #region Xsltran

        public virtual XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            // Returns the given node unchanged; each concrete calculation box in the structure
            // classes overrides this to return null.
            return node;
        }

        bool bHasChecked = false;
        public bool HasChecked
        {
            get { return bHasChecked; }
            set { bHasChecked = value; }
        }

        public CalculationCallBack Calculation
        {
            get { return calculation; }
            set { calculation = value; }
        }

        /// <summary>
        /// Saved to and restored from FunctionBoxInfo.Content by GetFunctionBoxInfo and
        /// GetFunctionBox.
        /// </summary>
        string strConstValue = string.Empty;
        public string ConstantValue
        {
            get { return strConstValue; }
            set { strConstValue = value; }
        }

        public DataComponentCollection TargetMappings
        {
            get { return sourceMappings; }
            set { sourceMappings = value; }
        }

        public DataComponentCollection SourceMappings
        {
            get { return targetMappings; }
            set { targetMappings = value; }
        }

        public string DataComponentId
        {
            get { return this.Id.ToString(); }
        }


        #endregion

        string strName = string.Empty;
        public string BoxName
        {
            get { return strName; }
            set
            {
                strName = value;

                // Setting the name also renames the line points of this box's map point, so
                // FunctionPointAdapter must be assigned and this box registered in it before the
                // setter runs, or the lookup dereferences null.
                FunctionPoint fp = (FunctionPoint)this.FunctionPointAdapter.MapPoints.GetMapPoint(this);
                // A box with only a right point has no source point, so each side is checked
                // separately.
                if (fp.SourcePoint != null)
                    fp.SourcePoint.PointName = strName;

                if (fp.TargetPoint != null)
                    fp.TargetPoint.PointName = strName;
            }
        }

        #region LinePoint

        /// <summary>
        /// Assigned from outside. BoxName reads map points through this adapter, while OnDelete and
        /// OnLocationChanged use the panel's adapter instead.
        /// </summary>
        FunctionPointAdapter pointAdapter = null;
        public FunctionPointAdapter FunctionPointAdapter
        {
            get { return pointAdapter; }
            set { pointAdapter = value; }
        }

        CalculationCallBack calculation = null;
        /// <summary>
        /// Set only by AddLeftLinePoint and AddRightLinePoint. A box that never adds a left point
        /// keeps sourcePoint null, which makes GetSourceLines throw.
        /// </summary>
        FunctionSourceLinePoint sourcePoint = null;
        FunctionTargetLinePoint targetPoint = null;
        /// <summary>
        /// Calculation:GEN Xslt 需Calculation.Opration的參數
        /// </summary>
        public FunctionSourceLinePoint SourcePoint
        {
            get { return sourcePoint; }
            set { sourcePoint = value; }
        }
        /// <summary>
        /// 對應的oprand (ex:Substract沒有Item2)
        /// </summary>
        public FunctionTargetLinePoint TargetPoint
        {
            get { return targetPoint; }
            set { targetPoint = value; }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            IsFocus = true;
            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            IsFocus = false;
            base.OnLostFocus(e);
        }

        /// <summary>
        /// A fixed-size slot array allocated by BuildMapLines. RemoveMapLines blanks slots rather
        /// than shrinking the array, so readers must expect null entries.
        /// </summary>
        LineControl[] mapLines = null;
        public LineControl[] MapLines
        {
            get { return mapLines; }
            set { mapLines = value; }
        }

        public LinePoint AddLeftLinePoint()
        {
            FunctionSourceLinePoint point = new FunctionSourceLinePoint();
            point.JoinPointSide = JoinPointSide.Left;
            // The point sits 4 pixels left of the box edge and 2 pixels above its vertical centre:
            // for a 20x20 box at (100, 50), it lands at (96, 58).
            point.Location = new Point(this.Left - 4, this.Top + this.Height / 2 - 2);

            this.sourcePoint = point;

            // The point goes into the box's parent, not the box, so Parent must be set;
            // OnParentChanged only reaches this path when it is.
            this.Parent.Controls.Add(point);
            return point;
        }

        public LinePoint AddRightLinePoint()
        {
            FunctionTargetLinePoint point = new FunctionTargetLinePoint();
            point.JoinPointSide = JoinPointSide.Right;
            // The point starts at the box's right edge at the same height as the left point, so
            // the same 20x20 box at (100, 50) gives (120, 58).
            point.Location = new Point(this.Left + this.Width, this.Top + this.Height / 2 - 2); 

            this.targetPoint = point;

            this.Parent.Controls.Add(point);
            return point;
        }

        /// <summary>
        /// Does nothing when GetFunctionBoxForm returns null. The box is handed to the form before
        /// SetList is called, and OnPopFormClosed runs only after the modal ShowDialog returns.
        /// </summary>
        public void PopForm()
        {
            FunctionBoxForm bf = this.GetFunctionBoxForm();
            if (bf != null)
            {
                bf.FunctionBox = this;
                bf.SetList();
                bf.ShowDialog();

                this.OnPopFormClosed(bf);
            }
        }

        public void BuildMapLines(int iLength)
        {
            this.mapLines = new LineControl[iLength];
        }

        /// <summary>
        /// Compares with Equals and clears every matching slot. A line that is not present leaves
        /// the array unchanged, and a null array is ignored.
        /// </summary>
        public void RemoveMapLines(LineControl line)
        {
            if (this.mapLines != null)
            {
                for (int i = 0; i < this.mapLines.Length; i++)
                {
                    if (this.mapLines[i] != null && this.mapLines[i].Equals(line))
                        this.mapLines[i] = null;
                }
            }
        }

        /// <summary>
        /// Empty hook called from OnParentChanged; subclasses override it to create their line
        /// points and register them with the panel.
        /// </summary>
        public virtual void AddLinePoints()
        {
        }
        #endregion

        #region Opreation

        /// <summary>
        /// Also names the embedded icon that SetImage loads, and is saved as FunctionBoxInfo.Type,
        /// which GetFunctionBox uses as a class name.
        /// </summary>
        string strFunctionName = string.Empty;
        /// <summary>
        /// function類型(決定FunctionBoxInfo的Type)
        /// </summary>
        public string FunctionName
        {
            get { return strFunctionName; }
            set { strFunctionName = value; }
        }

        /// <summary>
        /// Underscore-joined ids of the source lines, filled during load by GetFunctionBox and used
        /// by SetSequence to restore their order.
        /// </summary>
        string strSeq = string.Empty;
        public string Seq
        {
            get { return strSeq; }
            set { strSeq = value; }
        }

        public virtual FunctionBoxForm GetFunctionBoxForm()
        {
            return new FunctionBoxForm();
        }

        public virtual void OnPopFormClosed(FunctionBoxForm form)
        {
        }

        /// <summary>
        /// Dereferences sourcePoint directly, so it throws on a box without a left point, such as
        /// any FunctionBoxRight subclass.
        /// </summary>
        public virtual LineControlCollection GetSourceLines()
        {
            return sourcePoint.Lines;
        }

        public virtual LineControlCollection GetTargetLines()
        {
            return targetPoint.Lines;
        }

        /// <summary>
        /// Empty hook. Subclasses throw from it to refuse a new source line, throw from
        /// GenXsltValidation to stop generation, and add messages in XsltValidation instead of
        /// throwing.
        /// </summary>
        public virtual void AddLineValidation()
        {
        }
        #endregion

        #region Xslt Validation        

        public virtual void GenXsltValidation()
        {
        }
        /// <summary>
        /// List Element : Name , Error Message, Link Box
        /// </summary>
        /// <param name="resultMessages"></param>
        public virtual void XsltValidation(ResultMessageCollection resultMessages)
        {
        }

        #endregion

        #region Save & Load

        public static FunctionBox GetFunctionBox(FunctionBoxInfo info)
        {
            // info.Type must be a class name in this namespace. Type.GetType without an assembly
            // name searches only the calling assembly and the core library, and returns null when
            // nothing matches, which makes CreateInstance throw.
            Type funcType = Type.GetType("Evnevia.UI.Controls.MapControls.FunctionBoxes." + info.Type);
            FunctionBox box = (FunctionBox)Activator.CreateInstance(funcType);
            // The function name is set before SetImage because SetImage builds the icon resource
            // name from it.
            box.strFunctionName = info.Type;

            // A null Sequence or Content keeps the constructor defaults, such as the "0" that the
            // decimal box sets.
            if (info.Sequence != null)
                box.Seq = info.Sequence;

            box.SetImage();

            if (info.Content != null)
            {
                box.ConstantValue = info.Content;
            }
            return box;
        }

        /// <summary>
        /// Load Only!!
        /// </summary>
        public virtual void SetSequence()
        {
            //設定Sequence
            if (this.sourcePoint != null)
            {
                // An empty sequence leaves the current line order untouched.
                if (this.strSeq != string.Empty)
                {
                    string resultString = this.strSeq;
                    // A saved Seq of "a_b_c" yields the ids a, b and c, which are looked up among
                    // the current source lines in that order.
                    string[] newLineIDs = resultString.Split('_');

                    ArrayList newLines = new ArrayList();
                    foreach (string strid in newLineIDs)
                        newLines.Add(this.GetSourceLines()[strid]);

                    // The lines were gathered into a separate list first, so clearing the
                    // collection does not lose the objects being re-added in saved order.
                    this.GetSourceLines().Clear();

                    foreach (LineControl line in newLines)
                        this.GetSourceLines().Add(line);
                }
            }
        }

        public void SetImage()
        {
            // The resource name is the fixed prefix plus strFunctionName plus ".ico". If no such
            // resource is embedded, the stream is null and the Icon constructor throws.
            Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evnevia.UI.Controls.MapControls.FunctionBoxButtons." + this.strFunctionName + ".ico");

            Icon myIcon = new Icon(myStream);
            this.Image = myIcon.ToBitmap();
        }

        public virtual FunctionBoxInfo GetFunctionBoxInfo()
        {
            FunctionBoxInfo info = new FunctionBoxInfo();
            info.Name = this.strName;
            info.Type = this.strFunctionName;
            // Left and Top are relative to the parent control.
            info.X = this.Left;
            info.Y = this.Top;
            // Spaces are saved as "&nbsp" with no semicolon; GetFunctionBox assigns Content back
            // unchanged.
            info.Content = ConstantValue.Replace(" ", "&nbsp");

            //Source Sequence
            if (this.sourcePoint != null)
            {
                string strSeq = string.Empty;
                LineControlCollection lcc = this.GetSourceLines();

                // Ids are joined with underscores in the current line order, so three source lines
                // with ids X, Y and Z give "X_Y_Z", which SetSequence splits back on load.
                for (int i = 0; i < lcc.Count; i++)
                {
                    if (i > 0) strSeq += "_";
                    strSeq += lcc[i].Id.ToString();
                }

                // Sequence is not assigned when the box has no left point.
                info.Sequence = strSeq;
            }

            return info;
        }


        #endregion

        /// <summary>
        /// Arrow keys normally move focus between controls. Here they are raised as KeyDown on the
        /// box and reported as handled, so the box's key handlers receive them instead.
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
                default:
                    return base.ProcessDialogKey(keyData);
            }
        }

        #region Event Handler

        /// <summary>
        /// Needs the box to sit on a MapperPanel and be registered in its FunctionPointAdapter.
        /// Each line on either side goes through LineControlsAdapter.RemoveLine, then that point
        /// control leaves the panel, and finally the map point is unregistered. The box control
        /// itself is not removed here.
        /// </summary>
        public virtual void OnDelete(object sender)
        {
            FunctionPoint point = (FunctionPoint)this.MapperPanel.FunctionPointAdapter.MapPoints.GetMapPoint(this);

            LineControl[] lines;
            LinePoint source = point.SourcePoint;

            if (source != null)
            {
                lines = source.Lines.GetLineControlArray();
                foreach (LineControl line in lines)
                    this.MapperPanel.LineControlsAdapter.RemoveLine(line);

                this.MapperPanel.Controls.Remove(source);
            }

            LinePoint target = point.TargetPoint;
            if (target != null)
            {
                lines = target.Lines.GetLineControlArray();
                foreach (LineControl line in lines)
                    this.MapperPanel.LineControlsAdapter.RemoveLine(line);

                this.MapperPanel.Controls.Remove(target);
            }

            this.MapperPanel.FunctionPointAdapter.MapPoints.Remove(point);
        }

        #endregion
        //屬性三:FunctionBox移動時,線也會跟著重繪
        #region OnLocationChanged

        protected override void OnLocationChanged(EventArgs e)
        {
            // Nothing extra happens until the box is on a MapperPanel and registered; after that,
            // every move repositions its line points so they follow the box.
            if (this.MapperPanel != null)
            {
                FunctionPoint point = (FunctionPoint)this.MapperPanel.FunctionPointAdapter.MapPoints.GetMapPoint(this);
                if (point != null)
                    this.MapperPanel.FunctionPointAdapter.RePosition(point);
            }

            base.OnLocationChanged(e);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Base handling runs first, and line points are created only when there is a new
            // parent, so each move to another non-null parent calls AddLinePoints again.
            base.OnParentChanged(e);
            if (this.Parent != null)
                this.AddLinePoints();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // On a double click the property form opens modally, and base mouse handling runs only
            // after the form closes.
            if (e.Clicks == 2)
                this.PopForm();

            base.OnMouseDown(e);
        }

        #endregion
    }
}
