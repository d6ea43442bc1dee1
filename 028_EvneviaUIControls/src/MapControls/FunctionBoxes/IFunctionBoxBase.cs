/*
 * Mapping function box that is also a data component. ToXslt takes a target component, an
 * XmlDocument and a node and returns an XmlNode. The box also carries a read-write checked flag, a
 * calculation callback and a constant value string.
 */
using System;
using System.Xml;

namespace Evnevia.UI.Controls.MapControls.FunctionBoxes
{
    /// <summary>
    /// IFunctionBoxBase
    /// </summary>
    public interface IFunctionBoxBase
        : IDataComponent
    {
        /// <summary>
        /// ToXslt
        /// </summary>
        XmlNode ToXslt(IDataComponent target, XmlDocument doc, XmlNode node);
        /// <summary>
        /// HasChecked
        /// </summary>
        Boolean HasChecked
        {
            get;
            set;
        }
        /// <summary>
        /// Calculation
        /// </summary>
        CalculationCallBack Calculation
        {
            get;
            set;
        }
        /// <summary>
        /// ConstantValue
        /// </summary>
        String ConstantValue
        {
            get;
            set;
        }
    }
}
