using Common.StringHelper;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.WebtCommRemoteConfigurationVO
{
	/// <summary>
	/// Summary description for WebtCommConfigVO.
	/// </summary>
	public class WebtCommConfigVO : AbstractValueObject
	{
		#region "private instance variable"
		private string aesPublicKey = string.Empty;
		private string aesPrivateKey = string.Empty;
		/// <summary>
		/// Both remote object timings start at 0 here; any default has to come from whoever fills
		/// this object.
		/// </summary>
		private int remoteObjectRenewalMinute = 0;
		private int remoteObjectReactiveSpan = 0;
		private string evneviaSchemaFolder = string.Empty;
		private string webtSvcFolder = string.Empty;
		private string webtSvcConfigurationSetting = string.Empty;
		private string webtSvcLogger = string.Empty;
		private string webtServiceName = string.Empty;
		#endregion

		#region "property"
		//AESPublicKey...
		public string AESPublicKey
		{
			get
			{
				return aesPublicKey;
			}	//end get
			set
			{
				// Getters read without the lock, so the lock only serialises writers against each
				// other.
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					aesPublicKey = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end AESPublicKey

		//AESPrivateKey...
		public string AESPrivateKey
		{
			get
			{
				return aesPrivateKey;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					aesPrivateKey = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end AESPrivateKey

		//remoteObjectRenewalMinute...
		public int RemoteObjectRenewalMinute
		{
			get
			{
				return remoteObjectRenewalMinute;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					remoteObjectRenewalMinute = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end remoteObjectRenewalMinute

		//remoteObjectReactiveSpan...
		public int RemoteObjectReactiveSpan
		{
			get
			{
				return remoteObjectReactiveSpan;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					remoteObjectReactiveSpan = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end remoteObjectReactiveSpan

		//WebtServiceName...
		public string WebtServiceName
		{
			get
			{
				return webtServiceName;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtServiceName = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end WebtServiceName

		//evneviaSchemaFolder...
		public string EvneviaSchemaFolder
		{
			get
			{
				return evneviaSchemaFolder;
			}	//end get
			set
			{
				using (TimedLock lck = TimedLock.Lock(syncRoot))
				{
					evneviaSchemaFolder = value;
					RenewalModifiedDate();
				}	//end using (TimedLock)
			}	//end set
		}	//end evneviaSchemaFolder

		//webtSvcFolder...
		public string WebtSvcFolder
		{
			get
			{
				return webtSvcFolder;
			}	//end get
			set
			{
				using (TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtSvcFolder = value;
					RenewalModifiedDate();
				}	//end using (TimedLock)
			}	//end set
		}	//end webtSvcFolder

		//webtSvcConfigurationSetting...
		public string WebtSvcConfigurationSetting
		{
			get
			{
				return webtSvcConfigurationSetting;
			}	//end get
			set
			{
				using (TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtSvcConfigurationSetting = value;
					RenewalModifiedDate();
				}	//end using (TimedLock)
			}	//end set
		}	//end webtSvcConfigurationSetting

		//webtSvcLogger...
		public string WebtSvcLogger
		{
			get
			{
				return webtSvcLogger;
			}	//end get
			set
			{
				using (TimedLock lck = TimedLock.Lock(syncRoot))
				{
					webtSvcLogger = value;
					RenewalModifiedDate();
				}	//end using (TimedLock)
			}	//end set
		}	//end webtSvcLogger
		#endregion
		#region "indexer"
		#endregion
		#region "constructor"
		public WebtCommConfigVO()
		{
		}	//end public WebtCommConfigVO...
		#endregion
		#region "instance methods"
		#endregion
		#region "protected methods"
		#endregion
		#region "private methods"
		#endregion
	}	//end public class WebtCommConfigVO
}
