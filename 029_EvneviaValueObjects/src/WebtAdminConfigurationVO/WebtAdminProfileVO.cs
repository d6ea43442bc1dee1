using System;

using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtAdminConfigurationVO
{
	/// <summary>
	/// Summary description for WebtAdminProfileVO.
	/// </summary>
	public class WebtAdminProfileVO : AbstractValueObject 
	{
		#region "private instance variable"
		private bool webtAdminLastUsed = false;
		private string webtProfileName = string.Empty;
		private string webtServerChannel = string.Empty;
		private string webtServerName = string.Empty;
		private int webtServerPort = 1234;
		private string webtServerLogin = string.Empty;
		private string webtServerPwd = string.Empty;
		#endregion

		#region "property"

		//webtAdminLastUsed...
		public bool WebtAdminLastUsed
		{
			get
			{
				return webtAdminLastUsed;
			}	//end get
			set
			{
				webtAdminLastUsed = value;
				RenewalModifiedDate();
			}	//end set
		}	//end webtAdminLastUsed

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
		}	//end webtProfileName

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
		}	//end webtServerChannel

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
		}	//end webtServerName

		//webtServerPort...
		public int WebtServerPort
		{
			get
			{
				return webtServerPort;
			}	//end get
			set
			{
				// Negative ports are stored as positive, so -80 becomes 80; int.MinValue makes
				// Math.Abs throw OverflowException.
				webtServerPort = Math.Abs(value);
				RenewalModifiedDate();
			}	//end set
		}	//end webtServerPort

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
		}	//end webtServerLogin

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
		}	//end webtServerPwd
		#endregion
		#region "indexer"
		#endregion
		#region "constructor"
		public WebtAdminProfileVO()
		{
		}	//end public WebtAdminProfileVO...
		#endregion
		#region "instance methods"
		#endregion
		#region "protected methods"
		#endregion
		#region "private methods"
		#endregion
	}	//end public class WebtAdminProfileVO
}
