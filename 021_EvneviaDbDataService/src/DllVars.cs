/*
 * Holds the assembly's fixed strings in one class that cannot be instantiated: exception message
 * texts, DataTable names for the Wms, Webt and Sdct statistic sets, the column names of each
 * table, a date format, a minimum date and two file-name markers. Every member except
 * AccessDbMinDateValue is a const. C# copies a const's value into each referencing assembly at
 * compile time, so changing a value here needs those assemblies rebuilt. AccessDbMinDateValue is a
 * static field filled by DateTime.Parse during type initialization, so it is parsed with the
 * culture current at that moment. In DbAccessDateTimeFormat, '/' and ':' are .NET format
 * specifiers for the culture's date and time separators, not literal characters.
 */
using System;

namespace Evnevia.DbDataService
{
    /* DllVars class represents all variables in use for this assembly. */
    public sealed class DllVars
    {
        /* 
         * Define all constant values in use
         */

        /* Wms */
        public const string WmsLoggerDbConnectionExceptionMsg = "Wms logger database connection error.";

        /* Webt */
        public const string WebtLoggerDbConnectionExceptionMsg = "Webt logger database connection error.";

        /* Sdct */
        public const string SdctLoggerDbConnectionExceptionMsg = "Sdct logger database connection error.";

        /* Exception Msg */
        public const string InsertIncomingEVNEVIAMessageExceptionMsg = "Error occurs during inserting record into incoming EVNEVIA message logger.";
        /// <summary>
        /// Each of these messages is fixed text with no format placeholders, so it names the target
        /// logger or table but never the particular record that failed.
        /// </summary>
        public const string InsertEVNEVIAProjectDomainFilesExceptionMsg = "Error occurs during inserting record into EVNEVIA Project domain file in WMS logger.";
        public const string InsertEVNEVIAProjectInfoExceptionMsg = "Error occurs during inserting record into EVNEVIA project info. in WMS logger.";
        public const string InsertEVNEVIAProjectDomainFileMsgExceptionMsg = "Error occurs during inserting record into EVNEVIA project domain file message in WMS logger.";
        public const string InsertIncomingEVNEVIAErrorMessageExceptionMsg = "Error occurs during inserting record into incoming EVNEVIA message record in WMS logger.";
        /// <summary>
        /// The SDCT messages name database tables directly (SDCTLog, SDCTEmailNotification,
        /// SDCTLogMessage, SourceAttachmentFile), while the EVNEVIA messages above name loggers, so
        /// renaming a table leaves these texts unchanged.
        /// </summary>
        public const string InsertSDCTLogExceptionMsg = "Error occurs when inserting record into SDCTLog table.";
        public const string InsertSDCTEmailNotificationExceptionMsg = "Error occurs when inserting record into SDCTEmailNotification tables.";
        public const string InsertSDCTLogMessageExceptionMsg = "Error occurs when inserting record into SDCTLogMessage table.";
        public const string InsertSDCTSourceAttachmentExceptionMsg = "Error occurs when inserting into SourceAttachmentFile table.";
        public const string InsertEdmsFileRegisterInfoExceptionMsg = "Error occurs when inserting into PorjectDomainFilesRegister table.";

        /// <summary>
        /// A generic message that, unlike the insert texts above, names no logger or table.
        /// </summary>
        public const string DBAccessNullReferenceExceptionMsg = "Database access layer object is null reference.";

        /* WMS DataTable Name */
        public const string WmsStatisticVODTName = "WmsStatisticDODT";
        /// <summary>
        /// The constant just above has an identifier saying VODTName but a value ending in DODT;
        /// any lookup by table name has to match the string value, not the identifier.
        /// </summary>
        public const string WmsStatisticVOMsgDTName = "WmsStatisticDOMsgDT";
        public const string WmsStatisticProjectDomainDataInfoDTName = "WmsStatisticProjectDomainDataInfoDT";
        public const string WmsStatisticProjectDomainDataMsgDTName = "WmsStatisticProjectDomainDataMsgDT";
        /// <summary>
        /// The long ProjectDomainData form and the short ProjectDD form are different values, so
        /// they name two separate tables, and swapping one constant for the other points code at
        /// the other table.
        /// </summary>
        public const string WmsStatisticProjectDomainDataDestinationFolderDTName = "WmsStatisticProjectDomainDataDestinationFolderDT";
        public const string WmsStatisticProjectDDDestinationFolderDTName = "WmsStatisticProjectDDDestinationFolderDT";
        public const string WmsStatisticProjectRecipientInfoDTName = "WmsStatisticProjectRecipientInfoDT";

        /* WEBT Data Table Name */
        public const string WebtStatisticVODTName = "WebtStatisticDODT";
        /// <summary>
        /// The Webt set mirrors the seven Wms tables, except that EdmsReferenceMapper tables take
        /// the place of the DestinationFolder ones. Every Webt value starts with Webt and every Wms
        /// value with Wms, so no table name is shared between the two sets.
        /// </summary>
        public const string WebtStatisticVOMsgDTName = "WebtStatisticDOMsgDT";
        public const string WebtStatisticProjectDomainDataInfoDTName = "WebtStatisticProjectDomainDataInfoDT";
        public const string WebtStatisticProjectDomainDataMsgDTName = "WebtStatisticProjectDomainDataMsgDT";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperDTName = "WebtStatisticProjectDomainDataEdmsReferenceMapperDT";
        public const string WebtStatisticProjectDDEdmsReferenceMapperDTName = "WebtStatisticProjectDDEdmsReferenceMapperDT";
        public const string WebtStatisticProjectRecipientInfoDTName = "WebtStatisticProjectRecipientInfoDT";


        /* SDCT DataTable Name */
        public const string SdctStatisticVODTName = "SdctStatisticDODT";
        /// <summary>
        /// Sdct declares four tables against seven for Wms and Webt. The first value uses DO while
        /// these two keep a VO infix, and this identifier omits the VO its value contains, so each
        /// value must be copied exactly rather than built from a pattern.
        /// </summary>
        public const string SdctStatisticVOLogMsgDTName = "SdctStatisticVOLogMsgDT";
        public const string SdctStatisticSourceAttachFileDTName = "SdctStatisticVOSourceAttachFileDT";
        public const string SdctStatisticEmailNotificationDTName = "SdctStatisticEmailNotificationDT";

        /* EVNEVIA Inc. Msg data column name */
        public const string IncomingEVNEVIAMessageMessageIDDCName = "MessageID";
        /// <summary>
        /// Column names for the incoming message record. The MessageID value above is the same
        /// string used by the Wms and Webt project, domain and recipient columns further down.
        /// </summary>
        public const string IncomingEVNEVIAMessageReceiveDateTimeDCName = "ReceiveDateTime";
        public const string IncomingEVNEVIAMessageSenderNameDCName = "SenderName";
        public const string IncomingEVNEVIAMessageSenderEmailDCName = "SenderEmail";
        public const string IncomingEVNEVIAMessageSenderTitleDCName = "SenderTitle";
        public const string IncomingEVNEVIAMessageSenderOrganizationDCName = "SenderOrganization";
        public const string IncomingEVNEVIAMessageSenderPhoneNoDCName = "SenderPhoneNo";
        public const string IncomingEVNEVIAMessageSenderFaxNoDCName = "SenderFaxNo";

        /// <summary>
        /// The status column value here is plain Status, whereas the SDCT log status column below
        /// is LogStatus, so the two do not share a name.
        /// </summary>
        public const string IncomingEVNEVIAMessageStatusDCName = "Status";
        public const string IncomingEVNEVIAMessageMessageSubfolderDCName = "MessageSubfolder";
        public const string IncomingEVNEVIAMessageErrorMsgDCName = "ErrorMsg";

        /* SDCT Logger data column name */
        public const string SDCTLogIDDCName = "LogID";
        /// <summary>
        /// Column names for the SDCT log record; the source flags carry a Source prefix
        /// (SourceIsDigitalSigned, SourceIsEncrypted) that the project-domain flags further down
        /// lack.
        /// </summary>
        public const string SDCTLogRecDatetimeDCName = "RecDatetime";
        public const string SDCTLogSourceFolderDCName = "SourceFolder";
        public const string SDCTLogSourceFileNameDCName = "SourceFileName";
        public const string SDCTLogDestFolderDCName = "DestFolder";
        public const string SDCTLogDestFileNameDCName = "DestFileName";
        public const string SDCTLogDisseminationFileDCName = "DisseminationFile";
        public const string SDCTLogStatusDCName = "LogStatus";
        public const string SDCTLogEmailSenderNameDCName = "EmailSenderName";
        public const string SDCTLogSenderEmailAddressDCName = "SenderEmailAddress";
        public const string SDCTLogSourceIsDigitalSignedsDCName = "SourceIsDigitalSigned";
        public const string SDCTLogSourceIsEncryptedDCName = "SourceIsEncrypted";

        public const string SDCTLogMsgDCName = "LogMessage";

        public const string SDCTAttachmentFileNameDCName = "AttachmentFileName";
        public const string SDCTAttachmentProcessStatusDCName = "AttachmentProcessStatus";

        /// <summary>
        /// The SDCT recipient values are the same five strings as the last five Wms and Webt
        /// recipient columns, but SDCT declares no EmailNotifyID, MessageID, ProjectID or email
        /// domain columns.
        /// </summary>
        public const string SDCTRecipientNameDCName = "RecipientName";
        public const string SDCTRecipientEmailAddressDCName = "RecipientEmailAddress";
        public const string SDCTRecipientOrganizationDCName = "RecipientOrganization";
        public const string SDCTRecipientPhoneNoDCName = "RecipientPhoneNo";
        public const string SDCTRecipientFaxNoDCName = "RecipientFaxNo";

        /* Project and Project Domain Logger data column name */
        public const string WmsStatisticProjectDomainDataEVNEVIAProjectIDDCName = "EVNEVIAProjectID";
        /// <summary>
        /// EVNEVIAProjectID above and ProjectID here are distinct values, so the two IDs live in
        /// separate columns of the same table.
        /// </summary>
        public const string WmsStatisticProjectDomainDataMessageIDDCName = "MessageID";
        public const string WmsStatisticProjectDomainDataProjectIDDCName = "ProjectID";
        public const string WmsStatisticProjectDomainDataProjectNameDCName = "ProjectName";
        public const string WmsStatisticProjectDomainDataFileIDDCName = "FileID";
        public const string WmsStatisticProjectDomainDataDomainVersionDCName = "DomainVersion";
        public const string WmsStatisticProjectDomainDataDomainIDDCName = "DomainID";
        public const string WmsStatisticProjectDomainDataFileNameDCName = "FileName";
        /// <summary>
        /// IsEncrypted, IsDigitalSigned, IsDomainDataFileType and IsSchemaFileType hold the same
        /// strings in the Wms and Webt groups.
        /// </summary>
        public const string WmsStatisticProjectDomainDataIsEncryptedDCName = "IsEncrypted";
        public const string WmsStatisticProjectDomainDataIsDigitalSignedDCName = "IsDigitalSigned";
        public const string WmsStatisticProjectDomainDataFileStatusDCName = "FileStatus";
        public const string WmsStatisticProjectDomainDataIsDomainDataFileTypeDCName = "IsDomainDataFileType";
        public const string WmsStatisticProjectDomainDataIsSchemaFileTypeDCName = "IsSchemaFileType";
        /// <summary>
        /// The identifier ends in MessageDCName, but the value is FileProcessMessage.
        /// </summary>
        public const string WmsStatisticProjectDomainDataMessageDCName = "FileProcessMessage";

        /// <summary>
        /// Destination-folder columns; DestFileID and DestinationFileRefID are separate values, so
        /// the destination's own ID and its reference ID are kept apart.
        /// </summary>
        public const string WmsStatisticProjectDomainDataDestFolderDestFileIDDCName = "DestFileID";
        public const string WmsStatisticProjectDomainDataDestFolderDestinationFolderDCName = "DestinationFolder";
        public const string WmsStatisticProjectDomainDataDestFolderHasBackendSystemDCName = "HasBackendSystem";
        public const string WmsStatisticProjectDomainDataDestFolderDestinationFileStatusDCName = "DestinationFileStatus";
        public const string WmsStatisticProjectDomainDataDestFolderDestinationFileRefIDDCName = "DestinationFileRefID";

        /// <summary>
        /// FileDestMsg is the only message column declared for the ProjectDD destination-folder
        /// group.
        /// </summary>
        public const string WmsStatisticProjectDDDestinationFolderMessageDCName = "FileDestMsg";

        /// <summary>
        /// The Webt recipient group below uses exactly the same ten values in the same order, so
        /// the two recipient tables match column for column by name.
        /// </summary>
        public const string WmsStatisticProjectRecipientEmailNotifyIDDCName = "EmailNotifyID";
        public const string WmsStatisticProjectRecipientMessageIDDCName = "MessageID";
        public const string WmsStatisticProjectRecipientProjectIDDCName = "ProjectID";
        public const string WmsStatisticProjectRecipientEmailDomainIDDCName = "EmailDomainID";
        public const string WmsStatisticProjectRecipientEmailDomainVersionDCName = "EmailDomainVersion";
        public const string WmsStatisticProjectRecipientRecipientEmailAddressDCName = "RecipientEmailAddress";
        public const string WmsStatisticProjectRecipientRecipientNameDCName = "RecipientName";
        public const string WmsStatisticProjectRecipientRecipientOrganizationDCName = "RecipientOrganization";
        public const string WmsStatisticProjectRecipientRecipientPhoneNoDCName = "RecipientPhoneNo";
        public const string WmsStatisticProjectRecipientRecipientFaxNoDCName = "RecipientFaxNo";


        /* Project and Project Domain Logger data column name */
        public const string WebtStatisticProjectDomainDataEVNEVIAProjectIDDCName = "EVNEVIAProjectID";
        /// <summary>
        /// These Webt values repeat the Wms project and domain values exactly, from
        /// EVNEVIAProjectID through FileProcessMessage. Each is still its own constant, so editing
        /// one side leaves the other unchanged.
        /// </summary>
        public const string WebtStatisticProjectDomainDataMessageIDDCName = "MessageID";
        public const string WebtStatisticProjectDomainDataProjectIDDCName = "ProjectID";
        public const string WebtStatisticProjectDomainDataProjectNameDCName = "ProjectName";
        public const string WebtStatisticProjectDomainDataFileIDDCName = "FileID";
        public const string WebtStatisticProjectDomainDataDomainVersionDCName = "DomainVersion";
        public const string WebtStatisticProjectDomainDataDomainIDDCName = "DomainID";
        public const string WebtStatisticProjectDomainDataFileNameDCName = "FileName";
        public const string WebtStatisticProjectDomainDataIsEncryptedDCName = "IsEncrypted";
        public const string WebtStatisticProjectDomainDataIsDigitalSignedDCName = "IsDigitalSigned";
        public const string WebtStatisticProjectDomainDataFileStatusDCName = "FileStatus";
        public const string WebtStatisticProjectDomainDataIsDomainDataFileTypeDCName = "IsDomainDataFileType";
        public const string WebtStatisticProjectDomainDataIsSchemaFileTypeDCName = "IsSchemaFileType";
        public const string WebtStatisticProjectDomainDataMessageDCName = "FileProcessMessage";

        /// <summary>
        /// The EDMS reference mapper columns take the place of the Wms destination-folder columns,
        /// and this ID column's value is RegisterFileID.
        /// </summary>
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperIDDCName = "RegisterFileID";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperDocStatusDCName = "DocumentStatus";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperDocIOTypeDDCName = "DocumentIOType";
        /// <summary>
        /// Identifiers in this group vary in spelling and suffix (Edmsreference, DDCName, or no
        /// DCName at all), so tracing a column is more reliable by its value than by its
        /// identifier.
        /// </summary>
        public const string WebtStatisticProjectDomainDataEdmsreferenceMapperDocCategoryDCName = "DocumentCategory";
        public const string WebtStatisticProjectDomainDataEdmsreferenceMapperDocSourceDCName = "DocumentSource";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperFileRefDCName = "FileReference";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperDocName = "EdmsDocumentName";
        public const string WebtStatisticProjectDomainDataEdmsReferenceMapperDocNo = "EdmsDocumentNo";
        public const string WebtStatisticProjectDomainDataEdmsReferenceRegisterStatus = "RegisterStatus";
        public const string WebtStatisticProjectDomainDataEdmsReferenceRegisterStatusMsg = "RegisterStatusMessage";
        public const string WebtStatisticProjectDomainDataEdmsFileReferenceIDDCName = "EdmsFileReferenceID";

        /// <summary>
        /// This is the Webt counterpart of FileDestMsg in the Wms destination-folder group, with
        /// the value EdmsFileReferenceMsg.
        /// </summary>
        public const string WebtStatisticProjectDDEdmsReferenceMapperMessageDCName = "EdmsFileReferenceMsg";

        /* WebtWMSProjectRecipientEmailInfo DT Column */
        public const string WebtStatisticProjectRecipientEmailNotifyIDDCName = "EmailNotifyID";
        public const string WebtStatisticProjectRecipientMessageIDDCName = "MessageID";
        public const string WebtStatisticProjectRecipientProjectIDDCName = "ProjectID";
        public const string WebtStatisticProjectRecipientEmailDomainIDDCName = "EmailDomainID";
        public const string WebtStatisticProjectRecipientEmailDomainVersionDCName = "EmailDomainVersion";
        public const string WebtStatisticProjectRecipientRecipientEmailAddressDCName = "RecipientEmailAddress";
        public const string WebtStatisticProjectRecipientRecipientNameDCName = "RecipientName";
        public const string WebtStatisticProjectRecipientRecipientOrganizationDCName = "RecipientOrganization";
        public const string WebtStatisticProjectRecipientRecipientPhoneNoDCName = "RecipientPhoneNo";
        public const string WebtStatisticProjectRecipientRecipientFaxNoDCName = "RecipientFaxNo";

        // data access date time format
        public const string DbAccessDateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        // Minimal allowable date value, used in place of DateTime.MinValue to avoid invalid Date Time values in the Access DBMS.
        public static DateTime AccessDbMinDateValue = DateTime.Parse("1989/12/31");

        /// <summary>
        /// The extension includes its leading dot, the same form that Path.GetExtension returns.
        /// </summary>
        public const string DisseminationFileExtension = ".dis";
        /// <summary>
        /// The asterisks cannot appear in Windows file names, so this marker can never be mistaken
        /// for a real source file name.
        /// </summary>
        public const string NoConversionSourceFileName = "*** No conversion source file ***";

        /// <summary>
        /// The private constructor, together with the sealed class, blocks instantiation and
        /// subclassing, so members are reached only through the type name.
        /// </summary>
        private DllVars()
        {
        }
    }
}
