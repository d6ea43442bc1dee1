/*
 * Checks the admin form's service settings and POP3 grid, then copies the settings into the
 * in-memory WmsConfig row. Save_Action is the entry point. It runs WmsConfig_Err, then the grid
 * checks in a fixed order, and stops at the first group that fails. For that group it switches to
 * the group's tab, flags the failing controls and returns false. Only when every group passes and
 * the container reports a non-empty file directory does it call Save_WmsConfig and then
 * Save_WmsGrids. The text boxes' Validating handlers repeat the notification email checks one
 * field at a time and record a tab name in tpErrorControl.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Reflection;
using log4net;

using DBHelper;

using Evnevia.ValueObjects;
using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.WinSvrConfiguration;
using Common.DateTimeHelper;
using Common.NumericHelper;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using Common.DetermineValueHelper;
using Common.StringHelper;

namespace Evnevia.WmsAdmin
{
 /// <summary>
 /// EvneviaWmsSystem application configuration and Evnevia EmailMonitor Instance Form
 /// </summary>
 public partial class EvneviaAdmin : AbstractLangCapWinForm
  {
  /// <summary>
  /// Returns true only when every check passes and the config row is written; any failing group or
  /// exception gives false, after the failing tab is shown.
  /// </summary>
  private bool Save_Action()
   {
   // Starts true, so a pass with no errors and an empty file directory writes nothing and still
   // returns true.
   bool errSaveFlag = true;

   // The else-if chain below adds at most one tab page here, so the loop further down runs at most
   // once.
   ArrayList errControlFocusTabAry = new ArrayList();
   ArrayList wmsConfigErrAry = new ArrayList();
   ArrayList dgPop3SettingErrAry = new ArrayList();
   // Collects the failing grid for the tpOtherSetting tab. dgFolderSetting, dgOrgEmail,
   // dgDestFolderMapper and dgPreSubjOfficerEmail all land here, though only one per pass.
   ArrayList dgFolderSettingErrAry = new ArrayList();

   try
    {
    // The service settings are checked first; each later group is checked only when every earlier
    // group found nothing.
    wmsConfigErrAry = WmsConfig_Err();
    if (wmsConfigErrAry.Count > 0)
     {
     errControlFocusTabAry.Add(tpSvcAdmin);
     errSaveFlag = false;
     }
    else if (DgPop3Setting_Err() == true || DgPop3Setting_Dup_Err() == true)
     {
     // Because || short-circuits, the duplicate check runs only when the field check found
     // nothing. Whichever check fired has already moved the grid's current cell to the failing
     // row.
     dgPop3SettingErrAry.Add(dgPop3Setting);
     errControlFocusTabAry.Add(tpPop3Setting);
     errSaveFlag = false;
     }
    else if (DgFolderSetting_Err() == true || DgFolderSetting_Dup_Err() == true)
     {
     dgFolderSettingErrAry.Add(dgFolderSetting);
     errControlFocusTabAry.Add(tpOtherSetting);
     errSaveFlag = false;
     }
    else if (DgOrgEmail_Err() == true || DgOrgEmail_Dup_Err() == true)
     {
     // These grids share tpOtherSetting, so each goes into dgFolderSettingErrAry and the
     // tpOtherSetting case below walks that single list.
     dgFolderSettingErrAry.Add(dgOrgEmail);
     errControlFocusTabAry.Add(tpOtherSetting);
     errSaveFlag = false;
     }
    else if (DgDestFolderMapper_Err() == true || DgDestFolderMapper_Dup_Err() == true)
     {
     dgFolderSettingErrAry.Add(dgDestFolderMapper);
     errControlFocusTabAry.Add(tpOtherSetting);
     errSaveFlag = false;
     }
    else if (DgPreSubjOfficerEmail_Err() == true || DgPreSubjOfficerEmail_Dup_Err() == true)
     {
     dgFolderSettingErrAry.Add(dgPreSubjOfficerEmail);
     errControlFocusTabAry.Add(tpOtherSetting);
     errSaveFlag = false;
     }

    if (errControlFocusTabAry.Count > 0)
     {
     errSaveFlag = false;
     bool isFocusErrControl = false;
     // Each entry is a TabPage, and its name picks which error list is shown.
     foreach (Control erroCtl in errControlFocusTabAry)
      {
      if (erroCtl is TabPage)
       {
       switch (((TabPage)erroCtl).Name)
        {
        case "tpSvcAdmin":
         {
         // Every TextEditBox in the list gets its error shown and is focused in turn. The last
         // failing box ends up focused: with tbWaitingTime and tbDeleteOldLogDay both empty, focus
         // lands on tbDeleteOldLogDay.
         tpEvneviaAdmin.SelectedTab = tpSvcAdmin;
         tpSvcAdmin.Select();

         isFocusErrControl = true;

         foreach (Control ctlFocus in wmsConfigErrAry)
          {
          if (ctlFocus is TextEditBoxControl.TextEditBox)
           {
           ((TextEditBoxControl.TextEditBox)ctlFocus).ShowErrorMessage = true;
           ((TextEditBoxControl.TextEditBox)ctlFocus).Focus();
           }
          }
         }
         break;

        case "tpPop3Setting":
         {
         // There is no Focus call here, because DgPop3Setting_Err or DgPop3Setting_Dup_Err has
         // already focused the grid and set its current cell.
         tpEvneviaAdmin.SelectedTab = tpPop3Setting;
         tpPop3Setting.Select();

         isFocusErrControl = true;
         foreach (Control ctlFocus in dgPop3SettingErrAry)
          {
          if (ctlFocus is ShowErrorDataGrid)
           {
           ((ShowErrorDataGrid)ctlFocus).ShowErrorMessage = true;
           }
          }
         }
         break;

        case "tpOtherSetting":
         {
         tpEvneviaAdmin.SelectedTab = tpOtherSetting;
         tpOtherSetting.Select();

         isFocusErrControl = true;
         foreach (Control ctlFocus in dgFolderSettingErrAry)
          {
          if (ctlFocus is ShowErrorDataGrid)
           {
           ((ShowErrorDataGrid)ctlFocus).ShowErrorMessage = true;
           ((ShowErrorDataGrid)ctlFocus).Focus();
           }
          }
         }
         break;
        } // eof switch
       } // eof if

      // A tab name outside the three cases leaves this false. The loop then ends, and the method
      // still returns false through errSaveFlag.
      if (isFocusErrControl == true)
       {
       // If found any FOCUS control
       return false;
       }
      } // eof foreach
     } // eof if
    else
     {
     // Determine Json File Path
     string jsonFilePath = WmsAdmin.Container.GetFileDir();
     // The same directory test is repeated inside both save methods.
     if (CheckNullEmptyString.IsNullEmptyString(jsonFilePath) == false)
      {
      // The method's result is that of Save_WmsConfig. Save_WmsGrids runs after it whether or not
      // the config row was written.
      errSaveFlag = this.Save_WmsConfig();
      this.Save_WmsGrids();
      }
     } // eof else
    }
   catch (Exception ex)
    {
    // Any exception in a check or save is logged under this method's name and reported as a failed
    // save.
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);

    return false;
    }

   return errSaveFlag;
   } // eof Save_Action

  /// <summary>
  /// Copies every service and notification control into the first row of dsGrid's WmsConfig table;
  /// returns true only when that row is written without an exception.
  /// </summary>
  private bool Save_WmsConfig() 
   {
   bool IsOk = false;
   try
    {
    // Determine Json File Path
    string jsonFilePath = WmsAdmin.Container.GetFileDir();
    if (CheckNullEmptyString.IsNullEmptyString(jsonFilePath) == false)
     {
     DataTable dtWmsConfig = null;
     // A missing WmsConfig table is turned into an exception, so the catch below logs it and the
     // method returns false.
     if (dsGrid.Tables.Contains("WmsConfig"))
      {
      dtWmsConfig = dsGrid.Tables["WmsConfig"];
      }
     if (dtWmsConfig == null)
      {
      throw new NullReferenceException("WmsConfig is null reference exception");
      }

     if (this.dsGrid != null)
      {
      // Only the first row is written. Rows[0] on an empty table throws IndexOutOfRangeException,
      // which also ends in the catch.
      DataRow wmsConfigRow = dtWmsConfig.Rows[0];
      if (wmsConfigRow != null)
       {
       // The numeric columns take IntegerValue, while the folder and name columns take the boxes'
       // StringValue.
       wmsConfigRow["IterationThreadWaitMinute"] = tbWaitingTime.IntegerValue;
       wmsConfigRow["IterationCounter"] = tbErrorIteration.IntegerValue;

       wmsConfigRow["EvneviaSchemaFolder"] = tbEvneviaSchemaFolder.StringValue;

       wmsConfigRow["ProcessBackupFolder"] = tbProcessBackupFolder.StringValue;
       wmsConfigRow["ProcessErrorFolder"] = tbProcessErrorFolder.StringValue;

       // Determine WmsEnableBackup
       if (rbWmsEnableBackup1.Checked == true)
        {
        // Each setting is a pair of radio buttons. If neither button of a pair is checked, the
        // column keeps its earlier value.
        wmsConfigRow["WmsEnableBackup"] = true;
        }
       if (rbWmsEnableBackup2.Checked == true)
        {
        wmsConfigRow["WmsEnableBackup"] = false;
        }

       // Determine WmsEnablePop3Monitor
       if (rbWmsEnablePop3Monitor1.Checked == true)
        {
        wmsConfigRow["WmsEnablePop3Monitor"] = true;
        }
       if (rbWmsEnablePop3Monitor2.Checked == true)
        {
        wmsConfigRow["WmsEnablePop3Monitor"] = false;
        }

       // Determine WmsEnableNotifyEmail
       if (rbWmsNotifyEmailFlag1.Checked == true)
        {
        wmsConfigRow["WmsSendNotifyEmailFlag"] = true;
        }
       if (rbWmsNotifyEmailFlag2.Checked == true)
        {
        wmsConfigRow["WmsSendNotifyEmailFlag"] = false;
        }

       wmsConfigRow["NotificationSenderName"] = tbNotifySenderName.StringValue;
       wmsConfigRow["NotificationSenderEmail"] = tbNotifySenderEmail.StringValue;
       wmsConfigRow["NotificationSMTPServer"] = tbNotifySMTPServer.StringValue;
       wmsConfigRow["NotificationSMTPPort"] = tbNotifySMTPPort.IntegerValue;
       // The selected item object is stored, not the combo box text that WmsConfig_Err compares
       // with Anonymous.
       wmsConfigRow["NotificationSMTPAuthentication"] = ((ComboBox)cbNotifySMTPAuth).SelectedItem;
       wmsConfigRow["NotificationSMTPLoginID"] = tbNotifySMTPLoginID.StringValue;

       // Encrypt the SMTP Login Password (AES Encrypt value to BCS64 string value);
       wmsConfigRow["NotificationSMTPLoginPassword"] = Evnevia.ValueObjects.ValueObjectHelper.EncryptDecryptHelper.AESEncryptValueToBCS64(((Evnevia.ValueObjects.WmsConfigurationVO.WmsAppConfigSettingVO)this.WvcSetting).WmsConfigInstance.AESPrivateKey, tbNotifySMTPLoginPwd.StringValue);

       wmsConfigRow["IncomingEmailBackupFolder"] = tbInEmailBackupFolder.StringValue;
       wmsConfigRow["RawEvneviaMessageBackupFolder"] = tbRawEvneviaMsgBackupFolder.StringValue;
       wmsConfigRow["DeleteOldLogDay"] = tbDeleteOldLogDay.IntegerValue;

       // AcceptChanges marks the row and the table Unchanged, so later code that looks for
       // modified rows through GetChanges or RowState will not see these edits.
       wmsConfigRow.AcceptChanges();
       dtWmsConfig.AcceptChanges();
       IsOk = true;
       }
      }
     }
    }
   catch (Exception ex)
    {
    // Any failure, including a bad cast of WvcSetting when reading the key, leaves the row partly
    // written and returns false.
    IsOk = false;
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    }

   return IsOk;
   } // eof Save_WmsConfig

  /// <summary>
  /// Its one step is calling Pop3PasswordEncrypt, and only when the container reports a non-empty
  /// file directory.
  /// </summary>
  private bool Save_WmsGrids()
   {
   bool IsOk = false;
   try
    {
    // Determine Json File Path
    string jsonFilePath = WmsAdmin.Container.GetFileDir();
    if (CheckNullEmptyString.IsNullEmptyString(jsonFilePath) == false)
     {
     // Encrypt Pop3 User Password at the end of uploading...
     this.Pop3PasswordEncrypt();
     }
    }
   catch (Exception ex)
    {
    IsOk = false;
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    }

   return IsOk;
   } // eof Save_WmsGrids

  private void DgPop3Setting_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof dgPop3Setting_Validating

  private void DgFolderSetting_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof dgFolderSetting_Validating

  private void DgOrgEmail_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof dgOrgEmail_Validating

  private void DgDestFolderMapper_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof dgDestFolderMapper_Validating

  private void DgPreSubjOfficerEmail_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof dgPreSubjOfficerEmail_Validating

  /// <summary>
  /// Checks the box as it loses focus, and only while rbWmsNotifyEmailFlag1 is checked, which is
  /// the choice Save_WmsConfig stores as WmsSendNotifyEmailFlag true.
  /// </summary>
  private void tbNotifySenderName_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    // Each handler clears tpErrorControl first, so the field names a tab only while the most
    // recently validated box failed.
    this.tpErrorControl = string.Empty;

    // Determine Notification Sender Name
    if (this.rbWmsNotifyEmailFlag1.Checked == true)
     {
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySenderName.StringValue) == true)
      {
      this.tbNotifySenderName.ErrorMessage("Sender Name Null Exception", true);
      this.tpErrorControl = "tpEvneviaAdmin";
      // In Windows Forms, setting Cancel in Validating keeps focus in the box until its value
      // passes.
      e.Cancel = true;
      }
     }
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof tbNotifySenderName_Validating

  private void tbNotifySenderEmail_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    // Both checks below run on their own, so an empty box is also passed to IsValidEmail.
    this.tpErrorControl = string.Empty;

    if (this.rbWmsNotifyEmailFlag1.Checked == true)
     {
     // Determine (a). Notification Sender Email
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySenderEmail.StringValue) == true)
      {
      this.tbNotifySenderEmail.ErrorMessage("Sender Email Null Exception", true);
      this.tpErrorControl = "tpEvneviaAdmin";
      e.Cancel = true;
      }
     // Determine (b). Notification Sender Email Address Format...
     if(Common.StringHelper.RegExpTool.IsValidEmail(this.tbNotifySenderEmail.StringValue) == false)
      {
      // The format check does not depend on the empty check, and either one can cancel leaving the
      // box.
      this.tbNotifySenderEmail.ErrorMessage("Invalid Sender Email", true);
      this.tpErrorControl = "tpEvneviaAdmin";
      e.Cancel = true;
      }
     }
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof tbNotifySenderEmail_Validating

  private void tbNotifySMTPServer_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    this.tpErrorControl = string.Empty;
    if (this.rbWmsNotifyEmailFlag1.Checked == true)
     {
     // Determine SMTP Server
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPServer.StringValue) == true)
      {
      this.tbNotifySMTPServer.ErrorMessage("SMTP Server Null Exception", true);
      this.tpErrorControl = "tpEvneviaAdmin";
      e.Cancel = true;
      }
     }
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof tbNotifySMTPServer_Validating

  private void tbNotifySMTPPort_Validating(object sender, CancelEventArgs e)
   {
   try
    {
    // Only emptiness is tested here. The value is read as IntegerValue when saved, and no numeric
    // or range test is done in this handler.
    this.tpErrorControl = string.Empty;
    if (this.rbWmsNotifyEmailFlag1.Checked == true)
     {
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPPort.StringValue) == true)
      {
      this.tbNotifySMTPPort.ErrorMessage("SMTP Port Null Exception", true);
      this.tpErrorControl = "tpEvneviaAdmin";
      e.Cancel = true;
      }
     }
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    throw;
    }
   } // eof tbNotifySMTPPort_Validating

  /// <summary>
  /// Returns the failing TextEditBox controls in check order, showing and focusing each one as it
  /// is found. A control can appear more than once, and an empty list means the settings passed.
  /// </summary>
  private ArrayList WmsConfig_Err()
   {
   ArrayList wmsConfigControlErrAry = new ArrayList();
   try
    {
    // The waiting time and error iteration are only required to be non-empty.
    if (CheckNullEmptyString.IsNullEmptyString(this.tbWaitingTime.StringValue) == true)
     {
     wmsConfigControlErrAry.Add(tbWaitingTime);
     this.tbWaitingTime.ShowErrorMessage = true;
     this.tbWaitingTime.Focus();
     }
    if (CheckNullEmptyString.IsNullEmptyString(this.tbErrorIteration.StringValue) == true)
     {
     wmsConfigControlErrAry.Add(tbErrorIteration);
     this.tbErrorIteration.ShowErrorMessage = true;
     this.tbErrorIteration.Focus();
     }
    // The schema folder and the process error folder must be existing directories whatever the
    // backup setting.
    if (CheckNullEmptyString.IsNullEmptyString(this.tbEvneviaSchemaFolder.StringValue) == true ||
     Directory.Exists(this.tbEvneviaSchemaFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbEvneviaSchemaFolder);
     this.tbEvneviaSchemaFolder.ShowErrorMessage = true;
     this.tbEvneviaSchemaFolder.Focus();
     }
    // Directory.Exists returns false for an empty string. These three backup folders must
    // therefore exist when backup is switched on. The block below can add the same control a
    // second time when backup is on.
    if (rbWmsEnableBackup1.Checked == true && Directory.Exists(this.tbProcessBackupFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbProcessBackupFolder);
     this.tbProcessBackupFolder.ShowErrorMessage = true;
     this.tbProcessBackupFolder.Focus();
     }
    if (rbWmsEnableBackup1.Checked == true && Directory.Exists(this.tbInEmailBackupFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbInEmailBackupFolder);
     this.tbInEmailBackupFolder.ShowErrorMessage = true;
     this.tbInEmailBackupFolder.Focus();
     }
    if (rbWmsEnableBackup1.Checked == true && Directory.Exists(this.tbRawEvneviaMsgBackupFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbRawEvneviaMsgBackupFolder);
     this.tbRawEvneviaMsgBackupFolder.ShowErrorMessage = true;
     this.tbRawEvneviaMsgBackupFolder.Focus();
     }

    if (rbWmsEnableBackup1.Checked == true)
     {
     if (CheckNullEmptyString.IsNullEmptyString(this.tbProcessBackupFolder.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbProcessBackupFolder);
      this.tbProcessBackupFolder.ShowErrorMessage = true;
      this.tbProcessBackupFolder.Focus();
      }
     if (CheckNullEmptyString.IsNullEmptyString(this.tbInEmailBackupFolder.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbInEmailBackupFolder);
      this.tbInEmailBackupFolder.ShowErrorMessage = true;
      this.tbInEmailBackupFolder.Focus();
      }
     if (CheckNullEmptyString.IsNullEmptyString(this.tbRawEvneviaMsgBackupFolder.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbRawEvneviaMsgBackupFolder);
      this.tbRawEvneviaMsgBackupFolder.ShowErrorMessage = true;
      this.tbRawEvneviaMsgBackupFolder.Focus();
      }
     }
    if (CheckNullEmptyString.IsNullEmptyString(this.tbProcessErrorFolder.StringValue) == true ||
     Directory.Exists(this.tbProcessErrorFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbProcessErrorFolder);
     this.tbProcessErrorFolder.ShowErrorMessage = true;
     this.tbProcessErrorFolder.Focus();
     }
    if (rbWmsEnableBackup1.Checked == true && Directory.Exists(this.tbRawEvneviaMsgBackupFolder.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbRawEvneviaMsgBackupFolder);
     this.tbRawEvneviaMsgBackupFolder.ShowErrorMessage = true;
     this.tbRawEvneviaMsgBackupFolder.Focus();
     }

    // Messages left by the Validating handlers are cleared first, so only this pass's results
    // remain on the notification boxes.
    this.tbNotifySenderName.ClearErrorProviderMSG();
    this.tbNotifySenderEmail.ClearErrorProviderMSG();
    this.tbNotifySMTPServer.ClearErrorProviderMSG();
    this.tbNotifySMTPPort.ClearErrorProviderMSG();
    this.tbNotifySMTPLoginID.ClearErrorProviderMSG();
    this.tbNotifySMTPLoginPwd.ClearErrorProviderMSG();
    // Determine Notification Email
    if (rbWmsNotifyEmailFlag1.Checked == true)
     {
     // Sender Name
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySenderName.StringValue) == true)
      {
      // Only the sender name also sets ShowErrorMessage; the other notification boxes rely on
      // ErrorMessage alone.
      wmsConfigControlErrAry.Add(tbNotifySenderName);
      this.tbNotifySenderName.ErrorMessage("Sender Name Null Exception", true);
      this.tbNotifySenderName.ShowErrorMessage = true;
      this.tbNotifySenderName.Focus();
      }
     // Sender Email
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySenderEmail.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbNotifySenderEmail);
      this.tbNotifySenderEmail.ErrorMessage("Sender Email Null Exception", true);
      this.tbNotifySenderEmail.Focus();
      }
     // This runs even when the box is empty, so the sender email box can be added twice in one
     // pass.
     if(Common.StringHelper.RegExpTool.IsValidEmail(this.tbNotifySenderEmail.StringValue) == false)
      {
      wmsConfigControlErrAry.Add(tbNotifySenderEmail);
      this.tbNotifySenderEmail.ErrorMessage("Invalid Sender Email", true);
      this.tbNotifySenderEmail.Focus();
      }
     // SMTP Server
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPServer.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbNotifySMTPServer);
      this.tbNotifySMTPServer.ErrorMessage("SMTP Server Null Exception", true);
      this.tbNotifySMTPServer.Focus();
      }
     // SMTP Port
     if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPPort.StringValue) == true)
      {
      wmsConfigControlErrAry.Add(tbNotifySMTPPort);
      this.tbNotifySMTPPort.ErrorMessage("SMTP Port Null Exception", true);
      this.tbNotifySMTPPort.Focus();
      }
     // SMTP Auth & Login ID / Password
     if (string.Compare(this.cbNotifySMTPAuth.Text, "Anonymous", true) != 0)
      {
      if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPLoginID.StringValue) == true)
       {
       wmsConfigControlErrAry.Add(tbNotifySMTPLoginID);
       this.tbNotifySMTPLoginID.ErrorMessage("SMTP Login ID Null Exception", true);
       this.tbNotifySMTPLoginID.Focus();
       }
      if (CheckNullEmptyString.IsNullEmptyString(this.tbNotifySMTPLoginPwd.StringValue) == true)
       {
       wmsConfigControlErrAry.Add(tbNotifySMTPLoginPwd);
       this.tbNotifySMTPLoginPwd.ErrorMessage("SMTP Login Password Null Exception", true);
       this.tbNotifySMTPLoginPwd.Focus();
       }
      }
     } // eof if - if (this.rbWmsNotifyEmailFlag1.Checked == true)

    // Besides being non-empty, the value must be accepted by CheckNumeric.IsInteger; no range is
    // enforced here.
    if (CheckNullEmptyString.IsNullEmptyString(this.tbDeleteOldLogDay.StringValue) == true || CheckNumeric.IsInteger(this.tbDeleteOldLogDay.StringValue) == false)
     {
     wmsConfigControlErrAry.Add(tbDeleteOldLogDay);
     this.tbDeleteOldLogDay.ShowErrorMessage = true;
     this.tbDeleteOldLogDay.Focus();
     }
    }
   catch (Exception ex)
    {
    // An exception stops the checks and returns only the controls gathered so far, and Save_Action
    // acts on that list.
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    }

   return wmsConfigControlErrAry;
   } // eof WmsConfig_Err

  /// <summary>
  /// Checks every row of WmsPop3Setting for required fields, port, email format and monitor folder.
  /// Returns true if any row fails, focusing the grid on the failing cell.
  /// </summary>
  private bool DgPop3Setting_Err()
   {
   // Data columns 1 to 7 are checked, and each failure selects the grid column one lower. For
   // example, a missing server in data column 2 of row 3 selects cell (3, 1).
   DataTable dtPop3Setting = dsGrid.Tables["WmsPop3Setting"];
   try
    {
    int currentCellLocation = dgPop3Setting.CurrentCell.RowNumber;
    int rowCount = dtPop3Setting.Rows.Count;
    bool errFlag = false;

    dgPop3Setting.ClearErrorProviderMSG();
    // The loop does not stop at the first failure, so CurrentCell ends on the last failing cell
    // found, and errFlag stays true once set.
    for (int icounter = 0; icounter <= rowCount - 1; icounter++ )
     {
     // Check Account Name
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][1]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 Account Name is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 0);
      dgPop3Setting.Focus();
      errFlag = true;
      }

     // Check Server
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][2]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 Server is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 1);
      dgPop3Setting.Focus();
      errFlag = true;
      }

     // Check Port
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][3]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 Port is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 2);
      dgPop3Setting.Focus();
      errFlag = true;
      }
     else
      {
      // A value that cannot be converted becomes -1, so the port must be an integer that is not
      // negative. A value of -5 is rejected by portValue < 0 even if IsInteger accepts it.
      int portValue = Common.DetermineValueHelper.NullVal.IfNullIntegerVal(dtPop3Setting.Rows[icounter][3], -1);
      if (CheckNumeric.IsInteger(dtPop3Setting.Rows[icounter][3]) == false || portValue < 0)
       {
       dgPop3Setting.ErrorMessage("Please input correct WMS Pop3 Port", true);
       dgPop3Setting.CurrentCell = new DataGridCell(icounter, 2);
       dgPop3Setting.Focus();
       errFlag = true;
       }
      }

     // Check User name
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][4]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 User Name is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 3);
      dgPop3Setting.Focus();
      errFlag = true;
      }

     // Check User Password
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][5]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 User Password is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 4);
      dgPop3Setting.Focus();
      errFlag = true;
      }

     // Check Email Address
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][6]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 Email Address is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 5);
      dgPop3Setting.Focus();
      errFlag = true;
      }
     // Concatenating with an empty string turns DBNull into an empty string. An empty email is
     // therefore tested here as well and can flag the row twice.
     if(Common.StringHelper.RegExpTool.IsValidEmail("" + dtPop3Setting.Rows[icounter][6]) == false)
      {
      dgPop3Setting.ErrorMessage("Invalid WMS Pop3 Email Address", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 5);
      dgPop3Setting.Focus();
      errFlag = true;
      }

     // Check MonitorFolder
     if (CheckNullEmptyString.IsNullEmptyString(dtPop3Setting.Rows[icounter][7]) == true)
      {
      dgPop3Setting.ErrorMessage("WMS Pop3 Monitor Folder is null", true);
      dgPop3Setting.CurrentCell = new DataGridCell(icounter, 6);
      dgPop3Setting.Focus();
      errFlag = true;
      }
     else
      {
      // Check whether the monitor folder is one of the WMS Folder Setting folder names
      bool isFolderNameErr = true;
      // The monitor folder must match a FolderName in WmsFolderSetting, ignoring case, so Inbox
      // matches INBOX.
      string pop3MonitorFolderCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][7], string.Empty);
      foreach (DataRow dRow in this.dsGrid.Tables["WmsFolderSetting"].Rows)
       {
       if (string.Compare(pop3MonitorFolderCheck, Common.DetermineValueHelper.NullVal.IfNullStringVal(dRow["FolderName"], string.Empty), true) == 0)
        {
        isFolderNameErr = false;
        break;
        }
       }

      // When WmsFolderSetting has no rows, every monitor folder fails. In Save_Action the folder
      // grid is validated after this one, so it is matched against that table as it stands.
      if(this.dsGrid.Tables["WmsFolderSetting"].Rows.Count <= 0 || isFolderNameErr == true)
       {
       dgPop3Setting.ErrorMessage("Please input correct WMS Monitor Folder (Check with WMS Folder Setting)", true);
       dgPop3Setting.CurrentCell = new DataGridCell(icounter, 6);
       dgPop3Setting.Focus();
       errFlag = true;
       }
      }
     } // eof for

    return errFlag;
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    // An exception counts as an error, so Save_Action stops and shows the POP3 tab.
    return true;
    }
   } // eof DgPop3Setting_Err

  /// <summary>
  /// Flags rows that repeat another row's account, server, port, user name, email address and
  /// monitor folder. Returns true if any such pair exists.
  /// </summary>
  private bool DgPop3Setting_Dup_Err()
   {
   DataTable dtPop3Setting = dsGrid.Tables["WmsPop3Setting"];
   try
    {
    int currentCellLocation = dgPop3Setting.CurrentCell.RowNumber;
    int rowCount = dtPop3Setting.Rows.Count;
    bool errFlag = false;

    dgPop3Setting.ClearErrorProviderMSG();

    for (int icounter = 0; icounter <= rowCount - 1; icounter++ )
     {
     // Every ordered pair is compared, so a duplicate pair flags both rows. If rows 0 and 2 are
     // equal, the row is flagged at icounter 0 and again at icounter 2, leaving CurrentCell at (2,
     // 0).
     for (int compareRowIdx = 0; compareRowIdx <= rowCount - 1; compareRowIdx++)
      {
      if (icounter != compareRowIdx)
       {
       string accountNameCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][1], string.Empty).Trim();
       string accountNameCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][1], string.Empty).Trim();

       string pop3ServerCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][2], string.Empty).Trim();
       string pop3ServerCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][2], string.Empty).Trim();

       string pop3PortCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][3], string.Empty).Trim();
       string pop3PortCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][3], string.Empty).Trim();

       string pop3UserNameCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][4], string.Empty).Trim();
       string pop3UserNameCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][4], string.Empty).Trim();

       string pop3EmailAddrCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][6], string.Empty).Trim();
       string pop3EmailAddrCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][6], string.Empty).Trim();

       string pop3MonitorFolderCheck = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[icounter][7], string.Empty).Trim();
       string pop3MonitorFolderCompare = Common.DetermineValueHelper.NullVal.IfNullStringVal(dtPop3Setting.Rows[compareRowIdx][7], string.Empty).Trim();

       // The fields are compared after Trim and ignoring case, so " A " equals "a". Data column 5,
       // the user password, is left out, so rows that differ only in password still count as
       // duplicates.
       if (string.Compare(accountNameCheck, accountNameCompare, true) == 0 && 
           string.Compare(pop3ServerCheck, pop3ServerCompare, true) == 0 && 
           string.Compare(pop3PortCheck, pop3PortCompare, true) == 0 && 
           string.Compare(pop3UserNameCheck, pop3UserNameCompare, true) == 0 && 
           string.Compare(pop3EmailAddrCheck, pop3EmailAddrCompare, true) == 0 && 
           string.Compare(pop3MonitorFolderCheck, pop3MonitorFolderCompare, true) == 0)
        {
        dgPop3Setting.ErrorMessage("Pop3Setting Duplication Exception", true);
        dgPop3Setting.CurrentCell = new DataGridCell(icounter, 0);
        dgPop3Setting.Focus();
        errFlag = true;
        // The break leaves only the inner loop, and the outer loop goes on to check the later
        // rows.
        break;
        }
       }
      } // eof for
     } // eof for
    return errFlag;
    }
   catch (Exception ex)
    {
    Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
    // An exception counts as a duplicate error, so Save_Action stops and shows the POP3 tab.
    return true;
    }
   } // eof DgPop3Setting_Dup_Err
  } // eof EvneviaAdmin
 } // eof namespace
