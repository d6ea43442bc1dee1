/*
 * Schema node for a complex type with simple content: SetInfo collects attribute uses as
 * ComplexInstance does, reads the base type name, enumeration values and facets of a restriction
 * (or the type's own name for an extension), takes the content's CLR type and finally records
 * occurrence limits.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class SimpleContentInstance : SimpleInstance
	{
		private ArrayList choices = new ArrayList();

		public SimpleContentInstance()
		{
		}
		
		public override void SetInfo(XmlSchemaElement element)
		{
			XmlSchemaComplexType type = (XmlSchemaComplexType)element.ElementType;
			XmlSchemaObjectTable table = type.AttributeUses;
			if (table.Names.Count > 0) 
			{
				XmlQualifiedName[] qnames = new XmlQualifiedName[table.Names.Count];
				table.Names.CopyTo(qnames, 0);
				foreach (XmlQualifiedName qname in qnames)
				{
					AttributeInstance att = new AttributeInstance();
					att.Key = qname.Name;
					att.Use = ((XmlSchemaAttribute)table[qname]).Use;
					att.Default = ((XmlSchemaAttribute)table[qname]).DefaultValue;
					
					object o = ((XmlSchemaAttribute)table[qname]).AttributeType;
					if (o is XmlSchemaDatatype)
					{
						XmlSchemaDatatype datai = (XmlSchemaDatatype) o;
						att.DataType = datai.ValueType;
					}
					else
					{
						XmlSchemaType datai = (XmlSchemaType) o;
						att.DataType = datai.Datatype.ValueType;
					}

					Attributes.Add(att);
				}
			}

			// With no ContentModel, Restriction stays empty and no choices or facets are read.
			if (type.ContentModel != null)
				if (type.ContentModel.Content is XmlSchemaSimpleContentRestriction)
				{
					XmlSchemaSimpleContentRestriction content = (XmlSchemaSimpleContentRestriction)type.ContentModel.Content;
					Restriction = content.BaseTypeName.Name;

					if (content.Facets != null) 
					{
						for(int t = 0; t < content.Facets.Count; t++)
							if (content.Facets[t] is XmlSchemaEnumerationFacet) 
							{
								XmlSchemaEnumerationFacet enumFacet = (XmlSchemaEnumerationFacet)content.Facets[t];
								// Choices is never cleared, so a repeated SetInfo call adds each
								// value again.
								Choices.Add(enumFacet.Value);
							}
						// Set only in this branch, so Facets keeps enumeration facets alongside
						// the others and is otherwise left null, which makes both facet comment
						// builders return nothing.
						Facets = content.Facets;
					}
				}
				else if(type.ContentModel.Content is XmlSchemaSimpleContentExtension) Restriction = type.Name;

			// When this throws, the attributes above stay added and base.SetInfo is skipped,
			// leaving occurrence limits at zero.
			if (type.Datatype != null) this.BaseDataType = type.Datatype.ValueType;
			else throw new Exception("Some undefined type is found.");

			base.SetInfo(element);
		}
		
		public override ValueInstance GetValueInstance()
		{
			return new SimpleContentValue();
		}

		public ArrayList Choices
		{
			get{return this.choices;}
			set{this.choices = value;}
		}
	}
}
