/*
 * Reuses the add box's behaviour for a modulus calculation. The constructor swaps in
 * Calculation_Modulus, GetFunctionBoxForm returns a FunctionBoxFormModulus, and AddLineValidation
 * limits the box to two sources before deferring to the add box's own checks.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationModulusFunctionBox.
	/// </summary>
	public class CalculationModulusFunctionBox : CalculationAddFunctionBox
	{
		public CalculationModulusFunctionBox() : base() {this.Calculation = new Calculation_Modulus(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormModulus functionBoxForm = new FunctionBoxFormModulus();
            functionBoxForm.Text = "Modulus Property";
            return functionBoxForm;
        }

        public override void AddLineValidation()
        {
            // With two sources already attached, a third is rejected. Below that count,
            // CalculationAddFunctionBox's rules still apply.
            if (this.SourcePoint.Lines.Count == 2)
                throw new Exception("'" + this.Calculation.ToString() + "' function should not have more than 2 sources!");
            base.AddLineValidation();
        }
    }
}
