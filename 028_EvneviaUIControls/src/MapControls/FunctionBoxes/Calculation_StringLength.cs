/*
 * Wraps exactly one parameter name in the XPath call "string-length($a)" and returns that text.
 * Nothing is added to the document; the caller embeds the number expression.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// StringCalculation for String Length
	/// </summary>
	public class Calculation_StringLength : CalculationCallBack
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
				// For example, entry "code" gives "string-length($code)", which counts characters
				// in the string value of $code.
				strReturnParam = string.Format("string-length(${0})", paramList[0]);
			}
			else
			{
				// Zero or several parameters throw, and the message is headed by "StringLength".
				throw new Exception(this.ToString() + " should have only 1 parameter!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "StringLength";
		}

		#endregion
	}
}
