/*
 * Backs a mapping-designer box for the If calculation. The constructor installs Calculation_If and
 * calls BuildMapLines(3), so MapLines holds one slot per position. The validation methods require
 * slot 0 (If), slot 1 (Then) and at least one target line. GetFunctionBoxInfo saves the slots as a
 * "_"-joined sequence of line Ids, and SetSequence reads Seq back to rebuild MapLines in that same
 * slot order.
 */
using System;
using System.Xml;
using Evnevia.UI.Controls.MapControls.MapperBuilder;
using Evnevia.UI.Controls.MessageControls;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// Function box for the conditional If calculation.
	/// </summary>
	public class CalculationIfFunctionBox : FunctionBoxBoth
	{
		public CalculationIfFunctionBox()
		{
			Calculation = new Calculation_If();
			BuildMapLines(3);
		}

		public override XmlNode ToXslt(Evnevia.UI.Controls.MapControls.IDataComponent target, XmlDocument doc, XmlNode node)
		{
			return null;
		}

		public override FunctionBoxForm GetFunctionBoxForm()
		{
			FunctionBoxFormIf form = new FunctionBoxFormIf();
			form.Text =  "If Property";
			return form;
		}

		public override void AddLineValidation()
		{
			// This check runs before the base validation, so a box that already holds three source
			// lines rejects a fourth with an exception, and the base rules never run for it.
			if(SourcePoint.Lines.Count == 3)
				throw new Exception("'" + Calculation.ToString() + "' function should not have more than 3 sources!");

			base.AddLineValidation();
		}

		public override void GenXsltValidation()
		{
			// This variant stops at the first failing rule by throwing. XsltValidation below
			// checks the same rules but collects every failure as a message and then runs the base
			// checks.
			if (MapLines[0] == null)
				throw new Exception("'" + BoxName + "' should have 'If' condition!");
			if (MapLines[1] == null)
				throw new Exception("'" + BoxName + "' should have 'Then' parameter!");
			if (TargetPoint.Lines.Count == 0)
				throw new Exception("'" + BoxName + "' should have at least 1 target!");
		}

		public override void XsltValidation(ResultMessageCollection resultMessages)
		{
			if (MapLines[0] == null)
				resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 'If' condition!");
			if (MapLines[1] == null)
				resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have 'Then' parameter!");
			if (TargetPoint.Lines.Count == 0)
				resultMessages.Add(this, BoxName, "Error: '" + BoxName + "' should have at least 1 target!");
	
			base.XsltValidation (resultMessages);
		}

		#region Build FunctionBoxInfo
		public override Evnevia.UI.Controls.MapControls.Lines.LineControlCollection GetSourceLines()
		{
			Evnevia.UI.Controls.MapControls.Lines.LineControlCollection lines = new Evnevia.UI.Controls.MapControls.Lines.LineControlCollection();
			// Null slots are skipped, so the gaps close but the order is kept: slots [A, null, C]
			// give the collection [A, C].
			foreach (Evnevia.UI.Controls.MapControls.Lines.LineControl line in MapLines)
			{
				if (line != null)
				{
					lines.Add(line);
				}
			}
			return lines;
		}

		public override FunctionBoxInfo GetFunctionBoxInfo()
		{
			FunctionBoxInfo funtionInfo = new FunctionBoxInfo();
			funtionInfo.Name = BoxName;
			funtionInfo.Type = FunctionName;
			funtionInfo.X = this.Left;
			funtionInfo.Y = this.Top;
			funtionInfo.Content = this.ConstantValue;

			if (SourcePoint != null)
			{
				string seq = string.Empty;
				// Each slot writes its line Id, or "NULL" when the slot is empty, so position is
				// kept. For example, Ids L1, none and L3 give "L1_NULL_L3", which is the form
				// SetSequence splits again.
				for (int indexLine = 0; indexLine < MapLines.Length; indexLine++)
				{
					if (indexLine > 0)
						seq += "_";

					if (MapLines[indexLine] == null)
						seq += "NULL";
					else
						seq += MapLines[indexLine].Id;
				}
				funtionInfo.Sequence = seq;
			}

			return funtionInfo;
		}
		#endregion

		

		#region Set Sequence after building map
		public override void SetSequence()
		{
			if (SourcePoint != null)
			{
				if (Seq != string.Empty)
				{
					// Each token is looked up by id in SourcePoint.Lines in split order, so token
					// 0 refills the If slot, token 1 the Then slot and token 2 the third slot.
					string[] _arr = Seq.Split('_');//Get sequence
					System.Collections.ArrayList _lineList = new System.Collections.ArrayList();
					foreach (string _seq in _arr)
					{
						Evnevia.UI.Controls.MapControls.Lines.LineControl _targetLine = SourcePoint.Lines[_seq];
						_lineList.Add(_targetLine);
					}
					//compose
					MapLines = new Evnevia.UI.Controls.MapControls.Lines.LineControl[_arr.Length];
					// The array is sized from the token count, so "L1_NULL_L3" restores three
					// slots in their saved positions.
					_lineList.CopyTo(MapLines);
				}
			}
		}
		#endregion

	}
}
