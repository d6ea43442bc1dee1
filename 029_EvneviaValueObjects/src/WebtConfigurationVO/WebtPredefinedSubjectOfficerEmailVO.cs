/*
 * Holds an e-mail address tied to a project ID and a domain ID, with its own ID.
 * AddPredefinedSubjectOfficerEmailInfo dedupes through ArrayList.Contains rather than by ID. No
 * method in WebtAppConfigSettingVO looks these entries up by project or domain.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtPredefinedSubjectOfficerEmailVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtPredefinedSubjectOfficerEmailVO : AbstractValueObject
	{
		private int		voID			= 0;
		private string	emailAddress	= string.Empty;
		private string	projectID		= string.Empty;
		private string	domainID		= string.Empty;

		public WebtPredefinedSubjectOfficerEmailVO()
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

		public string EmailAddress
		{
			get { return emailAddress; }
			set
			{
				emailAddress	= value;
				RenewalModifiedDate();
			}
		}

		public string ProjectID
		{
			get { return projectID; }
			set
			{
				projectID	= value;
				RenewalModifiedDate();
			}
		}

		public string DomainID
		{
			get { return domainID; }
			set
			{
				domainID	= value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
