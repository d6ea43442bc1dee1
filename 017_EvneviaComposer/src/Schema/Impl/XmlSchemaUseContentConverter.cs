/*
 * Converts XmlSchemaUse values to and from the strings shown in the property grid, with an empty
 * string standing for None. The standard values appear as a drop-down. The list is not exclusive,
 * so the user may also type text, which ConvertFrom maps back only by exact, case-sensitive match.
 */
using System.ComponentModel;
using System;
using Evnevia.Resources;
using System.Globalization;
using System.Xml.Schema;

namespace Evnevia.Composer.Schema.Impl
{
    internal class XmlSchemaUseContentConverter:ExpandableObjectConverter
    {
        /// <summary>
        /// Order matters, because both conversions pick entries by index: None at 0, Optional at 1,
        /// Required at 2 and Prohibited at 3.
        /// </summary>
        private static string[] types = new string[] {String.Empty, "Optional", 
            "Required", "Prohibited" };
        /// <summary>
        /// Shared by all instances and returned as is from GetStandardValues.
        /// </summary>
        private static TypeConverter.StandardValuesCollection default_values =
            new TypeConverter.StandardValuesCollection(types);

        public override TypeConverter.StandardValuesCollection GetStandardValues(
            ITypeDescriptorContext context)
        {
            return default_values;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        { return false; }
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        { return true; }

        /// <summary>
        /// Example: XmlSchemaUse.Required gives types[2], "Required"; any other destination type
        /// goes to the base converter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                if (value.Equals(XmlSchemaUse.None))
                    return types[0];
                else if (value.Equals(XmlSchemaUse.Optional))
                    return types[1];
                else if (value.Equals(XmlSchemaUse.Prohibited))
                    return types[3];
                else if (value.Equals(XmlSchemaUse.Required))
                    return types[2];
            }

            return base.ConvertTo(context, culture, value, destType);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(String))
                return true;
            else return false;
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if (value.Equals(types[0])) return XmlSchemaUse.None;
                else if (value.Equals(types[1])) return XmlSchemaUse.Optional;
                else if (value.Equals(types[2])) return XmlSchemaUse.Required;
                else if (value.Equals(types[3])) return XmlSchemaUse.Prohibited;
            }
            // Any string outside the list, such as "required", and any non-string value become
            // None.
            return XmlSchemaUse.None;
        }

    }
}
