/*
 * Runs Pop3EmailScanner against an in-process POP3 server on loopback whose mailbox holds one
 * multipart mail carrying the sample message files. The scanner's settings come from the sample
 * service configuration, with the port redirected to the server. The test waits until the scanner
 * has deleted the mail, then checks that the attachments were written byte for byte into one new
 * folder under Incoming, alongside the raw mail.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Evnevia.EmailMonitorManager.WmsEmailMonitor;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Xunit;

namespace Evnevia.Tests.FolderMonitor
{
	public class Pop3EmailScannerTests
	{
		/// <summary>
		/// A POP3 server on loopback with one mailbox (user "wms", password "wms-pop3-secret"): USER/PASS,
		/// STAT, LIST, UIDL, RETR, DELE and QUIT, deleting the marked messages at QUIT.
		/// </summary>
		private sealed class Pop3Server : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free port, which Port reads back after Start.
			/// </summary>
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread thread;
			/// <summary>
			/// Mailbox and Commands are read by the test thread while the server thread changes
			/// them; Commands writes and the QUIT removal lock them.
			/// </summary>
			public readonly List<string> Mailbox = new List<string>();
			public readonly StringBuilder Commands = new StringBuilder();

			public Pop3Server()
			{
				listener.Start();
				// A background thread cannot keep the test process alive if Dispose does not stop
				// it.
				thread = new Thread(Serve) { IsBackground = true };
				thread.Start();
			}

			public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

			private void Serve()
			{
				try
				{
					while (true)
					{
						// Clients are served one after another, each until it sends QUIT or closes
						// the connection.
						using (TcpClient client = listener.AcceptTcpClient())
						using (NetworkStream stream = client.GetStream())
							Session(new StreamReader(stream, Encoding.ASCII), new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" });
					}
				}
				catch (Exception)
				{
					// The listener was stopped.
				}
			}

			private void Session(StreamReader reader, StreamWriter writer)
			{
				// Deletions are only marked during a session and applied at QUIT, so marks are
				// lost if a session ends without QUIT.
				HashSet<int> deleted = new HashSet<int>();
				bool loggedIn = false;
				writer.WriteLine("+OK POP3 ready");
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					lock (Commands)
						Commands.AppendLine(line);
					string[] words = line.Split(' ');
					string cmd = words[0].ToUpperInvariant();
					// A missing or non-numeric argument leaves n at 0, which fails the range
					// checks, so RETR or DELE without a valid number gets "-ERR unknown command".
					int n;
					if (words.Length < 2 || !int.TryParse(words[1], out n))
						n = 0;
					// CAPA, USER, PASS and QUIT are answered before the login check, and every
					// other command needs a successful PASS.
					if (cmd == "CAPA")
						writer.Write("+OK\r\nUSER\r\nUIDL\r\n.\r\n");
					else if (cmd == "USER")
						writer.WriteLine(words[1] == "wms" ? "+OK" : "-ERR no such user");
					else if (cmd == "PASS")
						writer.WriteLine((loggedIn = line == "PASS wms-pop3-secret") ? "+OK logged in" : "-ERR wrong password");
					else if (cmd == "QUIT")
					{
						// Removing from the highest number down keeps lower numbers valid; with
						// two messages both marked, index 1 goes first and then index 0.
						lock (Mailbox)
							for (int i = Mailbox.Count; i >= 1; i--)
								if (deleted.Contains(i))
									Mailbox.RemoveAt(i - 1);
						writer.WriteLine("+OK bye");
						return;
					}
					else if (!loggedIn)
						writer.WriteLine("-ERR not logged in");
					else if (cmd == "STAT")
						writer.WriteLine("+OK {0} {1}", Mailbox.Count, Mailbox.Count * 100);
					else if (cmd == "LIST" || cmd == "UIDL")
					{
						StringBuilder list = new StringBuilder("+OK\r\n");
						for (int i = 1; i <= Mailbox.Count; i++)
							list.AppendFormat("{0} {1}\r\n", i, cmd == "LIST" ? Mailbox[i - 1].Length.ToString() : "uid" + i);
						writer.Write(list.Append(".\r\n").ToString());
					}
					else if (cmd == "RETR" && n >= 1 && n <= Mailbox.Count)
					{
						writer.Write("+OK\r\n");
						// Dot-stuffing: a line starting with "." gets one more, so the ".\r\n"
						// terminator cannot be mistaken for content.
						foreach (string text in Mailbox[n - 1].Split(new[] { "\r\n" }, StringSplitOptions.None))
							writer.Write((text.StartsWith(".") ? "." : "") + text + "\r\n");
						writer.Write(".\r\n");
					}
					else if (cmd == "DELE" && n >= 1 && n <= Mailbox.Count)
					{
						deleted.Add(n);
						writer.WriteLine("+OK deleted");
					}
					else if (cmd == "NOOP")
						writer.WriteLine("+OK");
					else
						writer.WriteLine("-ERR unknown command");
				}
			}

			public void Dispose()
			{
				// Stopping the listener makes AcceptTcpClient throw, which ends Serve; Join waits
				// at most five seconds.
				listener.Stop();
				thread.Join(5000);
			}
		}

		/// <summary>A mail carrying the sample message folder's files as base64 attachments.</summary>
		private static string SampleMail()
		{
			StringBuilder mail = new StringBuilder();
			mail.Append("From: sender@localhost\r\nTo: wms@localhost\r\nSubject: EVNEVIA message PRJ-001\r\nMIME-Version: 1.0\r\n");
			mail.Append("Content-Type: multipart/mixed; boundary=\"b1\"\r\n\r\n--b1\r\nContent-Type: text/plain\r\n\r\nSample message.\r\n");
			foreach (string file in Directory.GetFiles(TestFolder.Data("FolderMonitor", "Message")))
			{
				mail.AppendFormat("--b1\r\nContent-Type: application/octet-stream\r\nContent-Disposition: attachment; filename=\"{0}\"\r\nContent-Transfer-Encoding: base64\r\n\r\n", Path.GetFileName(file));
				// Base64 with inserted line breaks keeps each encoded line at 76 characters,
				// within mail line limits.
				mail.Append(Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
			}
			return mail.Append("--b1--\r\n").ToString();
		}

		[Fact]
		public void MailboxMessageBecomesMessageFolderAndIsDeleted()
		{
			string baseDir = TestFolder.Create();
			string file = Path.Combine(baseDir, "Evnevia.WMSSVC.config");
			File.WriteAllText(file, File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config")).Replace("/tmp/evnevia-wms", baseDir));
			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));
			string incoming = Path.Combine(baseDir, "Incoming");

			using (Pop3Server server = new Pop3Server())
			{
				server.Mailbox.Add(SampleMail());
				// The first POP3 monitor from the loaded configuration is used as is, apart from
				// its port.
				WmsPop3SettingVO setting = (WmsPop3SettingVO)WmsAppConfigSetting.GetInstance().WmsPop3MonitorList[0];
				setting.Pop3Port = server.Port;

				// Disposing the scanner stops it, and the loop waits up to 30 seconds for the
				// mailbox to empty, which only happens after DELE and QUIT.
				using (new Pop3EmailScanner(setting))
				{
					Stopwatch watch = Stopwatch.StartNew();
					while (watch.Elapsed < TimeSpan.FromSeconds(30) && server.Mailbox.Count > 0)
						Thread.Sleep(100);
				}

				Assert.Empty(server.Mailbox);
				// The login line shows the scanner used the password from the configuration.
				Assert.Contains("PASS wms-pop3-secret", server.Commands.ToString());
			}

			// Exactly one message folder must appear, and its name is used for the .eml file.
			string folder = Assert.Single(Directory.GetDirectories(incoming));
			string name = Path.GetFileName(folder);
			foreach (string sample in Directory.GetFiles(TestFolder.Data("FolderMonitor", "Message")))
				Assert.Equal(File.ReadAllBytes(sample), File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(sample))));
			// The whole mail as <folder>.eml, the raw email file that WmsFolderMonitor looks for.
			Assert.Contains("Subject: EVNEVIA message PRJ-001", File.ReadAllText(Path.Combine(folder, name + ".eml")));
			// The total of four files leaves room only for the expected files and no extra ones.
			Assert.Equal(4, Directory.GetFiles(folder).Length);
		}
	}
}
