/*
 * Integer variant of the decimal box: it starts its constant at "0", returns null from ToXslt, and
 * opens the integer property form under the title "Integer Property".
 */
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Function box for integer calculations.
	/// </summary>
	public class CalculationIntegerFunctionBox : CalculationDecimalFunctionBox
	{
		public CalculationIntegerFunctionBox()
		{
			ConstantValue = "0";
		}

		public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
		{
			return null;
		}

		public override FunctionBoxForm GetFunctionBoxForm()
		{
			FunctionBoxFormInteger _form = new FunctionBoxFormInteger();
			_form.Text =  "Integer Property";
			return _form;
		}

	}
}
