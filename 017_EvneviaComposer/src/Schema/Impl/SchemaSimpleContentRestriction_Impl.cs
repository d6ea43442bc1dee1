/*
 * Exposes an XmlSchemaSimpleContentRestriction on a complex type to a property grid, as a base
 * type plus two editable wrapper collections for attributes and facets. Both constructors
 * subscribe to the collections' finish-update events, and the wrapping constructor also fills the
 * collections from the existing restriction. When a collection finishes an update, its handler
 * rebuilds the restriction's Attributes or Facets from the wrappers and then calls
 * SchemaCommon.SchemaCompileAndCollection on the schema. Changing the base type to a different
 * local name replaces the plain attributes with copies taken from a complex type of that name in
 * the same schema, if it has a simple content extension.
 */
namespace Evnevia.Composer.Schema.Impl 
{
	using System;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Collections;
	using System.Xml.Schema;
	using System.Web.UI.Design;
	using System.Xml;

	using Evnevia.Resources;

	/// <summary>
	/// Summary description for SchemaSimpleContentRestriction_Impl.
	/// </summary>
	public class SchemaSimpleContentRestriction_Impl : ISchemaSimpleContentRestriction
	{
		/// <summary>
		/// Schema that is passed to SchemaCommon after each rebuild and searched by addAttributes
		/// when the base type changes.
		/// </summary>
		private XmlSchema							m_schema				= null;
		private XmlSchemaComplexType				m_complex_type			= null;
		
		/// <summary>
		/// The restriction being edited. On each rebuild its Facets and plain attributes are
		/// overwritten from the wrapper collections, so the wrappers are what the handlers write
		/// back.
		/// </summary>
		private XmlSchemaSimpleContentRestriction	m_restriction_base		= null;
				
		private SchemaAttributeCollection			m_attributes			= new SchemaAttributeCollection();
		private RestrictionCollection				m_restrictions			= new RestrictionCollection();
		
		#region Event
		/// <summary>
		/// Handlers added here go into the same delegate field that the PropertyGridRefresh
		/// property reads and writes, so setting that property replaces every handler subscribed
		/// through this event.
		/// </summary>
		public event OnPropertyGridRefreshEventHandler	propertyGridRefresh
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				m_propertyGridRefresh += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				m_propertyGridRefresh -= value;
			}
		}
		private OnPropertyGridRefreshEventHandler		m_propertyGridRefresh	= null;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new simple content restriction on the complex type
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ct"></param>
		public SchemaSimpleContentRestriction_Impl(XmlSchema schema, XmlSchemaComplexType ct)
		{	
			m_schema = schema;
			m_complex_type = ct;

			// Builds an empty restriction inside a new simple content and installs it as the
			// complex type's content model, replacing whatever model the type had.
			m_restriction_base = new XmlSchemaSimpleContentRestriction();
			XmlSchemaSimpleContent sc = new XmlSchemaSimpleContent();
			sc.Content = m_restriction_base;
			ct.ContentModel = sc;

			// The collections start empty here, so there is nothing to parse, unlike the wrapping
			// constructor.
			m_attributes.OnFinishCollectionUpdate		+= new OnFinishCollectionUpdateEventHandler(OnFinishAttributeUpdate);
			m_restrictions.OnFinishCollectionUpdate		+= new OnFinishCollectionUpdateEventHandler(OnFinishRestrictionUpdate);

		}
		/// <summary>
		/// Wraps an existing simple content restriction
		/// </summary>
		/// <param name="schema"></param>
		/// <param name="ct"></param>
		/// <param name="res"></param>
		public SchemaSimpleContentRestriction_Impl(XmlSchema schema, XmlSchemaComplexType ct, XmlSchemaSimpleContentRestriction res)
		{	
			m_schema = schema;
			m_complex_type = ct;
			m_restriction_base = res;
			
			m_attributes.OnFinishCollectionUpdate		+= new OnFinishCollectionUpdateEventHandler(OnFinishAttributeUpdate);
			m_restrictions.OnFinishCollectionUpdate		+= new OnFinishCollectionUpdateEventHandler(OnFinishRestrictionUpdate);
			
			// Attributes are parsed before facets. Each parse only appends wrappers and does not
			// write the XSD back itself.
			ParseAttributes();
			ParseRestriction();
		}
		#endregion
		#region Private Method

		private void ParseAttributes()
		{
			// A null Attributes list leaves the wrapper collection empty. Only XmlSchemaAttribute
			// entries get a wrapper.
			for (int i=0; m_restriction_base.Attributes!=null && i<m_restriction_base.Attributes.Count; i++)
			{
				if (m_restriction_base.Attributes[i] is XmlSchemaAttribute)
				{
					XmlSchemaAttribute att = (XmlSchemaAttribute)m_restriction_base.Attributes[i];
					
					SchemaAttribute_Impl sa = new SchemaAttribute_Impl(m_schema, att);
					m_attributes.Add(sa);
				}
			}
		}
		private void ParseRestriction()
		{
			// Each recognised facet becomes a wrapper holding the XSD facet name and the facet's
			// Value string, in document order. For example, a maxLength facet with value "10"
			// becomes ("maxLength", "10"). Facet types that are not listed below get no wrapper.
			for (int i=0; i<m_restriction_base.Facets.Count; i++)
			{
				XmlSchemaObject facet = m_restriction_base.Facets[i];
				if (facet is XmlSchemaLengthFacet)
				{
					XmlSchemaLengthFacet lf = (XmlSchemaLengthFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "length";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMinLengthFacet)
				{
					XmlSchemaMinLengthFacet lf = (XmlSchemaMinLengthFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "minLength";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMaxLengthFacet)
				{
					XmlSchemaMaxLengthFacet lf = (XmlSchemaMaxLengthFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "maxLength";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaPatternFacet)
				{
					XmlSchemaPatternFacet lf = (XmlSchemaPatternFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "pattern";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaEnumerationFacet)
				{
					XmlSchemaEnumerationFacet lf = (XmlSchemaEnumerationFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "enumeration";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMaxInclusiveFacet)
				{
					XmlSchemaMaxInclusiveFacet lf = (XmlSchemaMaxInclusiveFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "maxInclusive";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMinInclusiveFacet)
				{
					XmlSchemaMinInclusiveFacet lf = (XmlSchemaMinInclusiveFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "minInclusive";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMaxExclusiveFacet)
				{
					XmlSchemaMaxExclusiveFacet lf = (XmlSchemaMaxExclusiveFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "maxExclusive";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaMinExclusiveFacet)
				{
					XmlSchemaMinExclusiveFacet lf = (XmlSchemaMinExclusiveFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "minExclusive";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaFractionDigitsFacet)
				{
					XmlSchemaFractionDigitsFacet lf = (XmlSchemaFractionDigitsFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "fractionDigits";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaTotalDigitsFacet)
				{
					XmlSchemaTotalDigitsFacet lf = (XmlSchemaTotalDigitsFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "totalDigits";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
				else if (facet is XmlSchemaWhiteSpaceFacet)
				{
					XmlSchemaWhiteSpaceFacet lf = (XmlSchemaWhiteSpaceFacet)facet;
					SchemaRestriction_Impl restriction = new SchemaRestriction_Impl();
					restriction.RestrictionType  = "whiteSpace";
					restriction.RestrictionValue = lf.Value;
					
					this.m_restrictions.Add(restriction);
				}
			}
		}

		private void OnFinishRestrictionUpdate()
		{
			// Facets are cleared and rebuilt from scratch, so the wrapper list fully decides the
			// facets and their order after any edit.
			this.m_restriction_base.Facets.Clear();

			
			for (int i=0; i<m_restrictions.Count; i++)
			{
				IRestriction restriction = (IRestriction)m_restrictions[i];
				XmlSchemaFacet facet = null;

				// The names must match the strings ParseRestriction writes, so that a facet
				// survives a parse-then-rebuild round trip.
				switch (restriction.RestrictionType)
				{
					case "fractionDigits":
						facet = new XmlSchemaFractionDigitsFacet();
						break;
					case "length":
						facet = new XmlSchemaLengthFacet();
						break;
					case "maxLength":
						facet = new XmlSchemaMaxLengthFacet();
						break;
					case "totalDigits":
						facet = new XmlSchemaTotalDigitsFacet();
						break;
					case "maxExclusive":
						facet = new XmlSchemaMaxExclusiveFacet();
						break;
					case "maxInclusive":
						facet = new XmlSchemaMaxInclusiveFacet();
						break;
					case "minExclusive":
						facet = new XmlSchemaMinExclusiveFacet();
						break;
					case "minInclusive":
						facet = new XmlSchemaMinInclusiveFacet();
						break;
					case "minLength":
						facet = new XmlSchemaMinLengthFacet();
						break;
					case "pattern":
						facet = new XmlSchemaPatternFacet();
						break;
					case "enumeration":
						facet = new XmlSchemaEnumerationFacet();
						break;
					case "whiteSpace":
						facet = new XmlSchemaWhiteSpaceFacet();
						break;
				
				}
				
				// A restriction whose type is not one of the twelve names gets no facet, so it
				// silently disappears from the schema while staying in the wrapper collection.
				if (facet!=null)
					facet.Value = restriction.RestrictionValue;

				if (facet!=null)
					this.m_restriction_base.Facets.Add(facet);
			}
			// Runs only after the whole facet list has been rebuilt.
			SchemaCommon.SchemaCompileAndCollection(m_schema);
		}

		private void OnFinishAttributeUpdate()
		{
			// Plain attributes are rewritten from the wrapper collection; entries that are not
			// plain attributes, which ParseAttributes does not wrap, are kept as they are.
			for (int j=this.m_restriction_base.Attributes.Count-1; j>=0; j--)
			{
				if (this.m_restriction_base.Attributes[j] is XmlSchemaAttribute)
					this.m_restriction_base.Attributes.RemoveAt(j);
			}
			// Wrapper attributes are appended after the kept non-attribute entries, so they end up
			// last in the restriction's attribute list.
			for (int i=0; i<this.m_attributes.Count; i++)
			{
				this.m_restriction_base.Attributes.Add(m_attributes[i].SchemaAttributeObject);
			}

			SchemaCommon.SchemaCompileAndCollection(m_schema);
		}
		#endregion
		
		#region ISchemaSimpleContentRestriction Members

		[EditorAttribute(typeof(BaseTypeUIEditor),typeof(UITypeEditor))]
		[CategoryAttribute("Mandatory")]
		public XmlQualifiedName BaseType
		{
			get
			{
				// May be null or empty until a base type is set. Validate rejects both.
				return m_restriction_base.BaseTypeName;
			}					
			set
			{
				// Only the local Name is compared. Moving from "tns:A" to "B" takes the first
				// branch, but a change of namespace with the same local name takes the else branch
				// and keeps the current attributes. If there was no previous base name, nothing is
				// cleared.
				if (m_restriction_base.BaseTypeName != null && value.Name != null && (! value.Name.Equals(m_restriction_base.BaseTypeName.Name)))
				{
					//clear existing attributes
					m_restriction_base.BaseTypeName = value;
					// The wrappers are cleared, and then the XSD is stripped of plain attributes
					// right away, so that only copies from the new base remain after
					// addAttributes.
					m_attributes.Clear();
					OnFinishAttributeUpdate();
					// The returned collection is not used here. addAttributes writes the
					// attributes back and recompiles by itself.
					addAttributes(value, m_schema);
				}
				else
				{				
					m_restriction_base.BaseTypeName = value;
				}
				// Fires on every set, whichever branch ran and even if the value did not change.
				OnPropertyGridRefresh(this);
			}
		}
		
		[EditorAttribute(typeof(SchemaAttributeCollectionUIEditor),typeof(UITypeEditor))]
		[TypeConverter(typeof(SchemaAttributeCollectionConverter))]
		[CategoryAttribute("Optional")]
		public SchemaAttributeCollection Attributes
		{
			get
			{
				// Returns the live collection, so the grid's editor changes it in place and its
				// finish-update event triggers OnFinishAttributeUpdate.
				return this.m_attributes;
			}
			
		}

		[TypeConverter(typeof(RestrictionCollectionConverter))]
		[CategoryAttribute("Mandatory")]
		[EditorAttribute(typeof(RestrictionCollectionUIEditor),typeof(UITypeEditor))]
		public RestrictionCollection Restrictions
		{
			get
			{
				// Returns the live collection. Edits reach the XSD only through
				// OnFinishRestrictionUpdate.
				return this.m_restrictions;
			}
		}

		[Browsable(false)]
		public XmlSchema SchemaObject
		{
			get
			{
				return this.m_schema;
			}
		}
		
		[Browsable(false)]
		public string ComplexTypeName
		{
			get
			{
				return this.m_complex_type.Name;
			}
		}
		#endregion

		#region ISchemaSimpleContent Members
		[Browsable(false)]
		public OnPropertyGridRefreshEventHandler PropertyGridRefresh
		{
			get
			{
				// Gives direct access to the delegate field behind the propertyGridRefresh event,
				// outside its synchronized accessors.
				return m_propertyGridRefresh;			
			}
			set
			{
				m_propertyGridRefresh = value;			
			}
		}
	
		public void OnPropertyGridRefresh(Object sender)
		{
			// Does nothing when no handler is attached. The caller is passed through as the
			// sender.
			if (m_propertyGridRefresh != null)
				m_propertyGridRefresh(sender);
		}
		#endregion

		#region ISchemaRooTContentModel Members

		public void Validate()
		{
			// Reads through the BaseType property, so an unset or empty qualified name throws with
			// the resource message.
			if (BaseType == null || BaseType.IsEmpty)
				throw new System.Exception(ResourceHelper.GetMessage("E-2507"));

		}
		#endregion

		#region complextype
		/// <summary>
		/// Searches the schema's types for a complex type whose qualified name equals baseType,
		/// copies the plain attributes of its simple content extension into the wrappers, and then
		/// rebuilds the XSD attributes. If the base is not found, is not a complex type, or uses
		/// restriction rather than extension, nothing is copied, but the rebuild and recompile
		/// still run.
		/// </summary>
		private XmlSchemaObjectCollection addAttributes(XmlQualifiedName	baseType, XmlSchema schema)
		{
			XmlSchemaObjectCollection	container = new XmlSchemaObjectCollection();
			
			XmlSchemaComplexType complexType = null;
			
			// XmlSchema.SchemaTypes is filled by compilation, so only types present after the last
			// compile can be found.
			IDictionaryEnumerator enumerator = schema.SchemaTypes.GetEnumerator();
		
			while (enumerator.MoveNext())
			{
				if (enumerator.Value is XmlSchemaComplexType)
				{
					complexType	=	 ( XmlSchemaComplexType ) enumerator.Value;
					
					// XmlQualifiedName equality compares both namespace and local name. The
					// variable is reset on each miss, so it stays null when no type matches.
					if (complexType.QualifiedName == baseType)
					{
						break;
					}
					complexType = null;
				}
			}

			if (complexType != null && complexType.ContentModel is XmlSchemaSimpleContent && ((XmlSchemaSimpleContent)complexType.ContentModel).Content is XmlSchemaSimpleContentExtension)
			{
				XmlSchemaSimpleContentExtension resBase	= ((XmlSchemaSimpleContentExtension)(((XmlSchemaSimpleContent)complexType.ContentModel).Content));

				for (int i=0; resBase.Attributes != null && i<resBase.Attributes.Count; i++)
				{
					if (resBase.Attributes[i] is XmlSchemaAttribute)
					{					
						//deep copy from parent
						XmlSchemaAttribute att = this.addAttribute((XmlSchemaAttribute)resBase.Attributes[i]);

						if (att != null)
							container.Add(att);
					}
				}
			}
		
		
			OnFinishAttributeUpdate();
			
			// Holds only the attributes that were actually added. Names that were already present
			// are skipped.
			return container;
		}
		
		private XmlSchemaAttribute addAttribute(XmlSchemaAttribute xsa)
		{
			
			// Works on a deep copy from the extension implementation, so the base type's own
			// attribute object is never shared with this restriction.
			XmlSchemaAttribute att = SchemaSimpleContentExtension_Impl.deepCopyAttribute(xsa);

			foreach (ISchemaAttribute sc in this.m_attributes)
			{
				// Compares by Name only. For example, if the wrappers already hold "id" and the
				// base defines "id" and "lang", only "lang" is copied and null is returned for
				// "id".
				if (sc.Name.Equals(att.Name))
					return null;
			}
			
			SchemaAttribute_Impl sa = new SchemaAttribute_Impl(m_schema, att);
			
			// Adding the wrapper does not write to the XSD here. addAttributes calls
			// OnFinishAttributeUpdate once, after all the copies have been made.
			this.m_attributes.Add(sa);

			return att;
		}
		#endregion

	}
}
