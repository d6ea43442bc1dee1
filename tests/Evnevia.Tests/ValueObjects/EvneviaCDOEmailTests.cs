/*
 * Sends mail through EvneviaCDOEmail to a small SMTP listener on loopback, then checks the
 * commands, the message text and the saved .eml file. Each listener serves one connection on a
 * background thread, recording command lines in Received and the DATA body in Data. Tests call
 * Dispose before reading these, so the thread has finished. The tests cover several recipients,
 * reuse of one mail object and a failed connection.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evnevia.SMTP;
using Xunit;

namespace Evnevia.Tests.ValueObjects
{
	public class EvneviaCDOEmailTests
	{
		/// <summary>A one-message SMTP listener on loopback: answers the commands and keeps the DATA text.</summary>
		private sealed class SmtpListener : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free port, read back through Port once Start has run.
			/// </summary>
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread thread;
			public readonly StringBuilder Received = new StringBuilder();
			public string Data;

			public SmtpListener()
			{
				listener.Start();
				thread = new Thread(Serve) { IsBackground = true };
				thread.Start();
			}

			public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

			private void Serve()
			{
				// Only one client is accepted, so each send needs its own listener.
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
					writer.WriteLine("220 localhost ready");
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						Received.AppendLine(line);
						// Commands are matched on their first four characters, ignoring case; a
						// shorter line is compared whole, so an empty line gets the plain 250
						// reply.
						string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
						if (cmd == "DATA")
						{
							writer.WriteLine("354 go ahead");
							StringBuilder data = new StringBuilder();
							// The body ends at a line holding only a dot, or at end of stream; its
							// lines go to Data, not to Received.
							while ((line = reader.ReadLine()) != null && line != ".")
								data.AppendLine(line);
							Data = data.ToString();
							writer.WriteLine("250 queued");
						}
						else if (cmd == "QUIT")
						{
							writer.WriteLine("221 bye");
							break;
						}
						else
							writer.WriteLine("250 ok");
					}
				}
			}

			public void Dispose()
			{
				listener.Stop();
				// Join waits up to five seconds for the serving thread, so Received and Data are
				// complete once Dispose returns.
				thread.Join(5000);
			}
		}

		[Fact]
		public void SendMailDeliversToSmtpServerAndSavesEml()
		{
			string dir = TestFolder.Create();
			string attachment = Path.Combine(dir, "Order.xml");
			File.WriteAllText(attachment, "<Order/>");
			// The saved subfolder does not exist beforehand, so reading the file at the end also
			// checks that it gets created.
			string eml = Path.Combine(dir, "saved", "notify.eml");

			using (SmtpListener smtp = new SmtpListener())
			{
				using (EvneviaCDOEmail mail = new EvneviaCDOEmail())
				{
					mail.SmtpServer = "127.0.0.1";
					mail.SmtpPortNo = smtp.Port;
					mail.SmtpAuthentication = CDO.CdoProtocolsAuthentication.cdoAnonymous;
					// The two recipients are separated by a semicolon; each is expected as its own
					// RCPT TO command.
					mail.SendMail("wms@localhost", "a@localhost;b@localhost", null, null, "Message PRJ-001 received",
						"Body text of the notification", false, new ArrayList { attachment }, eml);
				}
				smtp.Dispose();

				string received = smtp.Received.ToString();
				Assert.Contains("MAIL FROM:<wms@localhost>", received);
				Assert.Contains("RCPT TO:<a@localhost>", received);
				Assert.Contains("RCPT TO:<b@localhost>", received);
				Assert.Contains("Subject: Message PRJ-001 received", smtp.Data);
				Assert.Contains("Order.xml", smtp.Data);
			}

			string saved = File.ReadAllText(eml);
			Assert.Contains("Subject: Message PRJ-001 received", saved);
			Assert.Contains("To: a@localhost, b@localhost", saved);
			Assert.Contains("Order.xml", saved);
		}

		[Fact]
		public void ReusedInstanceSendsNoEarlierCcOrAttachment()
		{
			string dir = TestFolder.Create();
			string attachment = Path.Combine(dir, "Order.xml");
			File.WriteAllText(attachment, "<Order/>");
			string eml = Path.Combine(dir, "second.eml");

			using (EvneviaCDOEmail mail = new EvneviaCDOEmail())
			{
				mail.SmtpServer = "127.0.0.1";
				using (SmtpListener first = new SmtpListener())
				{
					mail.SmtpPortNo = first.Port;
					// The first send carries a Cc, a Bcc and an attachment, and the second passes
					// none, so any trace of them in the second send came from this call.
					mail.SendMail("wms@localhost", "a@localhost", "c@localhost", "d@localhost", "First", "Body", false, new ArrayList { attachment }, null);
				}
				using (SmtpListener second = new SmtpListener())
				{
					mail.SmtpPortNo = second.Port;
					mail.SendMail("wms@localhost", "b@localhost", null, null, "Second", "Body", false, null, eml);
					second.Dispose();

					string received = second.Received.ToString();
					Assert.Contains("RCPT TO:<b@localhost>", received);
					Assert.DoesNotContain("c@localhost", received);
					Assert.DoesNotContain("d@localhost", received);
					Assert.DoesNotContain("Order.xml", second.Data);
				}
			}
			Assert.DoesNotContain("Order.xml", File.ReadAllText(eml));
		}

		[Fact]
		public void FailedSendLeavesNoEml()
		{
			string eml = Path.Combine(TestFolder.Create(), "notify.eml");
			// Starting and then stopping a listener gives a loopback port with nothing listening,
			// so the connection is expected to fail.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();

			using (EvneviaCDOEmail mail = new EvneviaCDOEmail())
			{
				mail.SmtpServer = "127.0.0.1";
				mail.SmtpPortNo = port;
				Assert.ThrowsAny<Exception>(() => mail.SendMail("wms@localhost", "a@localhost", null, null, "s", "b", false, null, eml));
			}
			Assert.False(File.Exists(eml));
		}
	}
}
