/*
 * Connects the client to a chosen simulator as one wizard step and then checks the connection
 * before the wizard moves on. Start can first look the simulator up again over mDNS when
 * reconnecting. It then checks wireless and connect permission, resolves the service target, and
 * starts the shared NetClientManager client, with a second try for manually entered
 * patient-monitor targets. It also registers reconnect delegates. If the link box is already
 * ready, PostConnectionChecks runs at once; otherwise a 100 ms timer polls until it is, then runs
 * the same checks and calls Next. Most failures go through Error, which resets the connected and
 * ongoing flags that callers read afterwards.
 */
namespace Zalrevel.Startup
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Security.Authentication;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Zalrevel.Events.Models;
    using Zalrevel.Events.Models.Common;
    using Zalrevel.Events.Models.Enums;
    using global::NetDataLib;
    using global::NetDataLib.Client;
    using ElteNoPublic;
    using ElteNoPublic.Tools;
    using Log = ElteNoPublic.Tools.Log;
    using ManikinNameEnum = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;
    using Zalrevel.Startup;
    using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
    using Lleap.Ui.Base.Helpers;
    using LLEAP.ScenarioCloud;
    using Newtonsoft.Json;

    internal class ConnectSimulatorViewModel : WizardStep
    {
        /// <summary>
        /// Percentage of free space per drive: HasEnoughDiskSpace treats a drive below 5 percent as
        /// low, while exactly 5 still passes.
        /// </summary>
        private const int DiskSpaceConsideredLow = 5;
        private string details;
        /// <summary>
        /// Minutes after which IsSimulatorReadyTimedout turns true; the timer keeps polling after
        /// that rather than stopping.
        /// </summary>
        private const int SIM_READY_TIMEOUT_MINUTES = 2;
        /// <summary>
        /// Deadline set by StartWaitingForSimulatorReady and compared against the current time on
        /// every timer tick.
        /// </summary>
        private DateTime simulatorReadyWaitEnd = DateTime.Now;

        /// <summary>
        /// Polling timer for link-box readiness; the tick that first sees readiness swaps it to
        /// null atomically, so only that tick disposes it and continues.
        /// </summary>
        private Timer simulatorReadyTimer;

        /// <summary>
        /// Starts true so the waiting state is shown only after StartWaitingForSimulatorReady sets
        /// it false.
        /// </summary>
        private bool isSimulatorReady = true;
        public string Details
        {
            get
            {
                return this.details;
            }

            set
            {
                // An equal value returns early, so no change notification is raised for it.
                if (this.details == value)
                {
                    return;
                }

                this.details = value;
                this.NotifyPropertyChanged(() => this.Details);
            }
        }

        public bool IsSimulatorReady
        {
            get
            {
                return this.isSimulatorReady;
            }

            set
            {
                // Unlike Details, this setter raises the notification even when the value does not
                // change.
                this.isSimulatorReady = value;
                this.NotifyPropertyChanged("IsSimulatorReady");
            }
        }

        private bool isSimulatorReadyTimedout;
        public bool IsSimulatorReadyTimedout
        {
            get
            {
                return this.isSimulatorReadyTimedout;
            }

            set
            {
                this.isSimulatorReadyTimedout = value;
                this.NotifyPropertyChanged("IsSimulatorReadyTimedout");
            }
        }

        public ICommand ContinueCommand { get; private set; }

        /// <summary>
        /// Writes the backing field directly because it appends a line, where the Details setter
        /// would replace the whole text; the notification is raised by hand for that reason.
        /// </summary>
        private void AddDetail(string detail)
        {
            Log.Info(detail);
            this.details = this.details + detail + Environment.NewLine;
            this.NotifyPropertyChanged(() => this.Details);
        }

        private Simulator simulator;

        /// <summary>
        /// May point to a different instance after Start, because reconnect discovery replaces the
        /// stored simulator with the freshly found one.
        /// </summary>
        public Simulator Simulator { get { return this.simulator; } }

        /// <summary>
        /// When true, Start looks the simulator up again and skips registering reconnect delegates
        /// and the connection-established call. On failure it may also restart onto an alternate
        /// address.
        /// </summary>
        private readonly bool reconnecting;

        /// <summary>
        /// Set true only in PostConnectionChecks, after the ongoing-session license checks pass;
        /// Error sets it back to false.
        /// </summary>
        private bool connected;

        public bool Connected { get { return this.connected; } }

        /// <summary>
        /// True once PostConnectionChecks finds a session already running on the server.
        /// </summary>
        private bool ongoing;
        public bool Ongoing { get { return this.ongoing; } }

        public ConnectSimulatorViewModel(Simulator simulator, bool reconnecting, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            this.SkipOnBack = true;
            this.simulator = simulator;
            this.reconnecting = reconnecting;

            this.HasHeader = false;
            // Used when the step advances by command: the checks run first, and anything they
            // throw becomes a wizard error message instead of an unhandled exception.
            this.ContinueCommand = new RelayCommand(o =>
            {
                try
                {
                    this.PostConnectionChecks();
                    this.Next();
                }
                catch (Exception ex)
                {
                    this.Error(ex.ToString(), false);
                }
            });
        }

        /// <summary>
        /// When terminateClient is true, the shared client is stopped before the message is shown;
        /// the license failures use this. Setting ContinueImmediately and IsReadyForNext marks the
        /// step as finished, with WizardMessage carrying the error text.
        /// </summary>
        private void Error(string details, bool terminateClient)
        {
            if (terminateClient)
            {
                NetClientLib.NetClientManager.sGet().terminateClient(); // prevent reconnect
            }
            Log.Error(ElteNo.Startup.Resources.UnableToConnectToSimulator + ": " + details);
            this.WizardMessage = new WizardMessage(ElteNo.Startup.Resources.UnableToConnectToSimulator, details, "", "");
            this.connected = false;
            this.ongoing = false;
            this.ContinueImmediately = true;
            this.IsReadyForNext = true;
        }

        /// <summary>
        /// Returns true with a null error when Tools allows the connection. Otherwise it builds a
        /// localized message from the program name and the manikin's display name, and returns
        /// false.
        /// </summary>
        public static bool CheckAllowWireless(Simulator simulator, out string error)
        {
            if (Tools.CheckAllowWireless(simulator))
            {
                error = null;
                return true;
            }

            string name = Simulator.GetManikinDisplayName(simulator.ManikinType);
            error = string.Format(ElteNoPublic.Resources.Texts.Wlan_NotAllowedToConnect2, Tools.ProgramName, name);
            return false;
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Both flags are cleared on every start, so a failed attempt never leaves the values
            // of an earlier run.
            this.ongoing = false;
            this.connected = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                // Discovery waits at most 5000 ms for the first SimulatorsChanged event, then
                // stops and searches whatever list it has. If no simulator matches, the stored one
                // is kept unchanged.
                if (this.reconnecting)
                {
                    SimulatorDiscovery simulatorDiscoveryManager = new SimulatorDiscovery(); // Get en (eller flere) Simulato(re)(r) via MDNS

                    // An AutoResetEvent releases the single wait on the first Set; later change
                    // events during the wait have no effect.
                    AutoResetEvent bonjourUpdatedEvent = new AutoResetEvent(false);
                    simulatorDiscoveryManager.SimulatorsChanged += () => bonjourUpdatedEvent.Set();

                    simulatorDiscoveryManager.Start();
                    bonjourUpdatedEvent.WaitOne(5000);
                    simulatorDiscoveryManager.Stop();

                    foreach (var s in simulatorDiscoveryManager.Simulators)
                    {
                        // Both full names must be non-null, so a stored simulator without an mDNS
                        // name is never replaced here.
                        if (this.simulator.MDNSFullName != null &&
                            s.MDNSFullName != null &&
                            s.MDNSFullName.Equals(this.simulator.MDNSFullName))
                        {
                            this.simulator = s; // overwrite values like IP - may have changed
                            break;
                        }
                    }
                }

                string error;
                // The permission checks run before any network work; a refusal ends the step
                // without terminating the client.
                if (!CheckAllowWireless(this.simulator, out error))
                {
                    this.Error(error, false);
                    return;
                }

                if (!SimulatorDiscovery.CanConnect(this.simulator, out error))
                {
                    this.Error(error, false);
                    return;
                }

                IPAddress address;
                bool pingFailed;
                // Besides the target string, this reports the resolved address and whether pinging
                // failed; an empty target means no reachable service was found.
                var target = this.simulator.GetWCFSapsServiceUri(out address, out pingFailed);

                Log.Info("Main target '{0}', with address '{1}', PingFailed={2}", target, address, pingFailed);
                if (string.IsNullOrEmpty(target))
                {
                    string underlyingMessage = ElteNo.Startup.Resources.UnableToConnectToSimulator;
                    // The ping text is appended to the base message before formatting, so the
                    // simulator name fills the placeholder in the combined string.
                    if (pingFailed)
                    {
                        underlyingMessage += " " + ElteNo.Startup.Resources.PingingTheSimulatorFailed;
                    }

                    this.Error(string.Format(underlyingMessage, this.simulator.Name), false);
                    return;
                }

                var dataTarget = this.simulator.GetDataTarget();
                this.AddDetail(string.Format("Connecting to maintarget: {0}", target));
                this.AddDetail(string.Format("Datatarget: {0}", dataTarget));
                this.AddDetail("Starting client..");

                // Because Tools.UsePolling is ORed in, once polling is switched on it stays on for
                // every later connection attempt in the process.
                var usePolling = (this.simulator.IsSimPadLinkBox && Tools.IsPatientMonitor) || Tools.UsePolling;
                Tools.UsePolling = usePolling; // Hvis LinkBox SE (linkbox med sim engine) bruger patient monitor => brug polling

                // The connection time measured from here covers starting the client, the fallback
                // attempt and the alive-data query.
                DateTime DTStart = DateTime.Now;

                // An existing client is reused only when it is connected and its server address
                // appears as a substring of the target; otherwise a new client is started.
                var connected = NetClientLib.NetClientManager.sGet().IsConnected() && target.Contains(NetClientLib.NetClientManager.sGet().getServerAddress());
                if (connected)
                {
                    Log.Info("Client is already connected to the target");
                }
                // Defaults to true so an already connected client counts as started and skips the
                // fallback and failure paths.
                bool client_started_ok = true;

                if (!connected)
                {
                    // The client type follows whether this is the instructor application. The
                    // seventh argument is 3 for manually entered simulators and -1 for all others.
                    client_started_ok = NetClientLib.NetClientManager.sGet().startClient(
                        target, dataTarget,
                        Tools.IsInstructorApplication ? ClientType.INSTRUCTOR : ClientType.MONITOR,
                        FormatterType.REMOTING,
                        usePolling,
                        this.reconnecting,
                        this.simulator.ManualItem ? 3 : -1,
                        "RiServerCertificate");

                    AddDetail("Start client done with result = " + client_started_ok.ToString());
                }

                bool tryAlternateNonSecure = false;

                // This second attempt happens only for manually entered simulators in the patient
                // monitor. It forces polling on, passes 1 and an empty certificate name, and sets
                // IsSimPadLinkBox beforehand, clearing it again if the attempt fails.
                // tryAlternateNonSecure is set whether or not the attempt succeeds, so the
                // alive-data block below is skipped.
                if (!client_started_ok && this.simulator.ManualItem && Tools.IsPatientMonitor)
                {
                    this.simulator.IsSimPadLinkBox = true; // for this to work linkbox se needs to be set to 1
                    this.AddDetail("Failed to connect. Will try alternate protocol..");
                    client_started_ok = NetClientLib.NetClientManager.sGet().startClient(
                        target,
                        dataTarget,
                        Tools.IsInstructorApplication ? ClientType.INSTRUCTOR : ClientType.MONITOR,
                        FormatterType.REMOTING,
                        true,
                        this.reconnecting,
                        1,
                        string.Empty);

                    AddDetail("Start client with alternate address done with result = " + client_started_ok.ToString());
                    if (!client_started_ok)
                    {
                        this.simulator.IsSimPadLinkBox = false; // strange history
                    }
                    tryAlternateNonSecure = true;
                }

                // check the secure connection before the manikin type is changed
                if (client_started_ok && this.simulator.ManualItem && !tryAlternateNonSecure)
                {
                    try
                    {
                        // When the server reports a non-empty revision, the simulator's virtual
                        // flag, manikin type and protocol version are taken from the server.
                        // CanConnect is then run again because the manikin type may have changed.
                        // Errors from the query are only logged, and the connection continues.
                        AliveData ad = NetClientLib.NetClientManager.sGet().GetServerAliveData();
                        if (ad != null && !String.IsNullOrEmpty(ad.mRev))
                        {
                            ObsaVex.SessionManager.@get().ConnectingToVirtualManikin(ad.IsVirtualManikin);
                            this.simulator.IsVirtual = ad.IsVirtualManikin;
                            // The server's integer type is mapped through ManikinTypeManager and
                            // parsed by name into ManikinNameEnum; a name missing from the enum
                            // throws and ends up in the log below.
                            this.simulator.ManikinType = (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), ObsaVex.ManikinTypeManager.GetManikinTypeFromInt((int)ad.SimMan3GManikinType).ToString());
                            this.simulator.ProtocolVersion = ad.mRev;

                            if (!SimulatorDiscovery.CanConnect(this.simulator, out error))
                            {
                                this.Error(error, false);
                                return;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Error getting GetServerAliveData");
                    }
                }

                // After a failed start against a local simulation engine, outside the patient
                // monitor, the local server process is stopped.
                if(!client_started_ok && this.simulator.IsLocalSimEngine && !Tools.IsPatientMonitor)
                {
                    Tools.TryKillLocalServer("ri_app");
                }

                //connection handling:
                StartupLib.SetOnReconnect();
                // Delegates are registered only on the first connect. Loss before the main window
                // returns false. A restored connection re-adds pending jobs and returns Accept, or
                // Fail if that throws, so another try can follow.
                if (!this.reconnecting)
                {
                    Log.Info("First connect: setting up reconnect handling");
                    StartupLib.SetReconnectDelegates(() =>
                    {
                        Log.Info("Connection lost (before main window)");
                        return false;
                    },
                     () =>
                     {
                         try
                         {
                             Log.Info("Connection restored");
                             NetClientLib.NetClientManager.sGet().addOldJobs();
                             return ConnectionRestoredResult.Accept;
                         }
                         catch
                         {
                             Log.Info("Failed to reconnect, try again");
                             return ConnectionRestoredResult.Fail;
                         }
                     });
                }

                if (!client_started_ok)
                {
                    // When reconnecting, discovery may offer the same simulator under another IP;
                    // in that case it is saved to the startup state and the application restarts
                    // to use it.
                    if (this.reconnecting)
                    {
                        var altSim = SimulatorDiscovery.CheckIfSwitchLinkboxSeForPM(this.simulator);
                        if (altSim.IP != this.simulator.IP)
                        {
                            ElteNoPublic.Startup.StartupState s = ElteNoPublic.Startup.StartupState.Load();
                            s.Simulator = altSim;
                            ElteNoPublic.Startup.StartupState.Save(s);
                            Tools.Restart(); // Restart LLEAP and let it connect to the alternate address
                            return;
                        }
                    }

                    Log.Error(ElteNo.Startup.Resources.UnableToConnectToSimulator + ": " + this.simulator.ToXmlString());
                    this.Error(string.Format(ElteNo.Startup.Resources.CouldNotConnectToSimulator1, this.simulator), false);
                    return;
                }

                Log.Info("Connected to simulator:\n" + this.simulator.ToXmlString());
                // ConnectionResult is static: the first connection creates it, and later ones only
                // overwrite the time. For example, 1250 ms elapsed since DTStart gives
                // ConnectionTimeMs 1250.
                if (Simulator.ConnectionResult == null)
                {
                    Simulator.ConnectionResult = new SimulatorConnectionResult(this.Simulator, (int)(DateTime.Now - DTStart).TotalMilliseconds);
                }
                else
                {
                    Simulator.ConnectionResult.ConnectionTimeMs = (int)(DateTime.Now - DTStart).TotalMilliseconds;
                }

                ExceptionHandlingClient.sGet().ReportNetworkConnected();

                // The connection-established handlers run only on the first connect. If one throws
                // with an inner message naming createmirrorparameter while the engine is local,
                // the local server is stopped before the error is shown.
                if (!this.reconnecting)
                {
                    this.AddDetail("Establishing connection");
                    try
                    {
                        StartupLib.ConnectionEstablishedInvoke();
                    }
                    catch (Exception e)
                    {
                        Log.Error(e, "Exception during connection established invoke");
                        if (e.InnerException != null && e.InnerException.Message != null && e.InnerException.Message.ToLowerInvariant().Contains("parametermaker::createmirrorparameter") && simulator.IsLocalSimEngine)
                        {
                            Tools.TryKillLocalServer("ri_app");
                        }
                        this.Error(ElteNo.Startup.Resources.FailedToConnectPleaseTryAgain, false);
                        return;
                    }

                    this.AddDetail("Establishing connection done");
                }

                ObsaVex.SessionManager.@get().ConnectionObtained(null);

                // If the link box is not yet ready, Start returns without marking the step ready,
                // and the timer started here finishes the step later.
                if (!ObsaVex.SessionManager.@get().IsLinkboxReady)
                {
                    this.StartWaitingForSimulatorReady();
                    return;
                }
                else
                {
                    this.PostConnectionChecks();
                }
            }
            catch (Exception ex)
            {
                this.Error(ex.ToString(), false);
                return;
            }

            // Reached only after the checks ran synchronously; if they called Error, these flags
            // are already set to the same values.
            this.ContinueImmediately = true;
            this.IsReadyForNext = true;
        }

        /// <summary>
        /// Sets the waiting title and state, then starts a timer that fires at once and every 100
        /// ms after that. Each tick updates the timeout flag and processes buffered data for this
        /// step. Because ticks run on thread-pool threads and can overlap, Interlocked.Exchange
        /// lets only one of them go on to the checks and Next.
        /// </summary>
        private void StartWaitingForSimulatorReady()
        {
            Log.Info("Waiting for simulator to become ready");
            this.Title = ElteNo.Properties.Resources.Title_WaitingOnSimulator;
            this.IsSimulatorReady = false;
            this.simulatorReadyWaitEnd = DateTime.Now + TimeSpan.FromMinutes(SIM_READY_TIMEOUT_MINUTES);
            this.simulatorReadyTimer = new Timer(o =>
            {
                this.IsSimulatorReadyTimedout = DateTime.Now > this.simulatorReadyWaitEnd;
                StartupLib.ProcessBufferedData(this);
                if (ObsaVex.SessionManager.@get().IsLinkboxReady && Interlocked.Exchange(ref this.simulatorReadyTimer, null) is Timer timer)
                {
                    timer.Dispose();
                    try
                    {
                        Log.Info("Simulator is now ready, continue automatically");
                        this.PostConnectionChecks();
                        this.IsSimulatorReady = true;
                        this.IsReadyForNext = true;
                        this.Next();
                    }
                    catch (Exception e)
                    {
                        this.Error(e.ToString(), false);
                    }
                }
            }, null, 0, 100);
        }

        /// <summary>
        /// Its own method, so that the checks around it also run where the WPF message box cannot
        /// load (Mono).
        /// </summary>
        private void ShowDiskSpaceWarning()
        {
            // The asynchronous call runs until its first await before ShowDialog blocks, so the
            // click event is sent regardless of when the dialog is closed.
            CustomMessageBox c = new CustomMessageBox(ElteNo.Properties.Resources.DiskSpaceWarningText, ElteNo.Properties.Resources.DiskSpaceWarningTitle, System.Windows.MessageBoxButton.OK);
            this.SendUserInteractionDataAsync();
            c.ShowDialog();
        }

        /// <summary>
        /// The disk warning comes first and does not stop the flow. An ongoing session sets the
        /// execution mode, applies the server's session language, and marks the step as ongoing.
        /// After that, connected is set, the manually entered host is saved, the instructor setup
        /// runs, and the simulator version decides whether an error is raised.
        /// </summary>
        private void PostConnectionChecks()
        {
            Log.Info($"Post-connection checks of simulator");
            if (!HasEnoughDiskSpace())
            {
                ShowDiskSpaceWarning();
            }

            if (ObsaVex.SessionManager.@get().ongoingSessionExist())
            {
                StartupLib.ExecutionMode = ExecutionMode.ONGOINGSESSIONDETECTED;

                var serverCulture = ObsaVex.SessionManager.@get().GetSessionLanguageOnServer();
                SapsCommonResources.SessionResources.Get().SetSessionLanguage(new System.Globalization.CultureInfo(serverCulture));
                ObsaVex.FolderManager.get().SetSessionLanguage(serverCulture);

                this.ongoing = true;
                
                if (Tools.IsInstructorApplication)
                {
                    // Force close/stop if scenario is marked to run only with specific license

                    var simLicense = ObsaVex.SessionManager.@get().SessionLicense;

                    // An unlicensed session, or a licensed session when this installation has no
                    // license, ends the step with the client terminated; connected stays false.
                    if (simLicense == ObsaVex.LicenseType.None)
                    {
                        Error(ElteNoPublic.Resources.Texts.License_ConnectingToUnlic, true);
                        return;
                    }
                    else if (simLicense != ObsaVex.LicenseType.None && LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.None)
                    {
                        Error(ElteNoPublic.Resources.Texts.License_ConnectingUnlicToLicSession, true);
                        return;
                    }
                }
            }

            // Set before the version check; a version failure then calls Error, which sets it back
            // to false.
            this.connected = true;

            if (this.simulator.ManualItem)
            {
                SelectSimulatorAdvViewModel.SaveRecentSimulator(this.simulator.Host);
            }
            if (Tools.IsInstructorApplication)
            {
                ElteNo.Startup.EcoHubConfiguration.Get().SetupParameters();
                SelectReporterRolesViewModel.Get(this._lleapEventHubHandlerService, false).PrepareForNewSession();
            }

            // False means the version is below the minimum; null is the case handled as
            // undeterminable compatibility.
            bool? isSimulatorSupported = CheckIfSimulatorSupported(this.simulator);
            if (isSimulatorSupported.HasValue && !isSimulatorSupported.Value)
            {
                this.Error("Your simulator with it's current version is not supported with this version of LLEAP. Please update your simulator.", false);
                return;
            }
            else if (!isSimulatorSupported.HasValue)
            {
                this.Error("Simulator's compatibility cannot be determined, please try again.", false);
                return;
            }

            // Builds text of the form "Simulator.DetectionSource = value" from nameof, so renaming
            // the member also changes the logged text.
            string SimulatorDetectionSource = $"{nameof(Simulator)}.{nameof(Simulator.DetectionSource)} = {Simulator.DetectionSource}";
            this._lleapEventHubHandlerService.SendGenericLogEventAsync(Events.Models.Enums.LogLevel.Information, SimulatorDetectionSource);
        }

        internal bool HasEnoughDiskSpace()
        {
            // The disk check applies only to the five listed manikin types at version 8.7.2.10346
            // or later, and only to non-virtual simulators. Everything else counts as having
            // enough space.
            bool isAlphaBuild = ((ObsaVex.SessionManager.@get().ManikinType == global::Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Sim2G ||
            ObsaVex.SessionManager.@get().ManikinType == global::Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Sim3G ||
            ObsaVex.SessionManager.@get().ManikinType == global::Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimTotal ||
            ObsaVex.SessionManager.@get().ManikinType == global::Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimVadPallas ||
            ObsaVex.SessionManager.@get().ManikinType == global::Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimVadVenus) &&

            (GetSimulatorVersion(this.simulator) >= new Version(8, 7, 2, 10346)));

            if (!this.simulator.IsVirtual && isAlphaBuild)
            {
                int diskSpaceC = NetClientLib.NetClientManager.sGet().GetAvailableDiskSpacePercentage('C');
                int diskSpaceD = NetClientLib.NetClientManager.sGet().GetAvailableDiskSpacePercentage('D');
                int diskSpaceE = NetClientLib.NetClientManager.sGet().GetAvailableDiskSpacePercentage('E');

                // If any drive reading is -1, the result counts as enough space and only a warning
                // is logged. Otherwise all three must reach the threshold; C 12, D 4 and E 30
                // gives false because of D.
                if (diskSpaceC == -1 || diskSpaceD == -1 || diskSpaceE == -1)
                {
                    Log.Warning("Failed to read disk space");
                }
                else
                {
                    return diskSpaceC >= DiskSpaceConsideredLow && diskSpaceD >= DiskSpaceConsideredLow && diskSpaceE >= DiskSpaceConsideredLow;
                }
            }

            return true;
        }

        /// <summary>
        /// Records an OK click on the low-disk warning as a user-interaction event; a send failure
        /// is only logged.
        /// </summary>
        private async Task SendUserInteractionDataAsync()
        {
            var userInteraction = new UserInteraction
            {
                PageContext = "SimulatorDiskSpaceLowWarning",
                PageDurationMs = 0,
                PageElementName = "Button",
                TransitionData = new UserInteractionTransitionData
                {
                    InteractionType = InteractionType.Click,
                    Value = "Name:FirstButton;" + "Tag:LowDiskSpaceWarningOK;" + $"Text:OK;",
                }
            };

            try
            {
                await LleapEventHubHandlerService.Instance().SendUserInteractionEventAsync(userInteraction);
            }
            catch (Exception ex)
            {
                Log.Error($"Exception when sending to IoT", ex);
            }
        }

        public override void Stop(StopMethod method)
        {
            // The timer is disposed first, so no tick goes on to Next after the step stops.
            this.simulatorReadyTimer?.Dispose();

            base.Stop(method);

            if (method != StopMethod.Closing)
            {
                return;
            }

            Log.Info("Closing during connection to simulator");

            // Only when the application is closing, and the simulator has no simulation master and
            // runs a local engine, is the local server process stopped; the null-conditionals
            // cover a missing simulator.
            if (string.IsNullOrEmpty(this.simulator?.SimulationMaster))
            {
                if (this.simulator?.IsLocalSimEngine ?? false)
                {
                    Log.Info("Kill local ri_app");
                    Tools.TryKillLocalServer("ri_app");
                }
            }
        }

        private bool? CheckIfSimulatorSupported(Simulator simulator)
        {
            Version minimumSupportedVersion = new Version(8, 9);
            // Virtual simulators, Smarttrain servers and local engines are accepted without
            // reading a version.
            if (simulator.IsVirtual || simulator.UsedServer == UsedServer.Smarttrain || simulator.IsLocalSimEngine)
            {
                return true;
            }
            else
            {
                // If no version can be read, GetSimulatorVersion returns null and this comparison
                // yields false.
                return GetSimulatorVersion(simulator) >= minimumSupportedVersion;
            }
        }

        private Version GetSimulatorVersion(Simulator simulator)
        {
            // ApplicationVersion wins over ProtocolVersion. For example, an empty
            // ApplicationVersion and ProtocolVersion "8.10.1" give Version 8.10.1, which passes
            // the 8.9 minimum because 10 is compared numerically against 9.
            string applicationVersion = !string.IsNullOrEmpty(simulator.ApplicationVersion) ? simulator.ApplicationVersion : simulator.ProtocolVersion;
            if (string.IsNullOrEmpty(applicationVersion))
            {
                string serverHostName = global::NetClientLib.NetClientManager.sGet().getServerHostName(); //the rest detection only returns IP so use the method to fetch name
                // The status query is run on the thread pool and waited on, so this method returns
                // synchronously.
                applicationVersion = Task.Run(() => GetRiAppVersionAsync(serverHostName, simulator.IP)).Result;
            }

            if (string.IsNullOrEmpty(applicationVersion))
            {
                return null;
            }

            // A string that is not in dotted numeric form throws here, and the caller's catch
            // handles it.
            return new Version(applicationVersion);
        }

        private async Task<string> GetRiAppVersionAsync(string hostName, string ipAddress)
        {
            PartialServiceStatus serviceStatus = await GetStatusAsync(hostName, ipAddress);
            if (serviceStatus == null)
            {
                return null;
            }

            // Exactly one module with that id is expected; two matches make SingleOrDefault throw,
            // and no match returns null after logging.
            PartialModule module = serviceStatus.Modules
                .Where(x => x.idmodule == "LLEAP")
                .SingleOrDefault();

            if (module == null)
            {
                Log.Error("Module with id: LLEAP not found");
                return null;
            }

            return module.version;
        }

        /// <summary>
        /// Sends a GET to /api/status on the simulator's IP over HTTPS and deserializes only the
        /// fields PartialServiceStatus declares. A non-success status or any exception returns
        /// null, with a warning logged for exceptions.
        /// </summary>
        private async Task<PartialServiceStatus> GetStatusAsync(string hostName, string ipAddress)
        {
            try
            {
                var handler = new HttpClientHandler()
                {
                    ServerCertificateCustomValidationCallback = delegate (HttpRequestMessage message, X509Certificate2 cert, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
                    {
                        return true;
                    },
                    SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12
                };

                using (var httpClient = new HttpClient(handler))
                {
                    // HTTP Basic credentials are a fixed user name and the server host name joined
                    // by a colon and Base64-encoded, as the Basic scheme requires.
                    string authInfo = System.Convert.ToBase64String(Encoding.ASCII.GetBytes("lsuc" + ":" + hostName));
                    httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authInfo);

                    string uri = "https://" + ipAddress + "/api/status";

                    var message = new HttpRequestMessage(HttpMethod.Get, uri);
                    var response = await httpClient.SendAsync(message);

                    if (!response.IsSuccessStatusCode)
                    {
                        return null;
                    }

                    return JsonConvert.DeserializeObject<PartialServiceStatus>(await response.Content.ReadAsStringAsync());
                }
            }
            catch (Exception e)
            {
                Log.Warning(e, "Error in GetStatusAsync");
                return null;
            }
        }
    }
}
