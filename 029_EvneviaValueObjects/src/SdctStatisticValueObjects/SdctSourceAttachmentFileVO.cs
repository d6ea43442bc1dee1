/*
 * Holds one source attachment domain object and a list of them. AddSourceAttachmentRecord appends
 * a record only when no listed record has the same SourceAttachmentID, and it recreates the list
 * if ClearSdctSourceAttachmentList set it to null. Dispose(true) disposes the single held domain
 * object and sets that field to null.
 */
using System;
using System.Collections;
using Common.StringHelper;
using Common.NumericHelper;

using Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;

namespace Evnevia.ValueObjects.SdctStatisticValueObjects
{
	/// <summary>
	/// Summary description for SdctSourceAttachmentFileVO.
	/// </summary>
	public class SdctSourceAttachmentFileVO : AbstractValueObject
	{
		#region declaration
		private SDCTSourceAttachmentDO sdctSourceAttachmentDO;
		private ArrayList sdctSourceAttachmentList = new ArrayList(255);
		#endregion

		#region constructor
		public SdctSourceAttachmentFileVO(){}
		#endregion

		#region public methods
		public SDCTSourceAttachmentDO SdctSourceAttachmentDO
		{
			get{return sdctSourceAttachmentDO;}
			set{ 
				sdctSourceAttachmentDO = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctSourceAttachmentList
		{
			get{return sdctSourceAttachmentList;}
			set{ 
				sdctSourceAttachmentList = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Null arguments are ignored, and a match on SourceAttachmentID ends the scan early. A
		/// skipped record leaves the modified date unchanged.
		/// </summary>
		public void AddSourceAttachmentRecord(SDCTSourceAttachmentDO obj)
		{
			if (obj != null)
			{ 
				if ( sdctSourceAttachmentList == null)
					sdctSourceAttachmentList = new ArrayList(255);
				bool toAdd = true;
				// Entries are cast to SDCTSourceAttachmentDO as they are read, so a list assigned
				// through the setter with other item types throws here.
				foreach(SDCTSourceAttachmentDO dObj in sdctSourceAttachmentList)
				{
					if ( dObj.SourceAttachmentID == obj.SourceAttachmentID )
					{
						toAdd = false;
						break;
					}
				}
				if (toAdd)
				{
					sdctSourceAttachmentList.Add(obj);
					RenewalModifiedDate();
				}
			}
		}			

		public void ClearSdctSourceAttachmentList()
		{
			if ( sdctSourceAttachmentList != null )
			{
				sdctSourceAttachmentList.Clear();
				sdctSourceAttachmentList = null;
			}
		}

		//	to clear all records retrieved from domain object
		// and dispose the object (to be call by GC)
		protected override void Dispose( bool disposing )
		{
			try
			{
				// The disposal block runs only on Dispose(true) while disposedValue is false, and
				// the attachment list is not cleared here. base.Dispose runs from the finally
				// block even when disposal throws.
				if( !disposedValue )
				{
					if( disposing )
					{
						try
						{
							//  to dispose references here
							if( sdctSourceAttachmentDO != null )
							{
								sdctSourceAttachmentDO.Dispose();
								sdctSourceAttachmentDO = null;
							}
						}
						catch{}
					}
				}
			}
			catch {}
			finally
			{
				base.Dispose( disposing );
			}
		}		
		#endregion
	}
}
