using System.Xml;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaExtension.
	/// </summary>
	public interface ISchemaExtension
	{
		/// <summary>
		/// Type that the extension derives from.
		/// </summary>
		XmlQualifiedName BaseType
		{get; set;}

		/// <summary>
		/// Attributes added by the extension.
		/// </summary>
		SchemaAttributeCollection Attributes
		{get;}
		
		SchemaElementCollection Elements
		{get;}
	}
}
