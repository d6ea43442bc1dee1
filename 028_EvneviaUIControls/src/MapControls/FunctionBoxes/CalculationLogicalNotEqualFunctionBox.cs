/*
 * Gives a map function box a not-equal comparison through Calculation_NotEqual and a
 * FunctionBoxFormLogic with '<>' as Separator. Unlike its sibling boxes it does not override
 * ToXslt, so the inherited one applies.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationLogicalNotEqualFunctionBox.
    /// </summary>
    public class CalculationLogicalNotEqualFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationLogicalNotEqualFunctionBox() : base() { this.Calculation = new Calculation_NotEqual(); }


        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormLogic functionBoxForm = new FunctionBoxFormLogic();
            functionBoxForm.Text = "Not Equal Property";
            functionBoxForm.Separator = "<>";
            return functionBoxForm;
        }
    }
}
