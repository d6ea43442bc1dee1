/*
 * Turns method arguments and domain objects into ordered arrays of OleDbParameter for the WMS
 * statistics database, with one static builder per query or insert. Each builder fills an
 * ArrayList with one parameter per field, in the order the consuming command expects, and converts
 * it to an OleDbParameter[] at the end. Missing values fall back to DBNull.Value, or to false for
 * boolean flags, and an unset DateTime (DateTime.MinValue) becomes either DBNull.Value or a range
 * bound. Builders that take a domain object or a message ID return null for a null object or a
 * null or empty ID. Every builder catches any exception, logs it through the shared iLog under its
 * own method name, and returns null.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Reflection;
 
namespace Evnevia.DbDataService.WmsDbDataService
{
    /// <summary>
    /// Parameter order in each returned array matters. OLE DB binds parameters for text commands by
    /// position, so the names given here act as labels, and reordering the Add calls changes which
    /// value lands in which placeholder.
    /// </summary>
    public sealed class WmsOleDbParametersHelper
    {
        #region Private Attributes

        /// <summary>
        /// Private and empty so the type cannot be instantiated; callers use the static Construct
        /// methods directly.
        /// </summary>
        private WmsOleDbParametersHelper()
        { }

        #endregion

        #region Construct Sql Methods

        public static OleDbParameter[] ConstructSelectWmsStatisticInfoParams(DateTime fromDate, DateTime toDate)
        {
            try
            {
                // When toDate is DateTime.MinValue, the end of the range is treated as unbounded and
                // toDate becomes DateTime.MaxValue. Otherwise toDate is moved to 23:59:59 on its
                // own day, so records received during that last day still match. For example,
                // 2010/03/05 10:15 becomes 2010/03/05 23:59:59.
                if (toDate.Equals(DateTime.MinValue))
                    toDate = DateTime.MaxValue;
                else
                    toDate = DateTime.Parse(string.Format("{0} {1}", toDate.ToString("yyyy/MM/dd"), "23:59:59"));
                
                // An unset fromDate is replaced by the DllVars.AccessDbMinDateValue setting rather
                // than being sent as DateTime.MinValue, so the lower bound is a concrete date from
                // here on.
                if (fromDate.Equals(DateTime.MinValue))
                    fromDate = DllVars.AccessDbMinDateValue;

                // The ArrayList is only a temporary builder. Its initial capacity of 255 reserves
                // room and does not affect how many parameters are returned.
                ArrayList paramList = new ArrayList(255);
                OleDbParameter oleDbParam;

                oleDbParam = new OleDbParameter("@FromReceiveDateTime", OleDbType.DBTimeStamp);
                // The declared type is DBTimeStamp, but the value assigned is a formatted string,
                // not a DateTime. IfNullDateTimeVal gets the same fallback as the step above. HH
                // gives 24-hour time, so 2:30 PM on 2010/03/01 becomes 2010/03/01 14:30:00.
                oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(fromDate, DllVars.AccessDbMinDateValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramList.Add(oleDbParam);
                
                // The upper bound falls back to DateTime.MaxValue, matching the unbounded case set
                // at the start of the method.
                oleDbParam = new OleDbParameter("@ToReceiveDateTime", OleDbType.DBTimeStamp);
                oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullDateTimeVal(toDate, DateTime.MaxValue).ToString("yyyy/MM/dd HH:mm:ss");
                paramList.Add(oleDbParam);
                
                // ToArray(typeof(OleDbParameter)) yields a typed array in insertion order, and the
                // as cast hands it to callers as OleDbParameter[].
                return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
            }
            catch (Exception ex)
            {
                // Any failure while building is logged with the tracing message and the current
                // method's name. The caller then receives null instead of an exception, so callers
                // have to check the result for null.
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name); 
                return null;
            }
        }
                
        public static OleDbParameter[] ConstructSelectWmsStatisticVOMsgParams(string messageId)
        {
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                // Reached only when messageId is null or empty; this path returns null without
                // writing anything to the log.
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name); 
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructSelectWmsStatisticProjectInfoParams(string messageId)
        {
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name); 
                return null;
            }
        }

        /// <summary>
        /// Also identical to ConstructSelectWmsStatisticVOMsgParams. Only the method name differs,
        /// and so does the name written to the log on failure.
        /// </summary>
        public static OleDbParameter[] ConstructSelectWmsStatisticProjectRecipientInfoParams(string messageId)
        {
            try
            {
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(messageId))
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(messageId, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name); 
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructInsertIncomingEVNEVIAErrorMessageParams(ValueObjects.DomainObjects.IncomingEVNEVIAErrorMessageDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    // LongVarChar is given no size, unlike the VarChar(255) fields, so the error
                    // text is not bounded by a declared length here.
                    oleDbParam = new OleDbParameter("@ErrorMsg", OleDbType.LongVarChar);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ErrorMessage, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(oleDbParam);                                        

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructSelectWmsStatisticDomainDataFileMsgParams(long fileID)
        {
            try
            {
                ArrayList paramList = new ArrayList(255);
                OleDbParameter oleDbParam;

                oleDbParam = new OleDbParameter("@FileRefID", OleDbType.Integer);
                oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(fileID, DBNull.Value);
                paramList.Add(oleDbParam);

                return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];                
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructSelectWmsStatisticDomainDataFileDestinationMsgParams(long destFileID)
        {
            try
            {
                ArrayList paramList = new ArrayList(255);
                OleDbParameter oleDbParam;

                oleDbParam = new OleDbParameter("@DestFileRefID", OleDbType.Integer);
                oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(destFileID, DBNull.Value);
                paramList.Add(oleDbParam);

                return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];                
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
                
        public static OleDbParameter[] ConstructSelectWmsStatisticDomainDataFileDestinationInfoParams(long fileID)
        {
            try
            {
                ArrayList paramList = new ArrayList(255);
                OleDbParameter oleDbParam;

                oleDbParam = new OleDbParameter("@DestFileRefID", OleDbType.Integer);
                oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(fileID, DBNull.Value);
                paramList.Add(oleDbParam);

                return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];                
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectDomainFileMsgParams(ValueObjects.DomainObjects.EVNEVIAProjectDomainFileMsgDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@FileRefID", OleDbType.Integer);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileRefID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@FileProcessMessage", OleDbType.LongVarChar);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileProcessMessage, DBNull.Value);
                    paramList.Add(oleDbParam);
                    
                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);  
                return null;
            }
        }
                
        /// <summary>
        /// Builds the nine VarChar(255) parameters for an email notification record in a fixed
        /// order: message ID, project ID, email domain ID and version, then the recipient's
        /// address, name, organization, phone and fax. Each field falls back to DBNull.Value, so a
        /// partly filled obj still yields all nine parameters. Only a null obj returns null.
        /// </summary>
        public static OleDbParameter[] ConstructInsertEmailNotifyRecordParams(ValueObjects.DomainObjects.EmailNotifyRecordDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@ProjectID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@EmailDomainID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.EmailDomainID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@EmailDomainVersion", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.EmailDomainVersion, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@RecipientEmailAddress", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientEmailAddress, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@RecipientName", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientName, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@RecipientOrganization", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientOrganization, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@RecipientPhoneNo", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientPhoneNo, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@RecipientFaxNo", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.RecipientFaxNo, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Builds the destination record for a domain file: folder, backend flag, status and then
        /// the destination file reference ID. A null obj returns null.
        /// </summary>
        public static OleDbParameter[] ConstructInsertProjectDomainFilesDestinationParams(ValueObjects.DomainObjects.ProjectDomainFilesDestinationDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@DestinationFolder", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFolder, DBNull.Value);
                    paramList.Add(oleDbParam);

                    // Boolean flags fall back to false instead of DBNull.Value, so this parameter
                    // carries a true or false value whenever the builder succeeds.
                    oleDbParam = new OleDbParameter("@HasBackendSystem", OleDbType.Boolean);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.HasBackendSystem, false);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@DestinationFileStatus", OleDbType.VarChar, 50);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFileStatus, DBNull.Value);
                    paramList.Add(oleDbParam);
                    
                    // DestinationFileRefID comes last, after the three descriptive fields, so it
                    // binds to the final placeholder of the command.
                    oleDbParam = new OleDbParameter("@DestinationFileRefID", OleDbType.Integer);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestinationFileRefID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
                
        public static OleDbParameter[] ConstructInsertDomainDataFileDestinationMsgParams(ValueObjects.DomainObjects.DomainDataFileDestinationMsgDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@FileDestMsg", OleDbType.LongVarChar);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileDestMsg, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@DestFileRefID", OleDbType.Integer);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DestFileRefID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectInfoParams(ValueObjects.DomainObjects.EVNEVIAProjectInfoDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@ProjectID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@ProjectName", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.ProjectName, DBNull.Value);
                    paramList.Add(oleDbParam);
                    
                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);                
                return null;
            }
        }
        
        /// <summary>
        /// Builds the ten parameters for a domain file row linked to a message and a project. Text
        /// fields fall back to DBNull.Value and the four flags fall back to false. The project
        /// reference is handled separately below.
        /// </summary>
        public static OleDbParameter[] ConstructInsertEVNEVIAProjectDomainFilesParams(ValueObjects.DomainObjects.EVNEVIAProjectDomainFilesDO obj)
        {
            try
            {
                if (obj != null)
                {                    
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@EVNEVIAProjectRefID", OleDbType.Integer);
                    // Only a positive ID counts as a project reference; 0 or any negative value is
                    // sent as DBNull.Value. For example, an EVNEVIAProjectRefID of 0 gives a null
                    // reference instead of a row pointing at ID 0.
                    if (obj.EVNEVIAProjectRefID > 0)
                        oleDbParam.Value = obj.EVNEVIAProjectRefID;
                    else
                        oleDbParam.Value = DBNull.Value;
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@DomainVersion", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DomainVersion, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@DomainID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.DomainID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@FileName", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileName, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@IsEncrypted", OleDbType.Boolean);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsEncrypted, false);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@IsDigitalSigned", OleDbType.Boolean);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsDigitalSigned, false);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@FileStatus", OleDbType.VarChar, 50);
                    // FileStatus is sent as the text returned by its ToString(), in a VarChar(50)
                    // parameter.
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.FileStatus.ToString(), DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@IsDomainDataFileType", OleDbType.Boolean);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsDomainDataFileType, false);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@IsSchemaFileType", OleDbType.Boolean);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullBoolVal(obj.IsSchemaFileType, false);
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Builds the ten parameters for an incoming message header: ID, receive time, six sender
        /// fields, status and subfolder. A null obj returns null.
        /// </summary>
        public static OleDbParameter[] ConstructInsertIncomingEVNEVIAMessageParams(ValueObjects.DomainObjects.IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@MessageID", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageID, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@ReceiveDateTime", OleDbType.DBTimeStamp);
                    // DateTime.MinValue is treated as no receive time and becomes DBNull.Value.
                    // Any other value is sent as yyyy/MM/dd HH:mm:ss text that keeps the time of
                    // day, for example 2010/03/05 09:07:30.
                    if (obj.ReceiveDateTime.Equals(DateTime.MinValue))
                        oleDbParam.Value = DBNull.Value;
                    else
                        oleDbParam.Value = obj.ReceiveDateTime.ToString("yyyy/MM/dd HH:mm:ss");
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderName", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderName, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderEmail", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderEmail, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderTitle", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderTitle, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderOrganization", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderOrganization, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderPhoneNo", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderPhoneNo, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@SenderFaxNo", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.SenderFaxNo, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@Status ", OleDbType.VarChar, 50);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.Status, DBNull.Value);
                    paramList.Add(oleDbParam);

                    oleDbParam = new OleDbParameter("@MessageSubfolder", OleDbType.VarChar, 255);
                    oleDbParam.Value = Common.DetermineValueHelper.NullVal.IfNullVal(obj.MessageSubfolder, DBNull.Value);
                    paramList.Add(oleDbParam);
                    
                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Builds the single cutoff parameter for deleting log records. It reads only
        /// obj.ReceiveDateTime and no other field of the message object; a null obj returns null.
        /// </summary>
        public static OleDbParameter[] ConstructDelLogRecordParams(ValueObjects.DomainObjects.IncomingEVNEVIAMessageDO obj)
        {
            try
            {
                if (obj != null)
                {
                    ArrayList paramList = new ArrayList(255);
                    OleDbParameter oleDbParam;

                    oleDbParam = new OleDbParameter("@ReceiveDateTime", OleDbType.DBTimeStamp);
                    DateTime tmpDate = obj.ReceiveDateTime;
                    // An unset ReceiveDateTime (DateTime.MinValue) yields DBNull.Value, so no
                    // cutoff date is supplied.
                    if (obj.ReceiveDateTime.Equals(DateTime.MinValue))
                        oleDbParam.Value = DBNull.Value;
                    else
                    {
                        // The cutoff is moved to the last second of its own day, so every time on
                        // that day falls at or before it: 2010/03/05 08:00 becomes 2010/03/05
                        // 23:59:59. Unlike the other builders, the parameter value is the parsed
                        // DateTime rather than formatted text.
                        tmpDate = DateTime.Parse(string.Format("{0} {1}", tmpDate.ToString("yyyy/MM/dd"), "23:59:59"));
                        oleDbParam.Value = tmpDate;
                    }
                    paramList.Add(oleDbParam);

                    return paramList.ToArray(typeof(OleDbParameter)) as OleDbParameter[];
                }
                return null;
            }
            catch (Exception ex)
            {
                Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
                return null;
            }
        }
        #endregion
        
        #region Privates
        
        /// <summary>
        /// Shared by every catch block above. MethodInfo.GetCurrentMethod() runs inside the type
        /// initializer here, so its DeclaringType is WmsOleDbParametersHelper and the logger is
        /// named after this class.
        /// </summary>
        private static log4net.ILog iLog = log4net.LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        #endregion
        
    }
}
