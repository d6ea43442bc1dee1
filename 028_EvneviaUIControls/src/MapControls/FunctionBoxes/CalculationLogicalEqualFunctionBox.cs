/*
 * Wires an equality comparison into a map function box: the constructor installs Calculation_Equal
 * as the box's Calculation, and GetFunctionBoxForm returns a FunctionBoxFormLogic titled for
 * equality with '==' as its Separator.
 */
using System.Windows.Forms;
using System.Xml;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationLogicalEqualFunctionBox.
    /// </summary>
    public class CalculationLogicalEqualFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationLogicalEqualFunctionBox() : base()
        {
            // This runs after the base constructor, so this assignment decides which Calculation
            // the box keeps.
            this.Calculation = new Calculation_Equal();
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormLogic functionBoxForm = new FunctionBoxFormLogic();
            functionBoxForm.Text = "Equal Property";
            functionBoxForm.Separator = "==";
            return functionBoxForm;
        }
    }
}
