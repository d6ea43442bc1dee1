using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This EVNEVIAProjectDomainFileMsgDO contains the EVNEVIA ProjectDomainFile Message List..
	/// </summary>	
	/// 
	public class EVNEVIAProjectDomainFileMsgDO : AbstractValueObject
	{
		public EVNEVIAProjectDomainFileMsgDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the FileMsgID that represents the property FileMsgID of this VO.
		/// </summary>
		public long  FileMsgID 
		{
			get{      
                    return fileMsgID ;
			}
			set
			{
				 // No locking; every write renews the modified date.
				 fileMsgID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the FileRefID that represents the property FileRefID of this VO.
		/// </summary>
		public long  FileRefID 
		{
			get{      
                    return fileRefID ;
			}
			set
			{
				 fileRefID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the FileProcessMessage that represents the property FileProcessMessage of this VO.
		/// </summary>
		public string FileProcessMessage
		{
			get{      
                    return fileProcessMessage;
			}
			set
			{
                 fileProcessMessage = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero means the id or reference has not been assigned.
		/// </summary>
		private long fileMsgID = 0;
		private long fileRefID = 0;
		private string fileProcessMessage = String.Empty;
		#endregion
	}
}
