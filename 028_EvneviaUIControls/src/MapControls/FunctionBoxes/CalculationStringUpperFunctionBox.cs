/*
 * Derives from the string length box for an upper-case function box. It keeps that box's
 * one-source, one-target validation but installs Calculation_StringUpperCase, overrides ToXslt,
 * and returns a FunctionBoxFormStringUpper.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationStringUpperFunctionBox.
	/// </summary>
	public class CalculationStringUpperFunctionBox : CalculationStringLengthFunctionBox
	{
		/// <summary>
		/// This runs after the string length constructor, so the upper-case calculation replaces
		/// the length one.
		/// </summary>
		public CalculationStringUpperFunctionBox() : base() { this.Calculation = new Calculation_StringUpperCase(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormStringUpper functionBoxForm = new FunctionBoxFormStringUpper();
            functionBoxForm.Text = "String Upper Case Property";
            return functionBoxForm;
        }
	}
}
