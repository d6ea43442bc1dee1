/*
 * Validates the rows of several data grids bound to tables in dsGrid, controls a Windows service
 * through ServiceController, runs archive clean-up, and handles a few form events. Each grid has a
 * row check that flags null or badly formed cells and a duplicate check that compares every pair
 * of rows. Both kinds return true on error and also on any exception, so an exception counts as a
 * failed check. The service methods call ServiceExist before they act and build their own
 * controllers. Two singleton classes at the end each hold one flag that can be shared across the
 * program.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Common;
using Evnevia.WinSvrConfiguration;
using Evnevia.DbDataService.WmsDbDataService;
using CheckNullEmptyString = Common.StringHelper.CheckNullEmptyString;
using RegExpTool = Common.StringHelper.RegExpTool;
using NullVal = Common.DetermineValueHelper.NullVal;
using Log4NetHelper = Common.LoggerHelper.Log4NetHelper;
using ExceptionMessageHelper = Common.ExceptionHelper.ExceptionMessageHelper;
using TimedLock = Common.ObjectHelper.TimedLock;

#endregion

namespace Evnevia.WmsAdmin
{
    public partial class EvneviaAdmin : AbstractLangCapWinForm
    {
        /// <summary>
        /// Checks every row of "WmsFolderSetting" and returns true if data column 1 or data column
        /// 2 is null or empty in any row. Each failing row shows a message and moves the current
        /// cell, so the last failing row is the one left selected. An exception is logged and
        /// returns true, so a check that cannot run still counts as failed.
        /// </summary>
        private bool DgFolderSetting_Err()
        {
            try
            {
                var dtConfig = dsGrid.Tables["WmsFolderSetting"];
                int CRow = dgFolderSetting.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;
                bool b = false;
                dgFolderSetting.ClearErrorProviderMSG();
                for (int r = 0; r <= i - 1; r++)
                {
                    if (CheckNullEmptyString.IsNullEmptyString(dtConfig.Rows[r][1]))
                    {
                        dgFolderSetting.ErrorMessage("WMS Folder Description is null", true);
                        // Grid columns sit one place left of the data columns: data column 1 is
                        // shown in grid column 0, and data column 2 in grid column 1.
                        dgFolderSetting.CurrentCell = new DataGridCell(r, 0);
                        dgFolderSetting.Focus();
                        b = true;
                    }
                    if (CheckNullEmptyString.IsNullEmptyString(dtConfig.Rows[r][2]))
                    {
                        dgFolderSetting.ErrorMessage("WMS Folder Path is null", true);
                        dgFolderSetting.CurrentCell = new DataGridCell(r, 1);
                        dgFolderSetting.Focus();
                        b = true;
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End DgFolderSetting_Err

        /// <summary>
        /// Compares every ordered pair of distinct rows, so each duplicate pair is seen twice and n
        /// rows cost n*(n-1) comparisons. Cells are read with string.Empty as the null fallback,
        /// trimmed, and compared without regard to case.
        /// </summary>
        private bool DgFolderSetting_Dup_Err()
        {
            // The table is fetched outside the try block, so an exception here goes to the caller
            // instead of returning true.
            DataTable dtConfig = dsGrid.Tables["WmsFolderSetting"];
            try
            {
                int CRow = dgFolderSetting.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;

                bool b = false;
                dgFolderSetting.ClearErrorProviderMSG();
                for (int m = 0; m <= i - 1; m++)
                {
                    for (int r = 0; r <= i - 1; r++)
                    {
                        string c1000 = NullVal.IfNullStringVal(dtConfig.Rows[m][1], string.Empty).Trim();
                        string c2000 = NullVal.IfNullStringVal(dtConfig.Rows[r][1], string.Empty).Trim();
                        string c1001 = NullVal.IfNullStringVal(dtConfig.Rows[m][2], string.Empty).Trim();
                        string c1002 = NullVal.IfNullStringVal(dtConfig.Rows[r][2], string.Empty).Trim();

                        if ((m != r))
                        {
                            // The second test needs only column 1 to match, so any rows with the
                            // same description are flagged whatever their paths. For example,
                            // "Inbox" with "C:\A" and " inbox " with "D:\B" match after trimming
                            // and case folding.
                            if (string.Compare(c1000, c2000, true) == 0 && string.Compare(c1001, c1002, true) == 0)
                                b = true;
                            if (string.Compare(c1000, c2000, true) == 0)
                                b = true;
                        }
                    }
                }

                // Only one message is shown for all matches, and the current cell is not moved,
                // unlike the other duplicate checks.
                if (b)
                {
                    dgFolderSetting.ErrorMessage("FolderSetting Duplication Exception", true);
                    dgFolderSetting.Focus();
                    b = true;
                }

                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End DgFolderSetting_Dup_Err

        /// <summary>
        /// Checks the "EmailAddress" cell of each row twice. An empty value gets only the null
        /// message, because the format test below needs a non-empty value. Both messages point at
        /// grid column 0.
        /// </summary>
        private bool DgOrgEmail_Err()
        {
            try
            {
                DataTable dtConfig = dsGrid.Tables["WmsOrganizationEmail"];
                int CRow = dgOrgEmail.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;

                bool b = false;
                dgOrgEmail.ClearErrorProviderMSG();
                for (int r = 0; r <= i - 1; r++)
                {

                    if (CheckNullEmptyString.IsNullEmptyString(dtConfig.Rows[r]["EmailAddress"]))
                    {
                        dgOrgEmail.ErrorMessage("Wms Organization Email Address is null", true);
                        dgOrgEmail.CurrentCell = new DataGridCell(r, 0);
                        dgOrgEmail.Focus();
                        b = true;
                    }

                    string lsEmail = NullVal.IfNullStringVal(dtConfig.Rows[r]["EmailAddress"], string.Empty);
                    // A value is flagged only when it fails RegExpTool.IsValidEmail, is not empty,
                    // and does not begin with "*@". Any value starting with "*@" therefore skips
                    // the format check.
                    if (!(RegExpTool.IsValidEmail(lsEmail)) && !(CheckNullEmptyString.IsNullEmptyString(lsEmail)) && !(
                        lsEmail.StartsWith("*@", StringComparison.Ordinal)))
                    {
                        dgOrgEmail.ErrorMessage("Invalid Wms Organization Email Address", true);
                        dgOrgEmail.CurrentCell = new DataGridCell(r, 0);
                        dgOrgEmail.Focus();
                        b = true;
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgOrgEmail_Err

        private bool DgOrgEmail_Dup_Err()
        {
            DataTable dtConfig = dsGrid.Tables["WmsOrganizationEmail"];
            try
            {
                int CRow = dgOrgEmail.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;

                bool b = false;
                dgOrgEmail.ClearErrorProviderMSG();

                for (int m = 0; m <= i - 1; m++)
                {

                    for (int r = 0; r <= i - 1; r++)
                    {
                        string c1000 = NullVal.IfNullStringVal(dtConfig.Rows[m]["EmailAddress"], string.Empty).Trim();
                        string c2000 = NullVal.IfNullStringVal(dtConfig.Rows[r]["EmailAddress"], string.Empty).Trim();


                        // The m != r test keeps a row from matching itself. Without it every row
                        // would count as its own duplicate.
                        if ((m != r) && (string.Compare(c1000, c2000, true) == 0))
                        {
                            dgOrgEmail.ErrorMessage("Organization Email Duplication Exception", true);
                            dgOrgEmail.CurrentCell = new DataGridCell(m, 0);

                            dgOrgEmail.Focus();
                            b = true;
                            break;
                        }
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgOrgEmail_Dup_Err

        /// <summary>
        /// Checks only data column 6 of "WmsDestinationFolderMapper". Every row with that cell null
        /// or empty is flagged.
        /// </summary>
        private bool DgDestFolderMapper_Err()
        {
            try
            {
                DataTable dtConfig = dsGrid.Tables["WmsDestinationFolderMapper"];
                int CRow = dgDestFolderMapper.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;
                string lsErrorMsg = string.Empty;
                bool b = false;
                dgDestFolderMapper.ClearErrorProviderMSG();


                for (int r = 0; r <= i - 1; r++)
                {
                    if (CheckNullEmptyString.IsNullEmptyString(dtConfig.Rows[r][6]))
                    {
                        dgDestFolderMapper.ErrorMessage("Wms Destination Folder is null", true);
                        // Data column 6 is shown in grid column 5, the same offset of one used by
                        // the other grids.
                        dgDestFolderMapper.CurrentCell = new DataGridCell(r, 5);
                        dgDestFolderMapper.Focus();
                        b = true;
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgDestFolderMapper_Err

        /// <summary>
        /// Rows count as duplicates only when all six data columns, 1 through 6, match after
        /// trimming and without regard to case.
        /// </summary>
        private bool DgDestFolderMapper_Dup_Err()
        {
            DataTable dtConfig = dsGrid.Tables["WmsDestinationFolderMapper"];
            try
            {
                int CRow = dgDestFolderMapper.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;

                bool b = false;
                dgDestFolderMapper.ClearErrorProviderMSG();

                for (int m = 0; m <= i - 1; m++)
                {

                    for (int r = 0; r <= i - 1; r++)
                    {
                        string c1000 = NullVal.IfNullStringVal(dtConfig.Rows[m][1], string.Empty).Trim();
                        string c2000 = NullVal.IfNullStringVal(dtConfig.Rows[r][1], string.Empty).Trim();

                        string c1001 = NullVal.IfNullStringVal(dtConfig.Rows[m][2], string.Empty).Trim();
                        string c2001 = NullVal.IfNullStringVal(dtConfig.Rows[r][2], string.Empty).Trim();

                        string c1002 = NullVal.IfNullStringVal(dtConfig.Rows[m][3], string.Empty).Trim();
                        string c2002 = NullVal.IfNullStringVal(dtConfig.Rows[r][3], string.Empty).Trim();

                        string c1003 = NullVal.IfNullStringVal(dtConfig.Rows[m][4], string.Empty).Trim();
                        string c2003 = NullVal.IfNullStringVal(dtConfig.Rows[r][4], string.Empty).Trim();

                        string c1004 = NullVal.IfNullStringVal(dtConfig.Rows[m][5], string.Empty).Trim();
                        string c2004 = NullVal.IfNullStringVal(dtConfig.Rows[r][5], string.Empty).Trim();

                        string c1005 = NullVal.IfNullStringVal(dtConfig.Rows[m][6], string.Empty).Trim();
                        string c2005 = NullVal.IfNullStringVal(dtConfig.Rows[r][6], string.Empty).Trim();

                        if ((m != r))
                        {
                            // All six tests must hold. For example, two rows that differ only by
                            // "D:\Out" versus "d:\out" in column 6 still count as duplicates.
                            if (string.Compare(c1000, c2000, true) == 0 &&
                                string.Compare(c1001, c2001, true) == 0 &&

                                string.Compare(c1002, c2002, true) == 0 &&
                                string.Compare(c1003, c2003, true) == 0 &&

                                string.Compare(c1004, c2004, true) == 0 &&
                                string.Compare(c1005, c2005, true) == 0)
                            {
                                dgDestFolderMapper.ErrorMessage("Destination Folder Mapper Duplication Exception", true);

                                // The focus goes to the first grid column of the outer row m. Because only the
                                // inner loop is left, a later duplicate row moves the focus again.
                                dgDestFolderMapper.CurrentCell = new DataGridCell(m, 0);

                                dgDestFolderMapper.Focus();
                                b = true;
                                break;
                            }
                        }
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgDestFolderMapper_Dup_Err        


        #region dgPreSubjOfficerEmail_Err
        /// <summary>
        /// Flags every row of "WmsPredefinedSubjectOfficerEmail" whose data column 1 is null or
        /// empty, and points at grid column 0.
        /// </summary>
        private bool DgPreSubjOfficerEmail_Err()
        {
            try
            {
                DataTable dtConfig = dsGrid.Tables["WmsPredefinedSubjectOfficerEmail"];
                int CRow = dgPreSubjOfficerEmail.CurrentCell.RowNumber;
                int i = dtConfig.Rows.Count;
                string lsErrorMsg = string.Empty;
                bool b = false;
                dgPreSubjOfficerEmail.ClearErrorProviderMSG();
                for (int r = 0; r <= i - 1; r++)
                {
                    if (CheckNullEmptyString.IsNullEmptyString(dtConfig.Rows[r][1]))
                    {
                        dgPreSubjOfficerEmail.ErrorMessage("Wms Email Address is null", true);
                        dgPreSubjOfficerEmail.CurrentCell = new DataGridCell(r, 0);
                        dgPreSubjOfficerEmail.Focus();
                        b = true;
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgPreSubjOfficerEmail_Err

        /// <summary>
        /// Same pair scan as the mapper check, but over data columns 1 to 3. A match moves the cell
        /// to grid column 0 of the outer row.
        /// </summary>
        private bool DgPreSubjOfficerEmail_Dup_Err()
        {
            DataTable dtConfig = dsGrid.Tables["WmsPredefinedSubjectOfficerEmail"];
            try
            {
                int CRow = dgPreSubjOfficerEmail.CurrentCell.RowNumber;

                int i = dtConfig.Rows.Count;
                bool b = false;
                dgPreSubjOfficerEmail.ClearErrorProviderMSG();

                for (int m = 0; m <= i - 1; m++)
                {

                    for (int r = 0; r <= i - 1; r++)
                    {
                        string c1000 = NullVal.IfNullStringVal(dtConfig.Rows[m][1], string.Empty).Trim();
                        string c2000 = NullVal.IfNullStringVal(dtConfig.Rows[r][1], string.Empty).Trim();

                        string c1001 = NullVal.IfNullStringVal(dtConfig.Rows[m][2], string.Empty).Trim();
                        string c2001 = NullVal.IfNullStringVal(dtConfig.Rows[r][2], string.Empty).Trim();

                        string c1002 = NullVal.IfNullStringVal(dtConfig.Rows[m][3], string.Empty).Trim();
                        string c2002 = NullVal.IfNullStringVal(dtConfig.Rows[r][3], string.Empty).Trim();

                        if ((m != r))
                        {
                            // All three trimmed values must match without regard to case; a
                            // difference in any one column means the rows are not duplicates.
                            if (string.Compare(c1000, c2000, true) == 0 &&
                                string.Compare(c1001, c2001, true) == 0 &&

                                string.Compare(c1002, c2002, true) == 0)
                            {
                                dgPreSubjOfficerEmail.ErrorMessage("Destination Folder Mapper Duplication Exception", true);

                                dgPreSubjOfficerEmail.CurrentCell = new DataGridCell(m, 0);

                                dgPreSubjOfficerEmail.Focus();
                                b = true;
                                break;
                            }
                        }
                    }
                }
                return b;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                return true;
            }
        }//End dgPreSubjOfficerEmail_Dup_Err        
        #endregion
        //---------------------------------------Service---------for--------EVNEVIA------------------------------------


        private static System.Threading.ManualResetEvent _fileDownloaded = new System.Threading.ManualResetEvent(false);

        #region remote service info.
        /// <summary>
        /// Returns true only when the service exists and its status is Running. StartPending,
        /// Paused and the other states all give false. Exceptions are logged and rethrown.
        /// </summary>
        public bool ServiceIsStarted(string serviceName)
        {
            bool flag;
            try
            {
                flag = false;
                if (ServiceExist(serviceName) &&
                    (!CheckNullEmptyString.IsNullEmptyString(serviceName)))
                {
                    // A new controller is created on each call, so the status comes from the
                    // service now rather than from a controller that cached it earlier.
                    ServiceController service = new ServiceController(serviceName);
                    if (service.Status == ServiceControllerStatus.Running)
                        flag = true;
                }
                return flag;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }//End ServiceIsStarted

        /// <summary>
        /// Returns null for a null or empty name. Any other name gets a controller without checking
        /// that the service exists, so callers call ServiceExist first.
        /// </summary>
        public ServiceController GetServiceController(string serviceName)
        {
            ServiceController service = null;
            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(serviceName))
                    service = new ServiceController(serviceName);
                return service;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }//End GetServiceController

        /// <summary>
        /// Lists the services on the local machine and returns true at the first match. A null or
        /// empty name returns false without listing.
        /// </summary>
        public bool ServiceExist(string serviceName)
        {
            bool flag;
            try
            {
                flag = false;
                if (!CheckNullEmptyString.IsNullEmptyString(serviceName))
                {
                    ServiceController[] services = ServiceController.GetServices();
                    foreach (ServiceController s in services)
                    {
                        // The match is against ServiceName, not the display name, and
                        // string.Equals here is ordinal and case-sensitive, so "wmssvc" does not
                        // match "WMSSVC".
                        if (string.Equals(s.ServiceName, serviceName))
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                return flag;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }//End ServiceExist


        /// <summary>
        /// Stops the service if it is running, starts it, and confirms with a second
        /// ServiceIsStarted call before returning true. A missing service returns false without a
        /// message. Any exception, including a timeout, is logged, shown to the user, and returns
        /// false rather than being rethrown.
        /// </summary>
        public bool RestartService(string serviceName)
        {
            bool flag = false;
            try
            {
                if (ServiceExist(serviceName))
                {
                    ServiceController s = GetServiceController(serviceName);

                    if (s != null)
                    {
                        if (ServiceIsStarted(serviceName))
                        {
                            s.Stop();
                            // This wait has no time limit, so the form waits until the service
                            // reports Stopped.
                            s.WaitForStatus(ServiceControllerStatus.Stopped);
                        }
                        s.Start();
                        // If the service is not Running within one minute, WaitForStatus throws a
                        // timeout exception, and the catch below reports it and returns false.
                        s.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                        if (ServiceIsStarted(serviceName))
                        {
                            // The message always shows the fixed name "Evnevia.WMSSVC", not
                            // serviceName.
                            MessageBox.Show(this, string.Format("Restart {0} Successfully", "Evnevia.WMSSVC"));
                            flag = true;
                        }
                        else
                            MessageBox.Show(this, string.Format("Restart {0} Error", "Evnevia.WMSSVC"));
                    }
                }
                return flag;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                MessageBox.Show(this, e.Message);
                return false;
            }
        }

        /// <summary>
        /// A service that is already Running counts as success without calling Start. The method
        /// returns false only when the service does not exist or no controller is created.
        /// </summary>
        public bool StartService(string serviceName)
        {
            bool flag = false;
            try
            {
                if (ServiceExist(serviceName))
                {
                    ServiceController s = GetServiceController(serviceName);

                    if (s != null)
                        if (ServiceIsStarted(serviceName))
                            flag = true;
                        else
                        {
                            s.Start();
                            // This wait has no time limit, so the call returns only once the
                            // service reports Running.
                            s.WaitForStatus(ServiceControllerStatus.Running);
                            flag = true;
                        }
                }
                return flag;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }//End StartService

        /// <summary>
        /// Unlike StartService, this reads the status from the controller directly. Any state other
        /// than Stopped, including paused or pending, leads to Stop and an unlimited wait for
        /// Stopped.
        /// </summary>
        public bool StopService(string serviceName)
        {
            bool flag = false;
            try
            {
                if (ServiceExist(serviceName))
                {
                    ServiceController s = GetServiceController(serviceName);

                    if (s != null)
                        if (s.Status == ServiceControllerStatus.Stopped)
                            flag = true;
                        else
                        {
                            s.Stop();
                            s.WaitForStatus(ServiceControllerStatus.Stopped);
                            flag = true;
                        }
                }
                return flag;
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw e;
            }
        }//End StopService
        #endregion remote service info.

        //==============================ArchiveBackup=======================================

        private void ArchiveDelProcessBakFolder()
        {
            try
            {
                // Passes the path from the text box to DeleteDirFile. Errors are logged and
                // rethrown with throw;, so the caller decides how to report them.
                var processBakFolder = tbProcessBackupFolder.StringValue;
                DeleteDirFile(processBakFolder);
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        private void ArchiveDelIncEmailBakFolder()
        {
            try
            {
                // Same pattern for the incoming email backup folder.
                var incEmailBakFolder = tbInEmailBackupFolder.StringValue;
                DeleteDirFile(incEmailBakFolder);
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        private void ArchiveDelRawEvneviaMsgBakFolder()
        {
            try
            {
                // Same pattern for the raw message backup folder.
                var rawEvneviaMsgBakFolder = tbRawEvneviaMsgBackupFolder.StringValue;
                DeleteDirFile(rawEvneviaMsgBakFolder);
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Works out a cutoff time and passes it to WmsDataService.PrepareDelLogRecord. The success
        /// message appears only when that call returns; on an exception it is logged and rethrown,
        /// and no message is shown.
        /// </summary>
        private void ArchiveLoggerMdb()
        {
            try
            {
                var savedDay = tbDeleteOldLogDay.IntegerValue;

                DateTime currentTime = DateTime.Now;
                DateTime dt_timeStmp =
                    new DateTime();
                // The cutoff is the current local time minus the day count. A count of 30 gives a
                // time 30 days earlier at the same hour and minute, 0 gives now, and a negative
                // count gives a time in the future.
                dt_timeStmp = currentTime.AddDays(-(savedDay));

                WmsDataService svc = new WmsDataService();
                // The cutoff is passed unchanged.
                svc.PrepareDelLogRecord(dt_timeStmp);
                MessageBox.Show(this, "Remove Backups Successful");
            }
            catch (Exception e)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }


        #region Form Control

        /// <summary>
        /// Moves to the tab named by tpErrorControl, so a failed check can bring the user to the
        /// page with the bad field. A null or unknown name leaves the current tab as it is. The
        /// name "tpEvneviaAdmin" selects the service admin tab.
        /// </summary>
        private void tpControl()
        {
            //tabpage control
            string lsControlName = tpErrorControl;
            if (lsControlName != null)
            {
                if (lsControlName == "tpEvneviaAdmin")
                {
                    tpEvneviaAdmin.SelectedTab = tpSvcAdmin;
                    tpSvcAdmin.Select();
                }
                else if (lsControlName == "tpPop3Setting")
                {
                    tpEvneviaAdmin.SelectedTab = tpPop3Setting;
                    tpPop3Setting.Select();
                }
                else if (lsControlName == "tpOtherSetting")
                {
                    tpEvneviaAdmin.SelectedTab = tpOtherSetting;
                    tpOtherSetting.Select();
                }
            }
        }
        /// <summary>
        /// Both tab handlers call tpControl. While tpErrorControl holds a matching name, each call
        /// moves the tab control back to that tab.
        /// </summary>
        private void tpEvneviaAdmin_Click(object sender, EventArgs e)
        {
            tpControl();
        }

        private void tpEvneviaAdmin_SelectedIndexChanged(object sender, EventArgs e)
        {
            tpControl();
        }

        /// <summary>
        /// Hides the editor of every DataGridComboBoxColumn in the table style named after the
        /// bound table, so no open combo box is left in place while the rows move.
        /// </summary>
        private void dgPreSubjOfficerEmail_Scroll(object sender, EventArgs e)
        {
            // The table name is read before the try block, so a data source that is not a
            // DataTable throws out of the handler instead of being logged.
            string tbName = ((DataTable)(this.dgPreSubjOfficerEmail.DataSource)).TableName;
            DataGridComboBoxColumn.DataGridComboBoxColumn cmbClum = null;

            try
            {
                foreach (object col in (System.Windows.Forms.BaseCollection)this.dgPreSubjOfficerEmail.TableStyles[tbName].GridColumnStyles)
                    if ((col != null) && (col is DataGridComboBoxColumn.DataGridComboBoxColumn))
                    {
                        cmbClum = (DataGridComboBoxColumn.DataGridComboBoxColumn)col;
                        cmbClum.ColumnComboBox.Visible = false;
                    }
            }
            catch (Exception err)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
            }
        }//End dgPreSubjOfficerEmail_Scroll

        /// <summary>
        /// Same as the other scroll handlers, except it first gives the grid focus.
        /// </summary>
        private void DgDestFolderMapper_Scroll(object sender, EventArgs e)
        {
            dgDestFolderMapper.Focus();
            string tbName = ((DataTable)(dgDestFolderMapper.DataSource)).TableName;
            DataGridComboBoxColumn.DataGridComboBoxColumn cmbClum = null;

            try
            {
                foreach (object col in (BaseCollection)dgDestFolderMapper.TableStyles[tbName].GridColumnStyles)
                    if ((col != null) && (col is DataGridComboBoxColumn.DataGridComboBoxColumn))
                    {
                        cmbClum = (DataGridComboBoxColumn.DataGridComboBoxColumn)col;
                        cmbClum.ColumnComboBox.Visible = false;
                    }
            }
            catch (Exception err)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
            }
        }//End dgDestFolderMapper_Scroll

        /// <summary>
        /// Choosing "Anonymous", compared without regard to case, makes the SMTP login ID and
        /// password optional. Any other choice makes both required. Focus then moves to the login
        /// ID box.
        /// </summary>
        private void cbNotifySMTPAuth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (string.Compare(cbNotifySMTPAuth.Text, "Anonymous", true) == 0)
                {
                    tbNotifySMTPLoginID.IsAllowNullable = true;
                    tbNotifySMTPLoginPwd.IsAllowNullable = true;
                }
                else
                {
                    tbNotifySMTPLoginID.IsAllowNullable = false;
                    tbNotifySMTPLoginPwd.IsAllowNullable = false;
                }

                tbNotifySMTPLoginID.Focus();
            }
            catch (Exception err)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
            }
        } //End cbNotifySMTPAuth_SelectedIndexChanged

        /// <summary>
        /// Hides every combo box column editor of this grid on scroll. As in the other handlers,
        /// the cast of DataSource is outside the try block.
        /// </summary>
        private void dgFolderSetting_Scroll(object sender, EventArgs e)
        {
            string tbName = ((DataTable)(dgFolderSetting.DataSource)).TableName;

            try
            {
                foreach (object col in dgFolderSetting.TableStyles[tbName].GridColumnStyles)
                    if ((col != null) && (col is DataGridComboBoxColumn.DataGridComboBoxColumn))
                    {
                        DataGridComboBoxColumn.DataGridComboBoxColumn cmbClum = (DataGridComboBoxColumn.DataGridComboBoxColumn)col;
                        cmbClum.ColumnComboBox.Visible = false;
                    }
            }
            catch (Exception err)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
            }
        }//End dgFolderSetting_Scroll

        /// <summary>
        /// Makes all three backup folder fields required.
        /// </summary>
        private void rbWmsEnableBackup1_Click(object sender, EventArgs e)
        {
            this.tbProcessBackupFolder.IsAllowNullable = false;
            this.tbRawEvneviaMsgBackupFolder.IsAllowNullable = false;
            this.tbInEmailBackupFolder.IsAllowNullable = false;
        }

        /// <summary>
        /// Makes the same three backup folder fields optional again, the reverse of the handler
        /// above.
        /// </summary>
        private void rbWmsEnableBackup2_Click(object sender, EventArgs e)
        {
            this.tbProcessBackupFolder.IsAllowNullable = true;
            this.tbRawEvneviaMsgBackupFolder.IsAllowNullable = true;
            this.tbInEmailBackupFolder.IsAllowNullable = true;
        }
        #endregion
    }

    #region RemoteConnectionVO
    /// <summary>
    /// Holds one connection flag. Writes happen inside TimedLock.Lock on a private object, while
    /// reads take no lock; reading a single bool is atomic in .NET.
    /// </summary>
    public class RemoteConnectionVO
    {
        public bool RemoteConnectionEstablished
        {
            get { return this.isConnected; }
            set
            {
                // The using block releases the lock when the assignment is done, even if the
                // assignment throws.
                using (var @lock = TimedLock.Lock(this.lockObj))
                {
                    this.isConnected = value;
                }
            }
        }
        private bool isConnected = false;
        private object lockObj = new object();
    }

    /// <summary>
    /// The private constructor means GetInstance is the only way to get this object.
    /// </summary>
    public class RemoteConnectionMonitor : RemoteConnectionVO
    {
        static RemoteConnectionMonitor remoteConnectMonitor;
        static bool mCheckFlag = false;

        private RemoteConnectionMonitor()
            : base()
        {
        }

        /// <summary>
        /// The first call creates the instance and sets mCheckFlag. Every later call returns that
        /// same object, so all callers share one RemoteConnectionEstablished flag.
        /// </summary>
        public static RemoteConnectionMonitor GetInstance()
        {

            if (!mCheckFlag)
            {
                remoteConnectMonitor = new RemoteConnectionMonitor();
                mCheckFlag = true;
                return remoteConnectMonitor;
            }
            return remoteConnectMonitor;
        }
    }
    #endregion

    #region view ReloadServiceMonitorVO
    /// <summary>
    /// A plain reload flag. Unlike RemoteConnectionVO, neither the getter nor the setter takes a
    /// lock.
    /// </summary>
    public class ReloadServiceMonitorVO
    {
        bool mReloadFlag = false;
        public ReloadServiceMonitorVO()
        { }

        public bool ReloadFlag
        {
            get { return mReloadFlag; }
            set { mReloadFlag = value; }
        }
    }

    /// <summary>
    /// Singleton over ReloadServiceMonitorVO with a private constructor, built the same way as
    /// RemoteConnectionMonitor.
    /// </summary>
    public class ReloadServiceMonitor : ReloadServiceMonitorVO
    {
        static ReloadServiceMonitor mReloadService;
        static bool mCheckFlag = false;

        private ReloadServiceMonitor()
            : base()
        { }

        /// <summary>
        /// mCheckFlag, not a null test, decides whether to create. After the first call every
        /// caller gets the same instance and the same ReloadFlag.
        /// </summary>
        public static ReloadServiceMonitor GetInstance()
        {

            if (!mCheckFlag)
            {
                mReloadService = new ReloadServiceMonitor();
                mCheckFlag = true;
                return mReloadService;
            }
            return mReloadService;
        }
    }
    #endregion
}
