/*
 * Shows an element collection in the property grid as a count, for example "(Multiple Records
 * [3])" for three elements, while the expandable base still lists its members.
 */
using System;
using System.Globalization;
using System.ComponentModel;

using Common;

namespace Evnevia.Composer.Schema.Impl
{
	internal class SchemaElementCollectionConverter : ExpandableObjectConverter
	{
		

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(string) && value is SchemaElementCollection)
			{
				SchemaElementCollection s=(SchemaElementCollection) value;
				return "(Multiple Records ["+s.Count+"])";
			}
			else
				return base.ConvertTo(context, culture, value, destType);
		}
	}
}
