/*
 * Builds the plain-text body of an SDCT notification email from a conversion folder value object
 * and, optionally, one of its source files. BuildupEmailNotifyBodyMessage writes the fixed intro
 * and then the folder section through PrepareSDCTFolderInfoMsg. The file section, written through
 * PrepareSDCTFileInfoContent, follows only when the folder has no error and a file object is
 * given. The section helpers append to one StringBuilder passed by ref, and ConstructRecipients
 * and ConstructErrorMsg return indented blocks that are embedded in it. Each helper catches and
 * logs its own exceptions, so a failing section keeps the text written before the failure and the
 * later sections still run.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using log4net;
using Common;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.ExceptionHelper;
using DisseminateValidationManager.ValueObjects;
using EmailNotifyTemplateManager;

namespace EmailNotifyTemplateManager
{
	/// <summary>
	/// Summary description for SDCTEmailNotifyTextBodyTemplate.
	/// </summary>
	public class SDCTEmailNotifyTextBodyTemplate : ISDCTEmailNotifyBodyBuilder, IDisposable
	{
		# region Attributes
		/// <summary>
		/// Checked only in Dispose(bool) here, so the logger release runs once; the finally block
		/// sets it on every call.
		/// </summary>
		protected bool disposedValue = false;
		/// <summary>
		/// Base indent count: recipients and error lines use 4, and attachment names use twice
		/// that, 8.
		/// </summary>
		protected const int IdentLength = 4;
		protected const string IdentString = " ";

		/// <summary>
		/// ILog Object.
		/// </summary>
		protected ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		#region constructor and destructor
		public SDCTEmailNotifyTextBodyTemplate()
		{
		}
		#endregion

		#region ISDCTEmailNotifyBodyBuilder Members
		/// <summary>
		/// Both out values are set first, so a null folder object yields an empty body, and
		/// isHtmlContent is false on every path.
		/// </summary>
		public void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, SdctConversionFolderVO scfVO, SdctConversionSourceFileVO sfVO)
		{
			bodyMsg = string.Empty;
			isHtmlContent = false;
			if (scfVO != null)
			{
				StringBuilder sb = new StringBuilder(255);
				sb.Append(DllVars.SdctBodyTextIntro);
				sb.Append("\r\nSDCT Message Details:\r\n");
				this.PrepareSDCTFolderInfoMsg(ref sb, scfVO);
				// The file section is left out when the folder itself failed, even if a file
				// object was supplied; the mail then carries only the folder details and folder
				// errors.
				if (!scfVO.HasError()
					&& sfVO != null)
				{
					sb.Append("\r\n");
					PrepareSDCTFileInfoContent(ref sb, scfVO, sfVO);
				}
				bodyMsg = sb.ToString();
			}
		}
		#endregion

		#region Shared Protected Methods
		/// <summary>
		/// This method is to construct recipients
		/// </summary>
		/// <param name="indentLength">Integer</param>
		/// <param name="rList">ArrayList</param>
		/// <returns>string</returns>
		protected string ConstructRecipients(int indentLength, ArrayList rList)
		{
			StringBuilder sb = new StringBuilder(255);
			try
			{
				if (rList != null
					&& rList.Count > 0)
				{
					// Each entry is cast to PersonInfoVO for its email; if that cast yields null
					// the access throws, and the catch logs it and returns the lines built before
					// that entry.
					foreach (RecipientInfoVO rVO in rList)
					{
						sb.AppendFormat("{0}- {1}\r\n", StringReplicator.Replicate(IdentString, indentLength), (rVO as PersonInfoVO).PersonEmail);
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
			return sb.ToString();
		}
		/// <summary>
		/// This method is to construct error message
		/// </summary>
		/// <param name="identLength">Integer</param>
		/// <param name="errorList">ArrayList</param>
		/// <returns></returns>
		protected string ConstructErrorMsg(int identLength, ArrayList errorList)
		{
			StringBuilder sb = new StringBuilder(255);
			try
			{
				if (errorList != null
					&& errorList.Count > 0)
				{
					// Each error becomes one line: the indent for identLength, then the message.
					// With IdentLength 4, two errors give two lines, each led by a 4-count indent.
					foreach (ValidationErrorVO errorVO in errorList)
					{
						sb.AppendFormat("{0}{1}\r\n", StringReplicator.Replicate(IdentString, identLength), errorVO.ErrorMessage);
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
			return sb.ToString();
		}
		#endregion

		#region Private Methods.
		/// <summary>
		/// This method is to prepare conversion source attachement list.
		/// </summary>
		/// <param name="sb">StringBuilder</param>
		/// <param name="sfVO">ConversionSourceFileVO</param>
		private void PrepareConversionSourceAttachementList(ref StringBuilder sb, SdctConversionSourceFileVO sfVO)
		{
			try
			{
				// Attachments sit one level deeper than the file section lines: 4 * 2 = 8.
				int identLength = (IdentLength*2);
				if (sb == null)
				{
					sb = new StringBuilder(255);
				}
				if (sfVO != null
					&& sfVO.AttachmentFileList != null
					&& sfVO.AttachmentFileList.Count > 0)
				{
					//skip .dis file
					bool isFirstFile = true;
					foreach (string attachmentFileName in sfVO.AttachmentFileList)
					{
						// Extensions are compared case-insensitively with .dis, so a.DIS is
						// skipped too. The heading is written once, before the first kept file, so
						// a list holding only .dis files adds nothing; for [a.dis, b.xml] the
						// output is the heading and one line for b.xml.
						if (string.Compare(FileTool.ExtractFileNameExtension(attachmentFileName), DllVars.DisseminationFileExtension, true) != 0)
						{
							if (isFirstFile)
							{
								sb.AppendFormat("Attachment List:\r\n");
								isFirstFile = false;
							}
							sb.AppendFormat("{0}File Name: {1}\r\n", StringReplicator.Replicate(IdentString, identLength), FileTool.ExtractFileNameFromPathFile(attachmentFileName));
						}
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// This method is to determine conversion status.
		/// </summary>
		/// <param name="sfVO">ConversionSourceFileVO</param>
		/// <returns>string</returns>
		private string DetermineConversionStatus(SdctConversionSourceFileVO sfVO)
		{
			// Passed is kept for a null object or one without errors or warnings; otherwise the
			// object's VOStatus name is used, and any exception reports Error instead.
			string convStatus = DllVars.PassedStatus;
			try
			{
				if (sfVO != null)
				{
					if (sfVO.HasErrorOrWarning())
					{
						convStatus = sfVO.VOStatus.ToString();
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
				convStatus = ValueObjectStatus.Error.ToString();
			}
			return convStatus;
		}
		/// <summary>
		/// This method is to prepare EVNEVIA Project Information File Content
		/// </summary>
		/// <param name="sb">StringBuilder</param>
		/// <param name="scfVO">ConversionFolderVO</param>
		/// <param name="sfVO">ConversionSourceFileVO</param>
		private void PrepareSDCTFileInfoContent(ref StringBuilder sb, SdctConversionFolderVO scfVO, SdctConversionSourceFileVO sfVO)
		{
			try
			{
				if (sb == null)
				{
					sb = new StringBuilder(255);
				}
				if (sfVO != null)
				{
					// Only the file name is shown; FileTool strips the path.
					sb.AppendFormat("Conversion Source Domain Data File: {0}\r\n", FileTool.ExtractFileNameFromPathFile(sfVO.ConversionSourceFile));
					if (sfVO.AttachmentFileList != null
						&& sfVO.AttachmentFileList.Count > 0)
					{
						this.PrepareConversionSourceAttachementList(ref sb, sfVO);
					}
					if (scfVO != null
						&& scfVO.DisseminationInfo != null)
					{
						// The dissemination protocol file name comes from the folder object, not
						// from the source file.
						sb.AppendFormat("Belongs To Dissemination Protocol File: {0}\r\n", FileTool.ExtractFileNameFromPathFile(scfVO.DisseminationInfo.DisseminateFileName));
					}
					if (sfVO.DisseminateProjectInfo != null)
					{
						sb.AppendFormat("Project Information {0} {1}\r\n", sfVO.DisseminateProjectInfo.ProjectID, sfVO.DisseminateProjectInfo.ProjectName);
					}
					sb.AppendFormat("Conversion Process Status: {0}\r\n", this.DetermineConversionStatus(sfVO));
					sb.AppendFormat("Notification Recipient(s): \r\n{0}\r\n", this.ConstructRecipients(IdentLength, sfVO.RecipientList));
					// Output folder and file name appear only when the file has no error, while
					// errors are listed on either an error or a warning.
					if (!sfVO.HasError())
					{
						sb.AppendFormat("Conversion Output Folder: {0}\r\n", sfVO.DestinationFolder);
						sb.AppendFormat("Conversion Output File Name: {0}\r\n", FileTool.ExtractFileNameFromPathFile(sfVO.DestinationFileName));
					}
					if (sfVO.HasErrorOrWarning())
					{
						sb.AppendFormat("Error(s) recorded (if any):\r\n{0}\r\n", this.ConstructErrorMsg(IdentLength, sfVO.ErrorList));
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// This method is to prepare SDCT Folder Information
		/// </summary>
		/// <param name="sb">StringBuilder</param>
		/// <param name="scfVO">SdctConversionFolderVO</param>
		private void PrepareSDCTFolderInfoMsg(ref StringBuilder sb, SdctConversionFolderVO scfVO)
		{
			try
			{
				if (scfVO != null)
				{
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}				
					// The "s" pattern prints the received time in sortable form with date and time
					// and no time zone.
					sb.AppendFormat("Received DateTime: {0}\r\n", scfVO.ReceiveDateTime.ToString(DllVars.SortableDateTimePattern));
					sb.AppendFormat("Conversion Monitor Folder: {0} \r\n", scfVO.ConversionFolder);
					if (scfVO.HasErrorOrWarning())
					{
						sb.AppendFormat("Error(s) recorded (if any):\r\n{0}\r\n", this.ConstructErrorMsg(IdentLength, scfVO.ErrorList));					
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion

		#region IDispose overrides
		public void Dispose()
		{
			Dispose(true);
		}
		/// <summary>
		/// Clears the logger only on the first call with disposing true; exceptions from that step
		/// or from the GC calls in finally are swallowed.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			try
			{
				if(!this.disposedValue)
				{
					if(disposing)
					{
						if(iLog != null)
						{
							this.iLog = null;
						}
					}
				}
			}
			catch{}
			finally
			{
				this.disposedValue=true;
				try
				{
					GC.SuppressFinalize(this);
					GC.Collect();
				}
				catch{}

			}
		}
		#endregion
	}
}
