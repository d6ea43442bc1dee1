// Starts the SDCT and WEBT folder monitors of 023 as the SDCT and WEBT services (not part of this
// repository) would, the way WMSSVC starts its WmsFolderMonitor: loads the settings, creates the monitors,
// lets them run until Enter is pressed, then deactivates them.
// SDCT: the settings of an SDCT config (sample/sdct/Evnevia.SDCT.config) through SdctAppConfigSettingVOHelper;
// one SdctFolderMonitor a conversion profile. WEBT: 029 has no loader for the WEBT service's settings, so
// WebtAppConfigSetting is filled here with the values the WEBT code reads: folders under /tmp/evnevia-webt,
// the SDCT config's schema folder, logger database and SMTP server, e-mail lists, EDMS reference and the EDMS
// library (the stand-in stubs/EdmsRegistration, installed in /tmp/evnevia-webt/Edms); one WebtFolderMonitor
// a monitor folder.
// Build and run (from the root of the checkout, after building 023 and stubs/EdmsRegistration):
//   b=023_EvneviaFolderMonitorManager/bin/Debug; mcs -out:$b/folder-monitors.exe -r:$b/Evnevia.FolderMonitorManager.dll \
//     -r:$b/Evnevia.ValueObjects.dll -r:$b/Evnevia.AppSettingConfiguration.dll sample/folder-monitors.cs
//   mkdir -p /tmp/evnevia-sdct /tmp/evnevia-webt/Edms $b/Log; cp -r sample/schemas sample/conversion/Order-Lines.cnv /tmp/evnevia-sdct/
//   cp stubs/EdmsRegistration/bin/Debug/EdmsRegistration.dll /tmp/evnevia-webt/Edms/
//   [ -s $b/Log/LoggerDB.db ] || sqlite3 $b/Log/LoggerDB.db < $b/LoggerDb.sql
//   MONO_IOMAP=all mono $b/folder-monitors.exe sample/sdct/Evnevia.SDCT.config
using System;
using System.Collections;
using System.IO;
using Evnevia.AppSettingConfiguration;
using Evnevia.FolderMonitorManager;
using Evnevia.ValueObjects.SdctConfigurationVO;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WebtConfigurationVO;

class FolderMonitors
{
	const string WebtBase = "/tmp/evnevia-webt";

	static void Main(string[] args)
	{
		AppConfigSetting app = AppConfigSetting.GetInstance();
		app.ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
		app.ApplicationConfigurationFile = Path.GetFullPath(args[0]);
		if (!new AppConfigSettingHelper().GetAppConfigSettingContent() || !SdctAppConfigSettingVOHelper.GetSdctAppConfigSetting(app.ApplicationConfigurationFile))
			throw new ArgumentException("Cannot read the settings " + args[0]);
		SdctAppConfigSettingVOHelper.ValidateSdctConfigurationSetting();
		SdctAppConfigSetting sdct = SdctAppConfigSetting.GetInstance();

		SdctConfigVO sdctConfig = sdct.SdctConfigInstance;
		WebtConfigVO cfg = new WebtConfigVO { EvneviaSchemaFolder = sdctConfig.EvneviaSchemaFolder, ProcessBackupFolder = WebtBase + "/Backup",
			ProcessErrorFolder = WebtBase + "/Error", RawEvneviaMessageBackupFolder = WebtBase + "/RawMessageBackup", WebtEnableBackup = true,
			IterationThreadWaitMinute = sdctConfig.IterationThreadWaitMinute, IterationCounter = sdctConfig.IterationCounter,
			LoggerDb = sdctConfig.LoggerDb, LoggerDbAccessLayer = sdctConfig.LoggerDbAccessLayer, NotificationSenderEmail = "webt@evnevia.test",
			NotificationSMTPServer = sdctConfig.NotificationSMTPServer, NotificationSMTPPort = sdctConfig.NotificationSMTPPort,
			EdmsAssemblyName = WebtBase + "/Edms/EdmsRegistration.dll", EdmsClassName = "EdmsRegister", EdmsInvokeMethod = "Register",
			EdmsRegisterResultProperty = "RegisterResult", EdmsRegisterErrorContentProperty = "RegisterErrors" };
		WebtAppConfigSetting webt = WebtAppConfigSetting.GetInstance();
		webt.WebtConfigInstance = cfg;

		WebtFolderSettingVO folder = new WebtFolderSettingVO { FolderName = WebtBase + "/Incoming", EffectiveFrom = DateTime.MinValue, EffectiveTo = DateTime.MaxValue, MonitorFlag = true };
		webt.AddMonitorFolderInfo(folder);
		webt.AddOrganizationEmailInfo(new WebtOrganizationEmailVO { EmailAddress = "*@localhost" });
		webt.AddPredefinedSubjectOfficerEmailInfo(new WebtPredefinedSubjectOfficerEmailVO { EmailAddress = "subject.officer@evnevia.test" });
		webt.AddEmdsReferenceMappingInfo(new WebtEdmsReferenceMapperVO { ProjectID = "PRJ-001", DomainID = "Order", EdmsDocumentName = "Order", EdmsFileReference = "PRJ-001/Orders",
			EdmsDocStatus = new WebtEdmsDocumentStatusVO { EdmsStatusCode = "R", EdmsStatusDescription = "Received" },
			EdmsDocIOType = new WebtEdmsIOTypeVO { IOTypeCode = "I", IOTypeDescription = "Incoming" },
			EdmsDocCategory = new WebtEdmsCategoryVO { CategoryCode = "ORD", CategoryDescription = "Order" },
			EdmsDocSource = new WebtEdmsSourceVO { SourceCode = "EVN", SourceDescription = "Evnevia message" } });

		ArrayList monitors = new ArrayList();
		foreach (SdctConversionProfileVO profile in sdct.SdctConversionProfileList)
			monitors.Add(new SdctFolderMonitor(profile));
		foreach (WebtFolderSettingVO monitorFolder in webt.WebtMonitorFolderList)
		{
			Directory.CreateDirectory(monitorFolder.FolderName);
			monitors.Add(new WebtFolderMonitor(monitorFolder));
		}
		Console.WriteLine("Monitoring {0} and {1}; press Enter to stop.", ((SdctConversionProfileVO)sdct.SdctConversionProfileList[0]).SourceFolder, folder.FolderName);
		Console.ReadLine();
		foreach (AbstractFolderMonitor monitor in monitors)
			monitor.Deactivate();
	}
}
