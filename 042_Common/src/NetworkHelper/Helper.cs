/*
 * Defines a sequential-layout struct of three native pointers for interop marshalling, and a
 * managed counterpart holding the same three fields as strings.
 */
namespace Common.NetworkHelper
{
	using System;
	using System.Runtime.InteropServices;
	using System.Net.NetworkInformation;


	[StructLayout(LayoutKind.Sequential)]
	internal struct _REMOTE_NAME_INFO
	{
		public IntPtr lpUniversalName;
		public IntPtr lpConnectionName;
		public IntPtr lpRemainingPath;
	}
	public struct RemoteNameInfo
	{
		public string universalName;
		public string connectionName;
		public string remainingPath;
	}
}
