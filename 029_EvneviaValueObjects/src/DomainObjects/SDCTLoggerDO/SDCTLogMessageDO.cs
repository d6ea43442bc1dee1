/*
 * Holds one message line linked to a log record by SDCTLogRefID, with its own ID, text and time.
 * Setters lock the inherited syncRoot through TimedLock, assign and renew ModifiedDateTime;
 * getters are unlocked.
 */
using System;

using Evnevia.ValueObjects;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO
{
	/// <summary>
	/// Summary description for SDCTLogMessageDO.
	/// </summary>
	public class SDCTLogMessageDO : AbstractValueObject
	{
		private int logMsgID = 0;
		private int sdctLogRefID = 0;
		private string logMessage = string.Empty;
		/// <summary>
		/// msgLogDateTime starts at DateTime.MinValue and changes only through MessageLogDateTime;
		/// it is independent of the base creation and modified times.
		/// </summary>
		private DateTime msgLogDateTime = DateTime.MinValue;

		public SDCTLogMessageDO()
		{
		}

		public int LogMsgID
		{
			get{return logMsgID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					logMsgID=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
		
		public int SDCTLogRefID
		{
			get{return sdctLogRefID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					// The reference ID is stored as is; nothing here checks that a matching log
					// exists.
					sdctLogRefID = value;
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
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					logMessage=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public DateTime MessageLogDateTime
		{
			get{return msgLogDateTime;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					msgLogDateTime=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		
	}
}
