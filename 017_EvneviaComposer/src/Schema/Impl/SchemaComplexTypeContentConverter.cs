/*
 * Lets the property grid show a complex type's content model as one of four fixed labels, and
 * replace it by picking a label. ConvertTo maps each content wrapper class to its label by index
 * into the shared array. ConvertFrom goes the other way and builds a new, empty wrapper of the
 * matching kind. The same array also fills the drop-down list, so the order of the labels and the
 * index checks in both methods must stay in step.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;            
using System.Windows.Forms;
using System.Globalization;
using Common;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema.Impl
{
	internal class SchemaComplexTypeContentConverter : System.ComponentModel.ExpandableObjectConverter
	{
		private static string[] types = new string[]{"<xs:sequence>",
														"<xs:simpleContent> - Extension",
														"<xs:simpleContent> - Restriction",
														"<xs:choice>"};

		private static StandardValuesCollection default_values=new StandardValuesCollection(types);
		
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return default_values;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// The list is not exclusive, so the grid also accepts typed text; text that matches no
			// label comes back from ConvertFrom as the plain string.
			return false;
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;

			return false;
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(string) && value is ISchemaContent)
			{
                
				SchemaComplexType_Impl id=(SchemaComplexType_Impl) context.Instance;

				if (value is SchemaDefaultComplexContent_Impl)
					return types[0];
				else if (value is SchemaSimpleContentExtension_Impl)
					return types[1];
				else if (value is SchemaSimpleContentRestriction_Impl)
					return types[2];
				else if (value is SchemaChoiceComplexContent_Impl)
					return types[3];
			}
			// Values of any other content class, and other target types, fall through to the base
			// conversion.
			return base.ConvertTo(context, culture, value, destType);
		}


		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			object content_obj=value;

			if (value is string)
			{
				// Each new wrapper is built on its own fresh schema and complex type, not on the
				// ones being edited; choosing <xs:sequence> gives a content with an empty sequence
				// and no elements.
				XmlSchema schema=new XmlSchema();
				XmlSchemaComplexType ct=new XmlSchemaComplexType();

				if (value.Equals(types[0]))
				{
					XmlSchemaSequence xss=new XmlSchemaSequence();
					SchemaDefaultComplexContent_Impl s=new SchemaDefaultComplexContent_Impl(schema,ct, xss);
					content_obj=s;
				}
				else if (value.Equals(types[1]))
				{
					XmlSchemaSimpleContentExtension ext=new XmlSchemaSimpleContentExtension();
					SchemaSimpleContentExtension_Impl ext_obj=new SchemaSimpleContentExtension_Impl(schema,ct,ext);
					content_obj=ext_obj;
				}
				else if (value.Equals(types[2]))
				{
					XmlSchemaSimpleContentRestriction restr=new XmlSchemaSimpleContentRestriction();
					SchemaSimpleContentRestriction_Impl restr_obj=new SchemaSimpleContentRestriction_Impl(schema,ct,restr);
					content_obj=restr_obj;

				}
				else if (value.Equals(types[3]))
				{
					XmlSchemaChoice choice=new XmlSchemaChoice();
					SchemaChoiceComplexContent_Impl choice_obj=new SchemaChoiceComplexContent_Impl(schema,ct,choice);
					content_obj=choice_obj;
				}				
			}           

			return content_obj;
		}
	}
}
