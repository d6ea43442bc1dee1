/*
 * Contract for a simple type wrapper: base type, restriction list, id, description and read-only
 * flag, exposed over the wrapped XmlSchemaSimpleType.
 */
using System.Xml;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for SchemaSimpleTypeInterface.
	/// </summary>
	public interface ISchemaSimpleType : ISchemaType
	{
		string Id
		{ get; set;	}

		System.Xml.XmlQualifiedName BaseType
		{ get; set;	}

		bool IsReadOnly
		{ get; set;	}

		string Description
		{ get; set;	}
		
		RestrictionCollection Restrictions
		{ get;}
		
		System.Xml.Schema.XmlSchemaSimpleType SchemaSimpleTypeObject
		{ get;}
	}
}
