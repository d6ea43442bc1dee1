/*
 * Shows a schema include collection in the property grid as a count summary; any other value or
 * target type falls through to the expandable base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Evnevia.Composer.Schema.Impl
{
    internal class SchemaIncludeCollectionConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string) && value is SchemaIncludeCollection)
            {
                SchemaIncludeCollection o = (SchemaIncludeCollection)value;
                // For example, a collection holding two includes displays as (Multiple Records
                // [2]).
                return "(Multiple Records [" + o.Count + "])";
            }

            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
