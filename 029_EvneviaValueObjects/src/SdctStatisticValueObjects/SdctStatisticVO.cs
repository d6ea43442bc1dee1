/*
 * Carries one log domain object, a log message, a source attachment file name and three ArrayLists
 * for log info, source attachments and email notifications. The lists have no add methods or item
 * checks. Callers fill them through the getters or replace them through the setters.
 */
using System;
using System.Collections;
using Common.StringHelper;
using Common.NumericHelper;

using Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;

namespace Evnevia.ValueObjects.SdctStatisticValueObjects
{
	/// <summary>
	/// Summary description for SdctStatisticVO.
	/// </summary>
	public class SdctStatisticVO : AbstractValueObject
	{
		#region declaration
		private SDCTLogDO sdctLogDO;
		private string sdctLogMsg = string.Empty;
		private string sdctSourceAttachmentFileName = string.Empty;
		/// <summary>
		/// Each list starts empty with a capacity of 255, which is only an initial size, not a
		/// limit.
		/// </summary>
		private ArrayList sdctLogInfoList = new ArrayList(255);
		private ArrayList sdctSourceAttachmentList = new ArrayList(255);
		private ArrayList sdctEmailNotifyList = new ArrayList(255);
		#endregion

		#region constructor
		public SdctStatisticVO(){}
		#endregion

		#region public methods
		public SDCTLogDO SDCTLogDO
		{
			get{return sdctLogDO;}
			set{ 
				sdctLogDO = value;
				RenewalModifiedDate();
			}
		}

		public string SDCTLogMsg
		{
			get{return sdctLogMsg;}
			set{ 
				sdctLogMsg = value;
				RenewalModifiedDate();
			}
		}

		public string SDCTSourceAttachmentFileName
		{
			get{return sdctSourceAttachmentFileName;}
			set{ 
				sdctSourceAttachmentFileName = value;
				RenewalModifiedDate();
			}
		}

		public ArrayList SDCTLogInfoList
		{
			get{return sdctLogInfoList;}
			set{ 
				sdctLogInfoList = value;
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

		public ArrayList SdctEmailNotifyList
		{
			get{return sdctEmailNotifyList;}
			set{ 
				sdctEmailNotifyList = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Leaves the field null, so SDCTLogInfoList returns null afterwards until a new list is
		/// assigned.
		/// </summary>
		public void ClearSDCTLogInfoList()
		{
			if ( sdctLogInfoList != null )
			{
				sdctLogInfoList.Clear();
				sdctLogInfoList = null;
			}
		}

		//	to clear all records retrieved from domain object
		// and dispose the object (to be call by GC)
		protected override void Dispose( bool disposing )
		{
			// Dispose(true) disposes only the held SDCTLogDO and sets it to null. Exceptions are
			// swallowed, and base.Dispose still runs in the finally block.
			try
			{
				if( !disposedValue )
				{
					if( disposing )
					{
						try
						{
							//  to dispose references here
							if( sdctLogDO != null )
							{
								sdctLogDO.Dispose();
								sdctLogDO = null;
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
