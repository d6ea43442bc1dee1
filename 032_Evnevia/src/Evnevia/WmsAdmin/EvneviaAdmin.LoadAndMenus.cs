/*
 * Loads the WmsAdmin configuration form and handles its menu, archive and submit actions. On load
 * the tab control is sized to the form, scalar settings from WvcSetting.WmsConfigInstance are
 * copied into text boxes, radio buttons and a combo box, and five tables of an XML DataSet, read
 * from the path WmsAdmin.Container.GetFileDir returns, are bound to grids with column styles and
 * row defaults. POP3 passwords are held encrypted in that file and decrypted in place in dsGrid
 * after loading, so dsGrid is the state shared by loading, the password helpers and submit. Submit
 * saves, rewrites the XML from dsGrid and offers to restart the two services if they are running.
 * Exit sets normalCloseFlag, which the closing handler checks before ending the process tree.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.FileHelper;
using Common.DirectoryHelper;
using Common.SystemHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.SecurityHelper;
using Common.StringHelper;
using DBHelper.DataSetHelper;
using Evnevia.About.Form;
using Evnevia.AppSettingConfiguration;
using Evnevia.WinSvrConfiguration;
using Evnevia.ValueObjects;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.DbDataService;
using FlatButtonControl;
using TextEditBoxControl;
using DataGridComboBoxColumn;

namespace Evnevia.WmsAdmin {
	public partial class EvneviaAdmin : AbstractLangCapWinForm {

		#region 1218
		/// <summary>
		/// Form Load entry point; any failure while filling the controls is logged with this
		/// method's name and then rethrown, so loading does not continue silently with half-filled
		/// controls.
		/// </summary>
		private void EvneviaAdmin_Load(object sender, System.EventArgs e) {
			try {
				InitializeControlsContent();
			}
			catch (Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}

		/// <summary>
		/// Only a close started from the Exit menu sets normalCloseFlag, so only that path logs the
		/// stop time and kills the current process tree; other closes leave the process alone.
		/// </summary>
		private void EvneviaAdmin_Closed(object sender, System.ComponentModel.CancelEventArgs e) {
			if(this.normalCloseFlag == true) {
				Log4NetHelper.WriteInfoLog(this.iLog, string.Format("WmsAdmin service is stopped at {0}", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff")));
				try {
					// Any exception from killing the process tree is swallowed, because the form
					// is already closing and nothing is left to report it to.
					ProcessTerminateTool.KillProcessTree(Process.GetCurrentProcess().Id);
				}
				catch {}
			}
		}

		/// <summary>
		/// Layout must run before content loading; an exception from either step is logged and
		/// rethrown to EvneviaAdmin_Load.
		/// </summary>
		private void InitializeControlsContent() {
			try {
				BuildupTabPageControlLayout();
				LoadWmsSvcAdminContent();
			}
				catch (Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}

        /// <summary>
        /// Stretches the tab control to the full current width and height of the form; any failure
        /// is ignored, so a layout problem never blocks loading.
        /// </summary>
        private void BuildupTabPageControlLayout()
        {
			try {
				this.tpEvneviaAdmin.Left    = 0;
				this.tpEvneviaAdmin.Width   = this.Width;
				this.tpEvneviaAdmin.Height  = this.Height;
			}
			catch {
			}
		}

        /// <summary>
        /// Copies every stored setting into its control, then builds the five configuration grids
        /// from the XML DataSet. Each grid is set up in its own try block that only logs, so a
        /// missing or broken table leaves that grid empty while the rest still load.
        /// </summary>
        private void LoadWmsSvcAdminContent()
        {
			// [0],	Load EvneviaIterThreadWaitMinute
			tbWaitingTime.IntegerValue = this.WvcSetting.WmsConfigInstance.IterationThreadWaitMinute;

			// [1], Load ErrorIterationCount
			tbErrorIteration.IntegerValue = this.WvcSetting.WmsConfigInstance.IterationCounter;

			// [2],	Load EvneviaSchemaSubFolder
			tbEvneviaSchemaFolder.StringValue = this.WvcSetting.WmsConfigInstance.EvneviaSchemaFolder;

			// [3],	Load ProcessBackupFolder
			tbProcessBackupFolder.StringValue = this.WvcSetting.WmsConfigInstance.ProcessBackupFolder;

			// [4],	Load ProcessErrorSubFolder
			tbProcessErrorFolder.StringValue = this.WvcSetting.WmsConfigInstance.ProcessErrorFolder;

			// [5],	Load WmsEnableBackup			
			bool flag = this.WvcSetting.WmsConfigInstance.WmsEnableBackup;
			// Each flag is shown as a pair of radio buttons, where the first button means enabled
			// and the second means disabled.
			rbWmsEnableBackup1.Checked = true;
			if(flag == true) {
				rbWmsEnableBackup1.Checked = true;
				rbWmsEnableBackup2.Checked = false;

				// With backup enabled, the three backup folder boxes may not be left empty; with
				// backup disabled, they may.
				this.tbProcessBackupFolder.IsAllowNullable = false;
				this.tbRawEvneviaMsgBackupFolder.IsAllowNullable = false;
				this.tbInEmailBackupFolder.IsAllowNullable = false;
			}
			else {
				rbWmsEnableBackup1.Checked = false;
				rbWmsEnableBackup2.Checked = true;

				this.tbProcessBackupFolder.IsAllowNullable = true;
				this.tbRawEvneviaMsgBackupFolder.IsAllowNullable = true;
				this.tbInEmailBackupFolder.IsAllowNullable = true;
			}

			// [6],	Load WmsEnablePop3Monitor
			flag = this.WvcSetting.WmsConfigInstance.WmsEnablePop3Monitor;
			rbWmsEnablePop3Monitor1.Checked = true;
			if(flag == true) {
				rbWmsEnablePop3Monitor1.Checked = true;
				rbWmsEnablePop3Monitor2.Checked = false;
			}
			else {
				rbWmsEnablePop3Monitor1.Checked = false;
				rbWmsEnablePop3Monitor2.Checked = true;
			}

			// [8],	Load WmsSendNotifyEmailFlag
			flag = this.WvcSetting.WmsConfigInstance.WmsSendNotifyEmailFlag;
			rbWmsNotifyEmailFlag1.Checked = true;
			if(flag == true) {
				rbWmsNotifyEmailFlag1.Checked = true;
				rbWmsNotifyEmailFlag2.Checked = false;
			}
			else {
				rbWmsNotifyEmailFlag1.Checked = false;
				rbWmsNotifyEmailFlag2.Checked = true;
			}

			// [9],	Load NotificationSenderName
			tbNotifySenderName.StringValue = this.WvcSetting.WmsConfigInstance.NotificationSenderName;

			// [10], Load NotificationSenderEmail
			tbNotifySenderEmail.StringValue	= this.WvcSetting.WmsConfigInstance.NotificationSenderEmail;

			// [11], Load NotificationSMTPServer
			tbNotifySMTPServer.StringValue	= this.WvcSetting.WmsConfigInstance.NotificationSMTPServer;

			// [12], Load NotificationSMTPPort
			tbNotifySMTPPort.IntegerValue = this.WvcSetting.WmsConfigInstance.NotificationSMTPPort;

			// [13], Load NotificationSMTPAuthentication
			cbNotifySMTPAuth.Items.Add("Anonymous");
			cbNotifySMTPAuth.Items.Add("Basic");
			cbNotifySMTPAuth.Items.Add("NTLM");
			// The authentication value is an enum; its name has its first three characters removed
			// so the rest can match one of the three items added above, and it is then selected
			// both as text and as item.
			string str	= this.WvcSetting.WmsConfigInstance.NotificationSMTPAuthentication.ToString();
			str = str.Substring(3, str.Length-3);
			cbNotifySMTPAuth.SelectedText = str;
			cbNotifySMTPAuth.SelectedItem = str;

			// [14], Load NotificationSMTPLoginID
			tbNotifySMTPLoginID.StringValue = this.WvcSetting.WmsConfigInstance.NotificationSMTPLoginID;

			// [15], Load NotificationSMTPLoginPassword
			tbNotifySMTPLoginPwd.StringValue = EncryptDecryptHelper.AESDecryptValueFromBCS64(this.WvcSetting.WmsConfigInstance.AESPrivateKey, 
									   this.WvcSetting.WmsConfigInstance.NotificationSMTPLoginPassword);
	        
			// [16], Load IncomingEmailBackupDir
			tbInEmailBackupFolder.StringValue = this.WvcSetting.WmsConfigInstance.IncomingEmailBackupFolder;

			// [17],	Load RawEvneviaMessageBackupFolder
			tbRawEvneviaMsgBackupFolder.StringValue = this.WvcSetting.WmsConfigInstance.RawEvneviaMessageBackupFolder;
			// [18]
			tbDeleteOldLogDay.IntegerValue = this.WvcSetting.WmsConfigInstance.DeleteOldLogDay;
			
			// The style and column built here are replaced inside each grid section before they
			// are used.
			DataGridTableStyle	myTableStyle = new DataGridTableStyle();
			myTableStyle.MappingName = "ArrayList";
			DataGridTextBoxColumn		textCol = new DataGridTextBoxColumn();
			
			string						fileLocation = WmsAdmin.Container.GetFileDir();
			// dsGrid is only read when a file path exists; with an empty path, every grid section
			// below is skipped and dsGrid keeps whatever value it had.
			if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) this.dsGrid = DataSetFromToXML.GetDataSetFromXML(fileLocation);

  			try {
				if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) {
					DataTable myTable = null;
					if (dsGrid != null) {
						myTable = dsGrid.Tables["WmsPop3Setting"];
						// A missing table is turned into an exception so the catch below logs it
						// and skips the rest of this grid's setup.
						if (myTable == null) throw (new System.NullReferenceException("Wms Pop3 Setting is null reference exception"));

						#region Load setting
						this.dgPop3Setting.DataSource  = myTable;
						// DefaultValue fills the cells of rows newly added through the grid, so a
						// new POP3 row starts with port 110 and monitor folder c:\ and never with
						// null cells.
						myTable.Columns["Pop3AccountName"].DefaultValue	= "";
						myTable.Columns["Pop3Server"].DefaultValue		= "";
						myTable.Columns["Pop3Port"].DefaultValue		= 110;
						myTable.Columns["Pop3UserName"].DefaultValue	= "";
						myTable.Columns["Pop3Password"].DefaultValue	= "";
						myTable.Columns["Pop3EmailAddress"].DefaultValue	= "";
						myTable.Columns["MonitorFolder"].DefaultValue	= "c:\\";

						myTableStyle = new DataGridTableStyle();
						// The style's MappingName must equal the bound table's name, or the
						// DataGrid ignores the style and shows the default columns.
						myTableStyle.MappingName	= myTable.TableName;

						#region Handle for datagrid column 1/7
						textCol	= new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3AccountName";
						textCol.HeaderText			= "Pop3 Account Name";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 2/7
						textCol	= new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3Server";
						textCol.HeaderText			= "Pop3 Server";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 3/7
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3Port";
						textCol.HeaderText			= "Pop3 Port";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 4/7
						textCol	= new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3UserName";
						textCol.HeaderText			= "Pop3 User Name";
						textCol.Width				= 80;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 5/7						
						textCol	= new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3Password";
						textCol.HeaderText			= "Pop3 Password";
						textCol.Width				= 80;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 6/7
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "Pop3EmailAddress";
						textCol.HeaderText			= "Pop3 Email Address";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 7/7
						textCol	= new DataGridTextBoxColumn();
						textCol.MappingName			= "MonitorFolder";
						textCol.HeaderText			= "Monitor Folder";
						textCol.Width				= 180;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						// Clearing first leaves this single style as the only one on the grid.
						dgPop3Setting.TableStyles.Clear();
						dgPop3Setting.TableStyles.Add(myTableStyle);
						#endregion
					}
					// Runs only after the POP3 grid is bound, so the grid shows plain passwords
					// while the file keeps them encrypted.
					Pop3PasswordDecrypt();
				}
			}
				catch(Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}
	
			try {
				if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) {
					DataTable myTable = null;
					if (dsGrid != null) {
						myTable = dsGrid.Tables["WmsFolderSetting"];
						if (myTable == null) throw (new System.NullReferenceException("Wms Folder Setting is null reference exception"));

						#region Load setting
						this.dgFolderSetting.DataSource  = myTable;
						myTable.Columns["FolderDesc"].DefaultValue		= "";
						myTable.Columns["FolderName"].DefaultValue		= "";
						// New folder rows start with monitoring turned on.
						myTable.Columns["MonitorFlag"].DefaultValue		= true;

						myTableStyle = new DataGridTableStyle();
						myTableStyle.MappingName	= myTable.TableName;						
						
						#region Handle for datagrid column 1/3
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "FolderDesc";
						textCol.HeaderText			= "Folder Description";
						textCol.Width				= 150;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 2/3
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "FolderName";
						textCol.HeaderText			= "Folder Path";
						textCol.Width				= 180;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 3/3
						DataGridComboBoxColumn.DataGridComboBoxColumn gridCol;
						gridCol = new DataGridComboBoxColumn.DataGridComboBoxColumn();
						gridCol.HeaderText = "MonitorFlag";
						gridCol.MappingName	= "MonitorFlag";
						// The combo box offers the boolean column's values as the strings true and
						// false.
						gridCol.ColumnComboBox.Items.Add("true");		
						gridCol.ColumnComboBox.Items.Add("false");	
						myTableStyle.GridColumnStyles.Add(gridCol);
						#endregion

						dgFolderSetting.TableStyles.Clear();
						dgFolderSetting.TableStyles.Add(myTableStyle);
						#endregion
					}
				}
			}
				catch(Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}
	
			try {
				if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) {
					DataTable myTable = null;
					if (dsGrid != null) {
						myTable = dsGrid.Tables["WmsOrganizationEmail"];
						if (myTable == null) throw (new System.NullReferenceException("Wms Organization Email is null reference exception"));

						#region Load setting
						this.dgOrgEmail.DataSource  = myTable;
						myTable.Columns["EmailAddress"].DefaultValue	= "";

						myTableStyle = new DataGridTableStyle();
						myTableStyle.MappingName	= myTable.TableName;
						
						#region Handle for datagrid column 1/1
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "EmailAddress";
						textCol.HeaderText			= "Email Address";
						textCol.Width				= 405;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion
						
						dgOrgEmail.TableStyles.Clear();
						dgOrgEmail.TableStyles.Add(myTableStyle);
						#endregion
					}
				}
			}
				catch(Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}

			try {
				if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) {
					DataTable myTable = null;
					if (dsGrid != null) {
						myTable = dsGrid.Tables["WmsDestinationFolderMapper"];
						if (myTable == null) throw (new System.NullReferenceException("Wms Destination Folder Mapper is null reference exception"));

						#region Load setting
						this.dgDestFolderMapper.DataSource  = myTable;
						myTable.Columns["ProjectID"].DefaultValue		= "";
						myTable.Columns["DomainID"].DefaultValue		= "";
						myTable.Columns["DomainVersion"].DefaultValue	= "";
						myTable.Columns["FileExtension"].DefaultValue	= "";
						// New mapper rows default to having a backend system and a destination
						// folder of c:\.
						myTable.Columns["HasBackendSystem"].DefaultValue= true;
						myTable.Columns["DestinationFolder"].DefaultValue = "c:\\";

						myTableStyle = new DataGridTableStyle();
						myTableStyle.MappingName	= myTable.TableName;						
						
						#region Handle for datagrid column 1/6
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "ProjectID";
						textCol.HeaderText			= "ProjectID";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 2/6
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "DomainID";
						textCol.HeaderText			= "DomainID";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 3/6
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "DomainVersion";
						textCol.HeaderText			= "DomainVersion";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 4/6
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "FileExtension";
						textCol.HeaderText			= "FileExtension";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 5/6
						DataGridComboBoxColumn.DataGridComboBoxColumn gridCol;
						gridCol = new DataGridComboBoxColumn.DataGridComboBoxColumn();
						gridCol.HeaderText = "HasBackendSystem";
						gridCol.MappingName	= "HasBackendSystem";
						gridCol.ColumnComboBox.Items.Add("true");		
						gridCol.ColumnComboBox.Items.Add("false");	
						myTableStyle.GridColumnStyles.Add(gridCol);
						#endregion

						#region Handle for datagrid column 6/6
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "DestinationFolder";
						textCol.HeaderText			= "DestinationFolder";
						textCol.Width				= 200;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						dgDestFolderMapper.TableStyles.Clear();
						dgDestFolderMapper.TableStyles.Add(myTableStyle);
						#endregion
					}
				}
			}
				catch(Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}
			
			try {
				if (!CheckNullEmptyString.IsNullEmptyString(fileLocation)) {
					DataTable myTable = null;
					if (dsGrid != null) {
						myTable = dsGrid.Tables["WmsPredefinedSubjectOfficerEmail"];
						if (myTable == null) throw (new System.NullReferenceException("Wms Destination Folder Mapper is null reference exception"));

						#region Load setting
						this.dgPreSubjOfficerEmail.DataSource  = myTable;
						myTable.Columns["EmailAddress"].DefaultValue	= "";
						myTable.Columns["ProjectID"].DefaultValue		= "";
						myTable.Columns["DomainID"].DefaultValue		= "";

						myTableStyle = new DataGridTableStyle();
						myTableStyle.MappingName	= myTable.TableName;						
						
						#region Handle for datagrid column 1/3
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "EmailAddress";
						textCol.HeaderText			= "Email Address";
						textCol.Width				= 240;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 2/3
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "ProjectID";
						textCol.HeaderText			= "Project ID";
						textCol.Width				= 50;
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						#region Handle for datagrid column 3/3
						textCol = new DataGridTextBoxColumn();
						textCol.MappingName			= "DomainID";
						textCol.HeaderText			= "Domain ID";
						myTableStyle.GridColumnStyles.Add(textCol);
						#endregion

						dgPreSubjOfficerEmail.TableStyles.Clear();
						dgPreSubjOfficerEmail.TableStyles.Add(myTableStyle);
						#endregion
					}
				}
			}
				catch(Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
			}

		}
		

		/// <summary>
		/// Decrypts, in place in dsGrid, the value at column index 5 of every WmsPop3Setting row
		/// using the configured AES key. The column is chosen by position, not by name, so it
		/// depends on the table's column order in the XML file; an empty table loops zero times.
		/// </summary>
		private void Pop3PasswordDecrypt() {
			DataTable myTable = dsGrid.Tables["WmsPop3Setting"];
			int iRow = myTable.Rows.Count;
			for(int i = 0; i <= iRow -1; i++) {
				string pwd = EncryptDecryptHelper.AESDecryptValueFromBCS64(this.WvcSetting.WmsConfigInstance.AESPrivateKey,myTable.Rows[i][5].ToString());
				myTable.Rows[i][5] = pwd;
			}
		}

		/// <summary>
		/// Inverse of Pop3PasswordDecrypt: encrypts the same column index 5 of every WmsPop3Setting
		/// row in place with the same key, turning the grid's plain values back into the stored
		/// form.
		/// </summary>
		private void Pop3PasswordEncrypt() {
			DataTable myTable = dsGrid.Tables["WmsPop3Setting"];
			int iRow = myTable.Rows.Count;
			for(int i = 0; i <= iRow -1; i++) {
				string pwd = EncryptDecryptHelper.AESEncryptValueToBCS64(this.WvcSetting.WmsConfigInstance.AESPrivateKey,myTable.Rows[i][5].ToString());
				myTable.Rows[i][5] = pwd;
			}
		}
        #endregion
        #region menu event handler
				
		private void MenuItem1_Click(object sender, System.EventArgs e){}

		/// <summary>
		/// Marks the close as deliberate so EvneviaAdmin_Closed logs the stop and ends the process
		/// tree.
		/// </summary>
		private void MiExit_Click(object sender, System.EventArgs e) {
			this.normalCloseFlag = true;
			this.Close();			
		}

		/// <summary>
		/// Runs the four archive steps in a fixed order; if one throws, the later steps do not run,
		/// and the error is logged and rethrown.
		/// </summary>
		private void MiArchive_Click(object sender, System.EventArgs e) {
			try {
				ArchiveDelProcessBakFolder();
				ArchiveDelIncEmailBakFolder();
				ArchiveDelRawEvneviaMsgBakFolder();
				ArchiveLoggerMdb();
			}
			catch (Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}

		private void MenuItem2_Click(object sender, System.EventArgs e){}

		/// <summary>
		/// Shows the About form using the product name, version and language caption data from the
		/// AppConfigSetting singleton, with this form as owner.
		/// </summary>
		private void MiAbout_Click(object sender, System.EventArgs e) {
			try {
				EvneviaAbout aboutForm				= new EvneviaAbout();
				AppConfigSetting appSetting		= AppConfigSetting.GetInstance();
				aboutForm.AboutProductName		= appSetting.ApplicationDisplayName;
				aboutForm.AboutProductVersion	= appSetting.ApplicationVersion;
				aboutForm.ShowAboutForm(this, appSetting.LanguageCaptionDataTable, appSetting.LanguageCode, appSetting.LanguageCaptionFile);
			}
			catch (Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}
		#endregion
		#region feature 1218
		/// <summary>
		/// Deletes every subfolder found by a recursive search under directoryPath whose last write
		/// time is older than the number of days in tbDeleteOldLogDay. For example, with 30 days a
		/// folder last written 31 days ago is deleted and one written 29 days ago is kept. Files
		/// lying directly in directoryPath are not removed here; an empty path does nothing, and a
		/// path that does not exist only shows a message.
		/// </summary>
		private void DeleteDirFile(string directoryPath) {
			try {
				if (!CheckNullEmptyString.IsNullEmptyString(directoryPath))
                if(Directory.Exists(directoryPath))
                {
					String[]  filePath		= Directory.GetFiles(directoryPath);
					int iConfigDayNo		= this.tbDeleteOldLogDay.IntegerValue;
					// The cutoff is now minus the configured days, so a value of 0 makes every
					// folder not written after this moment a candidate.
					DateTime dt_CurrentTime	= DateTime.Now.AddDays(-iConfigDayNo);
					Stack folder_List		= null;
					// The search fills folder_List by reference and may leave it null when nothing
					// is found, which is why it is checked before the loop.
					FileTool.SearchDirectoryForDirectories(ref folder_List, directoryPath, true);

					if(folder_List != null)
					{
						foreach(string folderPath in folder_List)
						{
							DirectoryInfo folder	= new DirectoryInfo(folderPath);
							DateTime dt_Last_Update	= folder.LastWriteTime;
							// DateTime.Compare returns 1 when the cutoff is later than the
							// folder's last write, that is, when the folder is older than the
							// limit.
							if(DateTime.Compare(dt_CurrentTime, dt_Last_Update) == 1) DirectoryTool.DeleteFolder(folderPath);
						}
					}
                }
                else MessageBox.Show(this, "No Such Directory: "+ directoryPath);
			}
			catch (Exception ex) {
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodInfo.GetCurrentMethod().Name);
				throw;
			}
		}

		#endregion
		/// <summary>
		/// Save_Action runs first, and the configuration singleton is refreshed whatever the save
		/// result; a failed refresh throws before any message appears. Only after a successful save
		/// is the XML rewritten and the restart questions asked.
		/// </summary>
		private void BtnSubmit_Click(object sender, System.EventArgs e) {
			bool isSaveSuccess	= Save_Action();
			bool isReStartBtn	= false;
			if(!WmsAdmin.Container.UpdateSingleton()) {
				throw (new System.ArgumentException("Cannot initialize application configuration setting."));
			}
			if(isSaveSuccess == true) {
				string fileLocation		= WmsAdmin.Container.GetFileDir();
				// Writes dsGrid as formatted UTF-8 XML to the same path it was loaded from.
				DataSetFromToXML.PerformWriteDSToFormattedXML(this.dsGrid, fileLocation, Encoding.UTF8, true);
				// Decrypting again after the write puts the POP3 rows back into the plain form the
				// grid shows after loading.
				Pop3PasswordDecrypt();
				MessageBox.Show(this,"Updated Successful");
				isReStartBtn = true;
			}
			else
				MessageBox.Show(this,"Updated Failed, Error exist!");

			if(isReStartBtn == true) 
			{
				string strServiceTitle = string.Format("Restart {0}", "Evnevia.WMSSVC");
				string strServiceMsg   = string.Format("{0} is started, Do you want to restart?", "Evnevia.WMSSVC");

				string str2ServiceTitle = string.Format("Restart {0}", "Evnevia.WMSCOMM");
				string str2ServiceMsg   = string.Format("{0} is started, Do you want to restart?", "Evnevia.WMSCOMM");

				// The restart question is asked only for a service that is currently running; a
				// stopped service picks up the new settings on its next start.
				if(ServiceIsStarted("Evnevia.WMSSVC"))
				{
					if(MessageBox.Show(strServiceMsg, strServiceTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)==DialogResult.OK)
				        RestartService("Evnevia.WMSSVC");
					else
						MessageBox.Show("Cancel selected. Still using old service setting!");
				}

				// Evnevia.WMSCOMM is handled separately from Evnevia.WMSSVC, so either one can be
				// restarted or kept on its old settings on its own.
				if(ServiceIsStarted("Evnevia.WMSCOMM"))
				{
					if(MessageBox.Show(str2ServiceMsg, str2ServiceTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question)==DialogResult.OK)
					{
						// The user is asked to disconnect the monitor tools before
						// Evnevia.WMSCOMM is restarted.
						MessageBox.Show("Please disconnect WMS Monitor Tools !");
						RestartService("Evnevia.WMSCOMM");
					}
					else
						MessageBox.Show("Cancel selected. Still using old service setting!");
				}
			}

		}
    }
}
