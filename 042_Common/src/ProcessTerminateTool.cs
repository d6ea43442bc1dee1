using System;
using System.Diagnostics;
using System.Collections;
using System.Runtime.InteropServices;
using Common.StringHelper;

namespace Common
{
	namespace SystemHelper
	{
		/// <summary>
		/// provides methods kill process or child process,or process tree
		/// </summary>
		public sealed class ProcessTerminateTool
		{
			#region structure definition
			/// <summary>
			/// This layout uses pointer-sized fields, so its size matches the native structure
			/// in both 32-bit and 64-bit processes.
			/// </summary>
			private struct PROCESS_BASIC_INFORMATION
			{
				public IntPtr ExitStatus;
				public IntPtr PebBaseAddress;
				public IntPtr AffinityMask;
				public IntPtr BasePriority;
				public IntPtr UniqueProcessId;
				public IntPtr InheritedFromUniqueProcessId;
				
				public int Size
				{
					get{ return (6 * IntPtr.Size);}
				}
			}
			#endregion

			#region enum variable definition
			private enum eDesiredAccess: int
			{
				DELETE = (0x00010000),
				READ_CONTROL = (0x00020000),
				WRITE_DAC = (0x00040000),
				WRITE_OWNER = (0x00080000),
				SYNCHRONIZE = (0x00100000),
				STANDARD_RIGHTS_ALL = (0x001F0000),

				PROCESS_TERMINATE = (0x0001),
				PROCESS_CREATE_THREAD = (0x0002),
				PROCESS_SET_SESSIONID = (0x0004),
				PROCESS_VM_OPERATION = (0x0008),
				PROCESS_VM_READ = (0x0010),
				PROCESS_VM_WRITE = (0x0020),
				PROCESS_DUP_HANDLE = (0x0040),
				PROCESS_CREATE_PROCESS = (0x0080),
				PROCESS_SET_QUOTA = (0x0100),
				PROCESS_SET_INFORMATION = (0x0200),
				PROCESS_QUERY_INFORMATION = (0x0400),
				PROCESS_ALL_ACCESS = (SYNCHRONIZE | 0xFFF)
			}

			private enum PROCESSINFOCLASS : int
			{
				ProcessBasicInformation,
				ProcessQuotaLimits,
				ProcessIoCounters,
				ProcessVmCounters,
				ProcessTimes,
				ProcessBasePriority,
				ProcessRaisePriority,
				ProcessDebugPort,
				ProcessExceptionPort,
				ProcessAccessToken,
				ProcessLdtInformation,
				ProcessLdtSize,
				ProcessDefaultHardErrorMode,
				ProcessIoPortHandlers,
				ProcessPooledUsageAndLimits,
				ProcessWorkingSetWatch,
				ProcessUserModeIOPL,
				ProcessEnableAlignmentFaultFixup,
				ProcessPriorityClass,
				ProcessWx86Information,
				ProcessHandleCount,
				ProcessAffinityMask,
    			ProcessPriorityBoost,
				MaxProcessInfoClass
			};
			#endregion

			#region Construct Function
			/// <summary>
			/// constructor
			/// </summary>
			private ProcessTerminateTool()
			{
			}
			#endregion //Construct Function

			#region DLL function
			[DllImport("KERNEL32.DLL",EntryPoint="OpenProcess")]
			private static extern int OpenProcess(eDesiredAccess dwDesiredAccess,bool bInheritHandle,int dwProcessId);

			[DllImport("KERNEL32.DLL",EntryPoint="CloseHandle")]
			private static extern int CloseHandle(int hObject);

			[DllImport("NTDLL.DLL",EntryPoint="NtQueryInformationProcess")]
			private static extern int NtQueryInformationProcess(int hProcess,PROCESSINFOCLASS pic,ref PROCESS_BASIC_INFORMATION pbi,int cb,ref int pSize);
			#endregion //DLL function

			#region methods
			/// <summary>
			/// Kill all child processes
			/// </summary>
			/// <param name="parentProcessID">the parent process's id</param>
			/// <param name="childProcessNameList">all child process's names to be killed</param>
			public static void KillAllChildProcessesByName(int parentProcessID, string[] childProcessNameList)
			{
				try
				{
					if(parentProcessID >0 && childProcessNameList != null && childProcessNameList.Length >0)
					{
						foreach(string strBuffer in childProcessNameList)
							KillAllChildProcessesByName(parentProcessID ,strBuffer);
					}
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// Kill all child processes
			/// </summary>
			/// <param name="parentProcessID">parent process to be terminated</param>
			/// <param name="childProcessName">child process to be terminated</param>
			public static void KillAllChildProcessesByName(int parentProcessID, string childProcessName)
			{
				try
				{
					if(parentProcessID >0 && !CheckNullEmptyString.IsNullEmptyString(childProcessName))
					{
						Process proc;
						// The child list is built first, so a process that exits before
						// GetProcessById makes it throw ArgumentException, and that process is skipped.
						foreach(int pid in GetChildProcessIds(parentProcessID))
						{
							try
							{
								proc = Process.GetProcessById(pid);
							}
							catch(ArgumentException)
							{
								continue;
							}
							try
							{
								if(string.Compare(proc.ProcessName.Trim(),childProcessName.Trim(),true)==0)
									proc.Kill();
							}
							finally
							{
								if(proc != null)
									proc.Dispose();
							}
						}
					}
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// Kill all child processes
			/// </summary>
			/// <param name="processToKillId">process Id</param>
			public static void KillAllChildProcesses(int processToKillId)
			{
				try
				{
					if(processToKillId >0)
					{
						Process proc;
						// Descendants are listed depth-first by GetChildProcessIds, so parents are
						// killed before their own children.
						foreach(int pid in GetChildProcessIds(processToKillId))
						{
							try
							{
								proc = Process.GetProcessById(pid);
							}
							catch(ArgumentException)
							{
								continue;
							}
							try
							{
								proc.Kill();
							}
							finally
							{
								if(proc != null)
									proc.Dispose();
							}
						}
					}
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// Kill all child processes
			/// </summary>
			/// <param name="processName">process Name</param>
			public static void KillAllChildProcesses(string processName)
			{
				if(!CheckNullEmptyString.IsNullEmptyString(processName))
				{
					Process[] procList = Process.GetProcessesByName(processName);
					if(procList !=null && procList.Length >0)
					{
						for(int i=0;i<procList.Length;i++)
						{
							using(Process proc = procList[i])
							{
								int intId = proc.Id;
								// Only the children are killed here; the named processes
								// themselves stay running.
								KillAllChildProcesses(proc.Id);
							}
						}
					}
				}
			}


			/// <summary>
			/// Obtain process's ID
			/// </summary>
			/// <param name="processName">Process Name</param>
			/// <returns>int, process's id </returns>
			public static int[] GetProcessIDFromName(string processName)
			{
				int[] intProId = null;
				if(!CheckNullEmptyString.IsNullEmptyString(processName))
				{
					Process[] procList = Process.GetProcessesByName(processName);
					if(procList !=null && procList.Length >0)
					{
						intProId =new int[procList.Length];
						for(int i=0;i<procList.Length;i++)
							intProId[i] = procList[i].Id;
					}
				}
				// Returns null, not an empty array, when the name is empty or no process matches.
				return intProId;
			}


			/// <summary>
			/// The processes of that name. Under Mono on Unix a managed program's process bears the
			/// runtime's name (mono-sgen) to others, so there the name is the first ".exe" file on its
			/// command line in /proc/&lt;pid&gt;/cmdline, without the extension.
			/// </summary>
			public static Process[] GetProcessesByName(string processName)
			{
				if(Environment.OSVersion.Platform != PlatformID.Unix)
					return Process.GetProcessesByName(processName);
				ArrayList procList = new ArrayList();
				foreach(Process proc in Process.GetProcesses())
				{
					try
					{
						foreach(string arg in System.IO.File.ReadAllText("/proc/" + proc.Id + "/cmdline").Split('\0'))
							if(arg.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
							{
								if(System.IO.Path.GetFileNameWithoutExtension(arg) == processName)
									procList.Add(proc);
								break;
							}
					}
					catch(System.IO.IOException)
					{
						// the process has ended meanwhile
					}
				}
				return (Process[])procList.ToArray(typeof(Process));
			}


			/// <summary>
			/// Kill process and its child process
			/// </summary>
			/// <param name="processName">process name</param>
			/// <remarks>kill all except the special</remarks>
			public static void KillProcessTree(string processName)
			{
				if(!CheckNullEmptyString.IsNullEmptyString(processName))
				{
					try
					{
						Process[] procList = Process.GetProcessesByName(processName);
						if(procList !=null && procList.Length >0)
						{
							for(int i=0;i<procList.Length;i++)
							{
								using(Process proc = procList[i])
								{
									int intId = proc.Id;
									// Children are killed before the parent while the parent ID is
									// still valid. This order keeps the tree intact during the
									// search.
									KillAllChildProcesses(proc.Id);
									proc.Kill();
								}
							}
						}
					}
					catch
					{
						throw;
					}
				}
			}

			/// <summary>
			/// Kill process and its child process
			/// </summary>
			/// <param name="processToKillId">process id</param>
			/// <remarks>kill all except the special</remarks>
			public static void KillProcessTree(int processToKillId)
			{
				try
				{
					if(processToKillId >0)
					{
						KillAllChildProcesses(processToKillId);
						using (Process proc = Process.GetProcessById(processToKillId))
						{
							try
							{
								proc.Kill();
							}
							catch
							{
								throw;
							}
						}
					}
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// Find out the parent process's ID
			/// </summary>
			/// <param name="processId">process's id</param>
			public static int GetParentProcessId(int processId)
			{
				int intParentProcId = 0;
				// Where there is no kernel32 (Mono on Linux) the parent is the second field after the
				// bracketed name in /proc/<pid>/stat; a process that is gone reports 0.
				if(Environment.OSVersion.Platform == PlatformID.Unix)
				{
					try
					{
						string stat = System.IO.File.ReadAllText("/proc/" + processId + "/stat");
						return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
					}
					catch(System.IO.IOException)
					{
						return intParentProcId;
					}
				}
				// Without PROCESS_QUERY_INFORMATION access, OpenProcess returns 0 and the parent
				// is reported as 0.
				int hWnd = OpenProcess(eDesiredAccess.PROCESS_QUERY_INFORMATION,false,processId);
				if(hWnd !=0)
				{
					try
					{
						PROCESS_BASIC_INFORMATION pbi = new PROCESS_BASIC_INFORMATION();
						int pSize = 0;
						// Only a status of -1 is treated as failure; other non-zero failure
						// statuses still read the zeroed structure, giving a parent ID of 0.
						if(-1 != NtQueryInformationProcess(hWnd,PROCESSINFOCLASS.ProcessBasicInformation,ref pbi,pbi.Size,ref pSize))
						{
							intParentProcId = pbi.InheritedFromUniqueProcessId.ToInt32();
						}
					}
					finally
					{
						CloseHandle(hWnd);
					}
				}
				return intParentProcId;
			}


			/// <summary>
			/// Obtain all child process's ID
			/// </summary>
			/// <param name="parentProcessId">parent process's id</param>
			public static int[] GetChildProcessIds(int parentProcessId)
			{
				// Scans every process and queries each one's parent, then recurses on each match.
				// The cost grows with process count times tree depth. A reused parent ID can pull
				// in unrelated processes.
				ArrayList childProcessIds = new ArrayList();
				foreach(Process proc in Process.GetProcesses())
				{
					int intId = proc.Id;
					proc.Dispose();
					if(parentProcessId == GetParentProcessId(intId))
					{
						childProcessIds.Add(intId);
						childProcessIds.AddRange(GetChildProcessIds(intId));
					}
				}
				return (int[])childProcessIds.ToArray(typeof(int));
			}
			#endregion //methods
		}
	}
}
