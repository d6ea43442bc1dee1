/*
 * Configures a function box that takes a datetime and a duration, using
 * Calculation_SubtractDateTimeByDay and a FunctionBoxFormDateFunc with ', ' as Separator and two
 * operand labels.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationSubtractDateTimeByDayFunctionBox.
    /// </summary>
    public class CalculationSubtractDateTimeByDayFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationSubtractDateTimeByDayFunctionBox() : base()
        {
            this.Calculation = new Calculation_SubtractDateTimeByDay();
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc functionBoxForm = new FunctionBoxFormDateFunc();
            functionBoxForm.Text = "Subtract DateTime By Day Property";
            functionBoxForm.Separator = ", ";
            functionBoxForm.FunctionTitle = "subtractDateByDay";
            functionBoxForm.FrontNames = new string[2];
            // Slot 0 labels the datetime operand and slot 1 the duration. As in the other date
            // boxes, the two-element array is allocated first so the indexed writes succeed.
            functionBoxForm.FrontNames[0] = "datetime";
            functionBoxForm.FrontNames[1] = "duration";
            return functionBoxForm;
        }
    }
}
