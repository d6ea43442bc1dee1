/*
 * Closes desktop windows whose titles contain any of a set of text fragments, by polling on a
 * background thread. ProceedKillForm() stops any earlier worker, then starts KillWinForm, which
 * every mSleepSecond seconds walks the top-level windows under the desktop. It filters them
 * through IsTopLevelWindow by title, visibility and owner, and sends a system close command to
 * each window whose lower-cased title contains a fragment. The caller and the worker share
 * mStartWork, mFormText, mKillFormType and mSleepSecond. StopProcess clears the flag so the loop
 * ends after its current sleep, and Dispose or a new ProceedKillForm() waits for the thread and
 * aborts it if the wait runs out.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using Common.ExceptionHelper;
using Common.LoggerHelper;

namespace KillWindowFormHelper
{
    /// <summary>
    /// Owns at most one worker thread at a time, held in mKillThread and replaced through
    /// CancelCurrentThreadTask.
    /// </summary>
    public class KillWinFormByName: IDisposable
    {
        /// <summary>
        /// By using P/Invoke to call API which is not available in .NET Framework Assembly
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string ClassName, string WindowName);

        [DllImport("user32.dll", EntryPoint = "DestroyWindow")]
        private static extern bool DestroyWindow(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr window, int message, int wparam, int lparam);

        [DllImport("user32", EntryPoint = "GetWindowTextLengthA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetWindowTextLength(int hwnd);

        [DllImport("user32", EntryPoint = "GetWindowTextA", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetWindowText(int hwnd, System.Text.StringBuilder lpString, int cch);

        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int IsWindowVisible(int hwnd);

        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetDesktopWindow();

        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        private static extern int GetWindow(int hwnd, int wCmd);

        /// <summary>
        /// Seconds slept before each scan; CancelCurrentThreadTask also uses it as the time it
        /// waits for the worker to end before aborting it.
        /// </summary>
        private int mSleepSecond = 2;
        private Thread mKillThread = null;
        private log4net.ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_CLOSE = 0xF060;
        private const int WM_CLOSE = 0x10;

        private const short GW_HWNDFIRST = 0;
        private const short GW_HWNDLAST = 1;
        private const short GW_HWNDNEXT = 2;
        private const short GW_HWNDPREV = 3;
        private const short GW_OWNER = 4;
        private const short GW_CHILD = 5;

        private KillFormType mKillFormType = KillFormType.AnyTopVisibleForm;
        private string[] mFormText;
        private bool disposedValue = false;
        /// <summary>
        /// Loop condition for the worker; StopProcess writes it on the caller's thread, and the
        /// worker reads it before and after each sleep.
        /// </summary>
        private bool mStartWork = false;
        /// <summary>
        /// Set true once any close command is sent; nothing here resets it, so it stays true for
        /// the rest of the object's life.
        /// </summary>
        private bool mHasMessagePrompted = false;

        #region Constructor
        public KillWinFormByName() : base()
        {
        }

        public KillWinFormByName(string formText, KillFormType killFormType) : this()
        {
            // A single fragment is wrapped in a one-element array so the worker always iterates an
            // array.
            mFormText = new[] { formText };
            mKillFormType = killFormType;
        }

        public KillWinFormByName(string formText, KillFormType killFormType, int iterationSleepSecond) : this(formText, killFormType)
        {
            mSleepSecond = iterationSleepSecond;
        }

        public KillWinFormByName(string[] formTextArray, KillFormType killFormType) : this()
        {
            mFormText = formTextArray;
            mKillFormType = killFormType;
        }

        public KillWinFormByName(string[] formTextArray, KillFormType killFormType, int iterationSleepSecond) : this(formTextArray, killFormType)
        {
            mSleepSecond = iterationSleepSecond;
        }
        #endregion

        #region Property
        public string[] FormText { get => mFormText; set => mFormText = value; }
        public bool HasMessagePrompted { get => mHasMessagePrompted; }
        public KillFormType FormType { get => mKillFormType; set => mKillFormType = value; }

        public int IterationSleepSecond { get => mSleepSecond; set => mSleepSecond = value; }
        #endregion

        #region Method
        /// <summary>
        /// Only this overload starts work: any running worker is stopped first, and when the check
        /// on mFormText holds no thread is started at all.
        /// </summary>
        public void ProceedKillForm()
        {
            CancelCurrentThreadTask(ref mKillThread);
            if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mFormText))
                return;

            mStartWork = true;
            mKillThread = new Thread(KillWinForm);
            mKillThread.Start();
        }

        /// <summary>
        /// Stores settings only and starts no thread; a worker that is already running reads the
        /// new values on its next scan.
        /// </summary>
        public void ProceedKillForm(string formText, KillFormType killFormType)
        {
            mFormText = new[] { formText };
            mKillFormType = killFormType;
        }

        public void ProceedKillForm(string formText, KillFormType killFormType, int iterationSleepSecond)
        {
            mFormText = new[] { formText };
            mKillFormType = killFormType;
            mSleepSecond = iterationSleepSecond;
        }
        public void ProceedKillForm(string[] formTextArray, KillFormType killFormType)
        {
            mFormText = formTextArray;
            mKillFormType = killFormType;
        }

        public void ProceedKillForm(string[] formTextArray, KillFormType killFormType, int iterationSleepSecond)
        {
            mFormText = formTextArray;
            mKillFormType = killFormType;
            mSleepSecond = iterationSleepSecond;
        }

        public void StopProcess()
        {
            mStartWork = false;
        }

        private void KillWinForm()
        {
            int app_hwnd = 0;

            while (mStartWork)
            {
                try
                {
                    Thread.Sleep(TimeSpan.FromSeconds(mSleepSecond));

                    // Checked again after the sleep so a StopProcess call made during the sleep
                    // prevents one more scan.
                    if (!mStartWork)
                        break;

                    // The desktop's first child is the first top-level window; GW_HWNDNEXT then
                    // steps through its siblings until GetWindow returns 0.
                    app_hwnd = (int)GetWindow(GetDesktopWindow(), GW_CHILD);

                    while (app_hwnd != 0)
                    {
                        //Close form window
                        if (IsTopLevelWindow(app_hwnd, mKillFormType))
                        {
                            // Fragments are matched without regard to case by lower-casing both
                            // sides.
                            if (mFormText != null && mFormText.Length > 0)
                            {
                                string wText = WindowText(app_hwnd).ToLower();

                                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(wText))
                                {
                                    foreach (string ftext in mFormText)
                                    {
                                        // Example: the title "Error - App" becomes "error - app",
                                        // and the fragment "ERROR" becomes "error"; IndexOf
                                        // returns 0, which is at least 0, so the window is closed.
                                        if (wText.IndexOf(ftext.ToLower()) >= 0)
                                        {
                                            // This is the same command as the window's close
                                            // button, so the window may still refuse it or show
                                            // its own prompt. Each matching fragment sends one
                                            // more message to the same window.
                                            SendMessage((IntPtr)app_hwnd, WM_SYSCOMMAND, SC_CLOSE, 0);
                                            mHasMessagePrompted = true;
                                        }
                                    }
                                }
                            }
                        }

                        //Next window
                        app_hwnd = GetWindow(app_hwnd, GW_HWNDNEXT);
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (ThreadInterruptedException)
                {
                }
                catch (Exception err)
                {
                    // Other failures are logged, and the outer loop continues with the next sleep
                    // rather than ending the thread.
                    Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Rejects windows with an empty title or that are not visible, then applies the owner rule
        /// of the chosen KillFormType; any other value yields false.
        /// </summary>
        private bool IsTopLevelWindow(int app_hwnd, KillFormType kFType)
        {
            bool isValid = false;

            if (WindowText(app_hwnd).ToString().Length == 0)
            {
                return isValid;
            }

            if (IsWindowVisible(app_hwnd) <= 0)
            {
                return isValid;
            }

            switch (kFType)
            {
                case KillFormType.AnyTopVisibleForm:
                    isValid = true;
                    break;
                case KillFormType.ChildFormOnly:
                    // GetWindow with GW_OWNER returns 0 when the window has no owner.
                    isValid = !(GetWindow(app_hwnd, GW_OWNER) == 0);
                    break;
                case KillFormType.OwnerFormOnly:
                    isValid = (GetWindow(app_hwnd, GW_OWNER) == 0);
                    break;
                default:
                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Reads the title in two calls, first its length and then its text; on any exception it
        /// logs and returns an empty string.
        /// </summary>
        private string WindowText(int app_hwnd)
        {
            try
            {
                int iLength = 0;
                System.Text.StringBuilder strBuilder = new
                    System.Text.StringBuilder(255);
                iLength = GetWindowTextLength(app_hwnd);
                // One extra slot holds the terminating null; for a 10-character title, the
                // capacity and the cch passed are both 11.
                strBuilder.EnsureCapacity(iLength + 1);
                iLength = GetWindowText(app_hwnd, strBuilder, (iLength + 1));
                if ((strBuilder != null) && (strBuilder.Length > 0))
                    return strBuilder.ToString();

                return string.Empty;
            }
            catch (Exception err)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(err), MethodBase.GetCurrentMethod().Name);
                return string.Empty;
            }
        }

        #endregion

        #region IDisposable Support
        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls stop the thread only once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    try
                    {
                        CancelCurrentThreadTask(ref mKillThread);
                    }
                    catch { }
                }
            }
            disposedValue = true;
        }

        /// <summary>
        /// Clears mStartWork, then waits up to mSleepSecond seconds for the thread to end and
        /// aborts it if it is still running. Any exception is swallowed.
        /// </summary>
        private void CancelCurrentThreadTask(ref Thread thObj)
        {
            try
            {
                if (thObj != null && thObj.IsAlive)
                {
                    StopProcess();

                    if (!thObj.Join(TimeSpan.FromSeconds(mSleepSecond)))
                        thObj.Abort();
                }
            }
            catch { }
            finally
            {
                // The reference is cleared even if Join or Abort throws, so the next
                // ProceedKillForm() creates a fresh thread.
                thObj = null;
            }
        }
        #endregion
    }

    /// <summary>
    /// Chooses which visible, titled windows are eligible for closing.
    /// </summary>
    public enum KillFormType
    {
        /// <summary>
        /// Only windows that have an owner window.
        /// </summary>
        ChildFormOnly = 0,
        /// <summary>
        /// Only windows without an owner window.
        /// </summary>
        OwnerFormOnly = 1,
        AnyTopVisibleForm = 2
    }
}
