/*
 * Builds the plain-text body of a WEBT notification email from a dissemination folder value object
 * and the current project. BuildupEmailNotifyBodyMessage writes the intro and the message section
 * through PrepareEvneviaMessageInfoContent. The project section, written through
 * PrepareEvneviaProjectInfoContent, follows only when the folder has no error and a project is
 * given. That section walks each domain data file through ConstructDomainDataFileContent, which
 * combines a status from DetermineDomainFilesStatus, a destination folder list from
 * ConstructDestinationFolder and per-file error blocks from ConstructDomainDataFileNameContent and
 * ConstructFileInfoVOContent. The appending helpers share one StringBuilder passed by ref, and
 * each catches and logs its own exceptions, so a failure cuts short only its own part of the text.
 */
using System;
using System.Reflection;
using System.Text;
using System.Collections;
using log4net;
using Common;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using Common.ExceptionHelper;
using DisseminateValidationManager.ValueObjects;
using Evnevia.ValueObjects;

namespace EmailNotifyTemplateManager
{
	/// <summary>
	/// Summary description for EmailNotifyTextBodyTemplate.
	/// </summary>
	public class WebtEmailNotifyTextBodyTemplate : IWebtEmailNotifyBodyBuilder, IDisposable
	{
		#region Attributes
		/// <summary>
		/// Checked only in Dispose(bool) here, so the logger release runs once; the finally block
		/// sets it on every call.
		/// </summary>
		protected bool disposedValue = false;
		protected const int IdentLength = 4;
		protected const string IdentString = " ";

		/// <summary>
		/// ILog Object.
		/// </summary>
		protected ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// the WEBT applicartion resource.
		/// </summary>
		protected Evnevia.ValueObjects.WebtConfigurationVO.WebtAppConfigSetting wmsAppConfig = Evnevia.ValueObjects.WebtConfigurationVO.WebtAppConfigSetting.GetInstance();

		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public WebtEmailNotifyTextBodyTemplate()
		{
		}
		#endregion

		#region IDispose overrides
		/// <summary>
		/// Any exception escaping Dispose(bool) is swallowed here as well.
		/// </summary>
		public void Dispose()
		{
			try
			{
				this.Dispose(true);
			}
			catch{}
		}
		/// <summary>
		/// The logger is cleared only while disposedValue is false and disposing is true, but the
		/// finally block sets the flag and calls GC.SuppressFinalize and GC.Collect on every call,
		/// swallowing their exceptions.
		/// </summary>
		protected void Dispose(bool disposing)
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

		#region IWebtEmailNotifyBodyBuilder Members
		/// <summary>
		/// This method is to build up email body text message.
		/// </summary>
		/// <param name="bodyMsg">out string</param>
		/// <param name="dObj">DisseminationFolderVO</param>
		/// <param name="currentPrjVO">ProjectInfoVO</param>
		public void BuildupEmailNotifyBodyMessage(out string bodyMsg, out bool isHtmlContent, DisseminationFolderVO dObj, ProjectInfoVO currentPrjVO)
		{
			// Both out values are set first, so a null folder object yields an empty body, and
			// isHtmlContent is false on every path.
			bodyMsg = string.Empty;
			isHtmlContent = false;
			if (dObj != null)
			{
				StringBuilder sb = new StringBuilder(255);
				sb.Append(DllVars.WebtBodyTextIntro);
				sb.Append("\r\nEVNEVIA Message Details:\r\n");
				PrepareEvneviaMessageInfoContent(ref sb, dObj);
				// The project section is left out when the message folder failed, even if a
				// project was supplied; the mail then ends with the message details and their
				// errors.
				if (!dObj.HasError()
					&& currentPrjVO != null)
				{					
					sb.Append("\r\n");
					this.PrepareEvneviaProjectInfoContent(ref sb, dObj, currentPrjVO);
				}
				bodyMsg = sb.ToString();
			}
		}
		#endregion

		#region Protected Methods.
		/// <summary>
		/// This method is to prepare EVNEVIA Message Information Content.
		/// </summary>
		/// <param name="sb">out StringBuilder</param>
		/// <param name="dObj">DisseminationFolderVO</param>
		protected void PrepareEvneviaMessageInfoContent(ref StringBuilder sb, DisseminationFolderVO dObj)
		{
			try
			{
				// The whole section, received time included, is skipped when the dissemination
				// info or its sender is null, not only the sender lines.
				if (dObj != null
					&& dObj.DisseminationInfo != null
					&& dObj.DisseminationInfo.Sender != null)
				{
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}
					sb.AppendFormat("Received DateTime: {0}\r\n", dObj.ReceiveDateTime.ToString(DllVars.SortableDateTimePattern));
					sb.AppendFormat("Dissemination Protocol Data File: {0}\r\n", FileTool.ExtractFileNameFromPathFile(dObj.DisseminationInfo.DisseminateFileName));
					sb.AppendFormat("Sender Name: {0}\r\n", dObj.DisseminationInfo.Sender.PersonName);
					sb.AppendFormat("Sender Email: {0}\r\n", dObj.DisseminationInfo.Sender.PersonEmail);
					sb.AppendFormat("Organization: {0}\r\n", dObj.DisseminationInfo.Sender.Organization);
					sb.AppendFormat("Telephone: {0}\r\n", dObj.DisseminationInfo.Sender.PhoneNo);
					sb.AppendFormat("Facsimile: {0}\r\n", dObj.DisseminationInfo.Sender.FaxNo);

					// append destination folder.
					if (dObj.HasError())
					{
						// Only a failed message reports a destination, the ProcessErrorFolder read
						// from wmsAppConfig, followed by the folder's own errors.
						sb.AppendFormat("Destination Folder:\r\n{0}\r\n", wmsAppConfig.WebtConfigInstance.ProcessErrorFolder);
						sb.AppendFormat("Error(s) recorded (if any):\r\n{0}\r\n", this.ConstructErrorMsg(IdentLength, dObj.ErrorList));
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}		
		}
		/// <summary>
		/// This method is to prepare EVNEVIA Project Information Content.
		/// </summary>
		/// <param name="sb">out StringBuilder</param>
		/// <param name="dObj">DisseminationFolderVO</param>
		/// <param name="prjVO">ProjectInfoVO</param>
		protected  void PrepareEvneviaProjectInfoContent(ref StringBuilder sb, DisseminationFolderVO dObj, ProjectInfoVO prjVO)
		{
			try
			{
				if (dObj != null
					&& prjVO != null)
				{					
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}
					sb.AppendFormat("Project ID: {0}\r\n", prjVO.ProjectID);
					sb.AppendFormat("Project Name: {0}\r\n", prjVO.ProjectName);					
					// The Recipient(s) and Error(s) headings are written even for empty lists,
					// leaving the heading followed by a blank line.
					sb.AppendFormat("{0}Recipient(s):\r\n{1}\r\n", StringReplicator.Replicate(IdentString, IdentLength), ConstructRecipients(prjVO.RecipientList));		
					sb.AppendFormat("{0}Error(s) recorded (if any):\r\n{1}\r\n", StringReplicator.Replicate(IdentString, IdentLength), ConstructErrorMsg(IdentLength, prjVO.ErrorList));

					if (prjVO.DomainFiles != null
						&& prjVO.DomainFiles.Count > 0)
					{						
						sb.AppendFormat("{0}Project Domain Files:\r\n", StringReplicator.Replicate(IdentString, IdentLength));				
						//for each domain file.
						foreach (DomainDataFileVO FileVO in prjVO.DomainFiles)
						{
							// Each domain file block is followed by one extra line break to
							// separate consecutive files.
							this.ConstructDomainDataFileContent(ref sb, FileVO);
							sb.Append("\r\n");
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
		/// This method is to construct domain data file content.
		/// </summary>
		/// <param name="sb">StringBuilder</param>
		/// <param name="dfVO">DomainDataFileVO</param>
		protected void ConstructDomainDataFileContent(ref StringBuilder sb, DomainDataFileVO dfVO)
		{
			// Domain file lines sit one level below the project headings: 4 * 2 = 8.
			int identLength = IdentLength*2;
			try
			{
				if (dfVO != null)
				{
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}
					sb.AppendFormat("{0}Domain ID: {1}\r\n", StringReplicator.Replicate(IdentString, identLength), dfVO.DomainID);
					sb.AppendFormat("{0}Domain Version: {1}\r\n", StringReplicator.Replicate(IdentString, identLength), dfVO.DomainVersion);
					sb.AppendFormat("{0}Status: {1} \r\n", StringReplicator.Replicate(IdentString, identLength), DetermineDomainFilesStatus(dfVO));
					// ConstructDestinationFolder ends each entry with a blank line, so no break is
					// added after it; its literal 12 puts folder lines one unit below this label
					// at 8.
					sb.AppendFormat("{0}Destination Folder:\r\n{1}", StringReplicator.Replicate(IdentString, identLength), this.ConstructDestinationFolder(12,dfVO));
					ConstructDomainDataFileNameContent(identLength, dfVO, ref sb);
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		}
		
		/// <summary>
		/// This method is to determine the domain data file status.
		/// </summary>
		/// <param name="dfVO">DomainDataFileVO</param>
		/// <returns>string</returns>
		protected string DetermineDomainFilesStatus(DomainDataFileVO dfVO)
		{
			// Starts as Passed and only moves to the domain file's own status name or to Error;
			// any exception caught below also yields Error.
			string status = DllVars.PassedStatus;
			try
			{
				if (dfVO != null)
				{
					// DomainDataFile is used here before the null test below, so a null
					// DomainDataFile throws and the catch reports Error.
					if (dfVO.DomainDataFile.HasErrorOrWarning())
					{
						status = dfVO.DomainDataFile.VOStatus.ToString();
					}
					// Attachments and schema files are examined only inside this block, so when
					// the domain data file has no destination folders their folders are not
					// checked.
					if (dfVO.DomainDataFile != null
						&& dfVO.DomainDataFile.DestinationFolder != null
						&& dfVO.DomainDataFile.DestinationFolder.Count > 0)
					{
						//if dsreports files has error.
						foreach (DisseminateDestinationFolderVO ddfVO in dfVO.DomainDataFile.DestinationFolder)
						{
							if (ddfVO.HasError())
							{
								status = ValueObjectStatus.Error.ToString();
								break;
							}
						}
						//if status passed and has attachment files.
						if (string.Compare(status, DllVars.PassedStatus, true) == 0
							&& dfVO.Attachments != null
							&& dfVO.Attachments.Count > 0)
						{
							//for each attachment files.
							foreach (FileInfoVO attFile in dfVO.Attachments)
							{
								// This check runs only while status is still Passed (compared
								// case-insensitively), so a domain file already reported with a
								// warning status skips it. The break below leaves only the inner
								// folder loop; later attachments are still scanned, but status
								// cannot leave Error.
								if (attFile.DestinationFolder != null
									&& attFile.DestinationFolder.Count > 0)
								{
									//for each destination folder.
									foreach (DisseminateDestinationFolderVO ddFolderVO in attFile.DestinationFolder)
									{
										if (ddFolderVO.HasError())
										{
											status = ValueObjectStatus.Error.ToString();
											break;
										}
									}
								}
							}
						}
						//if status passed and has schema files.
						if (string.Compare(status, DllVars.PassedStatus, true) == 0
							&& dfVO.SchemaFileList != null
							&& dfVO.SchemaFileList.Count > 0)
						{
							//for each schema files.
							foreach (SchemaFileInfoVO schFile in dfVO.SchemaFileList)
							{
								if (schFile.SchemaFileVO != null
									&& schFile.SchemaFileVO.DestinationFolder != null
									&& schFile.SchemaFileVO.DestinationFolder.Count > 0)
								{
									foreach (DisseminateDestinationFolderVO ddfVO in schFile.SchemaFileVO.DestinationFolder)
									{
										if (ddfVO.HasError())
										{
											status = ValueObjectStatus.Error.ToString();
											break;
										}
									}
								}
								// A failed schema file stops the loop before its code list file
								// and any later schema files are checked.
								if (string.Compare(status, DllVars.PassedStatus, true) != 0)
								{
									break;
								}
								//do the same for code list file.
								if (schFile.SchemaCodeListFileVO != null
									&& schFile.SchemaCodeListFileVO.DestinationFolder != null
									&& schFile.SchemaCodeListFileVO.DestinationFolder.Count > 0)
								{
									//if dsreports files has error.
									foreach (DisseminateDestinationFolderVO ddfVO in schFile.SchemaCodeListFileVO.DestinationFolder)
									{
										// A failed code list folder sets Error, but the loop goes
										// on to the next schema file, where the check above then
										// stops it.
										if (ddfVO.HasError())
										{
											status = ValueObjectStatus.Error.ToString();
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
				status = ValueObjectStatus.Error.ToString();
			}
			return status;
		}
		/// <summary>
		/// This method is to construct domain dataflie names content.
		/// </summary>
		/// <param name="identLength">Integer</param>
		/// <param name="dfVO">DomainDataFileVO</param>
		/// <param name="sb">StringBuilder</param>
		protected  void ConstructDomainDataFileNameContent(int identLength, DomainDataFileVO dfVO, ref StringBuilder sb)
		{
			try
			{
				if (dfVO != null)
				{
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}
					if (dfVO.DomainDataFile != null)
					{
						// Only the main domain data file passes true, so its own error list is
						// shown; attachments, schema and code list files show just their
						// destination folder errors.
						this.ConstructFileInfoVOContent(identLength, dfVO.DomainDataFile, true, ref sb);
					}
					//attachements
					if (dfVO.Attachments != null
						&& dfVO.Attachments.Count > 0)
					{
						//for each attachement
						foreach (FileInfoVO attFileVO in dfVO.Attachments)
						{
							this.ConstructFileInfoVOContent(identLength, attFileVO, false, ref sb);
						}					
					}
					//codelist and schema files.
					if (dfVO.SchemaFileList != null
						&& dfVO.SchemaFileList.Count > 0)
					{
						//for each schema file
						foreach (SchemaFileInfoVO schFileVO in dfVO.SchemaFileList)
						{
							if (schFileVO.SchemaFileVO != null)
							{
								this.ConstructFileInfoVOContent(identLength, schFileVO.SchemaFileVO, false, ref sb);
							}
							if (schFileVO.SchemaCodeListFileVO != null)
							{
								this.ConstructFileInfoVOContent(identLength, schFileVO.SchemaCodeListFileVO, false, ref sb);
							}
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
		/// This method is to construct file info vo content.
		/// </summary>
		/// <param name="identLength">Integer</param>
		/// <param name="fVO">FileInfoVO</param>
		/// <param name="showDomainFileError">bool</param>
		/// <param name="sb">StringBuilder</param>
		protected  void ConstructFileInfoVOContent(int identLength, FileInfoVO fVO, bool showDomainFileError, ref StringBuilder sb)
		{
			try
			{		
				if (fVO != null)
				{
					if (sb == null)
					{
						sb = new StringBuilder(255);
					}
					sb.AppendFormat("{0}File Name: {1}\r\n", StringReplicator.Replicate(IdentString, identLength), FileTool.ExtractFileNameFromPathFile(fVO.FileName));
					// The heading is written for every file, even when no error lines follow it.
					sb.AppendFormat("{0}Error(s) recorded (if any):\r\n", StringReplicator.Replicate(IdentString, identLength));
					if (showDomainFileError && fVO.ErrorList != null && fVO.ErrorList.Count > 0)
					{
						// Errors sit one unit deeper than the file name: with identLength 8 they
						// get 12.
						sb.AppendFormat("{0}\r\n", ConstructErrorMsg(identLength+IdentLength, fVO.ErrorList));
					}						
					if (fVO.DestinationFolder != null
						&& fVO.DestinationFolder.Count > 0)
					{
						foreach (DisseminateDestinationFolderVO ddVO in fVO.DestinationFolder)
						{
							if (ddVO.ErrorList != null && ddVO.ErrorList.Count > 0)
							{
								sb.AppendFormat("{0}\r\n", ConstructErrorMsg(identLength+IdentLength, ddVO.ErrorList));
							}
						}
					}
					// A blank line closes each file block, so consecutive files stay apart.
					sb.Append("\r\n");
				}
			}
			catch (Exception e)
			{
				Log4NetHelper.WriteExceptionLog(this.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), MethodBase.GetCurrentMethod().Name);
			}
		}
		/// <summary>
		/// This method is to construct destination folder.
		/// </summary>
		/// <param name="identLength">Integer</param>
		/// <param name="dfVO">DomainDataFileVO</param>
		/// <returns>string</returns>
		protected  string ConstructDestinationFolder(int identLength, DomainDataFileVO dfVO)
		{
			StringBuilder sb = new StringBuilder(255);
			try
			{
				if (dfVO != null
					&& dfVO.DomainDataFile != null
					&& dfVO.DomainDataFile != null
					&& dfVO.DomainDataFile.DestinationFolder != null
					&& dfVO.DomainDataFile.DestinationFolder.Count > 0)
				{
					foreach (DisseminateDestinationFolderVO ddVO in dfVO.DomainDataFile.DestinationFolder)
					{
						// Each destination folder gives its name line, a Has Backend System line
						// with Y or N, and a blank line, both text lines indented by identLength.
						sb.AppendFormat("{0}{1}\r\n{2}Has Backend System: {3}\r\n\r\n", 
							StringReplicator.Replicate(IdentString, identLength),
							ddVO.FolderName,
							StringReplicator.Replicate(IdentString, identLength),
							ddVO.HasBackendSystem?"Y":"N");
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
					// An element that is not a ValidationErrorVO makes the foreach cast throw; the
					// catch logs it and the lines already built are returned.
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
		/// <summary>
		/// This method is to construct recipients
		/// </summary>
		/// <param name="rList">ArrayList</param>
		/// <returns>string</returns>
		protected string ConstructRecipients(ArrayList rList)
		{
			StringBuilder sb = new StringBuilder(255);
			try
			{
				if (rList != null
					&& rList.Count > 0)
				{
					foreach (RecipientInfoVO rVO in rList)
					{
						// The indent is the fixed IdentLength 4 rather than a parameter. If the
						// cast to PersonInfoVO yields null, the access throws and the catch
						// returns the lines built so far.
						sb.AppendFormat("{0}- {1}\r\n", StringReplicator.Replicate(IdentString, IdentLength), (rVO as PersonInfoVO).PersonEmail);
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
	}
}
