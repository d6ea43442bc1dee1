/*
 * Holds the WMS table names, column names, default settings, command-line argument words and an
 * OLE DB connection template as compile-time constants, grouped by region. Most regions open with
 * a table name ending in DTName, followed by its column names ending in DCName. Other code reads
 * these members statically, and nothing here keeps state or runs logic. C# copies const values
 * into each assembly that uses them at compile time, so a changed value only takes effect in code
 * rebuilt against this assembly.
 */
namespace Evnevia.WMS.GlobalVariables
{
    /// <summary>
    /// Acts as public repository for all constant strings used by scheme tables and helper classes.
    /// </summary>
    /// <remarks>
    /// Do not create instance of this class. Use only its static constant members.
    /// </remarks>
    public class GlobalVars
    {
        #region WMS config parameter constants
        /// <summary>
        /// Each value is the literal table or column name, so renaming a column in the schema means
        /// editing the string, not the constant's name.
        /// </summary>
        public const string WmsConfigDTName = "WmsConfig";
        public const string IterationThreadWaitMinuteDCName = "IterationThreadWaitMinute";
        public const string IterationCounterDCName = "IterationCounter";
        public const string EvneviaSchemaFolderDCName = "EvneviaSchemaFolder";
        public const string ProcessBackupFolderDCName = "ProcessBackupFolder";
        public const string ProcessErrorFolderDCName = "ProcessErrorFolder";
        public const string WmsEnableBackupDCName = "WmsEnableBackup";
        public const string WmsEnablePop3MonitorDCName = "WmsEnablePop3Monitor";
        public const string NotificationSenderEmailDCName = "NotificationSenderEmail";
        public const string NotificationSenderNameDCName = "NotificationSenderName";
        public const string NotificationSMTPServerDCName = "NotificationSMTPServer";
        public const string NotificationSMTPAuthenticationDCName = "NotificationSMTPAuthentication";
        public const string NotificationSMTPPortDCName = "NotificationSMTPPort";
        public const string NotificationSMTPLoginIDDCName = "NotificationSMTPLoginID";
        public const string NotificationSMTPLoginPasswordDCName = "NotificationSMTPLoginPassword";
        public const string IncomingEmailBackupFolderDCName = "IncomingEmailBackupFolder";
        public const string DeleteOldLogDayDCName = "DeleteOldLogDay";
        public const string AESPublicKeyDCName = "AESPublicKey";
        public const string AESPrivateKeyDCName = "AESPrivateKey";
        public const string LoggerDbDCName = "LoggerDb";
        public const string LoggerDbServerDCName = "LoggerDbServer";
        public const string LoggerDbLoginIdDCName = "LoggerDbLoginId";
        public const string LoggerDbLoginPasswordDCName = "LoggerDbLoginPassword";
        public const string LoggerDbPortDCName = "LoggerDbPort";
        public const string WmsSendNotifyEmailFlagDCName = "WmsSendNotifyEmailFlag";
        public const string LoggerDbAccessLayerDCName = "LoggerDbAccessLayer";
        public const string RawEvneviaMessageBackupFolderDCName = "RawEvneviaMessageBackupFolder";
        #endregion

        /// <summary>
        /// These defaults sit beside config names with matching words, such as
        /// DefaultDeleteOldLogDay beside DeleteOldLogDayDCName. The 120 is a count of days, the
        /// wait is in minutes and the counter is a plain count, as their names state.
        /// </summary>
        public const int DefaultIterationThreadWaitMinute = 1;
        public const int DefaultIterationCounter = 5;
        public const int DefaultDeleteOldLogDay = 120;
        /// <summary>
        /// This default is text, unlike its numeric neighbours; 25 and 110 below are the standard
        /// SMTP and POP3 ports.
        /// </summary>
        public const string DefaultSMTPAuthentication = "Anonymous";
        public const int DefaultSMTPPort = 25;
        public const int DefaultPop3Port = 110;
        /// <summary>
        /// The string is verbatim but holds no backslash, so the @ changes nothing; the dotted name
        /// is stored as plain text.
        /// </summary>
        public const string DefaultLoggerDbAccessLayer = @"DataAccessLayer11.OleDbDataAccessLayer";

        /// <summary>
        /// The two values ending in Min are minutes: renewal is 3 and life span is 8.
        /// </summary>
        public const int DefaultWmsServerPort = 4603;
        public const string WmsRemoteWmsCommAdminUser = "Admin";
        public const int DefaultRemoteLifeLastForMin = 8;
        public const int DefaultRemoteObjectRenewalInMin = 3;
        public const string DefaultWMSSVCName = @"Evnevia.WMSSVC";

        #region WMS POP3 Setting Constants
        public const string WmsPop3SettingDTName = "WmsPop3Setting";
        /// <summary>
        /// Several tables below reuse "ID" as the key column name, each through its own constant,
        /// so changing one table's ID column name leaves the others alone.
        /// </summary>
        public const string WmsPop3SettingIDDCName = "ID";
        public const string Pop3AccountNameDCName = "Pop3AccountName";
        public const string Pop3ServerDCName = "Pop3Server";
        public const string Pop3PortDCName = "Pop3Port";
        public const string Pop3UserNameDCName = "Pop3UserName";
        public const string Pop3PasswordDCName = "Pop3Password";
        public const string Pop3EmailAddressDCName = "Pop3EmailAddress";
        public const string MonitorFolderDCName = "MonitorFolder";
        #endregion

        #region WMS Folder Setting Constants
        public const string WmsFolderSettingDTName = "WmsFolderSetting";
        public const string WmsFolderSettingIDDCName = "ID";
        public const string FolderDescDCName = "FolderDesc";
        public const string FolderNameDCName = "FolderName";
        /// <summary>
        /// The same EffectiveFrom and EffectiveTo text recurs in WmsCommUserProfile, but each table
        /// has its own constant.
        /// </summary>
        public const string EffectiveFromDCName = "EffectiveFrom";
        public const string EffectiveToDCName = "EffectiveTo";
        public const string MonitorFlagDCName = "MonitorFlag";
        #endregion

        #region WMS Organization Email Constants
        public const string WmsOrganizationEmailDTName = "WmsOrganizationEmail";
        public const string WmsOrganizationEmailIDDCName = "ID";
        public const string WmsOrganizationEmailAddressDCName = "EmailAddress";
        #endregion

        #region WMS Destination Folder Mapper Constants
        public const string WmsDestinationFolderMapperDTName = "WmsDestinationFolderMapper";
        public const string DestFolderMapperIDDCName = "ID";
        public const string DestFolderMapperProjectIDDCName = "ProjectID";
        public const string DestFolderMapperDomainIDDCName = "DomainID";
        public const string DestFolderMapperDomainVersionDCName = "DomainVersion";
        public const string DestFolderMapperFileExtensionDCName = "FileExtension";
        public const string DestFolderMapperHasBackendSystemDCName = "HasBackendSystem";
        public const string DestFolderMapperDestinationFolderDCName = "DestinationFolder";
        #endregion

        #region WMS Predefined Subject and Officer Email Constants        
        public const string WmsPredefinedSubjectOfficerEmailDTName = "WmsPredefinedSubjectOfficerEmail";
        public const string PredefinedOfficerEmailIDDCName = "ID";
        public const string PredefinedOfficerEmailAddressDCName = "EmailAddress";
        public const string PredefinedOfficerEmailProjectIDDCName = "ProjectID";
        public const string PredefinedOfficerEmailDomainIDDCName = "DomainID";
        #endregion

        #region MS Access connection string constants

        /// <summary>
        /// This composite format string has eight placeholders: {0} data source, {1} user ID, {2}
        /// database password, then {3} to {7} for mode, locking mode, bulk operations, bulk
        /// transactions and SFP. String.Format needs at least eight arguments here or it throws
        /// FormatException.
        /// </summary>
        public const string MsAccessOleDbConnectionString =
            @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id={1};Jet OLEDB:Database Password={2};Mode={3};Jet OLEDB:Database Locking Mode={4};Jet OLEDB:Global Partial Bulk Ops={5};Jet OLEDB:Global Bulk Transactions={6};Jet OLEDB:SFP={7}";

        /// <summary>
        /// These are named to match placeholders {3} to {7} of the template above, in declaration
        /// order, and are stored as strings so they can go to String.Format as they are.
        /// </summary>
        public const string MsAccessOleDbAccessMode = "3";
        public const string MsAccessOleDbLockingMode = "1";
        public const string MsAccessOleDbGlobalBulkOps = "2";
        public const string MsAccessOleDbGlobalBulkTxOp = "1";
        public const string MsAccessOleDbSFP = "False";
        #endregion

        #region WMS Admin Client constants

        /// <summary>
        /// The admin client region holds a profile table and its columns, then command-line
        /// argument words, then the WmsAdminConfig table columns.
        /// </summary>
        public const string WmsAdminUserLoginProfileDTName = "WmsAdminUserLoginProfile";
        public const string WmsAdminLastUsedDCName = "LastUsedFlag";
        public const string WmsProfileDCName = "ProfileName";
        public const string WmsServerChannelDCName = "ServerChannel";
        public const string WmsCommunicationFormatterDCName = "CommunicationFormatter";
        public const string WmsServerDCName = "ServerName";
        public const string WmsServerPortDCName = "PortNumber";
        public const string WmsServerLoginDCName = "LoginName";
        public const string WmsServerPwdDCName = "LoginPassword";
        /// <summary>
        /// WmsAdminConfigFileArg and XmlConfigFileSuffix both hold "config" but are separate
        /// constants, so either can change without the other.
        /// </summary>
        public const string WmsAdminConfigFileArg = "config";
        public const string WmsRemoteReconnectArg = "remotereconnect";
        /// <summary>
        /// The flag value paired by name with the remotereconnect argument is the one-letter string
        /// "Y", not a bool.
        /// </summary>
        public const string WmsRemoteReconnectFlag = "Y";
        public const string XmlConfigFileSuffix = "config";
        public const string WmsAdminConfigDTName = "WmsAdminConfig";
        public const string WmsSourceRemotingConfigurationFileDCName = "SourceRemotingConfigurationFile";
        public const string WmsClientRemotingConfigurationFileDCName = "ClientRemotingConfigurationFile";
        /// <summary>
        /// The four ReplacementSymbol column names pair with channel, server, formatter and port,
        /// the same four items as the ServerChannel, ServerName, CommunicationFormatter and
        /// PortNumber profile columns above.
        /// </summary>
        public const string WmsRemotingChannelReplacementSymbolDCName = "RemotingChannelReplacementSymbol";
        public const string WmsRemotingServerReplacementSymbolDCName = "RemotingServerReplacementSymbol";
        public const string WmsRemotingFormatterReplacementSymbolDCName = "RemotingFormatterReplacementSymbol";
        public const string WmsRemotingPortNoReplacementSymbolDCName = "RemotingPortNoReplacementSymbol";
        public const string WmsRemoteObjectRenewalMinuteDCName = "RemoteObjectRenewalMinute";
        public const string WmsRemoteObjectLifeSpanLimitMinuteDCName = "RemoteObjectLifeSpanLimitMinute";
        public const string WmsHeartBeatIntervalDCName = "HeartBeatInterval";
        #endregion

        #region WMS Communication Module constants
        /// <summary>
        /// The AES key column names repeat the text used in WmsConfig, but here they name columns
        /// of WmsCommConfig.
        /// </summary>
        public const string WmsCommConfigDTName = "WmsCommConfig";
        public const string WmsCommConfigAESPublicKeyDCName = "AESPublicKey";
        public const string WmsCommConfigAESPrivateKeyDCName = "AESPrivateKey";
        /// <summary>
        /// This has the same text as WmsRemoteObjectRenewalMinuteDCName in the admin region, but
        /// the two constants are independent.
        /// </summary>
        public const string RemoteObjectRenewalMinuteDCName = "RemoteObjectRenewalMinute";
        public const string RemoteObjectReactiveSpanDCName = "RemoteObjectReactiveSpan";
        /// <summary>
        /// This has the same value as EvneviaSchemaFolderDCName, but it names the column in
        /// WmsCommConfig.
        /// </summary>
        public const string WmsCommConfigEvneviaSchemaFolderDCName = "EvneviaSchemaFolder";
        #endregion

        #region WMS Svc constants

        /// <summary>
        /// This region declares only column names and has no table-name constant.
        /// </summary>
        public const string WmsSvcFolderDCName = "WmsSvcFolder";
        public const string WmsSvcConfigurationSettingDCName = "WmsSvcConfigurationSetting";
        public const string WmsSvcLoggerDCName = "WmsSvcLogger";
        public const string WmsServiceNameDCName = "WmsServiceName";
        #endregion

        #region WMS Communication User Profile Constants
        /// <summary>
        /// EffectiveFrom and EffectiveTo in this user profile table reuse the text of the
        /// folder-setting columns.
        /// </summary>
        public const string WmsCommUserProfileDTName = "WmsCommUserProfile";
        public const string WmsCommUserProfileIDDCName = "ID";
        public const string WmsCommUserProfileUserNameDCName = "UserName";
        public const string WmsCommUserProfilePasswordDCName = "Password";
        public const string WmsCommUserProfileEffectiveFromDCName = "EffectiveFrom";
        public const string WmsCommUserProfileEffectiveToDCName = "EffectiveTo";
        #endregion

        /// <summary>
        /// This private constructor is the class's only constructor, so no code outside the class
        /// can create an instance. The class is not declared static, so this constructor is what
        /// keeps it free of instances.
        /// </summary>
        private GlobalVars()
        {
        }
    }
}
