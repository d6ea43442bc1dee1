using System;
using System.Drawing.Design;
using System.ComponentModel;

using System.Xml.Schema;

using Common.StringHelper;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// This describes wrapper class of <code>XmlSchemaInclude</code> object.
	/// </summary>
	public class SchemaInclude_Impl : ISchemaInclude
	{
		/// <summary>
		/// Include object 
		/// </summary>
		private XmlSchemaInclude m_include = null;

		/// <summary>
		/// Schema which own XmlSchemaInclude object.
		/// </summary>
		private XmlSchema m_schema = null;

		private string schemaFullLocation;

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaInclude_Impl"/> class
		/// for an existing schema include.
		/// </summary>
		/// <param name="im"></param>
		public SchemaInclude_Impl(XmlSchemaInclude im)
		{
			m_include = im;
			// Existing include: the owning schema is read from the include itself.
			m_schema = ((XmlSchemaExternal)im).Schema;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaInclude_Impl"/> class
		/// with a new include for the specified schema location.
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="schemaLocation"></param>
		public SchemaInclude_Impl(XmlSchema schema, string schemaLocation)
		{
			// Unlike the import wrapper, this constructor does not add the include to the schema's
			// includes.
			m_schema = schema;
			XmlSchemaInclude im = new XmlSchemaInclude();
			im.SchemaLocation = schemaLocation;
			im.Schema = schema;
			m_include = im;			
		}

		/// <summary>
		/// Gets and sets <code>Id</code>. An empty string is stored as null.
		/// </summary>
		public string Id 
		{
			get 
			{ 				
				return ((XmlSchemaExternal)m_include).Id; 
			}
			set 
			{ 
				// An empty string is stored as null so no empty id attribute is written.
				if (StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
					value = null;

				((XmlSchemaExternal)m_include).Id = value;
			}
		}

		/// <summary>
		/// Gets and sets <code>SchemaLocation</code>.
		/// </summary>
		[EditorAttribute(typeof(SchemaLocationUIEditor), typeof(UITypeEditor))]
		public string SchemaLocation
		{
			get 
			{				
				return ((XmlSchemaExternal)m_include).SchemaLocation;
			}
			set 
			{
				// Only "./" plus the file name is stored in the schema; the full path is kept
				// separately for later use.
				SchemaFullLocation = value;

				((XmlSchemaExternal)m_include).SchemaLocation = "./" + ComposerHelper.GetFileName(value);

				// --- May more than once if the same schemaLocation to save ---
				if (ComposerConstant.newIncludes == null)
					ComposerConstant.newIncludes = new System.Collections.Hashtable(255);

				// The shared table maps the relative location to the full path; the first entry
				// for a file name wins.
				if (!ComposerConstant.newIncludes.Contains(((XmlSchemaExternal)m_include).SchemaLocation))
					ComposerConstant.newIncludes.Add(((XmlSchemaExternal)m_include).SchemaLocation, SchemaFullLocation);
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
	}
}
