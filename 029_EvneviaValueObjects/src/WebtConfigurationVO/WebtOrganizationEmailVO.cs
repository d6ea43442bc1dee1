/*
 * Holds one e-mail address with an ID. AddOrganizationEmailInfo dedupes with ArrayList.Contains,
 * so the ID alone does not keep entries unique.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtOrganizatonEmailVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtOrganizationEmailVO : AbstractValueObject
	{
		private int		voID			= 0;
		private string	emailAddress	= string.Empty;

		public WebtOrganizationEmailVO()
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

		#endregion
	}
}
