/*
 * Holds one email notification domain object and a list of them. AddEmailNotifyRecord appends a
 * record only when no listed record has the same SdctEmailNotifyID, and it recreates the list if
 * it was cleared. Dispose(true) empties the list and disposes the single held domain object.
 */
using System;
using System.Collections;
using Common.StringHelper;
using Common.NumericHelper;

using Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;

namespace Evnevia.ValueObjects.SdctStatisticValueObjects
{
	/// <summary>
	/// Summary description for SdctEmailNotificationVO.
	/// </summary>
	public class SdctEmailNotificationVO : AbstractValueObject
	{
		#region declaration
		private SDCTEmailNotificationDO sdctEmailNotificationDO;
		private ArrayList sdctEmailNotifyList = new ArrayList(255);
		#endregion

		#region constructor
		public SdctEmailNotificationVO(){}
		#endregion

		#region public methods
		public SDCTEmailNotificationDO SdctEmailNotificationDO
		{
			get{return sdctEmailNotificationDO;}
			set{ 
				sdctEmailNotificationDO = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SdctEmailNotifyList
		{
			get{return sdctEmailNotifyList;}
			set{ 
				sdctEmailNotifyList = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// A null argument is ignored, and the scan is linear. With IDs 4 and 7 listed, a new
		/// record with ID 7 is dropped and the modified date is left unchanged.
		/// </summary>
		public void AddEmailNotifyRecord(SDCTEmailNotificationDO obj)
		{
			if (obj != null)
			{ 
				if ( sdctEmailNotifyList == null)
					sdctEmailNotifyList = new ArrayList(255);
				bool toAdd = true;
				// Each entry is cast to SDCTEmailNotificationDO, so if the setter assigned a list
				// holding other types, this loop throws InvalidCastException.
				foreach(SDCTEmailNotificationDO dObj in sdctEmailNotifyList)
				{
					if ( dObj.SdctEmailNotifyID == obj.SdctEmailNotifyID )
					{
						toAdd = false;
						break;
					}
				}
				if (toAdd)
				{
					sdctEmailNotifyList.Add(obj);
					RenewalModifiedDate();
				}
			}
		}			

		/// <summary>
		/// Leaves the field null rather than empty. The getter then returns null until
		/// AddEmailNotifyRecord or the setter supplies a list.
		/// </summary>
		public void ClearSdctEmailNotifyList()
		{
			if ( sdctEmailNotifyList != null )
			{
				sdctEmailNotifyList.Clear();
				sdctEmailNotifyList = null;
			}
		}

		//	to clear all records retrieved from domain object
		// and dispose the object (to be call by GC)
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( !disposedValue )
				{
					if( disposing )
					{
						try
						{
							//  to dispose references here
							ClearSdctEmailNotifyList();
							if( sdctEmailNotificationDO != null )
							{
								sdctEmailNotificationDO.Dispose();
								sdctEmailNotificationDO = null;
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
