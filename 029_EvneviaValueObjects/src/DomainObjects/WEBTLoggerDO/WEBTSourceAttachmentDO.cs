using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.WEBTLoggerDO
{
	/// <summary>
	/// This WEBTSourceAttachmentDO contains the source file attachment info.
	/// </summary>	
	/// 
	public class WEBTSourceAttachmentDO : AbstractValueObject
	{
		public WEBTSourceAttachmentDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the SourceAttachmentID that represents the property SourceAttachmentID of this VO.
		/// </summary>
		public int SourceAttachmentID
		{
			// Reads are unlocked; only writers contend for syncRoot.
			get{      
                    return sourceAttachementID;
			}
			set
			{
				// The lock covers both the field write and the modified-date renewal, so the two
				// stay paired for each write.
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         sourceAttachementID = value;

					 RenewalModifiedDate();
				}
				finally
				{
					// The release sits in finally so a throwing renewal cannot leave syncRoot
					// held.
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the WEBTLogRefID that represents the property WEBTLogRefID of this VO.
		/// </summary>
		public int WEBTLogRefID
		{
			get{      
                    return webtLogRefID;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         webtLogRefID = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the AttachmentFileName that represents the property AttachmentFileName of this VO.
		/// </summary>
		public string AttachmentFileName
		{
			get{      
                    return attachmentFileName;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         attachmentFileName = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the ProcessStatus that represents the property ProcessStatus of this VO.
		/// </summary>
		public string ProcessStatus
		{
			get{      
                    return processStatus;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         processStatus = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the FileIsDigitalSigned that represents the property FileIsDigitalSigned of this VO.
		/// </summary>
		public bool  FileIsDigitalSigned 
		{
			// All three flags default to false until a caller sets them explicitly.
			get{      
                    return isDigitalSigned ;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         isDigitalSigned = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the FileIsEncrypted that represents the property FileIsEncrypted of this VO.
		/// </summary>
		public bool  FileIsEncrypted 
		{
			get{      
                    return isEncrypted ;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         isEncrypted = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the FileIsSchemaFileType that represents the property FileIsSchemaFileType of this VO.
		/// </summary>
		public bool  FileIsSchemaFileType 
		{
			get{      
                    return isSchemaFileType ;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         isSchemaFileType = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// The field spelling differs from the property name; reads and writes go through
		/// SourceAttachmentID.
		/// </summary>
		private int sourceAttachementID = 0;
		private int webtLogRefID = 0;
		/// <summary>
		/// Strings start empty rather than null, but a setter may still store null.
		/// </summary>
		private string attachmentFileName = String.Empty;
		private string processStatus = String.Empty;
		private bool isDigitalSigned = false;
		private bool isEncrypted = false;
		private bool isSchemaFileType = false;
		#endregion
	}
}
