/*
 * Serialization shapes for the function boxes and lines of a saved map, read and written by
 * XmlSerializer. Names, types and positions are XML attributes, and content, sequence and line
 * ends are child elements.
 */
using System;
using System.Xml.Serialization;

namespace Evnevia.UI.Controls.MapControls.MapperBuilder
{
	public class FunctionBoxInfos
	{
		/// <summary>
		/// An array with XmlElement is written as repeated FunctionBox elements directly inside the
		/// parent, with no wrapper element of its own.
		/// </summary>
		[XmlElement("FunctionBox")]
		public FunctionBoxInfo[] FunctionBoxes;
	}
	public class LineInfos
	{
		[XmlElement("Line")]
		public LineInfo[] Lines;
	}
	public class FunctionBoxInfo
	{		
		[XmlAttribute("Name")]
		public string Name;
		[XmlAttribute("Type")]
		public string Type;
		/// <summary>
		/// Stored as XPos and YPos in the XML, although the fields are named X and Y.
		/// </summary>
		[XmlAttribute("XPos")]
		public int X;
		[XmlAttribute("YPos")]
		public int Y;
		[XmlElement("FunctionBoxContent", typeof(string))]
		public string Content;
		[XmlElement("FunctionBoxLineSeq")]
		public string Sequence;
	}
	/// <summary>
	/// Describes one line by Id, with the type and info of each end held as plain strings.
	/// </summary>
	public class LineInfo
	{
		[XmlAttribute("Id")]
		public string Id;
		[XmlElement("LineSourceType")]
		public string LineSourceType;
		[XmlElement("LineSourceInfo")]
		public string LineSourceInfo;
		[XmlElement("LineTargetType")]
		public string LineTargetType;
		[XmlElement("LineTargetInfo")]
		public string LineTargetInfo;
	}
}
