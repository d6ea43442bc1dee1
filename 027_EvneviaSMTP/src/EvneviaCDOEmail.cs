/*
 * Sends email through the CDO COM library by reusing one CDO.Message whose configuration Fields
 * are set to deliver over an SMTP port. The constructor creates the message and selects port
 * delivery. The SMTP properties and SetCDOConfigurationContent write into the shared Fields
 * collection and call Update after each write. SendMail fills in the addresses, body and
 * attachments on that same message, sends it, and can save the sent message as a file. Dispose
 * releases the COM objects, and the finalizer routes through Dispose.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Common.DirectoryHelper;
using Common.FileHelper;
using Common.LoggerHelper;
using Common.StringHelper;
using ADODB;
using CDO;

namespace Evnevia.SMTP
{
	public class EvneviaCDOEmail : IDisposable
	{		
		/// <summary>
		/// CDO configuration field names used as keys into mFields; each SMTP property reads and
		/// writes one of them.
		/// </summary>
		private const string SmtpSendUsingFieldKey = "http://schemas.microsoft.com/cdo/configuration/sendusing";
		private const string SmtpServerFieldKey = "http://schemas.microsoft.com/cdo/configuration/smtpserver";
		private const string SmtpPortNoFieldKey = "http://schemas.microsoft.com/cdo/configuration/smtpserverport";
		private const string SmtpAuthenticateFieldKey = "http://schemas.microsoft.com/cdo/configuration/smtpauthenticate";
		private const string SmtpSendUserFieldKey = "http://schemas.microsoft.com/cdo/configuration/sendusername";
		private const string SmtpSendUserPasswordFieldKey = "http://schemas.microsoft.com/cdo/configuration/sendpassword";

		private const string EightBitEncoding = "8Bit";
		private const string SevenBitEncoding = "7Bit";

		private bool disposedValue = false;
		private string mEmlPrefix = string.Empty;
		private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private CDO.Message mCMessage = null;
		private CDO.IConfiguration mICfg = null;
		private ADODB.Fields mFields = null;

		public EvneviaCDOEmail()
		{
			Initialize();			
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// An empty name leaves the configuration unchanged, and so does a name whose field lookup
		/// returns null; any exception is logged and rethrown.
		/// </summary>
		public void SetCDOConfigurationContent(string fieldName, Object val)
		{
			try
			{
				if (!fieldName.IsNullEmptyString())
				{
					ADODB.Field field = mFields[fieldName];
					if (field != null)
					{
						field.Value = val;
						mFields.Update();
					}
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
				throw ex;
			}
		}

		public string SmtpServer
		{
			get
			{				
				return mFields[SmtpServerFieldKey].Value.ToString();
			}
			set
			{				
				mFields[SmtpServerFieldKey].Value = value;
				mFields.Update();
			}
		}	

		public int SmtpPortNo
		{
			get
			{				
				// Convert.ToInt32 accepts whatever the field holds, so a stored string "25" comes
				// back as 25.
				return Convert.ToInt32(mFields[SmtpPortNoFieldKey].Value);
			}
			set
			{				
				mFields[SmtpPortNoFieldKey].Value = value;
				mFields.Update();
			}
		}	

		public CDO.CdoProtocolsAuthentication SmtpAuthentication
		{
			get
			{				
				return (CDO.CdoProtocolsAuthentication)mFields[SmtpAuthenticateFieldKey].Value;
			}
			set
			{				
				mFields[SmtpAuthenticateFieldKey].Value = value;
				mFields.Update();
			}
		}	

		public string SmtpSendUser
		{
			get
			{				
				return mFields[SmtpSendUserFieldKey].Value.ToString();
			}
			set
			{				
				mFields[SmtpSendUserFieldKey].Value = value;
				mFields.Update();
			}
		}	

		public string SmtpSendUserPassword
		{
			get
			{				
				return mFields[SmtpSendUserPasswordFieldKey].Value.ToString();
			}
			set
			{				
				mFields[SmtpSendUserPasswordFieldKey].Value = value;
				mFields.Update();
			}
		}	
		
		public void SendMail(string from,string to,string cc,string bcc,string subject, string msgBody,bool isHTMLBody, ArrayList attachments,string emlSaveFile)
		{
			ADODB.Stream cStream = null;

			try
			{
				// After Dispose has cleared mCMessage, a call does nothing and sends nothing.
				if (mCMessage != null)
				{
					mCMessage.From = from;
					mCMessage.To = to;
					// CC and BCC are reset to empty when not given, because the message object is
					// reused across calls and would otherwise keep the previous recipients.
					if (!cc.IsNullEmptyString())
						mCMessage.CC = cc;
					else
						mCMessage.CC = string.Empty;

					if (!bcc.IsNullEmptyString())
						mCMessage.BCC = bcc;
					else
						mCMessage.BCC = string.Empty;

					mCMessage.Subject = subject;
					if (isHTMLBody)
						mCMessage.HTMLBody = msgBody;
					else
						mCMessage.TextBody = msgBody;

					// Attachments from an earlier call are removed first for the same reason; a
					// null or empty list sends without attachments, and each list item must be a
					// file path string.
					mCMessage.Attachments.DeleteAll();
					if (attachments != null && attachments.Count > 0)
					{
						foreach (string aAttach in attachments)
							mCMessage.AddAttachment(aAttach, string.Empty, string.Empty);
					}

					mCMessage.Send();

					// Saving happens only after Send returns; the stream is switched to text, the
					// target directory is created, and an existing file is overwritten.
					if (!emlSaveFile.IsNullEmptyString())
					{
						cStream = mCMessage.GetStream();
						if (cStream != null)
						{
							cStream.Type = StreamTypeEnum.adTypeText;
							DirectoryTool.CreateDirectory(FileTool.ExtractDirNameFromPathFile(emlSaveFile));
							cStream.SaveToFile(emlSaveFile, SaveOptionsEnum.adSaveCreateOverWrite);
							cStream.Close();
							cStream = null;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
				throw ex;
			}
			finally
			{
				// The stream is still set here only if saving failed before it was nulled; close
				// errors are swallowed so they do not replace the exception being rethrown.
				try
				{
					if (cStream != null)
					{
						cStream.Close();
						cStream = null;
					}
				}
				catch
				{
				}
			}
		}

		private void Initialize()
		{
			try
			{
				mCMessage = new MessageClass();
				mICfg = mCMessage.Configuration;
				mFields = mICfg.Fields;

				ADODB.Field field = mFields[SmtpSendUsingFieldKey];
				// Port delivery makes CDO use the SMTP server, port and credential fields set
				// through the properties.
				field.Value = CdoSendUsing.cdoSendUsingPort;
				mFields.Update();
			}
			catch (Exception ex)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
				throw ex;
			}
		}

		/// <summary>
		/// The Fields reference is dropped, then the configuration and the message are released.
		/// disposedValue is set in finally, so a later call skips the release even if releasing
		/// threw.
		/// </summary>
		private void Dispose(bool disposing)
		{
			try
			{
				if (!this.disposedValue)
				{
					if (disposing)
					{
						
						if (mFields != null)
							mFields = null;

						if (mICfg != null)
						{
							Marshal.ReleaseComObject(mICfg);
							mICfg = null;


						}

						if (mCMessage != null)
						{
							Marshal.ReleaseComObject(mCMessage);
							mCMessage = null;
						}



						if (iLog != null)
							iLog = null;
					}
				}
			}
			catch
			{
			}
			finally
			{
				this.disposedValue = true;
				if (disposing)
				{
					try
					{
						System.GC.SuppressFinalize(this);
						System.GC.Collect();
					}
					catch
					{
					}
				}
			}				
		}
		/// <summary>
		/// Calls the public Dispose, which passes true, so the same release path runs here unless
		/// it already ran.
		/// </summary>
		~EvneviaCDOEmail()
		{
			Dispose();		
		}
	}
}
