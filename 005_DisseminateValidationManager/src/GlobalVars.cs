namespace DisseminateValidationManager
{
    /// <summary>
    /// Nil is first, so it is the default value of an uninitialised field.
    /// </summary>
    public enum ValidationErrorType { Nil, ValidationWarning, ValidationError, ValidationFatalError };

    /// <summary>
    /// This package contains the Common Dissemination Validation Manager API
    /// library which are developed mainly to execute the validation
    /// procedures for:<br/>
    /// 1) dissemination protocol data, attachment files and domain data;<br/>
    /// 2) conversion tool source file and its attachment file, if it has;<br/>
    /// 3) Schema and CodeList update tool source xml, excel file, and its
    /// attachment file, if it has.<br/>
    /// In addition, there are other supporting helper classes provided to
    /// perform EVNEVIA packaging, EVNEVIA file decryption, EVNEVIA file signature
    /// signing, EVNEVIA file signature checking and SDCT add-in lookup table mappings.
    ///
    /// This package is included all global variables for display messages for
    /// validation errors in validting dissemination protocol, attachment files,
    /// conversion source files, schema source files, codelist source files.
    /// </summary>
    public sealed class GlobalVars
    {
        private GlobalVars() { }

        /// <summary>
        /// These two messages are added by GetDisseminationSenderInfo when the sender name or email
        /// is missing. Changing their text changes what validation reports.
        /// </summary>
        public const string InvalidSenderNameMsg = "Invalid sender name.";
        public const string InvalidSenderEmailAddressMsg = "Invalid sender email address.";
        public const string InvalidSenderInfoMsg = "Sender information is invalid.";
        public const string NullDisseminationProtocolVOMsg = "DisseminationProtocolVO is null reference.";
        public const string NoDisseminationDataSpecifiedMsg = "No any dissemination protocol data is specified.";
        public const string InvalidFileNameMsg = "Filename is empty or invalid.";
        public const string GetDisseminationProtocolVOError = "Error in getting the dissemination protocol value object.";
        public const string DomainDataFileNullReferenceMsg = "Domain data file is null reference.";
        /// <summary>
        /// Texts with {0} and {1} are format strings and need string.Format with that many
        /// arguments. Passing fewer arguments throws a FormatException.
        /// </summary>
        public const string DomainDataFileNotFoundMsg = "Domain data file ({0}) not found .";
        public const string FileIsNotReadyMsg = "File {0} is not ready or does not exist.";
        public const string DisseminationIntegrityErrorMsg = "Invalid dissemination protocol schema integrity handle {0}";
        public const string IncompleteIncomingEVNEVIAMsg = "Invalid incoming EVNEVIA message in {0} folder.";
        public const string InvalidDomainDataIntegrityMsg = "Invalid domain schema {0} integrity check for data file {1}";
        public const string DomainDataValidationErrorMsg = "Xml data ({0}) validation is failed.";
        public const string DomainDataAttachmentFileNotFoundMsg = "Attachment ({0}) for the domain data {1} is missing.";
        public const string InvalidDigitalSignatureMsg = "Invalid xml digital signature in the domain data file {0}.";
        public const string NoFileInFolderMsg = "Folder {0} does not contain any files.";
        public const string NoDisseminationFile = "Folder {0} does not contain any EVNEVIA dissemination protocol file.";
        public const string MoreThanOneDisseminationFile = "Folder {0} contains more than one EVNEVIA dissemination protocol files.";
        public const string SdctConversionProfileVONullReferenceExceptionMsg = "SdctConversionProfileVO object is null reference.";
        public const string SchemaFolderUndefinedMsg = "Schema folder does not specify.";
        public const string ConversionFolderUndefinedMsg = "Conversion folder does not specify.";
        public const string FileIsUsedInfoMsg = "{0} is being used by other application.";
        public const string DisseminationFolderNotSpecifiedMsg = "Dissemination folder is not specified.";
        public const string DisseminationXmlValidationErrorMsg = "Dissemination protocol xml data validation has problem";

        // Conversion constant variables
        public const string NoSourceConversionFileFoundErrorMsg = "No conversion source file found in folder {0}.";
        public const string SourceConversionFileBeingUsedErrorMsg = "Source file {0} is being used.";
        public const string ConversionFolderNotSpecifiedMsg = "Conversion folder is not specified.";
        public const string NoConversionSourceFileFoundMsg = "No any conversion source file is found.";

        // new constant variables for dissemination protocol validation
        public const string UpperFileName = "FILENAME";
        public const string UpperFileIsEncrypted = "FILEISENCRYPTED";
        public const string UpperFileIsDigitalSigned = "FILEISDIGITALSIGNED";
        public const string UpperAttachmentFile = "ATTACHMENTFILE";
        public const string UpperProject = "PROJECT";
        public const string UpperProjectID = "PROJECTID";
        public const string UpperProjectName = "PROJECTNAME";
        public const string UpperFile = "FILE";
        public const string UpperDomainID = "DOMAINID";
        public const string UpperDomainVersion = "DOMAINVERSION";
        public const string UpperDataFileName = "DATAFILENAME";
        public const string UpperUDDSchema = "UDDSCHEMA";
        public const string UpperSchemaInfo = "SCHEMAINFO";
        public const string UpperSchemaFiles = "SCHEMAFILES";
        public const string UpperSchemaFile = "SCHEMAFILE";
        public const string UpperSchemaFileName = "SCHEMAFILENAME";
        public const string UpperAttachmentFiles = "ATTACHMENTFILES";
        public const string UpperCodelistFileName = "CODELISTFILENAME";
        public const string UpperRecipients = "RECIPIENTS";
        public const string UpperRecipient = "RECIPIENT";
        /// <summary>
        /// The sender XPath uses Name, and the recipient parser matches NAME through this constant.
        /// Renaming one without the other would split the two.
        /// </summary>
        public const string UpperPersonName = "NAME";
        public const string UpperEmailAddress = "EMAILADDRESS";
        public const string UpperOrganization = "ORGANIZATION";
        public const string UpperTelephone = "TELEPHONE";
        public const string UpperFacsimile = "FACSIMILE";

        /// <summary>
        /// Unlike the Upper constants, these tags keep their mixed case, so any comparison against
        /// them is case-sensitive unless the caller says otherwise.
        /// </summary>
        public const string XmlAttachmentImageTag = "AttachmentImage";
        public const string XmlAttachmentFileNameTag = "AttachmentFileName";
        public const string XmlSignatureTag = "Signature";
        public const string XmlFileExt = "xml";
    }

}
