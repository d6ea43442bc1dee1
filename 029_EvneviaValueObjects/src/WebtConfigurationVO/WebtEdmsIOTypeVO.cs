/*
 * Pairs an ID with an IO type code and description. WebtAppConfigSettingVO rejects a second entry
 * with the same ID and searches by ID or by IOTypeCode, ignoring case.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtEdmsIOTypeVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtEdmsIOTypeVO : AbstractValueObject
	{
		private int		voID				= 0;
		private string	ioTypeCode			= string.Empty;
		private string	ioTypeDescription	= string.Empty;

		public WebtEdmsIOTypeVO()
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

		public string IOTypeCode
		{
			get { return ioTypeCode; }
			set
			{
				ioTypeCode	= value;
				RenewalModifiedDate();
			}
		}

		public string IOTypeDescription
		{
			get { return ioTypeDescription; }
			set
			{
				ioTypeDescription = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
