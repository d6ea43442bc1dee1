/*
 * Runs the folder monitor end to end against a private folder tree, a fresh logger database and a
 * loopback SMTP listener. It then checks where each dropped message folder ends up, which mail
 * went out and what was logged. Each test starts an SmtpListener, loads the service config with
 * that listener's port through LoadServiceConfig, creates Incoming, and only then drops a message
 * with DropMessage. RunMonitor runs a monitor until Incoming is empty and stops the listener
 * before it hands back the received mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DataAccessLayer11;
using Evnevia.FolderMonitorManager;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Xunit;

namespace Evnevia.Tests.FolderMonitor
{
	public class WmsFolderMonitorTests
	{
		/// <summary>An SMTP listener on loopback that keeps the envelope and DATA text of every message.</summary>
		internal sealed class SmtpListener : IDisposable
		{
			/// <summary>
			/// Port 0 lets the system pick a free port, which Port reads back once the listener has
			/// started.
			/// </summary>
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread thread;
			/// <summary>
			/// Each entry is one message: the envelope commands received before its DATA, then the
			/// DATA lines. Tests can therefore match both "RCPT TO:&lt;...&gt;" and header text in
			/// it. Adds are locked against the test thread.
			/// </summary>
			public readonly List<string> Messages = new List<string>();

			public SmtpListener()
			{
				listener.Start();
				// A background thread does not keep the test process alive if Dispose is never
				// reached.
				thread = new Thread(Serve) { IsBackground = true };
				thread.Start();
			}

			public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

			/// <summary>
			/// Serves one client at a time until the listener is stopped; a stopped accept or a
			/// broken read lands in the catch and ends the thread.
			/// </summary>
			private void Serve()
			{
				try
				{
					while (true)
					{
						using (TcpClient client = listener.AcceptTcpClient())
						using (NetworkStream stream = client.GetStream())
						{
							StreamReader reader = new StreamReader(stream, Encoding.ASCII);
							StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
							writer.WriteLine("220 localhost ready");
							StringBuilder message = new StringBuilder();
							string line;
							while ((line = reader.ReadLine()) != null)
							{
								// Commands are matched on their first four characters in upper
								// case, so "rcpt to:<x>" and "RCPT TO:<x>" behave alike. A line
								// shorter than four characters is compared whole and falls through
								// to "250 ok".
								string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
								if (cmd == "DATA")
								{
									writer.WriteLine("354 go ahead");
									// DATA lines are gathered up to the lone "." that ends them,
									// and are kept exactly as received.
									while ((line = reader.ReadLine()) != null && line != ".")
										message.AppendLine(line);
									lock (Messages)
										Messages.Add(message.ToString());
									// Cleared after each message, so a second envelope on the same
									// connection starts a new entry.
									message.Clear();
									writer.WriteLine("250 queued");
								}
								else if (cmd == "QUIT")
								{
									writer.WriteLine("221 bye");
									break;
								}
								else
								{
									// Any other command, such as the greeting or MAIL FROM, is
									// kept as text for the next message and accepted.
									message.AppendLine(line);
									writer.WriteLine("250 ok");
								}
							}
						}
					}
				}
				catch (Exception)
				{
					// The listener was stopped.
				}
			}

			public void Dispose()
			{
				// Stopping the listener makes the blocked AcceptTcpClient throw, which ends Serve;
				// Join then waits up to five seconds for the thread.
				listener.Stop();
				thread.Join(5000);
			}
		}

		/// <summary>
		/// Each test gets its own folder, as xUnit creates a new class instance for every test.
		/// </summary>
		private readonly string baseDir = TestFolder.Create();

		/// <summary>
		/// Joins the parts below baseDir in order; with no parts it returns baseDir. For example,
		/// Dir("Destination", "PRJ-001", "msg1") gives baseDir/Destination/PRJ-001/msg1.
		/// </summary>
		private string Dir(params string[] parts)
		{
			string dir = baseDir;
			foreach (string part in parts)
				dir = Path.Combine(dir, part);
			return dir;
		}

		/// <summary>
		/// The sample service config with its base folder moved here, the sample schemas, a fresh logger
		/// database, the given SMTP port, and no wait between the monitor's passes nor for faulty folders.
		/// </summary>
		private string LoadServiceConfig(int smtpPort)
		{
			string file = Dir("Evnevia.WMSSVC.config");
			// Every occurrence of the sample's base path is replaced by baseDir, so the folders
			// the config names fall under this test's folder.
			File.WriteAllText(file, File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config")).Replace("/tmp/evnevia-wms", baseDir));
			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));

			string db = Dir("LoggerDB.db");
			// The database starts as an empty file, and the LoggerDb.sql script from the test
			// output folder creates its tables.
			File.WriteAllBytes(db, new byte[0]);
			DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db)
				.ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);

			// These overrides are made after the file is loaded and are assigned back through
			// WmsConfigInstance, so the monitor uses the test's database, schemas and port.
			WmsAppConfigSetting setting = WmsAppConfigSetting.GetInstance();
			WmsConfigVO cfg = setting.WmsConfigInstance;
			cfg.LoggerDb = db;
			cfg.EvneviaSchemaFolder = TestFolder.Data("FolderMonitor", "schemas");
			cfg.NotificationSMTPPort = smtpPort;
			cfg.IterationThreadWaitMinute = 0;
			cfg.IterationCounter = 0;
			setting.WmsConfigInstance = cfg;
			return db;
		}

		/// <summary>
		/// A copy of the sample message folder, less the named files, made beside the monitored folder and moved
		/// in whole, so that a running monitor never meets it half copied.
		/// </summary>
		private void DropMessage(string name, params string[] missingFiles)
		{
			string msg = Dir(name);
			Directory.CreateDirectory(msg);
			// Copies every sample file whose name is not listed in missingFiles; IndexOf gives -1
			// for a name that is not in the array.
			foreach (string file in Directory.GetFiles(TestFolder.Data("FolderMonitor", "Message")))
				if (Array.IndexOf(missingFiles, Path.GetFileName(file)) < 0)
					File.Copy(file, Path.Combine(msg, Path.GetFileName(file)));
			Directory.Move(msg, Dir("Incoming", name));
		}

		/// <summary>Runs the monitor on the Incoming folder until it has processed and removed every message folder.</summary>
		private List<string> RunMonitor(SmtpListener smtp)
		{
			// Disposing the monitor when the loop ends stops it before the folders are checked.
			using (WmsFolderMonitor monitor = new WmsFolderMonitor(Dir("Incoming")))
			{
				Stopwatch watch = Stopwatch.StartNew();
				// Polls every 200 ms and gives up after 90 seconds; the assertion below then fails
				// if any message folder is still there.
				while (Directory.GetDirectories(Dir("Incoming")).Length > 0 && watch.Elapsed < TimeSpan.FromSeconds(90))
					Thread.Sleep(200);
			}
			Assert.Empty(Directory.GetDirectories(Dir("Incoming")));
			// The listener is stopped only after the monitor, so every mail it was sent has been
			// received before Messages is returned.
			smtp.Dispose();
			return smtp.Messages;
		}

		private static long Count(string db, string sql)
		{
			// The scalar is converted to long so that it compares with the expected counts.
			return Convert.ToInt64(DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db).ExecuteScalar(sql, CommandType.Text));
		}

		private static void AssertFiles(string dir, params string[] names)
		{
			foreach (string name in names)
				Assert.True(File.Exists(Path.Combine(dir, name)), Path.Combine(dir, name));
		}

		[Fact]
		public void DroppedMessageIsDisseminatedBackedUpNotifiedAndLogged()
		{
			using (SmtpListener smtp = new SmtpListener())
			{
				string db = LoadServiceConfig(smtp.Port);
				Directory.CreateDirectory(Dir("Incoming"));
				DropMessage("msg1");

				// Assert.Single fails unless exactly one mail was sent, and returns its text.
				string mail = Assert.Single(RunMonitor(smtp));

				AssertFiles(Dir("Destination", "PRJ-001", "msg1"), "PRJ-001.dis", "Order.xml", "Order.txt");
				// The notification saved in the destination is matched by pattern, as only its
				// name prefix is fixed.
				Assert.Single(Directory.GetFiles(Dir("Destination", "PRJ-001", "msg1"), "PRJ-001*.eml"));
				AssertFiles(Dir("Backup", "msg1"), "PRJ-001.dis", "Order.xml", "Order.txt");
				AssertFiles(Dir("RawMessageBackup", "msg1"), "PRJ-001.dis", "Order.xml", "Order.txt");
				Assert.False(Directory.Exists(Dir("Error", "msg1")));

				Assert.Contains("Subject: Email notification from EVNEVIA message system for project PRJ-001", mail);
				Assert.Contains("RCPT TO:<subject.officer@evnevia.test>", mail);
				// The project's recipient is not in the organization list, so it is not notified.
				Assert.DoesNotContain("RCPT TO:<recipient@localhost>", mail);

				// The like pattern matches the subfolder by its ending, whatever base path it was
				// logged with.
				Assert.Equal(1, Count(db, "select count(*) from IncomingEVNEVIAMessage where MessageSubfolder like '%msg1' and Status <> 'Error'"));
				Assert.Equal(1, Count(db, "select count(*) from EVNEVIAProjectInfo where ProjectID = 'PRJ-001'"));
			}
		}

		[Fact]
		public void MessageWithoutProtocolGoesToErrorFolderAndOfficersAreNotified()
		{
			using (SmtpListener smtp = new SmtpListener())
			{
				string db = LoadServiceConfig(smtp.Port);
				Directory.CreateDirectory(Dir("Incoming"));
				// "PRJ-001.dis" is left out, so the message arrives without its protocol file.
				DropMessage("broken", "PRJ-001.dis");

				string mail = Assert.Single(RunMonitor(smtp));

				// The error folder keeps the files that were dropped.
				AssertFiles(Dir("Error", "broken"), "Order.xml", "Order.txt");
				Assert.False(Directory.Exists(Dir("Destination", "PRJ-001", "broken")));
				Assert.False(Directory.Exists(Dir("Backup", "broken")));

				Assert.Contains("Subject: Email notification from EVNEVIA message system (error dissemination)", mail);
				Assert.Contains("RCPT TO:<subject.officer@evnevia.test>", mail);

				Assert.Equal(1, Count(db, "select count(*) from IncomingEVNEVIAMessage where MessageSubfolder like '%broken' and Status = 'Error'"));
			}
		}

		[Fact]
		public void MonitoringResumesAfterDeactivateAndActivate()
		{
			using (SmtpListener smtp = new SmtpListener())
			{
				LoadServiceConfig(smtp.Port);
				Directory.CreateDirectory(Dir("Incoming"));

				using (WmsFolderMonitor monitor = new WmsFolderMonitor(Dir("Incoming")))
				{
					// The monitor is deactivated, left idle for a second and activated again
					// before the message is dropped, so only a resumed monitor can pick it up.
					monitor.Deactivate();
					Thread.Sleep(1000);
					monitor.Activate();
					DropMessage("resumed");

					Stopwatch watch = Stopwatch.StartNew();
					while (Directory.GetDirectories(Dir("Incoming")).Length > 0 && watch.Elapsed < TimeSpan.FromSeconds(30))
						Thread.Sleep(200);
				}
				// Stopped before the asserts; the using block disposes it again on leaving.
				smtp.Dispose();

				Assert.Empty(Directory.GetDirectories(Dir("Incoming")));
				AssertFiles(Dir("Backup", "resumed"), "PRJ-001.dis", "Order.xml", "Order.txt");
			}
		}

		[Fact]
		public void MessageWithMissingDataFileGoesToErrorFolderAndOfficersAreNotified()
		{
			using (SmtpListener smtp = new SmtpListener())
			{
				LoadServiceConfig(smtp.Port);
				Directory.CreateDirectory(Dir("Incoming"));
				// "Order.xml" is left out, so the message lacks its data file.
				DropMessage("nodata", "Order.xml");

				string mail = Assert.Single(RunMonitor(smtp));

				AssertFiles(Dir("Error", "nodata"), "PRJ-001.dis", "Order.txt");
				Assert.False(Directory.Exists(Dir("Backup", "nodata")));
				Assert.Contains("RCPT TO:<subject.officer@evnevia.test>", mail);
			}
		}
	}
}
