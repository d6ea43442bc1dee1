/*
 * Holds configuration values as one value object: counters, folder paths, a backup flag, a log-day
 * count, AES keys, logger database and EDMS login fields, and notification mail settings. Every
 * setter stores its value and renews the modified date. Only the two iteration setters change the
 * value on the way in, storing its absolute value. WebtAppConfigSettingVO reads LoggerDb,
 * LoggerDbLoginId, LoggerDbLoginPassword and AESPrivateKey from here to build its connection
 * string.
 */
using System;

namespace Evnevia.ValueObjects.WebtConfigurationVO
{
	/// <summary>
	/// WebtConfigVO 的摘要描述。
	/// </summary>
	public class WebtConfigVO : AbstractValueObject
	{
		#region Variable declaration
		
		/// <summary>
		/// Defaults are 1 for the wait minutes, 5 for the iteration counter, 120 for
		/// DeleteOldLogDay and 25 for the SMTP port; the strings start empty rather than null.
		/// </summary>
		private int		iterationThreadWaitMinute			= 1;
		private int		iterationCounter					= 5;
		private string	evneviaSchemaFolder					= string.Empty;
		private string	processBackupFolder					= string.Empty;
		private string	processErrorFolder					= string.Empty;
		private bool	webtEnableBackup					= false;
		/// <summary>
		/// Unlike the two iteration values, its setter stores negative values as given.
		/// </summary>
		private int		deleteOldLogDay						= 120;
		private string	aesPublicKey						= string.Empty;
		private string	aesPrivateKey						= string.Empty;
		private string	loggerDb							= string.Empty;
		private string	loggerDbServer						= string.Empty;
		private string	loggerDbLoginId						= string.Empty;
		/// <summary>
		/// Held in encrypted form: BuildupDbConnectionString passes it with AESPrivateKey to
		/// AESDecryptValueFromBCS64, so it must hold what that helper can decrypt with that key
		/// rather than plain text.
		/// </summary>
		private string	loggerDbLoginPassword				= string.Empty;
		private int		loggerDbPort						= 0;
		private string	loggerDbAccessLayer					= string.Empty;
		private string	rawEvneviaMessageBackupFolder			= string.Empty;
		private string	edmsLoginId							= string.Empty;
		private string	edmsLoginPassword					= string.Empty;
		private string	edmsAssemblyName					= string.Empty;
		private string	edmsClassName						= string.Empty;
		private string	edmsInvokeMethod					= string.Empty;
		private string	edmsRegisterResultProperty			= string.Empty;
		private string	edmsRegisterErrorContentProperty	= string.Empty;
		private string	notificationSenderEmail				= string.Empty;
		private string	notificationSMTPServer				= string.Empty;
		private int		notificationSMTPPort				= 25;

		#endregion

		#region Constructor

		public WebtConfigVO()
		{
		}

		#endregion

		#region Properties 
		public string	EdmsRegisterResultProperty
		{
			get { return edmsRegisterResultProperty; }
			set
			{
				edmsRegisterResultProperty = value;
				RenewalModifiedDate();
			}
		}

		public string	EdmsRegisterErrorContentProperty
		{
			get { return edmsRegisterErrorContentProperty; }
			set
			{
				edmsRegisterErrorContentProperty = value;
				RenewalModifiedDate();
			}
		}

		public string	RawEvneviaMessageBackupFolder
		{
			get { return rawEvneviaMessageBackupFolder; }
			set
			{
				rawEvneviaMessageBackupFolder = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbAccessLayer
		{
			get { return loggerDbAccessLayer; }
			set
			{
				loggerDbAccessLayer = value;
				RenewalModifiedDate();
			}
		}

		public int LoggerDbPort
		{
			get { return loggerDbPort; }
			set
			{
				loggerDbPort = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbLoginPassword
		{
			get { return loggerDbLoginPassword; }
			set
			{
				loggerDbLoginPassword = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbLoginId
		{
			get { return loggerDbLoginId; }
			set
			{
				loggerDbLoginId = value;
				RenewalModifiedDate();
			}
		}

		public string LoggerDbServer
		{
			get { return loggerDbServer; }
			set
			{
				loggerDbServer = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Used verbatim as the Data Source of the Jet connection string.
		/// </summary>
		public string LoggerDb
		{
			get { return loggerDb; }
			set
			{
				loggerDb = value;
				RenewalModifiedDate();
			}
		}

		public string AESPublicKey
		{
			get {return aesPublicKey;}
			set
			{
				aesPublicKey	= value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// The key BuildupDbConnectionString uses to decrypt LoggerDbLoginPassword; changing it
		/// after WebtConfigInstance was assigned does not refresh the stored connection string.
		/// </summary>
		public string AESPrivateKey
		{
			get {return aesPrivateKey;}
			set
			{
				aesPrivateKey	= value;
				RenewalModifiedDate();
			}
		}

		public int IterationThreadWaitMinute
		{
			get {return iterationThreadWaitMinute;}
			set
			{
				// Negative input is flipped, so -3 is stored as 3. int.MinValue has no positive
				// counterpart, so Math.Abs throws OverflowException and the old value and date
				// stay unchanged.
				iterationThreadWaitMinute	= System.Math.Abs(value);
				RenewalModifiedDate();
			}
		}

		public int IterationCounter
		{
			get {return iterationCounter;}
			set
			{
				// Same absolute-value rule as IterationThreadWaitMinute; 0 stays 0.
				iterationCounter	 = System.Math.Abs(value);
				RenewalModifiedDate();
			}
		}

		public string EvneviaSchemaFolder
		{
			get {return evneviaSchemaFolder;}
			set
			{
				evneviaSchemaFolder		= value;
				RenewalModifiedDate();
			}
		}

		public string ProcessBackupFolder
		{
			get {return processBackupFolder;}
			set
			{
				processBackupFolder		= value;
				RenewalModifiedDate();
			}
		}

		public string ProcessErrorFolder
		{
			get {return processErrorFolder;}
			set
			{
				processErrorFolder		= value;
				RenewalModifiedDate();
			}
		}

		public bool WebtEnableBackup
		{
			get {return webtEnableBackup;}
			set
			{
				webtEnableBackup	= value;
				RenewalModifiedDate();
			}
		}

		public int DeleteOldLogDay
		{
			get {return deleteOldLogDay;}
			set
			{
				deleteOldLogDay	= value;
				RenewalModifiedDate();
			}
		}

		public string EdmsLoginId
		{
			get { return edmsLoginId; }
			set 
			{
				edmsLoginId = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Stored exactly as given; nothing in this class encrypts or decrypts it.
		/// </summary>
		public string EdmsLoginPassword
		{
			get { return edmsLoginPassword; }
			set
			{
				edmsLoginPassword = value;
				RenewalModifiedDate();
			}
		}

		public string EdmsAssemblyName
		{
			get { return edmsAssemblyName; }
			set
			{
				edmsAssemblyName = value;
				RenewalModifiedDate();
			}
		}

		public string EdmsClassName
		{
			get { return edmsClassName; }
			set
			{
				edmsClassName = value;
				RenewalModifiedDate();
			}
		}

		public string EdmsInvokeMethod
		{
			get { return edmsInvokeMethod; }
			set
			{
				edmsInvokeMethod = value;
				RenewalModifiedDate();
			}
		}

		/// <summary>
		/// Sender and anonymous SMTP server of the notification e-mails, as the WMS settings have them.
		/// </summary>
		public string NotificationSenderEmail { get { return notificationSenderEmail; } set { notificationSenderEmail = value; RenewalModifiedDate(); } }
		public string NotificationSMTPServer { get { return notificationSMTPServer; } set { notificationSMTPServer = value; RenewalModifiedDate(); } }
		/// <summary>
		/// Defaults to 25, the standard SMTP port; any int, including zero or a negative value, is
		/// stored unchanged.
		/// </summary>
		public int NotificationSMTPPort { get { return notificationSMTPPort; } set { notificationSMTPPort = value; RenewalModifiedDate(); } }
		#endregion
	}
}
