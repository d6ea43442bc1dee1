using System;
using System.Reflection;
using System.Collections;

using Common.StringHelper;
using Common.ExceptionHelper;

namespace Common.LoggerHelper
{
	#region Log4NetHelper
	/// <summary>
	/// Log4NetHelper
	/// </summary>
	[Serializable()]
	public static class Log4NetHelper
	{
		/// <summary>
		/// Log4NetHelper
		/// </summary>

		/// <summary>
		/// GetLogger
		/// </summary>
		/// <returns></returns>
		public static log4net.ILog GetLogger()
		{
			return log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		}

		#region INFO

		/// <summary>
		/// WriteInfoLog to logger
		/// </summary>
		/// <param name="msg"></param>
		public static void WriteInfoLog(string msg)
		{
			try
			{
				log4net.ILog iLog = GetLogger();

				if (iLog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
					iLog.Info(msg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteInfoLog to logger
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		public static void WriteInfoLog(log4net.ILog ilog, string msg)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
					ilog.Info(msg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Write InfoLog
		/// Output message to both file and list
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		/// <param name="msgList"></param>
		public static void WriteInfoLog(log4net.ILog ilog, string msg, ref ArrayList msgList)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
				{
					ilog.Info(msg);

					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(msg);            
				}
			}
			catch
			{
			}
		}
		#endregion

		#region DEBUG

		/// <summary>
		/// Write DEBUG DEBUG
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		public static void WriteDebugLog(log4net.ILog ilog, string msg)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
					ilog.Debug(msg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Write DEBUG DEBUG
		/// Output message to both file and list
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		/// <param name="msgList"></param>
		public static void WriteDebugLog(log4net.ILog ilog, string msg, ref ArrayList msgList)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
				{
					ilog.Debug(msg);

					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(msg);            
				}
			}
			catch
			{
			}
		}
		#endregion
		
		#region Error

		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="msg"></param>
		public static void WriteExceptionLog(string msg)
		{
			try
			{
				log4net.ILog iLog = GetLogger();

				if (iLog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
					iLog.Error(msg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, string msg)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
					ilog.Error(msg);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Write Exception Log
		/// Output message to both file and list
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		/// <param name="msgList"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, string msg, ref ArrayList msgList)
		{
			try
			{
				if (ilog != null && !CheckNullEmptyString.IsNullEmptyString(msg))
				{
					ilog.Error(msg);

					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(msg);            
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="procName"></param>
		public static void WriteExceptionLog(string msg, string procName)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, msg);
				WriteExceptionLog(strLog);
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteExceptionLog
		/// Output exception message to both file and list
		/// </summary>
		/// <param name="msg"></param>
		/// <param name="procName"></param>
		/// <param name="msgList"></param>
		public static void WriteExceptionLog(string msg, string procName, ref ArrayList msgList)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, msg);
				WriteExceptionLog(strLog);

				// The formatted string always contains " - ", so it is never empty and is added
				// even when msg is empty and nothing was logged.
				if (!CheckNullEmptyString.IsNullEmptyString(strLog))
				{
					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(strLog);            
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		/// <param name="procName"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, string msg, string procName)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, msg);
	
				WriteExceptionLog(ilog, strLog);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Write Exception Log
		/// Output message to both file and list
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="msg"></param>
		/// <param name="procName"></param>
		/// <param name="msgList"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, string msg, string procName, ref ArrayList msgList)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, msg);
	
				WriteExceptionLog(ilog, strLog);

				if (!CheckNullEmptyString.IsNullEmptyString(strLog))
				{
					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(strLog);            
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="procName"></param>
		public static void WriteExceptionLog(Exception ex, string procName)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
				WriteExceptionLog(strLog);
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteExceptionLog
		/// Output Exception message to both file and list
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="procName"></param>
		/// <param name="msgList"></param>
		public static void WriteExceptionLog(Exception ex, string procName, ref ArrayList msgList)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
				WriteExceptionLog(strLog);

				if (!CheckNullEmptyString.IsNullEmptyString(strLog))
				{
					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(strLog);            
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// WriteErrorLog
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="ex"></param>
		/// <param name="procName"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, Exception ex, string procName)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
	
				WriteExceptionLog(ilog, strLog);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Write Exception Log
		/// Output message to both file and list
		/// </summary>
		/// <param name="ilog"></param>
		/// <param name="ex"></param>
		/// <param name="procName"></param>
		/// <param name="msgList"></param>
		public static void WriteExceptionLog(this log4net.ILog ilog, Exception ex, string procName, ref ArrayList msgList)
		{
			try
			{
				string strLog = String.Format("{0} - {1}", procName, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex));
	
				WriteExceptionLog(ilog, strLog);

				if (!CheckNullEmptyString.IsNullEmptyString(strLog))
				{
					if (msgList == null)
						msgList = new ArrayList(255);

					msgList.Add(strLog);            
				}
			}
			catch
			{
			}
		}

		#endregion
	}
	#endregion Log4NetHelper
	
}
