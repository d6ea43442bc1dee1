// Stand-in for System.Management's WMI object access (Mono has no WMI) as the suite asks it: the
// Win32_Service object keyed by Name, whose PathName is the service's executable in the service
// table of the service manager stand-in (ServiceTable.cs). Like WMI, the object is looked up when a
// property is first read; a service the table doesn't know reads as "Not found".
using System;
using System.ServiceProcess;
using System.Text;

namespace System.Management
{
	/// <summary>A WMI object path, such as Win32_Service.Name='Evnevia.WMSSVC'.</summary>
	public class ManagementPath
	{
		private readonly string path;

		public ManagementPath(string path)
		{
			this.path = path;
		}

		/// <summary>Splits Class.Key='value' (or "value"), undoing the backslash escapes of the value.</summary>
		internal void Parse(out string className, out string keyName, out string keyValue)
		{
			int dot = path.IndexOf('.');
			int eq = path.IndexOf('=', dot + 1);
			if (dot <= 0 || eq < 0 || eq + 2 > path.Length || (path[eq + 1] != '\'' && path[eq + 1] != '"'))
				throw new ArgumentException("Invalid object path: " + path);

			className = path.Substring(0, dot);
			keyName = path.Substring(dot + 1, eq - dot - 1);
			char quote = path[eq + 1];
			StringBuilder value = new StringBuilder();
			int i = eq + 2;
			for (; i < path.Length && path[i] != quote; i++)
			{
				if (path[i] == '\\' && i + 1 < path.Length)
					i++;
				value.Append(path[i]);
			}
			if (i != path.Length - 1)
				throw new ArgumentException("Invalid object path: " + path);
			keyValue = value.ToString();
		}
	}

	/// <summary>A Win32_Service object: its PathName.</summary>
	public class ManagementObject
	{
		private readonly ManagementPath path;

		public ManagementObject(ManagementPath path)
		{
			this.path = path;
		}

		public object this[string propertyName]
		{
			get
			{
				string className, keyName, keyValue;
				path.Parse(out className, out keyName, out keyValue);
				if (!string.Equals(className, "Win32_Service", StringComparison.OrdinalIgnoreCase) ||
					!string.Equals(keyName, "Name", StringComparison.OrdinalIgnoreCase))
					throw new NotSupportedException("Only Win32_Service objects keyed by Name are known here: " + className);

				ServiceEntry entry = ServiceTable.Find(keyValue);
				if (entry == null)
					throw new InvalidOperationException("Not found");

				if (string.Equals(propertyName, "PathName", StringComparison.OrdinalIgnoreCase))
					return entry.ExePath;
				throw new InvalidOperationException("Not found: " + propertyName);
			}
		}
	}
}
