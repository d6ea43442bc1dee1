/*
 * Copies the sample service config into a fresh temp folder with its placeholder base path
 * replaced, loads it through WmsAppConfigSettingVOHelper and validates it. The loaded values are
 * read back from the WmsAppConfigSetting singleton, so each test loads its own file before
 * reading. Validation needs a schemas folder under the base folder and a logger database beside
 * the ValueObjects assembly. The tests create these or leave one out to check how the missing part
 * is reported, and they delete only a database file they made themselves.
 */
using System;
using System.IO;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Xunit;

namespace Evnevia.Tests.ValueObjects
{
	public class WmsAppConfigSettingTests
	{
		/// <summary>The sample service config with its base folder moved to a fresh temp folder.</summary>
		private static string PrepareConfig(out string baseDir)
		{
			baseDir = TestFolder.Create();
			string file = Path.Combine(baseDir, "Evnevia.WMSSVC.config");
			// Every occurrence of the placeholder path is replaced, so all folders in the config
			// point into the fresh base folder.
			File.WriteAllText(file, File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config")).Replace("/tmp/evnevia-wms", baseDir));
			return file;
		}

		/// <summary>The logger database is looked for beside Evnevia.ValueObjects.dll; makes it there when missing.</summary>
		private static string EnsureLoggerDb()
		{
			string db = Path.Combine(Path.GetDirectoryName(typeof(WmsAppConfigSetting).Assembly.Location), "Log", "LoggerDB.db");
			// Returning null when the database already exists keeps the finally blocks from
			// deleting a file the test did not make.
			if (File.Exists(db))
				return null;
			Directory.CreateDirectory(Path.GetDirectoryName(db));
			// The database is created as an empty file.
			File.WriteAllBytes(db, new byte[0]);
			return db;
		}

		[Fact]
		public void SampleServiceConfigLoadsAndValidates()
		{
			string baseDir;
			string file = PrepareConfig(out baseDir);
			Directory.CreateDirectory(Path.Combine(baseDir, "schemas"));
			string madeDb = EnsureLoggerDb();
			try
			{
				Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));
				WmsAppConfigSettingVOHelper.ValidateWmsConfigurationSetting();

				WmsAppConfigSetting setting = WmsAppConfigSetting.GetInstance();
				WmsConfigVO cfg = setting.WmsConfigInstance;
				Assert.Equal("127.0.0.1", cfg.NotificationSMTPServer);
				Assert.Equal(CDO.CdoProtocolsAuthentication.cdoAnonymous, cfg.NotificationSMTPAuthentication);
				// Passwords are stored encrypted in the config and are decrypted with the AES key
				// from the same config.
				Assert.Equal("wms-smtp-secret", EncryptDecryptHelper.AESDecryptValueFromBCS64(cfg.AESPrivateKey, cfg.NotificationSMTPLoginPassword));
				Assert.StartsWith("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetDirectoryName(typeof(WmsAppConfigSetting).Assembly.Location), setting.DbConnectionString);
				Assert.Single(setting.WmsMonitorFolderList);
				Assert.Single(setting.WmsPop3MonitorList);
				Assert.Single(setting.WmsOrganizationEmailList);
				Assert.Single(setting.WmsPredefinedSubjectOfficerList);
				WmsDestinationFolderMapperVO mapper = (WmsDestinationFolderMapperVO)Assert.Single(setting.WmsDestFolderList);
				Assert.Equal("PRJ-001", mapper.ProjectID);
				Assert.Equal("wms-pop3-secret", EncryptDecryptHelper.AESDecryptValueFromBCS64(cfg.AESPrivateKey, ((WmsPop3SettingVO)setting.WmsPop3MonitorList[0]).Pop3Password));
				// Validation creates the working folders that are missing.
				foreach (string dir in new[] { "Backup", "Error", "IncomingEmailBackup", "RawMessageBackup", "Incoming" })
					Assert.True(Directory.Exists(Path.Combine(baseDir, dir)), dir);
			}
			finally
			{
				if (madeDb != null)
					File.Delete(madeDb);
			}
		}

		[Fact]
		public void ConfigWithBackupOffAndNoBackupFolderValidates()
		{
			string baseDir;
			string file = PrepareConfig(out baseDir);
			// The second Replace must match the element text exactly, base folder included, or the
			// backup folder stays set.
			File.WriteAllText(file, File.ReadAllText(file)
				.Replace("<WmsEnableBackup>true</WmsEnableBackup>", "<WmsEnableBackup>false</WmsEnableBackup>")
				.Replace("<ProcessBackupFolder>" + baseDir + "/Backup</ProcessBackupFolder>", "<ProcessBackupFolder></ProcessBackupFolder>"));
			Directory.CreateDirectory(Path.Combine(baseDir, "schemas"));
			string madeDb = EnsureLoggerDb();
			try
			{
				Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));
				Assert.Equal("", WmsAppConfigSetting.GetInstance().WmsConfigInstance.ProcessBackupFolder);

				WmsAppConfigSettingVOHelper.ValidateWmsConfigurationSetting();
			}
			finally
			{
				if (madeDb != null)
					File.Delete(madeDb);
			}
		}

		[Fact]
		public void MissingSchemaFolderIsReported()
		{
			string baseDir;
			string file = PrepareConfig(out baseDir);

			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));
			ArgumentException e = Assert.Throws<ArgumentException>(() => WmsAppConfigSettingVOHelper.ValidateWmsConfigurationSetting());
			Assert.Contains("schmea folder", e.Message);
			// No Error folder exists, so validation stopped at the schema check before creating
			// any working folder.
			Assert.False(Directory.Exists(Path.Combine(baseDir, "Error")));
		}

		[Fact]
		public void MissingLoggerDatabaseIsReported()
		{
			string baseDir;
			// Here file holds the edited config text, not a path; it is written back over the
			// config path.
			string file = File.ReadAllText(PrepareConfig(out baseDir)).Replace("Log/LoggerDB.db", "Log/NoSuchLogger.db");
			File.WriteAllText(Path.Combine(baseDir, "Evnevia.WMSSVC.config"), file);
			Directory.CreateDirectory(Path.Combine(baseDir, "schemas"));

			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(Path.Combine(baseDir, "Evnevia.WMSSVC.config")));
			ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => WmsAppConfigSettingVOHelper.ValidateWmsConfigurationSetting());
			Assert.Contains("logger database", e.Message);
		}

		[Fact]
		public void Pop3RowWithoutPortGetsThePop3Port()
		{
			string baseDir;
			string file = PrepareConfig(out baseDir);
			File.WriteAllText(file, File.ReadAllText(file).Replace("<Pop3Port>110</Pop3Port>", "<Pop3Port></Pop3Port>"));

			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));
			// An empty port element yields 110 rather than zero.
			Assert.Equal(110, ((WmsPop3SettingVO)Assert.Single(WmsAppConfigSetting.GetInstance().WmsPop3MonitorList)).Pop3Port);
		}
	}
}
