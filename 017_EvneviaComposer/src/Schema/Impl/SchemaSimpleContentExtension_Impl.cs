using System;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Drawing.Design;

using Evnevia.Resources;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaSimpleContentExtension_Impl.
	/// </summary>
	public class SchemaSimpleContentExtension_Impl : ISchemaSimpleContentExtension
	{
		public event OnPropertyGridRefreshEventHandler propertyGridRefresh = null;

		XmlSchema m_schema = null;

		XmlSchemaComplexType m_complex_type = null;

		XmlSchemaSimpleContentExtension m_extension = null;
		
		SchemaAttributeCollection m_attributes = new SchemaAttributeCollection ();

		private bool m_cct = false;

		/// <summary>
		/// Creates a new simple-content extension and replaces whatever content model the complex
		/// type had before.
		/// </summary>
		public SchemaSimpleContentExtension_Impl(XmlSchema schema, XmlSchemaComplexType ct)
		{
			m_schema = schema;
			m_complex_type = ct;

			m_extension = new XmlSchemaSimpleContentExtension();
			XmlSchemaSimpleContent xssc = new XmlSchemaSimpleContent();
			xssc.Content = m_extension;
			m_complex_type.ContentModel = xssc;

			// Every finished edit of the attribute collection is written back into the schema
			// extension.
			m_attributes.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishAttributeUpdate);
		}

		public SchemaSimpleContentExtension_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaSimpleContentExtension ext)
		{
			m_schema = schema;
			m_complex_type = ct;
			m_extension = ext;

			m_attributes.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishAttributeUpdate);

			// Existing extension: the wrapper collection is filled from the schema's attributes so
			// both start out the same.
			ParseAttributes();
		}

		public SchemaSimpleContentExtension_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaSimpleContentExtension ext, bool cct)
		{
			// IsCct is set before ParseAttributes so the loaded attributes pick up the read-only
			// flag.
			IsCct = cct;

			m_schema = schema;
			m_complex_type = ct;
			m_extension = ext;

			m_attributes.OnFinishCollectionUpdate += new OnFinishCollectionUpdateEventHandler(OnFinishAttributeUpdate);

			ParseAttributes();
		}

		private void ParseAttributes()
		{
			// Only real attribute declarations are wrapped; attribute groups and other entries are
			// skipped.
			for (int i=0; m_extension.Attributes != null && i < m_extension.Attributes.Count; i++)
			{
				if (m_extension.Attributes[i] is XmlSchemaAttribute)
				{
					XmlSchemaAttribute xsa = (XmlSchemaAttribute)m_extension.Attributes[i];

					SchemaAttribute_Impl att = new SchemaAttribute_Impl (m_schema, xsa, IsCct);
					m_attributes.Add(att);
				}
			}
		}

		/// <summary>
		/// The schema's attribute declarations are rebuilt from the wrapper collection, so the
		/// wrapper is the source of truth for them, and the schema is then recompiled.
		/// </summary>
		private void OnFinishAttributeUpdate()
		{
			for (int i = m_extension.Attributes.Count - 1; i >= 0; i--)
				if (m_extension.Attributes[i] is XmlSchemaAttribute)
					m_extension.Attributes.RemoveAt(i);

			for (int i=0; i < m_attributes.Count; i++)
				m_extension.Attributes.Add(m_attributes[i].SchemaAttributeObject);
			
			SchemaCommon.SchemaCompileAndCollection (m_schema);			
		}

		/// <summary>
		/// Gets or sets the value indicating this is complextType with simpleContent is for 
		/// custom constrained type or not.
		/// </summary>
		[BrowsableAttribute(false)]
		public bool IsCct
		{
			get { return m_cct; }
			set { m_cct = value; }
		}

		/// <summary>
		/// Gets a value to support simple element.
		/// </summary>
		[BrowsableAttribute(false)]
		public XmlSchema SchemaObject
		{
			get { return m_schema; }
		}

		/// <summary>
		/// Get the complex type name.
		/// </summary>
		[BrowsableAttribute(false)]
		public string ComplexTypeName
		{
			get { return m_complex_type.Name; }
		}

		/// <summary>
		/// Get or set the OnPropertyGridRefresh event handler.
		/// </summary>
		[BrowsableAttribute(false)]
		public OnPropertyGridRefreshEventHandler PropertyGridRefresh
		{
			get { return propertyGridRefresh; }
			set { propertyGridRefresh = value; }
		}		

		public void OnPropertyGridRefresh(object sender) 
		{ 
			if (propertyGridRefresh != null)
				propertyGridRefresh(sender); 
		}

		/// <summary>
		/// Verifies that a base type has been set.
		/// </summary>
		public void Validate()
		{
			// A null or empty base type is rejected with E-2506.
			if (BaseType == null || BaseType.IsEmpty)
				throw new Exception(ResourceHelper.GetMessage("E-2506"));
		}

		/// <summary>
		/// Gets or sets the base type name.
		/// </summary>
		[EditorAttribute(typeof(BaseTypeUIEditor), typeof(UITypeEditor))]
		[CategoryAttribute("Mandatory")]
		public XmlQualifiedName BaseType 
		{ 
			get 
			{ 
				return m_extension.BaseTypeName; 
			} 
			set 
			{
				// When the base type's local name changes, the attributes are reset and copied
				// from the new base; a same-name change or a first assignment only stores the
				// name.
				if (m_extension.BaseTypeName != null && value.Name != null && !value.Name.Equals(m_extension.BaseTypeName.Name))
				{
					// The order matters: clear the wrappers, push the empty list to the schema,
					// then copy attributes from the new base, so old base attributes never remain.
					m_extension.BaseTypeName = value;
					m_attributes.Clear();
					OnFinishAttributeUpdate();
					addAttributes(value, m_schema);
				}
				else	
					m_extension.BaseTypeName = value;
						
				// --- To Refresh PropertyGrid controls such as m_attributes ----
				OnPropertyGridRefresh(this);  
			}
		}

		/// <summary>
		/// Gets the collection of attributes.
		/// </summary>
		[CategoryAttribute("Optional")]
		[EditorAttribute(typeof(SchemaAttributeCollectionUIEditor), typeof(UITypeEditor))]
		[TypeConverterAttribute(typeof(SchemaAttributeCollectionConverter))]		
		public SchemaAttributeCollection Attributes 
		{
			get { return m_attributes; }
		}

		/// <summary>
		/// Gets a collection of elements. ISchemaSimpleContent inherits from ISchemaContent.
		/// </summary>
		[BrowsableAttribute(false)]
		public SchemaElementCollection Elements
		{
			// Simple content has no child elements, so this is always null.
			get { return null; }
		}

		/// <summary>
		/// Copies the attributes of the base type into this extension.
		/// </summary>
		/// <returns></returns>
		private XmlSchemaObjectCollection addAttributes (XmlQualifiedName baseType, XmlSchema schema)
		{
			XmlSchemaObjectCollection appendedAttrbutes = new XmlSchemaObjectCollection();

			XmlSchemaComplexType stdParent = null;
			// Only complex types in this schema's compiled type table are searched; a base type
			// declared elsewhere or built in finds nothing and adds no attributes.
			System.Collections.IDictionaryEnumerator en = schema.SchemaTypes.GetEnumerator();
			while (en.MoveNext())
				if (en.Value is XmlSchemaComplexType)
				{
					stdParent = (XmlSchemaComplexType) en.Value;

					if (stdParent.QualifiedName == baseType) 
						break;
					else
						stdParent = null;
				}


			// Only a base that itself extends simple content supplies attributes to copy.
			if (stdParent != null && stdParent.ContentModel is XmlSchemaSimpleContent && stdParent.ContentModel.Content is XmlSchemaSimpleContentExtension)
			{
				XmlSchemaSimpleContentExtension lt_ext = (XmlSchemaSimpleContentExtension)stdParent.ContentModel.Content;
			
				for (int i=0; lt_ext.Attributes != null && i < lt_ext.Attributes.Count; i++)
				{
					if (lt_ext.Attributes[i] is XmlSchemaAttribute)
					{
						XmlSchemaAttribute att = addAttribute((XmlSchemaAttribute)lt_ext.Attributes[i]) ;
						if (att != null)
							appendedAttrbutes.Add(att);
					}
				}
			}

			// Writes the merged attributes back and recompiles, even when nothing was copied.
			OnFinishAttributeUpdate();

			return appendedAttrbutes;
		}
		
		/// <summary>
		/// Add each individual attribute.
		/// </summary>
		/// <param name="xsa"></param>
		private XmlSchemaAttribute addAttribute (XmlSchemaAttribute xsa)
		{
			// Copies are added so the base type's own attribute objects are never shared between
			// two parents.
			XmlSchemaAttribute sch_att = deepCopyAttribute(xsa);

			foreach (ISchemaAttribute ma in m_attributes)
			{
				// Name clashes are skipped, so an attribute that already exists keeps its current
				// definition.
				if (ma.Name.Equals(sch_att.Name))
				{			
					return null;
				}
			}

			SchemaAttribute_Impl att = new SchemaAttribute_Impl (m_schema, sch_att, IsCct);
			m_attributes.Add(att);				
			
			return sch_att;
		}

		/// <summary>
		/// Creates a copy of the specified attribute.
		/// </summary>
		/// <param name="xsa"></param>
		/// <returns></returns>
		public static XmlSchemaAttribute deepCopyAttribute(XmlSchemaAttribute xsa)
		{	
			// Only name, default, fixed, ref, type name and a simple-type restriction's base are
			// copied; facets and other settings are not.
			XmlSchemaAttribute xsa2 = new XmlSchemaAttribute();
			
			xsa2.Name = xsa.Name;
			xsa2.DefaultValue = xsa.DefaultValue;
			xsa2.FixedValue = xsa.FixedValue;

			if (!xsa.RefName.IsEmpty)
			{
				XmlQualifiedName xqt = xsa.RefName;
				// A new qualified name is built so the copy does not share the original's name
				// object.
				XmlQualifiedName xqt2 = new XmlQualifiedName (xqt.Name, xqt.Namespace);
				xsa2.RefName = xqt2;
			}

			if (!xsa.SchemaTypeName.IsEmpty)
			{
				XmlQualifiedName xqt = xsa.SchemaTypeName;
				XmlQualifiedName xqt2 = new XmlQualifiedName (xqt.Name, xqt.Namespace);
				xsa2.SchemaTypeName = xqt2;
			}
									
			if (xsa.SchemaType != null && xsa.SchemaType.Content is XmlSchemaSimpleTypeRestriction)
			{				
				XmlSchemaSimpleTypeRestriction xssr2 = new XmlSchemaSimpleTypeRestriction();
				xsa2.SchemaType = new XmlSchemaSimpleType();
				xsa2.SchemaType.Content = xssr2;
					
				XmlSchemaSimpleTypeRestriction xssr = (XmlSchemaSimpleTypeRestriction)xsa.SchemaType.Content;

				// The namespace table is shared by reference, not copied.
				xssr2.Namespaces = xssr.Namespaces;
				xssr2.SourceUri = xssr.SourceUri;

				if (xssr.BaseTypeName != null)
				{
					XmlQualifiedName xqn = new XmlQualifiedName(xssr.BaseTypeName.Name, xssr.BaseTypeName.Namespace);
					xssr2.BaseTypeName = xqn;
				}
			}

			return xsa2;
		}
	}
}
