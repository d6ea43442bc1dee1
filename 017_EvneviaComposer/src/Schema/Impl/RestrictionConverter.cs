using System.Drawing.Design;
using System.ComponentModel;

namespace Evnevia.Composer.Schema.Impl
{
	/// <summary>
	/// The RestrictionConverter class provides the list of XML Schema facet names
	/// that can be chosen for a restriction.
	/// </summary>
	public class RestrictionConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			// A new array is built on each call; the list is exclusive, so only these facet names
			// can be chosen.
			string [] types = new string [] {"enumeration", "fractionDigits", "length", "maxExclusive", "maxInclusive", "maxLength", "minExclusive", "minInclusive", "minLength", "pattern", "totalDigits", "whiteSpace"};

			return new StandardValuesCollection (types);
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}		
	}
}
