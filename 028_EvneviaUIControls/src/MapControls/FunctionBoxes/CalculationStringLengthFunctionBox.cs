/*
 * Defines a single-input string function box on FunctionBoxBoth, installed with
 * Calculation_StringLength and a FunctionBoxFormStringLength. It allows one source and needs at
 * least one target; the lower-case and upper-case boxes derive from it and inherit these rules.
 * AddLineValidation caps sources at one, GenXsltValidation throws on the first gap, and
 * XsltValidation reports every gap as a message before the base class adds its own.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;
using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Summary description for CalculationStringLengthFunctionBox.
	/// </summary>
	public class CalculationStringLengthFunctionBox : FunctionBoxBoth
	{
		public CalculationStringLengthFunctionBox() : base() { this.Calculation = new Calculation_StringLength(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormStringLength functionBoxForm = new FunctionBoxFormStringLength();
            functionBoxForm.Text = "String Length Property";
            return functionBoxForm;
        }

        public override void AddLineValidation()
        {
            // When one source is already attached, another is rejected before FunctionBoxBoth's
            // checks run; otherwise those checks decide.
            if (this.SourcePoint.Lines.Count == 1)
                throw new Exception("'" + this.Calculation.ToString() + "' function should not have more than 1 source!");
            base.AddLineValidation();
        }

        public override void GenXsltValidation()
        {
            // The source is checked before the target, so a box missing both throws the source
            // error only.
            if (this.SourcePoint.Lines.Count == 0)
                throw new Exception("'" + BoxName + "' should have at least 1 source!");
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception("'" + BoxName + "' should have at least 1 target!");
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            if (this.SourcePoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 source!");
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 target!");
            base.XsltValidation(resultMessages);
        }
    }
}
