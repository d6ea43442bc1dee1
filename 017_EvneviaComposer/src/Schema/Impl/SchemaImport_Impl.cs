using System;
using System.Drawing.Design;
using System.ComponentModel;

using System.Xml.Schema;

using Common.StringHelper;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// This describes wrapper class of <code>XmlSchemaImport</code> object.
	/// </summary>
	public class SchemaImport_Impl : ISchemaImport
	{
		private string schemaFullLocation;

		/// <summary>
		/// Import object 
		/// </summary>
		private XmlSchemaImport m_import = null;

		/// <summary>
		/// Schema which own XmlSchemaImport object.
		/// </summary>
		private XmlSchema m_schema = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaImport_Impl"/> class
		/// for an existing schema import.
		/// </summary>
		/// <param name="im"></param>
		public SchemaImport_Impl(XmlSchemaImport im)
		{
			// Existing import: the owning schema is read from the import itself, not passed in.
			m_import = im;
			m_schema = ((XmlSchemaExternal)im).Schema;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaImport_Impl"/> class
		/// and adds a new import to the specified schema.
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ns"></param>
		public SchemaImport_Impl(XmlSchema schema, string ns)
		{
			// The import is added to the schema's includes before Namespace is set, so the schema
			// already holds it when the namespace is assigned.
			m_import = new XmlSchemaImport();
			m_schema = schema;
			m_schema.Includes.Add(m_import);
			
			((XmlSchemaExternal)m_import).Schema = schema;
			// Shares the schema's namespace table so prefixes resolve the same way in the import.
			m_import.Namespaces = schema.Namespaces;

			Namespace = ns;
		}

		/// <summary>
		/// Gets and sets <code>Id</code>. An empty string is stored as null.
		/// </summary>
		public string Id 
		{
			get 
			{ 				
				return ((XmlSchemaExternal)m_import).Id; 
			}
			set 
			{ 
				// An empty string is stored as null so no empty id attribute is written.
				if (StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
					value = null;

				((XmlSchemaExternal)m_import).Id = value;
			}
		}

		/// <summary>
		/// Gets and sets <code>Namespace</code>.
		/// </summary>
		public string Namespace
		{
			get { return m_import.Namespace; }
			set { m_import.Namespace = value;}
		}

		/// <summary>
		/// Gets and sets <code>SchemaLocation</code>.
		/// </summary>
		[EditorAttribute(typeof(SchemaLocationUIEditor), typeof(UITypeEditor))]
		public string SchemaLocation
		{
			get 
			{
				return ((XmlSchemaExternal)m_import).SchemaLocation; 
			}
			set 
			{ 
				// The full path is kept for later, but only "./" plus the file name goes into the
				// schema; for example "C:\a\b.xsd" becomes "./b.xsd".
				SchemaFullLocation = value;
				
				((XmlSchemaExternal)m_import).SchemaLocation = "./" + ComposerHelper.GetFileName(value);

				// --- May more than once if the same schemaLocation to save ---
				if (ComposerConstant.newImports == null)
					ComposerConstant.newImports = new System.Collections.Hashtable(255);

				// The shared table maps the relative location to the full path; the first full
				// path added for a file name wins, and later ones with the same name are ignored.
				if (!ComposerConstant.newImports.Contains(((XmlSchemaExternal)m_import).SchemaLocation))
					ComposerConstant.newImports.Add(((XmlSchemaExternal)m_import).SchemaLocation, SchemaFullLocation);
			}
		}

		/// <summary>
		/// Get or set the schema full location with the path.
		/// </summary>
		[BrowsableAttribute(false)]
		public string SchemaFullLocation 
		{
			get { return schemaFullLocation; }
			set { schemaFullLocation = value; }
		}

		/// <summary>
		/// Get the import object.
		/// </summary>
		[BrowsableAttribute(false)]
		public XmlSchemaImport SchemaImportObject
		{
			get { return m_import; }
		}

		/// <summary>
		/// Get the schema object which owns the import.
		/// </summary>
		[BrowsableAttribute(false)]
		public XmlSchema SchemaObject
		{
			get { return m_schema; }			
		}
	}
}
