/*
 * Holds one attachment log message (an ID, a reference ID and text) with the same fields and
 * setter pattern as SDCTAttachmentLogMessageDO. Each setter locks the inherited syncRoot via
 * TimedLock, assigns and renews ModifiedDateTime; getters are unlocked.
 */
using Evnevia.ValueObjects;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.WEBTLoggerDO
{
	/// <summary>
	/// Summary description for WEBTAttachmentLogMessageDO.
	/// </summary>
	public class WEBTAttachmentLogMessageDO : AbstractValueObject
	{
		private int attachmentMsgID = 0;
		private int attachmentRefID = 0;
		private string logMessage = string.Empty;

		public WEBTAttachmentLogMessageDO()
		{
		}

		public int AttachmentMessageID
		{
			get{return attachmentMsgID;}
			set
			{
				TimedLock __lock__ =TimedLock.Lock(syncRoot); try {
					attachmentMsgID=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public int AttachmentRefID
		{
			get{return attachmentRefID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					attachmentRefID = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string LogMessage
		{
			get{return logMessage;}
			set
			{
				// Assignment and RenewalModifiedDate both sit inside the try, so the finally
				// releases the lock after both.
				TimedLock __lock__=TimedLock.Lock(syncRoot); try { logMessage = value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

	
	}
}
