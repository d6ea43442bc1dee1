/*
 * Builds a Windows Forms tool panel of function-box buttons grouped into six titled inner panels:
 * maths, values, strings, date-time, logic and conditions. The constructor runs
 * InitializeComponent, which creates each button and label and sets the button's FunctionBox type,
 * function name and icon name. It then places each pair in its inner panel and stacks the panels
 * with top docking. Layout is suspended during this and resumed once at the end.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Evnevia.UI.Controls.ToolPanels;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxButtons {
    /// <summary>
    /// From top to bottom the panels run Maths, Value, String, Date-Time, Logical, Condition.
    /// InitializeComponent adds them in reverse because the last top-docked control added takes the
    /// topmost slot.
    /// </summary>
    public class FunctionBoxButtonPanel : ToolPanel {
        /// <summary>
        /// Each button is paired with a label on the same row, with the button at x=4 and the label
        /// at x=24 or 28. Rows step 24 pixels down from y=24 inside the owning inner panel.
        /// </summary>
        private FunctionBoxButton functionBoxButtonAdd;
        private System.Windows.Forms.Label lblAdd;
        private FunctionBoxButton functionBoxButtonSubtract;
        private System.Windows.Forms.Label lblSubtract;
        private FunctionBoxButton functionBoxButtonMultiply;
        private System.Windows.Forms.Label lblMultiply;
        private FunctionBoxButton functionBoxButtonDivide;
        private System.Windows.Forms.Label lblDivide;
        private FunctionBoxButton functionBoxButtonCeiling;
        private System.Windows.Forms.Label lblCeiling;
        private FunctionBoxButton functionBoxButtonFloor;
        private System.Windows.Forms.Label lblFloor;
        private FunctionBoxButton functionBoxButtonRound;
        private System.Windows.Forms.Label lblRound;
        private FunctionBoxButton functionBoxButtonModulus;
        private System.Windows.Forms.Label lblModulus;
        private System.Windows.Forms.Label lblInteger;
        private FunctionBoxButton functionBoxButtonInteger;
        private FunctionBoxButton functionBoxButtonDecimal;
        private System.Windows.Forms.Label lblDecimal;
        private FunctionBoxButton functionBoxButtonString;
        private System.Windows.Forms.Label lblString;
        private FunctionBoxButton functionBoxButtonStringConCat;
        private System.Windows.Forms.Label lblConcat;
        private FunctionBoxButton functionBoxButtonSubString;
        private System.Windows.Forms.Label lblSubString;
        private System.Windows.Forms.Label lblStringLength;
        private FunctionBoxButton functionBoxButtonLength;
        private FunctionBoxButton functionBoxButtonUpperCase;
        private System.Windows.Forms.Label lblUpper;
        private FunctionBoxButton functionBoxButtonLower;
        private System.Windows.Forms.Label lblLower;
        private FunctionBoxButton functionBoxButtonLogicAnd;
        private System.Windows.Forms.Label lblLogicAnd;
        private FunctionBoxButton functionBoxButtonLogicOr;
        private System.Windows.Forms.Label lblLogicOr;
        private FunctionBoxButton functionBoxButtonLogicNot;
        private System.Windows.Forms.Label lblLogicNot;
        private FunctionBoxButton functionBoxButtonLogicEqual;
        private System.Windows.Forms.Label lblLogicEqual;
        private System.Windows.Forms.Label lblLogicNotEqual;
        private System.Windows.Forms.Label lblLogicGreater;
        private System.Windows.Forms.Label lblGreaterOrEqual;
        private FunctionBoxButton functionBoxButtonLogicNotEqual;
        private FunctionBoxButton functionBoxButtonLogicGreater;
        private FunctionBoxButton functionBoxButtonLogicGreaterOrEaual;
        private FunctionBoxButton functionBoxButtonLogicLess;
        private System.Windows.Forms.Label lblLogicLess;
        private FunctionBoxButton functionBoxButtonLogicLessOrEqual;
        private System.Windows.Forms.Label lblLogicLessOrEqual;
        private FunctionBoxButton functionBoxButtonAddDate;
        private System.Windows.Forms.Label lblAddDate;
        private FunctionBoxButton functionBoxButtonAddDateByDay;
        private System.Windows.Forms.Label lblAddDateByDay;
        private FunctionBoxButton functionBoxButtonSubtractDateByDay;
        private System.Windows.Forms.Label lblSubtractDateByDay;
        private FunctionBoxButton functionBoxButtonSubtractDateByDate;
        private System.Windows.Forms.Label lblSubtractDateByDate;
        private FunctionBoxButton functionBoxButtonIf;
        private System.Windows.Forms.Label lblIf;
        /// <summary>
        /// The heights add up to the control's own height of 748. The Date-Time panel starts open
        /// at 648 and the other five start closed at 20 each, so 5×20+648=748.
        /// </summary>
        private ToolInnerPanel toolInnerPanelMaths;
        private ToolInnerPanel toolInnerPanelValue;
        private ToolInnerPanel toolInnerPanelString;
        private ToolInnerPanel toolInnerPanelLogical;
        private ToolInnerPanel toolInnerPanelDateTime;
        private ToolInnerPanel toolInnerPanelCondition;
        private FunctionBoxButton functionBoxButtonAddDateTimeByDay;
        private System.Windows.Forms.Label lblAddDateTimeByDay;
        private FunctionBoxButton functionBoxButtonSubtractDateTimeByDay;
        private System.Windows.Forms.Label lblSubtractDateTimeByDay;
        /// <summary>
        /// It carries the function name for subtracting a date-time by date and reuses the
        /// date-by-date icon name. It sits on the y=144 row of the Date-Time panel beside
        /// lblSubtractDateTimeByDate.
        /// </summary>
        private FunctionBoxButton functionBoxButton1;
        private System.Windows.Forms.Label lblSubtractDateTimeByDate;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it unless
        /// other code fills it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public FunctionBoxButtonPanel() {
            // This must run first, because every control field stays null until
            // InitializeComponent creates it.
            InitializeComponent();
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The container is released only on an explicit Dispose call, not from the finalizer
            // path.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // The base Control dispose also disposes the child controls added to Controls.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FunctionBoxButtonPanel));
            this.lblMultiply = new System.Windows.Forms.Label();
            this.functionBoxButtonMultiply = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblSubtract = new System.Windows.Forms.Label();
            this.functionBoxButtonSubtract = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.functionBoxButtonAdd = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblAdd = new System.Windows.Forms.Label();
            this.functionBoxButtonDivide = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblDivide = new System.Windows.Forms.Label();
            this.functionBoxButtonCeiling = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblCeiling = new System.Windows.Forms.Label();
            this.functionBoxButtonFloor = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblFloor = new System.Windows.Forms.Label();
            this.functionBoxButtonRound = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblRound = new System.Windows.Forms.Label();
            this.functionBoxButtonModulus = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblModulus = new System.Windows.Forms.Label();
            this.lblInteger = new System.Windows.Forms.Label();
            this.functionBoxButtonInteger = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.functionBoxButtonDecimal = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblDecimal = new System.Windows.Forms.Label();
            this.functionBoxButtonString = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblString = new System.Windows.Forms.Label();
            this.functionBoxButtonStringConCat = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblConcat = new System.Windows.Forms.Label();
            this.functionBoxButtonSubString = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblSubString = new System.Windows.Forms.Label();
            this.functionBoxButtonLength = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblStringLength = new System.Windows.Forms.Label();
            this.functionBoxButtonUpperCase = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblUpper = new System.Windows.Forms.Label();
            this.functionBoxButtonLower = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLower = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicAnd = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicAnd = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicOr = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicOr = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicNot = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicNot = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicEqual = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicEqual = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicNotEqual = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicNotEqual = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicGreater = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicGreater = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicGreaterOrEaual = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblGreaterOrEqual = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicLess = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicLess = new System.Windows.Forms.Label();
            this.functionBoxButtonLogicLessOrEqual = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblLogicLessOrEqual = new System.Windows.Forms.Label();
            this.functionBoxButtonAddDate = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblAddDate = new System.Windows.Forms.Label();
            this.functionBoxButtonAddDateByDay = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblAddDateByDay = new System.Windows.Forms.Label();
            this.functionBoxButtonSubtractDateByDay = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblSubtractDateByDay = new System.Windows.Forms.Label();
            this.functionBoxButtonSubtractDateByDate = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblSubtractDateByDate = new System.Windows.Forms.Label();
            this.functionBoxButtonIf = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblIf = new System.Windows.Forms.Label();
            this.toolInnerPanelMaths = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.toolInnerPanelValue = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.toolInnerPanelString = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.toolInnerPanelLogical = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.toolInnerPanelDateTime = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.lblSubtractDateTimeByDate = new System.Windows.Forms.Label();
            this.functionBoxButton1 = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblSubtractDateTimeByDay = new System.Windows.Forms.Label();
            this.functionBoxButtonSubtractDateTimeByDay = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.lblAddDateTimeByDay = new System.Windows.Forms.Label();
            this.functionBoxButtonAddDateTimeByDay = new Evnevia.UI.Controls.MapControls.FunctionBoxButtons.FunctionBoxButton();
            this.toolInnerPanelCondition = new Evnevia.UI.Controls.ToolPanels.ToolInnerPanel();
            this.toolInnerPanelMaths.SuspendLayout();
            this.toolInnerPanelValue.SuspendLayout();
            this.toolInnerPanelString.SuspendLayout();
            this.toolInnerPanelLogical.SuspendLayout();
            this.toolInnerPanelDateTime.SuspendLayout();
            this.toolInnerPanelCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMultiply
            // 
            this.lblMultiply.Location = new System.Drawing.Point(28, 72);
            this.lblMultiply.Name = "lblMultiply";
            this.lblMultiply.Size = new System.Drawing.Size(92, 23);
            this.lblMultiply.TabIndex = 4;
            this.lblMultiply.Text = "Multiply";
            this.lblMultiply.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonMultiply
            // 
            this.functionBoxButtonMultiply.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonMultiply.CurrentType = "FunctionBox";
            this.functionBoxButtonMultiply.FunctionName = "CalculationMultiplyFunctionBox";
            this.functionBoxButtonMultiply.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonMultiply.Image")));
            this.functionBoxButtonMultiply.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.functionBoxButtonMultiply.ImageName = "CalculationMultiplyFunctionBox.ico";
            this.functionBoxButtonMultiply.Location = new System.Drawing.Point(4, 72);
            this.functionBoxButtonMultiply.Name = "functionBoxButtonMultiply";
            this.functionBoxButtonMultiply.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonMultiply.TabIndex = 3;
            // 
            // lblSubtract
            // 
            this.lblSubtract.Location = new System.Drawing.Point(28, 48);
            this.lblSubtract.Name = "lblSubtract";
            this.lblSubtract.Size = new System.Drawing.Size(92, 23);
            this.lblSubtract.TabIndex = 2;
            this.lblSubtract.Text = "Subtract";
            this.lblSubtract.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonSubtract
            // 
            this.functionBoxButtonSubtract.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonSubtract.CurrentType = "FunctionBox";
            this.functionBoxButtonSubtract.FunctionName = "CalculationSubstractFunctionBox";
            this.functionBoxButtonSubtract.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonSubtract.Image")));
            this.functionBoxButtonSubtract.ImageName = "CalculationSubstractFunctionBox.ico";
            this.functionBoxButtonSubtract.Location = new System.Drawing.Point(4, 48);
            this.functionBoxButtonSubtract.Name = "functionBoxButtonSubtract";
            this.functionBoxButtonSubtract.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonSubtract.TabIndex = 1;
            // 
            // functionBoxButtonAdd
            // 
            this.functionBoxButtonAdd.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonAdd.CurrentType = "FunctionBox";
            this.functionBoxButtonAdd.FunctionName = "CalculationAddFunctionBox";
            this.functionBoxButtonAdd.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonAdd.Image")));
            this.functionBoxButtonAdd.ImageName = "CalculationAddFunctionBox.ico";
            this.functionBoxButtonAdd.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonAdd.Name = "functionBoxButtonAdd";
            this.functionBoxButtonAdd.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonAdd.TabIndex = 0;
            // 
            // lblAdd
            // 
            this.lblAdd.Location = new System.Drawing.Point(28, 24);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(92, 23);
            this.lblAdd.TabIndex = 0;
            this.lblAdd.Text = "Add";
            this.lblAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonDivide
            // 
            this.functionBoxButtonDivide.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonDivide.CurrentType = "FunctionBox";
            this.functionBoxButtonDivide.FunctionName = "CalculationDivideFunctionBox";
            this.functionBoxButtonDivide.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonDivide.Image")));
            this.functionBoxButtonDivide.ImageName = "CalculationDivideFunctionBox.ico";
            this.functionBoxButtonDivide.Location = new System.Drawing.Point(4, 96);
            this.functionBoxButtonDivide.Name = "functionBoxButtonDivide";
            this.functionBoxButtonDivide.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonDivide.TabIndex = 1;
            // 
            // lblDivide
            // 
            this.lblDivide.Location = new System.Drawing.Point(28, 96);
            this.lblDivide.Name = "lblDivide";
            this.lblDivide.Size = new System.Drawing.Size(92, 23);
            this.lblDivide.TabIndex = 0;
            this.lblDivide.Text = "Divide";
            this.lblDivide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonCeiling
            // 
            this.functionBoxButtonCeiling.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonCeiling.CurrentType = "FunctionBox";
            this.functionBoxButtonCeiling.FunctionName = "CalculationCeilingFunctionBox";
            this.functionBoxButtonCeiling.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonCeiling.Image")));
            this.functionBoxButtonCeiling.ImageName = "CalculationCeilingFunctionBox.ico";
            this.functionBoxButtonCeiling.Location = new System.Drawing.Point(4, 120);
            this.functionBoxButtonCeiling.Name = "functionBoxButtonCeiling";
            this.functionBoxButtonCeiling.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonCeiling.TabIndex = 7;
            // 
            // lblCeiling
            // 
            this.lblCeiling.Location = new System.Drawing.Point(28, 120);
            this.lblCeiling.Name = "lblCeiling";
            this.lblCeiling.Size = new System.Drawing.Size(92, 23);
            this.lblCeiling.TabIndex = 8;
            this.lblCeiling.Text = "Ceiling";
            this.lblCeiling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonFloor
            // 
            this.functionBoxButtonFloor.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonFloor.CurrentType = "FunctionBox";
            this.functionBoxButtonFloor.FunctionName = "CalculationFloorFunctionBox";
            this.functionBoxButtonFloor.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonFloor.Image")));
            this.functionBoxButtonFloor.ImageName = "CalculationFloorFunctionBox.ico";
            this.functionBoxButtonFloor.Location = new System.Drawing.Point(4, 144);
            this.functionBoxButtonFloor.Name = "functionBoxButtonFloor";
            this.functionBoxButtonFloor.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonFloor.TabIndex = 9;
            // 
            // lblFloor
            // 
            this.lblFloor.Location = new System.Drawing.Point(28, 144);
            this.lblFloor.Name = "lblFloor";
            this.lblFloor.Size = new System.Drawing.Size(92, 23);
            this.lblFloor.TabIndex = 10;
            this.lblFloor.Text = "Floor";
            this.lblFloor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonRound
            // 
            this.functionBoxButtonRound.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonRound.CurrentType = "FunctionBox";
            this.functionBoxButtonRound.FunctionName = "CalculationRoundFunctionBox";
            this.functionBoxButtonRound.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonRound.Image")));
            this.functionBoxButtonRound.ImageName = "CalculationRoundFunctionBox.ico";
            this.functionBoxButtonRound.Location = new System.Drawing.Point(4, 168);
            this.functionBoxButtonRound.Name = "functionBoxButtonRound";
            this.functionBoxButtonRound.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonRound.TabIndex = 11;
            // 
            // lblRound
            // 
            this.lblRound.Location = new System.Drawing.Point(28, 168);
            this.lblRound.Name = "lblRound";
            this.lblRound.Size = new System.Drawing.Size(92, 23);
            this.lblRound.TabIndex = 12;
            this.lblRound.Text = "Round";
            this.lblRound.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonModulus
            // 
            this.functionBoxButtonModulus.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonModulus.CurrentType = "FunctionBox";
            this.functionBoxButtonModulus.FunctionName = "CalculationModulusFunctionBox";
            this.functionBoxButtonModulus.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonModulus.Image")));
            this.functionBoxButtonModulus.ImageName = "CalculationModulusFunctionBox.ico";
            this.functionBoxButtonModulus.Location = new System.Drawing.Point(4, 192);
            this.functionBoxButtonModulus.Name = "functionBoxButtonModulus";
            this.functionBoxButtonModulus.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonModulus.TabIndex = 13;
            // 
            // lblModulus
            // 
            this.lblModulus.Location = new System.Drawing.Point(28, 192);
            this.lblModulus.Name = "lblModulus";
            this.lblModulus.Size = new System.Drawing.Size(92, 23);
            this.lblModulus.TabIndex = 0;
            this.lblModulus.Text = "Modulus";
            this.lblModulus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblInteger
            // 
            this.lblInteger.Location = new System.Drawing.Point(28, 24);
            this.lblInteger.Name = "lblInteger";
            this.lblInteger.Size = new System.Drawing.Size(92, 23);
            this.lblInteger.TabIndex = 14;
            this.lblInteger.Text = "Integer";
            this.lblInteger.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonInteger
            // 
            this.functionBoxButtonInteger.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonInteger.CurrentType = "FunctionBox";
            this.functionBoxButtonInteger.FunctionName = "CalculationIntegerFunctionBox";
            this.functionBoxButtonInteger.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonInteger.Image")));
            this.functionBoxButtonInteger.ImageName = "CalculationIntegerFunctionBox.ico";
            this.functionBoxButtonInteger.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonInteger.Name = "functionBoxButtonInteger";
            this.functionBoxButtonInteger.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonInteger.TabIndex = 0;
            // 
            // functionBoxButtonDecimal
            // 
            this.functionBoxButtonDecimal.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonDecimal.CurrentType = "FunctionBox";
            this.functionBoxButtonDecimal.FunctionName = "CalculationDecimalFunctionBox";
            this.functionBoxButtonDecimal.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonDecimal.Image")));
            this.functionBoxButtonDecimal.ImageName = "CalculationDecimalFunctionBox.ico";
            this.functionBoxButtonDecimal.Location = new System.Drawing.Point(4, 48);
            this.functionBoxButtonDecimal.Name = "functionBoxButtonDecimal";
            this.functionBoxButtonDecimal.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonDecimal.TabIndex = 17;
            // 
            // lblDecimal
            // 
            this.lblDecimal.Location = new System.Drawing.Point(28, 48);
            this.lblDecimal.Name = "lblDecimal";
            this.lblDecimal.Size = new System.Drawing.Size(92, 23);
            this.lblDecimal.TabIndex = 18;
            this.lblDecimal.Text = "Decimal";
            this.lblDecimal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonString
            // 
            this.functionBoxButtonString.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonString.CurrentType = "FunctionBox";
            this.functionBoxButtonString.FunctionName = "CalculationStringFunctionBox";
            this.functionBoxButtonString.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonString.Image")));
            this.functionBoxButtonString.ImageName = "CalculationStringFunctionBox.ico";
            this.functionBoxButtonString.Location = new System.Drawing.Point(4, 72);
            this.functionBoxButtonString.Name = "functionBoxButtonString";
            this.functionBoxButtonString.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonString.TabIndex = 20;
            // 
            // lblString
            // 
            this.lblString.Location = new System.Drawing.Point(28, 72);
            this.lblString.Name = "lblString";
            this.lblString.Size = new System.Drawing.Size(92, 23);
            this.lblString.TabIndex = 21;
            this.lblString.Text = "String";
            this.lblString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonStringConCat
            // 
            this.functionBoxButtonStringConCat.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonStringConCat.CurrentType = "FunctionBox";
            this.functionBoxButtonStringConCat.FunctionName = "CalculationStringConCatFunctionBox";
            this.functionBoxButtonStringConCat.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonStringConCat.Image")));
            this.functionBoxButtonStringConCat.ImageName = "CalculationStringConCatFunctionBox.ico";
            this.functionBoxButtonStringConCat.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonStringConCat.Name = "functionBoxButtonStringConCat";
            this.functionBoxButtonStringConCat.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonStringConCat.TabIndex = 24;
            // 
            // lblConcat
            // 
            this.lblConcat.Location = new System.Drawing.Point(28, 24);
            this.lblConcat.Name = "lblConcat";
            this.lblConcat.Size = new System.Drawing.Size(92, 23);
            this.lblConcat.TabIndex = 25;
            this.lblConcat.Text = "Concat";
            this.lblConcat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonSubString
            // 
            this.functionBoxButtonSubString.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonSubString.CurrentType = "FunctionBox";
            this.functionBoxButtonSubString.FunctionName = "CalculationStringSubStringFunctionBox";
            this.functionBoxButtonSubString.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonSubString.Image")));
            this.functionBoxButtonSubString.ImageName = "CalculationStringSubStringFunctionBox.ico";
            this.functionBoxButtonSubString.Location = new System.Drawing.Point(4, 48);
            this.functionBoxButtonSubString.Name = "functionBoxButtonSubString";
            this.functionBoxButtonSubString.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonSubString.TabIndex = 27;
            // 
            // lblSubString
            // 
            this.lblSubString.Location = new System.Drawing.Point(28, 48);
            this.lblSubString.Name = "lblSubString";
            this.lblSubString.Size = new System.Drawing.Size(92, 23);
            this.lblSubString.TabIndex = 28;
            this.lblSubString.Text = "SubString";
            this.lblSubString.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLength
            // 
            this.functionBoxButtonLength.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLength.CurrentType = "FunctionBox";
            this.functionBoxButtonLength.FunctionName = "CalculationStringLengthFunctionBox";
            this.functionBoxButtonLength.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLength.Image")));
            this.functionBoxButtonLength.ImageName = "CalculationStringLengthFunctionBox.ico";
            this.functionBoxButtonLength.Location = new System.Drawing.Point(4, 72);
            this.functionBoxButtonLength.Name = "functionBoxButtonLength";
            this.functionBoxButtonLength.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLength.TabIndex = 29;
            // 
            // lblStringLength
            // 
            this.lblStringLength.Location = new System.Drawing.Point(28, 72);
            this.lblStringLength.Name = "lblStringLength";
            this.lblStringLength.Size = new System.Drawing.Size(92, 23);
            this.lblStringLength.TabIndex = 30;
            this.lblStringLength.Text = "Length";
            this.lblStringLength.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonUpperCase
            // 
            this.functionBoxButtonUpperCase.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonUpperCase.CurrentType = "FunctionBox";
            this.functionBoxButtonUpperCase.FunctionName = "CalculationStringUpperFunctionBox";
            this.functionBoxButtonUpperCase.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonUpperCase.Image")));
            this.functionBoxButtonUpperCase.ImageName = "CalculationStringUpperFunctionBox.ico";
            this.functionBoxButtonUpperCase.Location = new System.Drawing.Point(4, 96);
            this.functionBoxButtonUpperCase.Name = "functionBoxButtonUpperCase";
            this.functionBoxButtonUpperCase.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonUpperCase.TabIndex = 31;
            // 
            // lblUpper
            // 
            this.lblUpper.Location = new System.Drawing.Point(28, 96);
            this.lblUpper.Name = "lblUpper";
            this.lblUpper.Size = new System.Drawing.Size(92, 23);
            this.lblUpper.TabIndex = 33;
            this.lblUpper.Text = "Upper Case";
            this.lblUpper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLower
            // 
            this.functionBoxButtonLower.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLower.CurrentType = "FunctionBox";
            this.functionBoxButtonLower.FunctionName = "CalculationStringLowerFunctionBox";
            this.functionBoxButtonLower.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLower.Image")));
            this.functionBoxButtonLower.ImageName = "CalculationStringLowerFunctionBox.ico";
            this.functionBoxButtonLower.Location = new System.Drawing.Point(4, 120);
            this.functionBoxButtonLower.Name = "functionBoxButtonLower";
            this.functionBoxButtonLower.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLower.TabIndex = 34;
            // 
            // lblLower
            // 
            this.lblLower.Location = new System.Drawing.Point(28, 120);
            this.lblLower.Name = "lblLower";
            this.lblLower.Size = new System.Drawing.Size(92, 23);
            this.lblLower.TabIndex = 35;
            this.lblLower.Text = "Lower Case";
            this.lblLower.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicAnd
            // 
            this.functionBoxButtonLogicAnd.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicAnd.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicAnd.FunctionName = "CalculationLogicalAndFunctionBox";
            this.functionBoxButtonLogicAnd.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicAnd.Image")));
            this.functionBoxButtonLogicAnd.ImageName = "CalculationLogicalAndFunctionBox.ico";
            this.functionBoxButtonLogicAnd.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonLogicAnd.Name = "functionBoxButtonLogicAnd";
            this.functionBoxButtonLogicAnd.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicAnd.TabIndex = 36;
            // 
            // lblLogicAnd
            // 
            this.lblLogicAnd.Location = new System.Drawing.Point(24, 24);
            this.lblLogicAnd.Name = "lblLogicAnd";
            this.lblLogicAnd.Size = new System.Drawing.Size(92, 23);
            this.lblLogicAnd.TabIndex = 41;
            this.lblLogicAnd.Text = "And";
            this.lblLogicAnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicOr
            // 
            this.functionBoxButtonLogicOr.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicOr.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicOr.FunctionName = "CalculationLogicalOrFunctionBox";
            this.functionBoxButtonLogicOr.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicOr.Image")));
            this.functionBoxButtonLogicOr.ImageName = "CalculationLogicalOrFunctionBox.ico";
            this.functionBoxButtonLogicOr.Location = new System.Drawing.Point(4, 48);
            this.functionBoxButtonLogicOr.Name = "functionBoxButtonLogicOr";
            this.functionBoxButtonLogicOr.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicOr.TabIndex = 40;
            // 
            // lblLogicOr
            // 
            this.lblLogicOr.Location = new System.Drawing.Point(24, 48);
            this.lblLogicOr.Name = "lblLogicOr";
            this.lblLogicOr.Size = new System.Drawing.Size(92, 23);
            this.lblLogicOr.TabIndex = 41;
            this.lblLogicOr.Text = "Or";
            this.lblLogicOr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicNot
            // 
            this.functionBoxButtonLogicNot.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicNot.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicNot.FunctionName = "CalculationLogicalNotFunctionBox";
            this.functionBoxButtonLogicNot.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicNot.Image")));
            this.functionBoxButtonLogicNot.ImageName = "CalculationLogicalNotFunctionBox.ico";
            this.functionBoxButtonLogicNot.Location = new System.Drawing.Point(4, 72);
            this.functionBoxButtonLogicNot.Name = "functionBoxButtonLogicNot";
            this.functionBoxButtonLogicNot.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicNot.TabIndex = 42;
            // 
            // lblLogicNot
            // 
            this.lblLogicNot.Location = new System.Drawing.Point(24, 72);
            this.lblLogicNot.Name = "lblLogicNot";
            this.lblLogicNot.Size = new System.Drawing.Size(92, 23);
            this.lblLogicNot.TabIndex = 1;
            this.lblLogicNot.Text = "Not";
            this.lblLogicNot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicEqual
            // 
            this.functionBoxButtonLogicEqual.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicEqual.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicEqual.FunctionName = "CalculationLogicalEqualFunctionBox";
            this.functionBoxButtonLogicEqual.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicEqual.Image")));
            this.functionBoxButtonLogicEqual.ImageName = "CalculationLogicalEqualFunctionBox.ico";
            this.functionBoxButtonLogicEqual.Location = new System.Drawing.Point(4, 96);
            this.functionBoxButtonLogicEqual.Name = "functionBoxButtonLogicEqual";
            this.functionBoxButtonLogicEqual.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicEqual.TabIndex = 43;
            // 
            // lblLogicEqual
            // 
            this.lblLogicEqual.Location = new System.Drawing.Point(24, 96);
            this.lblLogicEqual.Name = "lblLogicEqual";
            this.lblLogicEqual.Size = new System.Drawing.Size(92, 23);
            this.lblLogicEqual.TabIndex = 44;
            this.lblLogicEqual.Text = "Equal";
            this.lblLogicEqual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicNotEqual
            // 
            this.functionBoxButtonLogicNotEqual.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicNotEqual.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicNotEqual.FunctionName = "CalculationLogicalNotEqualFunctionBox";
            this.functionBoxButtonLogicNotEqual.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicNotEqual.Image")));
            this.functionBoxButtonLogicNotEqual.ImageName = "CalculationLogicalNotEqualFunctionBox.ico";
            this.functionBoxButtonLogicNotEqual.Location = new System.Drawing.Point(4, 120);
            this.functionBoxButtonLogicNotEqual.Name = "functionBoxButtonLogicNotEqual";
            this.functionBoxButtonLogicNotEqual.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicNotEqual.TabIndex = 45;
            // 
            // lblLogicNotEqual
            // 
            this.lblLogicNotEqual.Location = new System.Drawing.Point(24, 120);
            this.lblLogicNotEqual.Name = "lblLogicNotEqual";
            this.lblLogicNotEqual.Size = new System.Drawing.Size(92, 23);
            this.lblLogicNotEqual.TabIndex = 46;
            this.lblLogicNotEqual.Text = "Not Equal";
            this.lblLogicNotEqual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicGreater
            // 
            this.functionBoxButtonLogicGreater.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicGreater.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicGreater.FunctionName = "CalculationLogicalGreaterFunctionBox";
            this.functionBoxButtonLogicGreater.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicGreater.Image")));
            this.functionBoxButtonLogicGreater.ImageName = "CalculationLogicalGreaterFunctionBox.ico";
            this.functionBoxButtonLogicGreater.Location = new System.Drawing.Point(4, 144);
            this.functionBoxButtonLogicGreater.Name = "functionBoxButtonLogicGreater";
            this.functionBoxButtonLogicGreater.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicGreater.TabIndex = 47;
            // 
            // lblLogicGreater
            // 
            this.lblLogicGreater.Location = new System.Drawing.Point(24, 144);
            this.lblLogicGreater.Name = "lblLogicGreater";
            this.lblLogicGreater.Size = new System.Drawing.Size(92, 23);
            this.lblLogicGreater.TabIndex = 48;
            this.lblLogicGreater.Text = "Greater";
            this.lblLogicGreater.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicGreaterOrEaual
            // 
            this.functionBoxButtonLogicGreaterOrEaual.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicGreaterOrEaual.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicGreaterOrEaual.FunctionName = "CalculationLogicalGreaterOrEqualFunctionBox";
            this.functionBoxButtonLogicGreaterOrEaual.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicGreaterOrEaual.Image")));
            this.functionBoxButtonLogicGreaterOrEaual.ImageName = "CalculationLogicalGreaterOrEqualFunctionBox.ico";
            this.functionBoxButtonLogicGreaterOrEaual.Location = new System.Drawing.Point(4, 168);
            this.functionBoxButtonLogicGreaterOrEaual.Name = "functionBoxButtonLogicGreaterOrEaual";
            this.functionBoxButtonLogicGreaterOrEaual.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicGreaterOrEaual.TabIndex = 49;
            // 
            // lblGreaterOrEqual
            // 
            this.lblGreaterOrEqual.Location = new System.Drawing.Point(24, 168);
            this.lblGreaterOrEqual.Name = "lblGreaterOrEqual";
            this.lblGreaterOrEqual.Size = new System.Drawing.Size(120, 23);
            this.lblGreaterOrEqual.TabIndex = 50;
            this.lblGreaterOrEqual.Text = "Greater Or Equal";
            this.lblGreaterOrEqual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicLess
            // 
            this.functionBoxButtonLogicLess.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicLess.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicLess.FunctionName = "CalculationLogicalLessFunctionBox";
            this.functionBoxButtonLogicLess.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicLess.Image")));
            this.functionBoxButtonLogicLess.ImageName = "CalculationLogicalLessFunctionBox.ico";
            this.functionBoxButtonLogicLess.Location = new System.Drawing.Point(4, 192);
            this.functionBoxButtonLogicLess.Name = "functionBoxButtonLogicLess";
            this.functionBoxButtonLogicLess.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicLess.TabIndex = 51;
            // 
            // lblLogicLess
            // 
            this.lblLogicLess.Location = new System.Drawing.Point(24, 192);
            this.lblLogicLess.Name = "lblLogicLess";
            this.lblLogicLess.Size = new System.Drawing.Size(92, 23);
            this.lblLogicLess.TabIndex = 52;
            this.lblLogicLess.Text = "Less";
            this.lblLogicLess.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonLogicLessOrEqual
            // 
            this.functionBoxButtonLogicLessOrEqual.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonLogicLessOrEqual.CurrentType = "FunctionBox";
            this.functionBoxButtonLogicLessOrEqual.FunctionName = "CalculationLogicalLessOrEqualFunctionBox";
            this.functionBoxButtonLogicLessOrEqual.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonLogicLessOrEqual.Image")));
            this.functionBoxButtonLogicLessOrEqual.ImageName = "CalculationLogicalLessOrEqualFunctionBox.ico";
            this.functionBoxButtonLogicLessOrEqual.Location = new System.Drawing.Point(4, 216);
            this.functionBoxButtonLogicLessOrEqual.Name = "functionBoxButtonLogicLessOrEqual";
            this.functionBoxButtonLogicLessOrEqual.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonLogicLessOrEqual.TabIndex = 53;
            // 
            // lblLogicLessOrEqual
            // 
            this.lblLogicLessOrEqual.Location = new System.Drawing.Point(24, 216);
            this.lblLogicLessOrEqual.Name = "lblLogicLessOrEqual";
            this.lblLogicLessOrEqual.Size = new System.Drawing.Size(92, 23);
            this.lblLogicLessOrEqual.TabIndex = 54;
            this.lblLogicLessOrEqual.Text = "Less Or Equal";
            this.lblLogicLessOrEqual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonAddDate
            // 
            this.functionBoxButtonAddDate.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonAddDate.CurrentType = "FunctionBox";
            this.functionBoxButtonAddDate.FunctionName = "CalculationAddDateFunctionBox";
            this.functionBoxButtonAddDate.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonAddDate.Image")));
            this.functionBoxButtonAddDate.ImageName = "CalculationAddDateFunctionBox.ico";
            this.functionBoxButtonAddDate.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonAddDate.Name = "functionBoxButtonAddDate";
            this.functionBoxButtonAddDate.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonAddDate.TabIndex = 36;
            // 
            // lblAddDate
            // 
            this.lblAddDate.Location = new System.Drawing.Point(24, 24);
            this.lblAddDate.Name = "lblAddDate";
            this.lblAddDate.Size = new System.Drawing.Size(92, 23);
            this.lblAddDate.TabIndex = 37;
            this.lblAddDate.Text = "Add Date";
            this.lblAddDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonAddDateByDay
            // 
            this.functionBoxButtonAddDateByDay.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonAddDateByDay.CurrentType = "FunctionBox";
            this.functionBoxButtonAddDateByDay.FunctionName = "CalculationAddDateByDayFunctionBox";
            this.functionBoxButtonAddDateByDay.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonAddDateByDay.Image")));
            this.functionBoxButtonAddDateByDay.ImageName = "CalculationAddDateByDayFunctionBox.ico";
            this.functionBoxButtonAddDateByDay.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonAddDateByDay.Name = "functionBoxButtonAddDateByDay";
            this.functionBoxButtonAddDateByDay.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonAddDateByDay.TabIndex = 36;
            // 
            // lblAddDateByDay
            // 
            this.lblAddDateByDay.Location = new System.Drawing.Point(24, 24);
            this.lblAddDateByDay.Name = "lblAddDateByDay";
            this.lblAddDateByDay.Size = new System.Drawing.Size(160, 16);
            this.lblAddDateByDay.TabIndex = 37;
            this.lblAddDateByDay.Text = "Add Date By Day";
            this.lblAddDateByDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonSubtractDateByDay
            // 
            this.functionBoxButtonSubtractDateByDay.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonSubtractDateByDay.CurrentType = "FunctionBox";
            this.functionBoxButtonSubtractDateByDay.FunctionName = "CalculationSubtractDateByDayFunctionBox";
            this.functionBoxButtonSubtractDateByDay.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonSubtractDateByDay.Image")));
            this.functionBoxButtonSubtractDateByDay.ImageName = "CalculationSubtractDateByDayFunctionBox.ico";
            this.functionBoxButtonSubtractDateByDay.Location = new System.Drawing.Point(4, 48);
            this.functionBoxButtonSubtractDateByDay.Name = "functionBoxButtonSubtractDateByDay";
            this.functionBoxButtonSubtractDateByDay.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonSubtractDateByDay.TabIndex = 36;
            // 
            // lblSubtractDateByDay
            // 
            this.lblSubtractDateByDay.Location = new System.Drawing.Point(24, 48);
            this.lblSubtractDateByDay.Name = "lblSubtractDateByDay";
            this.lblSubtractDateByDay.Size = new System.Drawing.Size(152, 16);
            this.lblSubtractDateByDay.TabIndex = 37;
            this.lblSubtractDateByDay.Text = "Subtract Date By Day";
            this.lblSubtractDateByDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonSubtractDateByDate
            // 
            this.functionBoxButtonSubtractDateByDate.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonSubtractDateByDate.CurrentType = "FunctionBox";
            this.functionBoxButtonSubtractDateByDate.FunctionName = "CalculationSubtractDateByDateFunctionBox";
            this.functionBoxButtonSubtractDateByDate.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonSubtractDateByDate.Image")));
            this.functionBoxButtonSubtractDateByDate.ImageName = "CalculationSubtractDateByDateFunctionBox.ico";
            this.functionBoxButtonSubtractDateByDate.Location = new System.Drawing.Point(4, 72);
            this.functionBoxButtonSubtractDateByDate.Name = "functionBoxButtonSubtractDateByDate";
            this.functionBoxButtonSubtractDateByDate.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonSubtractDateByDate.TabIndex = 36;
            // 
            // lblSubtractDateByDate
            // 
            this.lblSubtractDateByDate.Location = new System.Drawing.Point(24, 72);
            this.lblSubtractDateByDate.Name = "lblSubtractDateByDate";
            this.lblSubtractDateByDate.Size = new System.Drawing.Size(160, 16);
            this.lblSubtractDateByDate.TabIndex = 37;
            this.lblSubtractDateByDate.Text = "Subtract Date By Date";
            this.lblSubtractDateByDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonIf
            // 
            this.functionBoxButtonIf.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonIf.CurrentType = "FunctionBox";
            this.functionBoxButtonIf.FunctionName = "CalculationIfFunctionBox";
            this.functionBoxButtonIf.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonIf.Image")));
            this.functionBoxButtonIf.ImageName = "CalculationIfFunctionBox.ico";
            this.functionBoxButtonIf.Location = new System.Drawing.Point(4, 24);
            this.functionBoxButtonIf.Name = "functionBoxButtonIf";
            this.functionBoxButtonIf.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonIf.TabIndex = 55;
            // 
            // lblIf
            // 
            this.lblIf.Location = new System.Drawing.Point(28, 24);
            this.lblIf.Name = "lblIf";
            this.lblIf.Size = new System.Drawing.Size(92, 23);
            this.lblIf.TabIndex = 56;
            this.lblIf.Text = "If";
            this.lblIf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolInnerPanelMaths
            // 
            this.toolInnerPanelMaths.AllowDrop = true;
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonAdd);
            this.toolInnerPanelMaths.Controls.Add(this.lblAdd);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonDivide);
            this.toolInnerPanelMaths.Controls.Add(this.lblDivide);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonCeiling);
            this.toolInnerPanelMaths.Controls.Add(this.lblCeiling);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonFloor);
            this.toolInnerPanelMaths.Controls.Add(this.lblFloor);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonRound);
            this.toolInnerPanelMaths.Controls.Add(this.lblRound);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonModulus);
            this.toolInnerPanelMaths.Controls.Add(this.lblModulus);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonSubtract);
            this.toolInnerPanelMaths.Controls.Add(this.lblSubtract);
            this.toolInnerPanelMaths.Controls.Add(this.functionBoxButtonMultiply);
            this.toolInnerPanelMaths.Controls.Add(this.lblMultiply);
            this.toolInnerPanelMaths.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelMaths.IsOpen = false;
            this.toolInnerPanelMaths.IsStartBuild = true;
            this.toolInnerPanelMaths.Location = new System.Drawing.Point(0, 0);
            this.toolInnerPanelMaths.Name = "toolInnerPanelMaths";
            this.toolInnerPanelMaths.Size = new System.Drawing.Size(200, 20);
            this.toolInnerPanelMaths.TabIndex = 0;
            this.toolInnerPanelMaths.Title = "Mathematics Function";
            // 
            // toolInnerPanelValue
            // 
            this.toolInnerPanelValue.AllowDrop = true;
            this.toolInnerPanelValue.Controls.Add(this.functionBoxButtonInteger);
            this.toolInnerPanelValue.Controls.Add(this.lblInteger);
            this.toolInnerPanelValue.Controls.Add(this.functionBoxButtonDecimal);
            this.toolInnerPanelValue.Controls.Add(this.lblDecimal);
            this.toolInnerPanelValue.Controls.Add(this.functionBoxButtonString);
            this.toolInnerPanelValue.Controls.Add(this.lblString);
            this.toolInnerPanelValue.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelValue.IsOpen = false;
            this.toolInnerPanelValue.IsStartBuild = true;
            this.toolInnerPanelValue.Location = new System.Drawing.Point(0, 20);
            this.toolInnerPanelValue.Name = "toolInnerPanelValue";
            this.toolInnerPanelValue.Size = new System.Drawing.Size(200, 20);
            this.toolInnerPanelValue.TabIndex = 0;
            this.toolInnerPanelValue.Title = "Value";
            // 
            // toolInnerPanelString
            // 
            this.toolInnerPanelString.AllowDrop = true;
            this.toolInnerPanelString.Controls.Add(this.functionBoxButtonStringConCat);
            this.toolInnerPanelString.Controls.Add(this.lblConcat);
            this.toolInnerPanelString.Controls.Add(this.functionBoxButtonSubString);
            this.toolInnerPanelString.Controls.Add(this.lblSubString);
            this.toolInnerPanelString.Controls.Add(this.functionBoxButtonLength);
            this.toolInnerPanelString.Controls.Add(this.lblStringLength);
            this.toolInnerPanelString.Controls.Add(this.functionBoxButtonUpperCase);
            this.toolInnerPanelString.Controls.Add(this.lblUpper);
            this.toolInnerPanelString.Controls.Add(this.functionBoxButtonLower);
            this.toolInnerPanelString.Controls.Add(this.lblLower);
            this.toolInnerPanelString.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelString.IsOpen = false;
            this.toolInnerPanelString.IsStartBuild = true;
            this.toolInnerPanelString.Location = new System.Drawing.Point(0, 40);
            this.toolInnerPanelString.Name = "toolInnerPanelString";
            this.toolInnerPanelString.Size = new System.Drawing.Size(200, 20);
            this.toolInnerPanelString.TabIndex = 0;
            this.toolInnerPanelString.Title = "String Function";
            // 
            // toolInnerPanelLogical
            // 
            this.toolInnerPanelLogical.AllowDrop = true;
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicOr);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicOr);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicNot);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicNot);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicEqual);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicEqual);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicNotEqual);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicNotEqual);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicGreater);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicGreater);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicGreaterOrEaual);
            this.toolInnerPanelLogical.Controls.Add(this.lblGreaterOrEqual);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicLess);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicLess);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicAnd);
            this.toolInnerPanelLogical.Controls.Add(this.functionBoxButtonLogicLessOrEqual);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicAnd);
            this.toolInnerPanelLogical.Controls.Add(this.lblLogicLessOrEqual);
            this.toolInnerPanelLogical.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelLogical.IsOpen = false;
            this.toolInnerPanelLogical.IsStartBuild = true;
            this.toolInnerPanelLogical.Location = new System.Drawing.Point(0, 708);
            this.toolInnerPanelLogical.Name = "toolInnerPanelLogical";
            this.toolInnerPanelLogical.Size = new System.Drawing.Size(200, 20);
            this.toolInnerPanelLogical.TabIndex = 1;
            this.toolInnerPanelLogical.Title = "Logical Function";
            // 
            // toolInnerPanelDateTime
            // 
            this.toolInnerPanelDateTime.AllowDrop = true;
            this.toolInnerPanelDateTime.Controls.Add(this.lblSubtractDateTimeByDate);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButton1);
            this.toolInnerPanelDateTime.Controls.Add(this.lblSubtractDateTimeByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButtonSubtractDateTimeByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.lblAddDateTimeByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButtonAddDateTimeByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButtonAddDateByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.lblAddDateByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButtonSubtractDateByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.lblSubtractDateByDay);
            this.toolInnerPanelDateTime.Controls.Add(this.functionBoxButtonSubtractDateByDate);
            this.toolInnerPanelDateTime.Controls.Add(this.lblSubtractDateByDate);
            this.toolInnerPanelDateTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.toolInnerPanelDateTime.IsOpen = true;
            this.toolInnerPanelDateTime.IsStartBuild = true;
            this.toolInnerPanelDateTime.Location = new System.Drawing.Point(0, 60);
            this.toolInnerPanelDateTime.Name = "toolInnerPanelDateTime";
            this.toolInnerPanelDateTime.Size = new System.Drawing.Size(200, 648);
            this.toolInnerPanelDateTime.TabIndex = 1;
            this.toolInnerPanelDateTime.Title = "Date-Time Function";
            // 
            // lblSubtractDateTimeByDate
            // 
            this.lblSubtractDateTimeByDate.Location = new System.Drawing.Point(24, 144);
            this.lblSubtractDateTimeByDate.Name = "lblSubtractDateTimeByDate";
            this.lblSubtractDateTimeByDate.Size = new System.Drawing.Size(160, 16);
            this.lblSubtractDateTimeByDate.TabIndex = 44;
            this.lblSubtractDateTimeByDate.Text = "Subtract DateTime By Date";
            this.lblSubtractDateTimeByDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButton1
            // 
            this.functionBoxButton1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButton1.CurrentType = "FunctionBox";
            this.functionBoxButton1.FunctionName = "CalculationSubtractDateTimeByDateFunctionBox";
            this.functionBoxButton1.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButton1.Image")));
            this.functionBoxButton1.ImageName = "CalculationSubtractDateByDateFunctionBox.ico";
            this.functionBoxButton1.Location = new System.Drawing.Point(4, 144);
            this.functionBoxButton1.Name = "functionBoxButton1";
            this.functionBoxButton1.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButton1.TabIndex = 43;
            // 
            // lblSubtractDateTimeByDay
            // 
            this.lblSubtractDateTimeByDay.Location = new System.Drawing.Point(24, 120);
            this.lblSubtractDateTimeByDay.Name = "lblSubtractDateTimeByDay";
            this.lblSubtractDateTimeByDay.Size = new System.Drawing.Size(152, 16);
            this.lblSubtractDateTimeByDay.TabIndex = 42;
            this.lblSubtractDateTimeByDay.Text = "Subtract DateTime By Day";
            this.lblSubtractDateTimeByDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonSubtractDateTimeByDay
            // 
            this.functionBoxButtonSubtractDateTimeByDay.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonSubtractDateTimeByDay.CurrentType = "FunctionBox";
            this.functionBoxButtonSubtractDateTimeByDay.FunctionName = "CalculationSubtractDateTimeByDayFunctionBox";
            this.functionBoxButtonSubtractDateTimeByDay.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonSubtractDateTimeByDay.Image")));
            this.functionBoxButtonSubtractDateTimeByDay.ImageName = "CalculationSubtractDateByDayFunctionBox.ico";
            this.functionBoxButtonSubtractDateTimeByDay.Location = new System.Drawing.Point(4, 120);
            this.functionBoxButtonSubtractDateTimeByDay.Name = "functionBoxButtonSubtractDateTimeByDay";
            this.functionBoxButtonSubtractDateTimeByDay.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonSubtractDateTimeByDay.TabIndex = 41;
            // 
            // lblAddDateTimeByDay
            // 
            this.lblAddDateTimeByDay.Location = new System.Drawing.Point(24, 96);
            this.lblAddDateTimeByDay.Name = "lblAddDateTimeByDay";
            this.lblAddDateTimeByDay.Size = new System.Drawing.Size(152, 16);
            this.lblAddDateTimeByDay.TabIndex = 40;
            this.lblAddDateTimeByDay.Text = "Add DateTime By Day";
            this.lblAddDateTimeByDay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionBoxButtonAddDateTimeByDay
            // 
            this.functionBoxButtonAddDateTimeByDay.BackColor = System.Drawing.Color.CornflowerBlue;
            this.functionBoxButtonAddDateTimeByDay.CurrentType = "FunctionBox";
            this.functionBoxButtonAddDateTimeByDay.FunctionName = "CalculationAddDateTimeByDayFunctionBox";
            this.functionBoxButtonAddDateTimeByDay.Image = ((System.Drawing.Image)(resources.GetObject("functionBoxButtonAddDateTimeByDay.Image")));
            this.functionBoxButtonAddDateTimeByDay.ImageName = "CalculationAddDateByDayFunctionBox.ico";
            this.functionBoxButtonAddDateTimeByDay.Location = new System.Drawing.Point(4, 96);
            this.functionBoxButtonAddDateTimeByDay.Name = "functionBoxButtonAddDateTimeByDay";
            this.functionBoxButtonAddDateTimeByDay.Size = new System.Drawing.Size(20, 20);
            this.functionBoxButtonAddDateTimeByDay.TabIndex = 39;
            // 
            // toolInnerPanelCondition
            // 
            this.toolInnerPanelCondition.AllowDrop = true;
            this.toolInnerPanelCondition.Controls.Add(this.functionBoxButtonIf);
            this.toolInnerPanelCondition.Controls.Add(this.lblIf);
            this.toolInnerPanelCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolInnerPanelCondition.IsOpen = false;
            this.toolInnerPanelCondition.IsStartBuild = true;
            this.toolInnerPanelCondition.Location = new System.Drawing.Point(0, 728);
            this.toolInnerPanelCondition.Name = "toolInnerPanelCondition";
            this.toolInnerPanelCondition.Size = new System.Drawing.Size(200, 20);
            this.toolInnerPanelCondition.TabIndex = 0;
            this.toolInnerPanelCondition.Title = "Conditional Function";
            // 
            // FunctionBoxButtonPanel
            // 
            this.Controls.Add(this.toolInnerPanelCondition);
            this.Controls.Add(this.toolInnerPanelLogical);
            this.Controls.Add(this.toolInnerPanelDateTime);
            this.Controls.Add(this.toolInnerPanelString);
            this.Controls.Add(this.toolInnerPanelValue);
            this.Controls.Add(this.toolInnerPanelMaths);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "FunctionBoxButtonPanel";
            this.Size = new System.Drawing.Size(200, 748);
            this.toolInnerPanelMaths.ResumeLayout(false);
            this.toolInnerPanelValue.ResumeLayout(false);
            this.toolInnerPanelString.ResumeLayout(false);
            this.toolInnerPanelLogical.ResumeLayout(false);
            this.toolInnerPanelDateTime.ResumeLayout(false);
            this.toolInnerPanelCondition.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
