/*
 * Turns query arguments and domain objects into ordered arrays of OleDbParameter for the data
 * access layer's select, insert and delete statements. Each static method builds its parameters in
 * an ArrayList and copies the list to a typed array. Values are filled through the shared NullVal
 * helpers, with DBNull.Value as the fallback for text and ids and false for flags. Beyond the
 * static logger, nothing is shared between calls, so the methods can be called in any order. Every
 * method catches any exception, logs it under its own name and returns null. Thirteen of the
 * seventeen methods also return null for a null or empty input, so callers must check for null
 * before binding.
 */
#region Using Directives
using System;
using System.Reflection;
using System.Collections;
using System.Data.OleDb;
using Evnevia.ValueObjects.DomainObjects;
#endregion

namespace Evnevia.DbDataService.WebtDbDataService
{
    /// <summary>
    /// Used to construct OleDb Parameters for each DAL Operations.
    /// </summary>
    public sealed class WebtOleDbParametersHelper
    {
        #region 变量定义

        /// <summary>
        /// 记录日志
        /// </summary>
        private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region Constructor Method(s)
        /// <summary>
        /// Initializes a new instance of the <see cref="WebtOleDbParametersHelper"/> class.
        /// </summary>
        private WebtOleDbParametersHelper() { }
        #endregion

        #region 构造独立功能的OLEDB OleDbParameter对象数组集
        /// <summary>
        /// 构造独立功能GetStatisticInfoForPeriodTime的SQL参数数组
        /// </summary>
        /// <param name="fromDate">开始时间</param>
        /// <param name="toDate">结束时间</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticInfoParams(DateTime fromDate, DateTime toDate)
        {
            // Builds the two timestamp bounds of a receive-time range. A default DateTime
            // (MinValue) on either side means that bound is open. The returned array always has
            // exactly two entries, start first and end second.
            try
            {
                // When no end bound is given the range is left open at the top with
                // DateTime.MaxValue, whether or not a start bound is given.
                if (toDate.Equals(DateTime.MinValue))
                {
                    toDate = DateTime.MaxValue;
                }
                else
                {
                    // A given end date is widened to the last second of its day, whatever time it
                    // carried. For example, 08:15:00 and 17:40:12 on the same day both become
                    // 23:59:59 of that day. The round trip formats the date part and then parses
                    // the rebuilt text, so both steps use the current culture.
                    toDate = DateTime.Parse(string.Format("{0} {1}", toDate.ToString("yyyy/MM/dd"), "23:59:59"));
                }
                // A missing start bound is replaced by DllVars.AccessDbMinDateValue here, before
                // the parameter is built, so DateTime.MinValue itself is never formatted into the
                // start value.
                if (fromDate.Equals(DateTime.MinValue))
                {
                    fromDate = DllVars.AccessDbMinDateValue;
                }
                // The 255 passed to ArrayList is only its starting capacity. The array returned
                // below holds exactly the parameters added, which is two in this method.
                ArrayList paramList = new ArrayList(255);
                // The OleDb provider binds parameters of a text command by position, not by the @
                // name. The start bound must therefore be added before the end bound, matching the
                // order of the placeholders in the query.
                OleDbParameter objParam = new OleDbParameter("@FromReceiveDateTime", OleDbType.DBTimeStamp);
                // Although the parameter is typed DBTimeStamp, the value is a string formatted as
                // yyyy/MM/dd HH:mm:ss, so seconds are kept and fractions of a second are dropped.
                // IfNullDateTimeVal is given the same AccessDbMinDateValue default used above.
                objParam.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(fromDate, DllVars.AccessDbMinDateValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramList.Add(objParam);
                objParam = new OleDbParameter("@ToReceiveDateTime", OleDbType.DBTimeStamp);
                // When no end bound was given, this formats DateTime.MaxValue, which is cut to
                // whole seconds by the same pattern. Otherwise it formats the 23:59:59 value built
                // above.
                objParam.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(toDate, DateTime.MaxValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramList.Add(objParam);
                // ToArray with an element type returns an Array whose runtime type is
                // OleDbParameter[]. The as cast recovers that typed array.
                return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
            }
            catch (Exception ex)
            {
                // Any exception is swallowed here, including DateTime.Parse rejecting the rebuilt
                // end-of-day text. The exception is written to the class logger together with this
                // method's name, which MethodBase.GetCurrentMethod supplies.
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                // Callers cannot tell a failure from any other null result, so a null here must be
                // handled before the array is attached to a command.
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能GetStatisticVOMsgForPeriodTime的SQL参数数组
        /// </summary>
        /// <param name="messageId">消息ID</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticVOMsgParams(string messageId)
        {
            // Builds the single @MessageID parameter for the message statistics lookup. A null or
            // empty messageId yields no array at all rather than an array carrying DBNull.
            try
            {
                // The check comes first, so a blank id never reaches parameter construction, and
                // the caller gets null instead of a query that matches on an empty id.
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    // The id is bound as VarChar with size 255, the same size used for every
                    // message id parameter in this class.
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                // Reached only when messageId fails the null-or-empty check. This gives the same
                // null a caller sees after an exception.
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能GetStatisticWebtStatisticProjectInfo的SQL参数数组
        /// </summary>
        /// <param name="messageId">消息ID</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticProjectInfoParams(string messageId)
        {
            // Builds the same single @MessageID parameter, with the same null result for a null or
            // empty id, as ConstructSelectWebtStatisticVOMsgParams. The two methods are
            // independent, so a change to one does not reach the other.
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能GetStatisticWebtStatisticProjectRecipientInfo的SQL参数数组
        /// </summary>
        /// <param name="messageId">消息ID</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticProjectRecipientInfoParams(string messageId)
        {
            // This is a third independent copy of the @MessageID builder, used for the recipient
            // lookup. It follows the same rules: a non-empty id gives a one-element array, and a
            // null or empty id gives null.
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能InsertIncomingEVNEVIAErrorMessage的SQL参数数组
        /// </summary>
        /// <param name="obj">IncomingEVNEVIAErrorMessageDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertIncomingEVNEVIAErrorMessageParams(IncomingEVNEVIAErrorMessageDO obj)
        {
            // Builds the two parameters for storing an error message against a message id. The
            // order is @ErrorMsg first and @MessageID second, and because binding is positional
            // this must match the placeholder order in the insert text.
            try
            {
                // A null object yields null rather than an empty array, so callers cannot run the
                // insert with no values.
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    // The error text is typed LongVarChar with no size, unlike the 255-sized
                    // VarChar used for the message id.
                    OleDbParameter objParam = new OleDbParameter("@ErrorMsg", OleDbType.LongVarChar);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ErrorMessage, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// ConstructSelectWebtStatisticDomainDataFileMsgParams
        /// </summary>
        /// <param name="fileID">FileID</param>
        /// <returns> OleDbParameter[]</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticDomainDataFileMsgParams(long fileID)
        {
            // Builds the one @FileRefID parameter for a domain data file lookup. This method has
            // no guard, so zero and negative ids are passed on as they are.
            try
            {
                ArrayList paramList = new ArrayList(255);
                // OleDbType.Integer is a 32-bit signed type, so fileID values outside the Int32
                // range cannot be represented by this parameter's declared type.
                OleDbParameter objParam = new OleDbParameter("@FileRefID", OleDbType.Integer);
                objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(fileID, DBNull.Value);
                paramList.Add(objParam);
                return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// ConstructSelectWebtStatisticDomainDataFileEdmsReferenceMsgParams
        /// </summary>
        /// <param name="edmsReferenceMapperID">EdmsReferenceMapperID</param>
        /// <returns>OleDbParameter[]</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticDomainDataFileEdmsReferenceMsgParams(long edmsReferenceMapperID)
        {
            // Builds the single @EdmsReferenceMapperID parameter. Like the other long-based
            // builders it has no guard, so any id, including zero or a negative number, is handed
            // to IfNullVal and bound as a 32-bit Integer.
            try
            {
                ArrayList paramList = new ArrayList(255);
                OleDbParameter objParam = new OleDbParameter("@EdmsReferenceMapperID", OleDbType.Integer);
                objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(edmsReferenceMapperID, DBNull.Value);
                paramList.Add(objParam);
                return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// ConstructSelectWebtStatisticDomainFilesRegisterInfo
        /// </summary>
        /// <param name="FileRefID">FileRefID</param>
        /// <returns>OleDbParameter[]</returns>
        public static OleDbParameter[] ConstructSelectWebtStatisticDomainFilesRegisterInfoParams(long FileRefID)
        {
            // Builds the same one-entry @FileRefID array as
            // ConstructSelectWebtStatisticDomainDataFileMsgParams, this time for the
            // files-register lookup. It takes its id from the FileRefID argument under the same
            // rules.
            try
            {
                ArrayList paramList = new ArrayList(255);
                OleDbParameter objParam = new OleDbParameter("@FileRefID", OleDbType.Integer);
                objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(FileRefID, DBNull.Value);
                paramList.Add(objParam);
                return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// 构造独立功能InsertEVNEVIAProjectDomainFileMsgParams的SQL参数数组
        /// </summary>
        /// <param name="obj">EVNEVIAProjectDomainFileMsgDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectDomainFileMsgParams(EVNEVIAProjectDomainFileMsgDO obj)
        {
            // Builds the @FileRefID and @FileProcessMessage pair, in that order, for a file
            // processing message insert.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@FileRefID", OleDbType.Integer);
                    // obj.FileRefID goes straight through IfNullVal. It gets no greater-than-zero
                    // test of the kind that ConstructInsertProjectDomainFilesRegister and
                    // ConstructInsertEVNEVIAProjectDomainFilesParams apply to their reference ids.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileRefID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@FileProcessMessage", OleDbType.LongVarChar);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileProcessMessage, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// 构造独立功能InsertEmailNotifyRecordParams的SQL参数数组
        /// </summary>
        /// <param name="obj">EmailNotifyRecordDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertEmailNotifyRecordParams(EmailNotifyRecordDO obj)
        {
            // Builds nine VarChar(255) parameters for an e-mail notification record, in a fixed
            // order from MessageID to RecipientFaxNo. A field added to the insert must be added
            // here at the same position as its placeholder, or every later value shifts into the
            // wrong column.
            try
            {
                // A null record returns null, and no partial array is ever produced.
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@ProjectID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@EmailDomainID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.EmailDomainID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@EmailDomainVersion", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.EmailDomainVersion, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@RecipientEmailAddress", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientEmailAddress, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@RecipientName", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientName, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@RecipientOrganization", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientOrganization, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@RecipientPhoneNo", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientPhoneNo, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@RecipientFaxNo", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientFaxNo, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// 构造独立功能InsertProjectDomainFilesDestinationParams的SQL参数数组
        /// </summary>
        /// <param name="obj">ProjectDomainFilesDestinationDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertProjectDomainFilesDestinationParams(ProjectDomainFilesDestinationDO obj)
        {
            // Builds four parameters of mixed types for a file destination row: folder text, a
            // Boolean flag, a status and an integer reference.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@DestinationFolder", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFolder, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@HasBackendSystem", OleDbType.Boolean);
                    // The flag goes through IfNullBoolVal with false as the fallback, not
                    // DBNull.Value as the text fields use.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.HasBackendSystem, false);
                    paramList.Add(objParam);
                    // The status is bound as VarChar with size 50. Status parameters in this class
                    // use 50, where names and ids use 255.
                    objParam = new OleDbParameter("@DestinationFileStatus", OleDbType.VarChar, 50);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFileStatus, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@DestinationFileRefID", OleDbType.Integer);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFileRefID, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// 构造独立功能InsertDomainDataFileDestinationMsgParams的SQL参数数组
        /// </summary>
        /// <param name="obj">DomainDataFileDestinationMsgDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertDomainDataFileDestinationMsgParams(DomainDataFileDestinationMsgDO obj)
        {
            // Builds two parameters for a destination message: the LongVarChar message text first,
            // then the integer @DestFileRefID. This is the reverse of the id-then-text order in
            // ConstructInsertEVNEVIAProjectDomainFileMsgParams, so each must match its own
            // statement's placeholder order.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@FileDestMsg", OleDbType.LongVarChar);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileDestMsg, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@DestFileRefID", OleDbType.Integer);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestFileRefID, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能InsertEVNEVIAProjectInfo的SQL参数数组
        /// </summary>
        /// <param name="obj">EVNEVIAProjectInfoDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectInfoParams(EVNEVIAProjectInfoDO obj)
        {
            // Builds three VarChar(255) parameters, message id, project id and project name, for a
            // project info insert. A null object gives null.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@ProjectID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@ProjectName", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectName, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// 构造独立功能InsertEVNEVIAProjectDomainFilesRegister的SQL参数数组
        /// </summary>
        /// <param name="obj">WebtEdmsReferenceDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertProjectDomainFilesRegister(WebtEdmsReferenceDO obj)
        {
            // Builds the ten parameters of a register row from a WebtEdmsReferenceDO. Some values
            // are derived rather than copied: the file reference is joined from two parts, and the
            // register status is computed from the status message.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = null;

                    objParam = new OleDbParameter("@RegisterDomainFileRefID", OleDbType.Integer);
                    // Only a positive EdmsFileReferenceID is sent as a number. Zero or a negative
                    // value such as -1 becomes DBNull.Value, so the reference column is left
                    // without a value.
                    if (obj.EdmsFileReferenceID > 0)
                    {
                        objParam.Value = obj.EdmsFileReferenceID;
                    }
                    else
                    {
                        objParam.Value = DBNull.Value;
                    }
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@FileReference", OleDbType.LongVarChar, 255);
                    // Joins the prefix and the file reference with a single space; a prefix "AB"
                    // and a reference "12" give "AB 12". string.Format always returns a string, so
                    // when both parts are null the value is a single space, not null.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        string.Format("{0} {1}", obj.EdmsReferenceMapperPrefixRef, obj.EdmsReferenceMapperFileRef),
                        DBNull.Value);
                    paramList.Add(objParam);

                    // The document status, I/O type, category, source and name are copied
                    // one-to-one from the mapper fields. Each gets DBNull.Value as its IfNullVal
                    // fallback.
                    objParam = new OleDbParameter("@DocumentStatus", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocStatus,
                        DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@DocumentIOType", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocIOType,
                        DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@DocumentCategory", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocCategory,
                        DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@DocumentSource", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocSource,
                        DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@EdmsDocumentName", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocumentName,
                        DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@RegisterStatus", OleDbType.VarChar, 255);
                    // Register status is derived, not copied: any status message marks the row
                    // Error, and an empty or null message marks it Nil.
                    if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(obj.RegisterStatusMessage))
                    {
                        // Calling ToString on an enum member yields the member's name, so the
                        // stored text is the literal name Error.
                        objParam.Value = DisseminateValidationManager.ValueObjects.ValueObjectStatus.Error.ToString();
                    }
                    else
                    {
                        // Likewise, an empty or null message stores the literal name Nil.
                        objParam.Value = DisseminateValidationManager.ValueObjects.ValueObjectStatus.Nil.ToString();
                    }
                    paramList.Add(objParam);

                    // The status message is still stored on its own so the reason for an Error
                    // status can be read back.
                    objParam = new OleDbParameter("@RegisterStatusMessage", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.RegisterStatusMessage,
                        DBNull.Value);
                    paramList.Add(objParam);

                    // EdmsDocumentNo is added last, after the status pair, so its placeholder must
                    // also come last in the insert text.
                    objParam = new OleDbParameter("@EdmsDocumentNo", OleDbType.LongVarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(
                        obj.EdmsReferenceMapperDocumentNo,
                        DBNull.Value);
                    paramList.Add(objParam);

                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能InsertEVNEVIAProjectDomainFiles的SQL参数数组
        /// </summary>
        /// <param name="obj">EVNEVIAProjectDomainFilesDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectDomainFilesParams(EVNEVIAProjectDomainFilesDO obj)
        {
            // Builds the eleven parameters of a project domain file row. The values include one
            // reference id that is sent only when positive, a file extension derived from the file
            // name, a status turned into text and four Boolean flags.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@EVNEVIAProjectRefID", OleDbType.Integer);
                    // As in the register builder, only a positive project reference id is sent;
                    // zero or a negative id is bound as DBNull.Value.
                    if (obj.EVNEVIAProjectRefID > 0)
                    {
                        objParam.Value = obj.EVNEVIAProjectRefID;
                    }
                    else
                    {
                        objParam.Value = DBNull.Value;
                    }
                    paramList.Add(objParam);

                    objParam = new OleDbParameter("@DomainID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DomainID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@DomainVersion", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DomainVersion, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@FileExtension", OleDbType.VarChar, 255);
                    // The extension is not stored on the object. It is worked out from
                    // obj.FileName by FileTool.ExtractFileExtensionName and bound ahead of the
                    // file name itself.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(Common.FileHelper.FileTool.ExtractFileExtensionName(obj.FileName), DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@FileName", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileName, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@IsEncrypted", OleDbType.Boolean);
                    // The four flags, IsEncrypted, IsDigitalSigned, IsDomainDataFileType and
                    // IsSchemaFileType, each go through IfNullBoolVal with false as the fallback.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsEncrypted, false);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@IsDigitalSigned", OleDbType.Boolean);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsDigitalSigned, false);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@FileStatus", OleDbType.VarChar, 50);
                    // FileStatus is converted with ToString before IfNullVal sees it, so the
                    // column receives its string form in a VarChar sized 50.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileStatus.ToString(), DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@IsDomainDataFileType", OleDbType.Boolean);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsDomainDataFileType, false);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@IsSchemaFileType", OleDbType.Boolean);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsSchemaFileType, false);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能InsertIncomingEVNEVIAMessage的SQL参数数组
        /// </summary>
        /// <param name="obj">IncomingEVNEVIAMessageDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructInsertIncomingEVNEVIAMessageParams(IncomingEVNEVIAMessageDO obj)
        {
            // Builds ten parameters for an incoming message: the message id, the receive time, six
            // sender fields, a status and the message subfolder.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@ReceiveDateTime", OleDbType.DBTimeStamp);
                    // A ReceiveDateTime equal to DateTime.MinValue is treated as not set and is
                    // sent as DBNull.Value. Any other time goes out as a yyyy/MM/dd HH:mm:ss
                    // string, so a time with milliseconds keeps only whole seconds.
                    if (obj.ReceiveDateTime.Equals(DateTime.MinValue))
                    {
                        objParam.Value = DBNull.Value;
                    }
                    else
                    {
                        objParam.Value = obj.ReceiveDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    }
                    paramList.Add(objParam);
                    // The six sender fields are all VarChar(255), each with DBNull.Value as the
                    // IfNullVal fallback, and they are bound in the order the insert expects.
                    objParam = new OleDbParameter("@SenderName", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderName, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@SenderEmail", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderEmail, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@SenderTitle", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderTitle, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@SenderOrganization", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderOrganization, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@SenderPhoneNo", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderPhoneNo, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@SenderFaxNo", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderFaxNo, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@Status ", OleDbType.VarChar, 50);
                    // The status is bound as VarChar with size 50, the same size as the other
                    // status parameters in this class.
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.Status, DBNull.Value);
                    paramList.Add(objParam);
                    objParam = new OleDbParameter("@MessageSubfolder", OleDbType.VarChar, 255);
                    objParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageSubfolder, DBNull.Value);
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        /// <summary>
        /// 构造独立功能DelLogRecord的SQL参数数组
        /// </summary>
        /// <param name="obj">IncomingEVNEVIAMessageDO</param>
        /// <returns>OLE DB Parameter Array</returns>
        public static OleDbParameter[] ConstructDelLogRecordParams(IncomingEVNEVIAMessageDO obj)
        {
            // Builds the one cutoff parameter used to delete log records by receive time. Only
            // obj.ReceiveDateTime is read from the object.
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter objParam = new OleDbParameter("@ReceiveDateTime", OleDbType.DBTimeStamp);
                    DateTime deleteDate = obj.ReceiveDateTime;
                    // As in the incoming-message builder, DateTime.MinValue means no date and is
                    // sent as DBNull.Value.
                    if (obj.ReceiveDateTime.Equals(DateTime.MinValue))
                    {
                        objParam.Value = DBNull.Value;
                    }
                    else
                    {
                        // Any other date is moved to 23:59:59 of its own day, so 08:00 and 17:30
                        // on the same day give the same cutoff. The parse uses the current
                        // culture, like the end bound in ConstructSelectWebtStatisticInfoParams.
                        deleteDate = DateTime.Parse(string.Format("{0} {1}", deleteDate.ToString("yyyy/MM/dd"), "23:59:59"));
                        // Unlike the other timestamp parameters here, the value is bound as a
                        // DateTime object rather than a formatted string.
                        objParam.Value = deleteDate;
                    }
                    paramList.Add(objParam);
                    return (paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[]);
                }
                return null;
            }
            catch (Exception ex)
            {
                // A failure, such as the parse rejecting the rebuilt text, is logged and gives
                // null. This is indistinguishable from the null returned for a null object.
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }
        #endregion
    }
}
