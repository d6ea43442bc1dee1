/*
 * Configures a function box that takes a date and a duration, using Calculation_SubtractDateByDay
 * as its calculation and a FunctionBoxFormDateFunc titled 'subtractDateByDay' with ', ' as
 * Separator.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationSubtractDateByDayFunctionBox.
    /// </summary>
    public class CalculationSubtractDateByDayFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationSubtractDateByDayFunctionBox() : base()
        {
            this.Calculation = new Calculation_SubtractDateByDay();
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc functionBoxForm = new FunctionBoxFormDateFunc();
            functionBoxForm.Text = "Subtract Date By Day Property";
            functionBoxForm.Separator = ", ";
            functionBoxForm.FunctionTitle = "subtractDateByDay";
            // There are two operand labels, in order: the date first, then the duration. The array
            // is created here because the form is new on each call and must exist before either
            // slot is written.
            functionBoxForm.FrontNames = new string[2];
            functionBoxForm.FrontNames[0] = "date";
            functionBoxForm.FrontNames[1] = "duration";
            return functionBoxForm;
        }
    }
}
