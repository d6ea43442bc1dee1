/*
 * Holds one record of reference values: a long mapper ID, project and domain identifiers, a domain
 * version, document status, IO type, category, source, prefix and file references, a document
 * number and name, a registration status with its message, and a long file reference ID. Unlike
 * the logger objects, its setters assign the field and call RenewalModifiedDate without taking the
 * TimedLock on syncRoot, so concurrent writers are not serialized by this class. Getters return
 * the field directly.
 */
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects
{
	/// <summary>
	/// Summary description for WebtEdmsReferenceDO.
	/// </summary>
	public class WebtEdmsReferenceDO : AbstractValueObject
	{
		/// <summary>
		/// The two long IDs default to 0 and the thirteen strings to string.Empty, so an
		/// unpopulated object returns no null unless a setter has stored one.
		/// </summary>
		private long edmsReferenceMapperID = 0;
		private string edmsReferenceMapperProjectID =string.Empty;
		private string edmsReferenceMapperDomainID =string.Empty;
		private string edmsReferenceMapperDomainVersion  =string.Empty;
		private string edmsReferenceMapperDocStatus  =string.Empty;
		private string edmsReferenceMapperDocIOType  =string.Empty;
		private string edmsReferenceMapperDocCategory =string.Empty;
		private string edmsReferenceMapperDocSource =string.Empty;
		private string edmsReferenceMapperPrefixRef =string.Empty;
		private string edmsReferenceMapperFileRef =string.Empty;
		private string edmsReferenceMapperDocumentNo = string.Empty;
		private string edmsReferenceMapperDocumentName = string.Empty;
		/// <summary>
		/// registerStatus and registerStatusMsg are separate fields; setting one does not touch the
		/// other, so a caller must update both to keep them consistent.
		/// </summary>
		private string registerStatus = string.Empty;
		private string registerStatusMsg = string.Empty;
		private long edmsFileReferenceID =0;

		public WebtEdmsReferenceDO()
		{
		}

		#region public method
		public string EdmsReferenceMapperDocumentNo
		{
			get{return edmsReferenceMapperDocumentNo;}
			set
			{
				// No lock is taken here, so this write and the modified-date renewal can
				// interleave with writes from another thread.
				edmsReferenceMapperDocumentNo=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDocumentName
		{
			get
			{
				return edmsReferenceMapperDocumentName;
			}
			set
			{
				edmsReferenceMapperDocumentName=value;
				RenewalModifiedDate();
			}
		}
		public string RegisterStatus 
		{
			get
			{
				return registerStatus;
			}
			set
			{
				registerStatus=value;
				RenewalModifiedDate();
			}
		}
		public string RegisterStatusMessage
		{
			get
			{
				return registerStatusMsg;
			}
			set
			{
				registerStatusMsg =value;
				RenewalModifiedDate();
			}
		}
		/// <summary>
		/// This ID and EdmsFileReferenceID are long, unlike the int IDs in the logger objects, so
		/// values past Int32.MaxValue fit without overflow.
		/// </summary>
		public long EdmsReferenceMapperID 
		{
			get
			{
				return edmsReferenceMapperID;
			}
			set
			{
				edmsReferenceMapperID=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperProjectID
		{
			get
			{
				return edmsReferenceMapperProjectID;
			}
			set
			{
				edmsReferenceMapperProjectID=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDomainID
		{
			get
			{
				return edmsReferenceMapperDomainID;
			}
			set
			{
				edmsReferenceMapperDomainID=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDomainVersion
		{
			get
			{
				return edmsReferenceMapperDomainVersion;
			}
			set
			{
				edmsReferenceMapperDomainVersion=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDocStatus
		{
			get
			{
				return edmsReferenceMapperDocStatus;
			}
			set
			{
				edmsReferenceMapperDocStatus=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDocIOType
		{
			get
			{
				return edmsReferenceMapperDocIOType;
			}
			set
			{
				edmsReferenceMapperDocIOType=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDocCategory
		{
			get
			{
				return edmsReferenceMapperDocCategory;
			}
			set
			{
				edmsReferenceMapperDocCategory=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperDocSource
		{
			get
			{
				return edmsReferenceMapperDocSource;
			}
			set
			{
				edmsReferenceMapperDocSource=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperPrefixRef
		{
			get
			{
				return edmsReferenceMapperPrefixRef;
			}
			set
			{
				edmsReferenceMapperPrefixRef=value;
				RenewalModifiedDate();
			}
		}

		public string EdmsReferenceMapperFileRef
		{
			get
			{
				return edmsReferenceMapperFileRef;
			}
			set
			{
				edmsReferenceMapperFileRef=value;
				RenewalModifiedDate();
			}
		}

		public long EdmsFileReferenceID
		{
			get
			{
				return edmsFileReferenceID;
			}
			set
			{
				// The setter renews ModifiedDateTime on every call, including when the same value
				// is assigned again; IsDirty is not changed.
				edmsFileReferenceID=value;
				RenewalModifiedDate();
			}
		}
		#endregion
	}
}
