using System;
using Common.ObjectHelper;

namespace Evnevia.ValueObjects.DomainObjects.WEBTLoggerDO
{
	/// <summary>
	/// This WEBTLogMessageDO contains the WEBT log message info.
	/// </summary>	
	/// 
	public class WEBTLogMessageDO : AbstractValueObject
	{
		public WEBTLogMessageDO() : base()
		{

		}

		#region Properties
		/// <summary>
		/// This property will get/set the LogMsgID that represents the property LogMsgID of this VO.
		/// </summary>
		public int LogMsgID
		{
			// The getter takes no lock, so a reader can see a value while a setter on another
			// thread is still inside the lock.
			get{      
                    return logMsgID;
			}
			set
			{
				// Every setter takes the shared syncRoot lock, so writes to any property of one
				// instance are serialized with each other.
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         logMsgID = value;

					 RenewalModifiedDate();
				}
				finally
				{
					// Disposing the lock in finally releases it even when RenewalModifiedDate
					// throws.
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the WEBTLogRefID that represents the property WEBTLogRefID of this VO.
		/// </summary>
		public int WEBTLogRefID
		{
			get{      
                    return webtLogRefID;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         webtLogRefID = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the LogMessage that represents the property LogMessage of this VO.
		/// </summary>
		public string LogMessage
		{
			get{      
                    return logMessage;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         logMessage = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}
		/// <summary>
		/// This property will get/set the MessageLogDateTime that represents the property MessageLogDateTime of this VO.
		/// </summary>
		public DateTime  MessageLogDateTime 
		{
			get{      
                    return msgLogDateTime ;
			}
			set
			{
				Common.ObjectHelper.TimedLock timedLock = Common.ObjectHelper.TimedLock.Lock(this.syncRoot);
				try
				{
                         msgLogDateTime = value;

					 RenewalModifiedDate();
				}
				finally
				{
					timedLock.Dispose();
				}				
			}
		}


		#endregion
				
		#region Declaration
		/// <summary>
		/// Zero means no id has been assigned yet; the value is only ever replaced through the
		/// setter.
		/// </summary>
		private int logMsgID = 0;
		private int webtLogRefID = 0;
		private string logMessage = String.Empty;
		/// <summary>
		/// DateTime.MinValue stands for a log time that has not been set.
		/// </summary>
		private DateTime msgLogDateTime = DateTime.MinValue;
		#endregion
	}
}
