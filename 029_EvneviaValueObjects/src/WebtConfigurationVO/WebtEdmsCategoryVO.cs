/*
 * Describes one EDMS category as an ID, a code and a description. WebtAppConfigSettingVO dedupes
 * categories by ID and finds them by ID or by CategoryCode compared case-insensitively.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtEdmsCategoryVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtEdmsCategoryVO : AbstractValueObject
	{
		private int		voID				= 0;
		private string	categoryCode		= string.Empty;
		private string	categoryDesc		= string.Empty;

		public WebtEdmsCategoryVO()
		{
		}

		#region Properties

		public int ID
		{
			get { return voID; }
			set
			{
				voID	= value;
				RenewalModifiedDate();
			}
		}

		public string CategoryCode
		{
			get { return categoryCode; }
			set
			{
				categoryCode	= value;
				RenewalModifiedDate();
			}
		}

		public string CategoryDescription
		{
			get { return categoryDesc; }
			set
			{
				categoryDesc = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
