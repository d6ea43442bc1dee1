/*
 * Gathers message templates, exception texts, email subjects, file extensions and a process name
 * as constants in one sealed class that cannot be instantiated. Most are composite format strings
 * whose {0}, {1} and later placeholders are filled by string.Format, so each call must pass
 * arguments in the order and number the placeholders expect. Several of them match, word for word,
 * strings that AbstractFolderMonitor writes inline. Editing a constant here does not change those
 * inline messages.
 */
using System;

namespace Evnevia.FolderMonitorManager
{
	/// <summary>
	/// This class contains all the constants.
	/// </summary>
	public sealed class DllVars
	{
		#region	Info Message Constants
        /// <summary>
        /// AbstractFolderMonitor logs this wording with a method name as {0} and the monitored
        /// folder as {1}; the next constant follows the same pattern.
        /// </summary>
        public const string StartScanFolderInfoMsg = "{0} starts scanning the content of folder {1}.";
        public const string StartDeleteScannedFolderInfoMsg = "{0} starts scanning deleted folder directory in {1}......";
        public const string DeleteScannedSubFoldeInfoMsg = "Directory {0} and the status is {1} and perform deletion......";
        /// <summary>
        /// Has one placeholder. string.Format ignores any extra arguments, so a second argument
        /// passed with it never appears.
        /// </summary>
        public const string RemoveScannedSubFolderObjectInfoMsg = "Folder {0} is removed from the subfolder scanning list.";
        public const string ScanFolderMessageInfoMsg = "Scanning directory {0} content in {1}......";
        public const string FolderMonitorCreatedEventInfoMsg = "Directory created event is invoked in {0}. {1} is created.";
        public const string FolderMonitorDeletedEventInfoMsg = "Directory deleted event is invoked in {0}. {1} is being deleted.";
        /// <summary>
        /// The escaped quotes print the old and new paths inside double quotes.
        /// </summary>
        public const string FolderMonitorRenamedEventInfoMsg = "Directory renamed event is invoked in {0}. Directory \"{1}\" is changed into \"{2}\".";
        public const string RenameFolderMonitorActionInfoMsg = "Rename monitor folder from {0} into {1} is prepared.";
        public const string ScanFolderContentInfoMsg = "Start scanning the content of folder {0}......";
        public const string MonitorFolderStartScanInfoMsg = "Determine whether has incoming subfolders in {0}.";
        public const string FileCopyInfoMsg = "Copy file {0} to {1}......";

        /// <summary>
        /// Each of these four takes one argument, placed before the dash at the start of the
        /// message.
        /// </summary>
        public const string DetermineDestinationFolderInfoMsg = "{0} - Determine the dissemination destination folder for domain data files......";
        public const string StartCopyDomainDataToDestFolderInfoMsg = "{0} - Start copying the domain data files to specified destination folder......";
        public const string UpdateToLoggerDbInfoMsg = "{0} - Update the dissemination result to logger database......";
        public const string PrepareEmailNotifyRecipientInfoMsg = "{0} - Prepare the email notification recipient list.......";

        public const string PrepareEmailNotificationInfoMsg = "Prepare email notification message......";
        public const string StopMonitoringProcessInfoMsg = "Monitoring folder {0} is terminated......";
        public const string MonitoringProcessStopInfoMsg = "The process of monitoring folder {0} stopped.";
        public const string ActivateFolderMonitoringInfoMsg = "Folder {0} is activated to perform folder monitoring......";
        public const string DeactivateFolderMonitorInfoMsg = "Folder {0} is deactivated to perform folder monitoring......";
        public const string UpdateSDCTResultToLoggerInfoMsg = "Update SDCT conversion process to logger......";
        public const string CopyFileFromSourceToDestInfoMsg = "Copy file from {0} to {1}......";
        public const string PerformDataConversionProcessInfoMsg = "Perform data conversion for file {0}......";
        public const string StartDataConversionProcessInfoMsg = "Data conversion for file {0} is starting......";
        public const string TerminateConversionProcessInfoMsg = "Conversion problem occurs.  Kill all related child process for process Id: {0}";
        public const string GetDisseminationInfoForSdctConversionSourceFile = "Check and get the related dissemination protocol for file {0}";
        public const string PrepareEmailNotificationRecipientListInfoMsg = "Prepare email notification recipient list......";
        public const string EstablishEdmsReferenceMappingInfoMsg = "Establish Edms registration reference......";
		#endregion

		#region Process Message Constants
        /// <summary>
        /// Every template in this group takes exactly one argument.
        /// </summary>
        public const string SdctSendEmailNotificationInfoMsg = "Send SDCT conversion email notification for file {0}......";

        public const string InvokingEdmsLibraryInfoMsg = "Invoking Edms library to register EVNEVIA message (Folder : {0})......";
        public const string LoadEdmsAssemblyInfoMsg = "Loading Edms library assembly: {0}......";
        public const string CreateEdmsClassInfoMsg = "Creating Edms library class: {0}......";
        public const string InvokingEdmsClassMethodInfoMsg = "Invoking Edms library method {0}......";
        public const string GetBackEdmsRegistrationResultInfoMsg = "Getting back Edms library registration result: {0}......";
        #endregion

		#region Exception Constants
        /// <summary>
        /// Same text the string constructor of AbstractFolderMonitor formats when the monitor
        /// folder is null, empty or nonexistent.
        /// </summary>
        public const string MonitorFolderNullReferenceExceptionMsg = "Monitor folder {0} is null reference or does not exist.";
        public const string ErrorOccursInFindingDisseminationFolderMsg = "Error occurs in finding dissemination destination folder.";
        /// <summary>
        /// Takes four arguments in the order project, domain id, domain version, folder. Passing
        /// fewer makes string.Format throw FormatException.
        /// </summary>
        public const string NoDomainDataDestinationFolderMsg = "No disseminated destination folder for project {0}, domain id {1} and domain version {2} in folder {3}.";
        public const string DestFolderNotEnoughSpaceMsg = "{0} does not have enough free disk space.";
        public const string SourceFolderNotFoundMsg = "Source folder {0} does not exist.";
        public const string DestinationFolderNotFoundMsg = "Destination folder {0} does not exist.";
        public const string FileNameNotExistMsg = "File {0} does not exist.";
        public const string CopyFileErrorMsg = "Error in copying {0} to {1}.";

        public const string NullDisseminateFolderVOExceptionMsg = "Dissemination folder value object is null reference.";
        public const string NotificationSenderEmailAddressNullReferenceExceptionMsg = "Sender email address for WMS email notification is null reference.";
        /// <summary>
        /// The embedded carriage return and line feed put the exception message on its own line
        /// after the file name; {0} is the file and {1} the message.
        /// </summary>
        public const string EmailNotificationEmlFileCopyErrorMsg = "Email notification message file ({0}) copying error.\r\nException message: {1}";
        public const string EmailNotificationEmlCopyToDestErrorMsg = "Email notification message file copying error to destination folder.";
        public const string SdctConversionProfileVONullReferenceExceptionMsg = "SdctConversionProfileVO is null reference.";
        public const string WmsFolderSettingVONullReferenceExceptionMsg = "WmsFolderSettingVO is null reference.";
        public const string WebtFolderSettingVONullReferenceExceptionMsg = "WebtFolderSettingVO is null reference.";
        public const string FileIsBeingUsedExceptionMsg = "File {0} is being be used or cannot be opened in exclusively mode.";
        public const string XsdNSToLocalFolderMappingExceptionMsg = "Xml data file {0} cannot find the appropriate schema folder location.";
        public const string SdctConversionFolderVONullReferenceExceptionMsg = "SdctConversionFolderVO is null reference.";
        public const string EmailNotificationSendingErrorMsg = "Error in sending email notification message.";

        /// <summary>
        /// Same four-argument order as NoDomainDataDestinationFolderMsg.
        /// </summary>
        public const string NoDomainDataEdmsRegistrationReferenceMsg = "No Edms registration reference for project {0}, domain id {1} and domain version {2} in folder {3}.";
        public const string ErrorOccursInFindingEdmsRegistraionInfoMsg = "Error occurs in finding Edms registration reference information.";
		#endregion

        #region File Extension Constants
        /// <summary>
        /// Stored without a leading dot, so a caller building a file name adds the dot itself.
        /// </summary>
        public const string EmlFileNameExtension = "eml";
        #endregion

        #region Email Subject Constants
        /// <summary>
        /// Takes the project as its argument; the error-dissemination subject on the next line has
        /// no placeholder and is used as is.
        /// </summary>
        public const string EmailNotificationSubject = "Email notification from EVNEVIA message system for project {0}";
        public const string EmailNotificationErrorDisseminateSubject = "Email notification from EVNEVIA message system (error dissemination)";
        public const string SDCTEmailNotificationSubject = "Email notification from SDCT for file {0}";
        public const string SDCTEmailNotificationConversionFolderErrorSubject = "Email notification from SDCT about failure detecting source content in {0}";
        #endregion

        #region Other Constants
        /// <summary>
        /// Also stored without a leading dot.
        /// </summary>
        public const string XmlFileExtension = "xml";
        #endregion

        #region Process Constants
        /// <summary>
        /// A bare process name with no file extension.
        /// </summary>
        public const string AcrobatProcessName = "Acrobat";
        #endregion

        /// <summary>
        /// Private constructor; with only const members, the class is used through its name and
        /// never instantiated.
        /// </summary>
        private DllVars()
		{
		}
	}
}
