/*
 * Ties a project ID, domain ID, domain version and file extension to EDMS registration details.
 * These are a document status, IO type, category and source, plus prefix and file references, a
 * document name and number, and a register-by-project flag. Each setter stores its value and
 * renews the modified date. WebtAppConfigSettingVO keeps these mappings unique by ID.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtEdmsReferenceMapperVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtEdmsReferenceMapperVO : AbstractValueObject
	{
		private int						voID			= 0;
		private string					projectID		= string.Empty;
		private string					domainID		= string.Empty;
		private string					domainVersion	= string.Empty;
		private string					fileExtension	= string.Empty;
		/// <summary>
		/// These four hold references to the lookup objects as assigned, not copies, and start as
		/// null, so readers must check them before use.
		/// </summary>
		private WebtEdmsDocumentStatusVO		edmsDocStatus		= null;
		private WebtEdmsIOTypeVO		edmsDocIOType		= null;
		private WebtEdmsCategoryVO		edmsDocCategory		= null;
		private WebtEdmsSourceVO		edmsDocSource		= null;
		private string					edmsPrefixRef		= string.Empty;
		private string					edmsFileRef			= string.Empty;
		private string					edmsDocumetName		= string.Empty;
		private bool					registerByProject	= false;
		private string					edmsDocumentNo		= string.Empty;

		public WebtEdmsReferenceMapperVO()
		{
		}

		#region Properties

		/// <summary>
		/// AddEmdsReferenceMappingInfo treats two mappings with equal ID as the same, so if several
		/// are left at the default 0, only the first one added is kept.
		/// </summary>
		public int ID
		{
			get { return voID; }
			set
			{
				voID	= value;
				RenewalModifiedDate();
			}
		}

		public string ProjectID
		{
			get { return projectID; }
			set
			{
				projectID	= value;
				RenewalModifiedDate();
			}
		}

		public string DomainID
		{
			get { return domainID; }
			set
			{
				domainID	= value;
				RenewalModifiedDate();
			}
		}

		public string DomainVersion
		{
			get { return domainVersion; }
			set
			{
				domainVersion	= value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Exposes the fileExtension field; the value is stored exactly as given, with no check on
		/// its format.
		/// </summary>
		public string DomainDataFileExtension
		{
			get { return fileExtension; }
			set
			{
				fileExtension	= value;
				RenewalModifiedDate();
			}
		}

		public WebtEdmsDocumentStatusVO EdmsDocStatus
		{
			get { return edmsDocStatus; }
			set
			{
				edmsDocStatus	= value;
				RenewalModifiedDate();
			}
		}

		public string EdmsDocumentName
		{
			get { return edmsDocumetName; }
			set
			{
				edmsDocumetName = value;
				RenewalModifiedDate();
			}
		}

		public WebtEdmsIOTypeVO EdmsDocIOType
		{
			get { return edmsDocIOType; }
			set
			{
				edmsDocIOType	= value;
				RenewalModifiedDate();
			}
		}

		public WebtEdmsCategoryVO EdmsDocCategory
		{
			get { return edmsDocCategory; }
			set
			{
				edmsDocCategory	= value;
				RenewalModifiedDate();
			}
		}

		public WebtEdmsSourceVO EdmsDocSource
		{
			get { return edmsDocSource; }
			set
			{
				edmsDocSource	= value;
				RenewalModifiedDate();
			}
		}

		public string EdmsPrefixReference
		{
			get { return edmsPrefixRef; }
			set
			{
				edmsPrefixRef	= value;
				RenewalModifiedDate();
			}
		}

		public string EdmsFileReference
		{
			get { return edmsFileRef; }
			set
			{
				edmsFileRef	= value;
				RenewalModifiedDate();
			}
		}

		public bool RegisterByProject
		{
			get { return registerByProject; }
			set
			{
				registerByProject = value;
				RenewalModifiedDate();
			}
		}

		public string EdmsDocumentNumber
		{
			get { return edmsDocumentNo; }
			set
			{
				edmsDocumentNo = value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
