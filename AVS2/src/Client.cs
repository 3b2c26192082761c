/*
 * Acts as a static HTTP client for a debriefing video server. It creates a session, sends
 * recording, debrief, close, reset, keep-alive and file-upload commands, polls status, and writes
 * a small local log. Each request URL comes from HostName and IsSimViewServer through
 * CreateRequest, which returns null until Init, Connect or another host-setting call has supplied
 * a host. The session GUID returned by session_create is held in SessionID, and session commands
 * reject a missing or empty ID before sending. Synchronous commands take lockObject and record
 * themselves in LastExecutedCommand so that a failed one can be replayed by ResendLastCommand,
 * while status polls finish on callback threads that store LastStatus, raise StatusUpdated and
 * signal StatusUpdatedEvent.
 */
namespace AVS2
{
    using System;
    using System.Net;
    using System.Web.Script.Serialization;
    using System.Text;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Threading;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Microsoft.Win32;
    using ICSharpCode.SharpZipLib.Zip;
    using avs2_lib.Properties;
    using UnifiedTools;

    public class Client
    {
        #region Variables
        /// <summary>
        /// Serializes the server commands and status polls so that only one of them changes
        /// SessionID, HostName or LastExecutedCommand at a time.
        /// </summary>
        private static object lockObject = new object();
        /// <summary>
        /// Guards the shared log writer so that concurrent Log calls from callback threads do not
        /// interleave or open the file together.
        /// </summary>
        private static object lockLogFile = new object();

        /// <summary>
        /// Returns the executable path of the current user's default http handler. It reads the
        /// per-user UserChoice ProgId, falls back to the plain "http" class when that key is
        /// absent, and then reads that class's open command.
        /// </summary>
        internal static string GetSystemDefaultBrowser()
        {
            string name = "http";

            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\" + name + @"\UserChoice");
            if (regKey != null)
            {
                name = regKey.GetValue("Progid").ToString();
            }

            // The command is lowercased, stripped of quotes and cut right after ".exe" to drop its
            // arguments, e.g. "C:\Apps\Web.exe" -url "%1" becomes c:\apps\web.exe.
            string browserPath = Registry.ClassesRoot.OpenSubKey(string.Format(@"{0}\shell\open\command\", name)).GetValue(null).ToString().ToLower().Replace("\"", "");
            return browserPath.Substring(0, browserPath.IndexOf(@".exe") + 4);
        }

        /// <summary>
        /// Opens URL in the default browser by starting its executable with the URL as argument. If
        /// resolving or starting it throws, it falls back to Process.Start with the URL so the
        /// shell association handles it, and that call can return null when no new process is
        /// created.
        /// </summary>
        public static Process StartProcess(string URL)
        {
            Process process = null;
            try
            {
                process = new Process();
                // UseShellExecute is false because a concrete executable path is started, which
                // also lets CreateNoWindow take effect.
                process.StartInfo = new ProcessStartInfo(GetSystemDefaultBrowser(), URL)
                    { CreateNoWindow = true, UseShellExecute = false };
                process.Start();
            }
            catch
            {
                process = Process.Start(URL);
            }
            return process;
        }
        
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// Folder offered first by the save dialog in MakeSessionFile; it is set to the user's
        /// Personal folder on first use while still null.
        /// </summary>
        public static string SessionSavePath = null;

        /// <summary>
        /// Appended to the host only for a non-SimView server; BaseURL and DebriefURL omit it for a
        /// SimView server.
        /// </summary>
        private const string Port = ":6681";

        /// <summary>
        /// Server base url name
        /// </summary>
        private static string hostName = null;
        /// <summary>
        /// The getter trims leading and trailing slashes and turns null into an empty string, e.g.
        /// "/srv01/" reads as "srv01". IsInitialized relies on the empty result meaning no host,
        /// and Init compares against this trimmed value, so passing "srv01/" while "srv01" is
        /// stored counts as a change.
        /// </summary>
        public static string HostName
        {
            get
            {
                var sURL = "";
                if (String.IsNullOrEmpty(hostName) == false)
                {
                    sURL = hostName.TrimStart('/').TrimEnd('/');
                }
                return sURL;
            }
            set
            {
                if (hostName != value)
                {
                    hostName = value;
                }
            }
        }

        private static bool isSimViewServer = false;
        /// <summary>
        /// Selects between the two URL layouts in BaseURL and DebriefURL; Debrief overwrites it on
        /// each call from its own argument.
        /// </summary>
        public static bool IsSimViewServer
        {
            get
            {
                return isSimViewServer;
            }
            set
            {
                if (isSimViewServer != value)
                {
                    isSimViewServer = value;
                }
            }
        }

        /// <summary>
        /// Sets the server type and reports success; it returns false only if the assignment
        /// throws.
        /// </summary>
        public static bool SetServerType(bool _isSimViewServer)
        {
            try
            {
                IsSimViewServer = _isSimViewServer;
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Size in bytes of each asynchronous chunk read of a status response body in ReadCallBack.
        /// </summary>
        private const int BUFFER_SIZE = 1024;
        /// <summary>
        /// Milliseconds after which TimeoutCallback aborts a pending status request and reports a
        /// lost connection.
        /// </summary>
        private const int DefaultTimeout = 5000;

        /// <summary>
        /// Raised from BroadCastStatus on the thread of whichever callback delivered the status, so
        /// UI subscribers must marshal to their own thread. isInitialStatus and runOnce are passed
        /// through unchanged from GetStatus.
        /// </summary>
        public delegate void StatusHandler(SimViewStatus status, bool isInitialStatus, bool runOnce = false);
        public static event StatusHandler StatusUpdated;

        /// <summary>
        /// ConnectToServer turns this on or off from marker files beside the assembly; when it is
        /// false, Log returns at once.
        /// </summary>
        public static bool loggingEnabled = true;

        /// <summary>
        /// ImportVideoSession sets this before its request, and only KeepAlive clears it.
        /// </summary>
        private static bool busyWakingUp = false;
        /// <summary>
        /// The keep-alive response callback sets this to true once the server answers; callers can
        /// reset it through HasAwoken.
        /// </summary>
        private static bool awoken = false;
        /// <summary>
        /// Only its first entry is used, as the videoId in ImportVideoSession; InitSession clears
        /// the list when it ends the matching session.
        /// </summary>
        private static List<Guid> previousSessionIDs = new List<Guid>();
        /// <summary>
        /// Guid.Empty means not connected; IsConnected and the session commands rely on this.
        /// </summary>
        private static Guid sessionID = Guid.Empty;
        /// <summary>
        /// The command now in flight, or left over from a failed attempt; a non-null value means
        /// ResendLastCommand has something to replay.
        /// </summary>
        private static LastCommand LastExecutedCommand = null;
        #endregion

        #region Public Properties
        private static string BaseURL
        {
            get
            {
                string URL = String.Format("http://{0}{1}/{2}avsWebService/", HostName, IsSimViewServer ? "" : Port, IsSimViewServer ? "SimView/" : "");
                Log(string.Format("AVS2.BaseURL: {0}", URL));
                return URL;
            }
        }
        private static string DebriefURL
        {
            get
            {
                string URL = String.Format("http://{0}{1}{2}/", HostName, IsSimViewServer ? "" : Port, IsSimViewServer ? "/SimView" : "");
                Log(string.Format("AVS2.BaseURL: {0}", URL));
                return URL;
            }
        }

        /// <summary>
        /// True once a non-empty host is set. While this is false CreateRequest returns null, and
        /// the commands then skip their request.
        /// </summary>
        private static bool IsInitialized
        {
            get
            {
                return !String.IsNullOrEmpty(HostName);
            }
        }

        public static bool IsBusyWakingUp
        {
            get { return busyWakingUp; }
        }

        public static bool HasAwoken
        {
            get { return awoken; }
            set 
            {
                if (awoken != value)
                    awoken = value;
            }
        }

        /// <summary>
        /// The private setter logs only real changes; InitSession writes the backing field directly
        /// and so bypasses this log.
        /// </summary>
        public static Guid SessionID
        {
            get
            {
                return sessionID;
            }
            private set
            {   
                if (sessionID != value)
                {
                    Log("SessionID set to: "+value);
                    sessionID = value;
                }
            }
        }
        
        /// <summary>
        /// Clears the local session and the previous-session list when ID names the current
        /// session, and returns true. A different ID changes nothing and returns false, while null
        /// or empty returns true with nothing cleared. Every call drops the pending replay record,
        /// and a malformed ID makes Guid.Parse throw out of this method.
        /// </summary>
        public static bool InitSession(string ID)
        {
            LastExecutedCommand = null;
            if (String.IsNullOrEmpty(ID))
                return true;
            if (SessionID == Guid.Parse(ID))
            {
                sessionID = Guid.Empty;
                previousSessionIDs.Clear();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the session first, so a parse failure or an empty GUID leaves the client
        /// disconnected; it returns true only when a non-empty GUID was stored.
        /// </summary>
        public static bool SetSessionID(string ID)
        {
            Log(string.Format("Setting SessionID to {0}", ID));
            SessionID = Guid.Empty;
            if (string.IsNullOrEmpty(ID)) return false;
            try
            {
                var newSessionID = Guid.Parse(ID);
                if (newSessionID != Guid.Empty)
                {
                    SessionID = newSessionID;
                }
            }
            catch { Log(string.Format("Errror parsing Session ID: {0}", ID)); }
            
            return SessionID != Guid.Empty;
        }

        public static string SessionIDAsString()
        {
            Log(string.Format("Returning SessionIDAsString: {0}", SessionID.ToString()));
            return SessionID.ToString();
        }

        /// <summary>
        /// Based on the last polled status, so it can lag behind the server until GetStatus runs
        /// again; it is always false while no session is held.
        /// </summary>
        public static bool IsRecording
        {
            get
            {
                return IsConnected && LastStatus != null && LastStatus.IsRecording;
            }
        }

        public static bool IsConnected
        {
            get
            {
                return SessionID != Guid.Empty;
            }
        }

        /// <summary>
        /// Stores host only when it differs from the trimmed current value and reports whether it
        /// changed; it neither opens a session nor touches SessionID.
        /// </summary>
        public static bool Init(string host)
        {
            if (HostName != host)
            {
                HostName = host;
                Log("AVS2.Init: New host name = '"+host+"'");
                return true;
            }
            return false;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Builds a request for BaseURL plus the relative path and query, with a 30 second timeout
        /// and a JSON content type. It returns null when no host is set, and callers test for that
        /// before sending.
        /// </summary>
        private static HttpWebRequest CreateRequest(string url, string method)
        {
            if (!IsInitialized)
            {
                Log("AVS2.CreateRequest: AVS2 connection not initialized");
                return null;
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(String.Format("{0}{1}", BaseURL, url));
            request.Timeout = (int)(30 * 1000); //milliseconds
            if (request != null)
            {
                request.Method = method; 
                request.ContentType = "application/json";
            }
            return request;
        }

        private static TextWriter logWriter = null;

        /// <summary>
        /// Opens the log file, appends one timestamped line and closes the file again on every
        /// call, so the file is not held between calls and the size check below runs each time. I/O
        /// and access errors are swallowed so that logging never breaks a command, and the text is
        /// also written to the console.
        /// </summary>
        public static void Log(string txt)
        {
            if (loggingEnabled == false) return;

            lock (lockLogFile)
            {
                try
                {
                    if (logWriter == null)
                    {
                        string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\Zalrevel Medical\LLEAP\";
                        System.IO.Directory.CreateDirectory(path);

                        string log_file = path + "LLEAP_SimView.log";

                        try
                        {
                            // A log larger than 1 MB is moved to a .bak file that replaces any
                            // older backup, so about two megabytes at most are kept. A failed
                            // rotation is ignored, and writing continues to the current file.
                            if (File.Exists(log_file) && new FileInfo(log_file).Length > 1024 * 1024) // 1 MB
                            {
                                if (File.Exists(log_file + ".bak")) File.Delete(log_file + ".bak");
                                File.Move(log_file, log_file + ".bak");
                            }
                        }
                        catch { }

                        logWriter = File.AppendText(log_file);
                    }

                    Console.WriteLine(txt + Environment.NewLine);

                    if (logWriter != null)
                    {
                        // WriteLine plus an explicit NewLine leaves a blank line after each entry.
                        logWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " >> " + txt + Environment.NewLine);
                        logWriter.Flush();
                        logWriter.Close();
                        logWriter = null;
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
        #endregion

        #region Startup Methods

        /// <summary>
        /// Asks the server for a new session through session_create, stores the returned GUID and
        /// reports whether it is non-empty. On a request failure SessionID is cleared and false is
        /// returned. The query carries the caller ID from the registry, the current UTC time as a
        /// file time, the disk-space flag, and the machine and user names.
        /// </summary>
        private static bool ConnectToServer(bool checkDiskSpace)
        {
            try
            {
                // Marker files next to the assembly switch logging: enablelogging.now wins if both
                // exist, neither file means on, and an exception while checking turns logging off.
                if (File.Exists(String.Format("{0}\\enablelogging.now", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))))
                {
                    loggingEnabled = true;
                }
                else if (File.Exists(String.Format("{0}\\disablelogging.now", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location))))
                {
                    loggingEnabled = false;
                }
                else
                {
                    loggingEnabled = true;
                }
            }
            catch
            {
                loggingEnabled = false;
            }

            // Clears the previous session's status, so UpdateLastStatusOnError keeps it null until
            // a status arrives for the new session.
            LastStatus = null;


            Log("ConnectToServer(): " + "ENTER");
            string url = String.Format("session_create?caller_id={0}&clientTime={1}&checkDiskSpace={2}&hostname={3}&username={4}&command=remote", GetCallerId(), DateTime.UtcNow.ToFileTimeUtc(), checkDiskSpace?"true":"false", Environment.MachineName, Environment.UserName);
            Log(String.Format("ConnectToServer(): Create request: {0}", url));
            HttpWebRequest request = CreateRequest(url, "POST");
            // Recorded before sending so that a failed attempt can be replayed through
            // ResendLastCommand; this method does not clear it.
            LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.Connect2Server, checkDiskSpace = checkDiskSpace };
            if (request != null)
            {
                try
                {
                    // A POST without a body still needs an explicit zero length.
                    request.ContentLength = 0L;
                    Log("ConnectToServer(): " + "Get response");
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        Log("ConnectToServer(): " + "Got response from server.");
                        using (MemoryStream ms = new MemoryStream())
                        {
                            var serializer = new JavaScriptSerializer();
                            string receivedData;
                            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                            {
                                receivedData = reader.ReadToEnd();
                                // The body is deserialized from JSON into a Guid; a failure here
                                // falls into the general catch below, which clears the session.
                                SessionID = serializer.Deserialize<Guid>(receivedData);
                            }

                            bool success = SessionID != Guid.Empty;
                            Log(String.Format("ConnectToServer(): {0}", success ? "SUCCESS" : "FAILURE"));
                            return success;
                        }
                    }
                }
                catch (WebException webException)
                {
                    Log("ConnectToServer(): " + "Error occurred when asking for a SessionID!");
                    LogWebException(webException);

                    SessionID = Guid.Empty;
                    Log("ConnectToServer(): " + "FAILED");
                    return false;
                }
                catch
                {
                    Log("SessionID error, something else!");
                    SessionID = Guid.Empty;
                    Log("ConnectToServer(): " + "FAILED");
                    return false;
                }
            }
            Log("ConnectToServer(): " + "EXIT");
            return true;
        }

        public static bool Connect(string host, bool checkDiskSpace)
        {
            return Connect(host, checkDiskSpace, false);
        }

        /// <summary>
        /// Opens a session with host under lockObject. An existing session is kept unless
        /// forceReconnect is set, and in that case a call with a different host closes the old
        /// session first. The result is whether a session is held afterwards, so a call made while
        /// already connected returns true without contacting the server.
        /// </summary>
        public static bool Connect(string host, bool checkDiskSpace, bool forceReconnect)
        {
            lock (lockObject)
            {
            Log(String.Format("Connect to AVS2: {0}!", host));
                if (IsConnected && !forceReconnect)
                {
                    Log("AVS2.Connect(): Warning! IsConnected == true");
                }
                else
                {
                    // With a different host the old session is closed on its own server first;
                    // with the same host it is simply replaced by the one ConnectToServer creates.
                    if (IsConnected && host != HostName) Disconnect(sessionID.ToString());
                    Init(host);
                    LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.Connect, checkDiskSpace = checkDiskSpace, forceReconnect = forceReconnect, host = host };
                    ConnectToServer(checkDiskSpace);
                    // Cleared even after a failure, which also clears the Connect2Server record
                    // written inside ConnectToServer, so a failed Connect is never replayed.
                    LastExecutedCommand = null; // This command must not be resent.
                }
            }
            if (IsConnected)
                HostName = host;
            return IsConnected;
        }

        /// <returns>True if successful otherwise false</returns>
        public static bool Disconnect(string ID)
        {
            // Closes the session named by ID and returns true only when the close succeeded and no
            // session remains.
            Log(String.Format("Disconnecting... {0} !", ID));
            LastExecutedCommand = null;
            // Unless ID is invalid, SessionClose clears SessionID whether or not the server
            // answered, so a false result here can still leave the client disconnected locally.
            if (!SessionClose(ID)) return false;
            return !IsConnected;
        }
        #endregion

        #region Recording Methods
        /// <summary>
        /// Start and Resume both send "start", and Pause and Stop both send "stop", so the server
        /// receives the same command for pausing and stopping. Each wrapper turns any exception
        /// into false.
        /// </summary>
        public static bool StartRecording(string ID, int license)
        {
            try
            {
	            Log(String.Format("Starting Recording for: {0} at {1}...!", ID, HostName));
	            return SendRecordingCommand(ID, "start", license);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool PauseRecording(string ID, int license)
        {
            try
            {
                Log(String.Format("Pausing Recording for: {0}...!", ID));
                return SendRecordingCommand(ID, "stop", license);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool ResumeRecording(string ID, int license)
        {
            try
            {
                Log(String.Format("Resuming Recording for: {0}...!", ID));
                return SendRecordingCommand(ID, "start", license);
            }
            catch (Exception)
            {
            }
            return false;
        }

        public static bool StopRecording(string ID, int license)
        {
            try
            {
                Log(String.Format("Stopping Recording for: {0}...!", ID));
                return SendRecordingCommand(ID, "stop", license);
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Sends session_record for ID under lockObject and returns true once the server has
        /// answered; an invalid ID, an HTTP error or any other exception gives false.
        /// </summary>
        private static bool SendRecordingCommand(string ID, string command, int license)
        {
            if (IsInvalidSessionID(ID))
                return false;

            // License 1 is sent as 2 and other values unchanged, e.g. 1 gives lic=2 and 3 gives
            // lic=3. The record keeps the unmapped value, so a replay maps it again.
            int li = license == 1 ? 2 : license;
            try
            {
                lock (lockObject)
                {
                    try
                    {
                        HttpWebRequest request = CreateRequest(String.Format("session_record?id={0}&command={1}&lic={2}", ID, command, li), "POST");
                        // Left set if the request throws, so ResendLastCommand can send the same
                        // command again; it is cleared only after the response arrives.
                        LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.RecordingCommand, ID = ID, command = command, license = license }; // This command should be resent.

                        if (request != null)
                        {
                            request.ContentLength = 0;
                            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                            {
                                long length = response.ContentLength;
                            }
                        }
                        LastExecutedCommand = null; // This command must not be resent.
                    }
                    catch (WebException webException)
                    {
                        Log("Error occurred when sending a recording command!");
                        LogWebException(webException);
                        return false;
                    }
                    catch
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        #region Debrief Methods
        /// <summary>
        /// True while a command has failed or is still in flight and can be replayed.
        /// </summary>
        public static bool HasLastCommand
        {
            get
            {
                return (LastExecutedCommand != null);
            }
        }

        /// <summary>
        /// Replays the recorded command with its stored arguments and returns that call's result.
        /// It returns false when nothing is recorded and true for a kind with no case below. The
        /// replayed command writes its own record, so the state afterwards depends on that
        /// command's outcome.
        /// </summary>
        public static bool ResendLastCommand()
        {
            if (LastExecutedCommand != null)
            {
                Log("Try to ResendLastCommand!");
                switch (LastExecutedCommand.LastCommandEnum)
                {
                    case LastCommandEnum.CloseSession:
                        return SessionClose(LastExecutedCommand.ID);
                    case LastCommandEnum.Connect:
                        return Connect(LastExecutedCommand.host, LastExecutedCommand.checkDiskSpace, LastExecutedCommand.forceReconnect);
                    case LastCommandEnum.Connect2Server:
                        return ConnectToServer(LastExecutedCommand.checkDiskSpace);
                    case LastCommandEnum.Disconnect:
                        return Disconnect(LastExecutedCommand.ID);
                    case LastCommandEnum.RecordingCommand:
                        return SendRecordingCommand(LastExecutedCommand.ID, LastExecutedCommand.command, LastExecutedCommand.license);
                    case LastCommandEnum.Debrief:
                        // Debrief is replayed with the current server type and host, not stored
                        // ones.
                        return Debrief(LastExecutedCommand.ID, LastExecutedCommand.license, IsSimViewServer, HostName);
                    case LastCommandEnum.AddFile:
                        return AddFile(LastExecutedCommand.ID, LastExecutedCommand.fullname, LastExecutedCommand.filename);
                    case LastCommandEnum.AddFiles:
                        return AddFiles(LastExecutedCommand.ID, LastExecutedCommand.folder);
                    case LastCommandEnum.ImportVideoSession:
                        return ImportVideoSession(LastExecutedCommand.ID);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// On a SimView server, opens the session's details page in the default browser and tries
        /// to bring it to the front. Otherwise it asks the server through session_debrief to show
        /// the debrief page. It returns false for an invalid ID, an HTTP error or another
        /// exception, and it always sets IsSimViewServer from its argument first.
        /// </summary>
        public static bool Debrief(string ID, int license, bool isSimViewServer, string aHostName)
        {
            IsSimViewServer = isSimViewServer;
            try
            {
                if (IsInvalidSessionID(ID))
                    return false;

                if (isSimViewServer)
                {
                    Log(String.Format("Launch default browser for SimView server to debrief page", ID));
                }
                else
                Log(String.Format("Redirect Session Viewer to debrief page", ID));
                try
                {
                    lock (lockObject)
                    {
                        if (isSimViewServer)
                        {
                            HostName = aHostName;
                            var URL = String.Format("{0}Simulation/Details/{1}", DebriefURL, ID);
                            Log(String.Format("Call SimView Server debrief page", URL));
                            try
                            {
                                Process process = StartProcess(URL);
                                try
                                {
                                    // WaitForInputIdle waits until the browser accepts input
                                    // before it is forced to the foreground. When StartProcess
                                    // returned null or the process has no graphical interface, the
                                    // exception is caught and only logged.
                                    process.WaitForInputIdle();
                                    Log("Setting browser as topmost");
                                    UnifiedTools.WindowHelper.ForceAppForeground(process);
                                }
                                catch
                                {
                                    Log("Unable to bring debriefing window to the top.");
                                }
                            }
                            catch (Exception exception)
                            {
                                // A Win32Exception from starting the browser still counts as
                                // success; any other exception is rethrown and ends as false in
                                // the outer catch blocks.
                                if (exception is Win32Exception)
                                    return true;
                                throw exception;
                            }
                            return true;
                        }

                        // Same license mapping as SendRecordingCommand: 1 becomes 2 and other
                        // values pass unchanged.
                        int lic = license == 1 ? 2 : license;
                        try
                        {
                            HttpWebRequest request = CreateRequest(String.Format("session_debrief?id={0}&lic={1}", ID, lic), "POST");
                            LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.Debrief, ID = ID, license = license }; // This command should be resent.
                            if (request != null)
                            {
                                request.ContentLength = 0;
                                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                                {
                                    long length = response.ContentLength;
                                }
                            }
                        }
                        catch (WebException webException)
                        {
                            Log("Error occurred when redirecting to debrief page");
                            LogWebException(webException);
                            return false;
                        }
                        catch
                        {
                            return false;
                        }
                        finally
                        {
                            // Cleared in finally, so unlike a recording command a failed debrief
                            // request is not left for ResendLastCommand.
                            LastExecutedCommand = null; // This command must not be resent.
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        #region Session Methods
        /// <summary>
        /// Logs the exception message and, when the server sent an error response, its body as
        /// well, skipping blank parts; reading the body consumes the error response stream.
        /// </summary>
        private static void LogWebException(WebException webException)
        {
            var message = webException.Message;
            var httpWebResponse = (HttpWebResponse)webException.Response;

            if (message.Trim().Length > 0)
            {
                Log("Response from video server: " + message);
            }
            if (httpWebResponse != null)
            {
                using (var responseSR = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    var returnVal = responseSR.ReadToEnd();
                    if (returnVal.Trim().Length > 0)
                    Log("Response body from video server: " + returnVal);
                }
            }
        }

        /// <summary>
        /// Treats null, empty and the string form of Guid.Empty as invalid and logs the attempt.
        /// The comparison is textual, so only the default lowercase hyphenated form is matched.
        /// </summary>
        private static bool IsInvalidSessionID(string ID)
        {
            bool invalidSessionID = (String.IsNullOrEmpty(ID) || ID == Guid.Empty.ToString());
            if (invalidSessionID)
            {
                Log("Calling command with invalid session id:" + ID);
            }
            return invalidSessionID;
        }

        /// <returns>True if successful otherwise false</returns>
        public static bool SessionClose(string ID)
        {
            // Sends session_close for ID and returns whether the server accepted it; on a SimView
            // server an HTTP error still counts as closed.
            if (IsInvalidSessionID(ID))
                return false;

            lock (lockObject)
            {
                try
                {
                    HttpWebRequest request = CreateRequest(String.Format("session_close?id={0}", ID), "POST");
                    LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.CloseSession, ID = ID };

                    if (request != null)
                    {
                        request.ContentLength = 0;
                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            long length = response.ContentLength;
                        }
                    }

                }
                catch (WebException webException)
                {
                    Log("Error occurred when closing session!");
                    LogWebException(webException);
                    if (IsSimViewServer)
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    // Runs on every path after validation, so the local session and any replay
                    // record are dropped even when the server call failed.
                    SessionID = Guid.Empty;
                    LastExecutedCommand = null;
                }
            }
            return true;
        }
        #endregion

        #region Status Methods

        /// <summary>
        /// Manual-reset event that GetStatus resets before each request and BroadCastStatus sets
        /// once a real or synthesized status has been published.
        /// </summary>
        public static ManualResetEvent StatusUpdatedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Polls the server's getstatus endpoint asynchronously and returns LastStatus after
        /// waiting at most one second for a result, so it can return the previous status while the
        /// request is still running. The response, a timeout after DefaultTimeout or an error is
        /// published later through BroadCastStatus. While one poll is pending, further calls return
        /// LastStatus at once.
        /// </summary>
        public static SimViewStatus GetStatus(bool getInitialStatus = false, bool runOnce = false, FilterType filter = FilterType.None)
        {
            // On managed thread 1 the poll runs on a new thread that is joined at once, so the
            // caller still blocks while the request and the wait happen on the other thread.
            if (Thread.CurrentThread.ManagedThreadId == 1)
            {
                Log("GetStatus call moved to new thread.");
                // The inner call's return value is discarded; the LastStatus it leaves behind is
                // returned instead.
                Thread t = new Thread(() => { GetStatus(getInitialStatus, runOnce, filter); });
                t.Start();
                t.Join();
                return LastStatus;
            }
            lock (lockObject)
            {
                // The flag is cleared by TimeoutCallback, which fires both when the response
                // arrives and when DefaultTimeout passes, and by the error paths; until then new
                // polls are skipped.
                if (hasOutstandingRequest)
                {
                    Log("GetStatus returned lastStatus directly since has outstanding request");
                    return LastStatus;
                }

                try
                {
                    hasOutstandingRequest = true;
                    StatusUpdatedEvent.Reset();
                    // An initial-status request is sent without a filter; otherwise the enum name
                    // is passed, e.g. filter=None.
                    HttpWebRequest request = CreateRequest(getInitialStatus ? "getstatus" : String.Format("getstatus?filter={0}", filter), "GET");

                    if (request == null)
                    {
                        Log("GetStatus failed create request");
                        UpdateLastStatusOnError();
                        hasOutstandingRequest = false;
                        return LastStatus;
                    }

                    RequestState state = new RequestState(getInitialStatus, runOnce, filter, request);

                    IAsyncResult result = request.BeginGetResponse(new AsyncCallback(ResponseCallback), state);
                    // The wait handle signals when the response arrives, so TimeoutCallback runs
                    // then with timedOut false, or after 5000 ms with timedOut true;
                    // executeOnlyOnce makes it run a single time.
                    ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, new WaitOrTimerCallback(TimeoutCallback), state, DefaultTimeout, true);

                    // If a status is published within one second, the response is closed here;
                    // otherwise LastStatus is returned as it stands and the callbacks finish
                    // later.
                    if (StatusUpdatedEvent.WaitOne(1000))
                    {
                        if (state.response != null) state.response.Close();
                    }
                    return LastStatus;
                }
                catch (WebException webException)
                {
                    hasOutstandingRequest = false;
                    Log("Error occurred when requesting status!");
                    LogWebException(webException);
                    UpdateLastStatusOnError();
                    return LastStatus;
                }
            }
        }

        public static SimViewStatus LastStatus = null;
        /// <summary>
        /// True only when the status holds exactly one warning that is DebriefingSystemLost or
        /// FeatureNotSupported. BuildLostConnectionStatus produces exactly that shape, while the
        /// two-warning status that ResponseCallback builds for an HTTP error does not match.
        /// </summary>
        public static bool HasConnectionError()
        {
            return (LastStatus != null && LastStatus.Warnings != null && LastStatus.Warnings.Count == 1 && (LastStatus.Warnings[0].Id == NotificationType.DebriefingSystemLost || LastStatus.Warnings[0].Id == NotificationType.FeatureNotSupported));
        }

        /// <summary>
        /// Shared by GetStatus and the status callbacks to keep a single poll in flight.
        /// </summary>
        public static bool hasOutstandingRequest = false;

        /// <summary>
        /// Runs once per poll. On timeout it publishes a lost-connection status and aborts the
        /// request, which ends the pending request with a WebException in ResponseCallback. On
        /// normal completion it only clears the pending flag.
        /// </summary>
        private static void TimeoutCallback(object obj, bool timedOut)
        {
            hasOutstandingRequest = false;
            if (timedOut)
            {
                RequestState state = obj as RequestState;
                if (state != null)
                {
                    BroadCastStatus(BuildLostConnectionStatus(), state.GetInitialStatus, state.RunOnce);
                    if (state.request != null)
                        state.request.Abort();
                }
            }
        }

        /// <summary>
        /// Completes the status request and starts reading the body in BUFFER_SIZE chunks through
        /// ReadCallBack; on an HTTP error it decides which warning status to publish.
        /// </summary>
        private static void ResponseCallback(IAsyncResult asynchronousResult)
        {
            RequestState state = (RequestState)asynchronousResult.AsyncState;
            HttpWebRequest request = state.request;
            SimViewStatus simViewStatus = null;
            try
            {
                state.response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
                var statusCode = state.response.StatusCode;
                var statusDescription = state.response.StatusDescription;
                Stream responseStream = state.response.GetResponseStream();
                state.streamResponse = responseStream;
                responseStream.BeginRead(state.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), state);
                return;
            }
            catch (WebException webException)
            {
                UpdateLastStatusOnError();
                Log("ResponseCallBack Exception raised!");
                LogWebException(webException);
                var webResponse = webException.Response as HttpWebResponse;
                // No response at all, or a 404, means the session or server is gone: unless the
                // status is Success or CacheEntryNotFound, a single-warning lost-connection status
                // is published.
                if (webResponse == null || webResponse != null && webResponse.StatusCode == HttpStatusCode.NotFound) // The debrief session is gone
                {
                    if (webException.Status != WebExceptionStatus.Success && webException.Status != WebExceptionStatus.CacheEntryNotFound)
                    {
                        simViewStatus = BuildLostConnectionStatus();
                    }
                }
                else
                {
                    // Any other HTTP status produces two DebriefingSystemLost warnings, the second
                    // carrying the status code name, e.g. "InternalServerError" for a 500.
                    List<Warning> warnings = new List<Warning>();
                    warnings.Add(new Warning { Id = NotificationType.DebriefingSystemLost, Message = Resources.NotificationType_DebriefingSystemLost });
                    warnings.Add(new Warning { Id = NotificationType.DebriefingSystemLost, Message = webResponse.StatusCode.ToString() }); // The message will be logged if it exists
                    simViewStatus = new SimViewStatus() { CallerId = GetCallerId(), SimulationId = SessionID, Warnings = warnings };
                }
            }
            if (simViewStatus != null)
            {
                BroadCastStatus(simViewStatus, state.GetInitialStatus, state.RunOnce);
            }
            hasOutstandingRequest = false;
        }

        /// <summary>
        /// Builds the single-warning status used for timeouts and lost connections, stamped with
        /// the registry caller ID and the current session.
        /// </summary>
        private static SimViewStatus BuildLostConnectionStatus()
        {
            List<Warning> warnings = new List<Warning>();
            warnings.Add(new Warning { Id = NotificationType.DebriefingSystemLost, Message = Resources.NotificationType_DebriefingSystemLost });
            return new SimViewStatus() { CallerId = GetCallerId(), SimulationId = SessionID, Warnings = warnings };
        }

        /// <summary>
        /// Replaces an existing status with the lost-connection one but leaves a null status null.
        /// An error before the first successful poll therefore stores nothing, and this method
        /// raises no event in either case.
        /// </summary>
        private static void UpdateLastStatusOnError()
        {
            if (LastStatus != null)
            {
                LastStatus = BuildLostConnectionStatus();
            }
        }

        /// <summary>
        /// Appends each chunk to the state's buffer and chains the next BeginRead until a zero-byte
        /// read marks the end, then closes the stream and publishes the deserialized status. Each
        /// byte is decoded on its own as ASCII, so a chunk boundary cannot split a character.
        /// </summary>
        private static void ReadCallBack(IAsyncResult asyncResult)
        {
            try
            {
                RequestState state = (RequestState)asyncResult.AsyncState;
                Stream responseStream = state.streamResponse;
                int read = responseStream.EndRead(asyncResult);
                if (read > 0)
                {
                    state.requestData.Append(ASCIIEncoding.ASCII.GetString(state.BufferRead, 0, read));
                    IAsyncResult asynchronousResult = responseStream.BeginRead(state.BufferRead, 0, BUFFER_SIZE, new AsyncCallback(ReadCallBack), state);
                }
                else
                {
                    string response = "";
                    // A body of zero or one character is treated as empty.
                    if (state.requestData.Length > 1) //prevents exceptions for empty responses
                    {
                        response = state.requestData.ToString();
                    }

                    responseStream.Close();

                    var serializer = new JavaScriptSerializer();
                    BroadCastStatus(serializer.Deserialize<SimViewStatus>(response), state.GetInitialStatus, state.RunOnce);
                }
            }
            catch (WebException webException)
            {
                UpdateLastStatusOnError();
                Log("ReadCallBack Exception raised!");
                LogWebException(webException);
            }
            catch (Exception exception)
            {
                // Errors here, including deserialization failures, mark an existing status as lost
                // without raising StatusUpdated or setting StatusUpdatedEvent.
                UpdateLastStatusOnError();
                Log("ReadCallBack Exception: " + exception.Message);
            }
        }

        /// <summary>
        /// Stores the status before notifying, so handlers and waiters that read LastStatus see the
        /// new value. It then raises StatusUpdated and finally sets StatusUpdatedEvent to release
        /// GetStatus.
        /// </summary>
        private static void BroadCastStatus(SimViewStatus simViewStatus, bool isInitialStatus = false, bool runOnce = false)
        {
            LastStatus = simViewStatus;
            if (StatusUpdated != null)
            {
                StatusUpdated(simViewStatus, isInitialStatus, runOnce);
            }
            StatusUpdatedEvent.Set();
        }
        #endregion

         #region Reset Debriefing System

        /// <summary>
        /// Stores _Url as the host and sends session_reset with this caller ID, machine and user;
        /// SessionID is not changed. Returns false on any request error.
        /// </summary>
        public static bool ResetDebriefingSystem(string _Url)
        {
            lock (lockObject)
            {
                try
                {
                    if (HostName != _Url)
                    {
                        HostName = _Url;
                    }
                    Log("Calling ResetDebriefingSystem!");
                    HttpWebRequest request = CreateRequest(String.Format("session_reset?caller_id={0}&hostname={1}&username={2}", GetCallerId(), Environment.MachineName, Environment.UserName), "POST");

                    if (request != null)
                    {
                        request.ContentLength = 0;
                        using (WebResponse response = request.GetResponse())
                        {
                            long length = response.ContentLength;
                        }
                    }

                }
                catch (WebException webException)
                {
                    Log("Error occurred when trying to reset session!");
                    LogWebException(webException);
                    return false;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Files
        /// <summary>
        /// Uploads each file below folder, subfolders included, under its path relative to folder,
        /// and stops at the first failed upload. A missing folder, or a listing that cannot be
        /// read, returns true without uploading anything.
        /// </summary>
        public static bool AddFiles(string ID, string folder)
        {
            if (IsInvalidSessionID(ID))
                return false;

            lock (lockObject)
            {
                if (Directory.Exists(folder))
                {
                    LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.AddFiles, ID = ID, folder = folder }; // This command should be resent.
                    string[] files = tryGetFiles(folder);
                    if (files != null)
                    {
                        foreach (var fileName in files)
                        {
                            using (FileStream inStream = File.OpenRead(fileName))
                            {
                                // The relative name drops folder and one separator, e.g. folder
                                // "C:\rec" and file "C:\rec\cam\a.mp4" give "cam\a.mp4"; this
                                // requires folder to have no trailing separator.
                                string uploadFile = fileName.Substring(folder.Length+1);
                                // Returning here keeps LastExecutedCommand set, so a replay
                                // uploads the whole folder again starting from the first file.
                                if (WriteFileToServer(ID, uploadFile, inStream) == false) return false;
                            }
                        }
                    }
                    LastExecutedCommand = null; // This command must not be resent.
                }
            }
            return true;
        }

        public static bool AddFile(string ID, string fullName)
        {
            return AddFile(ID, fullName, Path.GetFileName(fullName));
        }

        /// <summary>
        /// Uploads one file under fileName. A missing file returns true without uploading, and a
        /// failed upload leaves the command recorded for ResendLastCommand.
        /// </summary>
        public static bool AddFile(string ID, string fullName, string fileName)
        {
            if (IsInvalidSessionID(ID))
                return false;

            lock (lockObject)
            {
                if (File.Exists(fullName))
                {
                    LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.AddFile, ID = ID, fullname = fullName, filename = fileName }; // This command should be resent.
                    using (FileStream inStream = File.OpenRead(fullName))
                    {
                        if (WriteFileToServer(ID, fileName, inStream) == false) return false;
                    }
                    LastExecutedCommand = null; // This command must not be resent.
                }
            }
            return true;
        }

        /// <summary>
        /// Asks the user whether to save the session locally. After confirmation and a file choice,
        /// it zips the files below sourceFolder into an .ssx archive whose comment is the session
        /// ID. When recordingEnabled is true the message also says the server is not responding,
        /// and each path that completes returns true, including cancel and zip errors.
        /// </summary>
        public static bool MakeSessionFile(string ID, string sourceFolder, bool recordingEnabled)
        {
            string strTitle = "";
            string strMessage = "";
            if (recordingEnabled)
            {
                strTitle = Resources.DialogText_ServerNotRespondingTitle;
                strMessage = Resources.DialogText_ServerNotResponding + "\n" + Resources.DialogText_SaveSessionNow;
            }
            else
            {
                strTitle = Resources.DialogText_SaveSessionFiles;
                strMessage = Resources.DialogText_SaveSessionNow;
            }
            // Cancel skips saving altogether; only OK goes on to the save dialog.
            if (DialogResult.OK == MessageBox.Show(null, strMessage, strTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
            {
                SaveFileDialog fileDialog = new SaveFileDialog();
                fileDialog.Filter = Resources.DialogText_DebriefingFiles + " (*.ssx) |*.ssx";
                fileDialog.FilterIndex = 0;
                if (SessionSavePath == null)
                    SessionSavePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                fileDialog.InitialDirectory = SessionSavePath;
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    lock (lockObject)
                    {
                        using (FileStream fsOut = new FileStream(fileDialog.FileName, FileMode.Create, FileAccess.Write))
                        {
                            ZipOutputStream zipStream = new ZipOutputStream(fsOut);
                            // The using block owns the output file, so closing the zip stream must
                            // not close that file first.
                            zipStream.IsStreamOwner = false;	// False stops the Close also Closing the underlying stream.
                            zipStream.SetLevel(3);              // 0 - store only to 9 - means best compression
                            zipStream.SetComment(ID);
                            if (Directory.Exists(sourceFolder))
                            {
                                string[] files = tryGetFiles(sourceFolder);
                                if (files != null)
                                {
                                    bool hasError = false;
                                    try
                                    {
                                        foreach (var filename in files)
                                        {
                                            ZipEntry entry = new ZipEntry(filename.Substring(sourceFolder.Length + 1));
                                            using (FileStream fs = File.OpenRead(filename))
                                            {
                                                // Each file is read whole into memory and written as
                                                // one entry whose size equals the file length.
                                                byte[] buffer = new byte[fs.Length];
                                                fs.Read(buffer, 0, buffer.Length);
                                                entry.Size = fs.Length;
                                                fs.Close();
                                                zipStream.PutNextEntry(entry);
                                                zipStream.Write(buffer, 0, buffer.Length);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // An error stops adding entries; the archive is still
                                        // finished and closed with the entries written so far, and
                                        // the success message is not shown.
                                        hasError = true;
                                    }
                                    finally
                                    {
                                        zipStream.Finish();
                                        zipStream.Close();
                                    }
                                    if (hasError == false)
                                    {
                                        MessageBox.Show(Resources.DialogText_SessionDataNowSaved);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        #region Import Video Session
        /// <summary>
        /// Asks the server to import the video of the first previous session into session id. With
        /// no previous session it returns true without a request. A request failure returns false,
        /// and the record is cleared on both paths.
        /// </summary>
        public static bool ImportVideoSession(string id)
        {
            if (IsInvalidSessionID(id))
                return false;

            if (previousSessionIDs.Count > 0)    
            {
                Log(String.Format("Calling ImportVideoSession: id={0}", id));
                var prevId = previousSessionIDs[0].ToString();
                lock (lockObject)
                {
                    // Remains true after this call returns; only KeepAlive clears it.
                    busyWakingUp = true;
                    try
                    {
                        WebRequest request = CreateRequest(String.Format("session_importvideo?id={0}&videoId={1}", id, prevId), "POST");
                        LastExecutedCommand = new LastCommand() { LastCommandEnum = LastCommandEnum.ImportVideoSession, ID = id };
                        if (request != null)
                        {
                            request.ContentLength = 0;
                            using (WebResponse response = request.GetResponse())
                            {
                                long length = response.ContentLength;
                                Log(String.Format("ImportVideoSession succeedded for ID: {0}", id));
                            }
                        }
                    }
                    catch
                    {
                        Log(String.Format("ImportVideoSession failed for ID: {0}", id));
                        return false;
                    }
                    finally
                    {
                        LastExecutedCommand = null;
                    }
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Sends a keepalive POST without waiting for the answer and clears busyWakingUp right
        /// after starting it; FinishWebRequest sets awoken later, when the server replies.
        /// </summary>
        public static void KeepAlive()
        {
            Log("KeepAlive - ENTER");
            try
            {
                WebRequest request = CreateRequest(String.Format("keepalive"), "POST");
                if (request != null)
                {
                    request.ContentLength = 0;
                    request.BeginGetResponse(new AsyncCallback(FinishWebRequest), request);
                }
            }
            catch (Exception exception)
            {
                Log("KeepAlive - Error occurred: " + exception.Message);
            }

            busyWakingUp = false;
        }

        /// <summary>
        /// Ends the keepalive request on a callback thread; success sets awoken, and failures are
        /// only logged.
        /// </summary>
        private static void FinishWebRequest(IAsyncResult result)
        {
            try
            {
                using (HttpWebResponse response = (result.AsyncState as HttpWebRequest).EndGetResponse(result) as HttpWebResponse)
                {
                    long length = response.ContentLength;
                    Log("KeepAlive - SUCCESS");
                    awoken = true;
                }
            }
            catch (WebException webException)
            {
                LogWebException(webException);
                Log("KeepAlive - FAILED");
            }
            catch (Exception exception)
            {
                Log("KeepAlive - Error occurred: " + exception.Message);
            }
        }

        #region Server Caller ID
        /// <summary>
        /// Return Caller ID as string
        /// </summary>
        public static string CallerIDAsString()
        {
            // Reads the caller ID from the registry on each call rather than from the callerID
            // field, so SetCallerID does not change this value.
            var gstr = GetCallerId().ToString();
            Log(string.Format("Returning CallerIDAsString: {0}", gstr));
            return gstr.ToString();
        }

        /// <summary>
        /// Returns Simulator Caller Id from registry. If not found - new Caller Id is created and saved into registry.
        /// </summary>
        private static Guid GetCallerId()
        {
            // Reads the per-user registry value, and when it is missing or not a GUID creates and
            // stores a new one, so later calls return the same ID. If the registry cannot be read
            // or written, a new GUID is returned without storing it, so each such call gives a
            // different ID.
            Guid callerId;
            try
            {
                const string keyStr = @"HKEY_CURRENT_USER\Software\Zalrevel Medical\SimView";
                const string valueStr = "SimulatorCallerId";
                var regValue = Registry.GetValue(keyStr, valueStr, null);
                if (regValue == null || !Guid.TryParse(regValue as string, out callerId))
                {
                    callerId = Guid.NewGuid();
                    Registry.SetValue(keyStr, valueStr, callerId.ToString());
                }
            }
            catch (Exception ex)
            {
                Log("GetCallerId failed: " + ex);
                callerId = Guid.NewGuid();
            }
            return callerId;
        }

        /// <summary>
        /// Initialized once, when the class is first used. Only SetCallerID and IsSameCallerID use
        /// this field; requests send the value from GetCallerId.
        /// </summary>
        private static Guid callerID = GetCallerId();

        /// <summary>
        /// Sets CallerId per current debriefing session
        /// </summary>
        /// <returns>True if guid is valid</returns>
        public static bool SetCallerID(string guid)
        {
            Guid guidtmp;
            // A valid GUID becomes the compared ID; anything else, null included, restores the
            // registry value and returns false.
            if (Guid.TryParse(guid, out guidtmp))
            {
                callerID = guidtmp;
                return true;
            }
            else // Use caller ids from registry
            {
                callerID = GetCallerId();// Use default
            }
            return false;
        }

        /// <summary>
        /// Checks if server call id is same as simulator call id. This is used for debriefing.
        /// </summary>
        public static bool IsSameCallerID(Guid guid)
        {
            // Compares against the value set by SetCallerID, or against the registry value read
            // when the class was initialized.
            return callerID == guid;
        }
        #endregion

        #region Write File
         /// <returns>True if success, false if failed to write</returns>
         private static bool WriteFileToServer(string ID, string fileName, Stream fileStream)
        {
            // Sends fileStream as the body of a PUT to session_add_file with the name escaped for
            // a URL, e.g. "cam\a.mp4" becomes "cam%5Ca.mp4". Any exception is logged and returns
            // false.
            Log(string.Format("WriteFileToServer: id={0}, fileName={1}", ID, fileName));
            try
            {
                HttpWebRequest request = CreateRequest(String.Format("session_add_file?id={0}&file_name={1}", ID, Uri.EscapeDataString(fileName)), "PUT");
                // The content length comes from the stream, so the stream must support Length, as
                // the FileStreams passed by AddFile and AddFiles do.
                request.ContentLength = fileStream.Length;
                if (request != null)
                {
                    using (Stream postStream = request.GetRequestStreamWithTimeout())
                    {
                        fileStream.CopyTo(postStream);
                    }
                    using (WebResponse webResponse = request.GetResponseWithTimeout())
                    {
                        return true;
                    }
                }
            }
            catch (Exception exc)
            {
                Log(string.Format("ERROR DURING FILE UPLOAD: \nMessage: {0}\nException: {1}", exc.Message, exc.InnerException));
                return false;
            }
            return true;
        }

        private static byte[] tryGetFileData(string fileName)
        {
            using(Stream s = File.Open(fileName, FileMode.Open))
            {
                byte[] data = new byte[s.Length];            s.Read(data, 0, (int)s.Length);            s.Close();
                return data;
            }
        }

        /// <summary>
        /// Lists all files below folder recursively and returns null instead of throwing when the
        /// folder cannot be read.
        /// </summary>
        private static string[] tryGetFiles(string folder)
        {
            string[] files = null;
            try
            {
                files = Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories);
            }
            catch { }
            return files;
        }
        #endregion
        #endregion // Files
    }
}
