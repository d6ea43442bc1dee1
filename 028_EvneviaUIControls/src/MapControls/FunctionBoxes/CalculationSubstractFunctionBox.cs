/*
 * Reuses CalculationAddFunctionBox for subtraction. The constructor replaces the Calculation with
 * Calculation_Subtract, GetFunctionBoxForm returns a FunctionBoxFormSubstract, and line validation
 * is inherited from the add box.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationSubstractFunctionBox.
    /// </summary>
    public class CalculationSubstractFunctionBox : CalculationAddFunctionBox
    {
        /// <summary>
        /// This is assigned after base() completes, so whatever Calculation the add box set is
        /// replaced.
        /// </summary>
        public CalculationSubstractFunctionBox() : base() { this.Calculation = new Calculation_Subtract(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormSubstract functionBoxForm = new FunctionBoxFormSubstract();
            functionBoxForm.Text = "Subtract Property";
            return functionBoxForm;
        }
    }
}
