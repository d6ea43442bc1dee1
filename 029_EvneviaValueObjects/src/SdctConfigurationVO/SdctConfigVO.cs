/*
 * Holds the service's general settings: the iteration wait minutes and counter, the schema and
 * error folders, the notification sender and SMTP settings, the old-log day count, the AES keys,
 * the logger database settings and the folder monitor options. Each setter stores its value and
 * calls RenewalModifiedDate. SdctAppConfigSettingVO reads LoggerDb, LoggerDbLoginId,
 * LoggerDbLoginPassword and AESPrivateKey from an instance to build its connection string. The
 * static converter turns a string or an integer into a CDO authentication setting, falling back to
 * cdoAnonymous.
 */
using System;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.SdctConfigurationVO
{
	/// <summary>
	/// Summary description for SdctConfigVO.
	/// </summary>
	public class SdctConfigVO : AbstractValueObject
	{
		#region declaration

		/// <summary>
		/// These are the values used until a setter runs: a 1-minute wait, 5 iterations, SMTP port
		/// 25 with anonymous authentication, 120 days for DeleteOldLogDay, 15 for
		/// AbandonFolderMonitorMinute, logger port 0 and notification email switched on.
		/// </summary>
		private int iterationThreadWaitMinute	= 1;
		private int iterationCounter	= 5;
		private string evneviaSchemaFolder	= string.Empty;
		private string processErrorFolder	= string.Empty;
		private string	notificationSenderEmail	= string.Empty;
		private string	notificationSenderName	= string.Empty;
		private string	notificationSMTPServer	= string.Empty;
		private CDO.CdoProtocolsAuthentication notificationSMTPAuthentication = CDO.CdoProtocolsAuthentication.cdoAnonymous;
		private int notificationSMTPPort = 25;
		private string notificationSMTPLoginID	= string.Empty;
		private string notificationSMTPLoginPassword = string.Empty;
		private int deleteOldLogDay = 120;
		private string aesPublicKey	= string.Empty;
		private string aesPrivateKey	= string.Empty;
		private string loggerDb	= string.Empty;
		private string loggerDbServer	= string.Empty;
		private string loggerDbLoginId	= string.Empty;
		/// <summary>
		/// Holds the encrypted form of the password. SdctAppConfigSettingVO decrypts it with
		/// AESPrivateKey before placing it in the connection string.
		/// </summary>
		private string loggerDbLoginPassword	= string.Empty;
		private int loggerDbPort = 0;
		private bool sdctSendNotifyEmailFlag	= true;
		private string loggerDbAccessLayer	= string.Empty;
		private int abandonFolderMonitorMinute	= 15;
		private string monitorBackupFolder	= string.Empty;
		#endregion

		#region constructor
		public SdctConfigVO(){}
		#endregion

		#region public methods
		public int AbandonFolderMonitorMinute
		{
			get{ return abandonFolderMonitorMinute;}
			set{
				abandonFolderMonitorMinute = value;
				RenewalModifiedDate();
			}
		}
		
		public string MonitorBackupFolder
		{
			get{ return monitorBackupFolder;}
			set{ 
				monitorBackupFolder = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbAccessLayer
		{
			get{ return loggerDbAccessLayer;}
			set{ 
				loggerDbAccessLayer = value;
				RenewalModifiedDate();
			}
		}

		public bool SdctSendNotifyEmailFlag
		{
			get{ return sdctSendNotifyEmailFlag;}
			set{ 
				sdctSendNotifyEmailFlag = value;
				RenewalModifiedDate();
			}
		}

		public int LoggerDbPort
		{
			get{ return loggerDbPort;}
			set{ 
				loggerDbPort = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbLoginPassword
		{
			get{ return loggerDbLoginPassword;}
			set{ 
				loggerDbLoginPassword = value;
				RenewalModifiedDate();
			}
		}
		
		public string LoggerDbLoginId
		{
			get{ return loggerDbLoginId;}
			set{ 
				loggerDbLoginId = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbServer
		{
			get{ return loggerDbServer;}
			set{ 
				loggerDbServer = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDb
		{
			get{ return loggerDb;}
			set{ 
				loggerDb = value;
				RenewalModifiedDate();
			}
		}

		public string AESPublicKey
		{
			get{ return aesPublicKey;}
			set{ 
				aesPublicKey = value;
				RenewalModifiedDate();
			}
		}

		public string AESPrivateKey
		{
			get{ return aesPrivateKey;}
			set{ 
				aesPrivateKey = value;
				RenewalModifiedDate();
			}
		}

		public int IterationThreadWaitMinute
		{
			get{ return iterationThreadWaitMinute;}
			set{ 
				// Negative values are stored as positive, so -3 becomes 3. For int.MinValue,
				// Math.Abs throws OverflowException and nothing is stored.
				iterationThreadWaitMinute = Math.Abs(value) ;
				RenewalModifiedDate();
			}
		}
		
		public int IterationCounter
		{
			get{ return iterationCounter;}
			set{ 
				// Follows the same Math.Abs rule as IterationThreadWaitMinute.
				iterationCounter = Math.Abs(value);
				RenewalModifiedDate();
			}
		}
		
		public string EvneviaSchemaFolder
		{
			get{ return evneviaSchemaFolder;}
			set{ 
				evneviaSchemaFolder = value;
				RenewalModifiedDate();
			}
		}
		
		public string ProcessErrorFolder
		{
			get{ return processErrorFolder;}
			set{ 
				processErrorFolder = value;
				RenewalModifiedDate();
			}
		}
		
		public string NotificationSenderEmail
		{
			get{ return notificationSenderEmail;}
			set{ 
				notificationSenderEmail = value;
				RenewalModifiedDate();
			}
		}
		
		public string NotificationSenderName
		{
			get{ return notificationSenderName;}
			set{ 
				notificationSenderName = value;
				RenewalModifiedDate();
			}
		}
		
		public string NotificationSMTPServer
		{
			get{ return notificationSMTPServer;}
			set{ 
				notificationSMTPServer = value;
				RenewalModifiedDate();
			}
		}
		
		public CDO.CdoProtocolsAuthentication NotificationSMTPAuthentication
		{
			get{ return notificationSMTPAuthentication;}
			set{ 
				notificationSMTPAuthentication = value;
				RenewalModifiedDate();
			}
		}
		
		/// <summary>
		/// Unlike the two iteration values, the port and day settings are stored exactly as given,
		/// negatives included.
		/// </summary>
		public int NotificationSMTPPort
		{
			get{ return notificationSMTPPort;}
			set{ 
				notificationSMTPPort = value;
				RenewalModifiedDate();
			}
		}
		
		public string NotificationSMTPLoginID
		{
			get{ return notificationSMTPLoginID;}
			set{ 
				notificationSMTPLoginID = value;
				RenewalModifiedDate();
			}
		}
		
		public string NotificationSMTPLoginPassword
		{
			get{ return notificationSMTPLoginPassword;}
			set{ 
				notificationSMTPLoginPassword = value;
				RenewalModifiedDate();
			}
		}
		
		public int DeleteOldLogDay
		{
			get{ return deleteOldLogDay;}
			set{ 
				deleteOldLogDay = value;
				RenewalModifiedDate();
			}

		}

		#endregion

		#region static methods
		/// <summary>
		/// Starts from cdoAnonymous and returns it for null, for any type other than string, int,
		/// long or short, and for any exception. A non-numeric string gets a "cdo" prefix when it
		/// lacks one and is then parsed ignoring case, so "anonymous" becomes "cdoanonymous" and
		/// then cdoAnonymous.
		/// </summary>
		public static CDO.CdoProtocolsAuthentication CovertToCdoProtocolsAuthentication(Object arg)
		{
			CDO.CdoProtocolsAuthentication rtnState = CDO.CdoProtocolsAuthentication.cdoAnonymous;
			try
			{
				string strArg = string.Empty;
				if (arg is string)
				{
					strArg = arg.ToString();
					// Numeric text and integer arguments are cast with no range check, so "9"
					// yields an undefined enum value. A long outside the int range makes
					// Convert.ToInt32 throw, and the result stays cdoAnonymous.
					if(!Common.NumericHelper.CheckNumeric.IsNumeric(strArg))
					{
						// IndexOf is case-sensitive and matches anywhere in the string. So
						// "CDOBasic" still gains the prefix, becomes "cdoCDOBasic", fails to
						// parse, and returns cdoAnonymous through the catch.
						if (strArg.IndexOf("cdo") < 0) strArg = "cdo" + strArg;
						rtnState = (CDO.CdoProtocolsAuthentication) Enum.Parse( typeof(CDO.CdoProtocolsAuthentication), strArg, true);
					}
					else				
						rtnState = (CDO.CdoProtocolsAuthentication) Convert.ToInt32(arg);
				}
				else if (arg is int || arg is long || arg is short)
					rtnState = (CDO.CdoProtocolsAuthentication) Convert.ToInt32(arg);

			}
			catch{}
			return rtnState;
		}
		#endregion
	}
}
