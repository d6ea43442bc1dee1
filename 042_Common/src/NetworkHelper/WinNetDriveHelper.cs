using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Common.NetworkHelper
{
	/// <summary>
	/// Use GetUniversialName api to convert network path.
	/// </summary>
	public class WinNetDriveHelper 
	{
        private WinNetDriveHelper() 
        {
        }

		#region Windows API and Structures

		private const int UNIVERSAL_NAME_INFO_LEVEL = 1;
		/// <summary>
		/// Level 2 asks for the REMOTE_NAME_INFO layout that _REMOTE_NAME_INFO mirrors.
		/// </summary>
		private const int REMOTE_NAME_INFO_LEVEL = 2;

		[DllImport("mpr.dll", EntryPoint = "WNetGetUniversalNameW", CharSet=CharSet.Unicode)]
		[return: MarshalAs(UnmanagedType.U4)]
		static extern int WNetGetUniversalNameW( String lpLocalPath, [MarshalAs(UnmanagedType.U4)] int dwInfoLevel, IntPtr lpBuffer, [MarshalAs(UnmanagedType.U4)] ref int lpBufferSize);

		/// <summary>
		/// This structure returns by the WNetGetUniversalNameW.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct _REMOTE_NAME_INFO
		{
			public IntPtr lpUniversalName;
			public IntPtr lpConnectionName;
			public IntPtr lpRemainingPath;
		}

		/// <summary>
		/// This structure contains convertion information.
		/// </summary>
		public struct RemoteNameInfo
		{
			public string universalName;
			public string connectionName;
			public string remainingPath;
		}

		/// <summary>
		/// The error code of the function call was ERROR_MORE_DATA, indicating that the buffer size is insufficient. In this case, the required buffer size is stored in the integer to which lpBufferSize points.
		/// </summary>
		private const int ERROR_MORE_DATA	= 234;
		
		/// <summary>
		/// The function call completed successfully.
		/// </summary>
		private const int NOERROR	= 0;

		#endregion Windows API and Structures
		
		
		/// <summary>
		/// Gets remote name from local path.
		/// </summary>
		/// <param name="localPath"></param>
		/// <returns></returns>
		public static RemoteNameInfo GetRemoteNameInfo(string localPath)
		{
			RemoteNameInfo remoteNameInfo = new RemoteNameInfo();
			IntPtr buffer = IntPtr.Zero; 

			_REMOTE_NAME_INFO remoteNameInfoBuffer;

			try
			{
				int bufferSize = 0; 
				// A first call with a tiny buffer size of zero is expected to fail with
				// ERROR_MORE_DATA and report the size needed in bufferSize.
				int result = WNetGetUniversalNameW(localPath, REMOTE_NAME_INFO_LEVEL, (IntPtr) IntPtr.Size, ref bufferSize); 
        
				if (result != ERROR_MORE_DATA) 
					throw new Win32Exception(); 
        
				// The returned strings live inside this same buffer, so they must be copied out
				// before it is freed.
				buffer = Marshal.AllocCoTaskMem(bufferSize); 
        
				result = WNetGetUniversalNameW(localPath, REMOTE_NAME_INFO_LEVEL, buffer, ref bufferSize); 
        
				if (result != NOERROR) 
					throw new Win32Exception(); 
        
				remoteNameInfoBuffer = (_REMOTE_NAME_INFO) Marshal.PtrToStructure(buffer, typeof(_REMOTE_NAME_INFO)); 
        
				// The W entry point returns Unicode strings; PtrToStringAuto reads them as Unicode
				// on Windows NT-based systems.
				remoteNameInfo.connectionName	=	Marshal.PtrToStringAuto(remoteNameInfoBuffer.lpConnectionName);
				remoteNameInfo.remainingPath	=	Marshal.PtrToStringAuto(remoteNameInfoBuffer.lpRemainingPath);
				remoteNameInfo.universalName	=	Marshal.PtrToStringAuto(remoteNameInfoBuffer.lpUniversalName);       

				return remoteNameInfo;       
			}
			finally
			{
				// FreeCoTaskMem is a no-op on IntPtr.Zero, so this is also valid when the
				// allocation never happened.
				Marshal.FreeCoTaskMem(buffer);
			}
		}


		/// <summary>
		/// Gets remote name from local path.
		/// </summary>
		/// <param name="mapDrivePath"></param>
		/// <returns></returns>
		public static string GetUniversialName(string mapDrivePath)
		{
			string uniName = string.Empty;

			try
			{
				uniName = GetRemoteNameInfo(mapDrivePath).universalName;
					
				return uniName;       
			}
			catch 
			{
				throw;
			}
		}
	}
}
