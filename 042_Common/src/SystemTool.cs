using System;
using System.Security.Principal;
using System.Diagnostics;
using Common.LoggerHelper;
using Common.StringHelper;

namespace Common
{
	namespace SystemHelper
	{
		/// <summary>
		/// provides some place to operate system information and system level method
		/// </summary>
		[Serializable()]
		public class SystemTool
		{
			#region constructor
			/// <summary>
			/// constructor
			/// </summary>
			private SystemTool()
			{
			}
			#endregion

			#region Logger module
			private static log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);
			#endregion
		
			#region methods
			/// <summary>
			/// Get operation system environment variable
			/// </summary>
			/// <param name="strEnv">Environment variable</param>
			/// <returns>value of environment variable</returns>
			public static string GetEnvVariable(string strEnv)
			{
				try
				{
					// Returns null for an unset variable; only an exception gives an empty string.
					return Environment.GetEnvironmentVariable(strEnv);
				}
				catch
				{
					return string.Empty;
				}
			}

			/// <summary>
			/// get current Window AD user Login Name
			/// </summary>
			/// <returns>user login name</returns>
			public static string GetWinUserLoginName()
			{
				try
				{
					return WindowsIdentity.GetCurrent().Name.Substring(WindowsIdentity.GetCurrent().Name.LastIndexOf("\\")+1);
				}
				catch
				{
					return string.Empty;
				}
			}

			
			#region Process operation
			/// <summary>
			/// Gentle kill process
			/// </summary>
			/// <param name="processToKillId">Process Id:must >0</param>
			/// <param name="gentle">false:kill by force</param>
			public static void KillProcess(int processToKillId,bool gentle)
			{
				try
				{
					if(processToKillId>0)
					{
						using (Process proc = Process.GetProcessById(processToKillId))
						{
							if (gentle)
							{
								try 
								{
									// CloseMainWindow only posts a close request; Kill follows at
									// once regardless, so "gentle" gives no wait for a clean exit.
									proc.CloseMainWindow();
								} 
								catch {}
							}
							proc.Kill();
						}
					}
				}
				catch
				{
					throw;
				}
			}


			/// <summary>
			/// Kill process
			/// </summary>
			/// <param name="procName">process name</param>
			/// <param name="gentle">false:kill by force</param>
			/// <returns>true or false</returns>
			public static bool KillProcess(string procName,bool gentle)
			{
				try
				{
					bool blnReturn = true;

					if(!CheckNullEmptyString.IsNullEmptyString(procName))
					{
						Process[] processList = Process.GetProcesses();
						if(processList !=null && processList.Length>0)
						{
							// Every matching process is killed. The return value is true even when
							// none matched and false only for an empty name or empty process list.
							foreach (Process proc in processList)
							{
								string strTmp = proc.ProcessName;
								if(string.Compare(strTmp.Trim(),procName.Trim(),true)==0)
								{
									if (gentle)
									{
										try 
										{
											proc.CloseMainWindow();
										} 
										catch {}
									}

									proc.Kill();
								}
							}
						}
						else
							blnReturn = false;
					}
					else
						blnReturn = false;

					return blnReturn;
				}
				catch (Exception Err)
				{
					LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Err.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
					throw;
				}
			}

			/// <summary>
			/// Formulate/execute shell command
			/// </summary>
			/// <param name="cmd">command to execute</param>
			/// <param name="args">command's parameter config</param>
			/// <param name="windowStyle">position of window</param>
			/// <param name="useShellExecute">method to open process</param>
			/// <returns>true or false</returns>
			public static bool ExecuteShellCmd(string cmd, string[] args, ProcessWindowStyle windowStyle
				, bool useShellExecute)
			{
				try
				{
					bool blnReturn = true;
					System.Text.StringBuilder sbText = new System.Text.StringBuilder(255);
					if(args !=null && args.Length>0)
					{
						int i = 0;
						for(;i<=args.Length-1;i++)
							sbText.AppendFormat(" {0}",args[i]);
					}
					// The Process object is neither disposed nor awaited. The return value only
					// reports whether Start launched something.
					System.Diagnostics.Process p = new System.Diagnostics.Process();
					p.StartInfo.WindowStyle = windowStyle;
					p.StartInfo.UseShellExecute = useShellExecute;
					p.StartInfo.FileName = cmd;
					if(sbText.Length >0)
						p.StartInfo.Arguments = sbText.ToString();
					blnReturn =p.Start();
					return blnReturn;
				}
				catch (Exception Err)
				{
					LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, Err.Message, System.Reflection.MethodInfo.GetCurrentMethod().Name);
					throw;
				}
			}
			#endregion
			#endregion
		}
	}
}
