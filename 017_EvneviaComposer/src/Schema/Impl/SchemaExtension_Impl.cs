using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaExtension_Impl.
	/// </summary>
	public class SchemaExtension_Impl : ISchemaExtension
	{
		private XmlSchema m_schema = null;

		/// <summary>
		/// <code>m_ext</code> is the wrapped <code>XmlSchemaComplexContentExtension</code>.
		/// </summary>
		private XmlSchemaComplexContentExtension m_ext = null;

		/// <summary>
		/// <code>m_complex_type</code> is the <code>XmlSchemaComplexType</code> that owns the extension.
		/// </summary>
		private XmlSchemaComplexType m_complex_type = null;

		/// <summary>
		/// <code>m_attributes</code> is in <code>private SchemaAttributeCollection</code>.
		/// </summary>
		private SchemaAttributeCollection m_attributes = new SchemaAttributeCollection ();
		
		/// <summary>
		/// <code>m_elements</code> is in <code>private SchemaElementCollection</code>
		/// </summary>
		private SchemaElementCollection m_elements = new SchemaElementCollection ();

		/// <summary>
		/// Initializes a new instance of the <see cref="SchemaExtension_Impl"/> class.
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ct"></param>
		/// <param name="ext"></param>
		public SchemaExtension_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaComplexContentExtension ext) 
		{  
			// Nothing is copied: base type edits write straight into the wrapped extension object.
			m_schema = schema;
			m_complex_type = ct;
			m_ext = ext;
		}

		/// <summary>
		/// Get or Set Base Type
		/// </summary>
		public XmlQualifiedName BaseType 
		{ 
			// Reads and writes the wrapped extension's base type name directly, so edits show up
			// in the schema at once.
			get { return m_ext.BaseTypeName; } 
			set { m_ext.BaseTypeName = value; } 
		}

		/// <summary>
		/// Get Attributes
		/// </summary>
		[TypeConverterAttribute(typeof(SchemaAttributeCollectionConverter))]
		[EditorAttribute(typeof(SchemaAttributeCollectionUIEditor), typeof(UITypeEditor))]
		[CategoryAttribute("Optional")]
		public SchemaAttributeCollection Attributes 
		{
			// Both collections start empty and are not filled from or written back to the wrapped
			// extension here.
			get { return m_attributes; }
		}

		/// <summary>
		/// Get Elements
		/// </summary>
		[TypeConverterAttribute(typeof(SchemaElementCollectionConverter))]
		[EditorAttribute(typeof(SchemaElementCollectionUIEditor), typeof(UITypeEditor))]
		public SchemaElementCollection Elements 
		{
			get { return m_elements; }
		}
	}
}
