/*
 * Holds one saved server login profile: a profile name, a last-used flag, the channel and
 * formatter names, the server name and port, and the login name and password. Every setter stores
 * its value and then calls RenewalModifiedDate from AbstractValueObject. So any assignment
 * refreshes the modified date, even one that leaves the value unchanged.
 */
using System;
using Evnevia.ValueObjects;

namespace Evnevia.ValueObjects.SdctAdminConfigurationVO
{
	/// <summary>
	/// Summary description for SdctAdminUserLoginProfileVO.
	/// </summary>
	public class SdctAdminUserLoginProfileVO : AbstractValueObject
	{
		#region declaration
		private bool sdctLastUsedFlag = false;
		private string sdctProfileName = string.Empty;
		/// <summary>
		/// The defaults are "tcp" here and "binary" for the formatter below. The setters take any
		/// string, so values other than the ones named in the comments can be stored.
		/// </summary>
		private string sdctServerChannel = "tcp";			// tcp or http
		private string sdctServerName = string.Empty;
		private int sdctServerPort = 5354;
		private string sdctServerLogin = string.Empty;
		private string sdctServerPwd = string.Empty;
		private string sdctCommunicationFormatter = "binary";	// binary or soap
		#endregion

		#region constructor
		public SdctAdminUserLoginProfileVO()
		{
		}
		#endregion

		#region public methods
		public bool SdctLastUsedFlag
		{
			get{ return sdctLastUsedFlag;}
			set{ 
				sdctLastUsedFlag = value;
				RenewalModifiedDate();
			}
		}

		public string SdctProfileName
		{
			get{ return sdctProfileName;}
			set{ 
				sdctProfileName = value;
				RenewalModifiedDate();
			}
		}

		public string SdctServerChannel
		{
			// tcp or http
			get{ return sdctServerChannel;}
			set{ 
				sdctServerChannel = value;
				RenewalModifiedDate();
			}
		}

		public string SdctServerName
		{
			get{ return sdctServerName;}
			set{ 
				sdctServerName = value;
				RenewalModifiedDate();
			}
		}

		public int SdctServerPort
		{
			get{ return sdctServerPort;}
			set{ 
				// Math.Abs stores a negative port as its positive form, so -5354 becomes 5354. For
				// int.MinValue, Math.Abs throws OverflowException before the field or the modified
				// date changes.
				sdctServerPort = Math.Abs(value) ;
				RenewalModifiedDate();
			}
		}

		public string SdctServerLogin
		{
			get{ return sdctServerLogin;}
			set{ 
				sdctServerLogin = value;
				RenewalModifiedDate();
			}
		}

		public string SdctServerPwd
		{
			get{ return sdctServerPwd;}
			set{ 
				sdctServerPwd = value;
				RenewalModifiedDate();
			}
		}

		public string SdctCommunicationFormatter
		{
			// binary or soap
			get{ return sdctCommunicationFormatter;}
			set{ 
				sdctCommunicationFormatter = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
