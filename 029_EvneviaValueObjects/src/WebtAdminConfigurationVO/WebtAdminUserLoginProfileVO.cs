using System;

using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtAdminConfigurationVO
{
	/// <summary>
	/// Summary description for WebtAdminUserLoginProfileVO.
	/// </summary>
	[Serializable()]
	public class WebtAdminUserLoginProfileVO : AbstractValueObject		
	{
		#region "private instance variable"
		private bool webtLastUsedFlag = false;
		private string webtProfileName = string.Empty;
		private string webtServerChannel = "tcp";
		private string webtServerName = string.Empty;
		private int webtServerPort = 5354;
		private string webtServerLogin = string.Empty;
		private string webtServerPwd = string.Empty;
		private string webtCommunicationFormatter = "binary";
		#endregion

		#region "property"
		//webtLastUsedFlag...
		public bool WebtLastUsedFlag
		{
			get
			{
				return webtLastUsedFlag;
			}	//end get
			set
			{
				webtLastUsedFlag = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtProfileName...
		public string WebtProfileName
		{
			get
			{
				return webtProfileName;
			}	//end get
			set
			{
				webtProfileName = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtServerChannel...
		public string WebtServerChannel
		{
			get
			{
				return webtServerChannel;
			}	//end get
			set
			{
				webtServerChannel = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtServerName...
		public string WebtServerName
		{
			get
			{
				return webtServerName;
			}	//end get
			set
			{
				webtServerName = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtServerPort...
		public int WebtServerPort
		{
			get
			{
				return webtServerPort;
			}	//end get
			set
			{
				// Negative ports are stored as positive, so -5354 becomes 5354; int.MinValue makes
				// Math.Abs throw OverflowException.
				webtServerPort = Math.Abs(value);
				RenewalModifiedDate();
			}	//end set
		}

		//webtServerLogin...
		public string WebtServerLogin
		{
			get
			{
				return webtServerLogin;
			}	//end get
			set
			{
				webtServerLogin = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtServerPwd...
		public string WebtServerPwd
		{
			get
			{
				return webtServerPwd;
			}	//end get
			set
			{
				webtServerPwd = value;
				RenewalModifiedDate();
			}	//end set
		}

		//webtCommunicationFormatter...
		public string WebtCommunicationFormatter
		{
			get
			{
				return webtCommunicationFormatter;
			}	//end get
			set
			{
				webtCommunicationFormatter = value;
				RenewalModifiedDate();
			}	//end set
		}	//end webtCommunicationFormatter

		#endregion

		#region "constructor"
		public WebtAdminUserLoginProfileVO()
		{
		}	//end public WebtAdminUserLoginProfileVO...
		#endregion
	}	//end public class WebtAdminUserLoginProfileVO
}
