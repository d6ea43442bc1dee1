/*
 * Logical box for And: it installs Calculation_LogicalAnd, returns null from ToXslt, and opens the
 * logic property form titled "And Property" with "AND" as its separator text.
 */
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Function box for the logical And calculation.
	/// </summary>
	public class CalculationLogicalAndFunctionBox : CalculationLogicalFunctionBox
	{
		public CalculationLogicalAndFunctionBox()
		{
			Calculation = new Calculation_LogicalAnd();
		}

		public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
		{
			return null;
		}

		public override FunctionBoxForm GetFunctionBoxForm()
		{
			FunctionBoxFormLogic _form = new FunctionBoxFormLogic();
			_form.Text =  "And Property";
			_form.Separator = "AND";
			return _form;
		}
	}
}
