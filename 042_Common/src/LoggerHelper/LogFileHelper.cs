using System;
using System.IO;
using System.Text;
using System.Reflection;

using Common.StringHelper;
using Common.DateTimeHelper;
using Common.LoggerHelper;

namespace Common.LoggerHelper
{
	/// <summary>
	/// LogFileHelper
	/// </summary>
	[Serializable()]
	public class LogFileHelper
	{
		/// <summary>
		/// LoggerHelper for Catch(e.g. exception)
		/// </summary>
		private log4net.ILog iLog;

		/// <summary>
		/// Full file name
		/// </summary>
		private string m_strLogFileName;

		/// <summary>
		/// CreateNewFile or not<p></p>
		///  <p> true: create and hold the file during the running</p>
		///  <p> false: open the file and close it after one message logging </p>
		/// </summary>
		private bool m_blnCreateFile;

		/// <summary>
		/// ShowDateTime or not
		/// </summary>
		private bool m_blnShowDateTime;

		/// <summary>
		/// <see cref="System.Text.Encoding"/> file encoding
		/// </summary>
		private Encoding m_FileEncoding = new System.Text.UTF8Encoding();

		/// <summary>
		/// SYSTEM LOCALE SETTING for English (United States)
		/// </summary>
		private const int English_United_States = 0x409;

		/// <summary>
		/// LogFileHelper
		/// </summary>
		public LogFileHelper()
		{
			Initialize();
		}

		/// <summary>
		/// LogFileHelper
		/// </summary>
		/// <param name="strLogFileName">Full file name</param>
		public LogFileHelper(string strLogFileName) : this()
		{
			m_strLogFileName = strLogFileName.Trim();
		}
		
		/// <summary>
		/// LogFileHelper
		/// </summary>
		/// <param name="strLogFileName">Full file name</param>
		/// <param name="fileEncoding">file encoding</param>
		public LogFileHelper(string strLogFileName, Encoding fileEncoding) : this()
		{
			m_strLogFileName = strLogFileName.Trim();
			m_FileEncoding = fileEncoding;
		}

		/// <summary>
		/// LogFileHelper
		/// </summary>
		/// <param name="strLogFileName">Full file name</param>
		/// <param name="fileEncoding">file encoding</param>
		/// <param name="createFileFlag">CreateNewFile or not<p></p>
		///  <p> true: create and hold the file during the running</p>
		///  <p> false: open the file and close it after one message logging </p></param>
		/// <param name="showLogDateTime">ShowDateTime or not</param>
		public LogFileHelper(string strLogFileName, Encoding fileEncoding, bool createFileFlag, bool showLogDateTime) : this(strLogFileName, fileEncoding)
		{
			m_blnCreateFile = createFileFlag;
			m_blnShowDateTime = showLogDateTime;
		}

		/// <summary>
		/// LogFileName
		/// </summary>
		public string LogFileName
		{
			set
			{
				m_strLogFileName = value.Trim();
			}
		}

		/// <summary>
		/// CreateNewFile
		/// </summary>
		public bool CreateNewFile
		{
			set
			{
				m_blnCreateFile = value;
			}
		}

		/// <summary>
		/// ShowDateTime
		/// </summary>
		public bool ShowDateTime
		{
			set
			{
				m_blnShowDateTime = value;
			}
		}

		/// <summary>
		/// FileEncoding
		/// </summary>
		public Encoding FileEncoding
		{
			set
			{	
				m_FileEncoding = value;
			}
		}

		/// <summary>
		/// WriteMSGToLog
		/// </summary>
		/// <param name="strMSG"></param>
		public void WriteMSGToLog(string strMSG)
		{	
			StreamWriter sw = null;

			bool blnFileAppendState = !m_blnCreateFile;
			
			StringBuilder sb = null;

			try
			{
				if (!CheckNullEmptyString.IsNullEmptyString(m_strLogFileName))
				{
					sb = new StringBuilder(255);

					//true: append and false overwrite 
					sw = new StreamWriter(m_strLogFileName, blnFileAppendState, m_FileEncoding);
					m_blnCreateFile = false;
					sw.AutoFlush = true;

					if (m_blnShowDateTime)
						sb.Append(GetCurrentStringTime());
				
					sb.Append(strMSG);
				
					sw.WriteLine(sb.ToString());
				}
				else
				{
					// Thrown only so the catch below logs the missing file name through log4net;
					// it never reaches the caller.
					throw new NullReferenceException("no any log file is specified !");
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and swallowed; the caller is not told the message was not
				// written.
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				if (sw != null)
					sw.Close();
				sw = null;

				if (sb != null)        
					sb.Length = 0; 
				sb = null;
			}
		}

		/// <summary>
		/// WriteMSGToLog
		/// </summary>
		/// <param name="strFile">Full file name</param>
		/// <param name="fileEncoding"></param>
		/// <param name="blnCreateNewFile"></param>
		/// <param name="strMSG"></param>
		public void WriteMSGToLog(string strFile, Encoding fileEncoding, bool blnCreateNewFile, string strMSG)
		{
			try
			{
				// These overloads change the instance settings permanently, so later calls to
				// WriteMSGToLog(string) reuse them.
				m_strLogFileName = strFile.Trim();
				m_blnCreateFile = blnCreateNewFile;

				if (fileEncoding != null)
					m_FileEncoding = fileEncoding;
				
				WriteMSGToLog(strMSG);
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// WriteMSGToLog
		/// </summary>
		/// <param name="strFile"></param>
		/// <param name="fileEncoding"></param>
		/// <param name="blnCreateNewFile"></param>
		/// <param name="strMSG"></param>
		/// <param name="blnShowDateTime"></param>
		public void WriteMSGToLog(string strFile, Encoding fileEncoding, bool blnCreateNewFile, string strMSG, bool blnShowDateTime)
		{
			try
			{
				m_strLogFileName = strFile.Trim();
				m_blnCreateFile = blnCreateNewFile;
				m_blnShowDateTime = blnShowDateTime;

				if (fileEncoding != null)
					m_FileEncoding = fileEncoding;

				WriteMSGToLog(strMSG);
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
			}
		}
	
		/// <summary>
		/// WriteMSGToLog
		/// </summary>
		/// <param name="strMSG"></param>
		/// <param name="blnShowDateTime"></param>
		public void WriteMSGToLog(string strMSG, bool blnShowDateTime)
		{
			try
			{
				m_blnShowDateTime = blnShowDateTime;

				WriteMSGToLog(strMSG);
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex.Message, MethodBase.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Initialize  settings
		/// </summary>
		private void Initialize()
		{
			iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

			m_strLogFileName = string.Empty;

			m_blnCreateFile = false;

			// Default settings: append mode and timestamps on.
			m_blnShowDateTime = true;
		}

		/// <summary>
		/// GetCurrentStringTime
		/// </summary>
		/// <returns></returns>
		private string GetCurrentStringTime()
		{			
			// Timestamp uses the en-US locale so the format does not vary with system settings; it
			// ends with a space that separates it from the message.
			return  string.Format("{0} ", DateTimeFormatHelper.DateTimeFormat(DateTime.Now, "yyyy/MM/dd HH:mm:ss", English_United_States));
		}
	}
}
