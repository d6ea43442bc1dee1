using System;
using System.Reflection;
using log4net;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using System.Text;
using System.Text.RegularExpressions;

namespace Evnevia.DbDataService.WebtDbDataService
{
    /// <summary>
    /// <para>The WebtDbSqlBuilder class</para>
    /// <para>[Description]</para>
    /// <para>1) This class is a sealed class, it cannot be inherited by other classes</para>
    /// <para>2) This class is a helper class used to build Sql string</para>
    /// <para>3) This class is a utility class that exposes only static members</para>
    /// </summary>
    public sealed class WebtDbSqlBuilder
    {
        /// <summary>
        /// <para>Private constructor</para>
        /// <para>===========================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>N/A</para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        private WebtDbSqlBuilder()
        {
        }

        /// <summary>
        /// <para>The cached iLog of the Logger</para>
        /// </summary>
        private static ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// <para>BuildupInsertEmailNotifyRecordSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertEmailNotifyRecordSQL()
        {
            // Builds the insert for one e-mail notice row. The column list and the VALUES list are
            // matched by position, not by name, so a column added, removed or moved in one list
            // must be changed the same way in the other.
            string insertSql = string.Empty;
            try
            {
                // The capacity of 255 is only a starting size. The builder grows past it if the
                // statement is longer, so it puts no limit on the statement.
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO EmailNotifyRecord(");
                strBuilder.Append("MessageID"); // @MessageID
                strBuilder.Append(", ProjectID"); // @ProjectID
                strBuilder.Append(", EmailDomainID"); // @EmailDomainID
                strBuilder.Append(", EmailDomainVersion"); // @EmailDomainVersion
                strBuilder.Append(", RecipientEmailAddress"); // @RecipientEmailAddress
                strBuilder.Append(", RecipientName"); // @RecipientName
                strBuilder.Append(", RecipientOrganization"); // @RecipientOrganization
                strBuilder.Append(", RecipientPhoneNo"); // @RecipientPhoneNo
                strBuilder.Append(", RecipientFaxNo"); // @RecipientFaxNo
                // From here the placeholders must follow the same order as the nine columns above.
                // Each one must also match the parameter name the caller adds to its command,
                // including the leading @.
                strBuilder.Append(") VALUES (");
                strBuilder.Append("@MessageID");
                strBuilder.Append(", @ProjectID");
                strBuilder.Append(", @EmailDomainID");
                strBuilder.Append(", @EmailDomainVersion");
                strBuilder.Append(", @RecipientEmailAddress");
                strBuilder.Append(", @RecipientName");
                strBuilder.Append(", @RecipientOrganization");
                strBuilder.Append(", @RecipientPhoneNo");
                strBuilder.Append(", @RecipientFaxNo");
                strBuilder.Append(")");

                // ToString produces an independent string. Clearing or dropping the builder
                // afterwards does not change the returned statement.
                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                // Failures are only logged, never rethrown. Callers see an empty string instead of
                // an exception and must check for it before running the statement.
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            // The result is either the complete statement or an empty string. A partly built
            // statement is never returned.
            return insertSql;
        }


        /// <summary>
        /// <para>BuildupSelectWebtStatisticProjectEmailNotifyVOSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticProjectEmailNotifyVOSQL()
        {
            // Builds the read of every e-mail notice stored for one message. It needs exactly one
            // parameter, @MessageID.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                // EmailNotifyID appears here but not in the insert above. The insert never
                // supplies it, so its value comes from the table itself.
                strBuilder.Append(" EmailNotifyID");
                strBuilder.Append(", MessageID");
                strBuilder.Append(", ProjectID");
                strBuilder.Append(", EmailDomainID");
                strBuilder.Append(", EmailDomainVersion");
                strBuilder.Append(", RecipientEmailAddress");
                strBuilder.Append(", RecipientName");
                strBuilder.Append(", RecipientOrganization");
                strBuilder.Append(", RecipientPhoneNo");
                strBuilder.Append(", RecipientFaxNo");
                strBuilder.Append(" FROM EmailNotifyRecord");
                // Rows are matched on MessageID alone. A message with several recipients returns
                // one row per recipient, in no guaranteed order, because there is no ORDER BY.
                strBuilder.Append(" WHERE MessageID = @MessageID");

                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }

        /// <summary>
        /// <para>BuildupSelectWebtStatisticVOSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticVOSQL()
        {
            // Builds the read of received messages within a time window. It needs two parameters,
            // @FromReceiveDateTime and @ToReceiveDateTime.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                strBuilder.Append(" MessageID");
                strBuilder.Append(", ReceiveDateTime");
                strBuilder.Append(", SenderName");
                strBuilder.Append(", SenderEmail");
                strBuilder.Append(", SenderTitle");
                strBuilder.Append(", SenderOrganization");
                strBuilder.Append(", SenderPhoneNo");
                strBuilder.Append(", SenderFaxNo");
                strBuilder.Append(", Status");
                strBuilder.Append(", MessageSubfolder");
                strBuilder.Append(" FROM IncomingEVNEVIAMessage");
                // Both bounds are inclusive. For example, a window from 00:00 to 23:59:59 keeps a
                // message received at exactly 23:59:59, and one at 00:00 of the next day falls
                // outside.
                strBuilder.Append(" WHERE ReceiveDateTime >= @FromReceiveDateTime");
                strBuilder.Append(" AND ReceiveDateTime <= @ToReceiveDateTime");
                // Rows come back oldest first, so callers can rely on receive order when they walk
                // the list.
                strBuilder.Append(" ORDER BY ReceiveDateTime");

                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }


        /// <summary>
        /// <para>BuildupSelectWebtStatisticVOMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticVOMsgSQL()
        {
            // Builds the read of all error texts recorded for one message, keyed by @MessageID.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                strBuilder.Append(" IWMsgID");
                strBuilder.Append(", ErrorMsg");
                strBuilder.Append(", MessageID");
                strBuilder.Append(" FROM IncomingEVNEVIAErrorMessage");
                strBuilder.Append(" WHERE MessageID = @MessageID");
                // Ordering by IWMsgID gives a stable order across calls for the same message.
                strBuilder.Append(" ORDER BY IWMsgID");

                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }


        /// <summary>
        /// <para>BuildupSelectWebtStatisticDomainFilesRegisterInfoSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticDomainFilesRegisterInfoSQL()
        {
            // Builds the read of the registration rows for one project file. The parameter is
            // named @FileRefID even though the column it matches is RegisterDomainFileRefID.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                strBuilder.Append(" RegisterFileID");
                strBuilder.Append(", RegisterDomainFileRefID");
                strBuilder.Append(", FileReference");
                strBuilder.Append(", DocumentStatus");
                strBuilder.Append(", DocumentIOType");
                strBuilder.Append(", DocumentCategory");
                strBuilder.Append(", DocumentSource");
                strBuilder.Append(", EdmsDocumentName");
                strBuilder.Append(", EdmsDocumentNo");
                strBuilder.Append(", RegisterStatus");
                strBuilder.Append(", RegisterStatusMessage");
                strBuilder.Append(" FROM ProjectDomainFilesRegister");
                // The callers' parameter name must stay @FileRefID. Renaming it here to match the
                // column would break every command that binds the old name.
                strBuilder.Append(" WHERE RegisterDomainFileRefID = @FileRefID");
                // A file can have several registration rows. Ordering by RegisterFileID keeps them
                // in a fixed sequence.
                strBuilder.Append(" ORDER BY RegisterFileID");

                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }

        /// <summary>
        /// <para>BuildupSelectWebtStatisticProjectDomainDataMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticProjectDomainDataMsgSQL()
        {
            // Builds the read of the processing messages recorded for one project file, keyed by
            // @FileRefID.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                strBuilder.Append(" FileMsgID");
                strBuilder.Append(", FileRefID");
                strBuilder.Append(", FileProcessMessage");
                strBuilder.Append(" FROM EVNEVIAProjectDomainFileMsg");
                strBuilder.Append(" WHERE FileRefID = @FileRefID");
                // Ordering by FileMsgID keeps multiple messages for the same file in a fixed
                // sequence.
                strBuilder.Append(" ORDER BY FileMsgID");

                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }

        /// <summary>
        /// <para>BuildupSelectWebtStatisticProjectInfoDomainDataSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized select clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupSelectWebtStatisticProjectInfoDomainDataSQL()
        {
            // Builds the read of every project in a message together with its data files. The
            // aliases p and pf must stay in step with the column list above.
            string selectSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("SELECT");
                strBuilder.Append(" p.EVNEVIAProjectID");
                strBuilder.Append(", p.MessageID");
                strBuilder.Append(", p.ProjectID");
                strBuilder.Append(", p.ProjectName");
                strBuilder.Append(", pf.FileID");
                strBuilder.Append(", pf.DomainVersion");
                strBuilder.Append(", pf.DomainID");
                strBuilder.Append(", pf.FileExtension");
                strBuilder.Append(", pf.FileName");
                strBuilder.Append(", pf.IsEncrypted");
                strBuilder.Append(", pf.IsDigitalSigned");
                strBuilder.Append(", pf.FileStatus");
                strBuilder.Append(", pf.IsDomainDataFileType");
                strBuilder.Append(", pf.IsSchemaFileType");

                // LEFT JOIN keeps a project that has no files. Such a project comes back as a
                // single row with every pf column null, so readers must allow nulls in FileID and
                // the other file fields.
                strBuilder.Append(" FROM EVNEVIAProjectInfo p LEFT JOIN EVNEVIAProjectDomainFiles pf ON");
                // The join needs both conditions. The file row must belong to the same message and
                // to the same project. For example, a message with two projects of two files each
                // gives four rows, not eight.
                strBuilder.Append(" (p.MessageID = pf.MessageID and p.EVNEVIAProjectID = pf.EVNEVIAProjectRefID)");

                // Only p.MessageID is filtered. Files with no matching project row are never
                // returned, because the join starts from the project table.
                strBuilder.Append(" WHERE p.MessageID = @MessageID");

                // Rows are grouped by project. A project with several files appears on consecutive
                // rows, so a reader can start a new project whenever EVNEVIAProjectID changes.
                strBuilder.Append(" ORDER BY p.EVNEVIAProjectID");
                
                selectSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                selectSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return selectSql;
        }

        /// <summary>
        /// <para>BuildupInsertIncomingEVNEVIAMessageSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertIncomingEVNEVIAMessageSQL()
        {
            // Builds the insert for one received message header. It supplies ten columns, and the
            // same names are read back by the time-window select.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO IncomingEVNEVIAMessage(");
                strBuilder.Append("MessageID"); // @MessageID
                strBuilder.Append(", ReceiveDateTime"); // @ReceiveDateTime
                strBuilder.Append(", SenderName"); // @SenderName
                strBuilder.Append(", SenderEmail"); // @SenderEmail
                strBuilder.Append(", SenderTitle"); // @SenderTitle
                strBuilder.Append(", SenderOrganization"); // @SenderOrganization
                strBuilder.Append(", SenderPhoneNo"); // @SenderPhoneNo
                strBuilder.Append(", SenderFaxNo"); // @SenderFaxNo
                strBuilder.Append(", Status"); // @Status
                strBuilder.Append(", MessageSubfolder"); // @MessageSubfolder

                // The ten placeholders below must follow the column order above one for one.
                strBuilder.Append(") VALUES (");

                strBuilder.Append("@MessageID");
                strBuilder.Append(", @ReceiveDateTime");
                strBuilder.Append(", @SenderName");
                strBuilder.Append(", @SenderEmail");
                strBuilder.Append(", @SenderTitle");
                strBuilder.Append(", @SenderOrganization");
                strBuilder.Append(", @SenderPhoneNo");
                strBuilder.Append(", @SenderFaxNo");
                strBuilder.Append(", @Status");
                strBuilder.Append(", @MessageSubfolder");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupInsertEVNEVIAProjectDomainFilesSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertEVNEVIAProjectDomainFilesSQL()
        {
            // Builds the insert for one project data file. EVNEVIAProjectRefID links the file to its
            // project row, and the project select joins on that column together with MessageID.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                // FileID is not supplied here. Its value comes from the table, and other tables
                // refer to it through FileRefID, RegisterDomainFileRefID and the purge subqueries.
                strBuilder.Append("INSERT INTO EVNEVIAProjectDomainFiles(");
                strBuilder.Append("MessageID"); // @MessageID
                strBuilder.Append(", EVNEVIAProjectRefID"); // @EVNEVIAProjectRefID
                strBuilder.Append(", DomainID"); // @DomainID
                strBuilder.Append(", DomainVersion"); // @DomainVersion
                strBuilder.Append(", FileExtension"); // @FileExtension
                strBuilder.Append(", FileName"); // @FileName
                strBuilder.Append(", IsEncrypted"); // @IsEncrypted
                strBuilder.Append(", IsDigitalSigned"); // @IsDigitalSigned
                strBuilder.Append(", FileStatus"); // @FileStatus
                strBuilder.Append(", IsDomainDataFileType"); // @IsDomainDataFileType
                strBuilder.Append(", IsSchemaFileType"); // @IsSchemaFileType

                // The eleven placeholders must stay in the same order as the columns above.
                strBuilder.Append(") VALUES (");

                strBuilder.Append("@MessageID");
                strBuilder.Append(", @EVNEVIAProjectRefID");
                strBuilder.Append(", @DomainID");
                strBuilder.Append(", @DomainVersion");
                strBuilder.Append(", @FileExtension");
                strBuilder.Append(", @FileName");
                strBuilder.Append(", @IsEncrypted");
                strBuilder.Append(", @IsDigitalSigned");
                strBuilder.Append(", @FileStatus");
                strBuilder.Append(", @IsDomainDataFileType");
                strBuilder.Append(", @IsSchemaFileType");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupInsertEVNEVIAProjectDomainFileMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertEVNEVIAProjectDomainFileMsgSQL()
        {
            // Builds the insert for one processing message of a file. FileRefID holds the FileID
            // of the file the message belongs to.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO EVNEVIAProjectDomainFileMsg(");
                strBuilder.Append("FileRefID"); // @FileRefID
                strBuilder.Append(", FileProcessMessage"); // @FileProcessMessage

                strBuilder.Append(") VALUES (");

                strBuilder.Append("@FileRefID");
                strBuilder.Append(", @FileProcessMessage");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupInsertIncomingEVNEVIAErrorMessageSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertIncomingEVNEVIAErrorMessageSQL()
        {
            // Builds the insert for one error text of a message. IWMsgID is not supplied, and the
            // error select orders by it.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO IncomingEVNEVIAErrorMessage(");
                strBuilder.Append("ErrorMsg"); // @ErrorMsg
                strBuilder.Append(", MessageID"); // @MessageID

                strBuilder.Append(") VALUES (");

                strBuilder.Append("@ErrorMsg");
                strBuilder.Append(", @MessageID");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupInsertEVNEVIAProjectInfoSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertEVNEVIAProjectInfoSQL()
        {
            // Builds the insert for one project row of a message. EVNEVIAProjectID is not supplied,
            // and file rows refer to it through EVNEVIAProjectRefID.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO EVNEVIAProjectInfo(");
                strBuilder.Append("MessageID"); // @MessageID
                strBuilder.Append(", ProjectID"); // @ProjectID
                strBuilder.Append(", ProjectName"); // @ProjectName
                strBuilder.Append(") VALUES (");

                strBuilder.Append("@MessageID");
                strBuilder.Append(", @ProjectID");
                strBuilder.Append(", @ProjectName");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }

        /// <summary>
        /// <para>BuildupInsertProjectDomainFilesDestinationSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertProjectDomainFilesDestinationSQL()
        {
            // Builds the insert for one destination record of a file. DestinationFileRefID is the
            // link to the file row.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO ProjectDomainFilesDestination(");
                strBuilder.Append("DestinationFolder");  // @DestinationFolder
                strBuilder.Append(", HasBackendSystem");  // @HasBackendSystem
                strBuilder.Append(", DestinationFileStatus");  // @DestinationFileStatus
                strBuilder.Append(", DestinationFileRefID");  // @DestinationFileRefID

                strBuilder.Append(") VALUES (");
                strBuilder.Append("@DestinationFolder");
                strBuilder.Append(", @HasBackendSystem");
                strBuilder.Append(", @DestinationFileStatus");
                strBuilder.Append(", @DestinationFileRefID");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupInsertDomainDataFileDestinationMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertDomainDataFileDestinationMsgSQL()
        {
            // Builds the insert for one destination message. DestFileRefID is the link back to the
            // destination or file it describes.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO DomainDataFileDestinationMsg(");
                strBuilder.Append("FileDestMsg");  // @FileDestMsg
                strBuilder.Append(", DestFileRefID");  // @DestFileRefID

                strBuilder.Append(") VALUES (");
                strBuilder.Append("@FileDestMsg");
                strBuilder.Append(", @DestFileRefID");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }


        /// <summary>
        /// <para>BuildupDelLogRecordSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized delete clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupDelLogRecordSQL(string tableName)
        {
            // Builds a purge for any table keyed by MessageID. It removes rows whose message was
            // received before @ReceiveDateTime.
            string sql = string.Empty;
            try
            {
                // Only plain table identifiers are accepted
                if (string.IsNullOrEmpty(tableName) || !Regex.IsMatch(tableName, @"^[A-Za-z0-9_\.\[\]]+$"))
                {
                    // A null, empty or rejected table name returns an empty string without logging
                    // anything. Callers cannot tell this case apart from a build failure.
                    return sql;
                }

                StringBuilder strBuilder = new StringBuilder(255);

                // A table name cannot be sent as a parameter, so it is joined into the text. It
                // only gets this far after passing the pattern above, which allows letters,
                // digits, underscore, dot and square brackets, as in dbo.[EVNEVIAProjectInfo].
                strBuilder.Append("Delete from " + tableName + " where MessageID in ");
                strBuilder.Append("(");
                // The comparison is strict. A message received exactly at @ReceiveDateTime is
                // kept. The subquery reads IncomingEVNEVIAMessage, so this delete matches nothing
                // once those message rows have been purged, and it must run before the message
                // purge.
                strBuilder.Append("select MessageID  from IncomingEVNEVIAMessage where ReceiveDateTime< @ReceiveDateTime");
                strBuilder.Append(")");

                sql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                sql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sql;
        }

        /// <summary>
        /// <para>BuildupDelLogProjectDomainFilesRegisterMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized delete clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupDelLogProjectDomainFilesRegisterMsgSQL()
        {
            // Builds the purge of registration rows whose file belongs to a message received
            // before @ReceiveDateTime.
            string sql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                // The rows are reached through EVNEVIAProjectDomainFiles. This delete must run while
                // those file rows and their message rows still exist, or the old registration rows
                // are no longer found.
                strBuilder.Append("Delete from ProjectDomainFilesRegister where RegisterDomainFileRefID in ");
                strBuilder.Append("( ");
                strBuilder.Append("  select pdf.FileID from ");
                strBuilder.Append("    IncomingEVNEVIAMessage msg , ");
                strBuilder.Append("    EVNEVIAProjectDomainFiles pdf ");
                strBuilder.Append("  where msg.MessageID = pdf.MessageID ");
                // The comparison is strict, the same cutoff rule used by the other purge
                // statements, so every purge removes the same set of messages.
                strBuilder.Append("  and msg.ReceiveDateTime< @ReceiveDateTime ");
                strBuilder.Append(")");
                
                sql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                sql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sql;
        }


        /// <summary>
        /// <para>BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized delete clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL()
        {
            // Builds the purge of file processing messages for files of messages received before
            // @ReceiveDateTime.
            string sql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                // Like the registration purge, this reaches rows through the file and message
                // tables. It must run before either of those tables is purged for the same cutoff.
                strBuilder.Append("Delete from EVNEVIAProjectDomainFileMsg where FileRefID in ");
                strBuilder.Append("( ");
                strBuilder.Append("  select pdf.FileID from ");
                strBuilder.Append("    IncomingEVNEVIAMessage msg , ");
                strBuilder.Append("    EVNEVIAProjectDomainFiles pdf ");
                strBuilder.Append("  where msg.MessageID = pdf.MessageID ");
                strBuilder.Append("  and msg.ReceiveDateTime< @ReceiveDateTime ");
                strBuilder.Append(")");

                sql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                sql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sql;
        }


        /// <summary>
        /// <para>BuildupDelLogIncomingEVNEVIAMessageMsgSQL</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized delete clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupDelLogIncomingEVNEVIAMessageMsgSQL()
        {
            // Builds the purge of the message headers themselves. Every other purge selects its
            // rows through this table, so this statement must run last for a given cutoff.
            string sql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                // The trailing space does not change the statement.
                strBuilder.Append("Delete from IncomingEVNEVIAMessage where ReceiveDateTime< @ReceiveDateTime ");

                sql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                sql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sql;
        }


        /// <summary>
        /// <para>BuildupInsertProjectDomainFilesRegister</para>
        /// <para>====================</para>
        /// <para>[Preconditions]</para>
        /// <para>N/A</para>
        /// <para>[Effects]</para>
        /// <para>Return a customized insert clause. </para>
        /// <para>Exceptions will never be thrown out from here, if there is an exception occurred,  
        /// it will be properly handled. And a string Empty value will be returned instead </para>
        /// </summary>
        /// <exception cref="N/A"></exception> 
        public static string BuildupInsertProjectDomainFilesRegister()
        {
            // Builds the insert for one registration row of a file. RegisterDomainFileRefID holds
            // the FileID of the registered file.
            string insertSql = string.Empty;
            try
            {
                StringBuilder strBuilder = new StringBuilder(255);

                strBuilder.Append("INSERT INTO ProjectDomainFilesRegister (");
                strBuilder.Append("   RegisterDomainFileRefID"); // @RegisterDomainFileRefID
                strBuilder.Append("   , FileReference"); // @FileReference
                strBuilder.Append("   , DocumentStatus"); // @DocumentStatus

                strBuilder.Append("   , DocumentIOType"); // @DocumentIOType
                strBuilder.Append("   , DocumentCategory"); // @DocumentCategory

                strBuilder.Append("   , DocumentSource"); // @DocumentSource

                strBuilder.Append("   , EdmsDocumentName"); // @EdmsDocumentName
                strBuilder.Append("   , RegisterStatus"); // @RegisterStatus

                strBuilder.Append("   , RegisterStatusMessage"); // @RegisterStatusMessage
                
                // EdmsDocumentNo comes last here, although the registration select reads it before
                // RegisterStatus. Only the order within this statement matters, and it must match
                // the placeholder order below.
                strBuilder.Append("   , EdmsDocumentNo"); // @EdmsDocumentNo
                strBuilder.Append(") VALUES (");

                strBuilder.Append("   @RegisterDomainFileRefID");
                strBuilder.Append("   , @FileReference");
                strBuilder.Append("   , @DocumentStatus");
                strBuilder.Append("   , @DocumentIOType");
                strBuilder.Append("   , @DocumentCategory");
                strBuilder.Append("   , @DocumentSource");
                strBuilder.Append("   , @EdmsDocumentName");
                strBuilder.Append("   , @RegisterStatus");
                strBuilder.Append("   , @RegisterStatusMessage");

                // This placeholder closes the list to match EdmsDocumentNo, the last column above.
                // Moving either one alone would store values in the wrong columns.
                strBuilder.Append("   , @EdmsDocumentNo");
                strBuilder.Append(")");

                insertSql = strBuilder.ToString();

                strBuilder.Length = 0;
                strBuilder = null;
            }

            catch (Exception ex)
            {
                // Return an empty SQL string on exception
                insertSql = string.Empty;

                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return insertSql;
        }
    }
}
