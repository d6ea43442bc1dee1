/*
 * Makes a map function box compute a logical OR: Calculation_LogicalOr is installed in the
 * constructor, and GetFunctionBoxForm returns a FunctionBoxFormLogic whose Separator is the word
 * 'OR'.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationLogicalOrFunctionBox.
    /// </summary>
    public class CalculationLogicalOrFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationLogicalOrFunctionBox() : base() { this.Calculation = new Calculation_LogicalOr(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            // This uses the same FunctionBoxFormLogic as the Equal and NotEqual boxes rather than
            // the sequence form.
            FunctionBoxFormLogic functionBoxForm = new FunctionBoxFormLogic();
            functionBoxForm.Text = "Or Property";
            functionBoxForm.Separator = "OR";
            return functionBoxForm;
        }
    }
}
