using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This EmailNotifyRecordDO contains the Email Notify Record Info..
	/// </summary>	
	/// 
	public class EmailNotifyRecordDO : AbstractValueObject
	{
		public EmailNotifyRecordDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the EmailNotifyID that represents the property EmailNotifyID of this VO.
		/// </summary>
		public long  EmailNotifyID 
		{
			// These setters are unsynchronized; share an instance across threads only with outside
			// locking.
			get{      
                    return emailNotifyID ;
			}
			set
			{
				 // Each assignment renews the modified date, including a write of the same value.
				 emailNotifyID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the MessageID that represents the property MessageID of this VO.
		/// </summary>
		public string MessageID
		{
			get{      
                    return messageID;
			}
			set
			{
                 messageID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the ProjectID that represents the property ProjectID of this VO.
		/// </summary>
		public string ProjectID
		{
			get{      
                    return projectID;
			}
			set
			{
                 projectID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the EmailDomainID that represents the property EmailDomainID of this VO.
		/// </summary>
		public string EmailDomainID
		{
			get{      
                    return emailDomainID;
			}
			set
			{
                 emailDomainID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the EmailDomainVersion that represents the property EmailDomainVersion of this VO.
		/// </summary>
		public string EmailDomainVersion
		{
			get{      
                    return emailDomainVersion;
			}
			set
			{
                 emailDomainVersion = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the RecipientEmailAddress that represents the property RecipientEmailAddress of this VO.
		/// </summary>
		public string RecipientEmailAddress
		{
			get{      
                    return recipientEmailAddress;
			}
			set
			{
                 recipientEmailAddress = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the RecipientName that represents the property RecipientName of this VO.
		/// </summary>
		public string RecipientName
		{
			get{      
                    return recipientName;
			}
			set
			{
                 recipientName = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the RecipientOrganization that represents the property RecipientOrganization of this VO.
		/// </summary>
		public string RecipientOrganization
		{
			get{      
                    return recipientOrganization;
			}
			set
			{
                 recipientOrganization = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the RecipientPhoneNo that represents the property RecipientPhoneNo of this VO.
		/// </summary>
		public string RecipientPhoneNo
		{
			get{      
                    return recipientPhoneNo;
			}
			set
			{
                 recipientPhoneNo = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the RecipientFaxNo that represents the property RecipientFaxNo of this VO.
		/// </summary>
		public string RecipientFaxNo
		{
			get{      
                    return recipientFaxNo;
			}
			set
			{
                 recipientFaxNo = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero id marks a record not yet assigned a key.
		/// </summary>
		private long emailNotifyID = 0;
		/// <summary>
		/// Every string starts empty, but setters accept null and store it unchanged.
		/// </summary>
		private string messageID = String.Empty;
		private string projectID = String.Empty;
		private string emailDomainID = String.Empty;
		private string emailDomainVersion = String.Empty;
		/// <summary>
		/// This holds whatever address string is assigned; no format is checked here.
		/// </summary>
		private string recipientEmailAddress = String.Empty;
		private string recipientName = String.Empty;
		private string recipientOrganization = String.Empty;
		private string recipientPhoneNo = String.Empty;
		private string recipientFaxNo = String.Empty;
		#endregion
	}
}
