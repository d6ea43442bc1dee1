/*
 * Lower-cases one input by writing XSLT rather than returning an expression. It builds a template
 * named lower-case that translates A–Z to a–z and hands it to XsltCommon.FindAndAddTemplateName
 * against the current node. It then appends to the working node an xsl:call-template that passes
 * $input as the string parameter. The result reaches the output only through that call, so the
 * method returns null.
 */
using System;
using System.Collections;
using System.Xml;
using Evnevia.AppSettingConfiguration;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// StringCalculation For String Lower Case
	/// </summary>
	public class Calculation_StringLowerCase : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;
			XmlNode currentWorkingNode = param.CurrentWorkingXmlNode;

			AppConfigSetting setting = AppConfigSetting.GetInstance();

			if (paramList.Count == 1)
			{
				//Create: input: current node, output: append in current root
				/*
				<xsl:template name="lower-case">
					<xsl:param name="string" select="."/>
					<xsl:value-of select="translate($string, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')"/>
				</xsl:template>
				*/
				XmlNode xsltTemplate = doc.CreateElement(setting.XslTagPrefix, "template", setting.W3CXslNamespaceUri);
				// The call built further down looks the template up by this name, so the two
				// "lower-case" strings must stay equal.
				XmlAttribute xsltTemplateAttributeName = doc.CreateAttribute("name");
				xsltTemplateAttributeName.Value = "lower-case";
				xsltTemplate.Attributes.Append(xsltTemplateAttributeName);

				XmlNode xsltTemplateParam = doc.CreateElement(setting.XslTagPrefix, "param", setting.W3CXslNamespaceUri);
				xsltTemplateAttributeName = doc.CreateAttribute("name");
				xsltTemplateAttributeName.Value = "string";
				xsltTemplateParam.Attributes.Append(xsltTemplateAttributeName);
				xsltTemplateAttributeName = doc.CreateAttribute("select");
				// Select "." sets the parameter's default to the context node when a caller omits
				// with-param; the call below always passes it.
				xsltTemplateAttributeName.Value = ".";
				xsltTemplateParam.Attributes.Append(xsltTemplateAttributeName);
				xsltTemplate.AppendChild(xsltTemplateParam);  
                
				XmlNode xsltTemplateValueOf = doc.CreateElement(setting.XslTagPrefix, "value-of", setting.W3CXslNamespaceUri);
				xsltTemplateAttributeName = doc.CreateAttribute("select");
				// translate swaps characters by position between the two 26-letter lists, so only
				// ASCII capitals change: "Ab-É1" becomes "ab-É1".
				xsltTemplateAttributeName.Value = "translate($string, 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz')";
				xsltTemplateValueOf.Attributes.Append(xsltTemplateAttributeName);
				xsltTemplate.AppendChild(xsltTemplateValueOf);
                
				// The template is built on every call and passed with its name to this helper for
				// placement relative to the current node. The call-template below depends on a
				// template of that name being in the stylesheet.
				XsltCommon.FindAndAddTemplateName(node, "lower-case", xsltTemplate);

				//Create: input: working node, output: append in working node
				/*
				<xsl:call-template name="lower-case">
					<xsl:with-param name="string" select="${input}"/>
				</xsl:call-template>
				*/
				XmlNode xsltTemplateCall = doc.CreateElement(setting.XslTagPrefix, "call-template", setting.W3CXslNamespaceUri);
				xsltTemplateAttributeName = doc.CreateAttribute("name");
				xsltTemplateAttributeName.Value = "lower-case";
				xsltTemplateCall.Attributes.Append(xsltTemplateAttributeName);

				XmlNode xsltTemplateWithParam = doc.CreateElement(setting.XslTagPrefix, "with-param", setting.W3CXslNamespaceUri);
				xsltTemplateAttributeName = doc.CreateAttribute("name");
				xsltTemplateAttributeName.Value = "string";
				xsltTemplateWithParam.Attributes.Append(xsltTemplateAttributeName);
				xsltTemplateAttributeName = doc.CreateAttribute("select");
				// For example, entry "name" gives select "$name", so the entry must name a
				// variable in scope where the call is placed.
				xsltTemplateAttributeName.Value = "$" + paramList[0];
				xsltTemplateWithParam.Attributes.Append(xsltTemplateAttributeName);
				xsltTemplateCall.AppendChild(xsltTemplateWithParam);
				
				// The call goes into the working node, not the current node, so the lower-cased
				// text is written wherever the working node sits.
				currentWorkingNode.AppendChild(xsltTemplateCall);
			}
			else
			{
				// Only exactly one parameter is accepted; otherwise nothing is built and this
				// throws.
				throw new Exception(this.ToString() + " should have only 1 parameter!");
			}

			// Callers get no expression text; the effect is only the template and the call
			// appended above.
			return null;
		}

		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "StringLowerCase";
		}

		#endregion
	}
}
