/*
 * Builds fixed, parameterised SQL text for the message-intake tables: inserts for each table,
 * statistics selects that read a message and its projects, files, destinations and messages back,
 * and a set of purges that remove rows older than a cutoff. Every builder is a static method that
 * appends fragments to a StringBuilder and returns the string; on any exception it logs through
 * the shared static log4net logger and returns an empty string instead. No builder runs the SQL;
 * callers bind the named @ parameters and execute it. The purge builders have to run in a fixed
 * order: destination messages, then destinations, then file messages, then the MessageID-keyed
 * tables through BuildupDelLogRecordSQL, and last the messages themselves. The same
 * @ReceiveDateTime value should be bound to every purge step.
 */
using System;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using log4net;
using Common.LoggerHelper;
using Common.ExceptionHelper;

namespace Evnevia.DbDataService.WmsDbDataService
{
	/// <summary>
	///	WMS DB Data service function:

	/// This class is created for building up the boilerplate SQLs, it will dealing with the following database tables:
	/// 	
	/// - IncomingEVNEVIAMessage
	/// - IncomingEVNEVIAErrorMessage
	/// - EVNEVIAProjectInfo
	/// - EVNEVIAProjectDomainFiles
	/// - EVNEVIAProjectDomainFileMsg
	/// - ProjectDomainFilesDestination
	/// - DomainDataFileDestinationMsg
	/// - EmailNotifyRecord
	///	
	/// </summary>
    
	public sealed class WmsDbSqlBuilder
	{
		#region Constructor
		/// <summary>
		/// Constructor of WmsDbSqlBuilder
		/// </summary>
		private WmsDbSqlBuilder()
		{
		}
		
		#endregion

		#region Constant(s)
		
        #endregion
		#region Member Function(s) 
        /// <summary>
        /// BuildupInsertEmailNotifyRecordSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupInsertEmailNotifyRecordSQL()
        {
            // Starts as String.Empty so the success path and the catch path share one return
            // variable, and a failure can never hand back half-built SQL.
            string insertSQL=String.Empty;
            try
            {	
                // 255 is only the starting capacity; if the appended text is longer the builder
                // grows on its own, so adding columns needs no change here.
                StringBuilder sqlBuilder=new StringBuilder(255);
                //insert 
                sqlBuilder.Append("INSERT INTO EmailNotifyRecord(");
                // EmailNotifyID is not supplied here, although the email select reads it back, so
                // its value comes from the database side.
                sqlBuilder.Append("MessageID");
                sqlBuilder.Append(", ProjectID");
                sqlBuilder.Append(", EmailDomainID");
                sqlBuilder.Append(", EmailDomainVersion");
                sqlBuilder.Append(", RecipientEmailAddress");
                sqlBuilder.Append(", RecipientName");
                sqlBuilder.Append(", RecipientOrganization");
                sqlBuilder.Append(", RecipientPhoneNo");
                sqlBuilder.Append(", RecipientFaxNo");
                // Columns and @ parameters pair up by position, and each parameter shares its
                // column's name. Adding a column means adding it to both lists in the same place
                // and binding the new parameter at every caller.
                sqlBuilder.Append(") VALUES (");
                sqlBuilder.Append("@MessageID");
                sqlBuilder.Append(", @ProjectID");
                sqlBuilder.Append(", @EmailDomainID");
                sqlBuilder.Append(", @EmailDomainVersion");
                sqlBuilder.Append(", @RecipientEmailAddress");
                sqlBuilder.Append(", @RecipientName");
                sqlBuilder.Append(", @RecipientOrganization");
                sqlBuilder.Append(", @RecipientPhoneNo");
                sqlBuilder.Append(", @RecipientFaxNo");
                sqlBuilder.Append(")");
                insertSQL=sqlBuilder.ToString();
                // ToString has already produced an independent string, so clearing and dropping
                // the builder does not change the returned SQL.
                sqlBuilder.Length=0;
                sqlBuilder=null;
                
            }
            catch(Exception ex)
            {
                // Callers can tell a failure from real SQL only because the result is empty, so an
                // empty string must be checked before execution.
                insertSQL=String.Empty;
                // The log entry carries the traced exception text and the name of the method that
                // failed, taken through reflection at run time.
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return insertSQL;
        }
		/// <summary>
		/// BuildupSelectWmsStatisticProjectEmailNotifyVOSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupSelectWmsStatisticProjectEmailNotifyVOSQL()
		{
			// Builds the select that returns every EmailNotifyRecord row for one message,
			// including the EmailNotifyID that the insert leaves to the database.
			string selectSQL=String.Empty;
            try
			{	
				StringBuilder sqlBuilder=new StringBuilder(255);
				sqlBuilder.Append("SELECT");
				sqlBuilder.Append(" EmailNotifyID");
                sqlBuilder.Append(", MessageID");
				sqlBuilder.Append(", ProjectID");
                sqlBuilder.Append(", EmailDomainID");
                sqlBuilder.Append(", EmailDomainVersion");
				sqlBuilder.Append(", RecipientEmailAddress");
				sqlBuilder.Append(", RecipientName");
                sqlBuilder.Append(", RecipientOrganization");
				sqlBuilder.Append(", RecipientPhoneNo");
				sqlBuilder.Append(", RecipientFaxNo");
				sqlBuilder.Append(" FROM EmailNotifyRecord");
				// There is no ORDER BY, so the order of several recipients of one message is
				// whatever the database returns.
				sqlBuilder.Append(" WHERE MessageID = @MessageID");
                selectSQL = sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
			}
			catch(Exception ex)
			{
				selectSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return selectSQL;
        }
        /// <summary>
        /// BuildupSelectWmsStatisticVOSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupSelectWmsStatisticVOSQL()
        {
            // Builds the statistics select over IncomingEVNEVIAMessage, with the same ten columns,
            // in the same order, that BuildupInsertIncomingEVNEVIAMessageSQL writes.
            string selectSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                sqlBuilder.Append("SELECT");
                sqlBuilder.Append(" MessageID");
                sqlBuilder.Append(", ReceiveDateTime");
                sqlBuilder.Append(", SenderName");
                sqlBuilder.Append(", SenderEmail");
                sqlBuilder.Append(", SenderTitle");
                sqlBuilder.Append(", SenderOrganization");
                sqlBuilder.Append(", SenderPhoneNo");
                sqlBuilder.Append(", SenderFaxNo");
                sqlBuilder.Append(", Status");
                sqlBuilder.Append(", MessageSubfolder");
                sqlBuilder.Append(" FROM IncomingEVNEVIAMessage");
                // Both bounds are inclusive. With From set to 08:00 and To set to 18:00 on the
                // same day, messages received at exactly 08:00 or at exactly 18:00 are both
                // returned.
                sqlBuilder.Append(" WHERE ReceiveDateTime >= @FromReceiveDateTime");
                sqlBuilder.Append(" AND ReceiveDateTime <= @ToReceiveDateTime");
                // Results come oldest first. Messages with equal ReceiveDateTime have no fixed
                // order between them.
                sqlBuilder.Append(" ORDER BY ReceiveDateTime");
                selectSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;

            }
            catch (Exception ex)
            {
                selectSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return selectSQL;

        }
        /// <summary>
        /// BuildupSelectWmsStatisticVOMsgSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupSelectWmsStatisticVOMsgSQL()
        {
            // Builds the select for the error texts recorded against one message.
            string selectSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                sqlBuilder.Append("SELECT");
                sqlBuilder.Append(" IWMsgID");
                sqlBuilder.Append(", ErrorMsg");
                sqlBuilder.Append(", MessageID");
                sqlBuilder.Append(" FROM IncomingEVNEVIAErrorMessage");
                sqlBuilder.Append(" WHERE MessageID = @MessageID");
                // IWMsgID is not written by the error insert, so ordering on it gives the order in
                // which the database assigned ids, not any order the caller set.
                sqlBuilder.Append(" ORDER BY IWMsgID");
                selectSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;

            }
            catch (Exception ex)
            {
                selectSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return selectSQL;

        }
		/// <summary>
		/// BuildupSelectWmsStatisticProjectDomainDestinationFolderMsgSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupSelectWmsStatisticProjectDomainDestinationFolderMsgSQL()
		{
			string selectSQL=String.Empty;
            try
			{	
				// Builds the select for the messages attached to one destination row of
				// ProjectDomainFilesDestination.
				StringBuilder sqlBuilder=new StringBuilder(255);
				sqlBuilder.Append("SELECT");
				sqlBuilder.Append(" DestFileMsgID");
                sqlBuilder.Append(", FileDestMsg");
                sqlBuilder.Append(", DestFileRefID");
				sqlBuilder.Append(" FROM DomainDataFileDestinationMsg");
                // The purge treats DestFileRefID as a ProjectDomainFilesDestination DestFileID, so
                // the value bound here should be a DestFileID read from the destination select.
                sqlBuilder.Append(" WHERE DestFileRefID = @DestFileRefID");
                sqlBuilder.Append(" ORDER BY DestFileMsgID");
                selectSQL = sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
			}
			catch(Exception ex)
			{
				selectSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return selectSQL;
		}
		/// <summary>
		/// BuildupSelectWmsStatisticProjectDomainDestinationFolderInfoSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupSelectWmsStatisticProjectDomainDestinationFolderInfoSQL()
		{
			string selectSQL=String.Empty;
            try
			{	
				// Builds the select for the destination rows of one domain file.
				StringBuilder sqlBuilder=new StringBuilder(255);
				sqlBuilder.Append("SELECT");
				sqlBuilder.Append(" DestFileID");
				sqlBuilder.Append(", DestinationFolder");
				sqlBuilder.Append(", HasBackendSystem");
				sqlBuilder.Append(", DestinationFileStatus");
                sqlBuilder.Append(", DestinationFileRefID");
				sqlBuilder.Append(" FROM ProjectDomainFilesDestination");
                // The column is DestinationFileRefID, but the parameter is named @DestFileRefID,
                // so callers must bind @DestFileRefID and put a domain-file FileID in it.
                sqlBuilder.Append(" WHERE DestinationFileRefID = @DestFileRefID");
                // Ordering by DestFileID lists destinations in the order the database generated
                // their ids.
                sqlBuilder.Append(" ORDER BY DestFileID");
				selectSQL = sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
			}
			catch(Exception ex)
			{
				selectSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return selectSQL;
		}
		/// <summary>
		/// BuildupSelectWmsStatisticProjectDomainDataMsgSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupSelectWmsStatisticProjectDomainDataMsgSQL()
		{
			string selectSQL=String.Empty;
            try
			{	
				// Builds the select for the processing messages recorded against one domain file.
				StringBuilder sqlBuilder=new StringBuilder(255);
				sqlBuilder.Append("SELECT");
				sqlBuilder.Append(" FileMsgID");
				sqlBuilder.Append(", FileRefID");
				sqlBuilder.Append(", FileProcessMessage");
				sqlBuilder.Append(" FROM EVNEVIAProjectDomainFileMsg");
                // @FileRefID takes an EVNEVIAProjectDomainFiles FileID, the same link the
                // file-message insert writes.
                sqlBuilder.Append(" WHERE FileRefID = @FileRefID");
                sqlBuilder.Append(" ORDER BY FileMsgID");
                selectSQL = sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
			}
			catch(Exception ex)
			{
				selectSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return selectSQL;
		}
		/// <summary>
		/// BuildupSelectWmsStatisticProjectInfoDomainDataSQL
		/// </summary>
		/// <returns>string</returns>
        public static string BuildupSelectWmsStatisticProjectInfoDomainDataSQL()
		{
			string selectSQL=String.Empty;
            try
			{	
				// This statement is well over 255 characters, so the builder grows beyond its
				// starting capacity while the text is appended.
				StringBuilder sqlBuilder=new StringBuilder(255);
				sqlBuilder.Append("SELECT");
                sqlBuilder.Append(" p.EVNEVIAProjectID");
                sqlBuilder.Append(", p.MessageID");
                sqlBuilder.Append(", p.ProjectID");
                sqlBuilder.Append(", p.ProjectName");
                sqlBuilder.Append(", pf.FileID");
                sqlBuilder.Append(", pf.DomainVersion");
                sqlBuilder.Append(", pf.DomainID");
                sqlBuilder.Append(", pf.FileName");
                sqlBuilder.Append(", pf.IsEncrypted");
                sqlBuilder.Append(", pf.IsDigitalSigned");
                sqlBuilder.Append(", pf.FileStatus");
                sqlBuilder.Append(", pf.IsDomainDataFileType");
                sqlBuilder.Append(", pf.IsSchemaFileType");
                // A LEFT JOIN keeps projects that have no files. Such a project comes back as one
                // row with every pf column NULL. A project with three files comes back as three
                // rows with its p columns repeated.
                sqlBuilder.Append(" FROM EVNEVIAProjectInfo p LEFT JOIN EVNEVIAProjectDomainFiles pf ON");
                // Files are matched on both MessageID and project row id, so a file whose
                // EVNEVIAProjectRefID points to a project of another message is not joined.
                sqlBuilder.Append(" (p.MessageID = pf.MessageID and p.EVNEVIAProjectID = pf.EVNEVIAProjectRefID)");
                sqlBuilder.Append(" WHERE p.MessageID = @MessageID");
                // Only the project id is ordered, so rows of one project stay together but the
                // order of files within a project is not fixed.
                sqlBuilder.Append(" ORDER BY p.EVNEVIAProjectID");
                selectSQL = sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
			}
			catch(Exception ex)
			{
				selectSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return selectSQL;
		}
		/// <summary>
		/// BuildupInsertIncomingEVNEVIAMessageSQL
		/// </summary>
		/// <returns>string</returns>
        public static string BuildupInsertIncomingEVNEVIAMessageSQL()
		{
			// Builds the insert for the message header row that the statistics select and every
			// purge join back to.
			string insertSQL=String.Empty;
            try
			{	
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
				sqlBuilder.Append("INSERT INTO IncomingEVNEVIAMessage(");
				// MessageID is supplied by the caller rather than generated. Child rows in every
				// other table reach their message through this value, and a child row whose
				// MessageID has no row here is never matched by the purges.
				sqlBuilder.Append("MessageID");
				sqlBuilder.Append(", ReceiveDateTime");
                sqlBuilder.Append(", SenderName");
				sqlBuilder.Append(", SenderEmail");
				sqlBuilder.Append(", SenderTitle");
				sqlBuilder.Append(", SenderOrganization");
                sqlBuilder.Append(", SenderPhoneNo");
				sqlBuilder.Append(", SenderFaxNo");
				// Status and MessageSubfolder are also read back by
				// BuildupSelectWmsStatisticVOSQL, so a column added here must be added there as
				// well.
				sqlBuilder.Append(", Status");
                sqlBuilder.Append(", MessageSubfolder");
                sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@MessageID");
				sqlBuilder.Append(", @ReceiveDateTime");
				sqlBuilder.Append(", @SenderName");
				sqlBuilder.Append(", @SenderEmail");
                sqlBuilder.Append(", @SenderTitle");
				sqlBuilder.Append(", @SenderOrganization");
				sqlBuilder.Append(", @SenderPhoneNo");
                sqlBuilder.Append(", @SenderFaxNo");
				sqlBuilder.Append(", @Status");
				sqlBuilder.Append(", @MessageSubfolder");
				sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return insertSQL;
		}
		/// <summary>
		/// BuildupInsertEVNEVIAProjectDomainFilesSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupInsertEVNEVIAProjectDomainFilesSQL()
		{
			// Builds the insert for one domain file of a project. The generated FileID of this row
			// is what the file-message and destination inserts refer to.
			string insertSQL=String.Empty;
            try
			{	
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
                sqlBuilder.Append("INSERT INTO EVNEVIAProjectDomainFiles(");
				// No FileID is inserted, so the file id is produced by the database; later rows in
				// EVNEVIAProjectDomainFileMsg and ProjectDomainFilesDestination refer to that
				// generated value.
				sqlBuilder.Append("MessageID");
				// EVNEVIAProjectRefID should hold the EVNEVIAProjectID of the EVNEVIAProjectInfo row for
				// the same MessageID, otherwise the statistics join will not attach this file to
				// its project.
				sqlBuilder.Append(", EVNEVIAProjectRefID");
				sqlBuilder.Append(", DomainVersion");
				sqlBuilder.Append(", DomainID");
                sqlBuilder.Append(", FileName");
                // IsEncrypted, IsDigitalSigned, IsDomainDataFileType and IsSchemaFileType are
                // separate columns and are returned one by one by the project/file statistics
                // select.
                sqlBuilder.Append(", IsEncrypted");
				sqlBuilder.Append(", IsDigitalSigned");
				sqlBuilder.Append(", FileStatus");
				sqlBuilder.Append(", IsDomainDataFileType");
                sqlBuilder.Append(", IsSchemaFileType");
                sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@MessageID");
				sqlBuilder.Append(", @EVNEVIAProjectRefID");
				sqlBuilder.Append(", @DomainVersion");
				sqlBuilder.Append(", @DomainID");
				sqlBuilder.Append(", @FileName");
                sqlBuilder.Append(", @IsEncrypted");
				sqlBuilder.Append(", @IsDigitalSigned");
				sqlBuilder.Append(", @FileStatus");
                sqlBuilder.Append(", @IsDomainDataFileType");
				sqlBuilder.Append(", @IsSchemaFileType");
                sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
			}
			return insertSQL;
		}
		/// <summary>
        /// BuildupInsertEVNEVIAProjectDomainFileMsgSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupInsertEVNEVIAProjectDomainFileMsgSQL()
		{
			// Builds the insert for one processing message of a domain file. It takes two
			// parameters, @FileRefID and @FileProcessMessage.
			string insertSQL=String.Empty;
            try
			{	
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
				sqlBuilder.Append("INSERT INTO EVNEVIAProjectDomainFileMsg(");
				// FileRefID carries a EVNEVIAProjectDomainFiles FileID; the statistics and purge
				// queries both match on that link.
				sqlBuilder.Append("FileRefID");
                sqlBuilder.Append(", FileProcessMessage");
				sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@FileRefID");
                sqlBuilder.Append(", @FileProcessMessage");
                sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), ((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
			return insertSQL;
		}

		#endregion

		#region Default Message Dao

        /// <summary>
        /// BuildupInsertIncomingEVNEVIAErrorMessageSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupInsertIncomingEVNEVIAErrorMessageSQL()
        {
            string insertSQL = String.Empty;
            try
            {
                // Builds the insert for one error text of a message. The row is keyed only by
                // MessageID, so a message can collect any number of error rows.
                StringBuilder sqlBuilder = new StringBuilder(255);
                //insert 
                sqlBuilder.Append("INSERT INTO IncomingEVNEVIAErrorMessage(");
                // IWMsgID is not inserted, and the error select orders by it, so rows read back in
                // the order the database assigned ids.
                sqlBuilder.Append("ErrorMsg");
                sqlBuilder.Append(", MessageID");
                sqlBuilder.Append(") VALUES (");
                sqlBuilder.Append("@ErrorMsg");
                sqlBuilder.Append(", @MessageID");
                sqlBuilder.Append(")");
                insertSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;

            }
            catch (Exception ex)
            {
                insertSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return insertSQL;
        }

		#endregion


    	#region Project Domain File Info Dao
		/// <summary>
		/// BuildupInsertEVNEVIAProjectInfoSQL
		/// </summary>
		/// <returns>string</returns>
        public static string BuildupInsertEVNEVIAProjectInfoSQL()
		{
			string insertSQL=String.Empty;
            try
			{	
				// Builds the insert for one project of a message. It has to run before the
				// domain-file inserts for that project, because they need its generated
				// EVNEVIAProjectID.
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
                sqlBuilder.Append("INSERT INTO EVNEVIAProjectInfo(");
				// EVNEVIAProjectID is not inserted and is produced by the database; domain files for
				// this project must be inserted after it so they can refer to that value.
				sqlBuilder.Append("MessageID");
				sqlBuilder.Append(", ProjectID");
                sqlBuilder.Append(", ProjectName");
                sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@MessageID");
				sqlBuilder.Append(", @ProjectID");
                sqlBuilder.Append(", @ProjectName");
                sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), ((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
			return insertSQL;
		}
    	#endregion
		#region Project Domain File Destination Info Dao
		/// <summary>
		/// BuildupInsertProjectDomainFilesDestinationSQL
		/// </summary>
		/// <returns>string</returns>
        public static string BuildupInsertProjectDomainFilesDestinationSQL()
		{
			string insertSQL=String.Empty;
            try
			{	
				// Builds the insert for one destination of a domain file. Its generated DestFileID
				// is the value that destination messages carry in DestFileRefID.
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
                sqlBuilder.Append("INSERT INTO ProjectDomainFilesDestination(");
				sqlBuilder.Append("DestinationFolder");
				// HasBackendSystem and DestinationFileStatus are returned unchanged by the
				// destination select, so both lists must stay aligned when columns change.
				sqlBuilder.Append(", HasBackendSystem");
				sqlBuilder.Append(", DestinationFileStatus");
                // DestinationFileRefID links to a EVNEVIAProjectDomainFiles FileID, and the
                // destination purge finds rows only through that link.
                sqlBuilder.Append(", DestinationFileRefID");
                sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@DestinationFolder");
				sqlBuilder.Append(", @HasBackendSystem");
				sqlBuilder.Append(", @DestinationFileStatus");
                sqlBuilder.Append(", @DestinationFileRefID");
				sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), ((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
			return insertSQL;
		}

		#endregion
		#region Project Domain File Destination Msg Dao
		/// <summary>
        /// BuildupInsertDomainDataFileDestinationMsgSQL
		/// </summary>
		/// <returns>string</returns>
		public static string BuildupInsertDomainDataFileDestinationMsgSQL()
		{
			string insertSQL=String.Empty;
            try
			{	
				// Builds the insert for one message of a destination. The purge reaches these rows
				// only by matching DestFileRefID against ProjectDomainFilesDestination.DestFileID.
				StringBuilder sqlBuilder=new StringBuilder(255);
				//insert 
				sqlBuilder.Append("INSERT INTO DomainDataFileDestinationMsg(");
				sqlBuilder.Append("FileDestMsg");
				sqlBuilder.Append(", DestFileRefID");
				sqlBuilder.Append(") VALUES (");
				sqlBuilder.Append("@FileDestMsg");
				sqlBuilder.Append(", @DestFileRefID");
				sqlBuilder.Append(")");
				insertSQL=sqlBuilder.ToString();
				sqlBuilder.Length=0;
				sqlBuilder=null;
				
			}
			catch(Exception ex)
			{
				insertSQL=String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), ((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
			return insertSQL;
        }

        #endregion

        #region AncillaryTask
        /// <summary>
        /// BuildupDelLogRecordSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupDelLogRecordSQL(string tableName)
        {
            // Deletes, from a caller-named table, every row whose MessageID belongs to a message
            // received before the cutoff. It works for any table with a MessageID column.
            string deleteSQL = String.Empty;
            try
            {
                // A null name, or one with any character other than letters, digits, underscore,
                // dot or square brackets, is refused. For example, "dbo.EmailNotifyRecord" and
                // "[EmailNotifyRecord]" pass. "Email Notify" (it has a space) and an empty string
                // (the + needs at least one character) do not.
                if (tableName == null || !Regex.IsMatch(tableName, @"^[A-Za-z0-9_\.\[\]]+$"))
                {
                    // A refused name returns an empty string straight from inside the try, so
                    // nothing is logged for it. The empty result is the only sign that the name
                    // was rejected.
                    return String.Empty;
                }
                StringBuilder sqlBuilder = new StringBuilder(255);
                // The table name is the only value joined into the text; the cutoff stays the
                // @ReceiveDateTime parameter.
                sqlBuilder.Append("Delete from " + tableName + " where MessageID in ");
                sqlBuilder.Append("(");
                // This subquery needs the IncomingEVNEVIAMessage rows, so the call must run before
                // the message purge. If the table named is EVNEVIAProjectDomainFiles, it must also
                // run after the file-message and destination purges, which join through the file
                // rows.
                sqlBuilder.Append("select MessageID  from IncomingEVNEVIAMessage where ReceiveDateTime< @ReceiveDateTime");
                sqlBuilder.Append(")");
                deleteSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                deleteSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return deleteSQL;
        }

        /// <summary>
        /// BuildupDelLogDomainDataFileDestinationMsgSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupDelLogDomainDataFileDestinationMsgSQL()
        {
            // Builds the purge for DomainDataFileDestinationMsg; the first step of the purge
            // order.
            string insertSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                // DomainDataFileDestinationMsg rows reach their message only through
                // ProjectDomainFilesDestination and EVNEVIAProjectDomainFiles, so this statement must
                // run before those parent rows are purged; once they are gone the join finds
                // nothing and the messages are left behind.
                sqlBuilder.Append("Delete from DomainDataFileDestinationMsg where DestFileRefID in ");
                sqlBuilder.Append("( ");
                // The comma-separated tables are an inner join, so only destinations reached
                // through an existing file and an existing message are matched. Messages of files
                // that have no destination rows are untouched.
                sqlBuilder.Append("  select pdfdest.DestFileID from ");
                sqlBuilder.Append("    IncomingEVNEVIAMessage msg , ");
                sqlBuilder.Append("    EVNEVIAProjectDomainFiles pdf, ");
                sqlBuilder.Append("    ProjectDomainFilesDestination pdfdest ");
                sqlBuilder.Append("  where msg.MessageID = pdf.MessageID ");
                sqlBuilder.Append("  and pdf.FileID = pdfdest.DestinationFileRefID  ");
                // The cutoff is strict. A message received exactly at @ReceiveDateTime is kept
                // along with all its rows, unlike the inclusive bounds of the statistics select.
                sqlBuilder.Append("  and msg.ReceiveDateTime< @ReceiveDateTime ");
                sqlBuilder.Append(")");
                insertSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                insertSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return insertSQL;
        }
        /// <summary>
        /// BuildupDelLogProjectDomainFilesDestinationMsgSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupDelLogProjectDomainFilesDestinationMsgSQL()
        {
            // Builds the purge for ProjectDomainFilesDestination, matching destination rows whose
            // DestinationFileRefID is a FileID of an old message.
            string insertSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                // Must run after the destination-message purge, which relies on these rows to find
                // its targets, and before EVNEVIAProjectDomainFiles is purged, since the file rows
                // are needed to reach the message.
                sqlBuilder.Append("Delete from ProjectDomainFilesDestination where DestinationFileRefID in ");
                sqlBuilder.Append("( ");
                // Files of old messages are found by the same inner join as in the file-message
                // purge, so both steps remove rows for exactly the same set of files.
                sqlBuilder.Append("  select pdf.FileID from ");
                sqlBuilder.Append("    IncomingEVNEVIAMessage msg , ");
                sqlBuilder.Append("    EVNEVIAProjectDomainFiles pdf ");
                sqlBuilder.Append("  where msg.MessageID = pdf.MessageID ");
                sqlBuilder.Append("  and msg.ReceiveDateTime< @ReceiveDateTime ");
                sqlBuilder.Append(")");
                insertSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                insertSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return insertSQL;
        }

        /// <summary>
        /// BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupDelLogEVNEVIAProjectDomainFileMsgMsgSQL()
        {
            // Builds the purge for EVNEVIAProjectDomainFileMsg. Its result does not depend on the
            // destination purges, so it may run before or after them, but not after the file rows
            // are gone.
            string insertSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                // Must run before EVNEVIAProjectDomainFiles is purged, because FileRefID is matched
                // against pdf.FileID and the join through the file table is the only link back to
                // the message's receive date.
                sqlBuilder.Append("Delete from EVNEVIAProjectDomainFileMsg where FileRefID in ");
                sqlBuilder.Append("( ");
                sqlBuilder.Append("  select pdf.FileID from ");
                sqlBuilder.Append("    IncomingEVNEVIAMessage msg , ");
                sqlBuilder.Append("    EVNEVIAProjectDomainFiles pdf ");
                sqlBuilder.Append("  where msg.MessageID = pdf.MessageID ");
                // Binding a later cutoff here than in the final message purge would leave file
                // messages of messages the final step then deletes. Binding an earlier one would
                // leave rows that no later run can reach.
                sqlBuilder.Append("  and msg.ReceiveDateTime< @ReceiveDateTime ");
                sqlBuilder.Append(")");
                insertSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                insertSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return insertSQL;
        }
        /// <summary>
        /// BuildupDelLogIncomingEVNEVIAMessageMsgSQL
        /// </summary>
        /// <returns>string</returns>
        public static string BuildupDelLogIncomingEVNEVIAMessageMsgSQL()
        {
            // Builds the final purge step, removing the message headers themselves.
            string selectSQL = String.Empty;
            try
            {
                StringBuilder sqlBuilder = new StringBuilder(255);
                // This is the last step of a purge: every child purge above finds its rows by
                // joining back to IncomingEVNEVIAMessage on ReceiveDateTime, so deleting messages
                // first would orphan their dependent rows permanently.
                sqlBuilder.Append("Delete from IncomingEVNEVIAMessage where ReceiveDateTime< @ReceiveDateTime ");
                selectSQL = sqlBuilder.ToString();
                sqlBuilder.Length = 0;
                sqlBuilder = null;
            }
            catch (Exception ex)
            {
                // As in every builder, an exception yields an empty string. A caller running the
                // purge sequence should stop on it rather than go on to later steps with a step
                // missing.
                selectSQL = String.Empty;
                Log4NetHelper.WriteExceptionLog(iLog,ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),((MethodInfo)MethodInfo.GetCurrentMethod()).Name);
            }
            return selectSQL;
        }

        #endregion

        #region Member Variable(s)
        /// <summary>
        /// iLog
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
