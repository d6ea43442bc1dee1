/*
 * Builds a substring function box whose three inputs are positional. The constructor installs
 * Calculation_SubString and calls BuildMapLines(3). The validation messages tie MapLines slot 0 to
 * the value, slot 1 to the start index and slot 2 to the length. Validation caps sources at three
 * and requires every slot filled plus a target. GetFunctionBoxInfo stores the slot order as an
 * underscore-joined string of line Ids, and SetSequence reverses that by looking each Id up on the
 * source point, so the parameter order can be restored.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls;
using System.Xml;
using Evnevia.UI.Controls.MessageControls;

using Evnevia.UI.Controls.MapControls.MapperBuilder;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// Summary description for CalculationStringSubStringFunctionBox.
    /// </summary>
    public class CalculationStringSubStringFunctionBox : FunctionBoxBoth
    {
        public CalculationStringSubStringFunctionBox() : base()
        {
            this.Calculation = new Calculation_SubString();
            BuildMapLines(3);
        }


        public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
        {
            return null;
        }

        public override FunctionBoxForm GetFunctionBoxForm()
        {
            FunctionBoxFormStringSubString functionBoxForm = new FunctionBoxFormStringSubString();
            functionBoxForm.Text = "SubString Property";
            return functionBoxForm;
        }

        public override void AddLineValidation()
        {
            if (this.SourcePoint.Lines.Count == 3)
                throw new Exception("'" + this.Calculation.ToString() + "' function should not have more than 3 sources!");
            base.AddLineValidation();
        }

        public override void GenXsltValidation()
        {
            // The source count is checked before the slots, since three lines may be attached
            // while a slot is still null. The first failure throws.
            if (this.SourcePoint.Lines.Count < 3)
                throw new Exception("'" + BoxName + "' should have at least 3 sources!");
            if (this.MapLines[0] == null)
                throw new Exception("'" + BoxName + "' should have 'Value' parameter!");
            if (this.MapLines[1] == null)
                throw new Exception("'" + BoxName + "' should have 'Start Index' parameter!");
            if (this.MapLines[2] == null)
                throw new Exception("'" + BoxName + "' should have 'Length' parameter!");
            if (this.TargetPoint.Lines.Count == 0)
                throw new Exception("'" + BoxName + "' should have at least 1 target!");
        }

        public override void XsltValidation(ResultMessageCollection resultMessages)
        {
            // Every rule is checked independently, so one box can collect several messages before
            // FunctionBoxBoth adds its own.
            if (this.SourcePoint.Lines.Count < 3)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 3 sources!");
            if (this.MapLines[0] == null)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 'Value' parameter!");
            if (this.MapLines[1] == null)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 'Start Index' parameter!");
            if (this.MapLines[2] == null)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 'Length' parameter!");
            if (this.TargetPoint.Lines.Count == 0)
                resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 target!");
            base.XsltValidation(resultMessages);
        }

        /// <summary>
        /// This returns lines in slot order rather than attachment order. Each slot is passed to
        /// Add as it stands, empty ones included.
        /// </summary>
        public override LineControlCollection GetSourceLines()
        {
            LineControlCollection tmpLines = new LineControlCollection();
            foreach (LineControl lineControl in this.MapLines)
                tmpLines.Add(lineControl);
            return tmpLines;
        }

        public override FunctionBoxInfo GetFunctionBoxInfo()
        {
            FunctionBoxInfo functionBoxInfo = new FunctionBoxInfo();
            functionBoxInfo.Name = this.BoxName;
            functionBoxInfo.Type = this.FunctionName;
            functionBoxInfo.X = this.Left;
            functionBoxInfo.Y = this.Top;
            functionBoxInfo.Content = this.ConstantValue;

            // Sequence is only written when a source point exists. Each slot becomes its line's Id
            // or 'NULL', joined with '_'. For example, Ids 4 and 9 in slots 0 and 1 with slot 2
            // empty give '4_9_NULL'.
            if (this.SourcePoint != null)
            {
                string tmpSequence = string.Empty;
                for (int j = 0; j < this.MapLines.Length; j++)
                {
                    if (j > 0)
                        tmpSequence += "_";
                    if (this.MapLines[j] == null)
                        tmpSequence += "NULL";
                    else
                        tmpSequence += this.MapLines[j].Id;
                }
                functionBoxInfo.Sequence = tmpSequence;
            }

            return functionBoxInfo;
        }

        public override void SetSequence()
        {
            // This needs a source point and a non-empty Seq; otherwise MapLines is left as it was.
            if (this.SourcePoint != null && this.Seq != string.Empty)
            {
                string[] sequences = this.Seq.Split('_');
                ArrayList tmpLines = new ArrayList();
                foreach (string id in sequences)
                {
                    // Each Id is resolved through the source point's line collection, so it is
                    // matched against lines already attached there.
                    LineControl line = this.SourcePoint.Lines[id];
                    tmpLines.Add(line);
                }
                // The array is resized to the number of tokens, so a Seq of 'a_b_c' yields three
                // slots in that order.
                this.MapLines = new LineControl[sequences.Length];
                tmpLines.CopyTo(this.MapLines);
            }
        }
    }
}
