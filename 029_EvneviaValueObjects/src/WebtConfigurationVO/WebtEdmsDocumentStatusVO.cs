/*
 * Describes one document status as an ID, a status code and a description, with ID defaulting to
 * 0. WebtAppConfigSettingVO keeps statuses unique by ID and looks them up by ID or by
 * EdmsStatusCode, ignoring case.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtEdmsDocumentStatusVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtEdmsDocumentStatusVO : AbstractValueObject
	{
		private int		voID				= 0;
		private string	edmsStatusCode		= string.Empty;
		private string	edmsStatusDesc		= string.Empty;

		public WebtEdmsDocumentStatusVO()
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

		public string EdmsStatusCode
		{
			get { return edmsStatusCode; }
			set
			{
				edmsStatusCode	= value;
				RenewalModifiedDate();
			}
		}

		public string EdmsStatusDescription
		{
			get { return edmsStatusDesc; }
			set
			{
				edmsStatusDesc = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
