/*
 * Builds the XPath comparison "$a <= $b" from exactly two parameter names and returns it as text.
 * No nodes are appended; the caller places the string.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// LogicalCalculation Boolean-LessOrEqual
	/// </summary>
	public class Calculation_LessOrEqual : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;

			string strReturnParam = string.Empty;
			//This function must have 2 parameter
			if (paramList.Count == 2)
			{				
				// For example, entries "age" and "limit" give "$age <= $limit". Parameter order
				// decides which side each operand is on.
				strReturnParam = string.Format("${0} <= ${1}",paramList[0], paramList[1]);
			}
			else
			{
				// Any count other than two throws, and the message is headed by "LessOrEqual".
				throw new Exception(this.ToString() + " should have 2 parameters!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "LessOrEqual";
		}

		#endregion
	}
}
