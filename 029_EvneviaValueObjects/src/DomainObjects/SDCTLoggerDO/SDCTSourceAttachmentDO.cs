/*
 * Describes one source attachment tied to a log record through SDCTLogRefID: its ID, file name, a
 * processing status string and three flags for digital signature, encryption and schema file type.
 * Each setter takes the TimedLock on the inherited syncRoot, assigns, and renews ModifiedDateTime
 * before releasing it; getters read without locking. Nothing here changes the inherited status or
 * dirty flag.
 */
using Evnevia.ValueObjects;

using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO
{
	/// <summary>
	/// Summary description for SDCTSourceAttachmentDO.
	/// </summary>
	public class SDCTSourceAttachmentDO : AbstractValueObject
	{
		/// <summary>
		/// sourceAttachementID backs SourceAttachmentID; the field spelling differs from the
		/// property.
		/// </summary>
		private int sourceAttachementID = 0;
		private int sdctLogRefID = 0;
		private string attachmentFileName = string.Empty;
		private string processStatus = string.Empty;
		/// <summary>
		/// The three flags default to false and are independent of each other; setting one does not
		/// clear the others.
		/// </summary>
		private bool isDigitalSigned = false;
		private bool isEncrypted = false;
		private bool isSchemaFileType = false;

		public SDCTSourceAttachmentDO()
		{
		}

		public int SourceAttachmentID
		{
			get{return sourceAttachementID;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					sourceAttachementID=value;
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
					sdctLogRefID=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string AttachmentFileName
		{
			get{return attachmentFileName;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					attachmentFileName=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public string ProcessStatus
		{
			get{return processStatus;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					// ProcessStatus is a free-form string, with no set of allowed values enforced
					// here.
					processStatus =value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}

		public bool FileIsDigitalSigned
		{
			get{return isDigitalSigned;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					isDigitalSigned=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
		
		public bool FileIsEncrypted
		{
			get{return isEncrypted;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					isEncrypted=value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}
		
		public bool FileIsSchemaFileType
		{
			get{return isSchemaFileType;}
			set
			{
				TimedLock __lock__=TimedLock.Lock(syncRoot); try {
					isSchemaFileType =value;
					RenewalModifiedDate();
}
				finally{__lock__.Dispose();}
			}
		}	
	}
}
