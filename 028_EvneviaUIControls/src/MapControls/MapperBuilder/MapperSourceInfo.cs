/*
 * Serializable description of the mapping's input side. It is filled by MapperWriter.WriteSource
 * and read by MapperReader.BuildSource. Type and Root become XML attributes. The SourceInfo
 * element holds a relative schema path for XML, or embedded XML text for CSV and PDF.
 */
using System;
using System.Xml.Serialization;
using Evnevia.UI.Controls.MapControls.FunctionBoxes;
using Evnevia.UI.Controls.MapControls.FunctionPoints;
using Evnevia.UI.Controls.MapControls.NodePoints;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
    public class MapperSourceInfo
    {
        #region Properties

        /// <summary>
        /// 文件类型（XML、PDF、CSV等）
        /// </summary>
        [XmlAttribute("Type")]
        public string Type;

        /// <summary>
        /// 文件类型（如果文件类型是XML，则Root保存Xml 的跟Element名称）
        /// </summary>
        [XmlAttribute("Root")]
        public string Root;

        /// <summary>
        /// 文件类型，如果文件类型为XML，则该属性保存Xml的Schema路径
        /// </summary>        
        [XmlElement("SourceInfo")]
        public string SourceInfo;

        #endregion
    }
}
