/*
 * Turns a map function box into a less-than comparison: Calculation_Less becomes its Calculation
 * in the constructor, and GetFunctionBoxForm returns a FunctionBoxFormLogicSequence using '<' as
 * Separator.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationLogicalLessFunctionBox.
    /// </summary>
    public class CalculationLogicalLessFunctionBox : CalculationLogicalFunctionBox
    {
        public CalculationLogicalLessFunctionBox() : base()
        {
            this.Calculation = new Calculation_Less();
        }

        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            // This is the same sequence-style form as the Greater boxes; only the Text and the '<'
            // Separator differ.
            FunctionBoxFormLogicSequence functionBoxForm = new FunctionBoxFormLogicSequence();
            functionBoxForm.Text = "Less Property";
            functionBoxForm.Separator = "<";
            return functionBoxForm;
        }
    }
}
