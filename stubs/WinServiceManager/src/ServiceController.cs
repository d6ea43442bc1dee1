// Stand-in for System.ServiceProcess.ServiceController, which asks the Windows service control
// manager (Mono has none): the services of the service table (ServiceTable.cs), each run by
// mono-service. A service runs while the process whose id its lock file holds is alive; Stop sends
// that process SIGTERM (mono-service then runs the service's OnStop, deletes the lock file and ends);
// Start launches mono-service again on the service's executable and lock file, clearing a lock file
// that a killed service left behind.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace System.ServiceProcess
{
	/// <summary>The states of a service, with the service control manager's values.</summary>
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		StopPending = 3,
		Running = 4
	}

	public class ServiceController : Component
	{
		private const int SIGTERM = 15;
		private const string MonoService = "mono-service";

		private readonly string name;

		public ServiceController(string name)
		{
			this.name = name;
		}

		/// <summary>Every service the table knows.</summary>
		public static ServiceController[] GetServices()
		{
			List<ServiceController> services = new List<ServiceController>();
			foreach (ServiceEntry entry in ServiceTable.Read())
				services.Add(new ServiceController(entry.Name));
			return services.ToArray();
		}

		/// <summary>The service's name as the table writes it.</summary>
		public string ServiceName
		{
			get
			{
				ServiceEntry entry = ServiceTable.Find(name);
				return entry != null ? entry.Name : name;
			}
		}

		/// <summary>
		/// Running while the lock file's process runs; StopPending while mono-service, its lock file
		/// gone, is still ending (or, briefly, not yet writing it); else Stopped.
		/// </summary>
		public ServiceControllerStatus Status
		{
			get
			{
				ServiceEntry entry = Entry();
				if (LockFileProcess(entry) > 0)
					return ServiceControllerStatus.Running;
				if (ServiceProcesses(entry).Count > 0)
					return ServiceControllerStatus.StopPending;
				return ServiceControllerStatus.Stopped;
			}
		}

		/// <summary>Launches mono-service on the service's executable, in its folder, with its lock file.</summary>
		public void Start()
		{
			ServiceEntry entry = Entry();
			// mono-service refuses to start while its lock file exists; one whose process has ended
			// (a service killed rather than stopped) is left over and goes.
			if (File.Exists(entry.LockFile) && Status == ServiceControllerStatus.Stopped)
				File.Delete(entry.LockFile);

			ProcessStartInfo start = new ProcessStartInfo(MonoService,
				string.Format("-l:{0} -d:{1} {2}", entry.LockFile, Path.GetDirectoryName(entry.ExePath), Path.GetFileName(entry.ExePath)));
			start.UseShellExecute = false;
			if (string.IsNullOrEmpty(start.EnvironmentVariables["MONO_IOMAP"]))
				start.EnvironmentVariables["MONO_IOMAP"] = "all";

			// mono-service sends the service to the background and returns at once.
			using (Process process = Process.Start(start))
			{
				process.WaitForExit();
				if (process.ExitCode != 0)
					throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", name));
			}
		}

		/// <summary>Sends SIGTERM to the lock file's process.</summary>
		public void Stop()
		{
			int pid = LockFileProcess(Entry());
			if (pid <= 0 || kill(pid, SIGTERM) != 0)
				throw new InvalidOperationException(string.Format("Cannot stop {0} service on computer '.'.", name));
		}

		public void WaitForStatus(ServiceControllerStatus desiredStatus)
		{
			WaitForStatus(desiredStatus, TimeSpan.MaxValue);
		}

		/// <summary>Polls the status every 250 ms; throws TimeoutException when the time is up.</summary>
		public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
		{
			DateTime start = DateTime.UtcNow;
			while (Status != desiredStatus)
			{
				if (timeout != TimeSpan.MaxValue && DateTime.UtcNow - start > timeout)
					throw new System.TimeoutException("Time out has expired and the operation has not been completed.");
				Thread.Sleep(250);
			}
		}

		private ServiceEntry Entry()
		{
			ServiceEntry entry = ServiceTable.Find(name);
			if (entry == null)
				throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", name));
			return entry;
		}

		/// <summary>The id in the lock file when that process is mono-service and alive, else 0.</summary>
		private static int LockFileProcess(ServiceEntry entry)
		{
			int pid;
			try
			{
				if (!File.Exists(entry.LockFile) || !int.TryParse(File.ReadAllText(entry.LockFile).Trim(), out pid))
					return 0;
			}
			catch (IOException)
			{
				return 0;
			}
			string[] args = CommandLine(pid);
			return args != null && Array.Exists(args, a => a.EndsWith("mono-service.exe")) ? pid : 0;
		}

		/// <summary>The ids of the mono-service processes running with the service's lock file.</summary>
		private static List<int> ServiceProcesses(ServiceEntry entry)
		{
			List<int> pids = new List<int>();
			string lockArg = "-l:" + entry.LockFile;
			foreach (string dir in Directory.GetDirectories("/proc"))
			{
				int pid;
				if (!int.TryParse(Path.GetFileName(dir), out pid))
					continue;
				string[] args = CommandLine(pid);
				if (args != null && Array.Exists(args, a => a.EndsWith("mono-service.exe")) && Array.IndexOf(args, lockArg) >= 0)
					pids.Add(pid);
			}
			return pids;
		}

		/// <summary>The arguments of a live process, or null when it has ended.</summary>
		private static string[] CommandLine(int pid)
		{
			try
			{
				return File.ReadAllText("/proc/" + pid + "/cmdline").Split('\0');
			}
			catch (IOException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
		}

		[DllImport("libc", SetLastError = true)]
		private static extern int kill(int pid, int sig);
	}
}
