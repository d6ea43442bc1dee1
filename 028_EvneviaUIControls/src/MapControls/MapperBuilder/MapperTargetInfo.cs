/*
 * Output-side counterpart of MapperSourceInfo, filled by MapperWriter.WriteTarget and read by
 * MapperReader.BuildTarget. It has the same three fields, with the path or embedded text in a
 * TargetInfo element.
 */
using System;
using System.Xml.Serialization;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
    public class MapperTargetInfo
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
        [XmlElement("TargetInfo")]
        public string TargetInfo;

        #endregion
    }
}
