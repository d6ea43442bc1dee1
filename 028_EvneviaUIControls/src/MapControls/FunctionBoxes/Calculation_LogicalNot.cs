/*
 * Wraps exactly one parameter name in the XPath negation "not($a)" and returns that text. The
 * document is left unchanged, and the caller embeds the string.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// LogicalCalculation Boolean-NOT
	/// </summary>
	public class Calculation_LogicalNot : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;

			string strReturnParam = string.Empty;
			//This function must have 1 parameter
			if (paramList.Count == 1)
			{				
				// For example, entry "done" gives "not($done)". This uses XPath's boolean
				// conversion, so an empty string counts as false and its negation as true.
				strReturnParam = string.Format("not(${0})",paramList[0]);
			}
			else
			{
				// Zero or several parameters throw, and the message is headed by "LogicalNot".
				throw new Exception(this.ToString() + " should have only 1 parameter!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "LogicalNot";
		}

		#endregion
	}
}
