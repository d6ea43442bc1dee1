/*
 * Joins exactly two parameter names into the XPath boolean "$a and $b" and returns it as text. The
 * document is not changed; the caller embeds the result, for example in a test.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// LogicalCalculation Boolean-AND
	/// </summary>
	public class Calculation_LogicalAnd : CalculationCallBack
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
				// For example, entries "p" and "q" give "$p and $q". Each side is read through
				// XPath's boolean conversion, so a non-empty string counts as true.
				strReturnParam = string.Format("${0} and ${1}",paramList[0], paramList[1]);
			}
			else
			{
				// Any count other than two throws; three inputs must be chained through two boxes.
				throw new Exception(this.ToString() + " should have 2 parameters!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "LogicalAnd";
		}

		#endregion
	}
}
