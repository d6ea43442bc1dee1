using System;
using System.Collections;
using System.Xml;
using Evnevia.AppSettingConfiguration;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// StringCalculation for String SubString
	/// </summary>
	public class Calculation_SubString : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		/// <summary>
		/// Appends a single variable named substring_1 and returns "$substring_1". Two parameters
		/// give substring($s, $start), and three add a length argument. Each parameter is prefixed
		/// with "$", so each must name a variable.
		/// </summary>
		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;

			AppConfigSetting setting = AppConfigSetting.GetInstance();
			string strReturnParam = string.Empty;
			string strTempVariableName = string.Empty;

			//This function must have 2 or 3 parameters
			if (paramList.Count == 2 || paramList.Count == 3)
			{
				// The name is fixed, so a second SubString box that appends to the same node
				// reuses substring_1.
				strTempVariableName = "substring_" + 1;
				XmlElement xsltVariableSubString = doc.CreateElement(setting.XslTagPrefix, "variable", setting.W3CXslNamespaceUri);
				XmlAttribute xsltVariableSubStringAttributeName = doc.CreateAttribute("name");
				xsltVariableSubStringAttributeName.Value = strTempVariableName;
				xsltVariableSubString.Attributes.Append(xsltVariableSubStringAttributeName);

				XmlAttribute xsltVariableSubStringAttributeSelect = doc.CreateAttribute("select");
				if (paramList.Count == 2)
				{
					xsltVariableSubStringAttributeSelect.Value = string.Format("substring(${0}, ${1})",paramList[0], paramList[1]);
				}
				else
				{
					xsltVariableSubStringAttributeSelect.Value = string.Format("substring(${0}, ${1}, ${2})",paramList[0], paramList[1], paramList[2]);
				}				
				xsltVariableSubString.Attributes.Append(xsltVariableSubStringAttributeSelect);
				
				node.AppendChild(xsltVariableSubString);
				
				strReturnParam = "$" + strTempVariableName;
			}
			else
			{
				// Any count other than 2 or 3 throws before the document is touched.
				throw new Exception(this.ToString() + " should have 2 or 3 parameters!");
			}

			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "SubString";
		}

		#endregion
	}
}
