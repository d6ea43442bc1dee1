/*
 * Drives WmsDataService against a logger database built from the shipped SQL script, using message
 * folders validated from sample data. Each test first loads the sample service configuration into
 * the shared WmsAppConfigSetting singleton with LoggerDb redirected. It then stores one or more
 * folders through InsertFolderMonitorRecord and reads them back through GetWmsStatisticInfoList or
 * raw count queries. The tests cover the date-range read, an open end date, a folder that failed
 * validation, purging old records and the connection check on a missing database file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DataAccessLayer11;
using DisseminateValidationManager.ValidationProcess.DisseminationProtocolValidation;
using DisseminateValidationManager.ValueObjects;
using Evnevia.DbDataService.Helper;
using Evnevia.DbDataService.WmsDbDataService;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.ValueObjects.WmsStatisticValueObjects;
using Xunit;

namespace Evnevia.Tests.DbDataService
{
	public class WmsDataServiceTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own folder, database
		/// and message copies.
		/// </summary>
		private readonly string baseDir = TestFolder.Create();

		/// <summary>Loads the sample service config (base folder moved here), its LoggerDb set to loggerDb.</summary>
		private void LoadServiceConfig(string loggerDb)
		{
			string file = Path.Combine(baseDir, "Evnevia.WMSSVC.config");
			// The sample configuration names its folders under a fixed placeholder path; replacing
			// it moves the error and destination folders into this test's folder.
			File.WriteAllText(file, File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config")).Replace("/tmp/evnevia-wms", baseDir));
			Assert.True(WmsAppConfigSettingVOHelper.GetWmsAppConfigSetting(file));

			// The LoggerDb override is made after loading and assigned back to the shared setting,
			// which is where WmsDataService and the connection check read it.
			WmsAppConfigSetting setting = WmsAppConfigSetting.GetInstance();
			WmsConfigVO cfg = setting.WmsConfigInstance;
			cfg.LoggerDb = loggerDb;
			setting.WmsConfigInstance = cfg;
		}

		/// <summary>A logger database made from the schema that 021 ships, with the service config pointing at it.</summary>
		private string NewLogger()
		{
			string db = Path.Combine(baseDir, "LoggerDB.db");
			// The schema script is run against an empty file, so the database holds only the
			// script's tables.
			File.WriteAllBytes(db, new byte[0]);
			Layer(db).ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);
			LoadServiceConfig(db);
			return db;
		}

		private static DataAccessLayerBaseClass Layer(string db)
		{
			// The access layer is chosen by type name, and the connection string only names the
			// database file.
			return DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db);
		}

		private static long Count(string db, string sql)
		{
			// ExecuteScalar returns an object whose numeric type depends on the provider;
			// converting to long lets callers compare counts with plain numbers.
			return Convert.ToInt64(Layer(db).ExecuteScalar(sql, CommandType.Text));
		}

		/// <summary>
		/// The sample message folder (less missingFile) validated as the service does; as the monitor does, its
		/// data file is mapped to a destination and its recipient is to be notified.
		/// </summary>
		private DisseminationFolderVO ValidatedMessage(DateTime received, string missingFile = null)
		{
			// The GUID in "N" form (32 hex digits) keeps folder names distinct when a test stores
			// two messages.
			string msg = Path.Combine(baseDir, "msg" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(msg);
			foreach (string file in Directory.GetFiles(TestFolder.Data("ValueObjects", "Message")))
				File.Copy(file, Path.Combine(msg, Path.GetFileName(file)));
			// Deleting a file lets a test feed the validator an incomplete folder so that it
			// records an error.
			if (missingFile != null)
				File.Delete(Path.Combine(msg, missingFile));

			DisseminationProtocolValidator validator = new DisseminationProtocolValidator(msg, TestFolder.Data("ValueObjects", "schemas"));
			validator.StartValidation();
			DisseminationFolderVO folder = validator.DisseminationFolderVO;
			folder.ReceiveDateTime = received;
			// The destination and notification are added only to a valid folder, because a failed
			// folder's project list cannot be relied on to hold the entries used below.
			if (missingFile == null)
			{
				ProjectInfoVO project = (ProjectInfoVO)folder.DisseminationInfo.ProjectList[0];
				((DomainDataFileVO)project.DomainFiles[0]).DomainDataFile.AddDestinationFolder(new DisseminateDestinationFolderVO(Path.Combine(baseDir, "Destination"), false));
				((RecipientInfoVO)project.RecipientList[0]).IncludeToSendEmailNotify = true;
			}
			return folder;
		}

		[Fact]
		public void StoredMessageFolderIsReadBackForItsDateRange()
		{
			NewLogger();
			DisseminationFolderVO folder = ValidatedMessage(DateTime.Now);
			Assert.False(folder.HasError());

			// The insert and the read use separate service instances, so the result has to come
			// from the database.
			new WmsDataService().InsertFolderMonitorRecord(folder);

			WmsDataService service = new WmsDataService();
			// A range of today to today contains a message received now, and exactly one record is
			// expected.
			WmsStatisticVO stat = (WmsStatisticVO)Assert.Single(service.GetWmsStatisticInfoList(DateTime.Today, DateTime.Today));
			Assert.Equal(folder.ObjectID, stat.EvneviaMessageDO.MessageID);
			Assert.Equal("sender@localhost", stat.EvneviaMessageDO.SenderEmail);
			Assert.Equal(DateTime.Now.Date, stat.EvneviaMessageDO.ReceiveDateTime.Date);

			WmsStatisticProjectInfoVO project = (WmsStatisticProjectInfoVO)Assert.Single(stat.ProjectInfoList);
			Assert.Equal("PRJ-001", project.EvneviaProjectInfoDO.ProjectID);
			Assert.Equal("recipient@localhost", ((Evnevia.ValueObjects.DomainObjects.EmailNotifyRecordDO)Assert.Single(project.EmailNotifyList)).RecipientEmailAddress);

			WmsStatisticDomainFileInfoVO[] files = project.ProjectDomainDataFileList.Cast<WmsStatisticDomainFileInfoVO>().ToArray();
			Assert.Equal(new[] { "Order.txt", "Order.xml" }, files.Select(f => f.EvneviaProjectDomainFileDO.FileName).OrderBy(n => n));
			WmsStatisticDomainFileInfoVO data = files.Single(f => f.EvneviaProjectDomainFileDO.IsDomainDataFileType);
			Assert.Equal("Order.xml", data.EvneviaProjectDomainFileDO.FileName);
			Assert.Equal(Path.Combine(baseDir, "Destination"), ((WmsStatisticFileDestinationInfoVO)Assert.Single(data.DestinationFolderInfoList)).DestinationFolder);

			// A range ending yesterday excludes today's message, so the same query can return
			// nothing.
			Assert.Empty(service.GetWmsStatisticInfoList(DateTime.Today.AddDays(-3), DateTime.Today.AddDays(-1)));
		}

		[Fact]
		public void StatisticsWithAFromDateAndNoToDateReachToTheLatestRecord()
		{
			NewLogger();
			DisseminationFolderVO folder = ValidatedMessage(DateTime.Now);
			new WmsDataService().InsertFolderMonitorRecord(folder);

			// DateTime.MinValue as the end date stands for no upper bound, so a range starting
			// yesterday still reaches today's record.
			WmsStatisticVO stat = (WmsStatisticVO)Assert.Single(new WmsDataService().GetWmsStatisticInfoList(DateTime.Today.AddDays(-1), DateTime.MinValue));
			Assert.Equal(folder.ObjectID, stat.EvneviaMessageDO.MessageID);
		}

		[Fact]
		public void MessageFolderWithoutProtocolIsStoredWithItsError()
		{
			string db = NewLogger();
			DisseminationFolderVO folder = ValidatedMessage(DateTime.Now, "PRJ-001.dis");
			Assert.True(folder.HasError());

			new WmsDataService().InsertFolderMonitorRecord(folder);

			// Both bounds at MinValue read every record.
			WmsStatisticVO stat = (WmsStatisticVO)Assert.Single(new WmsDataService().GetWmsStatisticInfoList(DateTime.MinValue, DateTime.MinValue));
			Assert.Equal("Error", stat.EvneviaMessageDO.Status);
			Assert.Contains("does not contain any EVNEVIA dissemination protocol file", stat.EvneviaErrorMsg);
			// Each file of the folder is logged with the error folder as its destination.
			Assert.Equal(2, Count(db, "select count(*) from ProjectDomainFilesDestination where DestinationFolder = '" + Path.Combine(baseDir, "Error", folder.LastLevelSubFolderName) + "'"));
		}

		[Fact]
		public void PurgeRemovesRecordsOlderThanTheDate()
		{
			string db = NewLogger();
			DisseminationFolderVO old = ValidatedMessage(DateTime.Now.AddDays(-10));
			DisseminationFolderVO recent = ValidatedMessage(DateTime.Now.AddDays(-2));
			new WmsDataService().InsertFolderMonitorRecord(old);
			new WmsDataService().InsertFolderMonitorRecord(recent);

			// With a cutoff five days back, the ten-day-old message goes and the two-day-old one
			// stays.
			new WmsDataService().PrepareDelLogRecord(DateTime.Now.AddDays(-5));

			WmsStatisticVO stat = (WmsStatisticVO)Assert.Single(new WmsDataService().GetWmsStatisticInfoList(DateTime.MinValue, DateTime.MinValue));
			Assert.Equal(recent.ObjectID, stat.EvneviaMessageDO.MessageID);
			foreach (string table in new[] { "EVNEVIAProjectInfo", "EVNEVIAProjectDomainFiles", "EmailNotifyRecord" })
				Assert.Equal(0, Count(db, "select count(*) from " + table + " where MessageID = '" + old.ObjectID + "'"));
			// Destination rows have no MessageID, so the purge is checked by finding no row whose
			// file reference points to a deleted file.
			Assert.Equal(0, Count(db, "select count(*) from ProjectDomainFilesDestination where DestinationFileRefID not in (select FileID from EVNEVIAProjectDomainFiles)"));
			// The remaining message keeps its destination rows, so the purge did not empty the
			// table.
			Assert.NotEqual(0, Count(db, "select count(*) from ProjectDomainFilesDestination"));
		}

		[Fact]
		public void LoggerConnectionCheckFailsOnMissingFile()
		{
			string db = Path.Combine(baseDir, "NoSuchLogger.db");
			LoadServiceConfig(db);

			// The check must fail and must not create the database file as a side effect.
			Assert.ThrowsAny<Exception>(() => DbDataServiceHelper.CheckWmsLoggerConnection());
			Assert.False(File.Exists(db));
		}
	}
}
