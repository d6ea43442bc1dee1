/*
 * Holds one predefined email address with its own integer ID and the ID of a conversion profile.
 * Each setter stores its value and calls RenewalModifiedDate.
 */
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	/// <summary>
	/// Summary description for SdctPredefinedSubjectOfficerEmailVO.
	/// </summary>
	public class SdctPredefinedSubjectOfficerEmailVO : AbstractValueObject
	{
		#region declaration
		private int voID = 0;
		private string emailAddress = string.Empty;
		/// <summary>
		/// Defaults to 0. Nothing here checks that it matches the ID of an existing
		/// SdctConversionProfileVO.
		/// </summary>
		private int conversionProfileID = 0;
		#endregion

		#region constructor
		public SdctPredefinedSubjectOfficerEmailVO()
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

		public int ConversionProfileID
		{
			get{ return conversionProfileID;}
			set{ 
				conversionProfileID = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
