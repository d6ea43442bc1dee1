/*
 * Exports WMS message statistics to an Excel workbook through COM automation. GenerateExcelExport
 * starts a hidden Excel, writes a criteria title, and then writes one block per message: a header
 * row, a content row, and for each project a recipient block and a domain file block. After the
 * messages it writes the summary counts, saves the workbook and closes Excel. All writers share a
 * 1-based row and column cursor and advance it, and each one leaves the cursor where the next
 * expects to start. Status counters are reset for each export and filled while content rows are
 * written. Dispose or the finalizer releases the COM references that remain.
 */
using System;
using System.Reflection;
using System.Collections;

using Interop;

using Common;
using Common.FileHelper;
using Common.SystemHelper;
using Common.StringHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using Common.DetermineValueHelper;

using Evnevia.ValueObjects.DomainObjects;
using Evnevia.ValueObjects.WmsStatisticValueObjects;

namespace Evnevia.WmsMonitor.ExcelUtility
{
	/// <summary>
	/// The cursor, counters and COM references are instance fields, so two exports running at once
	/// on the same instance would share them.
	/// </summary>
	public class ExportExcelManager : IDisposable
	{
		#region Member Properties
		/// <summary>
		/// ProgID that InitialExcelObject looks up in the registry before creating the Excel COM
		/// object.
		/// </summary>
		private const string ExcelApplicationName = "Excel.Application";
		/// <summary>
		/// Excel cell indexes start at 1, so the starting row and column (1,1) are cell A1.
		/// </summary>
		private const int ExcelWorkSheetStartingRow = 1;
		private const int ExcelWorkSheetStartingColumn = 1;
		/// <summary>
		/// COM references held across calls. DisposeExcelApplication releases the worksheet, then
		/// the workbook, then the application, and nulls each one so a second release is skipped.
		/// </summary>
		private Interop.Excel.ApplicationClass excelApp = null;
		private Interop.Excel.Workbook excelWorkbook = null;
		private Interop.Excel.Worksheet excelWorksheet = null;
		/// <summary>
		/// Set in the finally block of Dispose(bool), so after the first Dispose any later call
		/// does nothing.
		/// </summary>
		private bool disposedValue = false;
		/// <summary>
		/// These counters are changed only by DetermineStatusValue and printed by
		/// WriteTotalStatisticFigure. InitialStatisticCounter zeroes them at the start of each
		/// export, so the totals cover one export only.
		/// </summary>
		private int totalCount = 0;
		private int totalSuccess = 0;
		private int totalFail = 0;
		private int totalWarning = 0;
		/// <summary>
		/// Shared write cursor. Each writer reads and advances it, so reordering writer calls
		/// shifts every later block.
		/// </summary>
		private int currentExcelRow = 0;
		private int currentExcelColumn = 0;
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
		#endregion

		#region Constructor
		public ExportExcelManager()
		{
		}
		#endregion

		#region Private WorkSheet method
		#region InitializeWorkSheetLayoutFormat
		/// <summary>
		/// Applies a sheet-wide column width, wrap and top alignment. Errors are logged and
		/// swallowed so that a formatting failure does not stop the export.
		/// </summary>
		private void InitializeWorkSheetLayoutFormat()
		{
			try
			{
				if (this.excelApp != null && this.excelWorksheet != null)
				{
					// Select all the cells in the worksheet.
					this.excelWorksheet.Cells.Select();
					// Formatting goes through the application's Selection, so the Select call
					// above must come first.
					Interop.Excel.Range objSelection = (Interop.Excel.Range)this.excelApp.Selection;
					// Set width and wrap text property
					objSelection.ColumnWidth = 15.5f;
					objSelection.WrapText = true;
					objSelection.VerticalAlignment = Interop.Excel.XlVAlign.xlVAlignTop;

					// Return the pointer back to the starting of the worksheet
					objSelection = (Interop.Excel.Range)this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn];
					objSelection.Select();
					objSelection = (Interop.Excel.Range)this.excelApp.Selection;
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog, 
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion
		#endregion

		#region Private Excel Application method
		#region InitialExcelObject
		/// <summary>
		/// Starts Excel, makes sure it has a workbook with at least one sheet, and takes the first
		/// sheet as the write target. Unlike the writers, errors here are logged and rethrown, so
		/// GenerateExcelExport stops when Excel cannot start.
		/// </summary>
		private void InitialExcelObject()
		{
			try
			{
				// The exception thrown here when the ProgID is not registered is logged and
				// rethrown by the catch below.
				if (!RegistryTool.IsDllObjectExist(ExcelApplicationName))
					throw new ArgumentNullException("MS Excel does not exist in the machine.");

				this.excelApp = new Interop.Excel.ApplicationClass();

				// Non-interactive and invisible keep the automation session hidden from the
				// desktop user. ScreenUpdating stays on.
				this.excelApp.Interactive = false;
				this.excelApp.Visible = false;
				this.excelApp.ScreenUpdating = true;

				if (this.excelApp != null)
				{
					// A new Excel instance can start with no workbook. Adding a default one makes
					// index 1 below valid.
					if (this.excelApp.Workbooks != null && this.excelApp.Workbooks.Count <= 0)
						this.excelApp.Workbooks.Add(Type.Missing);

					((Interop.Excel._Workbook)this.excelApp.Workbooks[1]).Activate();

					this.excelWorkbook = this.excelApp.ActiveWorkbook;

					// Adds one sheet (count argument 1) only when the workbook has none, so
					// Worksheets[1] exists for every writer.
					if (this.excelApp.ActiveWorkbook.Worksheets.Count <= 0)
						this.excelApp.ActiveWorkbook.Worksheets.Add(
							Type.Missing, 
							Type.Missing, 
							1, 
							Type.Missing);

					if (this.excelApp.ActiveWorkbook.Worksheets.Count > 0)
					{
						this.excelWorksheet = ((Interop.Excel.Worksheet)this.excelApp.ActiveWorkbook.Worksheets[1]);
						this.InitializeWorkSheetLayoutFormat();
					}
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);

				throw;
			}
		}
		#endregion

		#region CloseAndDisposeExcelObject
		/// <summary>
		/// Closes each open workbook with SaveChanges false, so SaveExcelWorkbook must run first or
		/// the content is lost. It then releases the COM objects. Failures are logged, not thrown.
		/// </summary>
		private void CloseAndDisposeExcelObject()
		{
			try
			{
				if (this.excelApp != null && this.excelApp.Workbooks != null && this.excelApp.Workbooks.Count > 0)
				{
					foreach (Interop.Excel.Workbook theWorkbook in this.excelApp.Workbooks)
					{
						theWorkbook.Close(false, Type.Missing, Type.Missing);
					}
				}
				
				this.DisposeExcelApplication();
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion
		#endregion

		#region Private Methods
		#region Initial statistic counter
		private void InitialStatisticCounter()
		{
			this.totalCount = 0;
			this.totalSuccess = 0;
			this.totalFail = 0;
			this.totalWarning = 0;
		}
		#endregion

		#region Initial Work Sheet Location Pointer
		private void InitialWorkSheetLocationPointer()
		{
			// Puts the cursor at A1, where WritePrintCriteria writes the title into the merged
			// first row.
			this.currentExcelRow = ExportExcelManager.ExcelWorkSheetStartingRow;
			this.currentExcelColumn = ExportExcelManager.ExcelWorkSheetStartingColumn;
		}
		#endregion

		#region WriteEvneviaMessageRecordHeader
		/// <summary>
		/// Writes nine bold titles on the current row, from the current column onward, without
		/// moving to the next row. Their order must match the cell order in
		/// WriteEvneviaMessageContentRow.
		/// </summary>
		private void WriteEvneviaMessageRecordHeader()
		{
			try
			{
				if (this.excelWorksheet != null)
				{
					Interop.Excel.Range objRange = null;

					// Received DateTime
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Received DateTime";
					objRange.Font.Bold = true;

					// Sender Name
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Sender Name";
					objRange.Font.Bold = true;

					// Sender Email
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Sender Email";
					objRange.Font.Bold = true;

					// Sender Organization
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Sender Organization";
					objRange.Font.Bold = true;

					// Sender Phone No
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Sender Phone No.";
					objRange.Font.Bold = true;

					// Sender Fax No
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Sender Fax No.";
					objRange.Font.Bold = true;

					// Status
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Status";
					objRange.Font.Bold = true;

					// Message Sub Folder
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Message Sub Folder";
					objRange.Font.Bold = true;

					// Message
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Message";
					objRange.Font.Bold = true;
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region IncrementCurrentExcelRow
		/// <summary>
		/// Rows only ever move down. The overload with steps skips rows: for example, steps 2 from
		/// row 3 lands on row 5 and leaves row 4 empty.
		/// </summary>
		private void IncrementCurrentExcelRow()
		{
			this.currentExcelRow ++;
		}

		private void IncrementCurrentExcelRow(int steps)
		{
			this.currentExcelRow += steps;
		}
		#endregion

		#region ResetExcelCurrentColumn
		private void ResetExcelCurrentColumn()
		{
			// Same value as ExcelWorkSheetStartingColumn. Row moves are usually paired with this
			// reset.
			this.currentExcelColumn = 1;
		}
		#endregion

		#region DetermineStatusValue
		/// <summary>
		/// Maps a raw status to the label for the Status column and counts it. For example,
		/// "PartialError" lowers to "partialerror", returns "Warning", and adds 1 to both
		/// totalCount and totalWarning.
		/// </summary>
		private string DetermineStatusValue(string status)
		{
			string strRet = string.Empty;
			try
			{
				// A null or empty status returns an empty label and counts nothing.
				if (!CheckNullEmptyString.IsNullEmptyString(status))
				{
					this.totalCount ++;

					// Matching is case-insensitive through ToLower. A non-empty status outside
					// these cases returns an empty label but still adds to totalCount, so
					// totalCount can exceed the sum of the other three.
					switch (status.ToLower())
					{
						case "nil":
							strRet = "Passed";
							this.totalSuccess ++;
							break;
						case "warning":
						case "partialerror":
							strRet = "Warning";
							this.totalWarning ++;
							break;
						case "error":
							strRet = "Error";
							this.totalFail ++;
							break;
					}
				}
			}
			catch (Exception exp)
			{
				strRet = string.Empty;
				Log4NetHelper.WriteExceptionLog(
					this.iLog, 
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
			return strRet;
		}
		#endregion

		#region WriteEvneviaMessageContentRow
		/// <summary>
		/// Moves to the row below the header and writes one message from column 1. The column order
		/// must match WriteEvneviaMessageRecordHeader.
		/// </summary>
		private void WriteEvneviaMessageContentRow(WmsStatisticVO vObj)
		{
			try
			{
				if (this.excelWorksheet != null && vObj != null && vObj.EvneviaMessageDO != null)
				{
					// A leading apostrophe in the formatted values below makes Excel store them as
					// text. This keeps the date string from being reparsed and keeps leading zeros
					// or plus signs in phone and fax numbers.
					IncomingEVNEVIAMessageDO evneviaMsgObj = vObj.EvneviaMessageDO;

					// The header leaves the cursor on the header row past column 9. Moving down
					// and resetting starts this row under the titles at column A.
					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();

					#region Writing
					// Received DateTime
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", evneviaMsgObj.ReceiveDateTime.ToString("yyyy/MM/dd HH:mm:ss"));

					// Sender Name
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						evneviaMsgObj.SenderName;

					// Sender Email
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						evneviaMsgObj.SenderEmail;

					// Sender Organization
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						evneviaMsgObj.SenderOrganization;

					// Sender Phone No
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", evneviaMsgObj.SenderPhoneNo);

					// Sender Fax No
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", evneviaMsgObj.SenderFaxNo);

					// Status
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						DetermineStatusValue(evneviaMsgObj.Status);
					
					// Message Sub Folder
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						evneviaMsgObj.MessageSubfolder;

					// Message
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						vObj.EvneviaErrorMsg;
					#endregion

				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region Project Recipient Info
		#region WriteEmailNotifyHeader
		/// <summary>
		/// Leaves one blank row by moving two rows down, and indents the titles to column C so the
		/// block sits under the message. The seven titles fill C to I. The cursor ends at column 1
		/// of the first record row.
		/// </summary>
		private void WriteEmailNotifyHeader()
		{
			try
			{
				if (this.excelWorksheet != null)
				{
					this.IncrementCurrentExcelRow(2);
					this.ResetExcelCurrentColumn();

					this.currentExcelColumn += 2;
					Interop.Excel.Range objRange = null;

					// Project ID
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Project ID";
					objRange.Font.Bold = true;

					// Domain ID
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Domain ID";
					objRange.Font.Bold = true;

					// Recipient Name
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Recipient Name";
					objRange.Font.Bold = true;

					// Recipient Email Address
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Recipient Email Address";
					objRange.Font.Bold = true;

					// Recipient Organization
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Recipient Organization";
					objRange.Font.Bold = true;

					// Recipient Phone No
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Recipient Phone No.";
					objRange.Font.Bold = true;

					// Recipient Fax No
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Recipient Fax No.";
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteEmailNotifyRecord
		private void WriteEmailNotifyRecord(EmailNotifyRecordDO obj)
		{
			try
			{
				if (this.excelWorksheet != null && obj != null)
				{
					// Each record starts after a reset to column 1. Adding 2 lines it up with the
					// header written from column C.
					this.currentExcelColumn += 2;

					// Project ID
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", obj.ProjectID);

					// Domain ID
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", obj.EmailDomainID);

					// Recipient Name
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						obj.RecipientName;

					// Recipient Email
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						obj.RecipientEmailAddress;

					// Recipient Organization
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						obj.RecipientOrganization;

					// Recipient Phone No
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", obj.RecipientPhoneNo);

					// Recipient Fax No
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", obj.RecipientFaxNo);
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteProjectRecipientInfo
		/// <summary>
		/// The header is written only when the list has items. Foreach casts each element to
		/// EmailNotifyRecordDO; an element of another type throws, and the catch logs it and stops
		/// the rest of the list.
		/// </summary>
		private void WriteProjectRecipientInfo(ArrayList notifyList)
		{
			try
			{
				if (notifyList != null && notifyList.Count > 0)
				{
					this.WriteEmailNotifyHeader();
					foreach (EmailNotifyRecordDO obj in notifyList)
					{
						this.WriteEmailNotifyRecord(obj);
						this.IncrementCurrentExcelRow();
						this.ResetExcelCurrentColumn();
					}
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion
		#endregion

		#region WritePrintCriteria
		/// <summary>
		/// Merges A1:M1, the 13 columns spanned by the widest block (the domain titles in C to M).
		/// It then writes "Printing criteria" with both dates as yyyy/MM/dd at the cursor, which is
		/// A1 at this point, so the text lands in the merged cell. The cursor ends at row 2, column
		/// 1.
		/// </summary>
		private void WritePrintCriteria(DateTime fromDate, DateTime toDate)
		{
			try
			{
				if (this.excelWorksheet != null)
				{
					// Range: A1 ~ M1
					Interop.Excel.Range objRange = (Interop.Excel.Range)this.excelWorksheet.get_Range("A1", "M1");
					objRange.Select();
					objRange.MergeCells = true;
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn] as Interop.Excel.Range;
					objRange.Value2 = string.Format("Printing criteria: {0} - {1}", fromDate.ToString("yyyy/MM/dd"), toDate.ToString("yyyy/MM/dd"));
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteTotalStatisticFigure
		/// <summary>
		/// Moves down one more row than the cursor holds, writes "Report Statistics" in column A,
		/// then four label and value pairs on consecutive rows in columns A and B. The values go in
		/// as numbers, not text. For example, success 3, error 1 and warning 2 with 7 statuses
		/// counted show 7 as the total.
		/// </summary>
		private void WriteTotalStatisticFigure()
		{
			try
			{
				if (this.excelWorksheet != null)
				{
					Interop.Excel.Range objRange = null;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn] as Interop.Excel.Range;
					objRange.Value2 = "Report Statistics";
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();

					// Total success:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Successful count:";
					objRange.Font.Bold = true;
  
					// Total success value:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = this.totalSuccess;
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
  
					// Total fail:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Error count:";
					objRange.Font.Bold = true;
  
					// Total fail value:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = this.totalFail;
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
  
					// Total warning:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Warning count:";
					objRange.Font.Bold = true;
  
					// Total warning value:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = this.totalWarning;
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
  
					// Total count:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Total count:";
					objRange.Font.Bold = true;
  
					// Total count value:
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = this.totalCount;
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region Project Domain File Info
		#region WriteDomainDataHeader
		/// <summary>
		/// Like WriteEmailNotifyHeader, it leaves one blank row and starts at column C. Its eleven
		/// titles fill C to M, which is why WritePrintCriteria merges through M.
		/// </summary>
		private void WriteDomainDataHeader()
		{
			try
			{
				if (this.excelWorksheet != null)
				{
					this.IncrementCurrentExcelRow(2);
					this.ResetExcelCurrentColumn();

					this.currentExcelColumn += 2;
					Interop.Excel.Range objRange = null;

					// Project ID
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Project ID";
					objRange.Font.Bold = true;

					// Project Desc
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Project Name";
					objRange.Font.Bold = true;

					// Domain ID
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Domain ID";
					objRange.Font.Bold = true;

					// Domain Version
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Domain Version";
					objRange.Font.Bold = true;

					// File Name
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "File Name";
					objRange.Font.Bold = true;

					// Is Digital Signed
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Is Digital Signed";
					objRange.Font.Bold = true;

					// Is Encrypted
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Is Encrypted";
					objRange.Font.Bold = true;

					// Domain File Message
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Domain Data File Message";
					objRange.Font.Bold = true;

					// Destination Folder
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Destination Folder";
					objRange.Font.Bold = true;

					// Has Backend System
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Has Backend System";
					objRange.Font.Bold = true;

					// Destination Folder Message
					objRange = this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] as Interop.Excel.Range;
					objRange.Value2 = "Destination Folder Message";
					objRange.Font.Bold = true;

					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteDomainDataFileDestinationFolderContent
		/// <summary>
		/// Writes each destination folder in columns folderDescCol to folderDescCol+2. The first
		/// folder shares the file's row and each later folder goes one row down. For example, three
		/// folders for a file on row 20 use rows 20, 21 and 22, and the cursor is left on row 22.
		/// </summary>
		private void WriteDomainDataFileDestinationFolderContent(ArrayList destFolderList, int folderDescCol)
		{
			try
			{
				bool isFirstFolderData = true;

				if (destFolderList != null && destFolderList.Count > 0 && this.excelWorksheet != null)
				{
					// DestinationFolder and HasBackendSystem are read through a cast to
					// ProjectDomainFilesDestinationDO. A cast that fails throws, and the catch
					// logs it and ends the folder list.
					foreach (ValueObjects.WmsStatisticValueObjects.WmsStatisticFileDestinationInfoVO obj in destFolderList)
					{
						if (isFirstFolderData)
							isFirstFolderData = false;
						else
							this.IncrementCurrentExcelRow();

						// Set again for each folder because the previous iteration reset the
						// column to 1.
						this.currentExcelColumn = folderDescCol;

						// Destination Folder
						this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
							((ProjectDomainFilesDestinationDO)obj).DestinationFolder;

						// Has Backend System
						this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
							((ProjectDomainFilesDestinationDO)obj).HasBackendSystem.ToString();

						// Destination Folder Message
						this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
							obj.ErrorMessage;

						// Leaves the column at 1. WriteDomainDataFileContent then moves one row
						// below the last folder row.
						this.ResetExcelCurrentColumn();
					}
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteDomainDataFileContent
		/// <summary>
		/// Writes one domain file on the current row: eight values in C to J, then its folders from
		/// column K. The cursor ends at column 1 of the row below the file, or below its last
		/// folder row.
		/// </summary>
		private void WriteDomainDataFileContent(string projectId, string projectName, WmsStatisticDomainFileInfoVO obj)
		{
			try
			{
				if (this.excelWorksheet != null && obj != null && obj.EvneviaProjectDomainFileDO != null)
				{
					EVNEVIAProjectDomainFilesDO vObj = obj.EvneviaProjectDomainFileDO;

					// File rows start after a reset to column 1. Adding 2 matches the header's
					// column C.
					this.currentExcelColumn += 2;

					// Project ID
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", NullVal.IfNullStringVal(projectId, string.Empty));

					// Project Desc
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						NullVal.IfNullStringVal(projectName, string.Empty);

					// Domain ID
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", vObj.DomainID);

					// Domain Version
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						string.Format("'{0}", vObj.DomainVersion);

					// File Name
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						vObj.FileName;

					// Is Digital Signed
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						vObj.IsDigitalSigned.ToString();

					// Is Encrypted
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						vObj.IsEncrypted.ToString();

					// Error Msg
					this.excelWorksheet.Cells[this.currentExcelRow, this.currentExcelColumn++] =
						obj.ErrorMessage;

					// Destination Folder Info
					int folderDescCol = this.currentExcelColumn;
					// At this point folderDescCol is 11 (column K): column C is 3, plus eight
					// values. That lines up with the "Destination Folder" title in the domain
					// header.
					if (obj.DestinationFolderInfoList != null && obj.DestinationFolderInfoList.Count > 0)
					{
						this.WriteDomainDataFileDestinationFolderContent(obj.DestinationFolderInfoList, folderDescCol);
					}

					// Moves to a fresh row for the next file, whether or not any folders were
					// written.
					this.IncrementCurrentExcelRow();
					this.ResetExcelCurrentColumn();
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region WriteProjectDomainDataInfo
		/// <summary>
		/// Items whose EvneviaProjectDomainFileDO is null are skipped without leaving a row. All rows
		/// share the project's ID and name.
		/// </summary>
		private void WriteProjectDomainDataInfo(string projectId, string projectName, ArrayList domainDataList)
		{
			try
			{
				if (domainDataList != null && domainDataList.Count > 0)
				{
					foreach (WmsStatisticDomainFileInfoVO obj in domainDataList)
					{
						if (obj.EvneviaProjectDomainFileDO != null)
						{
							this.WriteDomainDataFileContent(projectId, projectName, obj);
						}
					}
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion
		#endregion

		#region WriteOutWmsStaticticVOContent
		/// <summary>
		/// Writes one message block: the header row, the content row, then for each project its
		/// recipient block followed by its domain file block. A message with a null
		/// EvneviaMessageDO writes nothing here, but GenerateExcelExport still skips three rows
		/// after it.
		/// </summary>
		private void WriteOutWmsStaticticVOContent(WmsStatisticVO wsVO)
		{
			try
			{
				if (wsVO != null && wsVO.EvneviaMessageDO != null)
				{
					this.WriteEvneviaMessageRecordHeader();
					// Must follow the header, because the content row is placed one row below the
					// header row.
					this.WriteEvneviaMessageContentRow(wsVO);

					if (wsVO.ProjectInfoList != null && wsVO.ProjectInfoList.Count > 0)
					{
						foreach (WmsStatisticProjectInfoVO obj in wsVO.ProjectInfoList)
						{
							// Each of these blocks starts two rows below the cursor, so
							// consecutive blocks are separated by one blank row.
							if (obj.EmailNotifyList != null && obj.EmailNotifyList.Count > 0)
								this.WriteProjectRecipientInfo(obj.EmailNotifyList);

							if (obj.ProjectDomainDataFileList != null && obj.ProjectDomainDataFileList.Count > 0)
							{
								this.WriteDomainDataHeader();
								// EvneviaProjectInfoDO is read without a null check. When it is null,
								// the exception ends this message's output and is logged.
								this.WriteProjectDomainDataInfo(
									obj.EvneviaProjectInfoDO.ProjectID, 
									obj.EvneviaProjectInfoDO.ProjectName, 
									obj.ProjectDomainDataFileList);
							}
						}
					}
				}
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region SaveExcelWorkbook
		/// <summary>
		/// Returns the path passed to SaveAs, or an empty string when saving throws. A null or
		/// empty fileName is replaced by a unique name in the temp folder.
		/// </summary>
		private string SaveExcelWorkbook(string fileName)
		{
			string saveFileName = string.Empty;

			try
			{
				if (this.excelApp.ActiveWorkbook != null && this.excelApp != null)
				{
					if (CheckNullEmptyString.IsNullEmptyString(fileName))
						saveFileName = ExportExcelManager.GetUniqueExcelFileName();
					else
						saveFileName = fileName;

					// With alerts off, SaveAs over an existing file does not raise a prompt in the
					// hidden Excel. Alerts are turned back on only when SaveAs succeeds.
					this.excelApp.DisplayAlerts = false;
					this.excelWorkbook.SaveAs(
						saveFileName, 
						Type.Missing, 
						Type.Missing, 
						Type.Missing, 
						Type.Missing, 
						Type.Missing, 
						Interop.Excel.XlSaveAsAccessMode.xlNoChange, 
						Type.Missing,  
						Type.Missing, 
						Type.Missing, 
						Type.Missing);
					this.excelApp.DisplayAlerts = true;
				}
			}
			catch (Exception exp)
			{
				saveFileName = string.Empty;
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);
			}
			return saveFileName;
		}
		#endregion

		#region GetUniqueExcelFileName
		/// <summary>
		/// Passes the folder from the Temp environment variable and the extension "xls" to
		/// FileTool.GetUniqueFileName. It is static, so it needs no instance.
		/// </summary>
		public static string GetUniqueExcelFileName()
		{
			string tempPath = SystemTool.GetEnvVariable("Temp");
			return FileTool.GetUniqueFileName(tempPath, string.Empty, "xls");
		}
		#endregion

		#region GenerateExcelExport
		/// <summary>
		/// Returns the saved path. It returns an empty string when exportList is null or empty, in
		/// which case Excel is never started, and also when the save failed. Saving must come
		/// before CloseAndDisposeExcelObject, which closes workbooks without saving. Exceptions
		/// that reach the catch are logged and rethrown, skipping save and close; Dispose still
		/// releases whatever COM references remain.
		/// </summary>
		public string GenerateExcelExport(DateTime fromDate, DateTime toDate, ArrayList exportList, string fileName)
		{
			string resultFile = string.Empty;
			try
			{
				if (exportList != null && exportList.Count > 0)
				{
					// Must come first: each writer checks excelWorksheet and writes nothing while
					// it is null.
					this.InitialExcelObject();
					this.InitialStatisticCounter();
					this.InitialWorkSheetLocationPointer();

					this.WritePrintCriteria(fromDate, toDate);

					// Loop and export statistic content to Excel
					foreach (WmsStatisticVO vObj in exportList)
					{
						// Foreach casts each element to WmsStatisticVO; an element of another type
						// throws into the outer catch and ends the export.
						this.WriteOutWmsStaticticVOContent(vObj);
						
						// Write three blank lines
						this.IncrementCurrentExcelRow(3);
						// Three rows are skipped after every message, including one that wrote
						// nothing.
						this.ResetExcelCurrentColumn();
					}

					// Write total pass count, total fail count, total warning count and total count
					this.WriteTotalStatisticFigure();

					// Save Excel workbook
					resultFile = SaveExcelWorkbook(fileName);

					// Close and disposes Excel Application
					this.CloseAndDisposeExcelObject();
				}

				return resultFile;
			}
			catch (Exception exp)
			{
				Log4NetHelper.WriteExceptionLog(
					this.iLog,
					ExceptionMessageHelper.PrepareTracingExceptionMessage(exp),
					MethodInfo.GetCurrentMethod().Name);

				throw;
			}
		}
		#endregion

		#region Disposable interface
		/// <summary>
		/// Implementation of IDisposable interface
		/// </summary>
		public void Dispose() 
		{
			//釋放本身使用的空間
			Dispose(true);
		}

		#region DisposeExcelApplication
		/// <summary>
		/// Dispose Excel Application
		/// </summary>
		private void DisposeExcelApplication()
		{
			try
			{
				// Alerts go off first so that quitting does not raise a save prompt for unsaved
				// workbooks.
				if (this.excelApp != null)
					this.excelApp.DisplayAlerts = false;

				// References are released child first: worksheet, then workbook, then application.
				if (this.excelWorksheet != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(
						this.excelWorksheet);
					this.excelWorksheet = null;
				}

				if (this.excelWorkbook != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(
						this.excelWorkbook);
					this.excelWorkbook = null;
				}

				if (this.excelApp != null)
				{
					this.excelApp.Application.Quit();
					this.excelApp.Quit();
					System.Runtime.InteropServices.Marshal.ReleaseComObject(
						this.excelApp);
					this.excelApp = null;
				}

				// Collecting and then waiting for finalizers lets remaining runtime callable
				// wrappers for Excel objects be finalized and their COM references released. The
				// empty catch keeps cleanup errors from escaping.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
			catch 
			{
			}
		}
		#endregion

		/// <summary>
		/// Implementation of Dispose pattern.
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing) 
		{
			try
			{
                // Excel objects are released only on an explicit Dispose. A finalizer call passes
                // false and skips them.
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        #region release the memory when user call "Dispose"
                        this.DisposeExcelApplication();
                        #endregion
                    }
                }
			}
			catch 
			{
			}
			finally
			{
				// Mark as disposed.
				disposedValue = true;
				//再呼叫一次 GC.Collect() 
				if(disposing)
				{
					try
					{
						// Keeps the finalizer from running after an explicit Dispose.
						GC.SuppressFinalize(this);
						GC.Collect();
					}
					catch 
					{
					}
				}
			}
		}

		/// <summary>
		/// Destructure
		/// </summary>
		~ExportExcelManager() 
		{
			// Passing false means no Excel COM calls are made from the finalizer; it only marks
			// the instance as disposed.
			Dispose(false);
		}
		#endregion
		#endregion
	}
}
