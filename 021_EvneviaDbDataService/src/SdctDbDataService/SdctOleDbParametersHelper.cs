/*
 * Turns SDCT domain objects and lookup keys into OleDbParameter arrays for the statements produced
 * by SdctDbSqlBuilder. Each method adds its parameters in the same order as that class's
 * placeholders, because OleDb binds by position. Parameters are collected in an ArrayList and
 * converted to a typed array at the end. Missing values are mapped before binding:
 * DateTime.MinValue means unset and becomes DBNull or a range bound, and other properties go
 * through NullVal helpers with DBNull.Value or false as the fallback. A null domain object, a key
 * rejected by the string helper, or any exception yields a null array, with exceptions logged, so
 * callers must check for null before executing.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Reflection;
using Common.DetermineValueHelper;
using StringHelper = Common.StringHelper;
using log4net;
using DomainObjects = Evnevia.ValueObjects.DomainObjects.SDCTLoggerDO;
using LogHelper = Common.LoggerHelper;
using ExceptionHelper = Common.ExceptionHelper;

namespace Evnevia.DbDataService.SdctDbDataService
{
    public class SdctOleDbParametersHelper
    {
        #region Private Declaration

        /// <summary>
        /// Shared logger, tagged with this class through the declaring type of the static
        /// initializer.
        /// </summary>
        private static ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion Private Declaration

        #region Constructor
        /// <summary>
        /// The private constructor prevents instances; every builder is a static method.
        /// </summary>
        private SdctOleDbParametersHelper()
        {
        }
        #endregion

        #region ConstructInsertSDCTLogParams
        /// <summary>
        /// To Construct an OleDbParameter[] from a SDCTLogDO instance
        /// </summary>
        /// <param name="obj">
        /// domain object, SDCTLogDO
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructInsertSDCTLogParams(DomainObjects.SDCTLogDO obj)
        {
            try
            {
                if (obj != null)
                {
                    // 255 is just the list's initial capacity; eleven parameters are added.
                    ArrayList paramCollection = new ArrayList(255);

                    // This first parameter matches the first placeholder of
                    // BuildupInsertSDCTLogSQL, and every later Add follows that statement's column
                    // order.
                    OleDbParameter param = new OleDbParameter("@RecDatetime", OleDbType.DBTimeStamp);

                    // DateTime.MinValue marks an unset time and is stored as NULL. Any other value
                    // is sent as text with whole seconds only, so 10:15:30.750 is bound as
                    // 10:15:30. The '/' in the pattern is the current culture's date separator.
                    if (obj.LogDateTime.Equals(DateTime.MinValue))
                        param.Value = DBNull.Value;
                    else
                        param.Value = obj.LogDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    
                    paramCollection.Add(param);

                    // Text parameters are declared VarChar with size 255. Each property passes
                    // through NullVal.IfNullVal with DBNull.Value as the fallback.
                    param = new OleDbParameter("@SourceFolder", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SourceConversionFolder, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@SourceFileName", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SourceConversionFileName, DBNull.Value);
                    paramCollection.Add(param);

                    // DestFileName comes before DestFolder, as in the INSERT column list. Both are
                    // text, so swapping these two Adds would store each value in the other column
                    // without raising any error.
                    param = new OleDbParameter("@DestFileName", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationConversionFileName, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@DestFolder", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationConversionFolder, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@DisseminationFile", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DisseminationFileName, DBNull.Value);
                    paramCollection.Add(param);

                    // LogStatus is declared with size 50 rather than 255.
                    param = new OleDbParameter("@LogStatus", OleDbType.VarChar, 50);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.LogStatus, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@EmailSenderName", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.EmailSenderName, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@SenderEmailAddress", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderEmailAddress, DBNull.Value);
                    paramCollection.Add(param);

                    // The two SDCTLog flags use IfNullBoolVal with false as the fallback.
                    // Attachment flags in ConstructInsertSDCTSourceAttachmentParams use
                    // DBNull.Value instead.
                    param = new OleDbParameter("@SourceIsDigitalSigned", OleDbType.Boolean);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.SourceFileIsDigitalSigned, false);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@SourceIsEncrypted", OleDbType.Boolean);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.SourceFileIsEncrypted, false);
                    paramCollection.Add(param);

                    // Every element is an OleDbParameter, so the 'as' cast yields a typed array
                    // rather than null.
                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    // A null domain object produces no parameters at all; the caller gets null,
                    // not an empty array.
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading properties or building parameters is logged and
                // turned into a null result, not rethrown.
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructInsertSDCTLogParams

        #region ConstructInsertSDCTEmailNotificationParams
        /// <summary>
        /// To Construct an OleDbParameter[] from a SDCTEmailNotificationDO instance
        /// </summary>
        /// <param name="obj">
        /// domain object, SDCTEmailNotificationDO
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructInsertSDCTEmailNotificationParams(DomainObjects.SDCTEmailNotificationDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // SdctLogRefID is bound as Integer and ties the notification to its parent
                    // SDCTLog row. The five recipient text fields follow in the INSERT's order.
                    OleDbParameter param = new OleDbParameter("@SDCTLogRefID", OleDbType.Integer);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SdctLogRefID, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@RecipientName", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientName, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@RecipientEmailAddress", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientEmailAddress, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@RecipientOrganization", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientOrganization, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@RecipientPhoneNo", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientPhoneNo, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@RecipientFaxNo", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientFaxNo, DBNull.Value);
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructInsertSDCTEmailNotificationParams

        #region ConstructInsertSDCTLogMessageParams
        /// <summary>
        /// To Construct an OleDbParameter[] from a SDCTLogMessageDO instance
        /// </summary>
        /// <param name="obj">
        /// domain object, SDCTLogMessageDO
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructInsertSDCTLogMessageParams(DomainObjects.SDCTLogMessageDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramCollection = new ArrayList(255);

                    OleDbParameter param = new OleDbParameter("@SDCTLogRefID", OleDbType.Integer);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SDCTLogRefID, DBNull.Value);
                    paramCollection.Add(param);

                    // Declared LongVarChar with no size, so the message text is not limited to 255
                    // like the other text parameters.
                    param = new OleDbParameter("@LogMessage", OleDbType.LongVarChar);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.LogMessage, DBNull.Value);
                    paramCollection.Add(param);

                    // Uses the same unset rule and whole-second text format as @RecDatetime in
                    // ConstructInsertSDCTLogParams, and is added last to match the last
                    // placeholder.
                    param = new OleDbParameter("@MsgRecDatetime", OleDbType.DBTimeStamp);

                    if (obj.MessageLogDateTime.Equals(DateTime.MinValue))
                        param.Value = DBNull.Value;
                    else
                        param.Value = obj.MessageLogDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructInsertSDCTLogMessageParams

        #region ConstructInsertSDCTSourceAttachmentParams
        /// <summary>
        /// To Construct an OleDbParameter[] from a SDCTSourceAttachmentDO instance
        /// </summary>
        /// <param name="obj">
        /// domain object, SDCTSourceAttachmentDO
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructInsertSDCTSourceAttachmentParams(DomainObjects.SDCTSourceAttachmentDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // Order follows BuildupInsertSDCTSourceAttachmentFileSQL: parent reference,
                    // file name, status, then the three flags.
                    OleDbParameter param = new OleDbParameter("@SDCTLogRefID", OleDbType.Integer);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SDCTLogRefID, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@AttachmentFileName", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.AttachmentFileName, DBNull.Value);
                    paramCollection.Add(param);

                    // The domain property ProcessStatus feeds the AttachmentProcessStatus column.
                    param = new OleDbParameter("@AttachmentProcessStatus", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProcessStatus, DBNull.Value);
                    paramCollection.Add(param);

                    // The attachment flags use DBNull.Value as the NullVal fallback. When that
                    // fallback applies, the column is stored as NULL rather than false.
                    param = new OleDbParameter("@IsDigitalSigned", OleDbType.Boolean);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileIsDigitalSigned, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@IsEncrypted", OleDbType.Boolean);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileIsEncrypted, DBNull.Value);
                    paramCollection.Add(param);

                    param = new OleDbParameter("@IsSchemaFileType", OleDbType.Boolean);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileIsSchemaFileType, DBNull.Value);
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructInsertSDCTSourceAttachmentParams

        #region ConstructSelectSdctStatisticInfoParams
        /// <summary>  
        /// To Construct an OleDbParameter[] for Select Sdct Statistic Info Params
        /// </summary>
        /// <param name="fromDate">
        /// Date from
        /// </param>
        /// <param name="toDate">
        /// Date to
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructSelectSdctStatisticInfoParams(DateTime fromDate, DateTime toDate)
        {
            try
            {
                // With the to-bound unset, the range is opened to DateTime.MaxValue. Otherwise the
                // to-bound is moved to 23:59:59 of its own day, so a to-date at any hour includes
                // that whole day.
                if (toDate.Equals(DateTime.MinValue))
                    toDate = DateTime.MaxValue;
                else
                    toDate = DateTime.Parse(string.Format("{0} {1}", toDate.ToString("yyyy/MM/dd"), "23:59:59"));
                
                // An unset from-bound is replaced with DllVars.AccessDbMinDateValue, so the
                // query's lower bound is never NULL.
                if (fromDate.Equals(DateTime.MinValue))
                    fromDate = DllVars.AccessDbMinDateValue;
                
                ArrayList paramCollection = new ArrayList(255);

                OleDbParameter param = new OleDbParameter("@FromReceiveDateTime", OleDbType.DBTimeStamp);
                // Both bounds are sent as whole-second text. A to-date of 08:05 has already become
                // 23:59:59 of that day, so the SELECT's <= takes the whole day. A from-date keeps
                // its own time, so a from-date of 08:05 leaves out rows from earlier that morning.
                param.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(fromDate, DllVars.AccessDbMinDateValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramCollection.Add(param);

                param = new OleDbParameter("@ToReceiveDateTime", OleDbType.DBTimeStamp);
                // The to-date rewrite above formats the date and parses it back with
                // DateTime.Parse. Both steps use the current culture, so the separator written is
                // the one read back.
                param.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(toDate, DateTime.MaxValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramCollection.Add(param);

                return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
            }
            catch (Exception ex)
            {
                // There is no null guard because both arguments are value types; only an exception
                // leads to a null result.
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructSelectSdctStatisticInfoParams

        #region ConstructSelectSdctLogMsgParams
        /// <summary>  
        /// To Construct an OleDbParameter[] for Select Sdct Log Msg Params
        /// </summary>
        /// <param name="logID">
        /// the Log ID
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructSelectSdctLogMsgParams(int logID)
        {
            try
            {
                // When the string helper reports the int key as null or empty, no parameter is
                // built and null is returned.
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(logID))
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // Fills the single @LogID placeholder of BuildupSelectSdctLogMsgSQL.
                    OleDbParameter param = new OleDbParameter("@LogID", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(logID, DBNull.Value);
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructSelectSdctLogMsgParams

        #region ConstructSelectSdctSourceAttachmentInfoParams
        /// <summary>  
        /// To Construct an OleDbParameter[] for Select Sdct Source Attachment Info Params
        /// </summary>
        /// <param name="logID">
        /// the Log ID
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructSelectSdctSourceAttachmentInfoParams(int logID)
        {
            try
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(logID))
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // Same single-key parameter as ConstructSelectSdctLogMsgParams, here for
                    // BuildupSelectSdctStatisticVOSourceAttachmentFileSQL.
                    OleDbParameter param = new OleDbParameter("@LogID", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(logID, DBNull.Value);
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructSelectSdctSourceAttachmentInfoParams

        #region ConstructSelectSdctEmailNotifyInfoParams
        /// <summary>  
        /// To Construct an OleDbParameter[] for Select Sdct Email Notify Info Params
        /// </summary>
        /// <param name="logID">
        /// the Log ID
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructSelectSdctEmailNotifyInfoParams(int logID)
        {
            try
            {
                if (!StringHelper.CheckNullEmptyString.IsNullEmptyString(logID))
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // Same single-key parameter again, here for
                    // BuildupSelectSdctEmailNotifyInfoSQL.
                    OleDbParameter param = new OleDbParameter("@LogID", OleDbType.VarChar, 255);
                    param.Value = Common.DetermineValueHelper.NullVal.IfNullVal(logID, DBNull.Value);
                    paramCollection.Add(param);

                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructSelectSdctEmailNotifyInfoParams

        #region ConstructDelLogRecordParams
        /// <summary>
        /// To Construct an OleDbParameter[] from a SDCTLogDO instance
        /// </summary>
        /// <param name="obj">
        /// domain object, SDCTLogDO
        /// </param>
        /// <returns>
        /// OleDbParameter[]
        /// </returns>
        public static OleDbParameter[] ConstructDelLogRecordParams(DomainObjects.SDCTLogDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramCollection = new ArrayList(255);

                    // The only parameter. It fills @ReceiveDateTime in BuildupDelLogRecordSQL by
                    // position, so its own name plays no part in binding.
                    OleDbParameter param = new OleDbParameter("@RecDateTime", OleDbType.DBTimeStamp);
                    DateTime dt = obj.LogDateTime;
                    // An unset LogDateTime binds NULL. A '<' comparison against NULL matches no
                    // row, so the DELETE removes nothing.
                    if (obj.LogDateTime.Equals(DateTime.MinValue))
                        param.Value = DBNull.Value;
                    else
                    {
                        // Moves the cutoff to 23:59:59 of the record's day. For example, a
                        // LogDateTime at 07:40 deletes every row earlier than 23:59:59 that day,
                        // including that day's rows up to then and all earlier days.
                        dt = DateTime.Parse(string.Format("{0} {1}", dt.ToString("yyyy/MM/dd"), "23:59:59"));
                        // Bound as a DateTime value, not as the formatted text the other methods
                        // pass.
                        param.Value = dt;
                    }
                    paramCollection.Add(param);
                    return paramCollection.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);

                return null;
            }
        }
        #endregion ConstructDelLogRecordParams
    }
}
