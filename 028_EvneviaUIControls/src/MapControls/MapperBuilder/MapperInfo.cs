/*
 * Defines the root MapperInfo element, whose Source, Target, FunctionBoxes and Lines children map
 * to these four fields during XML serialization.
 */
using System.Xml.Serialization;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
	[XmlRoot("MapperInfo")]
	public class MapperInfo
	{
		[XmlElement("Source")]
		public MapperSourceInfo SourceInfo;
		[XmlElement("Target")]
		public MapperTargetInfo TargetInfo;
		[XmlElement("FunctionBoxes")]
		public FunctionBoxInfos FunctionBoxes;
		[XmlElement("Lines")]
		public LineInfos LinesInfos;
	}
}
