/*
 * Shows a schema import collection in the property grid as a count summary; any other value or
 * target type falls through to the expandable base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Evnevia.Composer.Schema.Impl
{
    internal class SchemaImportCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is SchemaImportCollection)
            {
                SchemaImportCollection o = (SchemaImportCollection)value;
                // For example, a collection holding three imports displays as (Multiple Records
                // [3]).
                return "(Multiple Records ["+o.Count+"])";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
