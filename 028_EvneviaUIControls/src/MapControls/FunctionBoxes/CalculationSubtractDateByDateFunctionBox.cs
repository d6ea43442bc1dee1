/*
 * Configures a date-difference function box on CalculationLogicalFunctionBox. It installs
 * Calculation_SubtractDateByDate and a FunctionBoxFormDateFunc described by a function title, a ',
 * ' Separator and one label per operand.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationSubtractDateByDateFunctionBox.
    /// </summary>
    public class CalculationSubtractDateByDateFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationSubtractDateByDateFunctionBox() : base()
        {
            this.Calculation = new Calculation_SubtractDateByDate();
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormDateFunc functionBoxForm = new FunctionBoxFormDateFunc();
            functionBoxForm.Text = "Subtract Date By Date Property";
            functionBoxForm.Separator = ", ";
            functionBoxForm.FunctionTitle = "subtractDateByDate";
            // FrontNames must be allocated before its slots are set. Index 0 labels the date and
            // index 1 the date being subtracted, so the operand order matters.
            functionBoxForm.FrontNames = new string[2];
            functionBoxForm.FrontNames[0] = "date";
            functionBoxForm.FrontNames[1] = "date to subtract";
            return functionBoxForm;
        }
    }
}
