/*
 * Drives the startup wizard. It picks each next WizardStep from the step that just finished and
 * the stack of earlier steps, and keeps a persisted StartupState (simulator, debriefing, profile,
 * connection flags) up to date along the way. The constructor initialises the libraries on a
 * worker thread, loads the saved state and copies license flags into SimulatorDiscovery.
 * SetAfterLoginDelegate must run before Startup, which opens a StartupWindow whose WizardManager
 * calls GetNextStartupStep until it gets null. Two smaller wizards reuse the same window type: one
 * shows an in-progress screen, the other handles reconnecting through the Reconnect, DoReconnect
 * and GetReconnectWizardStep chain.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using ElteNoPublic;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using LLEAP.ScenarioCloud;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Newtonsoft.Json;
using ManikinNameEnum = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;

namespace Zalrevel.Startup
{
    internal class StartupManager
    {
        /// <summary>
        /// Choices and connection flags of the current startup. The constructor replaces this with
        /// StartupState.Load(), ClearAutoConnect resets it, and Startup saves it each time a wizard
        /// run ends.
        /// </summary>
        private StartupState state = new StartupState();
        /// <summary>
        /// One header instance is shared by every step whose HasHeader is true. Its ManikinType is
        /// updated each time a simulator or manikin variant is chosen, so all steps show the same
        /// value.
        /// </summary>
        private StartupStateHeaderViewModel startupStateHeaderViewModel = new StartupStateHeaderViewModel();
        /// <summary>
        /// Set when GetMissingStep offers the EcoHub startup step, so that step is offered at most
        /// once for the lifetime of this manager.
        /// </summary>
        private bool hasConnectedToEcoHub;
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;
        /// <summary>
        /// 0 when no background pre-session reconnect loop is running, 1 while one is. It is read
        /// and written only through Interlocked, because the loop ends on a thread-pool thread.
        /// </summary>
        private long reconnectStatus = 0;
        /// <summary>
        /// Dispatcher of the thread that called SetAfterLoginDelegate. It stays null until then,
        /// and Reconnect marshals onto it.
        /// </summary>
        private Dispatcher uiDispatcher;
        /// <summary>
        /// Handed to StartApplicationViewModel when the application is started. Startup refuses to
        /// run while it is null.
        /// </summary>
        private StartApplicationDelegate afterLogin;
        // Kept as object: a field of a WPF type would keep the wizard's logic from loading where WPF
        // is missing (Mono).
        private object startupWindow;
        /// <summary>
        /// Wizard that shows the in-progress window. It is null when no such window is open.
        /// </summary>
        private Zalrevel.Startup.WizardManager inProgress;
        /// <summary>
        /// The single step of the in-progress wizard, kept so CloseInProgress can advance it.
        /// </summary>
        private WizardStep inProgressStep;
        /// <summary>
        /// Callback stored by DoReconnect and consulted by GetReconnectWizardStep once the
        /// connection is back.
        /// </summary>
        private Func<ConnectionRestoredResult> connectionRestored;
        /// <summary>
        /// Prevents two overlapping reconnects. It is set under reconnectLock in Reconnect and
        /// cleared in the finally block of DoReconnect.
        /// </summary>
        private bool isReconnecting;
        /// <summary>
        /// True from the start of Startup until a run completes successfully. It stays true after a
        /// cancel or an exception.
        /// </summary>
        private bool isLoggingIn;
        private object reconnectLock = new object();

        /// <summary>
        /// The library init calls run on a separate thread, and the AutoResetEvent is set only
        /// after all three succeed. Any exception is reported (with its inner exception) and the
        /// process exits with code 1.
        /// </summary>
        public StartupManager(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
            var trigger = new AutoResetEvent(false);
            var thread = new Thread((o) => {
                try
                {
                    NetCommonLib.Init.init();
                    ElteNo.ConfigureClientWarning.InitializeClientWarningManager();
                    NetLicenses.Licenses.init("SimSW", 1.0);
                    trigger.Set();
                }
                catch (Exception ex)
                {
                    NetDataLib.ClientWarningManager.get().reportException(ex);
                    if (ex.InnerException != null) {
                        NetDataLib.ClientWarningManager.get().reportException(ex.InnerException);
                    }
                    Environment.Exit(1);
                }
            });
            thread.Start();
            // Waits at most 10000 ms. The result of WaitOne is ignored, so the constructor goes on
            // after the timeout even if init is still running.
            trigger.WaitOne(10000);

            // Replaces the empty state from the field initialiser with the saved one.
            state = StartupState.Load();
            // The license flags are read once here from the license manager and stored on static
            // SimulatorDiscovery properties.
            SimulatorDiscovery.HasBasicLicense = LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.BasicIA;
            SimulatorDiscovery.HasNoLicense = LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.None;
            SimulatorDiscovery.IsPatientMonitorConnectionToLinkboxAllowed = LicenseLib.LicenseManager.HasFeature(ObsaVex.FeatureEnum.ConnectPatientMonitorToSession);
            SimulatorDiscovery.IsConnectionToManikinAllowed = LicenseLib.LicenseManager.HasFeature(ObsaVex.FeatureEnum.ConnectToManikin);
            SimulatorDiscovery.IsConnectionToRemoteVirtualSimulatorAllowed = LicenseLib.LicenseManager.HasFeature(ObsaVex.FeatureEnum.ConnectToRemoteVirtualSimulationEngine);

            // Debriefing reports the client as available when AVS2.Client.GetStatus returns a
            // non-null status.
            Debriefing.IsDebriefingClientAvailable = () =>
            {
                return AVS2.Client.GetStatus(false, false, AVS2.FilterType.None) != null;
            };
            // Launching opens the session viewer for the debriefing's Address.
            Debriefing.LaunchDebriefingClient = (d, allowManual) =>
            {
                return AVS2.Debrief.LaunchSessionViewer(d.Address, false);
            };

        }

        /// <summary>
        /// Call this on the UI thread before Startup. Dispatcher.CurrentDispatcher binds
        /// uiDispatcher to the calling thread, and Reconnect and StartApplicationViewModel both use
        /// it.
        /// </summary>
        public void SetAfterLoginDelegate(StartApplicationDelegate afterLogin)
        {
            uiDispatcher = Dispatcher.CurrentDispatcher;
            this.afterLogin = afterLogin;
        }

        /// <summary>
        /// Does nothing when no startup window exists. Hidden keeps the window object alive, so it
        /// can be shown again later.
        /// </summary>
        public void ShowWindow(bool show)
        {
            if (startupWindow == null)
                return;
            if (show)
                ((StartupWindow)startupWindow).Visibility = Visibility.Visible;
            else
                ((StartupWindow)startupWindow).Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// False when there is no state or no simulator, rather than throwing.
        /// </summary>
        public bool IsConnectedDirectlyToSimPadLinkBox
        {
            get { return state != null && state.Simulator != null && state.Simulator.IsConnectedDirectlyToSimPadLinkBox; }
        }

        public bool IsAppStarted
        {
            get { return state != null && state.AppStarted; }
        }

        /// <summary>
        /// Forgets every saved choice by swapping in an empty StartupState. It is not saved here,
        /// but the next Startup saves it, and GetMissingStep will then ask for everything again.
        /// </summary>
        public void ClearAutoConnect()
        {
            state = new StartupState();
        }

        /// <summary>
        /// Closes the previous startup window only after the app has started. Before that, nothing
        /// is closed and Startup simply replaces the reference.
        /// </summary>
        public void ClearZoombieWindows()
        {
            if (state.AppStarted)
            {
                if (startupWindow != null && ((StartupWindow)startupWindow).IsVisible)
                    ((StartupWindow)startupWindow).Close();
                startupWindow = null;
            }
        }
        /// <summary>
        /// A null step makes the wizard's first call reach GetNextStartupStep with step == null,
        /// which begins with the checks in GetMissingStep.
        /// </summary>
        public bool Startup(bool isAfterDebriefing=false, bool ignoredDebrief=false)
        {
            return Startup(null, isAfterDebriefing, ignoredDebrief);
        }
        /// <summary>
        /// Runs one wizard session in a fresh StartupWindow. The step argument lets callers enter
        /// the flow at a specific screen, such as a configuration step. The result is true only
        /// when the wizard ends without being cancelled. On an exception it logs, shows a message
        /// box and returns false.
        /// </summary>
        public bool Startup(WizardStep step, bool isAfterDebriefing=false, bool ignoredDebrief=false)
        {
            try
            {
                // afterLogin comes from SetAfterLoginDelegate. Without it, no
                // StartApplicationViewModel could be built.
                if (afterLogin == null)
                    throw new ArgumentNullException("afterLogin");
                isLoggingIn = true;

                ClearZoombieWindows();
                startupWindow = new StartupWindow(_lleapEventHubHandlerService);
                // After debriefing, the window starts minimised unless that debriefing was
                // ignored.
                if (isAfterDebriefing && !ignoredDebrief)
                    ((StartupWindow)startupWindow).WindowState = System.Windows.WindowState.Minimized;
                WizardManager wizard = new WizardManager(GetNextStartupStep, (StartupWindow)startupWindow);
                wizard.Start(step);
                // Saved once Start returns, whether the wizard was completed or cancelled, so
                // choices made before a cancel are kept.
                StartupState.Save(state);
                if (wizard.Canceled)
                {
                    // A connection made in this run is ended on cancel if the application was
                    // never started.
                    if (state.SimulatorConnected && !state.AppStarted)
                        NetClientLib.NetClientManager.sGet().terminateClient();

                    return false;
                }

                // From now on ClearZoombieWindows closes this window, and GetStartApplicationStep
                // returns the final step instead of starting the app again.
                state.AppStarted = true;
                isLoggingIn = false;
                BackgroundThread.Instance.Stop();

                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "StartupManager.Startup failed");
                if (ex.InnerException != null)
                    Log.Error(ex.InnerException.ToString());
                MessageBox.Show("Exception: " + ex, Tools.ProgramName);
            }

            return false;
        }

        /// <summary>
        /// Returns the T that FindPreviousStep finds in the stack. If none is found, it builds a
        /// new T with CanGoBack false, so the user cannot step back from a screen that has no
        /// history. The result is never null.
        /// </summary>
        private static T GetPreviousOrNew<T>(Stack<WizardStep> previousSteps) where T : WizardStep, new()
        {
            T lastStep = WizardManager.FindPreviousStep<T>(previousSteps);
            if (lastStep == null)
            {
                T newStep = new T();
                newStep.CanGoBack = false;
                return newStep;
            }
            return lastStep;
        }

        /// <summary>
        /// Checks prerequisites in a fixed order and returns the first step still needed: EcoHub
        /// startup, license warning, simulator selection, simulator connection, debriefing,
        /// profile. It returns null once all are satisfied. Some checks change state or server
        /// settings as they pass.
        /// </summary>
        private WizardStep GetMissingStep(Stack<WizardStep> previousSteps)
        {
            // The EcoHub step is offered only to an EcoHub master that is not the patient monitor
            // and has not yet been offered it.
            if (ElteNo.Startup.EcoHubConfiguration.Get().IsEcoHubMaster && !Tools.IsPatientMonitor && !hasConnectedToEcoHub)
            {
                ConnectSimulatorViewModel connectSimulatorViewModel = previousSteps == null ? null : WizardManager.FindPreviousStep<ConnectSimulatorViewModel>(previousSteps);

                // When the earlier connect step found an ongoing session, the master flag is
                // cleared instead and the remaining checks continue.
                if (connectSimulatorViewModel != null && connectSimulatorViewModel.Ongoing)
                {
                    ElteNo.Startup.EcoHubConfiguration.Get().IsEcoHubMaster = false;
                }
                else
                {
                    hasConnectedToEcoHub = true;
                    return ElteNo.Startup.EcoHubStartupViewModel.Get(_lleapEventHubHandlerService);
                }
            }

            // The license is checked once per state. Because HasCheckedLicense is set first, the
            // call that follows a LicenseManagerWarningViewModel gets past this check.
            if (!state.HasCheckedLicense && !Tools.IsPatientMonitor)
            {
                state.HasCheckedLicense = true;
                LicenseLib.CheckAndSetSessionLicense();
                if (ObsaVex.SessionManager.get().GetLocalSessionLicense() == ObsaVex.LicenseType.None)
                    return new LicenseManagerWarningViewModel(_lleapEventHubHandlerService);
            }

            if (state.Simulator == null)
            {
                return new SelectSimulatorViewModel(_lleapEventHubHandlerService) {
                    SimulatorSelectedEvent = OnSimulatorSelected
                };
            }

            // A known but unconnected simulator reuses the earlier selection step and makes it try
            // to connect to that saved simulator.
            if (!state.SimulatorConnected)
            {
                var step = GetPreviousOrNew<SelectSimulatorViewModel>(previousSteps);
                step.SimulatorSelectedEvent = OnSimulatorSelected;
                step.SetAttemptConnectSimulator(state.Simulator);
                return step;
            }

            // Counts the registered clients of type DebriefingSystem. A null list counts as zero.
            var clientInfos = NetClientLib.NetClientManager.sGet().getRegisteredClientInfos();
            int numDebriefingSystems = 0;
            if (clientInfos != null)
            {
                foreach (var clientInfo in clientInfos)
                {
                    if (clientInfo.ClientType == NetDataLib.ClientType.DebriefingSystem)
                        numDebriefingSystems += 1;
                }
            }

            // Only a count above one takes this branch. For example, with two debriefing clients
            // and an empty DebriefSystemName, a LocalVirtual Debriefing named "-" is stored and
            // marked connected. With exactly one client, the later branches decide.
            if (numDebriefingSystems > 1)
            {
                state.DebriefingConnected = true;
                string name = ObsaVex.SessionManager.get().DebriefSystemName;
                if (name == "")
                    name = "-";
                state.Debriefing = new Debriefing(name, DebriefingType.LocalVirtual, "", "", name, new List<IPAddress>(), new Version(), new Version());
            }
            else if (state.Debriefing == null && !Tools.IsPatientMonitor)
            {
                return new SelectDebriefingViewModel(_lleapEventHubHandlerService);
            }
            else if (state.Debriefing != null && state.Debriefing.IsEnabled && !state.DebriefingConnected && !Tools.IsPatientMonitor)
            {
                SelectDebriefingViewModel step = GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);
                if (step == null)
                    step = new SelectDebriefingViewModel(_lleapEventHubHandlerService);
                step.SetAttemptConnectDebriefing(state.Debriefing);
                return step;
            }

            // When a profile is saved, it is selected on the server again on every pass that
            // reaches this point.
            if (String.IsNullOrEmpty(state.Profile))
            {
                return new SelectProfileViewModel(_lleapEventHubHandlerService);
            }
            else
            {
                ObsaVex.ProfileManager.get().SelectProfileOnServer(state.Profile);
            }

            return null;
        }

        /// <summary>
        /// Once nothing is missing, the scenario download step follows if the EcoHub startup step
        /// was shown and the download step was not. Otherwise the task selection step follows.
        /// </summary>
        private WizardStep GetSelectTaskOrMissingStep(Stack<WizardStep> previousSteps)
        {
            WizardStep missingStep = GetMissingStep(previousSteps);
            if (missingStep != null)
                return missingStep;
            if (WizardManager.FindPreviousStep<ElteNo.Startup.EcoHubStartupViewModel>(previousSteps) != null && WizardManager.FindPreviousStep<ElteNo.Startup.EcoHubDownloadScenariosViewModel>(previousSteps) == null)
                return ElteNo.Startup.EcoHubDownloadScenariosViewModel.Get(_lleapEventHubHandlerService);

            return new SelectTaskViewModel(state, _lleapEventHubHandlerService);
        }

        private WizardStep GetFinishNowStep()
        {
            return new FinalViewModel("-", _lleapEventHubHandlerService);
        }

        /// <summary>
        /// After the app has started, the flow ends on the final step instead of launching the app
        /// a second time.
        /// </summary>
        private WizardStep GetStartApplicationStep()
        {
            if (state.AppStarted)
                return GetFinishNowStep();
            return new StartApplicationViewModel("-", afterLogin, uiDispatcher, _lleapEventHubHandlerService);
        }

        /// <summary>
        /// Every next step, including those reached through the recursive calls in
        /// GetNextStartupStep_Raw, passes through here so header-bearing steps receive the shared
        /// header.
        /// </summary>
        private WizardStep GetNextStartupStep(WizardStep step, Stack<WizardStep> previousSteps)
        {
            WizardStep newStep = GetNextStartupStep_Raw(step, previousSteps);
            if (newStep != null && newStep.HasHeader)
            {
                newStep.Header = startupStateHeaderViewModel;
            }

            return newStep;
        }

        /// <summary>
        /// Maps the step that just finished to the next one. The checks run in order, so earlier
        /// ones take precedence: a session started elsewhere, the first call, and pending wizard
        /// messages are all handled before any type check. Unknown step types end the wizard if
        /// they are final and throw otherwise.
        /// </summary>
        private WizardStep GetNextStartupStep_Raw(WizardStep step, Stack<WizardStep> previousSteps)
        { 
            // If another instructor application already started the session, every remaining
            // screen is skipped.
            if (InterruptibleTaskViewModel.DetectedSessionStartedByOtherIA)
                return GetStartApplicationStep();

            //Check first time 
            if (step == null || step is LicenseManagerWarningViewModel)
            {
                return GetSelectTaskOrMissingStep(previousSteps);
            }

            // A step carrying a WizardMessage first shows it, as a NetworkMessageViewModel when an
            // image is given and a plain MessageViewModel otherwise. The message is cleared so it
            // is not shown twice.
            if (step.WizardMessage != null)
            {
                WizardStep messageStep;
                if (!String.IsNullOrEmpty(step.WizardMessage.Image))
                    messageStep = new NetworkMessageViewModel(_lleapEventHubHandlerService, step.WizardMessage.Message, step.WizardMessage.Details, step.WizardMessage.Image, step.WizardMessage.Aux);
                else
                    messageStep = new MessageViewModel(step.WizardMessage.Message, step.WizardMessage.Details, _lleapEventHubHandlerService);
                step.ClearWizardMessage();
                return messageStep;
            }

            // The item chosen on the network message becomes the debriefing address, and the
            // debriefing is marked connected. If no debriefing is stored yet, one is taken from
            // the earlier or a new selection step.
            if (step is NetworkMessageViewModel)
            {
                NetworkMessageViewModel s = (step as NetworkMessageViewModel);
                if (state.Debriefing == null)
                {
                    var debriefingStep = GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);
                    state.Debriefing = debriefingStep.Debriefing;
                }
                state.Debriefing.Address = s.SelectedItem;
                state.DebriefingConnected = true;
                return GetSelectTaskOrMissingStep(previousSteps);
            }

            // Advanced options open the advanced screen. A CustomDebriefSystem goes through
            // registration first. Any other choice, including a null one, goes straight to
            // connecting.
            if (step is SelectDebriefingViewModel)
            {
                SelectDebriefingViewModel s = (step as SelectDebriefingViewModel);

                if (s.IsAdvancedOptions)
                    return new SelectDebriefingAdvViewModel(_lleapEventHubHandlerService);

                if (s.Debriefing != null && s.Debriefing.Type == DebriefingType.CustomDebriefSystem)
                {
                    return ElteNo.Startup.SimCaptureRegistrationViewModel.Get(_lleapEventHubHandlerService);
                }
                else
                {
                    return new ConnectDebriefingViewModel(s.Debriefing, state.Simulator,
                        _lleapEventHubHandlerService);
                }
            }

            // The advanced result is written back into the earlier selection step, which is then
            // routed again as if it had just finished with that debriefing.
            if (step is SelectDebriefingAdvViewModel)
            {
                SelectDebriefingAdvViewModel s = (step as SelectDebriefingAdvViewModel);
                SelectDebriefingViewModel prev = WizardManager.FindPreviousStep<SelectDebriefingViewModel>(previousSteps);
                prev.Debriefing = s.Debriefing;
                prev.IsAdvancedOptions = false;
                return GetNextStartupStep(prev, previousSteps);
            }

            // If not registered and not continuing without debriefing, the debriefing is cleared
            // and the user returns to selection. Continuing without one stores a manual
            // LocalVirtual entry named "-". A registered system keeps the earlier choice. The last
            // two cases then connect.
            if (step is ElteNo.Startup.SimCaptureRegistrationViewModel)
            {
                var wvm = step as ElteNo.Startup.SimCaptureRegistrationViewModel;
                var prev = WizardManager.FindPreviousStep<SelectDebriefingViewModel>(previousSteps);
                if (!wvm.IsRegistered)
                {
                    if (!(step as ElteNo.Startup.SimCaptureRegistrationViewModel).IsContinueWithoutDebriefChosen)
                    {
                        prev.Debriefing = null;
                        return prev;
                    }
                    else
                        prev.Debriefing = new Debriefing() { Name = "-", Hostname = "", Address = "", IsManual = true, Type = DebriefingType.LocalVirtual };
                }
                return new ConnectDebriefingViewModel(prev.Debriefing, state.Simulator,
                        _lleapEventHubHandlerService);
            }

            // A question step is routed as if its referer had just finished. A missing referer
            // throws.
            if (step is QuestionViewModel)
            {
                WizardStep referer = (step as QuestionViewModel).Referer;
                if (referer == null)
                    throw new ApplicationException("Referer for QuestionViewModel is null");
                return GetNextStartupStep(referer, previousSteps);
            }

            if (step is SelectSimulatorViewModel)
            {
                SelectSimulatorViewModel s = (step as SelectSimulatorViewModel);
                s.SimulatorSelectedEvent = OnSimulatorSelected;

                if (s.IsAdvancedOptions)
                    return new SelectSimulatorAdvViewModel(_lleapEventHubHandlerService);

                // Express start applies only when asked and when the state can prepare it. It
                // reuses the saved simulator and picks a start action: running → AlreadyStarted;
                // virtual → StartVirtual; local engine or link box → StartLocalEngine; otherwise
                // AlreadyStarted. DoExpressStart is reset so this happens once.
                if (s.DoExpressStart && state.PrepareExpressStart())
                {
                    s.DoExpressStart = false;
                    s.SimulatorSelectedEvent = OnSimulatorSelected;
                    s.SelectedSimulator = state.Simulator;
                    startupStateHeaderViewModel.ManikinType = s.SelectedSimulator.ManikinType;
                    if (s.IsSimulatorRunning(state.Simulator))
                        s.StartAction = SimulatorDiscovery.StartActionEnum.AlreadyStarted;
                    else if (state.Simulator.IsVirtual)
                        s.StartAction = SimulatorDiscovery.StartActionEnum.StartVirtual;
                    else if (state.Simulator.IsLocalSimEngine)
                        s.StartAction = SimulatorDiscovery.StartActionEnum.StartLocalEngine;
                    else if (state.Simulator.IsSimPadLinkBox)
                        s.StartAction = SimulatorDiscovery.StartActionEnum.StartLocalEngine;
                    else
                        s.StartAction = SimulatorDiscovery.StartActionEnum.AlreadyStarted;
                }


                // A manikintype= argument on the command line preselects the virtual manikin. The
                // value ends at the first '&' if present, else at the first space, else at the
                // first quote. For example, "manikintype=LjSimManikin other" gives "LjSimManikin".
                // Enum.Parse is case-sensitive and throws for names that are not members.
                if (s.StartAction == SimulatorDiscovery.StartActionEnum.SelectVirtual)
                {
                    if (Environment.CommandLine.Contains("manikintype="))
                    {
                        String mt = Environment.CommandLine.Substring(Environment.CommandLine.IndexOf("manikintype=") + "manikintype=".Length);
                        if (mt.Contains("&"))
                            mt = mt.Substring(0, mt.IndexOf("&"));
                        else if (mt.Contains(" "))
                            mt = mt.Substring(0, mt.IndexOf(" "));
                        else if (mt.Contains("\""))
                            mt = mt.Substring(0, mt.IndexOf("\""));
                        s.SelectedSimulator = new Simulator();
                        return new SelectVirtualSimulatorViewModel(_lleapEventHubHandlerService, (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), mt.Trim()));
                    }
                    else
                    {
                        return new SelectVirtualSimulatorViewModel(_lleapEventHubHandlerService);
                    }
                }

                // Every branch from here on uses SelectedSimulator, so it must be set by this
                // point.
                startupStateHeaderViewModel.ManikinType = s.SelectedSimulator.ManikinType;

                // A major version difference blocks connecting. The upgrade screen leads back to a
                // fresh selection step.
                if (s.SelectedSimulator.VersionDiffersByMajor)
                {
                    return new MustUpgradeToConnectViewModel(
                        s.SelectedSimulator.IsRealManikin, s.SelectedSimulator.IsSimPadLinkBox,
                        s.SelectedSimulator.SimulatorVersionIsNewer,
                        _lleapEventHubHandlerService);
                }

                // Without a license, or with only a basic one, the user goes to the license
                // screen.
                if (s.SelectedSimulator.NoLicense || s.SelectedSimulator.BasicLicense)
                {
                    return new MustGetLicenseToConnectViewModel(s.SelectedSimulator.ManikinType,
                        s.SelectedSimulator.IsConnectedDirectlyToSimPadLinkBox,
                        Tools.IsPatientMonitor,
                        s.SelectedSimulator.ManikinType == ManikinNameEnum.IrishSimLinkBoxAssembly,
                        _lleapEventHubHandlerService);
                }

                // In the instructor application, a directly connected link box whose simulation
                // master is another host cannot be joined. The names are compared
                // case-insensitively, and an empty SimulationMaster skips this check.
                if (Tools.IsInstructorApplication && s.SelectedSimulator.SimulationMaster.Length > 0 && s.SelectedSimulator.IsSimPadLinkBox
                && s.SelectedSimulator.IsConnectedDirectlyToSimPadLinkBox)
                {
                    string bonjourAndAliveServiceName = NetDataLib.HostNameInfo.GetBonjourAndAliveDataName();
                    if (s.SelectedSimulator.SimulationMaster.ToLowerInvariant() != bonjourAndAliveServiceName.ToLowerInvariant())
                    {
                        return new CannotConnectViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);
                    }
                }

                // On the patient monitor, a link box with no monitor service that was not added
                // manually can only be configured (BLE device with no IP or a failed ping).
                // Otherwise it cannot be connected.
                if (Tools.IsPatientMonitor && !s.SelectedSimulator.SimMonitorServiceRunning && !s.SelectedSimulator.ManualItem
                    && s.SelectedSimulator.IsSimPadLinkBox)
                {
                    if (s.SelectedSimulator.BLE_Device != null)
                    {
                        if (string.IsNullOrEmpty(s.SelectedSimulator.IP) || s.SelectedSimulator.PingFailed)
                        {
                            return new ConfigureSimulatorViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);
                        }
                    }
                    return new CannotConnectViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);
                }
                // The instructor application accepts this link box assembly only as a manually
                // added item.
                if (s.SelectedSimulator.ManikinType == ManikinNameEnum.IrishSimLinkBoxAssembly)
                {
                    if (Tools.IsInstructorApplication && !s.SelectedSimulator.ManualItem)
                        return new CannotConnectViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);
                }
                
                // A BLE device that has no IP yet or failed its ping is sent to configuration
                // before any connection attempt.
                if (s.SelectedSimulator.BLE_Device != null)
                {
                    if (string.IsNullOrEmpty(s.SelectedSimulator.IP) || s.SelectedSimulator.PingFailed)
                    {
                        return new ConfigureSimulatorViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);
                    }
                }

                // Any other failed ping ends on the cannot-connect screen.
                if (s.SelectedSimulator.PingFailed)
                    return new CannotConnectViewModel(s.SelectedSimulator, _lleapEventHubHandlerService);

                // An LjSimManikin started as a local engine from the instructor application needs
                // a delivery method first. The method picks the BLS or ACLS variant.
                if (Tools.IsInstructorApplication && s.StartAction == SimulatorDiscovery.StartActionEnum.StartLocalEngine
                    && s.SelectedSimulator.ManikinType == ManikinNameEnum.LjSimManikin)
                {
                    return new SelectDeliveryMethodViewModel(_lleapEventHubHandlerService);
                }
                
                return new StartSimulatorViewModel(s.SimulatorDiscovery, s.StartAction, s.SelectedSimulator, startupWindow,
                    OnSimulatorSelected, null,
                    _lleapEventHubHandlerService);
            }

            // After configuration, the simulator and discovery of the earlier selection step are
            // used. The patient monitor treats the simulator as already started, while other apps
            // start a local engine. An LjSimManikin in the instructor application goes to delivery
            // method selection first.
            if (step is ConfigureSimulatorViewModel)
            {
                ConfigureSimulatorViewModel m = (step as ConfigureSimulatorViewModel);
                SelectSimulatorViewModel prev = WizardManager.FindPreviousStep<SelectSimulatorViewModel>(previousSteps);
                prev.SimulatorSelectedEvent = OnSimulatorSelected;
                if (Tools.IsInstructorApplication && m.SelectedSimulator.ManikinType == ManikinNameEnum.LjSimManikin)
                {
                    return new SelectDeliveryMethodViewModel(_lleapEventHubHandlerService);
                }
                if (Tools.IsPatientMonitor)
                    return new StartSimulatorViewModel(prev.SimulatorDiscovery, SimulatorDiscovery.StartActionEnum.AlreadyStarted, prev.SelectedSimulator, startupWindow,
                        OnSimulatorSelected, null,
                        _lleapEventHubHandlerService);
                else
                    return new StartSimulatorViewModel(prev.SimulatorDiscovery, SimulatorDiscovery.StartActionEnum.StartLocalEngine, prev.SelectedSimulator, startupWindow,
                        OnSimulatorSelected, null,
                        _lleapEventHubHandlerService);
            }

            // Leaving the upgrade or license screen restarts simulator selection with a new step.
            if (step is MustUpgradeToConnectViewModel)
            {
                return new SelectSimulatorViewModel() {
                    SimulatorSelectedEvent = OnSimulatorSelected
                };
            }

            if (step is MustGetLicenseToConnectViewModel)
            {
                return new SelectSimulatorViewModel() {
                    SimulatorSelectedEvent = OnSimulatorSelected
                };
            }

            // The advanced result is copied into the earlier selection step with StartAction
            // AlreadyStarted. That step is then routed again, so the version, license and ping
            // checks above still apply.
            if (step is SelectSimulatorAdvViewModel)
            {
                SelectSimulatorAdvViewModel s = (step as SelectSimulatorAdvViewModel);
                SelectSimulatorViewModel reg = WizardManager.FindPreviousStep<SelectSimulatorViewModel>(previousSteps);
                reg.SimulatorSelectedEvent = OnSimulatorSelected;
                reg.SelectedSimulator = s.Simulator;
                reg.StartAction = SimulatorDiscovery.StartActionEnum.AlreadyStarted;
                reg.IsAdvancedOptions = false;
                return GetNextStartupStep(reg, previousSteps);
            }

            // BLSMode selects BLS_LJSimManikin and any other method selects ACLS_LJSimManikin.
            // Both the header and the selected simulator are updated. A SelectVirtual start action
            // becomes StartVirtual, and other actions pass through.
            if (step is SelectDeliveryMethodViewModel)
            {
                SelectDeliveryMethodViewModel s = (step as SelectDeliveryMethodViewModel);
                SelectSimulatorViewModel reg = WizardManager.FindPreviousStep<SelectSimulatorViewModel>(previousSteps);
                reg.SimulatorSelectedEvent = OnSimulatorSelected;
                startupStateHeaderViewModel.ManikinType = reg.SelectedSimulator.ManikinType = s.DeliveryMethod == DeliveryMethodEnum.BLSMode ? ManikinNameEnum.BLS_LJSimManikin : ManikinNameEnum.ACLS_LJSimManikin;
                return new StartSimulatorViewModel(reg.SimulatorDiscovery, reg.StartAction == SimulatorDiscovery.StartActionEnum.SelectVirtual ? SimulatorDiscovery.StartActionEnum.StartVirtual : reg.StartAction, reg.SelectedSimulator, startupWindow,
                        OnSimulatorSelected, null,
                        _lleapEventHubHandlerService);
            }

            // The chosen virtual manikin type is copied into the earlier selection step.
            // LjSimManikin still needs a delivery method, and that branch turns SelectVirtual into
            // StartVirtual.
            if (step is SelectVirtualSimulatorViewModel)
            {
                SelectVirtualSimulatorViewModel vsvm = (step as SelectVirtualSimulatorViewModel);
                var reg = WizardManager.FindPreviousStep<SelectSimulatorViewModel>(previousSteps);
                reg.SimulatorSelectedEvent = OnSimulatorSelected;
                startupStateHeaderViewModel.ManikinType = reg.SelectedSimulator.ManikinType = vsvm.VirtualSimulator.ManikinType;
                if (vsvm.VirtualSimulator.ManikinType == ManikinNameEnum.LjSimManikin)
                {
                    return new SelectDeliveryMethodViewModel(_lleapEventHubHandlerService);
                }
                return new StartSimulatorViewModel(reg.SimulatorDiscovery, SimulatorDiscovery.StartActionEnum.StartVirtual, reg.SelectedSimulator, startupWindow,
                    OnSimulatorSelected, vsvm.VirtualSimulator,
                    _lleapEventHubHandlerService);
            }

            // The state keeps the profile's Name, which is also set as default, while the server
            // gets its FullName. The result of GetDefaultProfile is not used.
            if (step is SelectProfileViewModel)
            {
                SelectProfileViewModel s = step as SelectProfileViewModel;
                if (s.IsAdvancedOptions)
                    return new SelectProfileAdvViewModel(_lleapEventHubHandlerService);
                state.Profile = s.Profile.Name;
                ObsaVex.ProfileManager.get().SetDefaultProfile(state.Profile);
                ObsaVex.ProfileManager.get().GetDefaultProfile();
                ObsaVex.ProfileManager.get().SelectProfileOnServer(s.Profile.FullName);
                return GetSelectTaskOrMissingStep(previousSteps);
            }

            // Without a profile, the advanced screen simply continues with the missing-step
            // checks.
            if (step is SelectProfileAdvViewModel)
            {
                SelectProfileAdvViewModel s = step as SelectProfileAdvViewModel;

                if (s.HasProfile)
                {
                    state.Profile = s.Profile.Name;
                    ObsaVex.ProfileManager.get().SetDefaultProfile(state.Profile);
                    ObsaVex.ProfileManager.get().GetDefaultProfile();
                    ObsaVex.ProfileManager.get().SelectProfileOnServer(s.Profile.FullName);
                }
                return GetSelectTaskOrMissingStep(previousSteps);
            }

            // false marks this as a normal connection. The reconnect flow creates its connect step
            // with true.
            if (step is StartSimulatorViewModel)
            {
                StartSimulatorViewModel sm = (step as StartSimulatorViewModel);
                startupStateHeaderViewModel.ManikinType = sm.Simulator.ManikinType;
                return new ConnectSimulatorViewModel(sm.Simulator, false, _lleapEventHubHandlerService);
            }

            // Reporter role selection appears only when roles exist. Otherwise any previously used
            // roles are cleared and the app starts.
            if (step is OngoingViewModel)
            {
                if (SelectReporterRolesViewModel.Get(_lleapEventHubHandlerService, false).HasReporterRoles())
                    return SelectReporterRolesViewModel.Get(_lleapEventHubHandlerService, true);
                ObsaVex.SessionManager.get().ClearReporterRolesUsed();
                return GetStartApplicationStep();
            }

            // Only the patient monitor goes on from here. Elsewhere this step falls through to the
            // IsFinal check.
            if (step is SelectEFMModeViewModel)
            {
                if (Tools.IsPatientMonitor)
                    return GetStartApplicationStep();
            }


            // Simulator, connection result and ongoing flag are stored in state first. A failed
            // connection returns to simulator selection.
            if (step is ConnectSimulatorViewModel)
            {
                ConnectSimulatorViewModel m = (step as ConnectSimulatorViewModel);
                state.Ongoing = false;
                state.SimulatorConnected = m.Connected;
                state.Simulator = m.Simulator;
                startupStateHeaderViewModel.ManikinType = m.Simulator.ManikinType;
                if (!m.Connected)
                {
                    SelectSimulatorViewModel prev = GetPreviousOrNew<SelectSimulatorViewModel>(previousSteps);
                    prev.SimulatorSelectedEvent = OnSimulatorSelected;
                    return prev;
                }
                else
                {
                    state.Ongoing = m.Ongoing;
                    // The EFM mode screen is shown only on the patient monitor, when the session's
                    // EFM mode is "Select", the app was not auto-launched, and the manikin is in
                    // the LjSim family or is ALS_EVT_SimManikin. Auto-launched means "autolaunch:"
                    // is on the command line without "NoAutoConnect".
                    bool showEfmMode = ObsaVex.SessionManager.get().PatientMonitorEFMMode == "Select";
                    bool isAutoLaunched = Environment.CommandLine.Contains("autolaunch:") && !Environment.CommandLine.Contains("NoAutoConnect");
                    if (Tools.IsPatientMonitor && showEfmMode && !isAutoLaunched && state.Simulator != null)
                    {
                        if (state.Simulator.ManikinType == ManikinNameEnum.BLS_LJSimManikin || state.Simulator.ManikinType == ManikinNameEnum.LjSimManikin || state.Simulator.ManikinType == ManikinNameEnum.ACLS_LJSimManikin || state.Simulator.ManikinType == ManikinNameEnum.ALS_EVT_SimManikin)
                        {
                            return GetPreviousOrNew<SelectEFMModeViewModel>(previousSteps);
                        }
                    }

                    if (Tools.IsPatientMonitor)
                        return GetStartApplicationStep();

                    // For the instructor application, an ongoing session is shown first. Otherwise
                    // the missing-step checks continue.
                    if (m.Ongoing)
                        return new OngoingViewModel(state, _lleapEventHubHandlerService);
                    else
                        return GetSelectTaskOrMissingStep(previousSteps);
                }
            }

            // An enabled debriefing that failed to connect returns to selection. A disabled or
            // connected one moves on.
            if (step is ConnectDebriefingViewModel)
            {
                ConnectDebriefingViewModel m = (step as ConnectDebriefingViewModel);
                state.Debriefing = m.Debriefing;
                state.DebriefingConnected = m.Connected;
                if (m.Debriefing.IsEnabled && !m.Connected)
                {
                    return GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);
                }
                else
                {
                    return GetSelectTaskOrMissingStep(previousSteps);
                }
            }

            // When configuration is not ready, instructions are shown if needed. Otherwise
            // configuration is marked ready and the app starts. If it was already ready, this
            // branch returns nothing and the step reaches the IsFinal check.
            if (step is SelectConfigurationViewModel)
            {
                if (!ObsaVex.SessionManager.get().IsConfigReady())
                {

                    SelectConfigurationViewModel connsvm = step as SelectConfigurationViewModel;
                    InstructionsViewModel insvm = GetInstructionsViewModel(connsvm);
                    if (insvm.IsNeedingInstructions)
                        return insvm;
                    ObsaVex.SessionManager.get().SetConfigReady();
                    return GetStartApplicationStep();
                }
            }
            else if (step is SelectFetalConfigurationViewModel)
            {
                return GetStartApplicationStep();
            }
            else if (step is SelectReporterRolesViewModel)
            {
                SelectReporterRolesViewModel m = (step as SelectReporterRolesViewModel);
                ObsaVex.SessionManager.get().SetReporterRolesUsed(m.CheckedReporterRoleIds(), m.AnyCheckedReporterRoleIsInstructor());
                if (m.ShouldSkipConfigAfterwards)
                    ObsaVex.SessionManager.get().SetConfigReady();
                else
                {
                    WizardStep nextStep = GetConfigurationWizardStep();
                    if (nextStep != null)
                        return nextStep;
                }
                return GetStartApplicationStep();
            }
            else if (step is InstructionsViewModel)
            {
                ObsaVex.SessionManager.get().SetConfigReady();
                return GetStartApplicationStep();
            }
            else if (step is StartSessionViewModel)
            {
                StartSessionViewModel m = (step as StartSessionViewModel);
                ObsaVex.SessionManager.get().IsOnTheFly = !m.AutoMode;

                ElteNo.Startup.EcoHubStartupViewModel eshvm = WizardManager.FindPreviousStep<ElteNo.Startup.EcoHubStartupViewModel>(previousSteps);

                if (m.Result)
                {
                    if (eshvm != null && !Tools.IsPatientMonitor)
                        ElteNo.Startup.EcoHubConfiguration.Get().IsEcoHubMaster = true;

                    return GetStartApplicationStep();
                }
                else
                {
                    // On cancel, EcoHub flows and sessions with forced scenario files go back to
                    // debriefing selection. All others return to task selection.
                    if (eshvm != null && !Tools.IsPatientMonitor)
                        return GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);

                    if (ScenarioCloudManager.Get().GetForcedScenarioFiles().Count > 0)
                        return GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);

                    return new SelectTaskViewModel(state, _lleapEventHubHandlerService);
                }
            }
            else if (step is ElteNo.Startup.EcoHubStartupViewModel)
            {
                return GetSelectTaskOrMissingStep(previousSteps);
            }
            else if (step is ElteNo.Startup.EcoHubDownloadScenariosViewModel)
            {
                state.LatestSessionWasAuto = true;
                return new StartSessionViewModel(startupWindow, state, _lleapEventHubHandlerService, true);

            }
            else if (step is SelectTaskViewModel)
            {
                // Express start is taken once. The state records it, and whether the session is
                // automatic comes from StartupState.LatestWasAuto().
                SelectTaskViewModel m = (step as SelectTaskViewModel);
                if (m.DoExpressStart)
                {
                    m.DoExpressStart = false;
                    state.DoExpressStart = true;
                    state.LatestSessionWasAuto = StartupState.LatestWasAuto();
                    return new StartSessionViewModel(startupWindow, state, _lleapEventHubHandlerService, false);
                }

                if (m.Result == SelectTaskViewModel.ResultEnum.SelectDebriefing)
                {
                    return GetPreviousOrNew<SelectDebriefingViewModel>(previousSteps);
                }
                else if (m.Result == SelectTaskViewModel.ResultEnum.SelectSimulator)
                {
                    SelectSimulatorViewModel prev = GetPreviousOrNew<SelectSimulatorViewModel>(previousSteps);
                    prev.SimulatorSelectedEvent = OnSimulatorSelected;
                    return prev;
                }
                else if (m.Result == SelectTaskViewModel.ResultEnum.SelectProfile)
                {
                    return GetPreviousOrNew<SelectProfileViewModel>(previousSteps);
                }
                else if (m.Result == SelectTaskViewModel.ResultEnum.StartAuto ||
                    m.Result == SelectTaskViewModel.ResultEnum.StartManual)
                {
                    state.LatestSessionWasAuto = m.Result == SelectTaskViewModel.ResultEnum.StartAuto;
                    return new StartSessionViewModel(startupWindow, state, _lleapEventHubHandlerService, ElteNo.Startup.EcoHubConfiguration.Get().IsEcoHubMaster);
                }
                else
                {
                    return GetStartApplicationStep();
                }
            }
            else if (step is ElteNo.Startup.EcoHubSelectUsersViewModel)
            {
                if (SelectReporterRolesViewModel.Get(_lleapEventHubHandlerService, false).HasReporterRoles())
                    return SelectReporterRolesViewModel.Get(_lleapEventHubHandlerService, true);
                ObsaVex.SessionManager.get().ClearReporterRolesUsed();

                WizardStep nextStep = GetConfigurationWizardStep();
                if (nextStep != null)
                    return nextStep;
                else
                    return GetStartApplicationStep();
            }

            // A new step type needs its own branch above. Otherwise only final steps end the
            // wizard, and any other step throws.
            if (step.IsFinal)
            {
                Log.Info("WizardManager: Final step reached, returning null");
                return null;
            }

            throw new ArgumentOutOfRangeException("StartupManager.GetNextStep(): Failed to find next step to " + step.GetType());
        }

        private InstructionsViewModel GetInstructionsViewModel(SelectConfigurationViewModel model)
        {
            return new InstructionsViewModel(model.SelectedConfigurations, _lleapEventHubHandlerService);
        }

        /// <summary>
        /// Overrides the debriefing system. The state is saved immediately only when the caller
        /// reports it as connected, and otherwise waits for the next Startup.
        /// </summary>
        public void SelectDebriefSystem(Debriefing overrideDebriefSystem, bool isConnected = false)
        {
            state.Debriefing = overrideDebriefSystem;
            state.DebriefingConnected = false;
            if (isConnected)
            {
                state.DebriefingConnected = true;
                ElteNoPublic.Startup.StartupState.Save(state);
            }
        }

        /// <summary>
        /// Clears only an enabled debriefing, so the next GetMissingStep asks for one again. A
        /// disabled choice is kept.
        /// </summary>
        public void ReselectDebriefingSystem()
        {
            if (state.Debriefing != null && state.Debriefing.IsEnabled)
            {
                state.DebriefingConnected = false;
                state.Debriefing = null;
            }
        }



        /// <summary>
        /// Reruns the whole startup flow from its first check.
        /// </summary>
        public bool ReselectExecutionMode()
        {
            return Startup();
        }

        /// <summary>
        /// Only the master client, acting as EcoHub master with configuration not yet ready, opens
        /// the user selection wizard. Otherwise false is returned and nothing is shown.
        /// </summary>
        public bool SelectEcoHubUsers()
        {
            if (ObsaVex.SessionManager.get().isMasterClient() && ElteNo.Startup.EcoHubConfiguration.Get().IsEcoHubMaster && !ObsaVex.SessionManager.get().IsConfigReady())
                return Startup(ElteNo.Startup.EcoHubSelectUsersViewModel.Get(_lleapEventHubHandlerService));

            return false;
        }

        /// <summary>
        /// Returns true without showing anything when configuration is ready or a session is
        /// ongoing, and false when no simulator is known. BLS runs a configuration or instruction
        /// wizard when needed. A fetal-capable ALS_EVT runs configuration or the start step. In
        /// every other case configuration is marked ready.
        /// </summary>
        public bool SelectConfiguration()
        {
            if (ObsaVex.SessionManager.get().IsConfigReady())
                return true;

            if (state.Ongoing)
                return true;

            if (state.Simulator == null)
                return false;

            if (state.Simulator.ManikinType == ManikinNameEnum.BLS_LJSimManikin)
            {
                SelectConfigurationViewModel connsvm = new SelectConfigurationViewModel(_lleapEventHubHandlerService);
                if (connsvm.IsNeedingConfigurationSettings)
                    return Startup(connsvm);
                InstructionsViewModel insvm = GetInstructionsViewModel(connsvm);
                if (insvm.IsNeedingInstructions)
                    return Startup(insvm);
            }
            else if (state.Simulator.ManikinType == ManikinNameEnum.ALS_EVT_SimManikin && Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().HasHwFeatureGroup(Zalrevel.ManikinCapabilitiesHelper.SimulatorFeaturesEnum.FetalPackageFeatureFlag))
            {
                SelectFetalConfigurationViewModel connsvm = new SelectFetalConfigurationViewModel(_lleapEventHubHandlerService);
                if (connsvm.IsNeedingConfigurationSettings)
                    return Startup(connsvm);
                return Startup(GetStartApplicationStep());

            }
            ObsaVex.SessionManager.get().SetConfigReady();
            return true;
        }

        /// <summary>
        /// Same decisions as SelectConfiguration, but the step is returned for the running wizard
        /// instead of opening a new one. Only the master client can get a step or mark
        /// configuration ready. A null result means nothing more is needed.
        /// </summary>
        public WizardStep GetConfigurationWizardStep()
        {
            if (ObsaVex.SessionManager.get().isMasterClient())
            {
                if (!ObsaVex.SessionManager.get().IsConfigReady())
                {
                    if (state.Simulator == null)
                        return null;

                    if (state.Simulator.ManikinType == ManikinNameEnum.BLS_LJSimManikin)
                    {
                        SelectConfigurationViewModel connsvm = new SelectConfigurationViewModel(_lleapEventHubHandlerService);
                        if (connsvm.IsNeedingConfigurationSettings)
                            return connsvm;
                        InstructionsViewModel insvm = GetInstructionsViewModel(connsvm);
                        if (insvm.IsNeedingInstructions)
                            return insvm;
                    }
                    if (state.Simulator.ManikinType == ManikinNameEnum.ALS_EVT_SimManikin && Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().HasHwFeatureGroup(Zalrevel.ManikinCapabilitiesHelper.SimulatorFeaturesEnum.FetalPackageFeatureFlag))
                    {
                        SelectFetalConfigurationViewModel connsvm = new SelectFetalConfigurationViewModel(_lleapEventHubHandlerService);
                        if (connsvm.IsNeedingConfigurationSettings)
                            return connsvm;
                        return GetStartApplicationStep();
                    }
                }
                ObsaVex.SessionManager.get().SetConfigReady();
            }
            return null;
        }

        /// <summary>
        /// The in-progress wizard has a single final step. Once it finishes, null ends that wizard.
        /// </summary>
        private WizardStep GetInProgressWizardStep(WizardStep step, Stack<WizardStep> previousSteps)
        {
            if (step == null)
            {
                return new InProgressViewModel(_lleapEventHubHandlerService) { IsFinal = true };
            }
            return null;
        }

        /// <summary>
        /// Any open in-progress window is forced closed first, so only one exists. The title is set
        /// on each step the callback produces.
        /// </summary>
        public bool ShowInProgress(string title)
        {
            CloseInProgress(true);
            inProgress = new WizardManager((cur, stack) =>
            {
                inProgressStep = GetInProgressWizardStep(cur, stack);
                if (inProgressStep != null)
                    inProgressStep.Title = title;
                return inProgressStep;
            }, new StartupWindow(_lleapEventHubHandlerService));
            inProgress.Start(null, false);
            return true;
        }

        /// <summary>
        /// Force advances the step with Next(). Otherwise it uses PerformNext on the
        /// InProgressViewModel. Either way both references are cleared, and the result is always
        /// true.
        /// </summary>
        public bool CloseInProgress(bool force = false)
        {
            if (inProgress != null && inProgressStep != null)
            {
                if (force)
                    inProgressStep.Next();
                else
                    (inProgressStep as InProgressViewModel).PerformNext();
                inProgressStep = null;
                inProgress = null;
            }
            return true;
        }

        /// <summary>
        /// On the first call, or after the reconnect screen, the earlier connect step is reused. If
        /// none exists, a new one is created for the saved simulator with the reconnect flag set.
        /// </summary>
        private WizardStep GetReconnectWizardStep(WizardStep step, Stack<WizardStep> previousSteps)
        {
            if (step == null || step is ReconnectViewModel)
            {
                ConnectSimulatorViewModel cvm = WizardManager.FindPreviousStep<ConnectSimulatorViewModel>(previousSteps);
                if (cvm == null)
                    return new ConnectSimulatorViewModel(state.Simulator, true, _lleapEventHubHandlerService);
                return cvm;
            }
            // Once connected, the stored callback decides: Accept or TryAgain end the wizard. Any
            // other result, or a failed connection, shows the reconnect screen. A missing callback
            // is logged and ends the wizard.
            if (step is ConnectSimulatorViewModel)
            {
                if ((step as ConnectSimulatorViewModel).Connected)
                {
                    if (connectionRestored == null) {
                        ElteNoPublic.Tools.Log.Error("GetReconnectWizardStep: connectionRestored was null");
                        return null;
                    }

                    ConnectionRestoredResult result = connectionRestored();
                    if (result == ConnectionRestoredResult.Accept)
                    {
                        return null;
                    }
                    if (result == ConnectionRestoredResult.TryAgain)
                    {
                        return null;
                    }
                }

                return GetPreviousOrNew<ReconnectViewModel>(previousSteps);
            }

            throw new ArgumentOutOfRangeException("StartupManager.GetReconnectWizardStep(): Failed to find next step to " + step.GetType());
        }

        public bool IsReconnecting
        {
            get { return isReconnecting; }
        }

        /// <summary>
        /// Only one reconnect runs at a time, and a call made while one is in progress returns at
        /// once. Invoke blocks until DoReconnect finishes on the UI thread, so
        /// SetAfterLoginDelegate must have set uiDispatcher.
        /// </summary>
        public void Reconnect(Func<bool> connectionLost, Func<ConnectionRestoredResult> connectionRestored)
        {
            lock(reconnectLock)
            {
                if (isReconnecting)
                {
                    return;
                }
                isReconnecting = true;
            }

            uiDispatcher.Invoke(new Action<Func<bool>, Func<ConnectionRestoredResult>>(DoReconnect), connectionLost, connectionRestored);
        }

        /// <summary>
        /// connectionLost() decides the path. True opens the reconnect wizard in a new window.
        /// False retries without a window: a connect step is started and aborted once a second on a
        /// pool thread until the server connection is OK.
        /// </summary>
        protected void DoReconnect(Func<bool> connectionLost, Func<ConnectionRestoredResult> connectionRestored)
        {
            try
            {
                bool lost = connectionLost();
                this.connectionRestored = connectionRestored;
                if (lost)
                {
                    WizardManager wizard = new WizardManager(GetReconnectWizardStep, new StartupWindow(_lleapEventHubHandlerService));
                    wizard.Start();
                    BackgroundThread.Instance.Stop();
                }
                else
                {
                    WizardStep step = GetReconnectWizardStep(null, new Stack<WizardStep>());
                    // reconnectStatus allows only one retry loop. A second caller logs and leaves
                    // while the first loop still runs, even though isReconnecting is cleared as
                    // soon as the loop has been started.
                    if (Interlocked.CompareExchange(ref reconnectStatus, 1, 0) == 1)
                    {
                        ElteNoPublic.Tools.Log.Info("Reconnect lock in use");
                        return;
                    }
                    ElteNoPublic.Tools.Log.Info("Enter reconnect lock");
                    System.Threading.Tasks.Task.Run(() =>
                    {
                        try
                        {
                            while (true)
                            {
                                Log.Info("Pre session reconnect attempt");
                                step.Start();
                                step.Stop(StopMethod.Aborted);
                                if (NetClientLib.NetClientManager.sGet().isServerConnectionOk())
                                {
                                    Log.Info("Pre session reconnect succeeded");
                                    return;
                                }
                                Thread.Sleep(1000);
                            }
                        }
                        finally
                        {
                            ElteNoPublic.Tools.Log.Info("Release reconnect lock");
                            Interlocked.Exchange(ref reconnectStatus, 0);
                        }
                    });
                    
                }
            }
            catch (Exception ex)
            {
                ElteNoPublic.Tools.Log.Error(ex, "Reconnect failed");
                // Exceptions whose message says something "is being shut down" are only logged.
                // All others are also shown in a message box.
                if (!(ex is InvalidOperationException) || !ex.Message.Contains("is being shut down"))
                {
                    MessageBox.Show("Exception: " + ex, Tools.ProgramName);
                }
            }
            finally
            {
                isReconnecting = false;
            }
        }

        public bool IsLoggingIn
        {
            get { return isLoggingIn; }
        }
    
        public bool DebriefingEnabled
        {
            get { return state != null && state.Debriefing != null && state.Debriefing.IsEnabled; }
        }

        /// <summary>
        /// Null when no debriefing is known. Otherwise true or false for a local debriefing.
        /// </summary>
        public bool? IsLocalDebriefing
        {
            get { return state != null && state.Debriefing != null ? state.Debriefing.IsLocal : default(bool?); }
        }

        public void ClearOngoing()
        {
            state.Ongoing = false;
        }

        public string GetConnectionHostName()
        {
            if (state != null && state.Simulator != null)
                return state.Simulator.Name;
            return "";
        }

        public Simulator GetConnectionSimulator()
        {
            return state?.Simulator;
        }

        /// <summary>
        /// Joins name, host, manikin type and virtual flag with ✂ inside quotes. For example, name
        /// "Sim1", host "hostA", LjSimManikin, not virtual gives
        /// "\"Connect:Sim1✂hostA✂LjSimManikin✂False\"". Without a simulator it returns "".
        /// </summary>
        public string GetConnectionArguments()
        {
            if (state != null && state.Simulator != null)
                return "\"Connect:" + state.Simulator.Name + "✂" + state.Simulator.Host + "✂" + state.Simulator.ManikinType.ToString() + "✂" + state.Simulator.IsVirtual.ToString() + "\"";
            return "";
        }

        /// <summary>
        /// Valid only while startupWindow holds a window.
        /// </summary>
        public Dispatcher StartupWindowDispatcher => ((StartupWindow)startupWindow).Dispatcher;

        /// <summary>
        /// Pushes the chosen simulator's manikin to the session and both translators. The type is
        /// converted by name, so its name must exist in ManikinNameEnum.
        /// </summary>
        private void OnSimulatorSelected(Simulator sim)
        {
            ObsaVex.SessionManager.get().ConnectingToVirtualManikin(sim.IsVirtual);
            ObsaVex.SessionManager.get().ManikinType = (Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum)Enum.Parse(typeof(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum), sim.ManikinType.ToString());
            UnifiedTranslation.Translator.ManikinUsed = sim.ManikinType.ToString();
            SapsCommonResources.Translator.ManikinUsed = sim.ManikinType.ToString();

        }

        /// <summary>
        /// Null when no debriefing system has been chosen.
        /// </summary>
        public Debriefing GetDebriefingSystem()
        {
            return state.Debriefing;
        }
    }
}
