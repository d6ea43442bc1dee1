/*
 * Contract for a schema import wrapper: id, namespace and location over an XmlSchemaImport.
 */
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ImportSchemaInterface.
	/// </summary>
	public interface ISchemaImport
	{
		string Id
		{ get; set; }

		string Namespace
		{ get; set; }

		string SchemaLocation
		{ get; set; }

		System.Xml.Schema.XmlSchemaImport SchemaImportObject
		{ get; }
	}
}
