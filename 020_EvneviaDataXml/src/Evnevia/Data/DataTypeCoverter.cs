/*
 * Converts between strings and Type values, so a Type property can be typed in as a type name or
 * picked from a short list of standard types.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Evnevia.Data
{
	public class DataTypeCoverter : TypeConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
		{
			return true;
		} 

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) 
		{
			if (sourceType == typeof(string)) 
			{
				return true;
			} 
			else 
			{
				return base.CanConvertFrom(context,sourceType);
			}
		}
  
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
		{
			// GetStandardValuesSupported returns true, so editors can offer these types as
			// choices. GetStandardValuesExclusive is not overridden, so other type names may still
			// be entered.
			return new TypeConverter.StandardValuesCollection(types);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			if (value.GetType() == typeof(string)) 
			{
				Type type;
				// A blank or whitespace-only string gives typeof(string). Any other text goes to
				// Type.GetType, which returns null when the name cannot be resolved.
				if (value != null && ((string)value).Trim() != string.Empty)
					type = Type.GetType((string)value);
				else
					return typeof(string);

				return type;
			} 
			else 
			{
				return base.ConvertFrom(context, culture, value);
			}
		}

		private Type[] types = new Type[] 
			{
				typeof(string), 
				typeof(int)
			};
		
	}
}
