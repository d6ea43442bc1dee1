/*
 * Offers "unbounded" as a suggested value for a maxOccurs string property.
 */
using System.Drawing.Design;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// Summary description for MaxOccursConverter.
	/// </summary>
	internal class MaxOccursConverter : StringConverter
	{
		/// <summary>
		/// One shared, read-only list serves every instance.
		/// </summary>
		private static TypeConverter.StandardValuesCollection default_values = new StandardValuesCollection (new string [] {"unbounded"});

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Non-exclusive: any other typed string is accepted as well.
			return false;
		}
		
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return default_values;
		}
	}
}
