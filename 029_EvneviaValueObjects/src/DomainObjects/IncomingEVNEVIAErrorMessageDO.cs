using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This IncomingEVNEVIAErrorMessageDO contains the Incoming EVNEVIA Message Error Info..
	/// </summary>	
	/// 
	public class IncomingEVNEVIAErrorMessageDO : AbstractValueObject
	{
		public IncomingEVNEVIAErrorMessageDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the IWMsgID that represents the property IWMsgID of this VO.
		/// </summary>
		public long  IWMsgID 
		{
			// Setters here take no lock, so writes from several threads are not serialized.
			get{      
                    return iWMsgID ;
			}
			set
			{
				 // Any write, even of the current value, renews the modified date.
				 iWMsgID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the ErrorMessage that represents the property ErrorMessage of this VO.
		/// </summary>
		public string ErrorMessage
		{
			get{      
                    return errorMsg;
			}
			set
			{
                 errorMsg = value;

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


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero means no id has been assigned yet.
		/// </summary>
		private long iWMsgID = 0;
		private string errorMsg = String.Empty;
		private string messageID = String.Empty;
		#endregion
	}
}
