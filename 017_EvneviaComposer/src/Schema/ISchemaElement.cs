/*
 * Contract for an element wrapper: occurrence bounds are kept as strings, and its type, default,
 * description and nested content are exposed with the wrapped XmlSchemaElement.
 */
using System;
using System.Xml;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for ElementSchemaInterface.
	/// </summary>
	public interface ISchemaElement : ISchemaType
	{
		string MaxOccurs
		{ get; set;	}
		
		string MinOccurs
		{ get; set;	}
		
		System.Xml.XmlQualifiedName Type
		{ get; set;	}
		
		string Description
		{ get; set;	}

		string DefaultValue
		{ get; set;	}
		
		ISchemaType ElementContent
		{ get; set;	}
		
		System.Xml.Schema.XmlSchemaElement SchemaElementObject
		{ get;}
	}
}
