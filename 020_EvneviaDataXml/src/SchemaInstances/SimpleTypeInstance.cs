/*
 * Schema node for an element with a simple type: SetInfo takes the datatype's CLR type, records
 * occurrence limits, then copies enumeration values from a restriction into Choices.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using Evnevia.Data.Xml.ValueInstances;

namespace Evnevia.Data.Xml.SchemaInstances
{
	public class SimpleTypeInstance : SimpleInstance
	{
		#region class variables 

		private ArrayList choices = new ArrayList();

		#endregion

		#region construct

		public SimpleTypeInstance()
		{
		}
		
		#endregion

		#region override base functions
		
		public override ValueInstance GetValueInstance()
		{
			return new SimpleTypeValue();
		}
		
		public override void SetInfo(XmlSchemaElement element)
		{
			XmlSchemaSimpleType type = (XmlSchemaSimpleType)element.ElementType;
			this.BaseDataType = type.Datatype.ValueType;

			base.SetInfo(element);

			// List and union types add no choices; Facets is not assigned here, so the facet and
			// enumeration comment builders return nothing unless it is set separately.
			if (type.Content != null && type.Content is XmlSchemaSimpleTypeRestriction)
			{
				XmlSchemaSimpleTypeRestriction restriction = (XmlSchemaSimpleTypeRestriction)type.Content;
				if (restriction.Facets != null)
				{
					for (int t =  0; t < restriction.Facets.Count; t++)
						if (restriction.Facets[t] is XmlSchemaEnumerationFacet)
						{
							XmlSchemaEnumerationFacet enumFacet = (XmlSchemaEnumerationFacet)restriction.Facets[t];
							// Choices is never cleared, so repeated SetInfo calls duplicate
							// values.
							Choices.Add(enumFacet.Value);
						}
				}
			}
		}

		#endregion
		public ArrayList Choices
		{
			get{return this.choices;}
			set{this.choices = value;}
		}
	}
}
