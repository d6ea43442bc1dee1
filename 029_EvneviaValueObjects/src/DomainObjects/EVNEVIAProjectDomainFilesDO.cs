using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// This EVNEVIAProjectDomainFilesDO contains the EVNEVIA Project Domain Files Info..
	/// </summary>	
	/// 
	public class EVNEVIAProjectDomainFilesDO : AbstractValueObject
	{
		public EVNEVIAProjectDomainFilesDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the FileID that represents the property FileID of this VO.
		/// </summary>
		public long  FileID 
		{
			get{      
                    return fileID ;
			}
			set
			{
				 // Setters take no lock, so concurrent writes on one instance race.
				 fileID = value;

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
		/// This property will get/set the EVNEVIAProjectRefID that represents the property EVNEVIAProjectRefID of this VO.
		/// </summary>
		public long  EVNEVIAProjectRefID 
		{
			get{      
                    return evneviaProjectRefID ;
			}
			set
			{
				 evneviaProjectRefID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DomainVersion that represents the property DomainVersion of this VO.
		/// </summary>
		public string DomainVersion
		{
			get{      
                    return domainVersion;
			}
			set
			{
                 // Version and id are kept as free strings; no format is checked.
                 domainVersion = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the DomainID that represents the property DomainID of this VO.
		/// </summary>
		public string DomainID
		{
			get{      
                    return domainID;
			}
			set
			{
                 domainID = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the FileName that represents the property FileName of this VO.
		/// </summary>
		public string FileName
		{
			get{      
                    return fileName;
			}
			set
			{
                 fileName = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the IsEncrypted that represents the property IsEncrypted of this VO.
		/// </summary>
		public bool  IsEncrypted 
		{
			get{      
                    return isEncrypted ;
			}
			set
			{
				 isEncrypted = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the IsDigitalSigned that represents the property IsDigitalSigned of this VO.
		/// </summary>
		public bool  IsDigitalSigned 
		{
			get{      
                    return isDigitalSigned ;
			}
			set
			{
				 isDigitalSigned = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the FileStatus that represents the property FileStatus of this VO.
		/// </summary>
		public string FileStatus
		{
			get{      
                    return fileStatus;
			}
			set
			{
                 fileStatus = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the IsDomainDataFileType that represents the property IsDomainDataFileType of this VO.
		/// </summary>
		public bool  IsDomainDataFileType 
		{
			get{      
                    return isDomainDataFileType ;
			}
			set
			{
				 isDomainDataFileType = value;

				 RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This property will get/set the IsSchemaFileType that represents the property IsSchemaFileType of this VO.
		/// </summary>
		public bool  IsSchemaFileType 
		{
			get{      
                    return isSchemaFileType ;
			}
			set
			{
				 isSchemaFileType = value;

				 RenewalModifiedDate();
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero id and empty strings mark unset values.
		/// </summary>
		private long fileID = 0;
		private string messageID = String.Empty;
		private long evneviaProjectRefID = 0;
		private string domainVersion = String.Empty;
		private string domainID = String.Empty;
		private string fileName = String.Empty;
		/// <summary>
		/// Every flag defaults to false until set.
		/// </summary>
		private bool isEncrypted = false;
		private bool isDigitalSigned = false;
		private string fileStatus = String.Empty;
		private bool isDomainDataFileType = false;
		private bool isSchemaFileType = false;
		#endregion
	}
}
