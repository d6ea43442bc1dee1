using System.Collections;
using System.Xml;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// What a CalculationCallBack gets from the XSLT generator: the stylesheet document, the node
    /// the box's xsl:variable goes under, the box's parameters (variable names, or its constant),
    /// the xsl:variable being built, the box itself and, where the box feeds a tree, the target
    /// tree node.
    /// </summary>
    public class CalculationCallBackParameter
    {
        private XmlDocument doc = null;
        private XmlNode currentXmlNode = null;
        private ArrayList parameterList = null;
        private XmlNode currentWorkingXmlNode = null;
        private IFunctionBoxBase currentFunction = null;
        private ISchemaTreeNode targetTreeNode = null;

        public XmlDocument Doc
        {
            get { return doc; }
            set { doc = value; }
        }

        public XmlNode CurrentXmlNode
        {
            get { return currentXmlNode; }
            set { currentXmlNode = value; }
        }

        public ArrayList ParameterList
        {
            get { return parameterList; }
            set { parameterList = value; }
        }

        public XmlNode CurrentWorkingXmlNode
        {
            get { return currentWorkingXmlNode; }
            set { currentWorkingXmlNode = value; }
        }

        public IFunctionBoxBase CurrentFunction
        {
            get { return currentFunction; }
            set { currentFunction = value; }
        }

        public ISchemaTreeNode TargetTreeNode
        {
            get { return targetTreeNode; }
            set { targetTreeNode = value; }
        }
    }
}
