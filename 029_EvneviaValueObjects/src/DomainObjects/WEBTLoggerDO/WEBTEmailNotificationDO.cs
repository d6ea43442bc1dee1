/*
 * Carries one e-mail notification recipient for the WEBT log: a notification ID, a log reference
 * ID and five recipient contact strings. Each setter takes the TimedLock on the inherited
 * syncRoot, assigns, and calls RenewalModifiedDate before the lock is released in finally; getters
 * return fields without locking. No setter validates input or calls SetDirty, so IsDirty is left
 * as it was.
 */
using Evnevia.ValueObjects;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.WEBTLoggerDO
{
	/// <summary>
	/// Summary description for WEBTEmailNotificationDO.
	/// </summary>
	public class WEBTEmailNotificationDO : AbstractValueObject
	{
		private int webtEmailNotifyID = 0;
		private int webtLogRefID = 0;
		/// <summary>
		/// String fields default to string.Empty, so an unpopulated recipient reads back empty
		/// strings; a setter given null stores null.
		/// </summary>
		private string recipientName = string.Empty;
		private string recipientEmailAddress = string.Empty;
		private string recipientOrganization = string.Empty;
		private string recipientPhoneNo = string.Empty;
		private string recipientFaxNo = string.Empty;

		public WEBTEmailNotificationDO()
		{
		}

		public int WebtEmailNotifyID
		{
			get{return webtEmailNotifyID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					// Assignment and date renewal share one line, but both run while the lock is
					// held.
					webtEmailNotifyID=value;RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
		
		public int WebtLogRefID
		{
			get{return webtLogRefID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					webtLogRefID = value;RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string  RecipientName
		{
			get{return recipientName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recipientName = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string  RecipientEmailAddress
		{
			get{return recipientEmailAddress;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recipientEmailAddress = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string  RecipientOrganization
		{
			get{return recipientOrganization;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recipientOrganization = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string  RecipientPhoneNo
		{
			get{return recipientPhoneNo;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recipientPhoneNo = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string  RecipientFaxNo
		{
			get{return recipientFaxNo;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recipientFaxNo = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
	}
}
