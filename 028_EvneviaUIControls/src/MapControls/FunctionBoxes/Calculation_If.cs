/*
 * Writes an xsl:choose into the document instead of returning an expression, and always returns
 * null. The when branch tests string($p0) = 'true' and outputs $p1; with a third parameter, the
 * otherwise branch outputs $p2. With a target tree node, each value is wrapped in an xsl:attribute
 * or a literal element named by the node's text, and the choose goes into the current node.
 * Without one, the values are written bare and the choose goes into the working node.
 */
using System;
using System.Xml;
using Evnevia.AppSettingConfiguration;
using System.Collections;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
	/// <summary>
	/// LogicalCalculation Boolean-If
	/// </summary>
	public class Calculation_If : CalculationCallBack
	{
		#region Implementation of CalculationCallBack

		public string OnCalculation(CalculationCallBackParameter param)
		{
			XmlDocument doc = param.Doc;
			XmlNode node = param.CurrentXmlNode;
			ArrayList paramList = param.ParameterList;

			AppConfigSetting setting = AppConfigSetting.GetInstance();
			string strReturnParam = null;
			//This function must have 2 or 3 parameter
			if (paramList.Count == 2 || paramList.Count == 3)
			{			
				//xls:choose
				XmlElement choose = doc.CreateElement(setting.XslTagPrefix, "choose", setting.W3CXslNamespaceUri);
				//xls:when
				XmlElement when = doc.CreateElement(setting.XslTagPrefix, "when", setting.W3CXslNamespaceUri);
				XmlAttribute attribute = doc.CreateAttribute("test");
				// For example, entry "flag" gives the test string($flag) = 'true', so only the
				// exact text "true" selects the Then value; "1" or "TRUE" fall to otherwise.
				attribute.Value = string.Format("string(${0}) = 'true'", paramList[0]);
				when.Attributes.Append(attribute);
				choose.AppendChild(when);

				ISchemaTreeNode schemaNode = param.TargetTreeNode;
				
				//if true
				XmlElement attributeTrue = null;
				// An attribute target gets an xsl:attribute whose name attribute is the node text.
				// Any other target gets a literal element created with that text as its element
				// name.
				if (schemaNode != null)
				{
					if (schemaNode.IsAttribute)
					{
						attributeTrue = doc.CreateElement(setting.XslTagPrefix, "attribute", setting.W3CXslNamespaceUri);
						XmlAttribute attributeName = doc.CreateAttribute("name");
						attributeName.Value = schemaNode.Node.Text;
						attributeTrue.Attributes.Append(attributeName);
					}
					else
					{
						attributeTrue = doc.CreateElement(schemaNode.Node.Text);
					}
				}
				if (attributeTrue != null)
				{
					when.AppendChild(attributeTrue);
				}
				// For example, entry "v" gives select "$v". The value-of goes inside the wrapper
				// when there is one, and otherwise directly inside when.
				XmlElement valueofThen = doc.CreateElement(setting.XslTagPrefix, "value-of", setting.W3CXslNamespaceUri);
				attribute = doc.CreateAttribute("select");
				attribute.Value = string.Format("${0}", paramList[1]);
				valueofThen.Attributes.Append(attribute);
				if (attributeTrue != null)
				{
					attributeTrue.AppendChild(valueofThen);
				}
				else
				{
					when.AppendChild(valueofThen);
				}

				//otherwise
				XmlElement otherwise = doc.CreateElement(setting.XslTagPrefix, "otherwise", setting.W3CXslNamespaceUri);
				// The otherwise element is added even with two parameters, so in that case it
				// stays empty and a false test produces no output.
				choose.AppendChild(otherwise);
				
				//if false
				if (paramList.Count == 3)
				{
					// Like the when branch, with no target tree node the value is written bare.
					if (schemaNode == null)
					{
						attributeTrue = null;
					}
					else if (schemaNode.IsAttribute)
					{
						attributeTrue = doc.CreateElement(setting.XslTagPrefix, "attribute", setting.W3CXslNamespaceUri);
						XmlAttribute attributeName = doc.CreateAttribute("name");
						attributeName.Value = schemaNode.Node.Text;
						attributeTrue.Attributes.Append(attributeName);
					}
					else
					{
						// The else branch builds a fresh wrapper rather than reusing the one under
						// when, because one XmlElement can have only one parent.
						attributeTrue = doc.CreateElement(schemaNode.Node.Text);
					}
					if (attributeTrue != null)
					{
						otherwise.AppendChild(attributeTrue);
					}
				
					XmlElement valueofElse = doc.CreateElement(setting.XslTagPrefix, "value-of", setting.W3CXslNamespaceUri);
					attribute = doc.CreateAttribute("select");
					// For example, entry "w" gives select "$w" for the false branch.
					attribute.Value = string.Format("${0}", paramList[2]);
					valueofElse.Attributes.Append(attribute);
					if (attributeTrue != null)
					{
						attributeTrue.AppendChild(valueofElse);
					}
					else
					{
						otherwise.AppendChild(valueofElse);
					}
				}
				
				//Add choose to working xml node (the variable) when the If feeds another function;
				//with a target tree node the choose writes the target itself into the current xml node
				if (schemaNode == null)
					param.CurrentWorkingXmlNode.AppendChild(choose);
				else
					param.CurrentXmlNode.AppendChild(choose);
			}
			else
			{
				// Counts other than two or three throw before anything is written, so a failed
				// call leaves the document unchanged.
				throw new Exception(this.ToString() + " should have 2 or 3 parameters!");
			}

			// This stays null on success, so callers get no expression text; the effect is only
			// the choose appended above.
			return strReturnParam;
		}
		#endregion

		#region Overide methods of Object

		public override string ToString()
		{
			return "If";
		}

		#endregion
	}
}
