/*
 * Sets a map function box up for a less-or-equal comparison, with Calculation_LessOrEqual
 * installed at construction and a FunctionBoxFormLogicSequence carrying '<=' as Separator returned
 * from GetFunctionBoxForm.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationLogicalLessOrEqualFunctionBox.
	/// </summary>
	public class CalculationLogicalLessOrEqualFunctionBox : CalculationLogicalFunctionBox
	{
		public CalculationLogicalLessOrEqualFunctionBox() : base() 
		{
			// This is assigned after the base constructor has run, so it replaces whatever
			// Calculation the base may have set.
			this.Calculation = new Calculation_LessOrEqual();
		}


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormLogicSequence functionBoxForm = new FunctionBoxFormLogicSequence();
            functionBoxForm.Text = "Less Or Equal Property";
            functionBoxForm.Separator = "<=";
            return functionBoxForm;
        }
	}
}
