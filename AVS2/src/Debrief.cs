/*
 * Finds, queries and launches the local SimViewer debriefing viewer, and resolves server names to
 * IP addresses, all through static state shared by the whole process. The viewer's install path
 * comes from the machine-wide registry, with a fallback path relative to the application's base
 * directory. The viewer's server:port URL is read from per-user registry values, and only while a
 * simviewer process is running. LaunchSessionViewer loads avsActivation.dll through
 * RemoteActivation and starts an asynchronous native activation. It then blocks on an auto-reset
 * event until the native callback _ResultCallback records the outcome in debriefingSystemStatus,
 * or until 15 seconds pass. Failure text collects in a shared StringBuilder that
 * tryUpdateSimViewerURL shows in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AVS2
{
    /// <summary>
    /// Outcome of the last launch callback: None until a callback has run, InstanceRunning when
    /// Activation_EndStart returned 0, and InstanceStarted for any other return code.
    /// </summary>
    public enum DebriefingSystemStatus
    {
        None,
        InstanceRunning,
        InstanceStarted,
    }


    /// <summary>
    /// All the methods/properties associated with running the 
    /// Video Debriefing Subsystem go here.  This is all
    /// static data/methods/properties because you only really
    /// need one instance of the VDS running at any one time to
    /// view all your simulation sessions.
    /// </summary>
    public class Debrief
    {
        /// <summary>
        /// Empty until UpdateSimViewerURL sees a running viewer. After that it holds ServerName and
        /// Port joined by a colon; for example, server "viewhost" and port 8080 give
        /// "viewhost:8080".
        /// </summary>
        private static string simViewerURL = "";
        /// <summary>
        /// UpdateSimViewerURL appends one line per failure and tryUpdateSimViewerURL shows the
        /// whole buffer; this class never clears it, so lines from earlier failures also appear in
        /// later messages.
        /// </summary>
        private static StringBuilder errorMessages = new StringBuilder();
        /// <summary>
        /// Written only by _ResultCallback, and it keeps its last value between launches.
        /// </summary>
        private static DebriefingSystemStatus debriefingSystemStatus = DebriefingSystemStatus.None;

        /// <summary>
        /// The arguments are passed through unchanged but in a different order: Client.Debrief
        /// takes the license before the server flag, and the server flag before the host name.
        /// </summary>
        public static bool startDebriefApp(string sessionId, int sessionLicense, string hostName, bool isSimViewServer)
        {
            // This starts the Video Debriefing Subsystem (SimViewer.exe), which we now
            // assume is installed on the local machine.
            return Client.Debrief(sessionId, sessionLicense, isSimViewServer, hostName);   // API call
        }

        public static string SimViewerURL
        {
            get { return simViewerURL; }
        }

        /// <summary>
        /// Returns true only when an executable path was found and a running viewer's URL could be
        /// read; on either failure it shows the accumulated error text and returns false.
        /// </summary>
        public static bool tryUpdateSimViewerURL(string sessionId)
        {
            string simviewPath = getSimViewerPath();

            // A null or empty path means neither the registry value nor the fallback file was
            // found.
            if (String.IsNullOrEmpty(simviewPath))
            {
                MessageBox.Show("An error occurred when trying to start the local debriefing viewer\n" + errorMessages.ToString());
                return false;
            }

            if (!UpdateSimViewerURL(simviewPath, ""))
            {
                MessageBox.Show("An error occurred when trying to start the local debriefing viewer\n" + errorMessages.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads InstallPath under the machine-wide SimViewer key and appends SimViewer.exe; the
        /// resulting file is not checked. A missing key makes OpenSubKey return null, so GetValue
        /// throws and control moves to the catch; a non-string value takes the same route. A key
        /// that exists without InstallPath returns null without reaching the fallback.
        /// </summary>
        public static string getSimViewerPath()
        {
            string executingFile = "";
            try
            {
                RegistryKey AvReg = Registry.LocalMachine;
                RegistryKey subkey = AvReg.OpenSubKey(@"SOFTWARE\TelbeTra\SimViewer");
                executingFile = (string)subkey.GetValue("InstallPath");
                if (!String.IsNullOrEmpty(executingFile))
                {
                    executingFile = System.IO.Path.Combine(executingFile, "SimViewer.exe");
                }
            }
            catch
            {
                //WARNING!!! For engineer ONLY, start SimViewer if got AVS2 Windows Service running
                executingFile = AppDomain.CurrentDomain.BaseDirectory + "\\..\\..\\..\\..\\simbox\\avs2\\avsLite\\browser\\bin\\Debug\\SimViewer.exe";
                // The fallback path is kept only if the file is really there; otherwise the empty
                // result tells the caller nothing was found.
                if (!System.IO.File.Exists(executingFile))
                {
                    executingFile = "";
                }
            }
            return executingFile;
        }

        /// <summary>
        /// Succeeds only while a process named simviewer exists; the per-user ServerName and Port
        /// values then give the URL.
        /// </summary>
        public static bool UpdateSimViewerURL(string exeFile, string arguments = "")
        {
            if (System.Diagnostics.Process.GetProcessesByName("simviewer").Count() > 0)
            {
                // CreateSubKey opens the per-user key, creating it if absent; a missing Port value
                // is recorded as an error and gives false.
                string serverName = (string)Registry.CurrentUser.CreateSubKey(@"Software\TelbeTra\SimViewer").GetValue("ServerName");
                object portValue = Registry.CurrentUser.CreateSubKey(@"Software\TelbeTra\SimViewer").GetValue("Port");
                if (portValue == null)
                {
                    errorMessages.AppendLine("SimViewer port is not available!");
                    return false;
                }
                string port = portValue.ToString();
                // A missing ServerName reads as null and concatenates as empty, so the URL becomes
                // ":8080" for port 8080.
                simViewerURL = serverName + ":" + port;
                return true;
            }
            else
            {
                errorMessages.AppendLine("SimViewer is not started!");
            }
            // The else branch has just appended a line, so this returns false whenever it is
            // reached.
            return (errorMessages.Length == 0);
        }

        public static DebriefingSystemStatus DebriefingSystemStatus
        {
            get { return debriefingSystemStatus; }
        }

        /// <summary>
        /// Invoked from native code through ResultCallback when the start requested by
        /// Activation_BeginStart completes. It records the outcome from Activation_EndStart, then
        /// wakes the thread waiting in LaunchSessionViewer.
        /// </summary>
        protected static int _ResultCallback(ResultCallback callback, IntPtr pResult, IntPtr pThis, IntPtr pState)
        {
            // Releases the GCHandle that callback.Lock took in LaunchSessionViewer; it must run
            // exactly once per locked callback.
            callback.Free();
            try
            {
                // LaunchSessionViewer polls for a status reply only when the result here is
                // InstanceStarted.
                if (_raModule.Activation_EndStart(_pActivation, pResult) == 0)
                {
                    debriefingSystemStatus = DebriefingSystemStatus.InstanceRunning;
                }
                else
                {
                    debriefingSystemStatus = DebriefingSystemStatus.InstanceStarted;
                }
            }
            catch (System.Exception)
            {
            }
            // Signalling happens even after an exception, so the waiting thread is released and
            // the status keeps its previous value.
            _wHandle.Set();
            return 0;
        }


        /// <summary>
        /// _raModule and _pActivation are shared between LaunchSessionViewer and the callback, and
        /// each launch replaces both.
        /// </summary>
        protected static RemoteActivation _raModule;
        protected static IntPtr _pActivation = IntPtr.Zero;
        /// <summary>
        /// Auto-reset: one Set releases a single WaitOne, and the event then returns to
        /// unsignalled.
        /// </summary>
        protected static EventWaitHandle _wHandle = new EventWaitHandle(false, EventResetMode.AutoReset);//handle for multi-thread work

        /// <summary>
        /// Time to wait for the start callback, in milliseconds: 15000 ms is 15 seconds.
        /// </summary>
        const int StartingProcessTimeout = 15000;

        /// <summary>
        /// Returns true only when the start callback arrives within the timeout and the module
        /// later shuts down with code 0. Every exception is caught, so callers see false rather
        /// than a throw.
        /// </summary>
        public static bool LaunchSessionViewer(string url, bool waitForStartedToReply = false)
        {
            int iResult = 0;
            bool successfullCall = false;

            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return false;
                }

                // The DLL must sit in the same folder as the executing assembly.
                string lib = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "avsActivation.dll");
                if (!File.Exists(lib))
                {
                    return false;
                }

                // Create throws if the DLL or any of its exports cannot be bound; the outer catch
                // turns that into false.
                _raModule = RemoteActivation.Create(lib);

                // Early returns from here on still pass through the finally block. It calls
                // ModuleShutdown but skips CoRelease, because successfullCall is still false.
                iResult = _raModule.ModuleInitialize();
                if (0 != iResult)
                {
                    return false;
                }

                // On success, _pActivation holds the native object that BeginStart, the callback's
                // EndStart and CoRelease all use.
                iResult = _raModule.Activation_CoCreate(ref _pActivation);
                if (0 != iResult)
                {
                    return false;
                }

                ResultCallback callback = new ResultCallback(_ResultCallback);
                string a = url;
                try
                {
                    // Lock keeps the wrapper and its delegate alive while native code holds
                    // FunctionPointer; _ResultCallback frees it, and the catch frees it if
                    // BeginStart throws.
                    callback.Lock();
                    iResult = _raModule.Activation_BeginStart(a, _pActivation, callback.FunctionPointer, IntPtr.Zero, IntPtr.Zero);
                }
                catch
                {
                    callback.Free();
                }
                if (0 != iResult)
                {
                    return false;
                }

                // On timeout, successfullCall stays false and the method returns false.
                if (true == _wHandle.WaitOne(StartingProcessTimeout))
                {
                    successfullCall = true;
                    // Runs only when the caller asked to wait and the viewer reported
                    // InstanceStarted. It polls up to 10 times, one second apart (about 10
                    // seconds), and stops at the first non-null status whose first warning, if
                    // there is one, is not DebriefingSystemLost. Running out of attempts does not
                    // change the result.
                    if (waitForStartedToReply && debriefingSystemStatus == DebriefingSystemStatus.InstanceStarted)
                    {
                        for (int i = 0; i < 10; i++)
                        {
                            var status = Client.GetStatus(false, true, FilterType.None);
                            if (status != null && (status.Warnings.Count == 0 || status.Warnings[0].Id != AVS2.NotificationType.DebriefingSystemLost))
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                try
                {
                    // A null _raModule or a native error here is logged instead of thrown.
                    if (successfullCall)
                        iResult = _raModule.CoRelease(_pActivation);
                    iResult = _raModule.ModuleShutdown();
                }
                catch (Exception e)
                {
                    NetDataLib.Log.Error(e.ToString());
                }
            }
            if (!successfullCall)
            {
                return false;
            }
            // When neither release call throws, iResult holds ModuleShutdown's code, so a nonzero
            // shutdown turns a completed start into false.
            return 0 == iResult;

        }

        /// <summary>
        /// Resolves the IP addresses of a specified URI or IP address.
        /// </summary>
        /// <param name="serverNameOrURL">The URI to resovle.</param>
        /// <param name="resolvedIPAddresses">The resovled IP addresses.</param>
        /// <returns>Returns true if the resolvedIPAddresses are resolved.</returns>
        public static bool GetResolvedConnectionIPAddress(string serverNameOrURL, out List<IPAddress> resolvedIPAddresses)
        {
            string serverName = serverNameOrURL;
            // The list is created before anything can fail, so callers always receive a non-null
            // list, and it is empty whenever the result is false.
            resolvedIPAddresses = new List<IPAddress>();
            bool result = false;
            IPHostEntry entry = null;
            IPAddress ip = null;
            try
            {
                // try to parse serverName as IP address first...
                if (!IPAddress.TryParse(serverName, out ip))
                {
                    // it is not an IP address, so proceed to resolve it...
                    string localPath;
                    // A URL is reduced to its host name so DNS gets a bare name; the path is
                    // discarded.
                    serverName = StripUrl(serverName, out localPath);

                    entry = Dns.GetHostEntry(serverName);

                    // as of Windows 7, we need to get the full name before doing a second lookup on it. An IP lookup
                    // for "Localhost" will return only the IP for the machine name and not the other NICs.
                    if (serverName.ToLowerInvariant() == "localhost")
                    {
                        entry = Dns.GetHostEntry(entry.HostName);
                    }

                    if (entry != null && entry.AddressList != null && entry.AddressList.Length > 0)
                    {
                        // A single address is taken whatever its family, so a host with only an
                        // IPv6 address still resolves. With several addresses only IPv4 ones are
                        // kept: one IPv6 plus one IPv4 address gives just the IPv4 one, and
                        // all-IPv6 lists leave result false.
                        if (entry.AddressList.Length == 1)
                        {
                            ip = entry.AddressList[0];
                            resolvedIPAddresses.Add(ip);
                            result = true;
                        }
                        else
                        {
                            // loop thru to take all IPv4 addresses
                            foreach (var address in entry.AddressList)
                            {
                                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                {
                                    resolvedIPAddresses.Add(address);
                                    result = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Input that already parses as an IP address is returned as is, with no DNS
                    // lookup.
                    result = true;
                    resolvedIPAddresses.Add(ip);
                }
            }
            catch
            {
                // DNS failures, such as an unknown host, end here with false.
                result = false;
                ip = null;
            }
            return result;
        }

        /// <summary>
        /// For an absolute URI with scheme, host, port and path, only the host is returned and the
        /// path goes to localPath. Anything that does not parse as an absolute URI is returned
        /// unchanged, with an empty localPath.
        /// </summary>
        private static string StripUrl(string fullUrl, out string localPath)
        {
            string authority = "";

            Uri outUri;
            Uri.TryCreate(fullUrl, UriKind.Absolute, out outUri);

            if (outUri != null)
            {
                authority = outUri.Host;
                localPath = outUri.LocalPath;
            }
            else
            {
                authority = fullUrl;
                localPath = "";
            }
            return authority;
        }
    }
}
