using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This ProjectDomainFilesDestinationDO contains the Project Domain Files Destination..
	/// </summary>	
	/// 
	public class ProjectDomainFilesDestinationDO : AbstractValueObject
	{
		public ProjectDomainFilesDestinationDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the DestFileID that represents the property DestFileID of this VO.
		/// </summary>
		public long  DestFileID 
		{
			get{      
                    return destFileID ;
			}
			set
			{
				 // Setters take no lock; concurrent writers on one instance are not serialized.
				 destFileID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DestinationFolder that represents the property DestinationFolder of this VO.
		/// </summary>
		public string DestinationFolder
		{
			get{      
                    return destinationFolder;
			}
			set
			{
                 // The folder path is stored as given with no existence or format check.
                 destinationFolder = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the HasBackendSystem that represents the property HasBackendSystem of this VO.
		/// </summary>
		public bool  HasBackendSystem 
		{
			get{      
                    return hasBackendSystem ;
			}
			set
			{
				 hasBackendSystem = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DestinationFileStatus that represents the property DestinationFileStatus of this VO.
		/// </summary>
		public string DestinationFileStatus
		{
			get{      
                    return destinationFileStatus;
			}
			set
			{
                 destinationFileStatus = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DestinationFileRefID that represents the property DestinationFileRefID of this VO.
		/// </summary>
		public long  DestinationFileRefID 
		{
			get{      
                    return destinationFileRefID ;
			}
			set
			{
				 destinationFileRefID = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero ids mean not yet assigned.
		/// </summary>
		private long destFileID = 0;
		private string destinationFolder = String.Empty;
		/// <summary>
		/// HasBackendSystem defaults to false.
		/// </summary>
		private bool hasBackendSystem = false;
		private string destinationFileStatus = String.Empty;
		private long destinationFileRefID = 0;
		#endregion
	}
}
