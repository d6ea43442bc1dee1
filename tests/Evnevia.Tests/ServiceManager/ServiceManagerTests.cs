/*
 * Runs the WMSSVC program under mono-service and drives it through a remote WMSCOMM object,
 * judging each effect from the service's log file and lock file. The constructor builds a fresh
 * folder tree, copies the built service files in and writes a tab-separated service table. It
 * points SERVICE_TABLE at that table before creating the host and the comm object. Dispose kills
 * the process the lock file names and restores the variable. Tests poll the log, since the service
 * starts on its own time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Evnevia.Remote.WmsComm;
using Evnevia.Tests.WmsComm;
using Evnevia.WinSvrConfiguration;
using Xunit;

namespace Evnevia.Tests.ServiceManager
{
	/// <summary>
	/// Evnevia.WMSSVC and Evnevia.WMSCOMM as built, installed in the service manager stand-in's table
	/// (SERVICE_TABLE) as run.sh installs them, and run under mono-service; WMSSVC is reached as the
	/// monitor reaches it, through 025 in the WMSCOMM host.
	/// </summary>
	public class ServiceManagerTests : IDisposable
	{
		private const string WmsSvc = "Evnevia.WMSSVC";
		private const string StartMsg = "Wms service starts at";

		private readonly string baseDir = TestFolder.Create();
		/// <summary>
		/// Read once at construction so Dispose can put it back; if it was unset this is null, and
		/// setting null removes the variable again.
		/// </summary>
		private readonly string serviceTable = Environment.GetEnvironmentVariable("SERVICE_TABLE");
		private readonly string svcFolder;
		private readonly string svcLock;
		private readonly WmsCommHost host;
		private readonly IRemoteWmsComm comm;

		public ServiceManagerTests()
		{
			svcFolder = WmsCommHost.WmsSvcFolder(baseDir);
			foreach (string dir in new[] { "schemas", "Backup", "Error", "IncomingEmailBackup", "RawMessageBackup" })
				Directory.CreateDirectory(Path.Combine(baseDir, dir));
			svcLock = Path.Combine(baseDir, "wmssvc.lock");
			string built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../035_EvneviaWMSSVC/bin/Debug"));
			// Files already in the service folder are skipped, since File.Copy without overwrite
			// would throw on them.
			foreach (string file in Directory.GetFiles(built).Where(f => !File.Exists(Path.Combine(svcFolder, Path.GetFileName(f)))))
				File.Copy(file, Path.Combine(svcFolder, Path.GetFileName(file)));

			string table = Path.Combine(baseDir, "services");
			// One line for each service: name, program path and lock-file path, joined by tabs.
			File.WriteAllLines(table, new[] {
				string.Join("\t", WmsSvc, Path.Combine(svcFolder, "Evnevia.WMSSVC.exe"), svcLock),
				string.Join("\t", "Evnevia.WMSCOMM", Path.Combine(baseDir, "wmscomm", "Evnevia.WmsComm.exe"), Path.Combine(baseDir, "wmscomm.lock")) });
			Environment.SetEnvironmentVariable("SERVICE_TABLE", table);

			host = new WmsCommHost(baseDir);
			comm = host.Get<IRemoteWmsCommFactory>("RemoteWmsCommFactory.rem").GetNewInstance();
		}

		public void Dispose()
		{
			int pid;
			// The lock file holds the process id of the running service; a missing or unparsable
			// file leaves nothing to kill.
			if (File.Exists(svcLock) && int.TryParse(File.ReadAllText(svcLock).Trim(), out pid))
			{
				// GetProcessById throws ArgumentException when no process has that id, as when the
				// service has already ended.
				try { Process.GetProcessById(pid).Kill(); }
				catch (ArgumentException) { }
			}
			comm.Dispose();
			host.Dispose();
			Environment.SetEnvironmentVariable("SERVICE_TABLE", serviceTable);
		}

		private string Log()
		{
			string log = Path.Combine(svcFolder, "Log", "Evnevia.WMSSVC.log");
			return File.Exists(log) ? File.ReadAllText(log) : string.Empty;
		}

		private void WaitForLog(string text, int count)
		{
			// Polls up to 100 times, 200 ms apart, about 20 seconds in all; Regex.Escape makes the
			// text match literally.
			for (int i = 0; i < 100 && Regex.Matches(Log(), Regex.Escape(text)).Count < count; i++)
				Thread.Sleep(200);
			// The count must match exactly: waiting for 2 also fails if a third start message has
			// been logged.
			Assert.Equal(count, Regex.Matches(Log(), Regex.Escape(text)).Count);
		}

		[Fact]
		public void RestartThroughWmsCommStopsAndStartsTheRunningWmsSvc()
		{
			// WaitForExit only waits for the mono-service command to return; the service being up
			// is judged from its log instead.
			Process.Start(new ProcessStartInfo("mono-service", "-l:" + svcLock + " -d:" + svcFolder + " Evnevia.WMSSVC.exe") { UseShellExecute = false }).WaitForExit();
			WaitForLog(StartMsg, 1);
			string firstPid = File.ReadAllText(svcLock);

			// The service manager names the program's folder, from which 030 takes the config name.
			WinSvrConfigSettingVO info = new WinSvrConfigSettingHelper().GetWinServicePathAndNameInfo(WmsSvc);
			Assert.Equal(svcFolder, info.SvrApplPath);
			Assert.Equal("Evnevia.WMSSVC.config", info.SvrApplConf);

			Assert.True(comm.ServiceIsStarted(WmsSvc));
			Assert.True(comm.RestartService(WmsSvc));

			Assert.Contains("Wms service is stopped at", Log());
			WaitForLog(StartMsg, 2);
			// A different id in the lock file shows that the restart ran a new process instead of
			// keeping the old one.
			Assert.NotEqual(firstPid, File.ReadAllText(svcLock));
		}

		[Fact]
		public void ServiceWhoseLockFileProcessEndedReadsStoppedAndStarts()
		{
			// A lock file left by a mono-service that was killed: its process is gone.
			Process ended = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false });
			ended.WaitForExit();
			// A short program that has already exited gives an id with no running process, as a
			// killed service would leave behind.
			File.WriteAllText(svcLock, ended.Id.ToString());

			Assert.True(comm.ServiceExist(WmsSvc));
			Assert.False(comm.ServiceIsStarted(WmsSvc));

			Assert.True(comm.StartService(WmsSvc));
			WaitForLog(StartMsg, 1);
		}
	}
}
