/*
 * Holds the fixed English texts of the admin tool in one place: status messages, two dotted name
 * strings, validation error messages and captions for statistic fields. Every member is a public
 * const string, so the compiler copies each value into the code that reads it, and editing a value
 * here has no effect in another assembly until that assembly is rebuilt. Several texts carry a
 * single {0} placeholder and need one argument when passed to a composite-format call, while the
 * rest are used as they stand. Some differently named members share identical text, so an equal
 * string cannot tell which constant produced it.
 */
using System;

namespace Evnevia.WmsAdmin
{
	/// <summary>
	/// Sealed and given only a private constructor, so it can be neither inherited nor
	/// instantiated; members are reached as ClassVars.Name.
	/// </summary>
	public sealed class ClassVars
	{
		//1. Service Control
        public const string WmsAdminStartMsg = "WmsAdmin service starts at {0}";
        /// <summary>
        /// Takes one argument for {0}, as the start message above does:
        /// string.Format(WmsAdminStopMsg, DateTime.Now) inserts the time, while formatting it with
        /// no argument throws a FormatException.
        /// </summary>
        public const string WmsAdminStopMsg = "WmsAdmin service is stopped at {0}";
        public const string WmsAdminPop3Msg = "Start monitoring Pop3 process......";
        public const string WmsAdminFolderMsg = "Start monitoring folder process......";
        /// <summary>
        /// A bare file name with no directory, so where it is found depends on how the reading code
        /// resolves relative paths.
        /// </summary>
        public const string WmsAdmLog4NetConfig = "EvneviaWmsAdmLog4NetConfig.xml";
        /// <summary>
        /// Dotted name strings rather than prose: no spaces and no placeholder, unlike the messages
        /// around them.
        /// </summary>
        public const string WMSSVCServiceName = "Evnevia.WMSSVC";

        public const string WMSCOMMServiceName = "Evnevia.WMSCOMM";
        
		//3. Error Message Define
        public const string WmsNoBackupDir = "No Such Directory: ";
        
		//4. Service Restart
        public const string WMSSVCRestart = "{0} is started, Do you want to restart?";
        /// <summary>
        /// The prompt, title, error and success texts for restarting each take one {0}, so a single
        /// name value fills all four alike.
        /// </summary>
        public const string WMSSVCRestartTitle = "Restart {0}";
        public const string WMSSVCRestartErr = "Restart {0} Error";
        public const string WMSSVCRestartSucc = "Restart {0} Successfully";

        //7. Remove attachmment
        public const string SucArchive = "Remove Backups Successful";

        //8. Updated
        public const string SucUpdated = "Updated Successful";
        public const string FailUpdated = "Updated Failed, Error exist!";

        /// <summary>
        /// Validation texts come in Null and Dup pairs per setting kind; only Pop3 adds a general
        /// error text, and the Folder, Org Email, Mapper and Officer kinds have no such variant.
        /// </summary>
        public const string ErrPop3SettingNull = "Pop3Setting Null Exception";
        public const string ErrPop3SettingDup = "Pop3Setting Duplication Exception";
        public const string ErrPop3SettingErr = "Pop3Setting Error";

        public const string ErrFolderSettingNull = "FolderSetting Null Exception";
        public const string ErrFolderSettingDup = "FolderSetting Duplication Exception";

        public const string ErrOrgEmailNull = "Organization Email Null Exception";
        public const string ErrOrgEmailDup = "Organization Email Duplication Exception";

        public const string ErrDestFolderMapperNull = "Destination Folder Mapper Null Exception";
        public const string ErrDestFolderMapperDup = "Destination Folder Mapper Duplication Exception";

        public const string ErrPreSubjOfficerEmailNull = "Predefined Subject Officer Email Null Exception";
        public const string ErrPreSubjOfficerEmailDup = "Predefined Subject Officer Email Duplication Exception";

        public const string UsingOldSrvSetting = "Cancel selected. Still using old service setting!";
        public const string WMSCOMMRemoteSvrMsg = "Please disconnect WMS Monitor Tools !";

        //Notification
        public const string ErrNotifySenderNameNull = "Sender Name Null Exception";
        /// <summary>
        /// Each required notification field has a Null text; only the sender email also has a text
        /// for a value that is present but invalid, so the SMTP port has no separate message for
        /// non-numeric input.
        /// </summary>
        public const string ErrNotifySenderEmailNull = "Sender Email Null Exception";
        public const string ErrNotifySenderEmailErr = "Invalid Sender Email";
        public const string ErrNotifySMTPServerNull = "SMTP Server Null Exception";
        public const string ErrNotifySMTPPortNull = "SMTP Port Null Exception";
        public const string ErrNotifySMTPLoginIDNull = "SMTP Login ID Null Exception";
        public const string ErrNotifySMTPLoginPwdNull = "SMTP Login Password Null Exception";

        //2. Configuration Setting: WmsAdmin.user.config
        public const string WmsAdminGetConfigExceptionMsg = "Cannot initialize application configuration setting.";
        public const string WmsConfigNullReferenceMsg = "WmsConfig is null reference exception";

        public const string WmsPop3NullReferenceMsg = "Wms Pop3 Setting is null reference exception";
        public const string WmsPop3AccountNameNull = "WMS Pop3 Account Name is null";
        public const string WmsPop3ServerNull = "WMS Pop3 Server is null";
        public const string WmsPop3PortNull = "WMS Pop3 Port is null";
        /// <summary>
        /// The Pop3 port has both a Null text and this one for a value that is present but not
        /// accepted; it is the only numeric-input message among these constants.
        /// </summary>
        public const string WmsPop3PortInteger = "Please input correct WMS Pop3 Port";
        public const string WmsPop3UserNameNull = "WMS Pop3 User Name is null";
        public const string WmsPop3UserPwdNull = "WMS Pop3 User Password is null";
        public const string WmsPop3EmailAddrNull = "WMS Pop3 Email Address is null";
        public const string WmsPop3EmailAddrErr = "Invalid WMS Pop3 Email Address";
        public const string WmsPop3MonFolderNull = "WMS Pop3 Monitor Folder is null";
        /// <summary>
        /// This text refers the user to the WMS Folder Setting, the only Pop3 message that points
        /// to another setting.
        /// </summary>
        public const string WmsPop3MonFolderErr = "Please input correct WMS Monitor Folder (Check with WMS Folder Setting)";

        public const string WmsFolderNullReferenceMsg = "Wms Folder Setting is null reference exception";
        public const string WmsFolderDescNull = "WMS Folder Description is null";
        public const string WmsFolderPathNull = "WMS Folder Path is null";

        public const string WmsOrgEmailNullReferenceMsg = "Wms Organization Email is null reference exception";
        public const string WmsOrgEmailAddrNull = "Wms Organization Email Address is null";
        public const string WmsOrgEmailAddrErr = "Invalid Wms Organization Email Address";

        public const string WmsDestFolderMapperNullReferenceMsg = "Wms Destination Folder Mapper is null reference exception";
        public const string WmsProjIdNull = "Wms Project ID is null";
        public const string WmsDomainIdNull = "Wms Domain ID is null";
        public const string WmsDomainVersionNull = "Wms Domain Version is null";
        public const string WmsFileExtNull = "Wms File Extension is null";
        public const string WmsDestFolderNull = "Wms Destination Folder is null";

        public const string WmsPreSubjOfficerEmailNullReferenceMsg = "Wms Predefined Subject Officer Email is null reference exception";
        public const string WmsPreSubjOfficerEmailAddrNull = "Wms Email Address is null";
        /// <summary>
        /// The officer texts repeat the mapper wording: this value equals WmsProjIdNull and the
        /// domain text below equals WmsDomainIdNull, so a user sees the same message for either
        /// setting.
        /// </summary>
        public const string WmsPreSubjOfficerProjIdNull = "Wms Project ID is null";
        public const string WmsPreSubjOfficerDomainIdNull = "Wms Domain ID is null";

        //3. WmsAdmin
        public const string WmsStatisticVOReceivedDateTime = "Received DateTime";
        public const string WmsStatisticVOSenderName = "Sender Name";
        public const string WmsStatisticVOSenderEmail = "Sender Email";
        public const string WmsStatisticVOSenderTitle = "Sender Title";
        public const string WmsStatisticVOSenderOrganization = "Sender Organization";
        public const string WmsStatisticVOSenderPhoneNo = "Sender Phone No.";
        public const string WmsStatisticVOSenderFaxNo = "Sender Fax No.";

        public const string WmsStatisticVOStatus = "Status";
        public const string WmsStatisticVOMessageSubFolder = "Message Sub Folder";
        /// <summary>
        /// This caption is just Message, while the data-file and destination-folder message
        /// captions further down are longer, so the three stay distinct.
        /// </summary>
        public const string WmsStatisticVOErrorMessage = "Message";

        /// <summary>
        /// This caption and WmsStatisticVODataFileProjectID both read Project ID, and the two
        /// Domain ID captions match too, so code that maps captions back to fields cannot rely on
        /// the text alone.
        /// </summary>
        public const string WmsStatisticVOProjectID = "Project ID";
        public const string WmsStatisticVORecipientEmailDomainID = "Domain ID";
        public const string WmsStatisticVORecipientName = "Recipient Name";
        public const string WmsStatisticVORecipientEmailAddress = "Recipient Email Address";
        public const string WmsStatisticVORecipientOrganization = "Recipient Organization";
        public const string WmsStatisticVORecipientPhoneNo = "Recipient Phone No.";
        public const string WmsStatisticVORecipientFaxNo = "Recipient Fax No.";

        public const string WmsStatisticVODataFileProjectID = "Project ID";
        public const string WmsStatisticVODataFileProjectName = "Project Name";
        public const string WmsStatisticVODataFileDomainID = "Domain ID";
        public const string WmsStatisticVODataFileDomainVersion = "Domain Version";
        public const string WmsStatisticVODataFileFileName = "File Name";
        public const string WmsStatisticVODataFileIsDigitalSigned = "Is Disgital Signed";
        public const string WmsStatisticVODataFileIsEncrypted = "Is Encrypted";
        public const string WmsStatisticVODataFileMessage = "Domain Data File Message";
        public const string WmsStatisticVODataFileDestinationFolder = "Destination Folder";
        public const string WmsStatisticVODataFileDestinationFolderHasBackendSystem = "Has Backend System";
        public const string WmsStatisticVODataFileDestinationFolderMessage = "Destination Folder Message";

		private ClassVars()
		{
		}
	}
}
