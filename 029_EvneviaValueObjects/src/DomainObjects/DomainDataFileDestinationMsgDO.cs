using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This DomainDataFileDestinationMsgDO contains the Possible Destination Messages for Project Domain DataFiles..
	/// </summary>	
	/// 
	public class DomainDataFileDestinationMsgDO : AbstractValueObject
	{
		public DomainDataFileDestinationMsgDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the DestFileMsgID that represents the property DestFileMsgID of this VO.
		/// </summary>
		public long  DestFileMsgID 
		{
			// Unlike the WEBT objects, setters here take no lock, so concurrent writers on one
			// instance are not serialized.
			get{      
                    return destFileMsgID ;
			}
			set
			{
				 // Every setter stamps the modified date even when the new value equals the old
				 // one.
				 destFileMsgID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the FileDestMsg that represents the property FileDestMsg of this VO.
		/// </summary>
		public string FileDestMsg
		{
			get{      
                    return fileDestMsg;
			}
			set
			{
                 fileDestMsg = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DestFileRefID that represents the property DestFileRefID of this VO.
		/// </summary>
		public long  DestFileRefID 
		{
			get{      
                    return destFileRefID ;
			}
			set
			{
				 destFileRefID = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero means the id or reference has not been assigned.
		/// </summary>
		private long destFileMsgID = 0;
		private string fileDestMsg = String.Empty;
		private long destFileRefID = 0;
		#endregion
	}
}
