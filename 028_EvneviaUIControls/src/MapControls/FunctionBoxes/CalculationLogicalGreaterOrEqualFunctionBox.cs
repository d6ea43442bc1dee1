/*
 * Configures a map function box for a greater-or-equal comparison by installing
 * Calculation_GreaterOrEqual in the constructor and returning a FunctionBoxFormLogicSequence whose
 * Separator is '>='.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationLogicalGreaterOrEqualFunctionBox.
	/// </summary>
	public class CalculationLogicalGreaterOrEqualFunctionBox : CalculationLogicalFunctionBox
	{
		/// <summary>
		/// The body runs after base(), so the Calculation set here is the one the box keeps.
		/// </summary>
		public CalculationLogicalGreaterOrEqualFunctionBox() : base() { this.Calculation = new Calculation_GreaterOrEqual(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            // Each call returns a fresh form, so Text and Separator are set again every time.
            FunctionBoxFormLogicSequence functionBoxForm = new FunctionBoxFormLogicSequence();
            functionBoxForm.Text = "Greater Or Equal Property";
            functionBoxForm.Separator = ">=";
            return functionBoxForm;
        }
	}
}
