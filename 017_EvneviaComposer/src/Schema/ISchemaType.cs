using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ISchemaType.
	/// </summary>
	public interface ISchemaType
	{
		/// <summary>
		/// Every schema type wrapper has a name and an owning schema.
		/// </summary>
		string Name
		{ get; set;	}
		
		XmlSchema SchemaObject
		{ get;}
		
		void Validate();
	}
}
