/*
 * Serializable value object holding a template file name, a client configuration file name, four
 * replacement symbols and three integer timing values. Each setter stores its value and then calls
 * the inherited RenewalModifiedDate. Every assignment therefore updates the object's modification
 * tracking, including one that writes back the same value.
 */
using System;

using Common.StringHelper;

namespace Evnevia.ValueObjects.WebtAdminConfigurationVO
{
	/// <summary>
	/// Summary description for WebtAdminConfigVO.
	/// </summary>
	[Serializable()]
	public class WebtAdminConfigVO : AbstractValueObject
	{
		#region "private instance variable"
		/// <summary>
		/// Strings start empty rather than null, so reading a property before it is set yields an
		/// empty string. The setters accept null and keep it.
		/// </summary>
		private string remotingConfigurationTemplateFileName = string.Empty;
		private string clientRemotingConfigurationFile = string.Empty;
		private string remotingChannelReplacementSymbol = string.Empty;
		private string remotingFormatterReplacementSymbol = string.Empty;
		private string remotingServerReplacementSymbol = string.Empty;
		private string remotingPortNoReplacementSymbol = string.Empty;
		/// <summary>
		/// Defaults when never set: renewal 3, life-span limit 10, heartbeat interval 2. The
		/// setters apply no range checks, so zero or negative values are kept as given.
		/// </summary>
		private int remoteObjectRenewalMinute = 3;
		private int remoteObjectLifeSpanLimitMinute = 10;
		private int heartBeatInterval = 2;
		#endregion

		#region "property"
		//RemotingConfigurationTemplateFileName...
		public string RemotingConfigurationTemplateFileName
		{
			get { return remotingConfigurationTemplateFileName; }
			set
			{
				remotingConfigurationTemplateFileName = value;
				// Called after the assignment, so the recorded change follows the new value. Every
				// setter below repeats this same order.
				RenewalModifiedDate();
			}	//end set
		}
        

		//ClientRemotingConfigurationFile...
		public string ClientRemotingConfigurationFile
		{
			get { return clientRemotingConfigurationFile; }
			set
			{
				clientRemotingConfigurationFile = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemotingChannelReplacementSymbol...
		public string RemotingChannelReplacementSymbol
		{
			get { return remotingChannelReplacementSymbol; }
			set
			{
				remotingChannelReplacementSymbol = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemotingFormatterReplacementSymbol...
		public string RemotingFormatterReplacementSymbol
		{
			get { return remotingFormatterReplacementSymbol; }
			set
			{
				remotingFormatterReplacementSymbol = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemotingServerReplacementSymbol...
		public string RemotingServerReplacementSymbol
		{
			get { return remotingServerReplacementSymbol; }
			set
			{
				remotingServerReplacementSymbol = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemotingPortNoReplacementSymbol...
		public string RemotingPortNoReplacementSymbol
		{
			get { return remotingPortNoReplacementSymbol; }
			set
			{
				remotingPortNoReplacementSymbol = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemoteObjectRenewalMinute...
		public int RemoteObjectRenewalMinute
		{
			get { return remoteObjectRenewalMinute; }
			set
			{
				remoteObjectRenewalMinute = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//RemoteObjectLifeSpanLimitMinute...
		public int RemoteObjectLifeSpanLimitMinute
		{
			get { return remoteObjectLifeSpanLimitMinute; }
			set
			{
				remoteObjectLifeSpanLimitMinute = value;
				RenewalModifiedDate();
			}	//end set
		}
        

		//HeartBeatInterval...
		public int HeartBeatInterval
		{
			get { return heartBeatInterval; }
			set
			{
				heartBeatInterval = value;
				RenewalModifiedDate();
			}	//end set
		}
		#endregion

		#region "constructor"
		/// <summary>
		/// Leaves every field at its declared default.
		/// </summary>
		public WebtAdminConfigVO()
		{
		}	//end public WebtAdminConfigVO...
		#endregion
	}	//end public class WebtAdminConfigVO
}
