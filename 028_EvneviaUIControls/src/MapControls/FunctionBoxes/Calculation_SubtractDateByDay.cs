/*
 * Turns exactly two parameter names into the expression text wt:subtractDateByDay($a , $b) and
 * returns it. Each name gets a "$" prefix, and the document is not changed.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// DateTimeCalculation for SubtractDateByDay
	/// </summary>
	public class Calculation_SubtractDateByDay : CalculationCallBack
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
				// For example, entries "d" and "n" give "wt:subtractDateByDay($d , $n)". Argument
				// order follows parameter order.
				strReturnParam = string.Format("wt:subtractDateByDay(${0} , ${1})",paramList[0],paramList[1]);
			}
			else
			{
				// Any count other than two throws, and the message is headed by
				// "SubtractDateByDay".
				throw new Exception(this.ToString() + " should have 2 parameters!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "SubtractDateByDay";
		}

		#endregion
	}
}
