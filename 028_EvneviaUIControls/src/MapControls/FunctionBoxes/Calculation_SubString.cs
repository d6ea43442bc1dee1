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
		/// Appends a single variable named substring_N, using the first N not yet taken by a
		/// variable in scope at the current node, and returns "$substring_N". Two parameters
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
				// Pick the first substring_N name not already used by a variable in scope here.
				int variableIndex = 1;
				while (IsVariableNameUsed(node, "substring_" + variableIndex, setting.W3CXslNamespaceUri))
				{
					variableIndex++;
				}
				strTempVariableName = "substring_" + variableIndex;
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

		/// <summary>
		/// True when a variable of that name is declared under the node or under one of its
		/// ancestors, whose variables are in scope too; redeclaring one of them is an error.
		/// </summary>
		internal static bool IsVariableNameUsed(XmlNode node, string name, string namespaceUri)
		{
			for (XmlNode scope = node; scope != null; scope = scope.ParentNode)
			{
				foreach (XmlNode child in scope.ChildNodes)
				{
					XmlElement element = child as XmlElement;
					if (element != null && element.LocalName == "variable" && element.NamespaceURI == namespaceUri && element.GetAttribute("name") == name)
					{
						return true;
					}
				}
			}
			return false;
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
