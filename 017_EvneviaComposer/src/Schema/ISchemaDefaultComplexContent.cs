/*
 * Content contract for complex types holding elements, exposing their group parent and owning type
 * name.
 */
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaDefaultComplexContent.
	/// </summary>
	public interface ISchemaDefaultComplexContent : ISchemaContent
	{
		SchemaElementCollection Elements
		{ get; }
		
		System.Xml.Schema.XmlSchemaGroupBase Parent
		{ get;}

		string ComplexTypeName
		{ get;}
	}
}
