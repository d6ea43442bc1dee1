/*
 * Holds one organization email address under an integer ID. Both setters store the value as given,
 * with no address check, and call RenewalModifiedDate; SdctAppConfigSettingVO collects instances
 * through AddOrganizationEmailInfo.
 */
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	/// <summary>
	/// Summary description for SdctOrganizationEmailVO.
	/// </summary>
	public class SdctOrganizationEmailVO : AbstractValueObject
	{
		#region declaration
		private int voID = 0;
		private string emailAddress = string.Empty;
		#endregion

		#region constructor
		public SdctOrganizationEmailVO()
		{
		}
		#endregion

		#region public methods
		public int ID
		{
			get{ return voID;}
			set{ 
				voID = value;
				RenewalModifiedDate();
			}
		}

		public string EmailAddress
		{
			get{ return emailAddress;}
			set{ 
				emailAddress = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
