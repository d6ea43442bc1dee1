using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// StringCalculation for String ConCat
	/// </summary>
	public class Calculation_StringConCat : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		/// <summary>
		/// Emits a chain of xsl:variable elements under the current node and returns a reference to
		/// the last one. Every parameter is written with a leading "$", so each entry must be a
		/// variable name. With three parameters a, b, c it appends concat_1 = concat($a, $b), then
		/// concat_2 = concat($concat_1, $c), and returns "$concat_2"; names already in scope are
		/// skipped.
		/// </summary>
		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;

			AppConfigSetting setting = AppConfigSetting.GetInstance();
			string strReturnParam = string.Empty;
			string strTempVariableName = string.Empty;

			//This function must have more than 1 parameter
			if (paramList.Count >= 2)
			{
				// Each step takes the next concat_N name that no variable in scope holds yet, so
				// two boxes that append to the same node get different names.
				int nName = 1;
				while (Calculation_SubString.IsVariableNameUsed(node, "concat_" + nName, setting.W3CXslNamespaceUri))
					nName++;
				strTempVariableName = "concat_" + nName;
				XmlElement xsltVariableConCat = doc.CreateElement(setting.XslTagPrefix, "variable", setting.W3CXslNamespaceUri);
				XmlAttribute xsltVariableConCatAttributeName = doc.CreateAttribute("name");
				xsltVariableConCatAttributeName.Value = strTempVariableName;
				xsltVariableConCat.Attributes.Append(xsltVariableConCatAttributeName);

				XmlAttribute xsltVariableConCatAttributeSelect = doc.CreateAttribute("select");
				xsltVariableConCatAttributeSelect.Value = string.Format("concat(${0}, ${1})",paramList[0], paramList[1]);
				xsltVariableConCat.Attributes.Append(xsltVariableConCatAttributeSelect);
				
				node.AppendChild(xsltVariableConCat);

				for (int nIndex = 2; nIndex < paramList.Count; nIndex++)
				{
					// This select has to be built before the name changes, because it refers to
					// the variable made by the previous step.
					string strNextSelect = string.Format("concat(${0}, ${1})", strTempVariableName, paramList[nIndex]);
					while (Calculation_SubString.IsVariableNameUsed(node, "concat_" + nName, setting.W3CXslNamespaceUri))
						nName++;
					strTempVariableName = "concat_" + nName;

					xsltVariableConCat = doc.CreateElement(setting.XslTagPrefix, "variable", setting.W3CXslNamespaceUri);
					xsltVariableConCatAttributeName = doc.CreateAttribute("name");
					xsltVariableConCatAttributeName.Value = strTempVariableName;
					xsltVariableConCat.Attributes.Append(xsltVariableConCatAttributeName);

					xsltVariableConCatAttributeSelect = doc.CreateAttribute("select");
					xsltVariableConCatAttributeSelect.Value = strNextSelect;
					xsltVariableConCat.Attributes.Append(xsltVariableConCatAttributeSelect);
				
					node.AppendChild(xsltVariableConCat);
				}

				strReturnParam = "$" + strTempVariableName;
			}
			else
			{
				// Fewer than two parameters throws, and nothing has been appended to the node at
				// that point.
				throw new Exception(this.ToString() + " should have more than 1 parameter!");
			}

			return strReturnParam;
		}

		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "StringConCat";
		}

		#endregion
	}
}
