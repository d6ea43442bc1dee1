/*
 * Tests how the shared AppConfigSetting is filled from a DataSet-shaped XML settings file, how
 * DataSetFromToXML writes and reads those files, and how the three admin programs' login profiles
 * are saved. PrepareApplication builds a throwaway application folder and resets the setting
 * fields that earlier tests may have left. Each test then calls GetAppConfigSettingContent, which
 * reads ApplicationName plus .config from ApplicationPath. Failures are checked by the exception's
 * type and message.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using DBHelper.DataSetHelper;
using Evnevia.AppSettingConfiguration;
using Evnevia.ValueObjects.SdctAdminConfigurationVO;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WebtAdminConfigurationVO;
using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Xunit;

namespace Evnevia.Tests.Config
{
	public class AppConfigSettingTests
	{
		/// <summary>Lays out an application folder holding Sample.config (from the given file), log4net.xml and captions.xml.</summary>
		private static AppConfigSetting PrepareApplication(string configFile)
		{
			// A fresh folder each time, so files copied or rewritten here affect only this test.
			string dir = TestFolder.Create();
			File.Copy(TestFolder.Data("Config", configFile), Path.Combine(dir, "Sample.config"));
			File.Copy(TestFolder.Data("Config", "log4net.xml"), Path.Combine(dir, "log4net.xml"));
			File.Copy(TestFolder.Data("Captions", "captions.xml"), Path.Combine(dir, "captions.xml"));
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.ApplicationPath = dir;
			setting.ApplicationName = "Sample";
			// Left empty so the helper derives the file name, which the first test checks against
			// Sample.config.
			setting.ApplicationConfigurationFile = string.Empty;
			// Cleared so the caption load is checked from scratch rather than kept from a previous
			// test.
			setting.LanguageCaptionDataTable = null;
			return setting;
		}

		[Fact]
		public void StartReadsAppConfigSetsUpLog4netAndLoadsCaptions()
		{
			AppConfigSetting setting = PrepareApplication("Sample.config");

			// Returns true when the file, the log settings and the captions are all read.
			Assert.True(new AppConfigSettingHelper().GetAppConfigSettingContent());

			Assert.Equal(Path.Combine(setting.ApplicationPath, "Sample.config"), setting.ApplicationConfigurationFile);
			Assert.Equal("zh-tw", setting.LanguageCode);
			Assert.Equal("urn:sample:target", setting.EvneviaTargetNamespace);
			Assert.Equal("http://www.w3.org/2001/XMLSchema", setting.W3CXsdNamespaceUri);
			// The log4net.xml copied beside the config defines this appender, so finding it shows
			// log4net was configured from that file.
			Assert.Contains(log4net.LogManager.GetRepository().GetAppenders(), a => a.Name == "SampleMemoryAppender");
			// captions.xml holds three caption rows.
			Assert.Equal(3, setting.LanguageCaptionDataTable.Rows.Count);
			// The table comes back without a parent DataSet.
			Assert.Null(setting.LanguageCaptionDataTable.DataSet);
		}

		[Fact]
		public void MissingColumnInAppConfigIsReportedAsReadError()
		{
			PrepareApplication("NoXsdUri.config");

			// A config without the W3CXsdNamespaceUri column fails with this message prefix and
			// the column's name.
			ArgumentException e = Assert.Throws<ArgumentException>(() => new AppConfigSettingHelper().GetAppConfigSettingContent());
			Assert.StartsWith("Error in reading application configuration file", e.Message);
			Assert.Contains("W3CXsdNamespaceUri", e.Message);
		}

		[Fact]
		public void AppConfigWithoutAppconfigTableThrows()
		{
			AppConfigSetting setting = PrepareApplication("Sample.config");
			// The file still parses as a DataSet but has no appconfig table.
			File.WriteAllText(Path.Combine(setting.ApplicationPath, "Sample.config"), "<AppConfigDS><other><A>1</A></other></AppConfigDS>");

			Assert.Throws<ArgumentNullException>(() => new AppConfigSettingHelper().GetAppConfigSettingContent());
		}

		[Fact]
		public void FormattedXmlReadsBackWithRowsInAddedStateAndEmptyTablesKept()
		{
			string file = Path.Combine(TestFolder.Create(), "profile.config");
			DataSet ds = DataSetFromToXML.GetDataSetFromXML(TestFolder.Data("Config", "Sample.config"));
			// An empty table is added to check that tables without rows survive the round trip.
			ds.Tables.Add("WmsAdminUserLoginProfile").Columns.Add("ProfileName");
			DataSetFromToXML.PerformWriteDSToFormattedXML(ds, file, Encoding.UTF8, true);

			DataSet back = DataSetFromToXML.GetDataSetFromXML(file);

			// A line break followed by two-space indentation shows the output is formatted, not
			// written on one line.
			Assert.Contains(Environment.NewLine + "  <", File.ReadAllText(file));
			Assert.True(back.Tables.Contains("WmsAdminUserLoginProfile"));
			DataTable dt = back.Tables["appconfig"];
			// The first appconfig row holds the same language code that the settings test reads.
			Assert.Equal("zh-tw", dt.Rows[0]["LangCode"]);
			// The 029 helpers delete a table's rows from the last one, which removes Added rows at once.
			Assert.Equal(DataRowState.Added, dt.Rows[0].RowState);
		}

		[Fact]
		public void RemovingEveryLoginProfileIsSavedToTheFile()
		{
			// A settings file with one saved profile of each admin program, as the programs write them.
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			// The admin helpers read and write this file directly, so the test points the shared
			// setting at a new file.
			setting.ApplicationConfigurationFile = Path.Combine(TestFolder.Create(), "Admin.config");
			string profile = "<LastUsedFlag>true</LastUsedFlag><ProfileName>Office</ProfileName><ServerChannel>tcp</ServerChannel>"
				+ "<CommunicationFormatter>binary</CommunicationFormatter><ServerName>localhost</ServerName><PortNumber>4604</PortNumber>"
				+ "<LoginName>admin</LoginName><LoginPassword />";
			// One profile for each of the Sdct, Webt and Wms admin programs, in the same file.
			File.WriteAllText(setting.ApplicationConfigurationFile, "<AppConfigDS><SdctAdminUserLoginProfile>" + profile + "</SdctAdminUserLoginProfile>"
				+ "<WebtAdminUserLoginProfile>" + profile + "</WebtAdminUserLoginProfile>"
				+ "<WmsAdminUserLoginProfile>" + profile + "</WmsAdminUserLoginProfile></AppConfigDS>");

			// Each program is handled in turn: load its profiles, empty the list, write the file
			// back.
			Assert.True(SdctAdminAppConfigSettingVOHelper.GetSdctAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			SdctAdminAppProfileSetting.GetInstance().LoginProfileList.Clear();
			SdctAdminAppConfigSettingVOHelper.UpdateSdctAdminUserLoginProfileContent();
			Assert.True(WebtAdminAppConfigSettingVOHelper.GetWebtAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			WebtAdminAppProfileSetting.GetInstance().LoginProfileList.Clear();
			WebtAdminAppConfigSettingVOHelper.UpdateWebtAdminUserLoginProfileContent();
			Assert.True(WmsAdminAppConfigSettingVOHelper.GetWmsAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			WmsAdminAppProfileSetting.GetInstance().LoginProfileList.Clear();
			WmsAdminAppConfigSettingVOHelper.UpdateWmsAdminUserLoginProfileContent();

			Assert.True(SdctAdminAppConfigSettingVOHelper.GetSdctAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			// After the reload, a program with no saved profiles has a null list rather than an
			// empty one.
			Assert.Null(SdctAdminAppProfileSetting.GetInstance().LoginProfileList);
			Assert.True(WebtAdminAppConfigSettingVOHelper.GetWebtAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			Assert.Null(WebtAdminAppProfileSetting.GetInstance().LoginProfileList);
			Assert.True(WmsAdminAppConfigSettingVOHelper.GetWmsAdminAppConfigSetting(setting.ApplicationConfigurationFile));
			Assert.Null(WmsAdminAppProfileSetting.GetInstance().LoginProfileList);
		}
	}
}
