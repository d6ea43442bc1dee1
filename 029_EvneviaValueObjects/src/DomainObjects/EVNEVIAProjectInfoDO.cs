using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This EVNEVIAProjectInfoDO contains the EVNEVIA Project Info..
	/// </summary>	
	/// 
	public class EVNEVIAProjectInfoDO : AbstractValueObject
	{
		public EVNEVIAProjectInfoDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the EVNEVIAProjectID that represents the property EVNEVIAProjectID of this VO.
		/// </summary>
		public long  EVNEVIAProjectID 
		{
			get{      
                    return evneviaProjectID ;
			}
			set
			{
				 // Setters are unsynchronized and renew the modified date on each write.
				 evneviaProjectID = value;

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
		/// This property will get/set the ProjectName that represents the property ProjectName of this VO.
		/// </summary>
		public string ProjectName
		{
			get{      
                    return projectName;
			}
			set
			{
                 projectName = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero id and empty strings mark unset values.
		/// </summary>
		private long evneviaProjectID = 0;
		private string messageID = String.Empty;
		private string projectID = String.Empty;
		private string projectName = String.Empty;
		#endregion
	}
}
