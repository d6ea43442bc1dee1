/*
 * Holds two process-wide flags and a set of static helpers for the monitor's forms.
 * `RemoteConnectionMonitor` and `ReloadServiceMonitor` each create one instance on the first
 * `GetInstance` call and return it afterwards, so every caller reads and writes the same connected
 * flag or reload flag. `SetReloadServiceFlag` writes the reload flag through that shared instance.
 * The utility class also covers input checks (null-to-empty, email, IPv4, emptiness), a WMI lookup
 * that tells whether an address is this machine, a Base64 MD5 digest, a prompt that asks the
 * remote side to restart a service, and a self-restart that passes a reconnect switch to the new
 * process.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Management;
using System.Net;              // for IP
using System.Security.Cryptography;

using Common;

using Evnevia.Remote.WmsComm;

namespace Evnevia.WmsMonitor
{
    /// <summary>
	/// check Remote Connection is established or not
	/// </summary>
    public class RemoteConnectionVO
    {
        public RemoteConnectionVO()
        { }

        /// <summary>
        /// Reads are not locked; only the setter takes `lockObj`.
        /// </summary>
        private bool isConnected = false;
        private object lockObj = new object();

        public bool RemoteConnectionEstablished
        {
            get { return isConnected; }
            set
            {
                // `TimedLock` serializes writers on `lockObj`; the `using` block releases the lock
                // when the assignment finishes.
                using (ObjectHelper.TimedLock.Lock(lockObj))
                {
                    isConnected = value;
                }
            }
        }
    }

    public class RemoteConnectionMonitor : RemoteConnectionVO
    {
        /// <summary>
        /// Shared with `RemoteConnectionVO`'s members through inheritance; this type and
        /// `ReloadServiceMonitor` each keep their own static instance and flag.
        /// </summary>
        private static RemoteConnectionMonitor remoteConnectMonitor;
        private static bool mCheckFlag = false;

        private RemoteConnectionMonitor()
        {
        }

        /// <summary>
        /// The first call creates the instance and sets `mCheckFlag`; each later call returns that
        /// same object.
        /// </summary>
        public static RemoteConnectionMonitor GetInstance()
        {
            if (mCheckFlag == false)
            {
                remoteConnectMonitor = new RemoteConnectionMonitor();
                mCheckFlag = true;
                return remoteConnectMonitor;
            }
            else
            {
                return remoteConnectMonitor;
            }
        }
    }

    /// <summary>
    /// Handle the notification event of reloading service from DB monitor application
    /// </summary>
    public class ReloadServiceMonitorVO
    {
        /// <summary>
        /// Plain field with no lock, unlike the connection flag.
        /// </summary>
        private bool mReloadFlag = false;

        public ReloadServiceMonitorVO()
        { }

        public bool ReloadFlag
        {
            get { return mReloadFlag; }
            set { mReloadFlag = value; }
        }
    }

    public class ReloadServiceMonitor : ReloadServiceMonitorVO
    {
        private static ReloadServiceMonitor mReloadService;
        private static bool mCheckFlag = false;

        private ReloadServiceMonitor()
        {
        }

        /// <summary>
        /// Works the same way as `RemoteConnectionMonitor.GetInstance`: one instance is built on
        /// the first call and reused after that.
        /// </summary>
        public static ReloadServiceMonitor GetInstance()
        {
            if (mCheckFlag == false)
            {
                mReloadService = new ReloadServiceMonitor();
                mCheckFlag = true;
                return mReloadService;
            }
            else
            {
                return mReloadService;
            }
        }
    }

    /// <summary>
    ///  contains all the helper methods
    /// </summary>
    public class EvneviaMonitorUtility
    {
        public EvneviaMonitorUtility()
        { }

        /// <summary>
        /// Returns the input unchanged, or "" when it is null; whitespace-only strings are kept as
        /// they are.
        /// </summary>
        public static string FillEmptyString(string inputString)
        {
            string result = "";
            if (inputString == null)
            {
                inputString = result;
            }
            else { result = inputString; }

            return result;
        }

        public static bool isEmail(string inputEmail)
        {
            inputEmail = NulltoString(inputEmail);
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                  @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex re = new Regex(strRegex);
            if (re.IsMatch(inputEmail))
                return true;
            else
                return false;
        }

        public static bool isIPAddress(string inputIP)
        {
            inputIP = NulltoString(inputIP);
            string strIPRegex = @"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b";
            Regex reIP = new Regex(strIPRegex);

            if (reIP.IsMatch(inputIP))
                return true;
            else
                return false;
        }

        private static string NulltoString(string input)
        {
            if (input == null)
            {
                string result = "";
                return result;
            }
            else
                return input;
        }

        /// <summary>
        /// Check is same as local machine or not
        /// </summary>
        public static bool IsLocalComputer(string serverName)
        {
            bool result = false;
            try
            {
                // Null, empty or whitespace-only names return false without querying WMI.
                if (serverName != null && serverName.Trim() != "")
                {
                    if (serverName.Trim().Equals("127.0.0.1"))
                    {
                        result = true;
                    }
                    else
                    {
                        ManagementObjectSearcher query = null;
                        ManagementObjectCollection queryCollection = null;
                        // Backslashes and single quotes are escaped so that the host name fits
                        // inside the quoted WQL string literal.
                        string hostName = Dns.GetHostName().Replace("\\", "\\\\").Replace("'", "\\'");
                        ObjectQuery oquery = new ObjectQuery("Select IPAddress from Win32_NetworkAdapterConfiguration where DNSHostName='" + hostName + "'");
                        string ip = "";

                        query = new ManagementObjectSearcher(oquery);
                        queryCollection = query.Get();

                        // The first address of each adapter returned is compared. A name that
                        // resolves to this machine but is not written as such an address returns
                        // false.
                        foreach (ManagementObject mo in queryCollection)
                        {
                            // Only element 0 of each adapter's `IPAddress` array is taken.
                            ip = ((string[])mo["IPAddress"]).GetValue(0).ToString();
                            if (serverName.Trim().Equals(ip))
                            {
                                result = true;
                            }
                        }

                        if (serverName.Trim().Equals(ip))
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "md5"
        /// <summary>
        /// md5 with base64 encoding
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string MD5(string input)
        {
            // UTF-8 bytes are hashed to a 16-byte digest, which Base64 turns into a 24-character
            // string ending in "==".
            MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
            UTF8Encoding enc = new UTF8Encoding();
            byte[] bs = enc.GetBytes(input);
            bs = x.ComputeHash(bs);

            string s = Convert.ToBase64String(bs);
            return s;
        }
        #endregion

        #region "IsEmpty"
        /// <summary>
        /// Returns true only for null or ""; a string of spaces counts as not empty.
        /// </summary>
        public static bool IsEmpty(string input)
        {
            try
            {
                if (input != null)
                {
                    if (input != "")
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

    
        /// <summary>
        /// Returns true only when the user answers Yes and `rc.RestartService` reports success. A
        /// null `rc` or a null/empty name returns false and shows no dialog. Exceptions from the
        /// dialog or the remote call reach the caller.
        /// </summary>
        public static bool ReloadWmsService(IRemoteWmsComm rc, string serviceName)
        {
            try
            {
                if ( rc != null && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(serviceName))
                {
                    string msg = "'{0}' service setting is modified.  Do you need to restart the service to apply the new setting ?";

                    if (MessageBox.Show(String.Format(msg, serviceName), "Restart service ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                       if( rc.RestartService(serviceName))
                           return true;
                    }
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the flag on the shared `ReloadServiceMonitor` instance, so later `GetInstance`
        /// callers see the new value.
        /// </summary>
        public static void SetReloadServiceFlag(bool val)
        {
            try
            {
                ReloadServiceMonitor reloadServiceMonitor = ReloadServiceMonitor.GetInstance();
                if (reloadServiceMonitor != null)
                    reloadServiceMonitor.ReloadFlag = val;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Restart this application and set value REMOTEWMSCOMM_RECONNECT = Y (to reconnect to remote)
        /// </summary>
        public static void RestartApplication()
        {
            // Restart the program for re-connect the server when value of REMOTEWMSCOMM_RECONNECT is "Y"
            string filePath = Assembly.GetExecutingAssembly().Location;
            // Produces the argument "-remotereconnect=Y" for the new process.
            string args = String.Format("-{0}={1}", "remotereconnect", "Y");

            System.Diagnostics.Process.Start(filePath, args);
            // The current process is killed by id first, so the old instance is gone once the new
            // one has started: Mono's Application.Exit raises the forms' Closing events again, and
            // the connection dialog's handler would restart the program once more from there.
            SystemHelper.SystemTool.KillProcess(System.Diagnostics.Process.GetCurrentProcess().Id, false);
            // Reached only if the kill call returns without ending this process.
            Application.Exit();
        }
    }
}
