-- Schema of the logger databases (WMS, WEBT and SDCT loggers) in SQLite, with the tables and
-- columns that the logger data services read and write. The access layer stand-in
-- (stubs/DataAccessLayer11) opens a database made from it; it does not make one.
-- Make a database:  sqlite3 Log/LoggerDB.db < 021_EvneviaDbDataService/LoggerDb.sql
-- Column types: Jet Text = VARCHAR(n), Memo = TEXT, Yes/No = BIT, Date/Time = DATETIME (stored as
-- yyyy-MM-dd HH:mm:ss), Long Integer = INTEGER, AutoNumber = INTEGER PRIMARY KEY AUTOINCREMENT.

-- WMS and WEBT loggers

CREATE TABLE IF NOT EXISTS IncomingEVNEVIAMessage (
    MessageID VARCHAR(255) NOT NULL PRIMARY KEY,
    ReceiveDateTime DATETIME,
    SenderName VARCHAR(255),
    SenderEmail VARCHAR(255),
    SenderTitle VARCHAR(255),
    SenderOrganization VARCHAR(255),
    SenderPhoneNo VARCHAR(255),
    SenderFaxNo VARCHAR(255),
    Status VARCHAR(50),
    MessageSubfolder VARCHAR(255)
);
CREATE INDEX IF NOT EXISTS IX_IncomingEVNEVIAMessage_ReceiveDateTime ON IncomingEVNEVIAMessage (ReceiveDateTime);

CREATE TABLE IF NOT EXISTS IncomingEVNEVIAErrorMessage (
    IWMsgID INTEGER PRIMARY KEY AUTOINCREMENT,
    ErrorMsg TEXT,
    MessageID VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS EVNEVIAProjectInfo (
    EVNEVIAProjectID INTEGER PRIMARY KEY AUTOINCREMENT,
    MessageID VARCHAR(255),
    ProjectID VARCHAR(255),
    ProjectName VARCHAR(255)
);

-- FileExtension is written by the WEBT logger only.
CREATE TABLE IF NOT EXISTS EVNEVIAProjectDomainFiles (
    FileID INTEGER PRIMARY KEY AUTOINCREMENT,
    MessageID VARCHAR(255),
    EVNEVIAProjectRefID INTEGER,
    DomainID VARCHAR(255),
    DomainVersion VARCHAR(255),
    FileExtension VARCHAR(255),
    FileName VARCHAR(255),
    IsEncrypted BIT NOT NULL DEFAULT 0,
    IsDigitalSigned BIT NOT NULL DEFAULT 0,
    FileStatus VARCHAR(50),
    IsDomainDataFileType BIT NOT NULL DEFAULT 0,
    IsSchemaFileType BIT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS EVNEVIAProjectDomainFileMsg (
    FileMsgID INTEGER PRIMARY KEY AUTOINCREMENT,
    FileRefID INTEGER,
    FileProcessMessage TEXT
);

CREATE TABLE IF NOT EXISTS ProjectDomainFilesDestination (
    DestFileID INTEGER PRIMARY KEY AUTOINCREMENT,
    DestinationFolder VARCHAR(255),
    HasBackendSystem BIT NOT NULL DEFAULT 0,
    DestinationFileStatus VARCHAR(50),
    DestinationFileRefID INTEGER
);

CREATE TABLE IF NOT EXISTS DomainDataFileDestinationMsg (
    DestFileMsgID INTEGER PRIMARY KEY AUTOINCREMENT,
    FileDestMsg TEXT,
    DestFileRefID INTEGER
);

CREATE TABLE IF NOT EXISTS EmailNotifyRecord (
    EmailNotifyID INTEGER PRIMARY KEY AUTOINCREMENT,
    MessageID VARCHAR(255),
    ProjectID VARCHAR(255),
    EmailDomainID VARCHAR(255),
    EmailDomainVersion VARCHAR(255),
    RecipientEmailAddress VARCHAR(255),
    RecipientName VARCHAR(255),
    RecipientOrganization VARCHAR(255),
    RecipientPhoneNo VARCHAR(255),
    RecipientFaxNo VARCHAR(255)
);

-- WEBT logger: register of the files handed to the document system.

CREATE TABLE IF NOT EXISTS ProjectDomainFilesRegister (
    RegisterFileID INTEGER PRIMARY KEY AUTOINCREMENT,
    RegisterDomainFileRefID INTEGER,
    FileReference TEXT,
    DocumentStatus TEXT,
    DocumentIOType TEXT,
    DocumentCategory TEXT,
    DocumentSource TEXT,
    EdmsDocumentName TEXT,
    EdmsDocumentNo TEXT,
    RegisterStatus VARCHAR(255),
    RegisterStatusMessage TEXT
);

-- SDCT logger

CREATE TABLE IF NOT EXISTS SDCTLog (
    LogID INTEGER PRIMARY KEY AUTOINCREMENT,
    RecDatetime DATETIME,
    SourceFolder VARCHAR(255),
    SourceFileName VARCHAR(255),
    DestFileName VARCHAR(255),
    DestFolder VARCHAR(255),
    DisseminationFile VARCHAR(255),
    LogStatus VARCHAR(50),
    EmailSenderName VARCHAR(255),
    SenderEmailAddress VARCHAR(255),
    SourceIsDigitalSigned BIT NOT NULL DEFAULT 0,
    SourceIsEncrypted BIT NOT NULL DEFAULT 0
);
CREATE INDEX IF NOT EXISTS IX_SDCTLog_RecDatetime ON SDCTLog (RecDatetime);

CREATE TABLE IF NOT EXISTS SDCTLogMessage (
    LogMsgID INTEGER PRIMARY KEY AUTOINCREMENT,
    SDCTLogRefID INTEGER,
    LogMessage TEXT,
    MsgRecDatetime DATETIME
);

CREATE TABLE IF NOT EXISTS SDCTEmailNotification (
    SDCTEmailNotifyID INTEGER PRIMARY KEY AUTOINCREMENT,
    SDCTLogRefID INTEGER,
    RecipientName VARCHAR(255),
    RecipientEmailAddress VARCHAR(255),
    RecipientOrganization VARCHAR(255),
    RecipientPhoneNo VARCHAR(255),
    RecipientFaxNo VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS SourceAttachmentFile (
    AttachmentID INTEGER PRIMARY KEY AUTOINCREMENT,
    SDCTLogRefID INTEGER,
    AttachmentFileName VARCHAR(255),
    AttachmentProcessStatus VARCHAR(255),
    IsDigitalSigned BIT NOT NULL DEFAULT 0,
    IsEncrypted BIT NOT NULL DEFAULT 0,
    IsSchemaFileType BIT NOT NULL DEFAULT 0
);
