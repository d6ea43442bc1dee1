/*
 * Holds fixed message texts, message box captions, statistic column captions and report settings
 * as compile-time constants shared across the monitor tool. Several are composite format strings
 * filled with string.Format, such as the start message, which Container formats with a timestamp.
 */
using System;

namespace Evnevia.WmsMonitor
{
    /// <summary>
    /// Sealed with a private constructor, so it can be neither instantiated nor inherited. Members
    /// are read as ClassVars.Name.
    /// </summary>
    public sealed class ClassVars
    {
        /// <summary>
        /// {0} takes the start time text; Container formats it as yyyy-MM-dd HH:mm:ss ffff.
        /// </summary>
        public const string WmsMonitorStartMsg = "Wms Monitor Tool starts at {0}";
        /// <summary>
        /// {0} takes the stop time text.
        /// </summary>
        public const string WmsMonitorStopMsg = "Wms Monitor Tool is stopped at {0}";

        public const string WmsMonitorPop3Msg = "Start monitoring Pop3 process......";
        public const string WmsMonitorFolderMsg = "Start monitoring folder process......";
        
        public const string WMSSVCServiceName = "Evnevia.WMSSVC";

        /// <summary>
        /// {0} takes the name of the file that already exists, so the user can choose whether to
        /// overwrite it.
        /// </summary>
        public const string StatisticFileExistMessage = "{0} is already existed, overwrite it ?";
        public const string QuestionMessageBoxCaption = "Question";
        public const string ErrorMessageBoxCaption = "Error";
        public const string WmsStatisticFilePrefix = "WmsStatistics";
        public const string WmsStatisticNothingGenerated = "Wms statistic figure output file is not generated.";
        public const string InformationMessageBoxCaption = "Information";

        public const string MessageContentCaption = "Message Content";

        #region excel related section
        /// <summary>
        /// Message and setting texts grouped with the Excel output.
        /// </summary>
        public const string ExcelNotInstalledExceptionMessage = "MS Excel does not exist in the machine.";
        public const string InvalidWmsStatisticDateRangeMessage = "Statistic date range is invalid.";
        public const string WmsAdminGetConfigExceptionMsg = "Cannot initialize application configuration setting.";
        public const string TempFolderEnvironemtName = "Temp";

        public const string ProcessOpenFileVerb = "Open";

        public const string ExcelExecutionName = "EXCEL";

        /// <summary>
        /// Two placeholders: {0} for the start and {1} for the end of the printed criteria range.
        /// </summary>
        public const string ExcelPrintCriteriaMessage = "Printing criteria: {0} - {1}";

        /// <summary>
        /// Heading and count labels for the statistics summary block.
        /// </summary>
        public const string ExcelReportStatisticMessage = "Report Statistics";
        public const string ExcelReportStatisticSuccessCount = "Successful count:";
        public const string ExcelReportStatisticWarningCount = "Warning count:";
        public const string ExcelReportStatisticErrorCount = "Error count:";
        public const string ExcelReportStatisticTotalCount = "Total count:";

        /// <summary>
        /// Column captions for statistic values. Blank lines separate the sender, status,
        /// recipient, data file and destination folder groups.
        /// </summary>
        public const string WmsStatisticVOReceivedDateTime = "Received DateTime";
        public const string WmsStatisticVOSenderName = "Sender Name";
        public const string WmsStatisticVOSenderEmail = "Sender Email";
        public const string WmsStatisticVOSenderTitle = "Sender Title";
        public const string WmsStatisticVOSenderOrganization = "Sender Organization";
        public const string WmsStatisticVOSenderPhoneNo = "Sender Phone No.";
        public const string WmsStatisticVOSenderFaxNo = "Sender Fax No.";

        public const string WmsStatisticVOStatus = "Status";
        public const string WmsStatisticVOMessageSubFolder = "Message Sub Folder";
        public const string WmsStatisticVOErrorMessage = "Message";

        /// <summary>
        /// Has the same text as WmsStatisticVODataFileProjectID, and the Domain ID captions are
        /// likewise duplicated. Each is a separate constant, so changing one leaves the other
        /// unchanged.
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
        public const string WmsStatisticVODataFileIsDigitalSigned = "Is Digital Signed";
        public const string WmsStatisticVODataFileIsEncrypted = "Is Encrypted";
        public const string WmsStatisticVODataFileMessage = "Domain Data File Message";

        public const string WmsStatisticVODataFileDestinationFolder = "Destination Folder";
        public const string WmsStatisticVODataFileDestinationFolderHasBackendSystem = "Has Backend System";
        public const string WmsStatisticVODataFileDestinationFolderMessage = "Destination Folder Message";

        public const float DefaultExcelColumnWidth = 15.5f;

        /// <summary>
        /// Has no leading dot, so callers must add the dot when building a file name.
        /// </summary>
        public const string ExcelFileExtension = "xls";
        #endregion

        /// <summary>
        /// Blocks instantiation; every member is a const.
        /// </summary>
        private ClassVars()
        { 
        }
    }
}
