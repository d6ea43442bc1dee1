/*
 * Contract for a schema attribute wrapper: name, qualified type, use and default value, plus
 * validation and access to the wrapped XmlSchemaAttribute and owning XmlSchema.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for IAttribute.
	/// </summary>
	public interface ISchemaAttribute
	{
		string Name
		{ get; set;	}

		System.Xml.XmlQualifiedName Type
		{ get; set;	}

		void Validate();

		System.Xml.Schema.XmlSchemaUse Use
		{ get; set;	}

		string DefaultValue
		{ get; set;	}

		System.Xml.Schema.XmlSchemaAttribute SchemaAttributeObject
		{ get;}

		XmlSchema SchemaObject
		{ get;}
	}
}
