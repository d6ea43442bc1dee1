/*
 * Produces fixed SQL text for the SDCT logging tables. It builds four parameterised INSERT
 * statements (SDCTLog, SDCTEmailNotification, SDCTLogMessage, SourceAttachmentFile), four SELECT
 * statements and one DELETE. No method takes arguments. Every value reaches the database through
 * @-prefixed placeholders, and the parameter arrays built by SdctOleDbParametersHelper add their
 * parameters in the same order as these placeholders. That order matters because OleDb binds
 * parameters by position, not by name. If building a statement throws, the method logs the
 * exception through the shared logger and returns string.Empty instead of rethrowing.
 */
using System;
using System.Text;
using System.Reflection;
using log4net;
using StringHelper = Common.StringHelper;
using LogHelper = Common.LoggerHelper;
using ExceptionHelper = Common.ExceptionHelper;
using SdctLoggerDOs = Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;

namespace Evnevia.DbDataService.SdctDbDataService
{
    public class SdctDbSqlBuilder
    {
        #region Private Declaration

        /// <summary>
        /// Logger shared by every builder. In a static field initializer, GetCurrentMethod returns
        /// the type initializer, whose DeclaringType is this class, so log entries are tagged with
        /// SdctDbSqlBuilder.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Private Declaration

        #region Constructor
        /// <summary>
        /// The private constructor prevents instances, so the builders are only reached as static
        /// calls on the class.
        /// </summary>
        private SdctDbSqlBuilder()
        {
        }
        #endregion Constructor

        #region BuildupInsertSDCTLogSQL
        /// <summary>
        /// To Build the INSERT INTO SDCTLog SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupInsertSDCTLogSQL()
        {
            // Starts as string.Empty so the success path and the catch branch share one return.
            // Callers therefore get either the full statement or an empty string, never null.
            string sInsertQuery = string.Empty;
          
            try
            {
                // 255 is only the starting capacity. This statement runs to roughly 390
                // characters, so the builder grows as the appends run.
                StringBuilder sqlBuilder = new StringBuilder(255);

                // The column list sets the order. The VALUES list below repeats it one-to-one, and
                // ConstructInsertSDCTLogParams adds its parameters in this same order. A new
                // column must go in at the same position in all three places, or values land in
                // the wrong columns.
                sqlBuilder.Append("INSERT INTO SDCTLog(");
                sqlBuilder.Append("RecDatetime");
                sqlBuilder.Append(", SourceFolder");
                sqlBuilder.Append(", SourceFileName");
                sqlBuilder.Append(", DestFileName");
                sqlBuilder.Append(", DestFolder");
                sqlBuilder.Append(", DisseminationFile");
                sqlBuilder.Append(", LogStatus");
                sqlBuilder.Append(", EmailSenderName"); //8
                sqlBuilder.Append(", SenderEmailAddress");
                sqlBuilder.Append(", SourceIsDigitalSigned");
                sqlBuilder.Append(", SourceIsEncrypted");
                // Each placeholder is its column name with an @ prefix, but only its position
                // decides which parameter fills it.
                sqlBuilder.Append(") VALUES(");
                sqlBuilder.Append("@RecDatetime");
                sqlBuilder.Append(", @SourceFolder");
                sqlBuilder.Append(", @SourceFileName");
                sqlBuilder.Append(", @DestFileName");
                sqlBuilder.Append(", @DestFolder");
                sqlBuilder.Append(", @DisseminationFile");
                sqlBuilder.Append(", @LogStatus");
                sqlBuilder.Append(", @EmailSenderName");
                sqlBuilder.Append(", @SenderEmailAddress");
                sqlBuilder.Append(", @SourceIsDigitalSigned");
                sqlBuilder.Append(", @SourceIsEncrypted");
                sqlBuilder.Append(")");

                sInsertQuery = sqlBuilder.ToString();
            }
            catch (Exception ex)
            {
                // The partial text is discarded so a caller never receives a half-built statement.
                // The method name written to the log comes from reflection on the running method.
                sInsertQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sInsertQuery;
        }
        #endregion BuildupInsertSDCTLogSQL

        #region BuildupInsertSDCTEmailNotificationSQL
        /// <summary>
        /// To Build the INSERT INTO SDCTEmailNotification SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupInsertSDCTEmailNotificationSQL()
        {
            string sInsertQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                // SDCTLogRefID holds the LogID of the parent SDCTLog row, which is why the
                // notification SELECT filters this column with @LogID.
                sqlBuilder.Append("INSERT INTO SDCTEmailNotification (");
                sqlBuilder.Append("SDCTLogRefID");
                sqlBuilder.Append(", RecipientName");
                sqlBuilder.Append(", RecipientEmailAddress");
                sqlBuilder.Append(", RecipientOrganization");
                sqlBuilder.Append(", RecipientPhoneNo");
                sqlBuilder.Append(", RecipientFaxNo");
                // Six placeholders, filled in this order by
                // ConstructInsertSDCTEmailNotificationParams: parent reference first, then the
                // five recipient fields.
                sqlBuilder.Append(") VALUES (");
                sqlBuilder.Append("@SDCTLogRefID");
                sqlBuilder.Append(", @RecipientName");
                sqlBuilder.Append(", @RecipientEmailAddress");
                sqlBuilder.Append(", @RecipientOrganization");
                sqlBuilder.Append(", @RecipientPhoneNo");
                sqlBuilder.Append(", @RecipientFaxNo");
                sqlBuilder.Append(")");

                sInsertQuery = sqlBuilder.ToString();
            }
            catch (Exception ex)
            {
                sInsertQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sInsertQuery;
        }
        #endregion BuildupInsertSDCTEmailNotificationSQL

        #region BuildupInsertSDCTLogMessageSQL
        /// <summary>
        /// To Build the INSERT INTO SDCTLogMessage SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupInsertSDCTLogMessageSQL()
        {
            string sInsertQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                // Each message row points to its parent log through SDCTLogRefID. MsgRecDatetime
                // is last here and is also the last parameter that
                // ConstructInsertSDCTLogMessageParams adds.
                sqlBuilder.Append("INSERT INTO SDCTLogMessage (");
                sqlBuilder.Append("SDCTLogRefID");
                sqlBuilder.Append(", LogMessage");
                sqlBuilder.Append(", MsgRecDatetime");
                sqlBuilder.Append(") VALUES (");
                sqlBuilder.Append("@SDCTLogRefID");
                sqlBuilder.Append(", @LogMessage");
                sqlBuilder.Append(", @MsgRecDatetime");
                sqlBuilder.Append(")");

                sInsertQuery = sqlBuilder.ToString();
            }
            catch (Exception ex)
            {
                sInsertQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sInsertQuery;
        }
        #endregion BuildupInsertSDCTLogMessageSQL

        #region BuildupInsertSDCTSourceAttachmentFileSQL
        /// <summary>
        /// To Build the INSERT INTO SourceAttachmentFile SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupInsertSDCTSourceAttachmentFileSQL()
        {
            string sInsertQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                // Unlike the other three inserts, the target table has no SDCT prefix, although
                // the method name does.
                sqlBuilder.Append("INSERT INTO SourceAttachmentFile (");
                sqlBuilder.Append("SDCTLogRefID");
                sqlBuilder.Append(", AttachmentFileName");
                sqlBuilder.Append(", AttachmentProcessStatus");
                sqlBuilder.Append(", IsDigitalSigned");
                sqlBuilder.Append(", IsEncrypted");
                // IsSchemaFileType exists only in this table. SDCTLog keeps signed and encrypted
                // flags for the source file but has no schema flag.
                sqlBuilder.Append(", IsSchemaFileType");
                sqlBuilder.Append(") VALUES (");
                sqlBuilder.Append("@SDCTLogRefID");
                sqlBuilder.Append(", @AttachmentFileName");
                sqlBuilder.Append(", @AttachmentProcessStatus");
                sqlBuilder.Append(", @IsDigitalSigned");
                sqlBuilder.Append(", @IsEncrypted");
                sqlBuilder.Append(", @IsSchemaFileType");
                sqlBuilder.Append(")");

                sInsertQuery = sqlBuilder.ToString();
            }
            catch (Exception ex)
            {
                sInsertQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sInsertQuery;
        }
        #endregion BuildupInsertSDCTSourceAttachmentFileSQL

        #region BuildupSelectSdctStatisticVOSQL
        /// <summary>  
        /// To Build the Select Sdct Statistic VO SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupSelectSdctStatisticVOSQL()
        {
            string sSelectSdctStatisticVOQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                // Statistics query over SDCTLog. ConstructSelectSdctStatisticInfoParams supplies
                // the two bounds, from first and to second, matching their order in the WHERE
                // clause.
                sqlBuilder.Append("SELECT");
                sqlBuilder.Append(" LogID");
                sqlBuilder.Append(", RecDatetime");
                sqlBuilder.Append(", SourceFolder");
                sqlBuilder.Append(", SourceFileName");
                // DestFolder comes before DestFileName here, the reverse of the INSERT order. Any
                // reader that uses column ordinals must follow this list.
                sqlBuilder.Append(", DestFolder");
                sqlBuilder.Append(", DestFileName");
                sqlBuilder.Append(", DisseminationFile");
                sqlBuilder.Append(", LogStatus");
                sqlBuilder.Append(", EmailSenderName");
                sqlBuilder.Append(", SenderEmailAddress");
                sqlBuilder.Append(", SourceIsDigitalSigned");
                sqlBuilder.Append(", SourceIsEncrypted");
                sqlBuilder.Append(" FROM SDCTLog");
                // Both bounds are inclusive. Because the parameter helper raises the to-bound to
                // 23:59:59, a row logged at 18:30 is still returned when the to-date given is
                // 09:00 on that same day.
                sqlBuilder.Append(" WHERE RecDatetime >= @FromReceiveDateTime");
                sqlBuilder.Append(" AND RecDatetime <= @ToReceiveDateTime");
                // Rows come back oldest first.
                sqlBuilder.Append(" ORDER BY RecDatetime");

                sSelectSdctStatisticVOQuery = sqlBuilder.ToString();

                // Clears the buffer after ToString has produced the result. The returned string is
                // a separate immutable object, so clearing the buffer does not change it.
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                sSelectSdctStatisticVOQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sSelectSdctStatisticVOQuery;
        }
        #endregion BuildupSelectSdctStatisticVOSQL

        #region BuildupSelectSdctLogMsgSQL
        /// <summary>  
        /// To Build the Select Sdct Log Msg SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupSelectSdctLogMsgSQL()
        {
            string sSelectSdctLogMsgQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                sqlBuilder.Append("SELECT");
                sqlBuilder.Append(" LogMsgID");
                sqlBuilder.Append(", SDCTLogRefID");
                sqlBuilder.Append(", LogMessage");
                sqlBuilder.Append(", MsgRecDateTime");
                sqlBuilder.Append(" FROM SDCTLogMessage");
                // Fetches all messages of one log entry. The caller binds the parent LogID to the
                // single @LogID placeholder.
                sqlBuilder.Append(" WHERE SDCTLogRefID = @LogID");
                // Every returned row has the same SDCTLogRefID, so this ORDER BY does not fix the
                // order of the messages among themselves.
                sqlBuilder.Append(" ORDER BY SDCTLogRefID");

                sSelectSdctLogMsgQuery = sqlBuilder.ToString();

                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                sSelectSdctLogMsgQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sSelectSdctLogMsgQuery;
        }
        #endregion BuildupSelectSdctLogMsgSQL

        #region BuildupSelectSdctStatisticVOSourceAttachmentFileSQL
        /// <summary>  
        /// To Build the Select Sdct Statistic VO Source Attachment File SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupSelectSdctStatisticVOSourceAttachmentFileSQL()
        {
            string sSelectSdctStatisticVOSourceAttachmentFileQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                sqlBuilder.Append("SELECT");
                // Reads only the ID, parent reference, file name and status. The three flag
                // columns written by the attachment INSERT are not selected.
                sqlBuilder.Append(" AttachmentID");
                sqlBuilder.Append(", SDCTLogRefID");
                sqlBuilder.Append(", AttachmentFileName");
                sqlBuilder.Append(", AttachmentProcessStatus");
                sqlBuilder.Append(" FROM SourceAttachmentFile");
                sqlBuilder.Append(" WHERE SDCTLogRefID = @LogID");
                sqlBuilder.Append(" ORDER BY SDCTLogRefID");

                sSelectSdctStatisticVOSourceAttachmentFileQuery = sqlBuilder.ToString();

                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                sSelectSdctStatisticVOSourceAttachmentFileQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sSelectSdctStatisticVOSourceAttachmentFileQuery;
        }
        #endregion BuildupSelectSdctStatisticVOSourceAttachmentFileSQL

        #region BuildupSelectSdctEmailNotifyInfoSQL
        /// <summary>  
        /// To Build the Select Sdct Email Notify Info SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupSelectSdctEmailNotifyInfoSQL()
        {
            string sSelectSdctEmailNotifyInfoQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                sqlBuilder.Append("SELECT");
                // Returns every recipient column written by BuildupInsertSDCTEmailNotificationSQL,
                // plus the row's own SDCTEmailNotifyID.
                sqlBuilder.Append(" SDCTEmailNotifyID");
                sqlBuilder.Append(", SDCTLogRefID");
                sqlBuilder.Append(", RecipientName");
                sqlBuilder.Append(", RecipientEmailAddress");
                sqlBuilder.Append(", RecipientOrganization");
                sqlBuilder.Append(", RecipientPhoneNo");
                sqlBuilder.Append(", RecipientFaxNo");
                sqlBuilder.Append(" FROM SDCTEmailNotification");
                sqlBuilder.Append(" WHERE SDCTLogRefID = @LogID");
                sqlBuilder.Append(" ORDER BY SDCTLogRefID");

                sSelectSdctEmailNotifyInfoQuery = sqlBuilder.ToString();

                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                sSelectSdctEmailNotifyInfoQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sSelectSdctEmailNotifyInfoQuery;
        }
        #endregion BuildupSelectSdctEmailNotifyInfoSQL

        #region BuildupDelLogRecordSQL
        /// <summary>  
        /// To Build the Delete Log Record SQL
        /// </summary>
        /// <returns>
        /// String Value
        /// </returns>
        public static string BuildupDelLogRecordSQL()
        {
            string sDeleteLogRecordQuery = string.Empty;

            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);

                // Deletes SDCTLog rows strictly older than the bound, and touches only SDCTLog.
                // ConstructDelLogRecordParams supplies one parameter, which fills @ReceiveDateTime
                // by position whatever its own name is. If that parameter is DBNull, the
                // comparison is unknown for every row and nothing is deleted.
                sqlBuilder.Append("Delete from SDCTLog where RecDateTime< @ReceiveDateTime ");

                sDeleteLogRecordQuery = sqlBuilder.ToString();

                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                sDeleteLogRecordQuery = string.Empty;

                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
            }

            return sDeleteLogRecordQuery;
        }
        #endregion
    }
}
