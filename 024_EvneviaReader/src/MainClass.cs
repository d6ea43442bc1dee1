/*
 * Enforces a single running instance of the reader, then shows a disclaimer and opens the main
 * reader form only if the disclaimer was accepted. When another process with the same name is
 * found, its main window is restored, brought to the front and maximized, and this process starts
 * no window of its own. Otherwise the disclaimer and the main form each run in their own modal
 * message loop, one after the other. The static IsAccept flag carries the disclaimer's answer from
 * its Closing handler to the code after the first loop ends.
 */
using System;
using System.Runtime.InteropServices;

namespace Evnevia.Reader
{
    public class MainClass
    {
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetForegroundWindow(IntPtr handle);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ShowWindow(IntPtr handle, int nCmd);

        [STAThread]
        static void Main()
        {
            //Only allow one instance to run, else switch to the instance running before.
            System.Diagnostics.Process runningInstance = GetRunningInstance(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            if (runningInstance != null)
            {
                // A process that has not created a main window reports IntPtr.Zero here, so the
                // window calls are skipped and this instance simply ends.
                IntPtr handle = runningInstance.MainWindowHandle;
                if (!System.IntPtr.Zero.Equals(handle))
                {
                    // Win32 ShowWindow command 9 is SW_RESTORE, which un-minimizes the window
                    // before it is focused; the later command 3 is SW_SHOWMAXIMIZED.
                    ShowWindow(handle, 9);
                    SetForegroundWindow(handle);
                    ShowWindow(handle, 3);
                }

                System.Windows.Forms.Application.ExitThread();
            }
            else
            {
                System.Windows.Forms.Application.EnableVisualStyles();
                System.Windows.Forms.Application.DoEvents();
                EvneviaDisclaimer.Disclaimer diss = new EvneviaDisclaimer.Disclaimer();
                diss.Closing += new System.ComponentModel.CancelEventHandler(diss_Closing);
                // Application.Run blocks until the disclaimer closes, so IsAccept has been set by
                // diss_Closing before it is read below.
                System.Windows.Forms.Application.Run(diss);
                diss = null;
                // The main form runs only after an accepted disclaimer; if it was declined, Main
                // returns and the process ends.
                if (IsAccept)
                {
                    ReaderFORM frmMain = new ReaderFORM();
                    System.Windows.Forms.Application.Run(frmMain);
                }
            }
        }

        /// <summary>
        /// Returns the first process from the by-name lookup whose Id differs from this process, or
        /// null when the current process is the only one.
        /// </summary>
        private static System.Diagnostics.Process GetRunningInstance(string processName)
        {
            System.Diagnostics.Process[] processes = Common.SystemHelper.ProcessTerminateTool.GetProcessesByName(processName);
            //Loop through the running processes in with the same name
            foreach (System.Diagnostics.Process process in processes)
            {
                //Ignore the current process
                if (process.Id != System.Diagnostics.Process.GetCurrentProcess().Id)
                    return process;
            }

            //No other running instance found
            return null;
        }

        /// <summary>
        /// Starts false and is only ever set to true, so closing the disclaimer without accepting
        /// leaves the main form unopened.
        /// </summary>
        private static bool IsAccept = false;
        private static void diss_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EvneviaDisclaimer.Disclaimer diss = (EvneviaDisclaimer.Disclaimer)sender;
            if (diss.IsAccepted)
                IsAccept = true;
        }
    }
}
