using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;


namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationStringLowerFunctionBox.
	/// </summary>
	public class CalculationStringLowerFunctionBox : CalculationStringLengthFunctionBox
	{
		/// <summary>
		/// Keeps all the length box's validation and changes only the calculation and the form.
		/// </summary>
		public CalculationStringLowerFunctionBox() : base() { this.Calculation = new Calculation_StringLowerCase(); }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormStringLower functionBoxForm = new FunctionBoxFormStringLower();
            functionBoxForm.Text = "String Lower Case Property";
            return functionBoxForm;
        }
    }
}
