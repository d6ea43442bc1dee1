/*
 * Configures a datetime-difference function box on CalculationLogicalFunctionBox.
 * Calculation_SubtractDateTimeByDate becomes its calculation, and GetFunctionBoxForm returns a
 * FunctionBoxFormDateFunc titled 'subtractDateTimeByDate' with ', ' as Separator.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationSubtractDateTimeByDateFunctionBox.
    /// </summary>
    public class CalculationSubtractDateTimeByDateFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationSubtractDateTimeByDateFunctionBox() : base()
        {
            this.Calculation = new Calculation_SubtractDateTimeByDate();
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc functionBoxForm = new FunctionBoxFormDateFunc();
            functionBoxForm.Text = "Subtract DateTime By Date Property";
            functionBoxForm.Separator = ", ";
            functionBoxForm.FunctionTitle = "subtractDateTimeByDate";
            // The labels follow operand order: slot 0 is the datetime and slot 1 the datetime
            // taken away from it. The array has to exist before either slot is written.
            functionBoxForm.FrontNames = new string[2];
            functionBoxForm.FrontNames[0] = "datetime";
            functionBoxForm.FrontNames[1] = "datetime to subtract";
            return functionBoxForm;
        }
    }
}
