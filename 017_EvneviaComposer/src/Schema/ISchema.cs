/*
 * Contract for a schema wrapper: it exposes header settings and read-only namespace, import and
 * include collections, and it gives access to the underlying XmlSchema object those values belong
 * to.
 */
using System;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema
{
	/// <summary>
	/// Summary description for SchemaInterface.
	/// </summary>
	public interface ISchema
	{
		string TargetNamespace
		{ get; set;	}
		
		string Version
		{ get; set;	}

		string Id
		{ get; set;	}

		NamespaceCollection Namespace
		{ get;}

		SchemaImportCollection Import
		{ get;}

		SchemaIncludeCollection Include
		{ get;}

		System.Xml.Schema.XmlSchemaForm AttributeFormDefault
		{ get; set;	}

		System.Xml.Schema.XmlSchemaForm ElementFormDefault
		{ get; set;	}
		
		XmlSchema SchemaObject
		{ get;}
	}
}
