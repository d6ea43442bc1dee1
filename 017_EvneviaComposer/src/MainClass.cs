/*
 * Entry point that lets only one copy run. If another process with the same name exists, it
 * restores, focuses and maximizes that process's main window and exits. Otherwise it shows a
 * disclaimer form. Only when the disclaimer was accepted does it run the composer form. The
 * disclaimer's Closing handler records acceptance in a static flag, which is read after the
 * disclaimer's message loop ends.
 */
using System;
using System.Diagnostics;
using System.Media;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

using EvneviaDisclaimer;

namespace Evnevia.Composer
{
  public class MainClass
	{
    public MainClass()
    {
    }

		private static bool IsAccept = false;

		[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		static extern bool SetForegroundWindow(IntPtr handle);

		[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
		static extern bool ShowWindow(IntPtr handle, int nCmd);

    [STAThread]
    private static void Main() 
    {
      Process instance = GetRunningInstance(Process.GetCurrentProcess().ProcessName);
      if (instance != null)
      {
        IntPtr mainWindowHandle = instance.MainWindowHandle;
        // A zero handle means the other process has no main window to bring forward, so only the
        // exit below happens.
        if (IntPtr.Zero.Equals(mainWindowHandle) == false)
        {
          // Win32 show-command 9 restores a minimized window before it is focused, and 3 then
          // maximizes it.
          ShowWindow(mainWindowHandle, 9);
          SetForegroundWindow(mainWindowHandle);
          ShowWindow(mainWindowHandle, 3);
        }
        Application.ExitThread();
      }
      else
      {
        Application.EnableVisualStyles();
        Application.DoEvents();
        
        Disclaimer _oDisclaimer = new Disclaimer();

        _oDisclaimer.Closing += new CancelEventHandler(diss_Closing);
        // Run blocks until the disclaimer closes, and diss_Closing sets IsAccept during that
        // close, so the check below sees the final answer.
        Application.Run(_oDisclaimer);
        _oDisclaimer = null;
				

				if (IsAccept == true)
				{
					ComposerFORM _oCOWEditorForm = new ComposerFORM();		
					Application.Run(_oCOWEditorForm);		
				}
      }
    }
    /// <summary>
    /// Returns the first same-named process whose Id differs from the current one, or null when
    /// only this process is found.
    /// </summary>
    private static Process GetRunningInstance(string processName)
    {
      // Loop through the running processes with the same name 
      Process[] processes = Common.SystemHelper.ProcessTerminateTool.GetProcessesByName(processName); 
    
      foreach (Process process in processes) 
      { 
        // Ignore the current process 
        if (process.Id != Process.GetCurrentProcess().Id) 
        { 
          return process; 
        } 
      }
      return null;
    }

		/// <summary>
		/// This only ever sets the flag to true; it never cancels the close or clears an earlier
		/// acceptance.
		/// </summary>
		static private void diss_Closing(object sender, CancelEventArgs e) 
		{
			Disclaimer _oDisclaimer = (Disclaimer)sender;

			if (_oDisclaimer.IsAccepted == true )
			{
				IsAccept = true;
			}
		}

  }
}
