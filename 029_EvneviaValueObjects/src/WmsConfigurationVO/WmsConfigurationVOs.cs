/*
 * Holds the WMS configuration as mutable value objects. WmsConfigVO carries service-wide settings:
 * loop wait and counter, schema, backup and error folders, notification mail via CDO, AES keys and
 * the logger database. Five smaller objects describe destination folder mappings, monitored
 * folders, organisation emails, POP3 accounts and predefined officer emails. Every setter stores
 * its value and then calls RenewalModifiedDate inherited from AbstractValueObject; apart from
 * Math.Abs on three integers, none checks or converts input, so null strings and any DateTime are
 * accepted. The static CovertToCdoProtocolsAuthentication turns a string or integral setting into
 * a CdoProtocolsAuthentication, falling back to cdoAnonymous on anything it cannot map. The five
 * smaller classes are [Serializable], but WmsConfigVO is not marked so.
 */
using System;
using CDO;
using Common.NumericHelper;

namespace Evnevia.ValueObjects.WmsConfigurationVO
{
	/// <summary>
	/// WmsConfigVO 的摘要描述。
	/// </summary>
	public class WmsConfigVO : AbstractValueObject
	{
        /// <summary>
        /// The wait starts at one minute and the counter at 5. Both setters store Math.Abs of their
        /// input, so only the sign of a negative value changes.
        /// </summary>
        private Int32 iterationThreadWaitMinute = 1;
        private Int32 iterationCounter = 5;
        /// <summary>
        /// String fields start as string.Empty, so a getter never returns null unless a setter has
        /// stored null.
        /// </summary>
        private String evneviaSchemaFolder = string.Empty;
        private String processBackupFolder = string.Empty;
        private String processErrorFolder = string.Empty;
        /// <summary>
        /// Backup and POP3 monitoring both start switched off, and their setters are independent of
        /// the folder settings they relate to.
        /// </summary>
        private Boolean wmsEnableBackup = false;
        private Boolean wmsEnablePop3Monitor = false;
        private String notificationSenderEmail = string.Empty;
        private String notificationSenderName = string.Empty;
        private String notificationSMTPServer = string.Empty;
        /// <summary>
        /// Authentication starts as anonymous on port 25, the standard SMTP port, with an empty
        /// login ID and password.
        /// </summary>
        private CdoProtocolsAuthentication notificationSMTPAuthentication = CdoProtocolsAuthentication.cdoAnonymous;
        private Int32 notificationSMTPPort = 25;
        private String notificationSMTPLoginID = string.Empty;
        private String notificationSMTPLoginPassword = string.Empty;
        private String incomingEmailBackupFolder = string.Empty;
        /// <summary>
        /// Starts at 120 days. Unlike the loop settings, its setter keeps zero and negative values
        /// as given.
        /// </summary>
        private Int32 deleteOldLogDay = 120;
        /// <summary>
        /// Both AES key strings start empty, and their setters store them as given, with no format
        /// or length check.
        /// </summary>
        private string aesPublicKey = string.Empty;
        private string aesPrivateKey = string.Empty;
        private string loggerDb = string.Empty;
        private string loggerDbServer = string.Empty;
        private string loggerDbLoginId = string.Empty;
        private string loggerDbLoginPassword = string.Empty;
        /// <summary>
        /// Starts at 0, and the setter stores any integer unchanged.
        /// </summary>
        private Int32 loggerDbPort = 0;
        /// <summary>
        /// This is the only Boolean in WmsConfigVO that starts as true.
        /// </summary>
        private bool wmsSendNotifyEmailFlag = true;
        private string loggerDbAccessLayer = string.Empty;
        private string rawEvneviaMessageBackupFolder = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
		public WmsConfigVO()
		{
			
		}

        /// <summary>
        /// 收到原始格式訊息備份目錄
        /// </summary>
        public string RawEvneviaMessageBackupFolder
        {
            get { return this.rawEvneviaMessageBackupFolder; }
            set
            {
                this.rawEvneviaMessageBackupFolder = value;
                // Every setter in these classes ends with this call after storing the field. It
                // does not compare against the old value, so assigning an unchanged value still
                // runs RenewalModifiedDate.
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Logger (Microsoft Access 紀錄資料庫) 資料存取層
        /// </summary>
        public string LoggerDbAccessLayer
        {
            get { return this.loggerDbAccessLayer; }
            set
            {
                this.loggerDbAccessLayer = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 是否發送錯誤提示的email
        /// </summary>
        public bool WmsSendNotifyEmailFlag
        {
            get { return this.wmsSendNotifyEmailFlag; }
            set
            {
                this.wmsSendNotifyEmailFlag = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 訊息記錄資料存取層 連結埠
        /// </summary>
        public Int32 LoggerDbPort
        {
            get { return loggerDbPort; }
            set
            {
                this.loggerDbPort = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 訊息記錄資料存取層 登入密碼
        /// </summary>
        public string LoggerDbLoginPassword
        {
            get { return loggerDbLoginPassword; }
            set
            {
                this.loggerDbLoginPassword = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 訊息記錄資料存取層 登入ID
        /// </summary>
        public string LoggerDbLoginId
        {
            get { return loggerDbLoginId; }
            set
            {
                this.loggerDbLoginId = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 訊息記錄資料存取層 伺服器名稱
        /// </summary>
        public string LoggerDbServer
        {
            get { return loggerDbServer; }
            set
            {
                this.loggerDbServer = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Logger (Microsoft Access 紀錄資料庫)
        /// </summary>
        public string LoggerDb
        {
            get { return this.loggerDb; }
            set
            {
                this.loggerDb = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Evnevia AES Public Key
        /// </summary>
        public string AESPublicKey
        {
            get { return aesPublicKey; }
            set 
            {
                this.aesPublicKey = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Evnevia AES Private Key
        /// </summary>
        public string AESPrivateKey
        {
            get { return aesPrivateKey; }
            set 
            { 
                this.aesPrivateKey = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Wms 各轉檔程序執行迴圈等候時間設定(單位:分)
        /// </summary>
        public Int32 IterationThreadWaitMinute
        {
            get { return iterationThreadWaitMinute; }
            // Math.Abs turns a negative into its positive: -3 becomes 3 and 0 stays 0.
            // Math.Abs(int.MinValue) throws OverflowException before the assignment, so the field
            // keeps its old value.
            set { this.iterationThreadWaitMinute = Math.Abs(value); this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// Wms 各轉檔程序執行迴圈累進值設定
        /// </summary>
        public Int32 IterationCounter
        {
            get { return iterationCounter; }
            // Same absolute-value rule as the wait time, so -5 is stored as 5.
            set { this.iterationCounter = Math.Abs(value); this.RenewalModifiedDate(); }
        }

        /// <summary>
        /// Evnevia 2.0 設定檔檔案
        /// </summary>
        public String EvneviaSchemaFolder
        {
            get { return this.evneviaSchemaFolder; }
            set
            {
                this.evneviaSchemaFolder = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Wms 轉檔成功備份檔目錄
        /// </summary>
        public String ProcessBackupFolder
        {
            get { return this.processBackupFolder; }
            set
            {
                this.processBackupFolder = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Wms 轉檔錯誤備份檔目錄
        /// </summary>
        public String ProcessErrorFolder
        {
            get { return this.processErrorFolder; }
            set
            {
                this.processErrorFolder = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Wms 轉檔備份開啟
        /// </summary>
        public Boolean WmsEnableBackup
        {
            get { return this.wmsEnableBackup; }
            set
            {
                this.wmsEnableBackup = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Evnevia 轉檔 Pop3 信件收取啟動開關
        /// </summary>
        public Boolean WmsEnablePop3Monitor
        {
            get { return this.wmsEnablePop3Monitor; }
            set
            {
                this.wmsEnablePop3Monitor = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗送信寄件者 Email 地址
        /// </summary>
        public String NotificationSenderEmail
        {
            get { return this.notificationSenderEmail; }
            set
            {
                this.notificationSenderEmail = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗送信寄件者 Email 名稱
        /// </summary>
        public String NotificationSenderName
        {
            get { return this.notificationSenderName; }
            set
            {
                this.notificationSenderName = value;
                this.RenewalModifiedDate();
            }
        }

        
        /// <summary>
        /// 回傳失敗 SMTP Server 位址
        /// </summary>
        public String NotificationSMTPServer
        {
            get { return this.notificationSMTPServer; }
            set
            {
                // The server address is kept as the raw string with no host or port parsing; the
                // port is held separately in NotificationSMTPPort.
                this.notificationSMTPServer = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗 SMTP Server 連線認證方式
        /// </summary>
        public CdoProtocolsAuthentication NotificationSMTPAuthentication
        {
            get { return this.notificationSMTPAuthentication; }
            set
            {
                // Any enum value is stored, including a cast integer that names no defined member.
                this.notificationSMTPAuthentication = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗 SMTP 連線Port
        /// </summary>
        public Int32 NotificationSMTPPort
        {
            get { return this.notificationSMTPPort; }
            set
            {
                // Stored unchanged, unlike Pop3Port, so a negative SMTP port stays negative.
                this.notificationSMTPPort = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗 SMTP 連線登入ID
        /// </summary>
        public String NotificationSMTPLoginID
        {
            get { return this.notificationSMTPLoginID; }
            set
            {
                // Login ID and password are kept whatever NotificationSMTPAuthentication holds;
                // nothing here clears them when authentication is cdoAnonymous.
                this.notificationSMTPLoginID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 回傳失敗 SMTP 連線登入密碼
        /// </summary>
        public String NotificationSMTPLoginPassword
        {
            get { return this.notificationSMTPLoginPassword; }
            set
            {
                this.notificationSMTPLoginPassword = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 寄件者信件備份目錄
        /// </summary>
        public String IncomingEmailBackupFolder
        {
            get { return this.incomingEmailBackupFolder; }
            set
            {
                this.incomingEmailBackupFolder = value;
                this.RenewalModifiedDate();
            }
        }

        
        /// <summary>
        /// 刪除舊日資料期間(單位日)
        /// </summary>
        public Int32 DeleteOldLogDay
        {
            get { return this.deleteOldLogDay; }
            set
            {
                // Stored unchanged, so zero and negative day counts are accepted.
                this.deleteOldLogDay = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 轉換CDO 身份認證型態
        /// </summary>
        /// <param name="arg">cdoAnonymous 匿名認證<br/>
        /// cdoBasic 基本認證<br/>
        /// cdoNTLM Windows NT 挑戰 / 回應認證<br/>
        /// cdoAnonymous CDO 提供者／接收端使用 Anonymous 認證與 SMTP 服務建立連線<br/>
        /// cdoBase64 CDO 提供者／接收端使用 Base64 認證與 SMTP 服務建立連線 <br/>
        /// cdoNTLM CDO 提供者／接收端使用 NTLM 認證與 SMTP 服務建立連線 
        /// </param>
        /// <returns></returns>
        public static CdoProtocolsAuthentication CovertToCdoProtocolsAuthentication(object arg)
        {
            // The whole conversion runs inside a try whose catch returns cdoAnonymous. A name that
            // does not parse, a long outside Int32 range or a failure inside CheckNumeric
            // therefore all end in the anonymous value instead of an exception.
            try
            {
                // Only a string takes this branch. A null argument fails the is test and reaches
                // the final cdoAnonymous return.
                if (arg is String)
                {
                    string param = arg.ToString();

                    // Text that CheckNumeric.IsNumeric rejects is treated as an enum name. Text it
                    // accepts goes to int.Parse, and the resulting cast keeps numbers that match
                    // no defined member.
                    if (!CheckNumeric.IsNumeric(param))
                    {
                        // The prefix test is case-sensitive and looks anywhere in the text.
                        // "Basic" becomes "cdoBasic" and "cdoNTLM" is kept as is. "CDOBasic"
                        // becomes "cdoCDOBasic", which Enum.Parse rejects, so the catch returns
                        // cdoAnonymous.
                        if (param.IndexOf("cdo") < 0)
                            param = "cdo" + param;


                        // Parsing ignores case, so "basic" (prefixed to "cdobasic") and "cdoBASIC"
                        // both give cdoBasic.
                        return (CdoProtocolsAuthentication)Enum.Parse(typeof(CdoProtocolsAuthentication), param, true);
                    }
                    else
                        return (CdoProtocolsAuthentication) int.Parse(arg.ToString());
                }

                // Only boxed int, long and short are converted. Byte, uint, or a boxed
                // CdoProtocolsAuthentication passed back in match none of the tests and fall
                // through to cdoAnonymous. A long beyond Int32 range makes Convert.ToInt32 throw,
                // which the catch turns into cdoAnonymous.
                if (arg is int || arg is long || arg is short)
                    return (CdoProtocolsAuthentication)Convert.ToInt32(arg);

                return CdoProtocolsAuthentication.cdoAnonymous;
            }
            catch
            {
                return CdoProtocolsAuthentication.cdoAnonymous; 
            }
        }
	}

    /// <summary>
    /// WmsDestinationFolderMapperVO 摘要描述
    /// </summary>
    [Serializable]
    public class WmsDestinationFolderMapperVO : AbstractValueObject
    {
        /// <summary>
        /// Fields start at 0, empty strings and false. The class does not relate ProjectID,
        /// DomainID, DomainVersion and FileExtension to each other or check them.
        /// </summary>
        private Int32 voID = 0;
        private String projectID = string.Empty;
        private String domainID = string.Empty;
        private String domainVersion = string.Empty;
        private String fileExtension = string.Empty;
        /// <summary>
        /// The property summary speaks of 1 and 0, but the field is a Boolean, so those stand for
        /// true and false.
        /// </summary>
        private Boolean hasBackendSystem = false;
        private String destinationFolder = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsDestinationFolderMapperVO() :
            base()
        {
        }

        /// <summary>
        /// 對應編號
        /// </summary>
        public Int32 ID
        {
            get { return this.voID; }
            set
            {
                this.voID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 計畫編號
        /// </summary>
        public String ProjectID
        {
            get { return this.projectID; }
            set
            {
                this.projectID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 資料領域編號
        /// </summary>
        public String DomainID
        {
            get { return this.domainID; }
            set
            {
                this.domainID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 領域版本
        /// </summary>
        public String DomainVersion
        {
            get { return this.domainVersion; }
            set
            {
                this.domainVersion = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 檔案副檔名
        /// </summary>
        public String FileExtension
        {
            get { return this.fileExtension; }
            set
            {
                // The extension is stored exactly as given; whether it carries a leading dot
                // depends on what the caller passes.
                this.fileExtension = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 是否需要轉SQL Server存入 (1:need 0:don't)
        /// </summary>
        public Boolean HasBackendSystem
        {
            get { return this.hasBackendSystem; }
            set
            {
                this.hasBackendSystem = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Master Folder
        /// </summary>
        public String DestinationFolder
        {
            get { return this.destinationFolder; }
            set
            {
                this.destinationFolder = value;
                this.RenewalModifiedDate();
            }
        }
    }

    /// <summary>
    /// WmsFolderSettingVO 的摘要描述。
    /// 說明: 監視目錄設定值物件
    /// </summary>
    [Serializable]
    public class WmsFolderSettingVO : AbstractValueObject
    {	
        private Int32 voID = 0;
        private String folderDesc = string.Empty;
        private String folderName = string.Empty;
        /// <summary>
        /// The defaults are the smallest and largest DateTime values, so together they span every
        /// date. The setters store any pair without comparing From and To.
        /// </summary>
        private DateTime effectiveFrom = DateTime.MinValue;
        private DateTime effectiveTo = DateTime.MaxValue;
        /// <summary>
        /// Starts as true; the summary's 1 and 0 stand for true and false.
        /// </summary>
        private Boolean monitorFlag = true;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsFolderSettingVO() : base()
        {
        }

        /// <summary>
        /// 監視目錄編號
        /// </summary>
        public Int32 ID
        {
            get { return this.voID; }
            set
            {
                this.voID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 監視目錄說明
        /// </summary>
        public String FolderDescription
        {
            get { return this.folderDesc; }
            set
            {
                this.folderDesc = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 監視目錄名稱
        /// </summary>
        public String FolderName
        {
            get { return this.folderName; }
            set
            {
                this.folderName = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 設定值有效期起始日期
        /// </summary>
        public DateTime EffectiveFrom
        {
            get { return this.effectiveFrom; }
            set
            {
                this.effectiveFrom = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 設定值有效期截止日期
        /// </summary>
        public DateTime EffectiveTo
        {
            get { return this.effectiveTo; }
            set
            {
                this.effectiveTo = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 監視開關 (1:monitor 0:not)
        /// </summary>
        public Boolean MonitorFlag
        {
            get { return this.monitorFlag; }
            set
            {
                this.monitorFlag = value;
                this.RenewalModifiedDate();
            }
        }
    }

    /// <summary>
    /// WmsOrganizationEmailVO 摘要描述
    /// 說明: 來源機關/機構/單位對應emails
    /// </summary>
    [Serializable]
    public class WmsOrganizationEmailVO : AbstractValueObject
    {
        /// <summary>
        /// Holds only an ID and one address string, which is stored without parsing.
        /// </summary>
        private Int32 voID = 0;
        private String emailAddress = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsOrganizationEmailVO() : base()
        {
        }

        /// <summary>
        /// 對應編號
        /// </summary>
        public Int32 ID
        {
            get { return this.voID; }
            set
            {
                this.voID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 機關/機構/單位 email地址
        /// </summary>
        public String EmailAddress
        {
            get { return this.emailAddress; }
            set
            {
                this.emailAddress = value;
                this.RenewalModifiedDate();
            }
        }
    }

    /// <summary>
    /// WmsPop3SettingVO 的摘要描述
    /// 說明: pop3 mail取值設定
    /// </summary>
    [Serializable]
    public class WmsPop3SettingVO : AbstractValueObject
    {
        private Int32 voID = 0;
        private String pop3AccountName = string.Empty;
        private String pop3Server = string.Empty;
        /// <summary>
        /// Starts at 110, the standard POP3 port.
        /// </summary>
        private Int32 pop3Port = 110;
        private String pop3UserName = string.Empty;
        private String pop3Password = string.Empty;
        private String pop3EmailAddress = string.Empty;
        private String monitorFolder = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsPop3SettingVO() : base()
        {
        }

        /// <summary>
        /// 設定編號
        /// </summary>
        public Int32 ID
        {
            get { return this.voID; }
            set
            {
                this.voID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 帳號名稱
        /// </summary>
        public String Pop3AccountName
        {
            get { return this.pop3AccountName; }
            set
            {
                this.pop3AccountName = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server位址
        /// </summary>
        public String Pop3Server
        {
            get { return this.pop3Server; }
            set
            {
                this.pop3Server = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server連線Port
        /// </summary>
        public Int32 Pop3Port
        {
            get { return this.pop3Port; }
            set
            {
                // Same Math.Abs rule as IterationCounter: -995 is stored as 995, and int.MinValue
                // throws OverflowException before the field changes.
                this.pop3Port = Math.Abs(value);
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server連線登入ID
        /// </summary>
        public String Pop3UserName
        {
            get { return this.pop3UserName; }
            set
            {
                this.pop3UserName = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server連線密碼
        /// </summary>
        public String Pop3Password
        {
            get { return this.pop3Password; }
            set
            {
                this.pop3Password = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server email 地址
        /// </summary>
        public String Pop3EmailAddress
        {
            get { return this.pop3EmailAddress; }
            set
            {
                this.pop3EmailAddress = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// Pop3 Server信件備份位置
        /// </summary>
        public String MonitorFolder
        {
            get { return this.monitorFolder; }
            set
            {
                this.monitorFolder = value;
                this.RenewalModifiedDate();
            }
        }
    }

    /// <summary>
    /// WmsPredefinedSubjectOfficerEmailVO 摘要描述
    /// </summary>
    [Serializable]
    public class WmsPredefinedSubjectOfficerEmailVO : AbstractValueObject
    {
        /// <summary>
        /// Pairs an address with a ProjectID and DomainID, the same kind of keys
        /// WmsDestinationFolderMapperVO holds. The class itself looks up neither.
        /// </summary>
        private Int32 voID = 0;
        private String emailAddress = string.Empty;
        private String projectID = string.Empty;
        private String domainID = string.Empty;

        /// <summary>
        /// 建構式
        /// </summary>
        public WmsPredefinedSubjectOfficerEmailVO() :
            base()
        {
        }

        /// <summary>
        /// 對應編號
        /// </summary>
        public Int32 ID
        {
            get { return this.voID; }
            set
            {
                this.voID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 承辦人Email
        /// </summary>
        public String EmailAddress
        {
            get { return this.emailAddress; }
            set
            {
                this.emailAddress = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 計畫編號
        /// </summary>
        public String ProjectID
        {
            get { return this.projectID; }
            set
            {
                this.projectID = value;
                this.RenewalModifiedDate();
            }
        }

        /// <summary>
        /// 資料領域編號
        /// </summary>
        public String DomainID
        {
            get { return this.domainID; }
            set
            {
                this.domainID = value;
                this.RenewalModifiedDate();
            }
        }
    }
}
