using System;

using Common.StringHelper;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.WebtCommRemoteConfigurationVO
{
	/// <summary>
	/// Summary description for WebtCommUserProfileVO.
	/// </summary>
	[Serializable()]
	public class WebtCommUserProfileVO : AbstractValueObject
	{
		#region "private instance variable"
		private const string AdminUser = "admin";
		private long vID = -1;
		private string userName = string.Empty;
		private string password = string.Empty;
		private DateTime effectiveFrom = DateTime.MinValue;
		private DateTime effectiveTo = DateTime.MaxValue;
		#endregion

		#region "property"
		//ID...
		public long ID
		{
			get
			{
				return vID;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					vID = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end ID

		//UserName...
		public string UserName
		{
			get
			{
				return userName;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					userName = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end UserName

		//Password...
		public string Password
		{
			get
			{
				return password;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					password = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end Password

		//effectiveFrom...
		public DateTime EffectiveFrom
		{
			get
			{
				return effectiveFrom;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					effectiveFrom = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end effectiveFrom

		//effectiveTo...
		public DateTime EffectiveTo
		{
			get
			{
				return effectiveTo;
			}	//end get
			set
			{
				using(TimedLock lck = TimedLock.Lock(syncRoot))
				{
					effectiveTo = value;
					RenewalModifiedDate();
				}	//end using(TimedLock lck = TimedLock.Lock(syncRoot))
			}	//end set
		}	//end effectiveTo
		#endregion
		#region "indexer"
		#endregion
		#region "constructor"
		public WebtCommUserProfileVO()
		{
		}	//end public WebtCommUserProfileVO...
		#endregion
		#region "instance"
		//IsAdminUser...
		public bool IsAdminUser()
		{
			// Matches "admin" ignoring case and surrounding spaces; throws if UserName was set to
			// null.
			return string.Compare(userName.Trim(),AdminUser,true) == 0;
		}	//end public bool IsAdminUser()

		#region "private methods"
		#endregion
		#endregion
	}	//end public class WebtCommUserProfileVO
}
