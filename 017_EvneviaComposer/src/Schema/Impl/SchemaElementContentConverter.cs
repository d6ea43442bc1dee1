/*
 * Converts an element's content between objects and the two display strings shown in a
 * property-grid drop-down. A null content shows as "None" and complex content shows as
 * "<xs:complexType>". When the user picks a string, the result depends on the element's current
 * content. Choosing "None" clears the content. Choosing "<xs:complexType>" builds a fresh complex
 * type only when the element has simple content or no content.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for SchemaElementContentConverter.
	/// </summary>
	internal class SchemaElementContentConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Order matters: index 0 means no content and index 1 means complex content, as
		/// ConvertFrom tests them by position.
		/// </summary>
		private static string [] types = new string[] {"None", "<xs:complexType>"};

		private static TypeConverter.StandardValuesCollection default_values = new StandardValuesCollection (types);

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return default_values;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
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
			else
				return false;
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
											System.Globalization.CultureInfo culture, 
											object value, 
											Type destType)
		{
			if (destType == typeof(string))
			{
				if (value == null)
					return "None";

				if (value is ISchemaComplexType)
					return "<xs:complexType>";
			}

			// Other values, such as simple content, are left to the base converter.
			return base.ConvertTo (context, culture, value, destType);						
		}		

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			object selectedValue = value;

			if (value is string)
			{
				SchemaElement_Impl element = (SchemaElement_Impl)context.Instance;				

				if (element.ElementContent != null)
				{
					if (element.ElementContent is ISchemaComplexType)
					{
						// Existing complex content with "<xs:complexType>" picked again matches no
						// branch, so the input string is returned as is.
						if (types[0].Equals(value))
							selectedValue = null;
					}
					else if (element.ElementContent is ISchemaSimpleType)
					{						
						if (types[0].Equals(value))
							selectedValue = null;
						else if (types[1].Equals(value))
						{
							SchemaComplexType_Impl ct = new SchemaComplexType_Impl(element.SchemaObject, null, false);
															
							selectedValue = ct;
						}
					}
				}
				else
				{
					// With no current content, only "<xs:complexType>" creates an object. "None"
					// returns the string unchanged.
					if ((types[1]).Equals(value))
					{
						SchemaComplexType_Impl ct = new SchemaComplexType_Impl(element.SchemaObject, null, false);
															
						selectedValue = ct;
					}
				}
			}

			return selectedValue;
		}
	}
}
