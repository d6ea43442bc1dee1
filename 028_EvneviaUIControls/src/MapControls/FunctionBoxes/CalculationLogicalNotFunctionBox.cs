/*
 * Builds a logical-not function box that takes a single source line. The constructor installs
 * Calculation_LogicalNot, and GetFunctionBoxForm returns a FunctionBoxFormLogicalNot with no
 * Separator. AddLineValidation refuses extra sources by throwing. GenXsltValidation throws on the
 * first missing connection, while XsltValidation records every missing connection in a message
 * collection instead.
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
	/// Summary description for CalculationLogicalNotFunctionBox.
	/// </summary>
	public class CalculationLogicalNotFunctionBox : CalculationLogicalFunctionBox
	{
		public CalculationLogicalNotFunctionBox() : base() {this.Calculation = new Calculation_LogicalNot(); }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }
        
        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormLogicalNot functionBoxForm = new FunctionBoxFormLogicalNot();
            functionBoxForm.Text = "Not Property";
            return functionBoxForm;
        }

        public override void AddLineValidation()
        {
            // This throws when exactly one source line is already present, which blocks attaching
            // a second one. The base check is not called.
            if (this.SourcePoint.Lines.Count == 1)
                throw new Exception("'" + this.Calculation.ToString() + "' function should have only 1 source!");
        }

        public override void GenXsltValidation()
        {
            if (this.SourcePoint.Lines.Count == 0)
                throw new Exception("'" + BoxName + "' should have 1 source!");
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception("'" + BoxName + "' should have at least 1 target!");
        }

        /// <summary>
        /// Both checks always run, so a box with neither source nor target gets two messages, and
        /// nothing is thrown.
        /// </summary>
        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            if (this.SourcePoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 1 source!");
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 target!");
        }
    }
}
