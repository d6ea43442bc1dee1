/*
 * Reuses CalculationAddFunctionBox for multiplication, replacing its Calculation with
 * Calculation_Multiply and its form with FunctionBoxFormMultiply. Line validation is inherited
 * unchanged, so this box adds no source limit of its own.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationMultiplyFunctionBox.
	/// </summary>
	public class CalculationMultiplyFunctionBox : CalculationAddFunctionBox
	{
		/// <summary>
		/// This runs after the add box's constructor, so Multiply replaces whatever Calculation
		/// that constructor set.
		/// </summary>
		public CalculationMultiplyFunctionBox() : base() { this.Calculation = new Calculation_Multiply(); }

        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormMultiply functionBoxForm = new FunctionBoxFormMultiply();
            functionBoxForm.Text = "Multiply Property";
            return functionBoxForm;
        }
    }
}
