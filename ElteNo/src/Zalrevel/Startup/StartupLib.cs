/*
 * Acts as the program's static entry point for startup, connection supervision, reconnecting,
 * shutdown or restart, and periodic processing of buffered server data. Initialize must run first
 * and only once, because it creates the shared startupManager that most members forward to.
 * SetReconnectDelegates then stores the reconnect callbacks and registers Reconnect and ShutDown
 * with NetClientManager. StartConnectionCheck and StartParameterUpdate drive two independent
 * timers, and Reconnect stops both before handing the stored delegates to startupManager.
 * ShutDown, RestartDueToNewSession and KillIfAlreadyRunning all lead through KillOrRestart to
 * KillMe, which either waits for the server to disappear and restarts, or kills the process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using SapsCommonResources;
using ElteNo.Properties;
using Zalrevel.ManikinCapabilitiesLib;
using Lleap.EventHub.Handler.Services;
using Lleap.Ui.Base.Helpers;
using NetClientLib;
using static Zalrevel.Startup.Tools;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Every member is static, so all flags, timers and delegates here are shared process-wide;
    /// only isProcessing and processTimer are guarded by a lock.
    /// </summary>
    public static class StartupLib
    {
        /// <summary>
        /// Written by KillOrRestart and read by KillMe to choose between waiting for the server and
        /// restarting, or killing the process at once.
        /// </summary>
        private static bool restartAtServerShutDown = false;
        /// <summary>
        /// Set only by KillIfAlreadyRunning when a visible instance survives; CleanupBeforeKill
        /// then brings the window of a process with this process's name to the front before this
        /// one exits.
        /// </summary>
        private static bool bringRunningToFront = false;
        /// <summary>
        /// Set to true by KillOrRestart before any dialog or kill happens; nothing in this class
        /// sets it back to false.
        /// </summary>
        public static bool IsAboutToShutDown = false;
        /// <summary>
        /// Upper bound in milliseconds that KillMe passes to WaitForServerToDisappearAsync before
        /// it restarts anyway.
        /// </summary>
        private const int SIMSERVER_SHUTDOWN_WAIT_MS = 20000;

        /// <summary>
        /// Stored by SetReconnectDelegates; Reconnect forwards them to startupManager only when
        /// both are non-null.
        /// </summary>
        private static Func<bool> connectionLost;
        private static Func<ConnectionRestoredResult> connectionRestored;

        /// <summary>
        /// Runs inside CleanupBeforeKill just before the process is killed or restarted; any
        /// exception it throws is swallowed.
        /// </summary>
        private static Action cleanupOnKillCallback;

        /// <summary>
        /// Removes only the reconnect callback; the shutdown callback registered by SetOnReconnect
        /// stays in place.
        /// </summary>
        public static void ClearReconnect() => NetClientManager.sGet().SetOnReconnectCallback(null);
        public static void SetOnReconnect()
        {
            NetClientManager.sGet().SetOnReconnectCallback(Reconnect);
            NetClientManager.sGet().SetOnShutDownCallback(ShutDown);
        }

        public static void SetCleanupOnKillCallback(Action callback) => cleanupOnKillCallback = callback;

        //
        // If reconnect is polling for a patient monitor, wait for a time before trying a new complete restart
        // since the caller does not reconnect if it is possible to poll.
        // If re-connect is successful withing wait time it will run an ordinary reconnect.
        //
        private const int PATIENTMONITOR_POLLING_RECONNECT_TIMEOUT_MS = 7000;

        /// <summary>
        /// Runs on a thread-pool task and returns at once. After 7 s it asks NetClientManager
        /// whether the link is up, and an exception counts as down. When it is down, the current
        /// simulator is written into the saved StartupState before Tools.Restart, so the restarted
        /// program connects to the same simulator.
        /// </summary>
        private static void HandlePollingPatientMonitorReconnect()
        {
#pragma warning disable CS4014 // Because this call is not awaited, execution of the current method continues before the call is completed
            Task.Run(async () =>
            {
                await Task.Delay(PATIENTMONITOR_POLLING_RECONNECT_TIMEOUT_MS);
                
                var isConnectionOk = false;
                try
                {
                    isConnectionOk = NetClientManager.sGet().isServerConnectionOk();
                }
                catch
                {
                    isConnectionOk = false;
                }
                Log.Info($"Verify connection to server or restart: {isConnectionOk}");

                if (!isConnectionOk)
                {
                    Log.Info($"Polling system failed to regain connection. Restart to connect again towards {startupManager.GetConnectionSimulator()}.");

                    var state = StartupState.Load();
                    state.Simulator = startupManager.GetConnectionSimulator();
                    StartupState.Save(state);
                    Tools.Restart();
                }
            }).ConfigureAwait(false);
        }
        /// <summary>
        /// Registered as NetClientManager's reconnect callback. A missing or disabled
        /// connection-check timer means periodic checking is not running; in that case only the
        /// patient monitor in polling mode does anything, through the delayed restart.
        /// </summary>
        private static void Reconnect()
        {
            Log.Info("Reconnect");
            // The null-conditional compared with true treats a timer that was never created the
            // same as a disabled one.
            if (connectionCheckTimer?.Enabled != true)
            {
                Log.Info("Connection check timer is off");
                //
                // Handle case that reconnect is polling for a patient monitor.
                // Wait for a time before trying a new complete restart since the caller does not retry.
                //
#pragma warning disable CS0162 // Unreachable code detected
                if (UsePolling && IsPatientMonitor)
#pragma warning restore CS0162 // Unreachable code detected
                {
                    HandlePollingPatientMonitorReconnect();
                }
                
                return;
            }

            // Both timers are stopped first so that no periodic check or buffered-data processing
            // touches the server while startupManager reconnects.
            Log.Info("Stop connection check and parameter update");
            StopConnectionCheck();
            StopParameterUpdate();

            if (connectionLost == null || connectionRestored == null)
                Log.Info("Missing connection callbacks : do nothing");
            else
                startupManager.Reconnect(connectionLost, connectionRestored);

        }
        public static bool IsReconnecting => startupManager.IsReconnecting;

        public static bool IsAppStarting => startupManager.IsAppStarted;

        /// <summary>
        /// Started by KillOrRestart when a message is shown, so shutdown goes ahead after 4 s even
        /// if the user leaves the message box open.
        /// </summary>
        private static void KillThread()
        {
            System.Threading.Thread.Sleep(4000);
            KillMe();
        }

        /// <summary>
        /// When a restart is wanted, it stops both timers, waits up to SIMSERVER_SHUTDOWN_WAIT_MS
        /// for the server host to disappear, then cleans up and restarts on the UI thread.
        /// Otherwise it cleans up and kills the current process at once.
        /// </summary>
        private static void KillMe()
        {
            if (restartAtServerShutDown)
            {
                // The host name is read before the timers are stopped and the wait begins.
                var host = startupManager.GetConnectionHostName();

                StopConnectionCheck();
                StopParameterUpdate();
                // ContinueWith runs whatever way the wait ends, so a timeout still leads to a
                // restart.
                SimulatorDiscovery.WaitForServerToDisappearAsync(host, IsConnectedDirectlyToSimPadLinkBox, SIMSERVER_SHUTDOWN_WAIT_MS)
                    .ContinueWith(_ =>
                    {
                        Tools.RunOnUIThread(new Action(() =>
                        {
                            // in case settings needs update or something
                            CleanupBeforeKill();
                            Tools.Restart();
                        }));
                    });
            }
            else
            {
                CleanupBeforeKill();
                Process.GetCurrentProcess().Kill();
            }

        }

        /// <summary>
        /// Bringing the other instance forward comes before the kill callback; a failing callback
        /// cannot stop the kill or restart that follows.
        /// </summary>
        private static void CleanupBeforeKill()
        {
            if (bringRunningToFront)
            {
                UnifiedTools.WindowHelper.BringToFrontIfExist(Process.GetCurrentProcess().ProcessName);
            }

            try
            {
                cleanupOnKillCallback?.Invoke();
            }
            catch { }
        }

        /// <summary>
        /// Called by the server when it shuts down. The flag matching this program's role is
        /// chosen; a restart gets no message, while a plain shutdown gets a message naming the
        /// program.
        /// </summary>
        public static void ShutDown(bool restartLLEAP, bool restartPM)
        {
          
            // The calling thread's UI culture is set so the resource string and translations below
            // come out in the configured locale.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Translator.SpecificLocale);
            var doRestart = IsPatientMonitor ? restartPM : restartLLEAP;
            var message = doRestart ? null : String.Format(Resources.SEDidShutDown, IsPatientMonitor ? Translator.gettextTranslate("Patient Monitor") : Translator.gettextTranslate("LLEAP"));
            KillOrRestart(doRestart, message);
        }

        public static void RestartDueToNewSession()
        {
            KillOrRestart(true, Resources.SEStartedNewSession);
        }

        /// <summary>
        /// A null or empty reason skips the dialog and calls KillMe at once. With a reason, a
        /// background thread calls KillMe after 4 s while this thread shows the message. Closing
        /// the message also leads to KillMe on this thread.
        /// </summary>
        public static void KillOrRestart(bool doRestart, string reason)
        {
            restartAtServerShutDown = doRestart;
            IsAboutToShutDown = true;
            if (reason != null && reason.Length > 0)
            {
                System.Threading.Thread t = new System.Threading.Thread(KillThread);
                t.Start();
                do { }
                while (MessageBoxResult.No == MessageBox.Show(reason, ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning));
            }
            KillMe();
        }

        /// <summary>
        /// Exits early only when the setting is exactly "true", which is case-sensitive. Otherwise
        /// it checks twice, one second apart, for other instances. Only windowless ones are killed.
        /// If any instance is left, such as one with a window or one whose kill failed, this
        /// instance closes itself quietly and brings that one forward.
        /// </summary>
        public static void KillIfAlreadyRunning()
        {
            var allowMultipleInstances = ConfigurationManager.AppSettings["allowMultipleInstances"];
            if (allowMultipleInstances == "true")
            {
                return;
            }

            List<int> processes;
            if (Tools.IsAlreadyRunning(out processes))
            {
                // ConnectionCheckInterval (1000 ms) is reused here as the pause between the two
                // checks, so an instance that is already exiting is not counted.
                System.Threading.Thread.Sleep(ConnectionCheckInterval);
                if (Tools.IsAlreadyRunning(out processes))
                {
                    int killedProcessCount = 0;
                    foreach (int processId in processes)
                    {
                        //Do not kill process really, if there is a GUI doing something (e.g. program is already started)
                        Process process = Process.GetProcessById(processId);
                        if (process != null && process.MainWindowHandle == IntPtr.Zero)
                        {
                            if (Tools.KillProcesses(new List<int>() { processId }))
                            {
                                killedProcessCount++;
                            }
                        }
                    }

                    //NOTE: The showing process (e.g. GUI visible) will clean itself up if it fails to kill the
                    //      invisible process. We do not need to kill it when it is visible (i.e. we skip that step).
                    if (killedProcessCount < processes.Count)
                    {
                        bringRunningToFront = true;
                        try
                        {
                            KillOrRestart(false, ""); // Close this instance gracefully...
                        }
                        catch (Exception e)
                        {
                            Log.Error(e, "Failed to shutdown");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The parameters share the fields' names, so the class name is needed to assign the static
        /// fields; registration with NetClientManager follows the assignment.
        /// </summary>
        public static void SetReconnectDelegates(Func<bool> connectionLost, Func<ConnectionRestoredResult> connectionRestored)
        {
            StartupLib.connectionLost = connectionLost;
            StartupLib.connectionRestored = connectionRestored;
            SetOnReconnect();
        }

        /// <summary>
        /// Used both as the connection-check timer interval and as the pause in
        /// KillIfAlreadyRunning.
        /// </summary>
        const int ConnectionCheckInterval = 1000;

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that owns the message loop. It is
        /// created lazily once and then only enabled or disabled.
        /// </summary>
        private static System.Windows.Forms.Timer connectionCheckTimer;
        /// <summary>
        /// Does nothing in polling mode. Calling it again re-enables the existing timer instead of
        /// adding a second Tick handler.
        /// </summary>
        public static void StartConnectionCheck()
        {
#pragma warning disable CS0162 // Unreachable code detected
            if (UsePolling)
            {
                return;
            }
#pragma warning restore CS0162 // Unreachable code detected

            if (connectionCheckTimer == null)
            {
                connectionCheckTimer = new System.Windows.Forms.Timer();
                connectionCheckTimer.Interval = ConnectionCheckInterval;
                connectionCheckTimer.Tick += ConnectionCheck;
            }

            connectionCheckTimer.Enabled = true;
        }

        /// <summary>
        /// Besides stopping future ticks, this also asks NetClientManager to cancel a server check
        /// that may be in progress.
        /// </summary>
        public static void StopConnectionCheck()
        {
            if (connectionCheckTimer != null)
            {
                connectionCheckTimer.Enabled = false;
            }
            NetClientLib.NetClientManager.sGet().CancelServerConnectionCheck();
        }

        /// <summary>
        /// Set while ConnectionCheck runs so that a tick arriving before the previous check returns
        /// leaves at once.
        /// </summary>
        static bool skipConnectionCheck = false;

        /// <summary>
        /// The check only writes a local log entry when the connection is down; it does not call
        /// Reconnect itself.
        /// </summary>
        private static void ConnectionCheck(object sender, System.EventArgs e)
        {
            ObsaVex.Profiler.Report("ConnectionCheck");
            // Sometimes ConnectionCheck is hanging (e.g. when the connection is pulled)
            // Prevent several ConnectionCheck instances running at the same time.
            if (skipConnectionCheck)
            {
                return;
            }
            skipConnectionCheck = true;
            try
            {
                // The finally block still clears skipConnectionCheck on this early return.
                if (startupManager.IsLoggingIn)
                {
                    // During logout, connectionCheckTimer can still be active...
                    // Do nothing and wait until logout is handled.
                    return;
                }
                else
                {
                    if (!NetClientManager.sGet().isServerConnectionOk())
                    {
                        NetDataLib.ClientWarningManager.get().addDataToLocalLog("The connection to the server was lost (periodical check)");
                    }
                }
            }
            finally
            {
                skipConnectionCheck = false;
            }
        }

        public static bool DebriefingEnabled => startupManager.DebriefingEnabled;
        /// <summary>
        /// Unlike DebriefingEnabled, this yields null instead of throwing when Initialize has not
        /// run yet.
        /// </summary>
        public static bool? IsLocalDebriefing => startupManager?.IsLocalDebriefing;
        public static void SelectDebriefSystem(Debriefing overrideDebriefSystem, bool isConnected = false) 
            => startupManager.SelectDebriefSystem(overrideDebriefSystem, isConnected);

        public static void ReselectDebriefingSystem() => startupManager.ReselectDebriefingSystem();

        /// <summary>
        /// Calls each subscriber one at a time, in the order they were added, through reflection.
        /// It logs each handler and pumps Windows Forms messages before each call. An exception
        /// thrown by a handler reaches the caller wrapped in TargetInvocationException, and the
        /// handlers after it are not called.
        /// </summary>
        static void InvokeWithUIUpdate<T>(Action<T> events, T arg)
        {
            if (events == null)
            {
                return;
            }
            foreach (Delegate d in events.GetInvocationList())
            {
                Log.Info("Invoke method " + d.Method?.ToString() + " in " + d.Target?.ToString());
                // Application.DoEvents() will prevent FormatExceptions in GpbsSettingsGraphData from occuring.
                // http://stackoverflow.com/questions/11722913/procedure-too-big-format-exception-in-controls-loadimage 
                System.Windows.Forms.Application.DoEvents();
                // For a static handler Target is null, which reflection accepts for static
                // methods.
                d.Method.Invoke(d.Target, new object[] { arg });
            }
        }

        /// <summary>
        /// The same as the generic overload, for handlers that take no argument.
        /// </summary>
        private static void InvokeWithUIUpdate(Action events)
        {
            if (events == null)
            {
                return;
            }
            foreach (var d in events.GetInvocationList())
            {
                Log.Info("Invoke method " + d.Method?.ToString() + " in " + d.Target?.ToString());
                // Application.DoEvents() will prevent FormatExceptions in GpbsSettingsGraphData from occuring.
                // http://stackoverflow.com/questions/11722913/procedure-too-big-format-exception-in-controls-loadimage 
                System.Windows.Forms.Application.DoEvents();
                d.Method.Invoke(d.Target, null);
            }
        }

        /// <summary>
        /// Raised by ConnectionEstablishedInvoke with the NetClientManager singleton as the client
        /// argument.
        /// </summary>
        private static event Action<NetClientLib.INetClient> connectionEstablished;

        public static void ConnectionEstablishedInvoke() => InvokeWithUIUpdate(connectionEstablished, NetClientManager.sGet());

        private static Action parameterInitialise;

        public static void ParameterInitialiseInvoke() => InvokeWithUIUpdate(parameterInitialise);

        /// <summary>
        /// Removing before adding keeps a single copy: adding handler H twice still runs H only
        /// once per ParameterInitialiseInvoke.
        /// </summary>
        public static void AddParameterInitialiser(Action handler)
        {
            parameterInitialise -= handler;
            parameterInitialise += handler;
        }

        public static void AddConnectionEstablished(Action<NetClientLib.INetClient> handler)
        {
            connectionEstablished -= handler;
            connectionEstablished += handler;
        }

        /// <summary>
        /// Remove Parameter Initialiser handler. Should always be called before exit.
        /// </summary>
        public static void ClearParameterInitializer()
        {
            parameterInitialise = null;
        }

        /// <summary>
        /// Remove ConnectionEstablished handler. Should always be called before exit.
        /// </summary>
        public static void ClearConnectionEstablished()
        {
            connectionEstablished = null;
        }

        /// <summary>
        /// Can be called from NetClientManager.processBufferedData to prevent
        /// processing in two threads.
        /// </summary>
        /// <param name="a"></param>
        public static void ExecuteInSyncWithProcessBufferedData(System.Action a)
        {
            // Walks the current thread's stack for any frame whose method is named exactly
            // ProcessBufferedData; the match is by name only and is case-sensitive. When one is
            // found, the action is queued on this thread's dispatcher and runs after the current
            // processing returns. Otherwise it runs at once.
            var callingMethod = new StackTrace().GetFrames();
            bool isSync = false;
            foreach (var r in callingMethod)
            {
                if (r.GetMethod().Name == "ProcessBufferedData")
                {
                    isSync = true;
                    break;
                }
            }

            if (isSync)
            {
                System.Windows.Threading.Dispatcher dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
                dispatcher.BeginInvoke(a);
            }
            else
            {
                a();
            }
        }

        /// <summary>
        /// Guards isProcessing and processTimer, shared between the timer thread and callers of
        /// Start or StopParameterUpdate.
        /// </summary>
        private static readonly object processLock = new object();
        static bool isProcessing = false;

        /// <summary>
        /// Timer callback of a one-shot timer that is re-armed at the end, so runs never overlap
        /// and start about 200 ms apart. Example: a 150 ms run schedules the next in 50 ms; a 250
        /// ms run gives -50, which is clamped to 0, so the next starts at once.
        /// </summary>
        internal static void ProcessBufferedData(object sender)
        {
            lock (processLock)
            {
                if (isProcessing)
                {
                    Log.Info("ProcessBufferedDataIgnored");
                    return;
                }
                // The flag is set under the lock, but the work below runs outside it, so Start and
                // StopParameterUpdate don't block during a long run.
                isProcessing = true;
            }

            var stopWatch = System.Diagnostics.Stopwatch.StartNew();
            try
            {
                ObsaVex.Profiler.Report("ProcessBufferedData");
                // Pre-processing runs on the timer thread; only the main processing is moved to
                // the WPF UI thread.
                NetClientManager.sGet().preProcessBufferedData(sender, null);
                // To prevent "The calling thread must be STA, because many UI components require this." --> Use the application UI thread for processing
                if (Application.Current != null)
                {
                    // Dispatcher.Invoke is synchronous, so isProcessing stays true until the
                    // UI-thread work has finished.
                    if (Application.Current.Dispatcher.CheckAccess()) NetClientManager.sGet().processBufferedData();
                    else Application.Current.Dispatcher.Invoke(() => { NetClientManager.sGet().processBufferedData(); });
                }
                else throw new ApplicationException("Expected Application.Current to be defined");
            }
            catch (Exception ex)
            {
                Log.Error(ex, "ProcessBufferedData failed");
            }
            finally
            {
                lock (processLock)
                {
                    isProcessing = false;
                    stopWatch.Stop();
                    // A null timer means StopParameterUpdate ran meanwhile, so the chain of runs
                    // ends here.
                    if (processTimer != null)
                    {
                        var elapsed = (int)stopWatch.ElapsedMilliseconds;
                        var nextCallIn = 200 - elapsed;
                        if (nextCallIn < 0)
                        {
                            // We lagged behind
                            nextCallIn = 0;
                        }
                        processTimer.Change(nextCallIn, System.Threading.Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// One-shot timer with period Infinite; each run re-arms it from ProcessBufferedData's
        /// finally block.
        /// </summary>
        static System.Threading.Timer processTimer;

        /// <summary>
        /// When idle, it schedules the next run dueTime ms from now, 10 by default. During a run,
        /// an existing timer is left alone because the run's finally block re-arms it. If the timer
        /// was removed during the run, a stopped one is created, so that finally block finds it and
        /// resumes the cycle.
        /// </summary>
        public static void StartParameterUpdate(int dueTime = 10)
        {
            lock (processLock)
            {
                if (!isProcessing)
                {
                    if (processTimer == null)
                    {
                        processTimer = new System.Threading.Timer(ProcessBufferedData, null, dueTime, System.Threading.Timeout.Infinite);
                    }
                    else
                    {
                        processTimer.Change(dueTime, System.Threading.Timeout.Infinite);
                    }
                }
                else
                {
                    if (processTimer == null)
                    {
                        // If there is no timer then just initialise a stopped timer
                        // else do nothing
                        processTimer = new System.Threading.Timer(ProcessBufferedData, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// A run already in progress completes, but because the timer is now null its finally block
        /// does not schedule another.
        /// </summary>
        public static void StopParameterUpdate()
        {
            lock (processLock)
            {
                if (processTimer != null)
                {
                    processTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    // Assigning null might kill last call.
                    processTimer = null;
                }
            }
        }

        /// <summary>
        /// Write-only; reads go through GetExecutionMode, which may query the server.
        /// </summary>
        public static ExecutionMode ExecutionMode { set => currentExecutionMode = value; }
        public static void ClearExecutionMode() => currentExecutionMode = ExecutionMode.UNDEFINED;

        private static ExecutionMode currentExecutionMode = ExecutionMode.UNDEFINED;

        /// <summary>
        /// Asks the server again whenever the cached value is ONGOINGSESSIONDETECTED or the enum's
        /// default value, so those states are never returned without a fresh query first.
        /// </summary>
        private static ExecutionMode GetExecutionMode()
        {
            if (currentExecutionMode == ExecutionMode.ONGOINGSESSIONDETECTED || currentExecutionMode == default(ExecutionMode))
                UpdateExecutionMode();

            return currentExecutionMode;
        }



        /// <summary>
        /// Maps the server's modes to local ones. Any other server value leaves the cached mode as
        /// it was and only logs a warning.
        /// </summary>
        public static void UpdateExecutionMode()
        {
            switch (NetClientManager.sGet().getExecutionMode())
            {
                case NetRpcLib.Wcf.ExecutionMode.PATIENTCASEMODE: currentExecutionMode = ExecutionMode.AUTO; break;
                case NetRpcLib.Wcf.ExecutionMode.CHANGEMODE: currentExecutionMode = ExecutionMode.MANUAL; break;
                default: Log.Warning("Failed retrieving execution mode"); break;
            }
        }

        /// <summary>
        /// May make a server call through GetExecutionMode.
        /// </summary>
        public static bool IsPatientCaseMode => GetExecutionMode() == ExecutionMode.AUTO;
        public static bool IsConnectedDirectlyToSimPadLinkBox => startupManager.IsConnectedDirectlyToSimPadLinkBox;

        /// <summary>
        /// The saved startup state is cleared and persisted before startupManager clears its own
        /// auto-connect data.
        /// </summary>
        public static void ClearAutoConnect()
        {
            ElteNo.Properties.ElteNoSettings.Default.StartupState = null;
            ElteNo.Properties.ElteNoSettings.Default.Save();
            startupManager.ClearAutoConnect();
        }

        public static void ClearZoombieWindows()
        {
            startupManager.ClearZoombieWindows();
        }

        /// <summary>
        /// Expects exactly four fields split by the scissors character: name, host, manikin type
        /// and virtual flag. Any other count saves nothing. IsVirtual becomes true only for the
        /// exact text "True", as produced by bool.ToString.
        /// </summary>
        public static void ChangeAutoConnectArgs(string args)
        {
            var state = StartupState.Load();
            state.Simulator = new Simulator();
            var pars = args.Split('✂');
            if (pars.Length == 4)
            {
                state.Simulator.Name = pars[0];
                state.Simulator.Host = pars[1];
                state.Simulator.ManikinType = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnumConverter.ManikinNameEnumFromString(pars[2]);
                state.Simulator.IsVirtual = pars[3] == "True";
                StartupState.Save(state);
            }
        }

        static int? pingMaxTimeout = null;
        /// <summary>
        /// Read once from the "pingMaxTimeout" setting, defaulting to 2000, and cached for the rest
        /// of the process.
        /// </summary>
        internal static int PingMaxTimeout
        {
            get
            {
                if (!pingMaxTimeout.HasValue)
                {
                    pingMaxTimeout = Tools.GetIntSetting("pingMaxTimeout", 2000);
                }
                return pingMaxTimeout.Value;
            }
        }

        /// <summary>
        /// Builds time-zone data for the server with biases in minutes to add to local time to
        /// reach UTC, so offsets are negated. Example: a zone of UTC+1 with a 60-minute DST shift,
        /// in summer, gives offset +120, so timeZoneBias is -120 and daylightBias is -60.
        /// Subtracting gives -60, the standard bias.
        /// </summary>
        public static void SyncServerTime()
        {
            DateTime now = DateTime.Now;
            DateTime utcNow = now.ToUniversalTime();
            TimeZone localTimeZone = TimeZone.CurrentTimeZone;
            DaylightTime daylightSetting = localTimeZone.GetDaylightChanges(utcNow.Year);

            int timeZoneBias = -Convert.ToInt32(localTimeZone.GetUtcOffset(now).TotalMinutes);
            int daylightBias = -Convert.ToInt32(daylightSetting.Delta.TotalMinutes);

            if (localTimeZone.IsDaylightSavingTime(now))
            {
                // GetUtcOffset(DateTime.Now) includes DaylightBias.
                timeZoneBias -= daylightBias;
            }

            // Standard = coming out of DST.
            NetRpcLib.DayLightInfo standard = new NetRpcLib.DayLightInfo();
            standard.name = localTimeZone.StandardName;
            // Zero because timeZoneBias already holds the standard offset; only the daylight
            // record adds a bias on top.
            standard.bias = 0;
            standard.month = daylightSetting.End.Month;
            standard.dayOfWeek = (int)(daylightSetting.End.DayOfWeek);
            // Turns the day of the month into a week index. Example: day 6 gives 1 + 0 = 1 and day
            // 27 gives 1 + 3 = 4; only days 29 to 31 give 5.
            standard.day = 1 + (daylightSetting.End.Day - 1) / 7; // 1, 2, 3, 4, 5 (5 = last)
            standard.hour = daylightSetting.End.Hour;
            standard.minute = daylightSetting.End.Minute;

            // Daylight = DST.
            NetRpcLib.DayLightInfo daylight = new NetRpcLib.DayLightInfo();
            daylight.name = localTimeZone.DaylightName;
            daylight.bias = daylightBias;
            daylight.month = daylightSetting.Start.Month;
            daylight.dayOfWeek = (int)(daylightSetting.Start.DayOfWeek);
            // Same week-of-month conversion as for the standard record above.
            daylight.day = 1 + (daylightSetting.Start.Day - 1) / 7; // 1, 2, 3, 4, 5 (5 = last)
            daylight.hour = daylightSetting.Start.Hour;
            daylight.minute = daylightSetting.Start.Minute;

            // Server is always using UTC without daylight savings:
            DateTime currentUtc = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);

            NetClientLib.NetClientManager.sGet().SetServerTime(utcNow, currentUtc, timeZoneBias, standard, daylight);
        }

        /// <summary>
        /// Fallback user name when the Windows identity cannot be read or is empty.
        /// </summary>
        const string defaultuserName = "JohnDoe";
        /// <summary>
        /// Takes the Windows account name and drops everything up to the last backslash, so a
        /// "DOMAIN\name" form becomes "name". A backslash at index 0 is left in place. The result
        /// is always passed to ObsaVex.Util init, even when it is the fallback.
        /// </summary>
        private static string GetCurrentUser()
        {
            string user = string.Empty;
            try
            {
                user = WindowsIdentity.GetCurrent().Name;
                //fnutt \ fra brukernavnet:
                if (user.LastIndexOf('\\') > 0)
                {
                    user = user.Substring(user.LastIndexOf('\\') + 1);
                }
            }
            catch (Exception ex)
            {
                user = defaultuserName;
                NetDataLib.ClientWarningManager.get().reportException(ex, "LoginManager.getCurrentUser: " + ex.Message);
            }
            if (user == string.Empty)
            {
                user = defaultuserName;
            }
            ObsaVex.Util.get().init(user);
            return user;
        }

        /// <summary>
        /// Picks the broken config path from the inner exception, then the outer one, then the
        /// per-user roaming and local config. It deletes that file if it exists, which discards
        /// stored user settings, then informs the user and restarts.
        /// </summary>
        public static void HandleConfigurationErrorsException(ConfigurationErrorsException ex)
        {
            string configFilePath = null;
            if (ex.InnerException is ConfigurationErrorsException inner && !string.IsNullOrEmpty(inner.Filename))
            {
                configFilePath = inner.Filename;
            }
            else if (!string.IsNullOrEmpty(ex.Filename))
            {
                configFilePath = ex.Filename;
            }

            if (string.IsNullOrEmpty(configFilePath))
            {
                try
                {
                    configFilePath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                }
                catch
                {
                    Log.Info("Exception while getting path to user.config file");
                }
            }

            if (!string.IsNullOrEmpty(configFilePath) && File.Exists(configFilePath))
            {
                File.Delete(configFilePath);
            }

            MessageBox.Show(Resources.AppConfigLostMessage, Resources.AppConfigLost);
            Log.Info("Restarting application due to lost or corrupt app config file");
            Tools.Restart();
        }

        public static bool IsSessionChanged => ObsaVex.SessionManager.get().getSimulationTime() > ObsaVex.SessionManager.get().SessionSavedTime;

        public static void SetAfterStartupDelegate(StartApplicationDelegate afterStartup) => startupManager.SetAfterLoginDelegate(afterStartup);

        public static bool Startup(bool isAfterDebriefing = false, bool ignoredDebrief = false) => startupManager.Startup(isAfterDebriefing, ignoredDebrief);

        public static bool Startup(Zalrevel.Startup.WizardStep step, bool isAfterDebriefing = false, bool ignoredDebrief = false) => startupManager.Startup(step, isAfterDebriefing, ignoredDebrief);

        public static bool ReselectExecutionMode() => startupManager.ReselectExecutionMode();
        public static bool SelectConfiguration() => startupManager.SelectConfiguration();
        public static bool SelectEcoHubUsers() => startupManager.SelectEcoHubUsers();
        public static bool ShowInProgress(string title) => startupManager.ShowInProgress(title);
        public static bool CloseInProgress() => startupManager.CloseInProgress();

        /// <summary>
        /// Null until Initialize; members that use it directly throw before then, while
        /// GetConnectionHostName, GetConnectionSimulator and GetConnectionArguments check for null.
        /// </summary>
        static StartupManager startupManager;

        /// <summary>
        /// Throws on a second call. The firewall check comes before the manager is created.
        /// Configuration errors while setting up client warnings or reading settings lead to
        /// HandleConfigurationErrorsException, which deletes the config and restarts.
        /// </summary>
        public static void Initialize(string programName, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (startupManager != null)
            {
                throw new ApplicationException("StartupLib.Initialize() called twice");
            }

            // Only the dialog side effects matter here; the returned tuple is ignored.
            CheckFirewall(false);

            Tools.ProgramName = programName;
            startupManager = new StartupManager(lleapEventHubHandlerService);
            GetCurrentUser();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(Translator.SpecificLocale);
            try
            {
                ElteNo.ConfigureClientWarning.InitializeClientWarningManager();
            }
            catch (ConfigurationErrorsException ex)
            {
                HandleConfigurationErrorsException(ex);
            }
            string clientWarnings = null;
            try
            {
                clientWarnings = ElteNoSettings.Default.ClientWarnings;
            }
            catch (ConfigurationErrorsException ex)
            {
                HandleConfigurationErrorsException(ex);
            }
            // clientWarnings is still null here if reading the setting failed.
            NetDataLib.ClientWarningManager.get().warningBehaviours.ChangeBehaviour(clientWarnings);
            NetDataLib.Client.ExceptionHandlingClient.sGet().AddExceptionHandler(NetDataLib.ClientWarningManager.get().exceptionReceived);
        }

        public static bool CloseMeansCloseDialog { get; set; }

        /// <summary>
        /// Does nothing when no WPF application exists; otherwise it runs synchronously on the
        /// application's UI thread.
        /// </summary>
        public static void ShowWizardWindow(Boolean show)
        {
            if (Application.Current == null)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                startupManager.ShowWindow(show);
            }));
        }

        public static void ClearOngoing() => startupManager.ClearOngoing();

        /// <summary>
        /// Returns an empty string rather than null before Initialize.
        /// </summary>
        public static string GetConnectionHostName()
        {
            if (startupManager != null)
                return startupManager.GetConnectionHostName();
            else
                return "";
        }

        public static Simulator GetConnectionSimulator() => startupManager?.GetConnectionSimulator();

        public static string GetConnectionArguments()
        {
            if (startupManager != null)
                return startupManager.GetConnectionArguments();
            else
                return "";
        }

        public static System.Windows.Threading.Dispatcher StartupWindowDispatcher => startupManager.StartupWindowDispatcher;

        public static Debriefing GetDebriefingSystem() => startupManager.GetDebriefingSystem();

        /// <summary>
        /// Returns null if any step throws. With no problems found, it returns the check result
        /// with repaired false. An earlier "do not show again" choice also returns without
        /// repairing, even when forceRepair is true. Otherwise it repairs either without asking
        /// (forceRepair) or after the user accepts the dialog, and sets repaired only when the
        /// repair call does not throw.
        /// </summary>
        internal static (bool fireWallOk, List<string> missing, bool repaired)? CheckFirewall(bool forceRepair = false)
        {
            try
            {
                bool fireWallOk;
                List<string> missing;
                (fireWallOk, missing) = LLEAP.ClientServer.Util.FirewallManager.CheckClientFirewall(IsPatientMonitor);
                if (!fireWallOk || missing.Count > 0)
                {
                    Log.Info("Broken firewall detected");
                    if (ElteNoWPF.WarningManager.GetDoNotShowAgain("FIREWALL_WARNING_DIALOG"))
                    {
                        Log.Info("User has previously selected to ignore firewall warning");
                        return (fireWallOk, missing, false);
                    }
                    StringBuilder missingInfo = new StringBuilder();
                    // Each missing entry is reduced to its file name and given its own line in the
                    // dialog text.
                    foreach (var miss in missing.Select(f => Path.GetFileName(f)))
                    {
                        missingInfo.AppendLine("   \\bullet  " + miss);
                    }
                    CustomMessageBox dialog = new CustomMessageBox(new CustomMessageBoxConfiguration(
                        ElteNo.Startup.Resources.WarningFirewallBlockedTextFormat.Replace("{0}", missingInfo.ToString()),
                        ElteNo.Startup.Resources.WarningFirewallBlocked,
                        null,
                        MessageBoxButton.OKCancel)
                    {
                        ButtonCustomTitles = new Dictionary<MessageBoxResult, string>
                        {
                                {MessageBoxResult.OK,ElteNo.Startup.Resources.WarningFirewallBlockedResolveButton},
                                {MessageBoxResult.Cancel,ElteNo.Startup.Resources.WarningFirewallBlockedCancel}
                        },
                        CheckboxText = ElteNo.Startup.Resources.WarningFirewallBlockedCheckboxText,
                        CheckboxInitialValue = false,
                        HelpLinkText = ElteNo.Startup.Resources.WarningFirewallBlockedHelpTooltip,
                        HelpLinkAction = () => Process.Start("https://support.microsoft.com/en-us/windows/risks-of-allowing-apps-through-windows-firewall-654559af-3f54-3dcf-349f-71ccd90bcc5c"),
                        CloseButtonResult = MessageBoxResult.Cancel
                    })
                    {
                        Width = 550
                    };
                    var repaired = false;
                    // With forceRepair the dialog is built but never shown, because of the
                    // short-circuit; a null dialog result counts as cancel.
                    if (forceRepair || (dialog.ShowDialog() ?? false))
                    {
                        try
                        {
                            Log.Info("User selected to repair firewall");
                            LLEAP.ClientServer.Util.FirewallManager.RepairClientFirewall(IsPatientMonitor, missing);
                            repaired = true;
                        }
                        catch (Exception e)
                        {
                            Log.Info($"Failed to repair firewall: {e}");
                        }
                    }

                    // The checkbox choice is saved only when the dialog was actually shown.
                    if (!forceRepair && dialog.IsCheckboxChecked)
                    {
                        Log.Info("User selected to not show firewall warning again");
                        ElteNoWPF.WarningManager.SaveDoNotShowAgain("FIREWALL_WARNING_DIALOG");
                    }
                    return (fireWallOk, missing, repaired);
                }
                return (fireWallOk, missing, false);
            }
            catch (Exception e)
            {
                Log.Info(e.ToString());
            }
            return null;
        }

        /// <summary>
        /// Stores the delegate in Tools.OnRestart; this class only sets it and never invokes it.
        /// </summary>
        public static void SetOnRestartDelegate(Action onRestart) => Tools.OnRestart = onRestart;
    }
}
