/*
 * Runs SdctFolderMonitor on one conversion profile from the sample SDCT configuration, with
 * folders moved into the test folder, a fresh logger database, and notifications sent to a local
 * SMTP listener. Three source folders are dropped in: one with valid orders, one whose order fails
 * conversion, and one whose order is not well-formed XML. The test waits until the monitor has
 * taken every folder out of Source. It then checks the output CSV files and backups, the error
 * folder, the notification mails and the log rows.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DataAccessLayer11;
using Evnevia.FolderMonitorManager;
using Evnevia.ValueObjects.SdctConfigurationVO;
using Evnevia.ValueObjects.ValueObjectHelper;
using Xunit;

namespace Evnevia.Tests.FolderMonitor
{
	public class SdctFolderMonitorTests
	{
		private readonly string baseDir = TestFolder.Create();

		[Fact]
		public void DroppedOrdersAreConvertedAndFailingOnesGoToTheErrorFolder()
		{
			// The listener records each SMTP session's text, including RCPT lines and the message
			// body.
			using (WmsFolderMonitorTests.SmtpListener smtp = new WmsFolderMonitorTests.SmtpListener())
			{
				// The sample SDCT config with its base folder moved here, the sample schemas and mapper, a fresh
				// logger database, the listener's port, and no wait between passes nor for faulty folders.
				string config = Path.Combine(baseDir, "Evnevia.SDCT.config");
				// The placeholder base path in the sample configuration is replaced so that
				// Source, Output, Backup and Error all live in the test folder.
				File.WriteAllText(config, File.ReadAllText(TestFolder.Data("FolderMonitor", "sdct", "Evnevia.SDCT.config")).Replace("/tmp/evnevia-sdct", baseDir));
				Assert.True(SdctAppConfigSettingVOHelper.GetSdctAppConfigSetting(config));
				string db = Path.Combine(baseDir, "LoggerDB.db");
				File.WriteAllBytes(db, new byte[0]);
				DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db)
					.ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);
				SdctAppConfigSetting setting = SdctAppConfigSetting.GetInstance();
				SdctConfigVO cfg = setting.SdctConfigInstance;
				cfg.LoggerDb = db;
				cfg.EvneviaSchemaFolder = TestFolder.Data("FolderMonitor", "schemas");
				cfg.NotificationSMTPPort = smtp.Port;
				cfg.IterationThreadWaitMinute = 0;
				cfg.IterationCounter = 0;
				// The edited configuration is assigned back to the shared setting that the monitor
				// reads.
				setting.SdctConfigInstance = cfg;
				((SdctNamespaceToLocalFolder)setting.SdctSchemaNamespaceToLocalFolderList[0]).LocalFolder = cfg.EvneviaSchemaFolder;
				SdctConversionProfileVO profile = (SdctConversionProfileVO)setting.SdctConversionProfileList[0];
				profile.ConversionMappingFile = TestFolder.Data("Conversion", "Sample", "Order-Lines.cnv");
				foreach (string folder in new[] { "Orders", "Broken" })
				{
					Directory.CreateDirectory(Path.Combine(baseDir, "Source", folder));
					foreach (string file in Directory.GetFiles(TestFolder.Data("FolderMonitor", "sdct", folder)))
						File.Copy(file, Path.Combine(baseDir, "Source", folder, Path.GetFileName(file)));
				}
				// A folder whose order is not well-formed fails as a whole: only the profile's officers are told.
				Directory.CreateDirectory(Path.Combine(baseDir, "Source", "Malformed"));
				// The Line element is never closed, so parsing fails for the whole folder rather
				// than for one order.
				File.WriteAllText(Path.Combine(baseDir, "Source", "Malformed", "Order-4.xml"), "<?xml version=\"1.0\"?>\n<Order>\n  <Number>B-1004</Number>\n  <Line>\n</Order>\n");

				// The monitor works while it exists, and the loop allows up to 90 seconds for
				// Source to empty before it is disposed.
				using (SdctFolderMonitor monitor = new SdctFolderMonitor(profile))
				{
					Stopwatch watch = Stopwatch.StartNew();
					while (Directory.GetDirectories(Path.Combine(baseDir, "Source")).Length > 0 && watch.Elapsed < TimeSpan.FromSeconds(90))
						Thread.Sleep(200);
				}
				// The listener is stopped before its messages are counted.
				smtp.Dispose();

				Assert.Empty(Directory.GetDirectories(Path.Combine(baseDir, "Source")));
				Assert.Contains("B-1001", File.ReadAllText(Path.Combine(baseDir, "Output", "Orders", "Order-1.csv")));
				Assert.Contains("B-1002", File.ReadAllText(Path.Combine(baseDir, "Output", "Orders", "Order-2.csv")));
				Assert.True(File.Exists(Path.Combine(baseDir, "Backup", "Orders", "Order-1.xml")));
				Assert.True(File.Exists(Path.Combine(baseDir, "Backup", "Orders", "Order-2.xml")));
				Assert.True(File.Exists(Path.Combine(baseDir, "Error", "Broken", "Order-3.xml")));
				Assert.False(File.Exists(Path.Combine(baseDir, "Output", "Broken", "Order-3.csv")));
				Assert.True(File.Exists(Path.Combine(baseDir, "Error", "Malformed", "Order-4.xml")));

				// Every mail, whether a success or a failure notice, goes to the profile's subject
				// officer.
				Assert.Equal(4, smtp.Messages.Count);
				Assert.All(smtp.Messages, mail => Assert.Contains("RCPT TO:<subject.officer@evnevia.test>", mail));
				Assert.Contains(smtp.Messages, mail => mail.Contains("filename=Order-1.xml"));
				object count = DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db)
					.ExecuteScalar("select count(*) from SDCTLog where LogStatus = 'Nil' and DestFileName like 'Order-_.csv'", CommandType.Text);
				Assert.Equal(2L, Convert.ToInt64(count));
			}
		}
	}
}
