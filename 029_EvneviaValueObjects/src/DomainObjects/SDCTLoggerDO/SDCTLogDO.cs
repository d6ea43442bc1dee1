/*
 * Holds one log record for a conversion run: an ID, a record time, source and destination folders
 * and file names, a dissemination file name, a status string, the sender's name and address, and
 * two flags about the source file. Each setter locks the inherited syncRoot with TimedLock, stores
 * the value and renews ModifiedDateTime, so the inherited timestamp tracks the last property
 * write, not LogDateTime. Getters read the fields without the lock.
 */
using System;

using Evnevia.ValueObjects;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO
{
	/// <summary>
	/// Summary description for SDCTLogDO.
	/// </summary>
	public  class SDCTLogDO : AbstractValueObject
	{
		private int logID = 0;
		/// <summary>
		/// recDateTime defaults to DateTime.MinValue, so a LogDateTime equal to MinValue shows it
		/// was never set or was set to MinValue; the base CreationDateTime is a separate value
		/// filled at construction.
		/// </summary>
		private DateTime recDateTime = DateTime.MinValue;
		/// <summary>
		/// sourceFolder backs SourceConversionFolder and destFolder backs
		/// DestinationConversionFolder; the property names differ from the field names.
		/// </summary>
		private string sourceFolder = string.Empty;
		private string sourceConversionFileName= string.Empty;
		private string destConversionFileName= string.Empty;
		private string destFolder = string.Empty;
		private string disseminationFileName = string.Empty;
		private string logStatus = string.Empty;
		private string emailSenderName = string.Empty;
		private string senderEmailAddress = string.Empty;
		private bool sourceIsDigitalSigned = false;
		private bool sourceIsEncrypted = false;

		public SDCTLogDO()
		{
		}

		#region public method
		public int LogID
		{
			get{return logID;}
			set
			{
				// The lock is released in the finally block, so syncRoot is freed for the next
				// writer even if the body throws.
				TimedLock __lock__ = TimedLock.Lock(syncRoot); try {
					logID=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string SourceConversionFolder
		{
			get{return sourceFolder;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					sourceFolder=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string SourceConversionFileName
		{
			get{return sourceConversionFileName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					sourceConversionFileName=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string DestinationConversionFileName
		{
			get{return destConversionFileName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					destConversionFileName=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string DestinationConversionFolder
		{
			get{return destFolder;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					destFolder=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string DisseminationFileName
		{
			get{return disseminationFileName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					disseminationFileName=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string LogStatus
		{
			get{return logStatus;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					logStatus=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		/// <summary>
		/// LogDateTime is stored exactly as given, with no change to its Kind, while
		/// RenewalModifiedDate separately stamps local DateTime.Now.
		/// </summary>
		public DateTime LogDateTime
		{
			get{return recDateTime;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					recDateTime=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string EmailSenderName
		{
			get{return emailSenderName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					emailSenderName=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string SenderEmailAddress
		{
			get{return senderEmailAddress;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					senderEmailAddress=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public bool SourceFileIsDigitalSigned
		{
			get{return sourceIsDigitalSigned;}
			set
			{
				// Setting a flag to the value it already has still renews ModifiedDateTime, since
				// no comparison is made before the assignment.
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					sourceIsDigitalSigned=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public bool SourceFileIsEncrypted
		{
			get{return sourceIsEncrypted;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					sourceIsEncrypted=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
		#endregion
	}
}
