/*
 * Defines a string concatenation function box directly on FunctionBoxBoth, installing
 * Calculation_StringConCat and a FunctionBoxFormStringConCat. It needs at least two sources and
 * one target. GenXsltValidation throws on the first rule broken, while XsltValidation adds an
 * error message for each broken rule and then lets FunctionBoxBoth add its own.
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
	/// Summary description for CalculationStringConCatFunctionBox.
	/// </summary>
	public class CalculationStringConCatFunctionBox : FunctionBoxBoth
	{
		public CalculationStringConCatFunctionBox() : base()
		{
			this.Calculation = new Calculation_StringConCat();
		}


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormStringConCat functionBoxForm = new FunctionBoxFormStringConCat();
            functionBoxForm.Text = "String Concat Property";
            return functionBoxForm;
        }

        public override void GenXsltValidation()
        {
            // The checks run in order, so with one source and no target only the source error is
            // thrown. The base validation is not called here.
            if (this.SourcePoint.Lines.Count < 2)
                throw new Exception("'" + this.BoxName + "' should have at least 2 sources!");
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception("'" + this.BoxName + "' should have at least 1 target!");
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            // For example, one source and no target yields two messages here, before the base
            // check appends any of its own.
            if (this.SourcePoint.Lines.Count < 2)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 2 sources!");
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 target!");

            base.XsltValidation(resultMessages);
        }
    }
}
