/*
 * Collects shared exception message texts and default settings as compile-time constants, grouped
 * by the prefixes Wms, Webt, Sdct and their Comm counterparts, plus one AES key message. The class
 * is sealed and its only constructor is private, so it is never instantiated and every member is
 * read as DllVars.Name. Because the members are const, C# copies each value into every assembly
 * that references it at compile time, so an edited text reaches other assemblies only after they
 * are rebuilt. The default section fixes remoting defaults (binary formatter, tcp channel, port
 * 5354), four {%...%} placeholder tokens, 3- and 10-minute remote object timings and a 2-second
 * heartbeat interval.
 */
using System;

namespace Evnevia.ValueObjects
{
	/// <summary>
	/// 全域性參數集合
	/// </summary>
	public sealed class DllVars
	{
        #region Evnevia AES公鑰及私鑰
        /// <summary>
        /// One text covers both AES keys, so the message alone does not say whether the public or
        /// the private key was rejected.
        /// </summary>
        public const string AESKeysContentArgumentExceptionMsg = "AES public / private key is invalid.";
        #endregion

        #region Wms參數定義
		/// <summary>
		/// Text for a missing WmsConfigVO as a whole; the messages that follow each name a single
		/// setting of that object, such as the backup or error folder.
		/// </summary>
		public const string WmsConfigVONullReferenceExceptionMsg = "WmsConfigVO is null reference.";
        public const string EvneviaSchemaFolderArgumentExceptionMsg = "Invalid Evnevia schmea folder location.";
		public const string WmsBackupFolderArgumentNullReferenceMsg = "Wms backup folder is null reference.";
		public const string WmsErrorFolderArgumentNullReferenceMsg = "Wms error folder is null reference.";
		/// <summary>
		/// One text stands for two conditions, a missing SMTP server and an invalid setting, so the
		/// message alone does not tell them apart.
		/// </summary>
		public const string WmsNotificationSMTPServerNullReferenceMsg = "Wms email notification SMTP server is null reference / invalid setting.";
		public const string WmsNotificationSenderEmailNullReferenceMsg = "Wms email notification sender information is null reference.";
        public const string WmsNotificationSMTPLoginIDNullReferenceMsg = "Wms email notification SMTP server login id is null reference.";
        /// <summary>
        /// Wms, Webt and Sdct each have this pair: one text for a missing logger database name and
        /// one, with a {0} format item, for a named database that cannot be found.
        /// </summary>
        public const string WmsLoggerDbNullReferenceExceptionMsg = "Wms logger database name is null reference ";
        /// <summary>
        /// The {0} is a composite-format item: String.Format(WmsDbLoggerNotFoundExceptionMsg,
        /// "LogDb") gives "Wms logger database LogDb is not found.", while the unformatted constant
        /// shows the literal {0}.
        /// </summary>
        public const string WmsDbLoggerNotFoundExceptionMsg = "Wms logger database {0} is not found.";

        #region wms Remoting參數
        /// <summary>
        /// Remoting texts, one per admin connection setting: profile name, channel, server name,
        /// port, login, password and formatter, plus the login profile DataTable; the Webt and Sdct
        /// groups repeat this list under their own prefix.
        /// </summary>
        public const string WmsAdminProfileNameNullReferenceMsg = "Wms Admin Profile Name is null reference";
        public const string WmsAdminServerChannelNullReferenceMsg = "Wms Admin Server Channel is null reference";
        public const string WmsAdminServerNameNullReferenceMsg = "Wms Admin Server Name is null reference";
        public const string WmsAdminServerPortNullReferenceMsg = "Wms Admin Server Port is null reference";
        public const string WmsAdminServerLoginNullReferenceMsg = "Wms Admin Server Login is null reference";
        public const string WmsAdminServerPwdNullReferenceMsg = "Wms Admin Server Password is null reference";
        /// <summary>
        /// The matching defaults in this class are DefaultRemoteCommunicationFormatter ("binary"),
        /// DefaultRemoteChannel ("tcp") and DefaultRemoteServerPortNo (5354).
        /// </summary>
        public const string WmsCommunicationFormatterNullReferenceMsg = "Wms remoting connection formatter is null reference";
        /// <summary>
        /// This text is identical to WebtAdminUserLoginProfileDTNullReferenceMsg and
        /// SdctAdminUserLoginProfileDTNullReferenceMsg and carries no prefix, so the message by
        /// itself does not show which of the three constants was used.
        /// </summary>
        public const string WmsAdminUserLoginProfileDTNullReferenceMsg = "User login profile setting datatable object is null reference";
        #endregion
        #endregion

        #region Webt參數定義
        /// <summary>
        /// The Webt group mirrors the Wms group message for message, except for the Evnevia schema
        /// folder text, which only Wms has.
        /// </summary>
        public const string WebtConfigVONullReferenceExceptionMsg = "WebtConfigVO is null reference.";
        public const string WebtBackupFolderArgumentNullReferenceMsg = "Webt backup folder is null reference.";
        public const string WebtErrorFolderArgumentNullReferenceMsg = "Webt error folder is null reference.";
        public const string WebtNotificationSMTPServerNullReferenceMsg = "Webt email notification SMTP server is null reference / invalid setting.";
        public const string WebtNotificationSenderEmailNullReferenceMsg = "Webt email notification sender information is null reference.";
        public const string WebtNotificationSMTPLoginIDNullReferenceMsg = "Webt email notification SMTP server login id is null reference.";
        public const string WebtLoggerDbNullReferenceExceptionMsg = "Webt logger database name is null reference ";
        /// <summary>
        /// Same {0} pattern as the Wms text, so it must be formatted with the database name before
        /// it is shown.
        /// </summary>
        public const string WebtDbLoggerNotFoundExceptionMsg = "Webt logger database {0} is not found.";

        #region webt Remoting參數
        public const string WebtAdminProfileNameNullReferenceMsg = "Webt Admin Profile Name is null reference";
        public const string WebtAdminServerChannelNullReferenceMsg = "Webt Admin Server Channel is null reference";
        public const string WebtAdminServerNameNullReferenceMsg = "Webt Admin Server Name is null reference";
        public const string WebtAdminServerPortNullReferenceMsg = "Webt Admin Server Port is null reference";
        public const string WebtAdminServerLoginNullReferenceMsg = "Webt Admin Server Login is null reference";
        public const string WebtAdminServerPwdNullReferenceMsg = "Webt Admin Server Password is null reference";
        public const string WebtCommunicationFormatterNullReferenceMsg = "Webt remoting connection formatter is null reference";
        public const string WebtAdminUserLoginProfileDTNullReferenceMsg = "User login profile setting datatable object is null reference";
        #endregion
        #endregion

        #region Sdct參數定義
        /// <summary>
        /// Sdct has an error folder message but no backup folder message. Its folder defaults are
        /// DefaultSdctErrorFolderName and DefaultSdctMonitorBackupFolderName in the default
        /// section.
        /// </summary>
        public const string SdctErrorFolderArgumentNullReferenceMsg = "Sdct error folder is null reference.";
        public const string SdctNotificationSMTPServerNullReferenceMsg = "Sdct email notification SMTP server is null reference / invalid setting.";
        public const string SdctNotificationSenderEmailNullReferenceMsg = "Sdct email notification sender information is null reference.";
        public const string SdctNotificationSMTPLoginIDNullReferenceMsg = "Sdct email notification SMTP server login id is null reference.";
        public const string SdctLoggerDbNullReferenceExceptionMsg = "Sdct logger database name is null reference ";
        /// <summary>
        /// The {0} item takes the database name, as in the Wms and Webt versions.
        /// </summary>
        public const string SdctDbLoggerNotFoundExceptionMsg = "Sdct logger database {0} is not found.";
       
        /// <summary>
        /// Sdct adds two null texts for its configuration objects: one for the app config setting
        /// and one for SdctConfigVO.
        /// </summary>
        public const string SdctAppConfigSettingNullReferenceExceptionMsg = "SdctAppConfigSetting object is null reference.";
        public const string SdctConfigVONullReferenceExceptionMsg = "SdctConfigVO object is null reference.";
        /// <summary>
        /// This text is for a namespace-to-folder mapping that is absent. The next one is for a
        /// mapping that is present but holds an invalid value.
        /// </summary>
        public const string SdctSchemaNSToLocalFolderNullReferenceExceptionMsg = "Null reference for schema namespace to local folder mapping information.";
        public const string SdctSchemaNSToLocalFolderInvalidValueExceptionMsg = "Schema namespace to local folder information contains invalid mapping value.";

        #region sdct Remoting參數
        /// <summary>
        /// Sdct remoting texts keep the same setting list and wording as the Wms group.
        /// </summary>
        public const string SdctAdminProfileNameNullReferenceMsg = "Sdct Admin Profile Name is null reference";
        public const string SdctAdminServerChannelNullReferenceMsg = "Sdct Admin Server Channel is null reference";
        public const string SdctAdminServerNameNullReferenceMsg = "Sdct Admin Server Name is null reference";
        public const string SdctAdminServerPortNullReferenceMsg = "Sdct Admin Server Port is null reference";
        public const string SdctAdminServerLoginNullReferenceMsg = "Sdct Admin Server Login is null reference";
        public const string SdctAdminServerPwdNullReferenceMsg = "Sdct Admin Server Password is null reference";
        public const string SdctCommunicationFormatterNullReferenceMsg = "Sdct remoting connection formatter is null reference";
        public const string SdctAdminUserLoginProfileDTNullReferenceMsg = "User login profile setting datatable object is null reference";
        #endregion
        #endregion

        #region SdctComm參數定義
        /// <summary>
        /// Each Comm group (SdctComm, WmsComm, WebtComm) has six texts: app config setting, config
        /// object, user profile list, user profile DataTable, and a service configuration and
        /// logger that may be null or not found.
        /// </summary>
        public const string SdctCommAppConfigSettingNullReferenceMsg = "SdctCommAppConfigSetting is null reference exception";
        public const string SdctCommConfigVONullReferenceMsg = "SdctCommConfigVO object is null reference.";
        public const string SdctCommUserProfileListNullReferenceMsg = "SdctCommUserProfile object list is null reference.";
        public const string SdctCommUserProfileDTNullReferenceMsg = "SdctCommUserProfile datatable is null reference.";
        /// <summary>
        /// One text covers both a null and an absent SDCTSVC configuration, and the next does the
        /// same for its logger.
        /// </summary>
        public const string SdctCommSDCTSVCConfigFileNotFoundExceptionMsg = "SDCTSVC configuration is null reference or not found.";
        public const string SdctCommSDCTSVCLoggerNotFoundExceptionMsg = "SDCTSVC logger is null reference or not found.";
        #endregion

        #region WmsComm參數定義
    	/// <summary>
    	/// Same six-message layout as SdctComm, keyed to WMSSVC.
    	/// </summary>
    	public const string WmsCommAppConfigSettingNullReferenceMsg = "WmsCommAppConfigSetting is null reference exception";
		public const string WmsCommConfigVONullReferenceMsg = "WmsCommConfigVO object is null reference.";
        public const string WmsCommUserProfileListNullReferenceMsg = "WmsCommUserProfile object list is null reference.";
        public const string WmsCommUserProfileDTNullReferenceMsg = "WmsCommUserProfile datatable is null reference.";
        public const string WmsCommWMSSVCConfigFileNotFoundExceptionMsg = "WMSSVC configuration is null reference or not found.";
        public const string WmsCommWMSSVCLoggerNotFoundExceptionMsg = "WMSSVC logger is null reference or not found.";
        #endregion

        #region WebtComm參數定義
        /// <summary>
        /// Same layout again, keyed to WEBTSVC.
        /// </summary>
        public const string WebtCommAppConfigSettingNullReferenceMsg = "WebtCommAppConfigSetting is null reference exception";
        public const string WebtCommConfigVONullReferenceMsg = "WebtCommConfigVO object is null reference.";
        public const string WebtCommUserProfileListNullReferenceMsg = "WebtCommUserProfile object list is null reference.";
        public const string WebtCommUserProfileDTNullReferenceMsg = "WebtCommUserProfile datatable is null reference.";
        public const string WebtCommWEBTSVCConfigFileNotFoundExceptionMsg = "WEBTSVC configuration is null reference or not found.";
        public const string WebtCommWEBTSVCLoggerNotFoundExceptionMsg = "WEBTSVC logger is null reference or not found.";
        #endregion

        #region 預設參數
        /// <summary>
        /// 簡易收送件程式預設備份目錄
        /// </summary>
        public const string DefaultSdctErrorFolderName = "SdctErrorConversion";

		/// <summary>
		/// Sdct預設監視目錄位置
		/// </summary>
		public const string DefaultSdctMonitorBackupFolderName = "SdctBackupFolder";

        /// <summary>
        /// 預設遠端連線格式
        /// </summary>
        public const string DefaultRemoteCommunicationFormatter = "binary";

        /// <summary>
        /// 預設遠端連線通道
        /// </summary>
        public const string DefaultRemoteChannel = "tcp";

        /// <summary>
        /// 預設遠端連線伺服器連線埠
        /// </summary>
        public const Int32 DefaultRemoteServerPortNo = 5354;

        /// <summary>
        /// 預設遠端連線通道轉換符號
        /// </summary>
        public const string DefaultRemotingChannelReplacementSymbol = "{%RemoteChannel%}";

        /// <summary>
        /// 預設遠端連線格設轉換符號
        /// </summary>
        public const string DefaultRemotingFormatterReplacementSymbol = "{%RemoteFormatter%}";

        /// <summary>
        /// 預設遠端連線服務主機轉符號
        /// </summary>
        public const string DefaultRemotingServerReplacementSymbol = "{%RemoteServer%}";

        /// <summary>
        /// 預設遠端連線服務主機PortNo轉符號
        /// </summary>
        public const string DefaultRemotingPortNoReplacementSymbol = "{%RemotePort%}";

        /// <summary>
        /// 定義遠端連線物件更新時間(單位:分鐘)
        /// </summary>
        public const Int32 DefaultRemoteObjectRenewalMinute = 3;

        /// <summary>
        /// 定義遠端連線物件壽命(單位:分鐘)
        /// </summary>
        public const Int32 DefaultRemoteObjectLifeSpanLimitMinute = 10;

        /// <summary>
        /// 心跳檢查間隔時間(單位:秒)
        /// </summary>
        public const Int32 DefaultHeartBeatInterval = 2;
        #endregion


		/// <summary>
		/// 建構式
		/// </summary>
		private DllVars()
		{
		}
	}
}
