/*
 * Contract for a complex type wrapper: its content model, content object and attributes are
 * exposed alongside the wrapped XmlSchemaComplexType, with id, description and read-only flag.
 */
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaComplexType.
	/// </summary>
	public interface ISchemaComplexType : ISchemaType
	{
		ComplexContentType ContentType
		{ get; set; }

		string Id
		{ get; set; }

		bool IsReadOnly
		{ get; set; }

		string Description
		{ get; set; }

		ISchemaContent Content
		{ get; set; }

		SchemaAttributeCollection Attributes
		{ get; }

		System.Xml.Schema.XmlSchemaComplexType SchemaComplexTypeObject
		{ get; }
	}
}
