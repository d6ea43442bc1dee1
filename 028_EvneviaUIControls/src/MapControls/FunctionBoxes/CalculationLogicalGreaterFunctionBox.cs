/*
 * Makes a map function box compute a greater-than comparison: the constructor sets Calculation to
 * Calculation_Greater, and GetFunctionBoxForm builds a FunctionBoxFormLogicSequence with '>' as
 * its Separator.
 */
using System.Windows.Forms;
using System.Xml;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationLogicalGreaterFunctionBox.
	/// </summary>
	public class CalculationLogicalGreaterFunctionBox : CalculationLogicalFunctionBox
	{
		public CalculationLogicalGreaterFunctionBox() : base()
		{
			this.Calculation = new Calculation_Greater();
		}


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            // The ordered comparisons use FunctionBoxFormLogicSequence, while the Equal, NotEqual
            // and Or boxes use FunctionBoxFormLogic. A new form is built on every call.
            FunctionBoxFormLogicSequence functionBoxForm = new FunctionBoxFormLogicSequence();
            functionBoxForm.Text = "Greater Property";
            functionBoxForm.Separator = ">";
            return functionBoxForm;
        }
	}
}
