using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This IncomingEVNEVIAMessageDO contains the Incoming EVNEVIA Message Info..
	/// </summary>	
	/// 
	public class IncomingEVNEVIAMessageDO : AbstractValueObject
	{
		public IncomingEVNEVIAMessageDO() : base()
		{

		}

		#region Properties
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
                 // No lock is taken; concurrent writes on one instance race.
                 messageID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the ReceiveDateTime that represents the property ReceiveDateTime of this VO.
		/// </summary>
		public DateTime  ReceiveDateTime 
		{
			// The time is stored exactly as given; no kind or zone conversion is applied.
			get{      
                    return receiveDateTime ;
			}
			set
			{
				 // Assigning the time renews the modified date like every other setter.
				 receiveDateTime = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderName that represents the property SenderName of this VO.
		/// </summary>
		public string SenderName
		{
			get{      
                    return senderName;
			}
			set
			{
                 senderName = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderEmail that represents the property SenderEmail of this VO.
		/// </summary>
		public string SenderEmail
		{
			get{      
                    return senderEmail;
			}
			set
			{
                 // The sender address is stored as given with no validation.
                 senderEmail = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderTitle that represents the property SenderTitle of this VO.
		/// </summary>
		public string SenderTitle
		{
			get{      
                    return senderTitle;
			}
			set
			{
                 senderTitle = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderOrganization that represents the property SenderOrganization of this VO.
		/// </summary>
		public string SenderOrganization
		{
			get{      
                    return senderOrganization;
			}
			set
			{
                 senderOrganization = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderPhoneNo that represents the property SenderPhoneNo of this VO.
		/// </summary>
		public string SenderPhoneNo
		{
			get{      
                    return senderPhoneNo;
			}
			set
			{
                 senderPhoneNo = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the SenderFaxNo that represents the property SenderFaxNo of this VO.
		/// </summary>
		public string SenderFaxNo
		{
			get{      
                    return senderFaxNo;
			}
			set
			{
                 senderFaxNo = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the Status that represents the property Status of this VO.
		/// </summary>
		public string Status
		{
			get{      
                    return status;
			}
			set
			{
                 status = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the MessageSubfolder that represents the property MessageSubfolder of this VO.
		/// </summary>
		public string MessageSubfolder
		{
			get{      
                    return messageSubfolder;
			}
			set
			{
                 messageSubfolder = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		private string messageID = String.Empty;
		/// <summary>
		/// DateTime.MinValue marks a receive time that has not been set.
		/// </summary>
		private DateTime receiveDateTime = DateTime.MinValue;
		private string senderName = String.Empty;
		private string senderEmail = String.Empty;
		private string senderTitle = String.Empty;
		private string senderOrganization = String.Empty;
		private string senderPhoneNo = String.Empty;
		private string senderFaxNo = String.Empty;
		/// <summary>
		/// Status and subfolder start empty; any status vocabulary is up to the callers.
		/// </summary>
		private string status = String.Empty;
		private string messageSubfolder = String.Empty;
		#endregion
	}
}
