// Stand-in for the Windows service control manager's database of installed services: the services
// that run.sh starts under mono-service, one line each in a plain table,
//     name <TAB> executable path <TAB> lock file
// read from the file named by the SERVICE_TABLE environment variable, or else ~/.mono/services.
// A later line for the same name overrides an earlier one. The lock file is mono-service's -l:
// file, which holds the process id while the service runs.
using System;
using System.Collections.Generic;
using System.IO;

namespace System.ServiceProcess
{
	/// <summary>One installed service: its name, its executable and mono-service's lock file.</summary>
	internal sealed class ServiceEntry
	{
		public string Name;
		public string ExePath;
		public string LockFile;
	}

	internal static class ServiceTable
	{
		public const string FileVariable = "SERVICE_TABLE";

		/// <summary>The table file: $SERVICE_TABLE, or ~/.mono/services.</summary>
		public static string FileName
		{
			get
			{
				string file = Environment.GetEnvironmentVariable(FileVariable);
				if (!string.IsNullOrEmpty(file))
					return file;
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mono"), "services");
			}
		}

		/// <summary>Every service of the table, in the order first named; read anew on each call.</summary>
		public static List<ServiceEntry> Read()
		{
			List<ServiceEntry> entries = new List<ServiceEntry>();
			string file = FileName;
			if (!File.Exists(file))
				return entries;

			foreach (string line in File.ReadAllLines(file))
			{
				string[] fields = line.Split('\t');
				if (fields.Length < 3 || line.StartsWith("#") || fields[0].Trim().Length == 0)
					continue;

				ServiceEntry entry = new ServiceEntry();
				entry.Name = fields[0].Trim();
				entry.ExePath = fields[1].Trim();
				entry.LockFile = fields[2].Trim();

				int known = entries.FindIndex(e => string.Equals(e.Name, entry.Name, StringComparison.OrdinalIgnoreCase));
				if (known >= 0)
					entries[known] = entry;
				else
					entries.Add(entry);
			}
			return entries;
		}

		/// <summary>The service of that name (service names are not case-sensitive), or null.</summary>
		public static ServiceEntry Find(string name)
		{
			return Read().Find(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
