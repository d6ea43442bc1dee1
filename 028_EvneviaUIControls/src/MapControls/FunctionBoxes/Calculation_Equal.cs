/*
 * Builds the XPath comparison "$a = $b" from exactly two parameter names. The caller embeds the
 * returned text, for example in a test, and no nodes are written to the document.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// LogicalCalculation Boolean-Equal
	/// </summary>
	public class Calculation_Equal : CalculationCallBack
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
				// For example, entries "x" and "y" give "$x = $y". Each entry is used as a
				// variable name, so a literal value here would be read as a name.
				strReturnParam = string.Format("${0} = ${1}",paramList[0], paramList[1]);
			}
			else
			{
				// Any count other than two throws, and the message is headed by "Equal".
				throw new Exception(this.ToString() + " should have 2 parameters!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "Equal";
		}

		#endregion
	}
}
