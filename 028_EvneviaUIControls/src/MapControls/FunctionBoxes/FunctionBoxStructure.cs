/*
 * Concrete function boxes for the mapper. FunctionBoxBoth and FunctionBoxRight decide which line
 * points a box gets when it is added to a MapperPanel, and the Calculation classes pair a
 * CalculationCallBack with a property form and with rules on line counts. AddLineValidation
 * refuses an extra source line by throwing, GenXsltValidation throws on the first broken rule, and
 * XsltValidation reports every broken rule into a ResultMessageCollection. Many subclasses inherit
 * their parent's rules and only replace the calculation in their constructor, which runs after the
 * parent's constructor has already set its own.
 */
using System;
using System.Xml;

using Evnevia.UI.Controls.MessageControls;
using Evnevia.UI.Controls.MapControls.MapperBuilder;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    public class FunctionBoxBoth : FunctionBox
    {
        public override void AddLinePoints()
        {
            // C# evaluates arguments left to right, so the left point is created and added to the
            // parent before the right one, and both exist before AddMapPoint registers them with
            // this box.
            this.MapperPanel.FunctionPointAdapter.AddMapPoint(this, this.AddLeftLinePoint(), this.AddRightLinePoint());
            base.AddLinePoints();
        }
    }

    //Calculation_funcitonname Example:Calculation_Add : CalculationCallBack  OnCalculation
    //Property Example:CalculationAddFunctionBox : FunctionBoxBoth Calculation = new Calculation_Add();
    public class CalculationLogicalFunctionBox : FunctionBoxBoth
    {
        /// <summary>
        /// Checked against the current count: with two sources attached a third is refused, while
        /// with zero or one the line is allowed. The message names the calculation through its
        /// ToString.
        /// </summary>
        public override void AddLineValidation()
        {
            if (this.SourcePoint.Lines.Count == 2)
                throw new Exception(string.Format("'{0}' function should not have more than 2 sources!", this.Calculation.ToString()));

            base.AddLineValidation();
        }

        /// <summary>
        /// Throws at the first failed rule, so a box with no sources and no targets reports only
        /// the source problem.
        /// </summary>
        public override void GenXsltValidation()
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count < 2)
                throw new Exception(string.Format("'{0}' should have at least 2 sources!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception(string.Format("'{0}' should have at least 1 target!", this.BoxName));
        }

        /// <summary>
        /// Unlike GenXsltValidation, this checks both rules and can add two messages, each tied to
        /// this box and its BoxName.
        /// </summary>
        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count < 2)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 2 sources!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 1 target!", this.BoxName));

            base.XsltValidation(resultMessages);
        }
    }

    /// <summary>
    /// A date calculation whose form uses ", " as separator and two front names, date and duration.
    /// Its line rules, including the two-source cap, come from CalculationLogicalFunctionBox.
    /// </summary>
    public class CalculationAddDateByDayFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationAddDateByDayFunctionBox()
        {
            Calculation = new Calculation_AddDateByDay();
        }
        /// <summary>
        /// Each concrete box here returns null instead of the base's unchanged node.
        /// </summary>
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc form = new FunctionBoxFormDateFunc();
            form.Text = "Add Date By Day Property";
            form.Separator = ", ";
            form.FunctionTitle = "addDateByDay";
            form.FrontNames = new string[2];
            form.FrontNames[0] = "date";
            form.FrontNames[1] = "duration";
            return form;
        }
    }

    /// <summary>
    /// Same form setup and rules as the day-based date box, with the addDate title and
    /// Calculation_AddDate.
    /// </summary>
    public class CalculationAddDateFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationAddDateFunctionBox()
        {
            Calculation = new Calculation_AddDate();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc form = new FunctionBoxFormDateFunc();
            form.Text = "Add Date Property";
            form.Separator = ", ";
            form.FunctionTitle = "addDate";
            form.FrontNames = new string[2];
            form.FrontNames[0] = "date";
            form.FrontNames[1] = "duration";
            return form;
        }
    }

    /// <summary>
    /// Same pattern, with datetime as the first front name and Calculation_AddDateTimeByDay.
    /// </summary>
    public class CalculationAddDateTimeByDayFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationAddDateTimeByDayFunctionBox()
        {
            Calculation = new Calculation_AddDateTimeByDay();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc form = new FunctionBoxFormDateFunc();
            form.Text = "Add DateTime By Day Property";
            form.Separator = ", ";
            form.FunctionTitle = "addDateTimeByDay";
            form.FrontNames = new string[2];
            form.FrontNames[0] = "datetime";
            form.FrontNames[1] = "duration";
            return form;
        }
    }

    /// <summary>
    /// Derives from FunctionBoxBoth directly, so the two-source cap of
    /// CalculationLogicalFunctionBox does not apply and FunctionBox's empty AddLineValidation
    /// accepts any number of sources. It repeats the same at-least-two-sources and
    /// at-least-one-target checks.
    /// </summary>
    public class CalculationAddFunctionBox : FunctionBoxBoth
    {
        public CalculationAddFunctionBox()
        {
            Calculation = new Calculation_Add();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormAdd form = new FunctionBoxFormAdd();
            form.Text = "Add Property";
            return form;
        }

        public override void GenXsltValidation()
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count < 2)
                throw new Exception(string.Format("'{0}' should have at least 2 sources!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception(string.Format("'{0}' should have at least 1 target!", this.BoxName));
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count < 2)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 2 sources!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 1 target!", this.BoxName));

            base.XsltValidation(resultMessages);
        }
    }

    /// <summary>
    /// A single-source box: once one source line is attached another is refused, and validation
    /// needs one source and at least one target.
    /// </summary>
    public class CalculationRoundFunctionBox : FunctionBoxBoth
    {
        public CalculationRoundFunctionBox()
        {
            Calculation = new Calculation_Round();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormRound form = new FunctionBoxFormRound();
            form.Text = "Round Property";
            return form;
        }
        public override void AddLineValidation()
        {
            // With one source present the next line is refused and with none it is allowed, so the
            // source count never exceeds 1.
            if (this.SourcePoint.Lines.Count == 1)
                throw new Exception(string.Format("'{0}' function should not have more than 1 source!", this.Calculation.ToString()));

            base.AddLineValidation();
        }

        public override void GenXsltValidation()
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count == 0)
                throw new Exception(string.Format("'{0}' should have 1 source!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception(string.Format("'{0}' should have at least 1 target!", this.BoxName));
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            //檢查Func Source Lines
            if (this.SourcePoint.Lines.Count == 0)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have 1 source!", this.BoxName));

            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 1 target!", this.BoxName));

            base.XsltValidation(resultMessages);
        }
    }

    /// <summary>
    /// Inherits the round box's single-source rules. The base constructor sets Calculation_Round
    /// first, and this constructor then replaces it with Calculation_Ceiling.
    /// </summary>
    public class CalculationCeilingFunctionBox : CalculationRoundFunctionBox
    {
        public CalculationCeilingFunctionBox()
        {
            Calculation = new Calculation_Ceiling();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormCeiling form = new FunctionBoxFormCeiling();
            form.Text = "Ceiling Property";
            return form;
        }
    }

    /// <summary>
    /// Only a right target point is created, and null is registered as the source, so SourcePoint
    /// stays null and GetSourceLines throws on these boxes.
    /// </summary>
    public class FunctionBoxRight : FunctionBox
    {
        public override void AddLinePoints()
        {
            this.MapperPanel.FunctionPointAdapter.AddMapPoint(this, null, this.AddRightLinePoint());
            base.AddLinePoints();
        }
    }

    /// <summary>
    /// A constant-value box with only an output side, so its validation looks at targets only.
    /// </summary>
    public class CalculationStringFunctionBox : FunctionBoxRight
    {
        public CalculationStringFunctionBox()
        {
            Calculation = new Calculation_Constant();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormString form = new FunctionBoxFormString();
            form.Text = "String Property";
            return form;
        }
        
        public override void GenXsltValidation()
        {
            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception(string.Format("'{0}' should have at least 1 target!", this.BoxName));
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            //檢查Func Target Lines
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, this.BoxName, string.Format("Error: '{0}' should have at least 1 target!", this.BoxName));

            base.XsltValidation(resultMessages);
        }
    }

    /// <summary>
    /// Keeps Calculation_Constant and the target-only validation, changing only the form and
    /// starting ConstantValue at "0"; GetFunctionBox overwrites that value when the saved Content
    /// is not null.
    /// </summary>
    public class CalculationDecimalFunctionBox : CalculationStringFunctionBox
    {
        public CalculationDecimalFunctionBox()
        {
            this.ConstantValue = "0";
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDecimal form = new FunctionBoxFormDecimal();
            form.Text = "Decimal Property";
            return form;
        }
    }

    /// <summary>
    /// Inherits the add box's line rules. Its constructor replaces Calculation_Add with
    /// Calculation_Divide after the parent constructor has run.
    /// </summary>
    public class CalculationDivideFunctionBox : CalculationAddFunctionBox
    {
        public CalculationDivideFunctionBox()
        {
            Calculation = new Calculation_Divide();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDivide form = new FunctionBoxFormDivide();
            form.Text = "Divide Property";
            return form;
        }
    }

    /// <summary>
    /// Like the ceiling box, it inherits the single-source rules of the round box and swaps in
    /// Calculation_Floor and its own form.
    /// </summary>
    public class CalculationFloorFunctionBox : CalculationRoundFunctionBox
    {
        public CalculationFloorFunctionBox()
        {
            Calculation = new Calculation_Floor();
        }
        public override XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormFloor form = new FunctionBoxFormFloor();
            form.Text = "Floor Property";
            return form;
        }
    }
}
