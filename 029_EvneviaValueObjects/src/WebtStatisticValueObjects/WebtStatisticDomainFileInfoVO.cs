/*
 * Gathers results for one domain file: its EVNEVIAProjectDomainFilesDO, a list of
 * WebtStatisticEdmsReferenceInfoVO entries and an error message. AddEdmsReferenceInfo appends
 * entries unique by EdmsReferenceMapperID, recreating the list if it was cleared. Dispose empties
 * the list and disposes the domain file object.
 */
using System;
using System.Collections;

using Evnevia.ValueObjects.DomainObjects;

namespace Evnevia.ValueObjects.WebtStatisticValueObjects
{
	/// <summary>
	/// WebtStatisticDomainFileInfoVO 的摘要描述。
	/// </summary>
	[Serializable()]
	public class WebtStatisticDomainFileInfoVO : AbstractValueObject
	{
		private EVNEVIAProjectDomainFilesDO	evneviaProjectDomainFileDO			= null;
		private ArrayList					edmsReferenceInfoList			= new ArrayList(255);
		private string						errorMsg						= string.Empty;

		public WebtStatisticDomainFileInfoVO()
		{
		}

		#region Properties

		public EVNEVIAProjectDomainFilesDO EvneviaProjectDomainFileDO
		{
			get { return evneviaProjectDomainFileDO; }
			set
			{
				evneviaProjectDomainFileDO = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList EdmsReferenceInfoList
		{
			get { return edmsReferenceInfoList; }
			// Unlike the settings lists, the previous list is replaced without being cleared, and
			// null is accepted.
			set
			{
				edmsReferenceInfoList = value;
				RenewalModifiedDate();
			}
		}

		public string ErrorMessage
		{
			get { return errorMsg; }
			set
			{
				errorMsg = value;
				RenewalModifiedDate();
			}
		}
		#endregion

		#region Public Method
		public void ClearEdmsReferenceInfoList()
		{
			if (edmsReferenceInfoList != null)
			{
				edmsReferenceInfoList.Clear();
				edmsReferenceInfoList = null;
			}
		}

		/// <summary>
		/// Null input is ignored. Example: with entries for mapper IDs 2 and 5, adding another
		/// entry for 5 changes nothing and leaves the modified date as it was.
		/// </summary>
		public void AddEdmsReferenceInfo(WebtStatisticEdmsReferenceInfoVO obj)
		{
			if (obj != null)
			{
				if (edmsReferenceInfoList == null)
					edmsReferenceInfoList = new ArrayList(255);

				bool isNotYetInList	= true;

				// Items must be WebtStatisticEdmsReferenceInfoVO, or this foreach cast throws.
				foreach ( WebtStatisticEdmsReferenceInfoVO tmpObj in edmsReferenceInfoList )
				{
					if (obj.EdmsReferenceMapperID == tmpObj.EdmsReferenceMapperID)
					{
						isNotYetInList	= false;
						break;
					}
				}

				if ( isNotYetInList)
				{
					edmsReferenceInfoList.Add(obj);
					RenewalModifiedDate();
				}
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (disposing)
					{
						ClearEdmsReferenceInfoList();

						// The domain file object is disposed here, so it must not be shared with
						// code that still uses it after this object is disposed.
						if (evneviaProjectDomainFileDO != null)
						{
							evneviaProjectDomainFileDO.Dispose();
							evneviaProjectDomainFileDO = null;
						}
					}
				}
			}
			catch{}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}
