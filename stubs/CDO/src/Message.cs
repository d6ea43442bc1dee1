// Stand-in for the CDO for Windows 2000 COM library (cdosys.dll, Windows only): a message with its
// configuration fields, sent through the framework's System.Net.Mail to the configured SMTP server and
// port, and rendered as MIME text (the .eml form) for GetStream.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace CDO
{
	/// <summary>The configuration of a message: its fields keyed by the CDO schema names.</summary>
	public interface IConfiguration
	{
		ADODB.Fields Fields { get; }
	}

	/// <summary>The attachments of a message.</summary>
	public interface IBodyParts
	{
		void DeleteAll();
	}

	/// <summary>One mail message.</summary>
	public interface Message
	{
		string From { get; set; }
		string To { get; set; }
		string CC { get; set; }
		string BCC { get; set; }
		string Subject { get; set; }
		string TextBody { get; set; }
		string HTMLBody { get; set; }
		IConfiguration Configuration { get; }
		IBodyParts Attachments { get; }
		void AddAttachment(string URL, string UserName, string Password);
		void Send();
		ADODB.Stream GetStream();
	}

	/// <summary>The creatable message class.</summary>
	public class MessageClass : Message, IConfiguration, IBodyParts
	{
		private const string FieldPrefix = "http://schemas.microsoft.com/cdo/configuration/";

		private readonly ADODB.Fields fields = new ADODB.Fields();
		private readonly ArrayList attachments = new ArrayList();
		private string textBody;
		private string htmlBody;

		public string From { get; set; }
		public string To { get; set; }
		public string CC { get; set; }
		public string BCC { get; set; }
		public string Subject { get; set; }

		public string TextBody
		{
			get { return this.textBody; }
			set { this.textBody = value; }
		}

		public string HTMLBody
		{
			get { return this.htmlBody; }
			set { this.htmlBody = value; }
		}

		public IConfiguration Configuration
		{
			get { return this; }
		}

		ADODB.Fields IConfiguration.Fields
		{
			get { return this.fields; }
		}

		public IBodyParts Attachments
		{
			get { return this; }
		}

		void IBodyParts.DeleteAll()
		{
			this.attachments.Clear();
		}

		/// <summary>Adds the file at <paramref name="URL"/> (a local path) as an attachment.</summary>
		public void AddAttachment(string URL, string UserName, string Password)
		{
			if (!File.Exists(URL))
				throw new FileNotFoundException("The attachment does not exist.", URL);
			this.attachments.Add(URL);
		}

		/// <summary>Sends the message over SMTP with the committed configuration fields.</summary>
		public void Send()
		{
			object sendUsing = this.fields.Committed(FieldPrefix + "sendusing");
			if (sendUsing == null || Convert.ToInt32(sendUsing) != (int)CdoSendUsing.cdoSendUsingPort)
				throw new InvalidOperationException("The sendusing configuration value is invalid.");
			string server = Convert.ToString(this.fields.Committed(FieldPrefix + "smtpserver"));
			if (server.Length == 0)
				throw new InvalidOperationException("The SMTP server is not configured.");
			object port = this.fields.Committed(FieldPrefix + "smtpserverport");

			using (MailMessage mail = this.CreateMailMessage())
			using (SmtpClient client = new SmtpClient(server, port == null ? 25 : Convert.ToInt32(port)))
			{
				object auth = this.fields.Committed(FieldPrefix + "smtpauthenticate");
				switch (auth == null ? CdoProtocolsAuthentication.cdoAnonymous : (CdoProtocolsAuthentication)Convert.ToInt32(auth))
				{
					case CdoProtocolsAuthentication.cdoBasic:
						client.Credentials = new NetworkCredential(
							Convert.ToString(this.fields.Committed(FieldPrefix + "sendusername")),
							Convert.ToString(this.fields.Committed(FieldPrefix + "sendpassword")));
						break;
					case CdoProtocolsAuthentication.cdoNTLM:
						client.UseDefaultCredentials = true;
						break;
				}
				client.Send(mail);
			}
		}

		/// <summary>The whole message in its MIME form.</summary>
		public ADODB.Stream GetStream()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cdo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				using (MailMessage mail = this.CreateMailMessage())
				using (SmtpClient client = new SmtpClient())
				{
					client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
					client.PickupDirectoryLocation = dir;
					client.Send(mail);
				}
				string[] files = Directory.GetFiles(dir);
				return new ADODB.Stream(File.ReadAllBytes(files[0]));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		private MailMessage CreateMailMessage()
		{
			MailMessage mail = new MailMessage();
			try
			{
				mail.From = new MailAddress(this.From);
				AddAddresses(mail.To, this.To);
				AddAddresses(mail.CC, this.CC);
				AddAddresses(mail.Bcc, this.BCC);
				mail.Subject = this.Subject ?? string.Empty;
				mail.IsBodyHtml = this.htmlBody != null;
				mail.Body = this.htmlBody ?? this.textBody ?? string.Empty;
				foreach (string file in this.attachments)
					mail.Attachments.Add(new Attachment(file));
				return mail;
			}
			catch
			{
				mail.Dispose();
				throw;
			}
		}

		/// <summary>CDO takes address lists separated by ',' or ';'.</summary>
		private static void AddAddresses(MailAddressCollection target, string list)
		{
			if (list == null)
				return;
			foreach (string addr in list.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (addr.Trim().Length > 0)
					target.Add(new MailAddress(addr.Trim()));
			}
		}
	}
}
