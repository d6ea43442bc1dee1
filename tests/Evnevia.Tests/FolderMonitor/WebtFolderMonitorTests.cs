/*
 * Runs WebtFolderMonitor on an Incoming folder holding one good message folder and one broken one.
 * The WEBT settings are built directly in the shared WebtAppConfigSetting, including a
 * registration assembly copied into the test folder that is loaded by name, class, method and
 * result properties. The test waits for Incoming to empty, then checks that the good message was
 * registered, backed up, mailed about and logged, while the broken one went only to the error
 * folder with an error mail.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DataAccessLayer11;
using Evnevia.FolderMonitorManager;
using Evnevia.ValueObjects.WebtConfigurationVO;
using Xunit;

namespace Evnevia.Tests.FolderMonitor
{
	public class WebtFolderMonitorTests
	{
		private readonly string baseDir = TestFolder.Create();

		/// <summary>
		/// Builds a path under the test folder from any number of parts.
		/// </summary>
		private string Dir(params string[] parts)
		{
			return Path.Combine(baseDir, Path.Combine(parts));
		}

		/// <summary>
		/// Each dropped message becomes its own subfolder of Incoming, named as given.
		/// </summary>
		private void Drop(string source, string name)
		{
			Directory.CreateDirectory(Dir("Incoming", name));
			foreach (string file in Directory.GetFiles(source))
				File.Copy(file, Dir("Incoming", name, Path.GetFileName(file)));
		}

		[Fact]
		public void GoodMessageIsRegisteredInTheEdmsAndABrokenOneGoesToTheErrorFolder()
		{
			using (WmsFolderMonitorTests.SmtpListener smtp = new WmsFolderMonitorTests.SmtpListener())
			{
				// The settings the WEBT code reads, as sample/folder-monitors.cs fills them; the EDMS stand-in
				// is installed here, so its store is too.
				string db = Dir("LoggerDB.db");
				File.WriteAllBytes(db, new byte[0]);
				DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db)
					.ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);
				Directory.CreateDirectory(Dir("Edms"));
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EdmsRegistration.dll"), Dir("Edms", "EdmsRegistration.dll"));
				WebtAppConfigSetting setting = WebtAppConfigSetting.GetInstance();
				// The setting is a shared singleton, so content left by earlier tests is cleared
				// before this test's folders and mappings are added.
				setting.ClearContent();
				setting.WebtConfigInstance = new WebtConfigVO { EvneviaSchemaFolder = TestFolder.Data("FolderMonitor", "schemas"), ProcessBackupFolder = Dir("Backup"),
					ProcessErrorFolder = Dir("Error"), RawEvneviaMessageBackupFolder = Dir("Raw"), WebtEnableBackup = true, IterationThreadWaitMinute = 0, IterationCounter = 0,
					LoggerDb = db, LoggerDbAccessLayer = "DataAccessLayer11.OleDbDataAccessLayer", NotificationSenderEmail = "webt@evnevia.test",
					NotificationSMTPServer = "127.0.0.1", NotificationSMTPPort = smtp.Port, EdmsAssemblyName = Dir("Edms", "EdmsRegistration.dll"),
					EdmsClassName = "EdmsRegister", EdmsInvokeMethod = "Register", EdmsRegisterResultProperty = "RegisterResult", EdmsRegisterErrorContentProperty = "RegisterErrors" };
				// The effective range from MinValue to MaxValue keeps the folder active whatever
				// the current time.
				WebtFolderSettingVO folder = new WebtFolderSettingVO { FolderName = Dir("Incoming"), EffectiveFrom = DateTime.MinValue, EffectiveTo = DateTime.MaxValue, MonitorFlag = true };
				setting.AddMonitorFolderInfo(folder);
				setting.AddPredefinedSubjectOfficerEmailInfo(new WebtPredefinedSubjectOfficerEmailVO { EmailAddress = "subject.officer@evnevia.test" });
				// Project PRJ-001 with domain Order maps to the EDMS file reference
				// PRJ-001/Orders, which shows up in the registration log checked below.
				setting.AddEmdsReferenceMappingInfo(new WebtEdmsReferenceMapperVO { ProjectID = "PRJ-001", DomainID = "Order", EdmsDocumentName = "Order", EdmsFileReference = "PRJ-001/Orders",
					EdmsDocStatus = new WebtEdmsDocumentStatusVO(), EdmsDocIOType = new WebtEdmsIOTypeVO(), EdmsDocCategory = new WebtEdmsCategoryVO(), EdmsDocSource = new WebtEdmsSourceVO() });
				Drop(TestFolder.Data("FolderMonitor", "Message"), "msg1");
				Drop(TestFolder.Data("FolderMonitor", "webt", "PRJ-001-Missing"), "broken");

				using (WebtFolderMonitor monitor = new WebtFolderMonitor(folder))
				{
					Stopwatch watch = Stopwatch.StartNew();
					// Up to 90 seconds is allowed for both message folders to leave Incoming.
					while (Directory.GetDirectories(Dir("Incoming")).Length > 0 && watch.Elapsed < TimeSpan.FromSeconds(90))
						Thread.Sleep(200);
				}
				smtp.Dispose();

				Assert.Empty(Directory.GetDirectories(Dir("Incoming")));
				Assert.True(File.Exists(Dir("Edms", "EdmsStore", "msg1", "Order.xml")));
				// The register log line is file name, document name and file reference, separated
				// by tabs.
				Assert.Contains("Order.xml\tOrder\tPRJ-001/Orders", File.ReadAllText(Dir("Edms", "EdmsStore", "register.log")));
				// The broken message reaches neither the EDMS store nor the backup folder, only
				// the error folder.
				Assert.False(Directory.Exists(Dir("Edms", "EdmsStore", "broken")));
				Assert.True(File.Exists(Dir("Backup", "msg1", "Order.xml")));
				Assert.True(File.Exists(Dir("Error", "broken", "PRJ-001.dis")));
				Assert.False(Directory.Exists(Dir("Backup", "broken")));

				// Exactly two mails are expected: a project notification for the good message and
				// an error notice for the broken one.
				Assert.Equal(2, smtp.Messages.Count);
				Assert.Contains(smtp.Messages, mail => mail.Contains("Subject: Email notification from EVNEVIA message system for project PRJ-001") && mail.Contains("RCPT TO:<subject.officer@evnevia.test>"));
				Assert.Contains(smtp.Messages, mail => mail.Contains("(error dissemination)") && mail.Contains("RCPT TO:<subject.officer@evnevia.test>"));
				object count = DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db)
					.ExecuteScalar("select count(*) from IncomingEVNEVIAMessage m join EVNEVIAProjectDomainFiles f on f.MessageID = m.MessageID join ProjectDomainFilesRegister r on r.RegisterDomainFileRefID = f.FileID where m.Status = 'Nil'", CommandType.Text);
				Assert.True(Convert.ToInt64(count) > 0);
			}
		}
	}
}
