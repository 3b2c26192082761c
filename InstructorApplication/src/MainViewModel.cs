/*
 * Acts as the main view model of the instructor window. It initialises shared libraries on a
 * helper thread, wires startup callbacks, and mirrors a set of shared server parameters whose
 * listeners drive pause state, the debriefing flow, compressor and RFID settings, languages and
 * menu flags. Startup runs in stages: Create builds the instance, Startup drives the startup
 * library, and that library calls AfterStartup, which invokes the queued parameter initialisers
 * including SetupParameters. Pause, start, reconnect and session-ready changes go through
 * UpdateExecutionMode, while HandleEvent turns messenger events into command calls. A static
 * instance lets static helpers reach the live object, and PerformClose and CleanupOnKill tear the
 * session down.
 */
using Zalrevel.Startup;
using Microsoft.Win32;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace InstructorApplication
{
    /// <summary>
    /// Passed to the LayoutManager as its ILayoutManagerParent; PropertyChangedBase supplies the
    /// NotifyPropertyChanged calls that keep WPF bindings in step with the mirrored parameters.
    /// </summary>
    class MainViewModel : PropertyChangedBase, ILayoutManagerParent
    {
        /// <summary>
        /// Parameter list that holds every mirror parameter created in SetupParameters, except
        /// restoredManikinStatus, which lives in the PBML list.
        /// </summary>
        private const string ParameterListName = "CL";

        /// <summary>
        /// Set while the Yes/No box from requestAuscultationMuteFromUserDelegate is open, so
        /// further mute requests return at once instead of stacking boxes.
        /// </summary>
        private bool auscultationFocusRequestOpen = false;
        /// <summary>
        /// Set when the compressor should be switched on again at the next resume; StartOrResume
        /// then writes internalCompressorEnabled false and back to true, and clears the flag.
        /// </summary>
        private bool CompressorChangeRequestPending = false;

        /// <summary>
        /// Binds directly to the shared manikinHardwareActiveInPause parameter. The setter writes
        /// the shared value and notifies at once, and remote changes notify through
        /// manikinHardwareActiveInPause_Changed. It can only be used after SetupParameters has
        /// created the parameter.
        /// </summary>
        public bool IsManikinActiveInPause
        {
            get { return manikinHardwareActiveInPause.paramValue; }
            set
            {
                manikinHardwareActiveInPause.paramValue = value;
                NotifyPropertyChanged("IsManikinActiveInPause");
            }
        }

        /// <summary>
        /// Runs library and license initialisation on a separate thread and waits up to 10 seconds
        /// for its signal before building the instance. If init throws, the thread reports the
        /// exception and its inner exception and ends the process with exit code 1, so the signal
        /// is never set. If init only takes longer than 10 seconds, construction goes ahead anyway.
        /// A constructor failure is reported and exits the same way, so the trailing null return is
        /// not reached in practice, because Environment.Exit does not return.
        /// </summary>
        public static MainViewModel Create(string[] args)
        {
            // Auto-reset event that the init thread sets only after both initialisers finish
            // without an exception.
            var trigger = new AutoResetEvent(false);
            Thread init_task = new Thread(new ParameterizedThreadStart((o) =>
            {
                try
                {
                    NetCommonLib.Init.init();
                    ObsaVex.SimStoreManager.InitLicenses();
                    trigger.Set();
                }
                catch (Exception e)
                {
                    NetDataLib.ClientWarningManager.get().reportException(e);
                    if (e.InnerException != null)
                        NetDataLib.ClientWarningManager.get().reportException(e.InnerException);
                    Environment.Exit(1);
                }
            }));
            init_task.Start();
            // Returns after 10000 ms even without the signal, and its boolean result is not
            // checked, so a slow init never blocks construction indefinitely.
            trigger.WaitOne(10000);
            try
            {
                MainViewModel inst = new MainViewModel();
                // Stores the static instance that ShowTechnicalAlertsHistory and
                // AddTechnicalAlertDirect use; until this point those calls do nothing.
                instance = inst;
                return inst;
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex);
                if (ex.InnerException != null)
                    NetDataLib.ClientWarningManager.get().reportException(ex.InnerException);
                Environment.Exit(1);
            }
            return null;
        }

        /// <summary>
        /// Resets the saved window bounds to left 300, top 150, size 1200x900 when any stored value
        /// is outside the virtual desktop figures or either size is under 300 pixels. Example: on a
        /// virtual screen of 1920x1080 that starts at 0,0, a saved Left of 2500 exceeds the width
        /// of 1920, so all four values are replaced. Only the in-memory settings change here;
        /// nothing is saved.
        /// </summary>
        static void EnsureVisibleWindow()
        {
            int vs_left = (int)SystemParameters.VirtualScreenLeft;
            int vs_top = (int)SystemParameters.VirtualScreenTop;
            int vs_width = (int)SystemParameters.VirtualScreenWidth;
            int vs_height = (int)SystemParameters.VirtualScreenHeight;

            var sd = InstructorApplication.Properties.Settings.Default;
            if (sd.Top < vs_top || sd.Top > vs_height ||
                sd.Left < vs_left || sd.Left > vs_width ||
                sd.Width < 300 || sd.Width > vs_width ||
                sd.Height < 300 || sd.Height > vs_height)
            {
                sd.Top = 150;
                sd.Left = 300;
                sd.Width = 1200;
                sd.Height = 900;
            }
        }

        /// <summary>
        /// Wires messenger subscriptions, translators, warning windows, dialog owners and startup
        /// callbacks, but does not mirror any parameters itself. SetupParameters is only queued
        /// here as a parameter initialiser and runs when AfterStartup invokes
        /// ParameterInitialiseInvoke, so every parameter field stays null until then.
        /// </summary>
        MainViewModel()
        {
            // Menu and toolbar commands arrive as EventEnum messages and are dispatched by
            // HandleEvent; comment requests that carry preset text go to
            // AddCommentWithPresetMessage.
            ObsaVex.Messenger.Subscribe<EventEnum>(HandleEvent);
            ObsaVex.Messenger.Subscribe<ElteNoWPF.EventViews.AddCommentMessage>(AddCommentWithPresetMessage);

            applicationTitle = SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.ProductName);

            ObsaVex.FolderManager.Init("Client_IA");

            // parentForm is a field initialiser, so it already exists here and serves as owner for
            // this locale prompt and for the warning windows and managers set up below.
            SapsCommonResources.Translator.QueryAboutChangingSystemLocale(SapsCommonResources.Translator.SpecificLocale, parentForm);

            EnsureVisibleWindow();

            // Registers the application's own string table with a new translator and makes it the
            // active translator for CultureConverter, which the prompts in this class use.
            ObsaVex.ZalrevelTranslator lt = new ObsaVex.ZalrevelTranslator();
            lt.addResourceManager(new ResourceManager("InstructorApplication.Resources.Translations.StringTranslations", Assembly.GetExecutingAssembly()));
            NetParamLibCS.CultureConverter.ActiveTranslator = lt;

            ObsaVex.Util.MainForm = parentForm;

            // Both warning windows are created once here. ShowTechnicalAlertsHistory and
            // AddTechnicalAlertDirect reach the list through the static instance, and
            // OnShowMessageDialog rebuilds the dialog only if it is null.
            clientWarningList = new ElteNo.ClientWarningListForm(parentForm, LleapEventHubHandlerService.Instance());
            clientWarningList.Init();

            clientWarningDlg = new ElteNo.DisplayClientWarning(parentForm, LleapEventHubHandlerService.Instance());
            clientWarningDlg.Init();

            // Reading one user setting forces the settings to load, so a corrupt configuration
            // shows up here as ConfigurationErrorsException and goes to the startup library
            // instead of surfacing at a later read.
            try
            {
                InstructorApplication.Properties.Settings.Default.RFIDEnabled.ToString();
            }
            catch (ConfigurationErrorsException ex)
            {
                Zalrevel.Startup.StartupLib.HandleConfigurationErrorsException(ex);
            }

            System.Configuration.ConfigurationManager.AppSettings["enableInstructorMonitor"] = "true";

            // ConfigurationManager.AppSettings returns null for a missing key, so mLocalAddress is
            // null rather than empty when localAddress is absent.
            mLocalAddress = System.Configuration.ConfigurationManager.AppSettings["localAddress"];

            ElteNo.MediaTransferManager.get().setOwner(parentForm);
            ElteNo.ReportManager.get().setOwner(parentForm);

            // Clears reconnect handlers left from an earlier run before registering new ones. The
            // connection-established handler and every initialiser added below are invoked later
            // from AfterStartup.
            Zalrevel.Startup.StartupLib.ClearReconnect();
            Zalrevel.Startup.StartupLib.AddConnectionEstablished(ObsaVex.Util.get().ConnectionObtained);
            // SetupParameters is added first; the manager singletons then add their own parameter
            // setup.
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ObsaVex.IntubationManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ObsaVex.VentilationAndOxygenTherapyManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ObsaVex.DrugManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ElteNo.ReportManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ElteNo.MediaTransferManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ElteNo.PlaybackManikinHardwareStatus.sGet().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ElteNo.TrendHandlerControllerGUI.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ElteNo.CommonActionsManager.get().SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(ObsaVex.SimStoreManager.Instance.SetupParameters);

            ObsaVex.WLan.configureWLAN();
            ElteNo.XRayManager.get().initXML();

            instructorInfo = new ElteNoWPF.InstructorInfo.InstructorInfo_VM();

            rfidVM = new ElteNoWPF.EventViews.RFID_VM();

            // The pane manager takes parentForm as owner, and its IsEventViewVisible changes are
            // re-raised by paneManager_PropertyChanged so bindings on this view model refresh.
            paneManager = new PaneManager();
            paneManager.PropertyChanged += paneManager_PropertyChanged;
            paneManager.Setup(parentForm);

            // Receives this object as its parent; UpdateExecutionMode, OnStartSession, the restart
            // handlers and PerformClose load and save layouts through it.
            layoutManager = new LayoutManager(this);

            ((ElteNo.PlaybackManikinHardwareStatus)ElteNo.PlaybackManikinHardwareStatus.sGet()).Owner = parentForm;
            // Registers CleanupOnKill as the startup library's kill-cleanup callback; PerformClose
            // calls the same method directly.
            Zalrevel.Startup.StartupLib.SetCleanupOnKillCallback(CleanupOnKill);
        }

        /// <summary>
        /// Forwards only IsEventViewVisible; other pane manager property changes are not re-raised.
        /// </summary>
        void paneManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsEventViewVisible")
            {
                NotifyPropertyChanged(() => IsEventViewVisible);
            }
        }

        public bool IsEventViewVisible { get { return paneManager.IsEventViewVisible; } }

        /// <summary>
        /// Static entry point for code that holds no reference to the view model; does nothing
        /// until Create has stored the instance.
        /// </summary>
        public static void ShowTechnicalAlertsHistory()
        {
            if (instance != null)
            {
                instance.clientWarningList.Show();
                instance.clientWarningList.BringToFront();
            }
        }

        /// <summary>
        /// Adds a warning directly to the list window of the live instance; the warning is dropped
        /// if this is called before Create completes.
        /// </summary>
        public static void AddTechnicalAlertDirect(ClientWarningManager.WarningEventArgs obj)
        {
            if (instance != null)
            {
                instance.clientWarningList.AddItemDirect(obj);
            }
        }

        /// <summary>
        /// Each true call creates and shows a fresh progress message. A false call closes only the
        /// most recently created one, and a false call before any true call does nothing.
        /// </summary>
        void ShowLoading(bool show)
        {
            if (show)
            {
                loadingDialog = ElteNo.ProgressMessage.Create();
                loadingDialog.Message = InstructorApplication.Properties.Resources.MessageBoxLib_Loading;
                loadingDialog.Show();
            }
            else
            {
                if (loadingDialog != null)
                    loadingDialog.Close();
            }
        }

        /// <summary>
        /// Calls OnSessionReady directly, the handler that the Session Ready For Start parameter
        /// also triggers, then loads scenario resources and lets the instructor info view decide
        /// whether to show itself at start.
        /// </summary>
        public void WindowLoaded()
        {
            OnSessionReady(null, null);
            ObsaVex.SessionManager.get().loadScenarioResources();

            instructorInfo.CheckForDisplayAtStart();
        }

        /// <summary>
        /// Returns false at the first stage that fails: no session license, the startup library's
        /// own startup, or configuration selection. A true result means the warning manager has
        /// also been initialised. AfterStartup is registered before any of these stages, and the
        /// firewall is checked and repaired on every call, including restarts after debriefing.
        /// </summary>
        public bool Startup(bool isAfterDebriefing = false, bool ignoredDebrief = false)
        {
            Zalrevel.Startup.StartupLib.SetAfterStartupDelegate(AfterStartup);
            paneManager.SessionStarting();
            Global.StatusLib.ResetWarnings();

            if (!ObsaVex.FirewallManager.CheckFirewall())
                ObsaVex.FirewallManager.RepairFirewall();

            Zalrevel.Startup.LicenseLib.CheckAndSetSessionLicense();
            // A license type of None after the check ends startup with false before the startup
            // library's Startup runs.
            if (Zalrevel.Startup.LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.None)
                return false;

            if (!Zalrevel.Startup.StartupLib.Startup(isAfterDebriefing, ignoredDebrief))
                return false;

            if (!Zalrevel.Startup.StartupLib.SelectConfiguration())
                return false;

            Zalrevel.Startup.StartupLib.ClearOngoing();

            paneManager.InitializeWarningManager();

            return true;
        }

        /// <summary>
        /// Creates the server mirror parameters held in this class's fields and attaches their
        /// listeners. The cast after each createServerMirrorParameter fixes the concrete type the
        /// rest of the class relies on, such as a bool event, an int value or a string value. This
        /// runs as a parameter initialiser from AfterStartup, so the properties that read these
        /// fields must not be used before then.
        /// </summary>
        void SetupParameters()
        {
            // Hands the layout manager's pane property and pane layout setters to the net client
            // as its window callbacks.
            NetClientLib.NetClientManager.sGet().SetModifyWindowPropertiesCallback(layoutManager.SetPaneProperties);
            NetClientLib.NetClientManager.sGet().SetModifyWindowLayoutCallback(layoutManager.SetPanesLayout);

            NetClientLib.ParameterMaker pm = NetClientLib.ParameterMaker.sGet();
            // Pause Simulation is read as a bool, where paramValue is the paused state, and is
            // also triggered as an event by Pause and OnResetBloodCounter. Its listener calls
            // UpdateExecutionMode with PauseSimulation.
            pauseEvent = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Pause Simulation", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            pauseEvent.AddValueListener(PauseSimulationChanged);
            // Toggled between 0 and 1 by OnToggleScenarioExecuterMode; its listener only refreshes
            // the menu text.
            executerRunningMode = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "executerRunningMode", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            executerRunningMode.AddValueListener(ExecuterRunningModeChanged);
            // True while the debrief flow is under way. DebriefStatusChanged hides the main window
            // when the value turns true and re-arms the after-debrief guard when it turns false.
            debriefEvent = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Go to Debriefing", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            debriefEvent.AddValueListener(DebriefStatusChanged);
            // Holds the id of a scenario that wants to stop, with -1 meaning none; any other value
            // opens the end-session dialog through OnWantToStopChanged.
            wantToStopEvent = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "IdOfScenarioWantingToStop", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            wantToStopEvent.AddValueListener(OnWantToStopChanged);
            // Unlike Pause Simulation, this uses an event listener; StartSimulationChanged
            // recomputes the paused state from pauseEvent rather than from this parameter's value.
            startEvent = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Start Simulation", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            startEvent.AddEventListener(StartSimulationChanged);

            // Set to true by StartOrResume after each start trigger; no listener is attached here.
            startedByIADoc = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "Started By IA", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            // Descriptor text that UpdateApplicationTitle splits on '-' into a name and a
            // description.
            currentSessionDescriptor = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "CurrentSessionDescriptor", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            currentSessionDescriptor.AddValueListener(CurrentSessionDescriptorChanged);

            // Raised when the debrief files are ready; OnDebriefFilesReady then finds the
            // debriefing server on a worker thread and reopens the start-session flow.
            debriefFilesReady = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "SAPS_debriefFilesReady", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            debriefFilesReady.AddEventListener(OnDebriefFilesReady);

            // A value of 1 signals a failed upload. OnDebriefFilesUploadFailed publishes
            // DebriefingFailed and writes 0 back, so a later failure is a new change.
            debriefFilesUploadFailed = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_debriefFilesUploadFailed", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            debriefFilesUploadFailed.AddValueListener(OnDebriefFilesUploadFailed);

            // Mute requests from other clients; only the master client answers them, by prompting
            // the instructor.
            requestAuscultationMute = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "SAPS_RequestAuscultationMute", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            requestAuscultationMute.AddEventListener(onAuscultationMuteRequested);

            // Triggered only when the instructor accepts the auscultation focus prompt; no
            // listener is attached here.
            docEventInitiateAuscultationMute = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "SAPS_InitiateAuscultationMute", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);

            // CompressorStateChanged maps the values 0, 1 and 2; any other value changes nothing.
            compressorState = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "compressorState", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            compressorState.AddValueListener(CompressorStateChanged);

            internalCompressorEnabled = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "internalCompressorEnabled", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            internalCompressorEnabled.AddValueListener(InternalCompressorEnabledChanged);

            // RFIDEnabledChanged copies this shared value into the user settings whenever the two
            // differ.
            RFIDEnabled = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "RFIDEnabled", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            RFIDEnabled.AddValueListener(RFIDEnabledChanged);

            // Exposed through IsPowerSaveMode. The separate overridePowerSaveMode flag is written
            // false on resume and true when a blood counter reset pauses the session.
            powerSaveMode = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "powerSaveMode", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            powerSaveMode.AddValueListener(PowerSaveModeChanged);
            overridePowerSaveMode = (ParameterDocValue<bool>)pm.createServerMirrorParameter(ParameterListName, "overridePowerSaveMode", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);

            // Its event runs OnSessionReady, the same handler that WindowLoaded calls directly.
            sessionReadyForStart = (ParameterDocEvent)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(ParameterListName,
                "Session Ready For Start", NetParamLibCS.ParameterType.Shared,
                NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            sessionReadyForStart.AddEventListener(OnSessionReady);

            // BloodCounter stuff
            accBloodLossDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "accumulatedBloodVolume", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            // accBloodLossDoc is passed to the bleeding popup only when
            // accumulatedBloodVolumeInitialized is true, and -1 is passed otherwise;
            // resetBloodVolume is triggered to request a counter reset.
            resetBloodVolume = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "resetBloodVolume", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            accumulatedBloodVolumeInitialized = (ParameterDocValue<bool>)pm.createServerMirrorParameter(ParameterListName, "accumulatedBloodVolumeInitialized", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);

            // A Variable rather than a Shared parameter; OnSessionReady shows the start/edit
            // dialog only when this is 0 and the session is paused.
            centiSeconds = (ParameterVariableInteger)pm.createServerMirrorParameter(ParameterListName, "centiSeconds", NetParamLibCS.ParameterType.Variable, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);

            // patientSex text, which UpdateGUIFromCapabilities converts through the patient
            // manager when it is not empty.
            patientGender = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "patientSex", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            
            // Semicolon-separated culture names; AvailableLanguages_Changed rebuilds the language
            // menu from them.
            availableLanguages = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "SIM AvailableLanguages", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            availableLanguages.AddValueListener(AvailableLanguages_Changed);
            
            manikinHardwareActiveInPause = (ParameterDocValue<bool>)pm.createServerMirrorParameter(ParameterListName, "manikinHardwareActiveInPause", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            manikinHardwareActiveInPause.AddValueListener(manikinHardwareActiveInPause_Changed);

            // Both connection flags share one listener. UpdateExecutionMode's
            // LostConnectionLinkbox branch reports a disconnect unless both flags are true.
            linkboxConnected = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "MM linkboxConnected", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            linkboxConnected.AddValueListener(linkboxOrManikinConnected_Changed);
            manikinConnected = (ParameterDocEventBool)pm.createServerMirrorParameter(ParameterListName, "MM manikinConnected", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            manikinConnected.AddValueListener(linkboxOrManikinConnected_Changed);

            // Created in the PBML list rather than CL. restoredManikinStatus_Changed reloads
            // events and the log when the parameter's ToString() is empty.
            restoredManikinStatus = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("PBML", "SAPS_restoredManikinStatus", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            restoredManikinStatus.AddValueListener(restoredManikinStatus_Changed);

            // Both feature flags refresh the menu items. The direct call after them computes the
            // menu state once from the values present at setup.
            hasBleeding = (ParameterDocValue<bool>)pm.createServerMirrorParameter(ParameterListName, "MM hasBleeding", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            hasBleeding.AddValueListener(Available_3G_Features_Changed);
            hasDrugEvent = (ParameterDocValue<bool>)pm.createServerMirrorParameter(ParameterListName, "MM hasDrugEvent", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            hasDrugEvent.AddValueListener(Available_3G_Features_Changed);
            Available_3G_Features_Changed(this, null);

            // RememberManikinType runs UpdateMenuItems again and saves the manikin type to the
            // user settings only when it has changed.
            RememberManikinType();

            // This parameter is optional: any exception while creating or writing it is swallowed
            // and setup continues. The value has the form use=X;max=Y from the two app settings,
            // for example use=true;max=100. A missing setting concatenates as empty, giving
            // use=;max=.
            try
            {
                debriefDebugLogging = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "debriefDebugLogging", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);

                if (debriefDebugLogging != null)
                    debriefDebugLogging.paramValue = "use=" + ConfigurationManager.AppSettings["addDebugInfoToDebrief"] + ";max=" + ConfigurationManager.AppSettings["addDebugFileSizeInDebrief"];
            }
            catch (Exception)
            { }

            // A value of 1 means the debriefing system is missing or lost.
            // OnDebriefingSystem_MissingOrLost acts only on changes away from 1, and
            // OnGoToDebriefViewer checks the value before requesting a debrief.
            debriefingSystem_MissingOrLost = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_debriefingSystem_MissingOrLost", NetParamLibCS.ParameterType.Shared, NetParamLibCS.SendBehavior.PeriodicAndOutOfBandOnChange);
            debriefingSystem_MissingOrLost.AddValueListener(OnDebriefingSystem_MissingOrLost);

            NetClientLib.NetClientManager.sGet().SetTransferProgressCallback(TransferProgressChanged);

            // Other view models and the Global helpers set up their own parameters after the ones
            // above.
            ElteNoWPF.PerformanceManager.Instance.SetupParameters();

            instructorInfo.SetupParameters();
            rfidVM.SetupParameters();

            Global.SetupParameters();

            // Session-ended notifications and the debriefing-system flag come from the master
            // manager rather than from this parameter list.
            ObsaVex.MasterManager.get().SessionEndedByOthers += SessionEndedByOthers;
            ObsaVex.MasterManager.get().useDebriefingSystemDoc.AddValueListener(OnUseDebriefingChanged);
        }

        /// <summary>
        /// Shows the popup only on the master client, or on a client becoming master, and only for
        /// a bleeding session where the manikin reports bleeding and the type is neither AccuLeg
        /// nor SimMom. autoPopup is true only in ScenarioExecutor execution mode. The accumulated
        /// volume is passed once the counter is initialised, for example 350 gives 350, and -1 is
        /// passed otherwise. An OK result triggers resetBloodVolume.
        /// </summary>
        private void ShowBleedingPreparationPopupIfNeeded()
        {
            if (ObsaVex.SessionManager.get().isMasterClient() || ObsaVex.SessionManager.get().isBecomingMasterClient())
                if (NetClientLib.NetClientManager.sGet().isBleedingSession() &&
                        hasBleeding.paramValue &&
                        ObsaVex.SessionManager.get().ManikinType != Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.AccuLeg)
                {
                    if (ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimMom)
                        return;

                    bool autoPopup = NetClientLib.NetClientManager.sGet().getExecutionMode() == NetRpcLib.Wcf.ExecutionMode.ScenarioExecutor;

                    ElteNo.BleedingPreparationPopUp popup = ElteNo.BleedingPreparationPopUp.sGet(LleapEventHubHandlerService.Instance());
                    popup.init(autoPopup, accumulatedBloodVolumeInitialized.paramValue ? accBloodLossDoc.paramValue : -1);
                    // The popup comes from sGet, so a popup that is already visible is left as is
                    // instead of being shown modally a second time.
                    if (popup.Visible == false)
                    {
                        popup.ShowDialog(parentForm);
                        if (DialogResult.OK == popup.DialogResult)
                            resetBloodVolume.TriggerEvent(this, null);
                    }
                }
        }

        /// <summary>
        /// Writes and saves the user setting only when the value actually changes, so repeated
        /// compressor updates do not save the settings each time.
        /// </summary>
        void SaveInternalCompressorEnabled(bool enableInternal)
        {
            if (InstructorApplication.Properties.Settings.Default.InternalCompressorEnabled != enableInternal)
            {
                InstructorApplication.Properties.Settings.Default.InternalCompressorEnabled = enableInternal;
                InstructorApplication.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Maps the shared compressorState. A value of 2 pushes the saved user choice back into
        /// internalCompressorEnabled, 1 saves false, and 0 saves true and marks a change as pending
        /// for the next resume. AfterStartup calls this with null arguments, so it must not rely on
        /// sender or args.
        /// </summary>
        private void CompressorStateChanged(object sender, EventArgs args)
        {
            if (compressorState.paramValue == 2)//iadoc does not allow switching here (sim iadoc was used)
                internalCompressorEnabled.paramValue = InstructorApplication.Properties.Settings.Default.InternalCompressorEnabled;//restore to user or factory set
            else if (compressorState.paramValue == 1)
                SaveInternalCompressorEnabled(false);//remember false
            else if (compressorState.paramValue == 0)
            {
                SaveInternalCompressorEnabled(true);//remember true
                CompressorChangeRequestPending = true;
            }
        }

        /// <summary>
        /// Inverted view of internalCompressorEnabled for a turn-off option. The setter writes the
        /// shared value and saves the matching setting. Turning the compressor back on while paused
        /// marks the change as pending, and any other change clears the pending flag. Example:
        /// while paused, setting false makes internalCompressorEnabled true and
        /// CompressorChangeRequestPending true.
        /// </summary>
        public bool IsTurnOffCompressor
        {
            get { return !internalCompressorEnabled.paramValue; }
            set
            {
                if (value != IsTurnOffCompressor)
                {
                    internalCompressorEnabled.paramValue = !value;
                    if (IsPaused && value == false)
                        CompressorChangeRequestPending = true;
                    else
                        CompressorChangeRequestPending = false;
                    SaveInternalCompressorEnabled(!value);
                    NotifyPropertyChanged(() => IsTurnOffCompressor);
                }
            }
        }

        /// <summary>
        /// Refreshes the inverted property on remote changes; AfterStartup also calls it with null
        /// arguments to seed the binding.
        /// </summary>
        private void InternalCompressorEnabledChanged(object sender, EventArgs args)
        {
            NotifyPropertyChanged(() => IsTurnOffCompressor);
        }

        /// <summary>
        /// Pushes the saved RFID setting into the shared parameter through IsRFIDEnabled, which
        /// writes only when the value differs; called once from AfterStartup.
        /// </summary>
        void LoadRFIDEnabled()
        {
            IsRFIDEnabled = InstructorApplication.Properties.Settings.Default.RFIDEnabled;
        }

        /// <summary>
        /// Keeps the user setting in step with the shared value and saves only when they differ, so
        /// the last shared value is remembered locally.
        /// </summary>
        private void RFIDEnabledChanged(object sender, EventArgs args)
        {
            if (InstructorApplication.Properties.Settings.Default.RFIDEnabled != RFIDEnabled.paramValue)
            {
                InstructorApplication.Properties.Settings.Default.RFIDEnabled = RFIDEnabled.paramValue;
                InstructorApplication.Properties.Settings.Default.Save();
            }
            NotifyPropertyChanged(() => IsRFIDEnabled);
        }

        public bool IsRFIDEnabled
        {
            get { return RFIDEnabled.paramValue; }
            set
            {
                if (RFIDEnabled.paramValue != value)
                {
                    RFIDEnabled.paramValue = value;
                    NotifyPropertyChanged(() => IsRFIDEnabled);
                }
            }
        }

        private void PowerSaveModeChanged(object sender, EventArgs args)
        {
            NotifyPropertyChanged(() => IsPowerSaveMode);
        }

        /// <summary>
        /// Unlike IsRFIDEnabled, this setter writes and notifies even when the value is unchanged.
        /// </summary>
        public bool IsPowerSaveMode
        {
            get { return powerSaveMode.paramValue; }
            set
            {
                powerSaveMode.paramValue = value;
                NotifyPropertyChanged(() => IsPowerSaveMode);
            }
        }

        /// <summary>
        /// Sets the patient sex from the shared patientSex text when it is present, then lets the
        /// pane manager refresh for the current capabilities. The null check allows calls before
        /// SetupParameters has created the parameter.
        /// </summary>
        void UpdateGUIFromCapabilities()
        {
            if (patientGender != null && patientGender.paramValue != "")
                ElteNo.PatientManager.Get().Sex = ElteNo.PatientManager.GetSexFromString(patientGender.paramValue);

            paneManager.UpdateGUIFromCapabilities();
        }

        private void Available_3G_Features_Changed(object sender, EventArgs args)
        {
            UpdateMenuItems();
        }

        private void restoredManikinStatus_Changed(object sender, EventArgs args)
        {
            // Compares the parameter object's ToString() with the empty string; any other status
            // leaves events and the log unchanged.
            bool actionsRestored = restoredManikinStatus.ToString() == "";
            if (actionsRestored)
            {
                paneManager.ReloadEvents();
                paneManager.ReloadLog();
            }
        }

        private void linkboxOrManikinConnected_Changed(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Refreshes the menu flags, then stores the session's manikin type as an int in the user
        /// settings, saving only when it differs from the value stored before.
        /// </summary>
        void RememberManikinType()
        {
            UpdateMenuItems();

            int nLast = InstructorApplication.Properties.Settings.Default.VirtualManikinType;

            InstructorApplication.Properties.Settings.Default.VirtualManikinType = ObsaVex.ManikinTypeManager.GetManikinIntFromType(ObsaVex.SessionManager.get().ManikinType);
            if (InstructorApplication.Properties.Settings.Default.VirtualManikinType != nLast)
                InstructorApplication.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// The startup library calls this after startup, and the order matters. Controls exist
        /// before mode and debriefing state are applied. Connection handlers and all queued
        /// parameter initialisers, including SetupParameters, run before anything reads the mirror
        /// parameters, and the compressor, RFID, capability and title refreshes come after. The
        /// reconnect and restart delegates are installed before parameter updates and connection
        /// checks start. Any exception is logged together with its inner exception and returns
        /// false.
        /// </summary>
        bool AfterStartup()
        {
            try
            {
                paneManager.InitializeControls();
                SetIsPatientCaseMode(StartupLib.IsPatientCaseMode);
                UpdateDebriefingState(StartupLib.DebriefingEnabled);
                StartupLib.ConnectionEstablishedInvoke();
                StartupLib.ParameterInitialiseInvoke();
                PerformCommonInitialization();
                NetDataLib.ClientFacade.sGet().SetReceiveContentFilter(195u);
                // Both handlers are called directly with null arguments to apply the current
                // compressor values once; neither reads sender or args.
                InternalCompressorEnabledChanged(null, null);
                CompressorStateChanged(null, null);
                LoadRFIDEnabled();
                UpdateGUIFromCapabilities();
                UpdateApplicationTitle();
                // ConnectionLost is wrapped to return true for the reconnect delegate;
                // ConnectionRestored decides whether the reconnection is accepted.
                StartupLib.SetReconnectDelegates(() => { ConnectionLost(); return true; }, ConnectionRestored);
                StartupLib.SetOnRestartDelegate(OnRestart);
                StartupLib.StartParameterUpdate();
                StartupLib.StartConnectionCheck();
            }
            catch (Exception e)
            {
                LogException(e, "AfterStartup failed");
                return false;
            }
            return true;
        }

        private void UpdateDebriefingState(bool debriefingEnabled)
        {
            Global.StatusLib.DebriefingEnabled = debriefingEnabled;
        }

        /// <summary>
        /// Holds the separator and the registry-defined tool items. createCustomToolMenuItems
        /// clears and refills this collection in place, so bindings to it see the changes.
        /// </summary>
        ObservableCollection<FrameworkElement> _customMenuItems = new ObservableCollection<FrameworkElement>();

        public ObservableCollection<FrameworkElement> CustomMenuItems { get { return _customMenuItems; } set { _customMenuItems = value; } }

        bool isPatientCaseMode = false;
        public bool IsPatientCaseMode { get { return isPatientCaseMode; } }
        /// <summary>
        /// Scenario mode means neither patient-case mode nor an on-the-fly session;
        /// GetSessionModeName splits the modes the same way when it names layouts.
        /// </summary>
        public bool IsScenarioMode { get { return !isPatientCaseMode && !ObsaVex.SessionManager.get().IsOnTheFly; } }

        /// <summary>
        /// The RFID view model and the pane manager are told first. The field is set before the
        /// notifications, and AvailableLanguages_Changed runs last because it branches on
        /// isPatientCaseMode.
        /// </summary>
        void SetIsPatientCaseMode(bool isPatientCaseMode)
        {
            if (rfidVM != null)
                rfidVM.AutoMode = isPatientCaseMode;
            this.isPatientCaseMode = isPatientCaseMode;
            paneManager.SetIsPatientCaseMode(isPatientCaseMode);
            NotifyPropertyChanged(() => IsPatientCaseMode);
            NotifyPropertyChanged(() => IsScenarioMode);
            AvailableLanguages_Changed(null, null);
        }

        private void PerformCommonInitialization()
        {
            NetClientLib.NetClientManager.sGet().addOldJobs();
        }

        public string ApplicationTitle { get { return applicationTitle; } }

        /// <summary>
        /// Builds the title as description - manikin - mode - product, with the pause text in front
        /// while paused. Patient-case mode uses the patient name and short description translators
        /// instead of the plain ones, and on-the-fly sessions always show the healthy-patient text.
        /// Any exception is only traced, and the old title stays in place.
        /// </summary>
        void UpdateApplicationTitle()
        {
            try
            {
                string productName = SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.ProductName);
                string modeName = "";
                if (isPatientCaseMode)
                    modeName = SapsCommonResources.Translator.gettextTranslate("MainView_PatientCaseMode", false);
                else if (ObsaVex.SessionManager.get().IsOnTheFly)
                    modeName = SapsCommonResources.Translator.gettextTranslate("MainView_ManualMode", false);
                else
                    modeName = SapsCommonResources.Translator.gettextTranslate("MainView_ScenarioMode", false);
                // Example: 'Case A - Trauma' splits into 'Case A ' and ' Trauma', which are
                // trimmed and translated into 'Case A - Trauma'. 'Case A-' has an empty second
                // part and 'A-B-C' has three parts, so both keep the raw descriptor.
                string[] parts = currentSessionDescriptor.paramValue.Split('-');
                string description = null;
                if (parts.Length == 2 && parts[1].Trim().Length > 0)
                {
                    description = SapsCommonResources.Translator.gettextTranslate(parts[0].Trim(), false) + " - " + SapsCommonResources.Translator.gettextTranslate(parts[1].Trim(), false);

                    if (isPatientCaseMode)
                        description = SapsCommonResources.Translator.patientNameTranslate(parts[0].Trim()) + " - " + SapsCommonResources.Translator.patientShortDescriptionTranslate(parts[1].Trim());
                }
                else if (parts.Length == 1)
                    description = SapsCommonResources.Translator.gettextTranslate(parts[0].Trim(), false);
                else
                    description = currentSessionDescriptor.paramValue;

                if (ObsaVex.SessionManager.get().IsOnTheFly)
                    description = SapsCommonResources.Translator.gettextTranslate("Healthy patient", false);

                string manikinDisplayName = ObsaVex.ManikinTypeManager.GetManikinDisplayName(ObsaVex.SessionManager.get().ManikinType);

                // A virtual manikin gets the localised Virtual prefix in front of its display
                // name.
                if (ObsaVex.SessionManager.get().IsVirtualManikin)
                    manikinDisplayName = InstructorApplication.Properties.Resources.Virtual + " " + manikinDisplayName;

                applicationTitle = string.Format("{0} - {1} - {2} - {3}", description, manikinDisplayName, modeName, productName);

                if (IsPaused)
                {
                    applicationTitle = InstructorApplication.Properties.Resources.TitlePauseText + " - " + applicationTitle;
                }

                NotifyPropertyChanged(() => ApplicationTitle);
            }
            catch (Exception ex)
            {
                LogTrace("UpdateApplicationTitle: " + ex.ToString());
            }
        }

        /// <summary>
        /// Only the master client prompts. The Yes/No box runs on a new thread, so the parameter
        /// listener returns at once instead of waiting on the modal box.
        /// </summary>
        private void onAuscultationMuteRequested(object sender, PropertyChangedEventArgs args)
        {
            if (ObsaVex.SessionManager.get().isMasterClient())
            {
                ThreadStart ts = new ThreadStart(requestAuscultationMuteFromUserDelegate);
                Thread t = new Thread(ts);
                t.Start();
            }
        }

        /// <summary>
        /// The open flag makes overlapping requests return without showing a second box. Yes
        /// triggers the initiate-mute event with null arguments, and the flag is cleared after
        /// either answer.
        /// </summary>
        private void requestAuscultationMuteFromUserDelegate()
        {
            if (auscultationFocusRequestOpen)
                return;

            auscultationFocusRequestOpen = true;
            if (System.Windows.Forms.MessageBox.Show(CultureConverter.translate("DoYouWantToInitiateAuscultationFocus"), CultureConverter.translate("Request"), MessageBoxButtons.YesNo) == DialogResult.Yes)
                docEventInitiateAuscultationMute.TriggerEvent(null, null);
            auscultationFocusRequestOpen = false;
        }

        /// <summary>
        /// Starts a new session only if ExitWithoutSavingLog allows it, and saves the layout first.
        /// When this is the last instructor app and the session changed with debriefing enabled,
        /// the start counts as after-debrief with the debrief ignored. The debriefing system is
        /// reselected when none is available, or the override from the debrief flow is selected.
        /// With a server connection Startup runs again, and a failed startup while debriefEvent is
        /// still true shuts the app down with code 1. Without a connection the user reselects the
        /// execution mode, and cancelling returns early.
        /// </summary>
        void OnStartSession(EventEnum? ev = null, bool isAfterDebrief = false, Zalrevel.Startup.Debriefing overrideDebriefSystem = null)
        {
            if (ExitWithoutSavingLog(ev))
            {
                layoutManager.SaveLastLayout();
                bool ignoreDebrief = false;
                if (Zalrevel.Startup.StartupLib.IsSessionChanged && Zalrevel.Startup.StartupLib.DebriefingEnabled && IsLastIAConnected())
                {
                    isAfterDebrief = true;
                    ignoreDebrief = true;
                }
                if (!Global.StatusLib.DebriefingAvailable && overrideDebriefSystem == null)
                    Zalrevel.Startup.StartupLib.ReselectDebriefingSystem();
                else if (overrideDebriefSystem != null)
                    Zalrevel.Startup.StartupLib.SelectDebriefSystem(overrideDebriefSystem);

                if (NetClientLib.NetClientManager.sGet().isServerConnectionOk())
                {
                    if (!Startup(isAfterDebrief, ignoreDebrief) && debriefEvent.paramValue)
                        System.Windows.Application.Current.Shutdown(1);//did not receive debrief done in time IADoc probably crash.
                    Global.VcaLib.IsManikinSpeakOpen = false;
                }
                else// All running applications should stop after debrief, this means move back to ReselectExecutionMode
                {
                    Zalrevel.Startup.StartupLib.CloseMeansCloseDialog = true;
                    if (!Zalrevel.Startup.StartupLib.ReselectExecutionMode())
                        return;

                    UpdateExecutionMode(UpdateExecutionModeReasonEnum.StartNewSession);
                    paneManager.ReloadEvents();
                    paneManager.ReloadLog();
                }
            }
        }

        /// <summary>
        /// Opens the saved-session dialog modally, then calls UpdateExecutionMode with
        /// LoadSavedSession and reloads the log and events, whatever the dialog result.
        /// </summary>
        void OnLoadSession()
        {
            Global.VcaLib.IsManikinSpeakOpen = false;
            (new ElteNo.openSavedSessionDialog()).ShowDialog();
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.LoadSavedSession);
            paneManager.ReloadLog();
            paneManager.ReloadEvents();
        }

        /// <summary>
        /// Flips executerRunningMode: 0 becomes 1 and any non-zero value becomes 0, for example 1
        /// gives 0 and 5 gives 0.
        /// </summary>
        void OnToggleScenarioExecuterMode()
        {
            executerRunningMode.paramValue = (executerRunningMode.paramValue == 0 ? 1 : 0);
        }

        /// <summary>
        /// While the debriefing system is missing, it publishes DebriefingMissing instead.
        /// Otherwise, if the server connection is up, it sets debriefEvent true and triggers it.
        /// Without a server connection nothing happens.
        /// </summary>
        void OnGoToDebriefViewer()
        {
            if (debriefingSystem_MissingOrLost.paramValue == 1)
            {
                ObsaVex.Messenger.Publish(EventEnum.DebriefingMissing);
            }
            else if (NetClientLib.NetClientManager.sGet().isServerConnectionOk())
            {
                Global.VcaLib.IsManikinSpeakOpen = false;
                if (!debriefEvent.paramValue)//prevent multiple requests on double clicks
                {
                    debriefEvent.paramValue = true;//causes receiving side to hide
                    debriefEvent.TriggerEvent(null, null);
                }
            }
        }
        /// <summary>
        /// Resets the cursor, then moves the slow work to a worker thread. When isSimViewServerDoc
        /// is 1, it rescans for the named debriefing host for up to 30 tries 100 ms apart, chooses
        /// an address with PingToFindBestIP, releases the debriefing system for the session and
        /// launches the debrief app. It then returns to the UI thread to update the saved session
        /// time and open the start-session flow once.
        /// </summary>
        void OnDebriefFilesReady(object sender, PropertyChangedEventArgs args)
        {
            Cursor.Current = Cursors.Default;//there may have been an outstanding waitcursor prior to debrief
            Thread t = new Thread(new ParameterizedThreadStart((o) =>
            {
                Debriefing currentAVS2Server = null;
                if (ObsaVex.MasterManager.get().isSimViewServerDoc.paramValue == 1)
                {
                    string serverHostname = ObsaVex.MasterManager.get().avs2ServerNameDoc.paramValue;
                    SelectDebriefingViewModel debriefingSystemStep = new SelectDebriefingViewModel();// -> This will cause a re-scan of the network everytime
                    debriefingSystemStep.Start(new System.Threading.CancellationToken());
                    List<System.Net.IPAddress> foundIPs = new List<System.Net.IPAddress>();
                    // Host names are compared without regard to case, and the loop ends once a
                    // match supplies a non-empty IP list.
                    for (int i = 0; i < 30; i++) // Give scanner 3s to complete
                    {
                        if (debriefingSystemStep.HasSimViewServers)
                        {
                            foreach (Debriefing entry in debriefingSystemStep.SimViewServers)
                            {
                                if (entry.Hostname.Equals(serverHostname, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foundIPs = entry.IpList;
                                    break;
                                }
                            }
                            // The break above leaves only the foreach; this check also ends the
                            // polling loop.
                            if (foundIPs.Count > 0)
                                break;
                        }
                        // do something that makes us able to process incoming rpc's in Discovery
                        System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
                        System.Threading.Thread.Sleep(100);//allow discovery a bit more time if not done yet
                    }
                    debriefingSystemStep.Stop(StopMethod.Back);
                    // Falls back to the host name when no address was found or PingToFindBestIP
                    // returned null; otherwise the chosen IP is used as text.
                    string preferedIp = serverHostname;
                    if (foundIPs.Count > 0)
                    {
                        var best = NetDataLib.NetworkTools.PingToFindBestIP(250, foundIPs);
                        if (best != null)
                        {
                            preferedIp = best.ToString();
                        }
                    }
                    // Captured before the release so it can be passed as the override to
                    // OnStartSession; it stays null when isSimViewServerDoc is not 1.
                    currentAVS2Server = Zalrevel.Startup.StartupLib.GetDebriefingSystem();
                    string sessionId = ObsaVex.MasterManager.get().avs2SessionID.paramValue;
                    NetClientLib.NetClientManager.sGet().ReleaseDebriefingSystem(sessionId);
                    AVS2.Debrief.startDebriefApp(sessionId, (int)ObsaVex.SessionManager.get().SessionLicense, preferedIp, true);
                }
                // Marshals back with a blocking Invoke. The guard flag lets only the first ready
                // notification restart the session, and DebriefStatusChanged re-arms it when
                // debriefEvent turns false.
                System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new ThreadStart(delegate
                {
                    ObsaVex.SessionManager.get().UpdateSavedSessionTime();
                    if (!haveShownStartNewSessionWindowAfterDebrief)
                    {
                        haveShownStartNewSessionWindowAfterDebrief = true; //May sometimes be received two times under high cpu load
                        OnStartSession(EventEnum.StartNewSession, true, currentAVS2Server);
                    }// else it just means two debrief apps where launced 
                }));
            }));
            t.Start();
        }
        /// <summary>
        /// When debriefing begins, the main window is hidden and a wait cursor set;
        /// OnDebriefFilesReady resets the cursor later.
        /// </summary>
        void DebriefStatusChanged(object sender, EventArgs args)
        {
            if (debriefEvent.paramValue == false)
                haveShownStartNewSessionWindowAfterDebrief = false;
            else
            {
                ObsaVex.SessionManager.get().UpdateSavedSessionTime();//Just in case that the session was send before debrief event arrived.
                System.Windows.Application.Current.MainWindow.Hide();
                Cursor.Current = Cursors.WaitCursor;
            }
        }

        void OnDebriefFilesUploadFailed(object sender, EventArgs args)
        {
            if (debriefFilesUploadFailed.paramValue == 1)
            {
                ObsaVex.Messenger.Publish(EventEnum.DebriefingFailed);
                debriefFilesUploadFailed.paramValue = 0;
            }
        }
        
        /// <summary>
        /// Acts only when the value is anything but 1, publishing DebriefingConnectionRestored,
        /// which makes HandleEvent close an open lost-debrief dialog. The value 1 is acted on only
        /// when the user tries to debrief.
        /// </summary>
        void OnDebriefingSystem_MissingOrLost(object sender, EventArgs args)
        {
            if (debriefingSystem_MissingOrLost.paramValue != 1)
            {
                ObsaVex.Messenger.Publish(EventEnum.DebriefingConnectionRestored);
            }
        }
        
        void OnTransferMedia()
        {
            ElteNo.MediaTransferManager.get().ShowDialog();
        }

        void OnAutoLabReports()
        {
            ElteNo.ReportManager.get().ShowDialog();
        }

        void OnUseDebriefingChanged(object sender, EventArgs args)
        {
            NotifyPropertyChanged(() => IsUsingDebriefSystem);
        }
        /// <summary>
        /// True only when the master manager's flag is exactly 1.
        /// </summary>
        public bool IsUsingDebriefSystem { get { return ObsaVex.MasterManager.get().useDebriefingSystemDoc.paramValue == 1; } }

        public bool IsPaused { get { return isPaused; } }

        bool isPaused = false;

        /// <summary>
        /// Pushes the paused state to the global window helper, the field, the panes and the
        /// bindings, then rebuilds the title so the pause prefix appears or disappears.
        /// </summary>
        void SetPaused(bool paused)
        {
            Global.MainWindowLib.IsPaused = paused;
            isPaused = paused;
            paneManager.SetPaused(paused);
            NotifyPropertyChanged(() => IsPaused);
            UpdateApplicationTitle();
        }

        /// <summary>
        /// The status manager is told about the lost connection whatever the flag value is.
        /// </summary>
        void SetLinkboxDisconnected(bool linkboxDisconnected)
        {
            paneManager.SetLinkboxDisconnected(linkboxDisconnected);
            ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.LostConnectionWithLinkboxOrManikin();
        }

        /// <summary>
        /// Pause returns true only when it paused a running session; otherwise a start or resume is
        /// tried, and that does nothing unless the session is paused.
        /// </summary>
        public void TogglePaused()
        {
            if (!Pause())
                StartOrResume();
        }

        /// <summary>
        /// Acts only while paused: it clears the power-save override, triggers start and records
        /// that this app started it. A pending compressor change is resent by writing false and
        /// then true, so the value changes twice instead of not at all, and the pending flag is
        /// then cleared.
        /// </summary>
        public void StartOrResume()
        {
            if (pauseEvent != null && pauseEvent.paramValue == true)
            {
                overridePowerSaveMode.paramValue = false;
                startEvent.TriggerEvent(null, null);
                startedByIADoc.paramValue = true;

                if (CompressorChangeRequestPending && internalCompressorEnabled.paramValue == true)
                {
                    internalCompressorEnabled.paramValue = false;
                    internalCompressorEnabled.paramValue = true;
                    CompressorChangeRequestPending = false;
                }
            }
        }

        /// <summary>
        /// Triggers the shared pause event only when the session is not already paused and reports
        /// whether it did. The local paused state changes later, when the Pause Simulation listener
        /// runs UpdateExecutionMode.
        /// </summary>
        public bool Pause()
        {
            if (pauseEvent != null && pauseEvent.paramValue == false)
            {
                pauseEvent.TriggerEvent(null, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks for compressor leakage and the IV filter state before showing the modal
        /// end-session dialog.
        /// </summary>
        void OnEndSession()
        {
            CheckCompressorLeakageWarning();
            CheckIVFilter();

            var esd = new EndSessionDialog();
            esd.ShowDialog();
        }

        void OnAddTrend()
        {
            ElteNo.TrendHandlerControllerGUI.get().addTrend();
        }

        void OnAddHandler()
        {
            ElteNo.TrendHandlerControllerGUI.get().addHandler();
        }

        /// <summary>
        /// The wizard is created once and reused; each call starts calibration again before showing
        /// it modally.
        /// </summary>
        void OnCalibrateIVFlow()
        {
            if (calDialog == null)
                calDialog = new ElteNo.FlowMeterCalibrationWizard(LleapEventHubHandlerService.Instance());
            calDialog.InitCalibration();
            calDialog.ShowDialog();
        }

        void OnChangeIVFilter()
        {
            if (filterDialog == null)
                filterDialog = new ElteNo.FlowMeterFilterChange(LleapEventHubHandlerService.Instance());
            filterDialog.ChangeIVFilter();
        }

        void CheckCompressorLeakageWarning()
        {
            paneManager.GetWarningManager().ShowCompressorLeakageAlarmIfTriggered();
        }

        /// <summary>
        /// Shares the lazily created filterDialog with OnChangeIVFilter, so both use the same
        /// instance.
        /// </summary>
        void CheckIVFilter()
        {
            if (filterDialog == null)
                filterDialog = new ElteNo.FlowMeterFilterChange(LleapEventHubHandlerService.Instance());
            filterDialog.CheckIVFilter();
        }

        /// <summary>
        /// Statistics need a running session. While paused, the user is told and no dialog opens;
        /// otherwise a single modeless dialog instance is reused.
        /// </summary>
        void CheckStatistics()
        {
            if (this.IsPaused)
            {
                System.Windows.Forms.MessageBox.Show(CultureConverter.translate("Manikin statistics cannot be retrieved while in pause mode, please start/resume the session and try again."));
                return;
            }
            if (statsDialog == null)
                statsDialog = new ElteNo.StatisticsDialog(LleapEventHubHandlerService.Instance());
            statsDialog.Show();//modeless validate button
        }

        /// <summary>
        /// Sets the power-save override and triggers pause before the reset trigger, so the reset
        /// request follows the pause request.
        /// </summary>
        private void OnResetBloodCounter()
        {
            overridePowerSaveMode.paramValue = true;
            pauseEvent.TriggerEvent(null, null);
            resetBloodVolume.TriggerEvent(this, null);

            LogTrace("Blood Counter is reset");
        }

        private void OnCalibrateBP()
        {
            if (bpCuffCalDialog == null)
                bpCuffCalDialog = new ElteNo.BloodPressureCuffCalibrationWizard(LleapEventHubHandlerService.Instance());
            bpCuffCalDialog.InitCalibration();
            bpCuffCalDialog.ShowDialog();
        }

        private void OnCalibrateLungValves()
        {
            if (lungCalDialog == null)
                lungCalDialog = new ElteNo.LungCalibrationDialog(LleapEventHubHandlerService.Instance());
            lungCalDialog.InitCalibration();
            lungCalDialog.ShowDialog();
        }

        /// <summary>
        /// Records the running simulation id before stopping the client, so ConnectionRestored can
        /// tell whether the server came back with the same session.
        /// </summary>
        void ConnectionLost()
        {
            lastSessionID = ObsaVex.SessionManager.get().getLastStartedSimulationID();
            NetClientLib.NetClientManager.sGet().stopClient();
            ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.SimEngineLostConnection();
        }

        /// <summary>
        /// An id of 0 means the server is still initialising, so the result is TryAgain. A
        /// different id, or no recorded id, tells the user the session differs, requests a close
        /// without a save prompt and fails. Otherwise jobs, status, execution mode and the
        /// parameter and connection loops restart, and an exception there gives TryAgain. Example:
        /// recorded 42 with a server reporting 42 gives Accept, 43 gives Fail, and 0 gives
        /// TryAgain.
        /// </summary>
        Zalrevel.Startup.ConnectionRestoredResult ConnectionRestored()
        {
            int currentId = ObsaVex.SessionManager.get().getCurrentSimulationID();
            if (currentId == 0)
            {
                NetDataLib.ClientWarningManager.get().addDataToLocalLog("ConnectionRestored: TryAgain due to currentId = 0");
                //server is still in init so just retry connect
                return Zalrevel.Startup.ConnectionRestoredResult.TryAgain;
            }
            if (currentId != lastSessionID || lastSessionID == 0)
            {
                System.Windows.Forms.MessageBox.Show(SapsCommonResources.Translator.gettextTranslate("SessionDiffersText"), SapsCommonResources.Translator.gettextTranslate("SessionDiffersTitle"), MessageBoxButtons.OK);
                NetDataLib.ClientWarningManager.get().addDataToLocalLog(SapsCommonResources.Translator.gettextTranslate("SessionDiffersText"));
                RaiseRequestClose(false);
                return Zalrevel.Startup.ConnectionRestoredResult.Fail;
            }
            try
            {
                NetClientLib.NetClientManager.sGet().addOldJobs();
                ElteNoWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.SimEngineReconnected();
                UpdateExecutionMode(UpdateExecutionModeReasonEnum.Reconnect);
                StartupLib.StartParameterUpdate();
                StartupLib.StartConnectionCheck();
                return Zalrevel.Startup.ConnectionRestoredResult.Accept;
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "Failed to reconnect");
                return Zalrevel.Startup.ConnectionRestoredResult.TryAgain;
            }
        }

        /// <summary>
        /// Counts registered clients of one type with a linear scan; both instructor-app checks
        /// below count ClientType.Executer.
        /// </summary>
        static int GetConnectedClientsCount(ClientType clientType)
        {
            int result = 0;
            var localRegisteredClientInfos = NetClientLib.NetClientManager.sGet().getRegisteredClientInfos();
            foreach (ClientInfo info in localRegisteredClientInfos)
            {
                if (info.ClientType == clientType)
                    result++;
            }
            return result;
        }

        /// <summary>
        /// Returns true when at most one Executer client is registered or the user agrees to end
        /// the session; No, or any exception while counting, returns false.
        /// </summary>
        static bool AskEndSessionIfMultipleIAConnected()
        {
            try
            {
                if (GetConnectedClientsCount(ClientType.Executer) <= 1)
                    return true;
                if (System.Windows.Forms.MessageBox.Show(InstructorApplication.Properties.Resources.OtherInstructorApplicationsConnected, InstructorApplication.Properties.Resources.EndSessionQuestion, MessageBoxButtons.YesNo) == DialogResult.No)
                    return false;
                return true;
            }
            catch (Exception e)
            {
                LogException(e, "AskEndSessionIfMultipleIAConnected: ");
                return false;
            }
        }

        /// <summary>
        /// Treats both 0 and 1 registered Executer clients as last; a failure to count returns
        /// false.
        /// </summary>
        static bool IsLastIAConnected()
        {
            try
            {
                return (GetConnectedClientsCount(ClientType.Executer) <= 1);
            }
            catch (Exception e)
            {
                LogException(e, "IsLastIAConnected: ");
                return false;
            }
        }

        /// <summary>
        /// null or true lets PerformClose run the unsaved-debrief check, and false skips it;
        /// PerformClose resets the value to null after each use.
        /// </summary>
        bool? askSave = null;
        public event Action RequestClose;
        /// <summary>
        /// Stores the save choice for PerformClose, then raises RequestClose if a handler is
        /// attached; with no subscriber only the flag changes.
        /// </summary>
        public void RaiseRequestClose(bool askSave)
        {
            this.askSave = askSave;
            if (RequestClose != null)
                RequestClose();
        }

        /// <summary>
        /// Set by StopSimulation just before it clears the master id, so the next
        /// SessionEndedByOthers call skips the hide and restart; that call then resets the flag.
        /// </summary>
        static bool clearedMasterMyself = false;

        /// <summary>
        /// Unless this client cleared the master itself, hides the main window and runs the startup
        /// library again, and requests a close without a save prompt if that fails. The flag is
        /// cleared on every call.
        /// </summary>
        public void SessionEndedByOthers()
        {
            if (!clearedMasterMyself)
            {
                System.Windows.Application.Current.MainWindow.Hide();

                if (!Zalrevel.Startup.StartupLib.Startup())
                    RaiseRequestClose(false);
            }
            clearedMasterMyself = false;
        }

        /// <summary>
        /// Returns true to let the caller go on. It asks only when the session changed and
        /// debriefing is both enabled and available. In that case, with a true dialog result,
        /// Button 2 lets the caller proceed and any other button returns false; whenever it
        /// proceeds after asking, the simulation is paused.
        /// </summary>
        public bool ExitWithoutSavingLog(EventEnum? ev = null)
        {
            bool dolook = true;
            if (Zalrevel.Startup.StartupLib.IsSessionChanged && Zalrevel.Startup.StartupLib.DebriefingEnabled && Global.StatusLib.DebriefingAvailable)// only ask if GoToDebriefView was not pressed, action only for the master client
            {
                //There has been a previous session, but not went to debriefing
                string mainInstr = "";
                string title = "";
                string yesBtn = "";
                string cancelBtn = "";
                // The start-new-session texts are used only for StartNewSession; null or any other
                // event, such as closing, gets the quit texts.
                if (ev != null && ev == EventEnum.StartNewSession)
                {
                    title = InstructorApplication.Properties.Resources.MessageBoxLib_StartNewSessionWithoutGoingToDebriefTitle;
                    mainInstr = InstructorApplication.Properties.Resources.MessageBoxLib_StartNewSessionWithoutGoingToDebrief;
                    yesBtn = InstructorApplication.Properties.Resources.MessageBoxLib_StartNewSessionWithoutGoingToDebriefButton;
                    cancelBtn = InstructorApplication.Properties.Resources.MessageBoxLib_StartNewSessionWithoutGoingToDebriefCancel;
                }
                else
                {
                    title = InstructorApplication.Properties.Resources.MessageBoxLib_QuitWithoutGoingToDebriefTitle;
                    mainInstr = InstructorApplication.Properties.Resources.MessageBoxLib_QuitWithoutGoingToDebrief;
                    yesBtn = InstructorApplication.Properties.Resources.MessageBoxLib_QuitWithoutGoingToDebriefButton;
                    cancelBtn = InstructorApplication.Properties.Resources.MessageBoxLib_QuitWithoutGoingToDebriefCancel;
                }
                var result = ElteNo.CustomMessageDialog.Create("quitendsession");
                result.SetupButtons(title, mainInstr, cancelBtn, cancelBtn, yesBtn, title, "", "", "");
                var showDialogResult = result.ShowDialog();
                if (showDialogResult.HasValue && showDialogResult.Value)
                {
                    dolook = false;
                    if (result.DialogResult == ElteNo.CustomDialogResult.Button_2_Pressed)
                        dolook = true;
                }
                if (dolook)
                    Pause();
            }
            return dolook;
        }

        void OnRestart()
        {
            PerformClose();
        }

        /// <summary>
        /// Saves window settings and layout, reporting but not propagating errors. If this is the
        /// last instructor app and saving was not declined, it asks about leaving without debrief,
        /// and a negative answer cancels. When not cancelled, the last client also stops the
        /// simulation and CleanupOnKill runs. Returns false only when cancelled.
        /// </summary>
        public bool PerformClose()
        {
            try
            {
                Global.MainWindowLib.SaveSettings();
                layoutManager.SaveLastLayout();
            }
            catch (Exception e)
            {
                NetDataLib.ClientWarningManager.get().reportException(e, "PerformClose");
            }

            bool lastClient = IsLastIAConnected();
            bool cancelled = false;
            if (lastClient)
            {
                if (askSave == true || askSave == null)
                {
                    if (!ExitWithoutSavingLog())
                        cancelled = true;
                }
            }
            // askSave applies to one close attempt only, so a later close that does not go through
            // RaiseRequestClose asks again.
            askSave = null;

            if (!cancelled)
            {
                if (lastClient)
                    StopSimulation();
                CleanupOnKill();
            }

            return !cancelled;
        }

        /// <summary>
        /// Stops connection checks, lets the panes prepare, disposes the globals and terminates the
        /// client. Any exception is swallowed so closing continues, and the steps after a failing
        /// one are skipped.
        /// </summary>
        protected void CleanupOnKill()
        {
            try
            {
                Zalrevel.Startup.StartupLib.StopConnectionCheck();
                paneManager.PrepareToClose();
                Global.Dispose();
                NetClientLib.NetClientManager.sGet().terminateClient();
            }
            catch
            { }
        }

        /// <summary>
        /// Does nothing in auto local connect mode. Otherwise it pauses, then marks the master
        /// clear as its own before clearing it, so the next SessionEndedByOthers call skips its
        /// restart.
        /// </summary>
        void StopSimulation()
        {
            if (Zalrevel.Startup.Tools.IsAutoLocalConnect)
                return;
            Pause();
            clearedMasterMyself = true;
            ObsaVex.MasterManager.get().clearMasterId();
        }

        /// <summary>
        /// Resets the panes, warnings and speak state and saves the layout before the session
        /// manager restarts the scenario. It then shows a new start/edit dialog at the client
        /// bounds last given to OnResize and selects the configuration again.
        /// </summary>
        void OnRestartScenario()
        {
            paneManager.SessionStarting();
            Global.StatusLib.ResetWarnings();
            Global.VcaLib.IsManikinSpeakOpen = false;
            layoutManager.SaveLastLayout();
            ObsaVex.SessionManager.get().restartScenario();
            startOrEditDialog = new Dialogs.StartOrEditSessionDialog(_clientLeft, _clientTop, _clientWidth, _clientHeight);
            startOrEditDialog.Show();
            Zalrevel.Startup.StartupLib.SelectConfiguration();
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.RestartScenario);
        }

        /// <summary>
        /// Prepares in the same way as OnRestartScenario, but restarts the patient and shows no
        /// start/edit dialog.
        /// </summary>
        void OnRestartPatient()
        {
            paneManager.SessionStarting();
            Global.StatusLib.ResetWarnings();
            Global.VcaLib.IsManikinSpeakOpen = false;
            layoutManager.SaveLastLayout();
            ObsaVex.SessionManager.get().restartPatient();
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.RestartPatient);
        }

        /// <summary>
        /// PauseSimulationChanged and StartSimulationChanged both end in
        /// SetPaused(pauseEvent.paramValue), so the UI follows the shared pause value rather than
        /// which event fired.
        /// </summary>
        void PauseSimulationChanged(object sender, EventArgs args)
        {
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.PauseSimulation);
        }

        /// <summary>
        /// Only the menu text depends on the running mode.
        /// </summary>
        void ExecuterRunningModeChanged(object sender, EventArgs args)
        {
            NotifyPropertyChanged(() => ScenarioExecuterEnabledText);
        }
        void StartSimulationChanged(object sender, EventArgs args)
        {
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.StartSimulation);
        }
        void CurrentSessionDescriptorChanged(object sender, EventArgs args)
        {
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.CurrentSessionDescriptor);
        }

        /// <summary>
        /// Runs on the server's ready event and once from WindowLoaded. It checks the IV filter,
        /// may show the bleeding popup, runs the full execution-mode refresh, updates the panes and
        /// log, and takes the event view style from the session's legacy-conversion flag. When the
        /// session is paused at time 0, it shows a start/edit dialog unless one is already visible;
        /// exceptions there are swallowed.
        /// </summary>
        void OnSessionReady(object sender, EventArgs args)
        {
            CheckIVFilter();
            ShowBleedingPreparationPopupIfNeeded();
            UpdateExecutionMode(UpdateExecutionModeReasonEnum.SessionReady);
            paneManager.SessionChanged();
            paneManager.ReloadLog();
            IsDynamicEventView = Global.SessionLib.UsingStrictLegacyConversion;
            try
            {
                if (pauseEvent.paramValue && centiSeconds.paramValue == 0)
                {
                    if (startOrEditDialog == null || startOrEditDialog.IsVisible == false)
                    {
                        startOrEditDialog = new InstructorApplication.Dialogs.StartOrEditSessionDialog(_clientLeft, _clientTop, _clientWidth, _clientHeight);
                        startOrEditDialog.Show();
                    }
                }
            }
            catch
            { }
        }

        void OnWantToStopChanged(object sender, EventArgs args)
        {
            if (wantToStopEvent.paramValue != -1)
                OnEndSession();
        }

        /// <summary>
        /// Patient case comes first, then scenario; on-the-fly sessions are named manual.
        /// </summary>
        string GetSessionModeName()
        {
            if (IsPatientCaseMode)
                return "patientcase";
            else if (!ObsaVex.SessionManager.get().IsOnTheFly)
                return "scenario";
            return "manual";
        }

        /// <summary>
        /// Returns the mode name and then the manikin type name, for example {"scenario",
        /// "SimBaby"} for a scenario session on that type.
        /// </summary>
        public string[] GetLayoutCategories()
        {
            return new string[2]{
                GetSessionModeName(),
                ObsaVex.SessionManager.get().ManikinType.ToString()
            };
        }

        /// <summary>
        /// UpdateExecutionMode acts on LostConnectionLinkbox, PauseSimulation, StartSimulation,
        /// SessionReady and Reconnect; the other reasons match none of its branches.
        /// </summary>
        enum UpdateExecutionModeReasonEnum { StartNewSession, LoadSavedSession, RestartScenario, RestartPatient, PauseSimulation, StartSimulation, CurrentSessionDescriptor, Reconnect, SessionReady, LostConnectionLinkbox, LostConnectionSimMan3G };
        /// <summary>
        /// The SessionReady and Reconnect branch is the full refresh. The startup library
        /// recomputes the mode, then mode flags, debriefing, jobs, menus, title, support material
        /// and pause state are applied, a hidden main window is shown, and capabilities and the
        /// user layout list refresh; panes and the last layout follow only for SessionReady. Any
        /// exception is logged with the reason that caused the call.
        /// </summary>
        void UpdateExecutionMode(UpdateExecutionModeReasonEnum reason)
        {
            try
            {
                if (reason == UpdateExecutionModeReasonEnum.LostConnectionLinkbox)
                {
                    SetLinkboxDisconnected(!(linkboxConnected.paramValue && manikinConnected.paramValue));
                }
                else if (reason == UpdateExecutionModeReasonEnum.PauseSimulation || reason == UpdateExecutionModeReasonEnum.StartSimulation)
                {
                    SetPaused(pauseEvent.paramValue);
                }
                else if (reason == UpdateExecutionModeReasonEnum.SessionReady || reason == UpdateExecutionModeReasonEnum.Reconnect)
                {
                    if (reason == UpdateExecutionModeReasonEnum.Reconnect && !System.Windows.Application.Current.MainWindow.IsVisible)
                        return;//could be reconnect in start dialog only one that should do something then
                    StartupLib.UpdateExecutionMode();

                    SetIsPatientCaseMode(StartupLib.IsPatientCaseMode);
                    UpdateDebriefingState(StartupLib.DebriefingEnabled);
                    PerformCommonInitialization();
                    UpdateMenuItems();
                    UpdateApplicationTitle();
                    UpdateEnableSupportMaterial(isPatientCaseMode);
                    SetPaused(pauseEvent.paramValue);
                    if (!System.Windows.Application.Current.MainWindow.IsVisible)
                        System.Windows.Application.Current.MainWindow.Show();
                    UpdateGUIFromCapabilities();
                    UpdateUserLayouts();
                    if (reason == UpdateExecutionModeReasonEnum.Reconnect)
                        return;//should not modify any in progress layout setup.
                    NotifyPropertyChanged(() => Panes);
                    if (!layoutManager.LoadLastLayout())
                        LogError("Unable to load last layout. Please press View->Load layout->Reset to default layout.");
                }
            }
            catch (Exception ex)
            {
                LogException(ex, "UpdateExecutionMode: " + reason);
            }
        }

        /// <summary>
        /// These helpers send to the client warning manager; LogException also reports the inner
        /// exception, one level deep.
        /// </summary>
        static void LogTrace(string message) { NetDataLib.ClientWarningManager.get().reportTrace(message); }
        static void LogError(string message) { NetDataLib.ClientWarningManager.get().reportError(message); }
        static void LogException(Exception ex, string message)
        {
            NetDataLib.ClientWarningManager.get().reportException(ex, "Exception: " + message);

            if (ex.InnerException != null)
                NetDataLib.ClientWarningManager.get().reportException(ex.InnerException, "Inner exception: " + message);
        }

        /// <summary>
        /// Recreates the warning dialog only if it is missing; a visible dialog is brought to the
        /// front, and a hidden one stays hidden.
        /// </summary>
        private void OnShowMessageDialog()
        {
            if (clientWarningDlg == null)
            {
                clientWarningDlg = new ElteNo.DisplayClientWarning(parentForm, LleapEventHubHandlerService.Instance());
                clientWarningDlg.Init();
            }
            if (clientWarningDlg.Visible == true)
                clientWarningDlg.BringToFront();
        }

        private void OnTechnicalAlertsBrowser()
        {
            clientWarningList.Show();
        }

        private void OnConfigureMessages()
        {
            if (configClientWarningDlg == null)
                configClientWarningDlg = new ElteNo.ConfigureClientWarning(LleapEventHubHandlerService.Instance());
            configClientWarningDlg.Init();
            configClientWarningDlg.Show();
        }

        void TransferProgressChanged(NetFileLib.Wcf.Client.FileTransferClient.TransferDirection direction, string fileName, long bytes, long length)
        {
        }

        public bool EnablePatientMonitor
        {
            get { return ObsaVex.ApplicationExecuter.get().canStartPatientMonitor(); }
        }
        public bool EnableSimDesigner
        {
            get { return ObsaVex.ApplicationExecuter.get().canStartSimDesigner(); }
        }
        public bool EnableSimulationSetup
        {
            get { return ObsaVex.ApplicationExecuter.get().canStartSimulationSetupAssistant(); }
        }

        /// <summary>
        /// These three flags are computed only in UpdateMenuItems.
        /// </summary>
        bool isCalibrateBPAvailable = false;
        public bool IsCalibrateBPAvailable
        {
            get { return isCalibrateBPAvailable; }
        }

        bool is3GRealManikin = false;
        public bool Is3GRealManikin
        {
            get { return is3GRealManikin; }
        }

        bool isSkagerakOrSimPadRealManikin = false;
        public bool IsSkagerakOrSimPadRealManikin
        {
            get { return isSkagerakOrSimPadRealManikin; }
        }

        /// <summary>
        /// Derives the menu flags from the manikin type and its features. A real, non-virtual 3G
        /// type sets Is3GRealManikin, and a real non-3G type with the BP calibration feature sets
        /// IsSkagerakOrSimPadRealManikin. Example: a real SimBaby that has CalibrateBPAction gives
        /// false and true, while a virtual SimulatorAdult gives false for both. It then notifies
        /// every dependent property and rebuilds the custom tool menu.
        /// </summary>
        public void UpdateMenuItems()
        {
            isCalibrateBPAvailable = Zalrevel.ManikinCapabilitiesHelper.ManikinCapabilitiesModel.get().HasFeature(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.CalibrateBPAction, ObsaVex.SessionManager.get().ManikinType);
            NotifyPropertyChanged(() => IsCalibrateBPAvailable);

            bool isVirtual = ObsaVex.SessionManager.get().IsVirtualManikin;
            is3GRealManikin = !isVirtual && Is3GManikinType;
            isSkagerakOrSimPadRealManikin = !isVirtual && !Is3GManikinType && isCalibrateBPAvailable;

            NotifyPropertyChanged(() => Is3GRealManikin);
            NotifyPropertyChanged(() => IsSkagerakOrSimPadRealManikin);
            NotifyPropertyChanged(() => ScenarioExecuterEnabledText);
            NotifyPropertyChanged(() => Is3GManikinType);
            NotifyPropertyChanged(() => IsSimBaby);
            NotifyPropertyChanged(() => HasDrugEvent);
            NotifyPropertyChanged(() => HasDeviceId);
            NotifyPropertyChanged(() => IsPatientCaseMode);
            NotifyPropertyChanged(() => IsScenarioMode);
            NotifyPropertyChanged(() => IsSimJunior);

            createCustomToolMenuItems();
            NotifyPropertyChanged(() => CustomMenuItems);
        }

        /// <summary>
        /// Rebuilds the custom tools menu from the subkeys of an ExtraTools key under
        /// HKEY_LOCAL_MACHINE. Each subkey holds a Command and a DisplayName, and DisplayName_ plus
        /// the locale is preferred when it is non-empty. A separator goes before the first tool, a
        /// missing key leaves the menu empty, and a failing subkey is reported and skipped.
        /// Example: for locale de, DisplayName 'Tool' with DisplayName_de 'Werkzeug' shows
        /// 'Werkzeug'.
        /// </summary>
        protected void createCustomToolMenuItems()
        {
            _customMenuItems.Clear();
            string subkeyRoot = "SOFTWARE\\Zalrevel Medical";
            string subkeyCompany = subkeyRoot + "\\Zalrevel Instructor Application";
            string extraToolsRegistrySubKey = subkeyCompany + "\\ExtraTools";

            string execKeyName = "Command";
            string displayNameKeyName = "DisplayName";
            string displayNameKeyNameLocale = "DisplayName_" + SapsCommonResources.Translator.Locale;

            RegistryKey extraToolsRK = null;
            try
            {
                // OpenSubKey returns null when the key does not exist; exceptions here are
                // swallowed, which also leaves the key null, so both cases end at the check below.
                extraToolsRK = Registry.LocalMachine.OpenSubKey(extraToolsRegistrySubKey);
            }
            catch { }
            if (extraToolsRK == null) return;

            bool separatorAdded = false;

            // loop through subkeys
            string[] registrySubKeyNames = extraToolsRK.GetSubKeyNames();
            foreach (string subKeyName in registrySubKeyNames)
            {
                try
                {
                    RegistryKey rk = extraToolsRK.OpenSubKey(subKeyName);
                    string execPath = rk.GetValue(execKeyName) as string;
                    string displayName = rk.GetValue(displayNameKeyName) as string;

                    var displayNameLocale = rk.GetValue(displayNameKeyNameLocale) as string;
                    if (displayNameLocale != null && displayNameLocale != "")
                        displayName = displayNameLocale;

                    if (displayName != "")
                    {
                        if (!separatorAdded)
                        {
                            separatorAdded = true;
                            _customMenuItems.Add(new Separator());
                        }
                        System.Windows.Controls.MenuItem menuItem = new System.Windows.Controls.MenuItem();
                        menuItem.Header = displayName;
                        menuItem.Tag = execPath;
                        menuItem.Click += new RoutedEventHandler(CustomToolMenuItem_Click);
                        _customMenuItems.Add(menuItem);
                    }
                }
                catch (Exception ex)
                {
                    NetDataLib.ClientWarningManager.get().reportException(ex);
                }
            }
        }

        /// <summary>
        /// Expands %NAME% environment variables in the stored command without regard to case, then
        /// starts it. For each variable, the spelling found first is replaced everywhere it
        /// appears. Example: '%TOOLS%\run.exe' with TOOLS set to D:\Apps becomes 'D:\Apps\run.exe'.
        /// Failures to start are reported, not thrown.
        /// </summary>
        void CustomToolMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Controls.MenuItem mi = (System.Windows.Controls.MenuItem)sender;
                string execPathWithVariables = mi.Tag as string;
                IDictionary variables = System.Environment.GetEnvironmentVariables();
                foreach (string key in variables.Keys)
                {
                    int idx = execPathWithVariables.IndexOf("%" + key + "%", StringComparison.InvariantCultureIgnoreCase);
                    if (idx >= 0)
                    {
                        execPathWithVariables = execPathWithVariables.Replace(execPathWithVariables.Substring(idx, ("%" + key + "%").Length), variables[key] as string);
                    }
                }
                Process p = Process.Start(execPathWithVariables);
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex);
            }
        }

        /// <summary>
        /// True for the five Simulator manikin types listed; UpdateMenuItems combines this with the
        /// virtual flag.
        /// </summary>
        public bool Is3GManikinType
        {
            get
            {
                return ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorAdult ||
                        ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorPad ||
                        ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorChild ||
                        ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorTeen ||
                        ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimulatorYoungAdult
                        ;
            }
        }

        public bool IsSimJunior
        {
            get
            {
                return ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimJunior;
            }
        }

        public bool IsSimBaby
        {
            get
            {
                return ObsaVex.SessionManager.get().ManikinType == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimBaby;
            }
        }

        /// <summary>
        /// Shows the enable text when the running mode is non-zero, and the disable text when it is
        /// 0 or the parameter does not exist yet.
        /// </summary>
        public string ScenarioExecuterEnabledText
        {
            get
            {
                if (executerRunningMode != null && executerRunningMode.paramValue != 0)
                    return SapsCommonResources.Translator.gettextTranslate("EnableScenarioRunner");
                return SapsCommonResources.Translator.gettextTranslate("DisableScenarioRunner");
            }
        }

        public bool HasDeviceId
        {
            get
            {
                return ObsaVex.SimStoreManager.Instance.HasDeviceId;
            }
        }

        /// <summary>
        /// Reads the shared flag directly, so it needs SetupParameters to have run.
        /// </summary>
        public bool HasDrugEvent
        {
            get { return hasDrugEvent.paramValue; }
        }

        bool enableSupportMaterial = false;
        public bool EnableSupportMaterial { get { return enableSupportMaterial; } }
        /// <summary>
        /// Refreshed during the full execution-mode update with the current patient-case flag.
        /// </summary>
        void UpdateEnableSupportMaterial(bool isPatientCaseMode)
        {
            enableSupportMaterial = SupportMaterialLib.HasSupportMaterial(isPatientCaseMode);
            NotifyPropertyChanged(() => EnableSupportMaterial);
        }

        void manikinHardwareActiveInPause_Changed(object sender, EventArgs args)
        {
            NotifyPropertyChanged("IsManikinActiveInPause");
        }

        /// <summary>
        /// In patient-case mode, the session and folder language are forced to the translator's
        /// specific locale and the menu is hidden, whatever the shared list holds. Otherwise the
        /// semicolon list becomes cultures, for example 'en-US;de-DE' gives two entries, and the
        /// menu is rebuilt with the current session language checked. An empty value gives an empty
        /// list. SetIsPatientCaseMode calls this with nulls, hence the early return before the
        /// parameter exists.
        /// </summary>
        void AvailableLanguages_Changed(object sender, EventArgs args)
        {
            if (availableLanguages == null)
                return;

            string val = availableLanguages.paramValue;
            List<System.Globalization.CultureInfo> newAvailableLanguages = new List<System.Globalization.CultureInfo>();

            if (isPatientCaseMode)
            {
                System.Globalization.CultureInfo sessionLanguage = new System.Globalization.CultureInfo(SapsCommonResources.Translator.SpecificLocale);
                SapsCommonResources.SessionResources.Get().SetSessionLanguage(sessionLanguage);
                ObsaVex.FolderManager.get().SetSessionLanguage(sessionLanguage.TwoLetterISOLanguageName);

                ShowLanguages = false;
                return;
            }

            if (val != "")
            {
                string[] lngsList = val.Split(';');

                if (lngsList.Length > 0)
                {
                    System.Globalization.CultureInfo systemLanguage = new System.Globalization.CultureInfo(lngsList[0]);

                    foreach (string lng in lngsList)
                    {
                        newAvailableLanguages.Add(new System.Globalization.CultureInfo(lng));
                    }
                }
            }
            // else do not show Languages
            System.Globalization.CultureInfo selectedLanguage = SapsCommonResources.SessionResources.Get().GetSessionLanguage();

            SetAvailableLanguages(newAvailableLanguages, selectedLanguage);
            LanguageUpdated();
        }

        bool showLanguages = false;

        public bool ShowLanguages
        {
            get { return showLanguages; }
            set
            {
                showLanguages = value;
                NotifyPropertyChanged("ShowLanguages");
            }
        }

        ObservableCollection<StringMenuItem> languages = new ObservableCollection<StringMenuItem>();

        public ObservableCollection<StringMenuItem> Languages
        {
            get { return languages; }
            set
            {
                languages = value;
                NotifyPropertyChanged("Languages");
            }
        }

        /// <summary>
        /// Items normally only check themselves. LanguageChanged is wired in only when there is a
        /// real choice: more than one language, or a single one that differs from the translator
        /// locale. When the list lacks the translator locale, that locale is inserted first and
        /// marked as not supported. The menu shows only with two or more items. Example: list {de}
        /// with locale en gives de plus the inserted en item, so the menu shows.
        /// </summary>
        void SetAvailableLanguages(List<System.Globalization.CultureInfo> availableLanguages, System.Globalization.CultureInfo selectedLanguage)
        {
            Languages.Clear();

            Action<StringMenuItem> action = a => { a.IsChecked = true; };

            if (availableLanguages.Count() > 1 || (availableLanguages.Count == 1 && availableLanguages[0].TwoLetterISOLanguageName != SapsCommonResources.Translator.Locale))
            {
                action = LanguageChanged;
            }

            bool containsSapsTranslatorLanguage = false;

            foreach (System.Globalization.CultureInfo lng in availableLanguages)
            {
                StringMenuItem newItem = new StringMenuItem(lng.DisplayName, lng.TwoLetterISOLanguageName.Equals(selectedLanguage.TwoLetterISOLanguageName), lng, action);

                if (!Languages.Contains(newItem))
                    Languages.Add(newItem);

                if (lng.TwoLetterISOLanguageName.Equals(SapsCommonResources.Translator.Locale))
                    containsSapsTranslatorLanguage = true;
            }

            if (!containsSapsTranslatorLanguage)
                Languages.Insert(0, new StringMenuItem(new System.Globalization.CultureInfo(SapsCommonResources.Translator.Locale).NativeName + " (" + SapsCommonResources.Translator.gettextTranslate("LocaleNotSupported") + ")", SapsCommonResources.Translator.Locale.Equals(selectedLanguage.TwoLetterISOLanguageName), new System.Globalization.CultureInfo(SapsCommonResources.Translator.SpecificLocale), action));

            ShowLanguages = Languages.Count > 1;

            LanguageUpdated();
        }

        /// <summary>
        /// Acts only when the clicked item became checked. It unchecks every other item so that one
        /// selection remains, then applies the item's culture as the session and folder language.
        /// Unchecking the current item changes nothing else.
        /// </summary>
        void LanguageChanged(StringMenuItem item)
        {
            if (item.IsChecked)
            {
                // Uncheck all values that has been checked before
                foreach (StringMenuItem language in languages)
                {
                    if (language != item)
                        language.IsChecked = false;
                }

                SapsCommonResources.SessionResources.Get().SetSessionLanguage(item.Data as System.Globalization.CultureInfo);
                ObsaVex.FolderManager.get().SetSessionLanguage((item.Data as System.Globalization.CultureInfo).TwoLetterISOLanguageName);

                LanguageUpdated();
            }
        }

        void LanguageUpdated()
        {
            NotifyPropertyChanged("Languages");
            paneManager.LanguageUpdated();
        }

        /// <summary>
        /// Registers a bookmark only when the session has started and can be paused.
        /// </summary>
        void AddVideoBookmark()
        {
            if (Global.SessionLib.IsStarted && Global.SessionLib.CanPause)
            {
                List<NetRpcLib.LogArgument> args = new List<NetRpcLib.LogArgument>();

                NetRpcLib.LogArgument arg = new NetRpcLib.LogArgument();
                arg.name = "CorrectnessEnum";
                arg.value = ElteNo.CorrectnessEnum.UNKNOWN.ToString();
                args.Add(arg);

                NetClientLib.NetClientManager.sGet().registerSessionBookmark();
            }
        }

        /// <summary>
        /// Creates the dialog once, owned by parentForm, and shows it centred on its owner the
        /// first time. Each call attaches a FormClosed handler that captures its own preset text;
        /// only handlers from calls with preset text publish a Comment search when the dialog
        /// closes.
        /// </summary>
        void AddComment(string presetMessage)
        {
            if (addCommentDialog == null)
            {
                addCommentDialog = new AddCommentDialog();
                addCommentDialog.Owner = parentForm;
            }
            if (presetMessage != null)
                addCommentDialog.SetPresetComment(presetMessage);
            ObsaVex.ShowHelper.ShowCenterOwnerFirstTime(addCommentDialog);
            addCommentDialog.BringToFront();
            addCommentDialog.FocusTextBox();
            addCommentDialog.FormClosed += (s, e) => { if (presetMessage != null) ObsaVex.Messenger.Publish(ElteNoWPF.EventViews.EventSearchEnum.Comment); };
        }

        void AddCommentWithPresetMessage(ElteNoWPF.EventViews.AddCommentMessage message)
        {
            AddComment(message.Comment);
        }

        AddCommentDialog addCommentDialog;

        LayoutManager layoutManager;
        
        string mLocalAddress = "";

        List<LayoutItem> layouts;

        /// <summary>
        /// False before the first UpdateUserLayouts and when the list is empty.
        /// </summary>
        public bool HasLayouts { get { return layouts != null && layouts.Any(); } }
        public IEnumerable<LayoutItem> Layouts { get { return layouts; } }

        /// <summary>
        /// Shorthand for gettextTranslate with false as its second argument, used by the layout
        /// prompts.
        /// </summary>
        static string _(string message) { return SapsCommonResources.Translator.gettextTranslate(message, false); }

        /// <summary>
        /// Asks for a name and, on an invalid file name, asks again by calling itself with the
        /// rejected text filled in. An existing name needs OK to overwrite, and cancelling the
        /// prompt saves nothing. The duplicate check iterates layouts, so UpdateUserLayouts must
        /// have filled it first.
        /// </summary>
        void SaveNamedUserLayout(string input = null)
        {
            var inputDialog = TextInputDialog.Create();
            inputDialog.Question = _("Save layout as:");
            if (input != null)
                inputDialog.Input = input;
            if(inputDialog.ShowDialog() == true)
            {
                string name = inputDialog.Input;
                if(!LayoutManager.IsValidFileName(name))
                {
                    System.Windows.Forms.MessageBox.Show(_("File name contains invalid characters, please type another name."));
                    SaveNamedUserLayout(name);
                    return;
                }

                bool alreadyExists = false;
                foreach (LayoutItem item in layouts)
                {
                    if (item.Name == name)
                    {
                        alreadyExists = true;
                        break;
                    }
                }
                if (alreadyExists)
                    if (System.Windows.Forms.MessageBox.Show(_("Layout with that name does already exist. Overwrite layout?"), SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.ProductName), System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                        return;

                layoutManager.SaveUserLayout(name);
                System.Windows.Forms.MessageBox.Show(_("Layout saved as:") + " " + name);
            }
        }

        /// <summary>
        /// Opens a file picker in the user or factory layout folder, filtered to names ending in
        /// layout.xml; a missing file or a failed load only shows a message.
        /// </summary>
        void BrowseLayouts(bool factory)
        {
            Microsoft.Win32.OpenFileDialog od = new Microsoft.Win32.OpenFileDialog();
            od.Filter = "Layouts|*layout.xml|All Files|*.*";
            od.InitialDirectory = LayoutManager.GetPath(factory);

            if(od.ShowDialog() == true)
            {
                if (!File.Exists(od.FileName))
                {
                    System.Windows.Forms.MessageBox.Show(_("MainView_SpecifiedFileDoesNotExist"));
                    return;
                }

                if(!layoutManager.LoadBrowseLayout(od.FileName))
                {
                    System.Windows.Forms.MessageBox.Show(_("MainView_UnableToLoadLayout"));
                }
            }
        }

        void BackToLastLayout()
        {
            if (!layoutManager.BackToLastLayout())
            {
                System.Windows.Forms.MessageBox.Show(_("MainView_NoLayoutAvailableTryAgain"));
            }
        }

        /// <summary>
        /// Reads the saved user layouts into a list and notifies both bound properties; called
        /// during the full execution-mode refresh.
        /// </summary>
        public void UpdateUserLayouts()
        {
            layouts = layoutManager.ListUserLayouts().ToList();
            NotifyPropertyChanged(() => Layouts);
            NotifyPropertyChanged(() => HasLayouts);
        }

        /// <summary>
        /// Depends on patient-case mode and manikin type, so UpdateExecutionMode notifies it before
        /// loading the last layout.
        /// </summary>
        public IEnumerable<PaneBase> Panes
        {
            get { return paneManager.GetPanes(IsPatientCaseMode, ObsaVex.SessionManager.get().ManikinType); }
        }

        bool isDynamicEventView = false;
        /// <summary>
        /// The pane manager is told only when the value changes, so setting the same style again
        /// does nothing.
        /// </summary>
        public bool IsDynamicEventView
        {
            get { return isDynamicEventView; }
            set
            {
                if (isDynamicEventView != value)
                {
                    isDynamicEventView = value;
                    paneManager.SetDynamicEventView(isDynamicEventView);
                    NotifyPropertyChanged(() => IsDynamicEventView);
                }
            }
        }

        public void ShowDisabledMessages()
        {
            ElteNo.DisableableMessage.ClearAllChoices();
            System.Windows.Forms.MessageBox.Show(InstructorApplication.Properties.Resources.MessageBoxLib_ShowDisabledMessagesAgain);
        }

        /// <summary>
        /// Dispatches EventEnum messages from the messenger and logs each one first. Most entries
        /// forward to a command method or manager. RestartSession asks for confirmation,
        /// FastForward works only while running, and the debriefing events drive the failed and
        /// missing dialogs. An event that no branch matches is only logged.
        /// </summary>
        void HandleEvent(EventEnum ev)
        {
            ElteNoPublic.Tools.Log.Info("Event triggered: {0}", ev);

            if (ev == EventEnum.StartNewSession)
            {
                OnStartSession(ev);
            }
            else if (ev == EventEnum.RestartSession)
            {
                var msgDlg = ElteNo.CustomMessageDialog.Create("restartSession");
                msgDlg.SetupButtons(InstructorApplication.Properties.Resources.RestartSession_Title, InstructorApplication.Properties.Resources.RestartSession_Text, InstructorApplication.Properties.Resources.RestartSession_Cancel, InstructorApplication.Properties.Resources.RestartSession_Cancel, InstructorApplication.Properties.Resources.RestartSession_Button, InstructorApplication.Properties.Resources.RestartSession_Title, "", "", "");
                var result = msgDlg.ShowDialog();
                // Restarts only after a true dialog result with Button 2; patient-case sessions
                // restart the patient and all others restart the scenario.
                if (result.HasValue && result.Value && msgDlg.DialogResult == ElteNo.CustomDialogResult.Button_2_Pressed)
                {
                    if (isPatientCaseMode)
                    {
                        OnRestartPatient();
                    }
                    else
                    {
                        OnRestartScenario();
                    }
                }
            }
            else if (ev == EventEnum.LoadSession)
            {
                OnLoadSession();
            }
            else if (ev == EventEnum.ToggleScenarioExecuterMode)
            {
                OnToggleScenarioExecuterMode();
            }
            else if (ev == EventEnum.GotoDebriefViewer)
            {
                OnGoToDebriefViewer();
            }
            else if (ev == EventEnum.TransferMediaFiles)
            {
                OnTransferMedia();
            }
            else if (ev == EventEnum.AutoLabReports)
            {
                OnAutoLabReports();
            }
            else if (ev == EventEnum.Exit)
            {
                RaiseRequestClose(true);
            }
            else if (ev == EventEnum.CommonActions_123)
            {
                paneManager.CommonActionsList.activate123View();
            }
            else if (ev == EventEnum.CommonActions_ABC)
            {
                paneManager.CommonActionsList.activateABCView();
            }
            else if (ev == EventEnum.CommonActions_Custom)
            {
                paneManager.CommonActionsList.activateCustomView();
            }
            else if (ev == EventEnum.AddVideoBookmark)
            {
                AddVideoBookmark();
            }
            else if (ev == EventEnum.PatientMonitor)
            {
                ObsaVex.ApplicationExecuter.get().startPatientMonitor(Zalrevel.Startup.StartupLib.GetConnectionArguments());
            }
            else if (ev == EventEnum.ToggleVcaSpeak)
            {
                Global.VcaLib.ToggleSpeak();
            }
            else if (ev == EventEnum.VoiceConf)
            {
                UnifiedTools.WindowHelper.BringToFrontIfExist(Global.VcaLib.ApplicationName);
            }
            else if (ev == EventEnum.SimulationSetup)
            {
                ObsaVex.ApplicationExecuter.get().startSimulationSetupAssistant();
            }
            else if (ev == EventEnum.ProfileEditor)
            {
                ObsaVex.ProfileManager.get().OpenProfileEditor();
            }
            else if (ev == EventEnum.SimDesigner)
            {
                ObsaVex.ApplicationExecuter.get().startSimDesigner(ObsaVex.SessionManager.get().GetCurrentSessionFilePath());
            }
            else if (ev == EventEnum.ActionEditor)
            {
                ObsaVex.ApplicationExecuter.get().startActionEditor(ObsaVex.SessionManager.get().GetCurrentUserActionPath());
            }
            else if (ev == EventEnum.ResetBloodCounter)
            {
                OnResetBloodCounter();
            }
            else if (ev == EventEnum.CalibrateBP)
            {
                OnCalibrateBP();
            }
            else if (ev == EventEnum.CalibrateLungValves)
            {
                OnCalibrateLungValves();
            }
            else if (ev == EventEnum.CalibrateIVFlowMeter)
            {
                OnCalibrateIVFlow();
            }
            else if (ev == EventEnum.ChangeIVCatheterFilter)
            {
                OnChangeIVFilter();
            }
            else if (ev == EventEnum.CheckManikinStatistics)
            {
                CheckStatistics();
            }
            else if (ev == EventEnum.ManikinActiveInPause)
            {
                // Toggles through the property, so the shared value is written and bindings are
                // notified.
                IsManikinActiveInPause = !IsManikinActiveInPause;
            }
            else if (ev == EventEnum.MessagesHistory)
            {
                OnTechnicalAlertsBrowser();
            }
            else if (ev == EventEnum.MessagesConfigure)
            {
                OnConfigureMessages();
            }
            else if (ev == EventEnum.SimStoreBrowse)
            {
                ObsaVex.SimStoreManager.Instance.Browse();
            }
            else if (ev == EventEnum.SimStoreOptions)
            {
                ObsaVex.SimStoreManager.Instance.Options();
            }
            else if (ev == EventEnum.SimStoreRegister)
            {
                ObsaVex.SimStoreManager.Instance.Register();
            }
            else if (ev == EventEnum.SimStoreSynchronize)
            {
                ObsaVex.SimStoreManager.Instance.Synchronize();
            }
            else if (ev == EventEnum.SimStoreImport)
            {
                ObsaVex.SimStoreManager.Instance.Import();
            }
            else if (ev == EventEnum.SupportMaterial)
            {
                SupportMaterialLib.ShowSupportMaterial(isPatientCaseMode);
            }
            else if (ev == EventEnum.Help)
            {
                HelpLib.ShowHelp();
            }
            else if (ev == EventEnum.About)
            {
                HelpLib.ShowAbout();
            }
            else if (ev == EventEnum.LicenseManager)
            {
                Zalrevel.Startup.LicenseLib.LicenseManager.OpenLicenseManagerApplication(false, false);
            }
            else if (ev == EventEnum.TogglePaused)
            {
                TogglePaused();
            }
            else if (ev == EventEnum.BackToLastLayout)
            {
                BackToLastLayout();
            }
            else if (ev == EventEnum.ResetLayout)
            {
                layoutManager.LoadFactoryLayout();
            }
            else if (ev == EventEnum.SaveLayout)
            {
                SaveNamedUserLayout();
            }
            else if (ev == EventEnum.BrowseUserLayouts)
            {
                BrowseLayouts(false);
            }
            else if (ev == EventEnum.BrowseFactoryLayouts)
            {
                BrowseLayouts(true);
            }
            else if (ev == EventEnum.AddComment)
            {
                AddComment(null);
            }
            else if (ev == EventEnum.EndSession)
            {
                OnEndSession();
            }
            else if (ev == EventEnum.FastForward)
            {
                // Ignored while paused and before the parameters exist.
                if (pauseEvent != null && pauseEvent.paramValue == false)
                    Global.SessionLib.FastForward();
            }
            else if (ev == EventEnum.StartOrResume)
            {
                StartOrResume();
            }
            else if (ev == EventEnum.Pause)
            {
                Pause();
            }
            else if (ev == EventEnum.ShowDisabledMessages)
            {
                ShowDisabledMessages();
            }
            else if (ev == EventEnum.DefaultEventView)
            {
                IsDynamicEventView = false;
            }
            else if (ev == EventEnum.DynamicEventView)
            {
                IsDynamicEventView = true;
            }
            else if (ev == EventEnum.ToggleDynamicEventView)
            {
                IsDynamicEventView = !IsDynamicEventView;
            }
            else if (ev == EventEnum.ScenarioUnpacked)
            {
                ObsaVex.SessionManager.get().loadScenarioResources();
            }
            else if (ev == EventEnum.DebriefingFailed)
            {
                ObsaVex.SessionManager.get().RevertToLastSessionSavedTime(); // In case that the upload to AVS2Server failed -> Retry.
                var result = ElteNo.CustomMessageDialog.Create("DebriefingFailed", true);
                result.Icon = System.Drawing.SystemIcons.Warning;
                if (Zalrevel.Startup.StartupLib.IsLocalDebriefing == true)
                    result.SetupButtons("", InstructorApplication.Properties.Resources.DebriefingFailed_Local, InstructorApplication.Properties.Resources.Debriefing_LocalFallbackRestart_Text, InstructorApplication.Properties.Resources.DebriefingMissing_LocalFallback_Tooltip, InstructorApplication.Properties.Resources.Debriefing_Retry_Debrief_Text, InstructorApplication.Properties.Resources.Debriefing_Retry_Debrief_Tooltip, "", "", "");
                else
                    result.SetupButtons("", InstructorApplication.Properties.Resources.DebriefingFailed, InstructorApplication.Properties.Resources.Debriefing_LocalFallback_Text, InstructorApplication.Properties.Resources.DebriefingMissing_LocalFallback_Tooltip, InstructorApplication.Properties.Resources.Debriefing_Retry_Debrief_Text, InstructorApplication.Properties.Resources.Debriefing_Retry_Debrief_Tooltip, "", "", "");
                // Button 1 switches to a local debriefing system, stopping the local server first
                // when debriefing is already local, and retries the debrief. Button 2 retries with
                // the current system. Any other button starts a new session once, guarded by
                // haveShownStartNewSessionWindowAfterDebrief.
                var showDialogResult = result.ShowDialog();
                if (showDialogResult.HasValue && showDialogResult.Value)
                {
                    if (result.DialogResult == ElteNo.CustomDialogResult.Button_1_Pressed)
                    {
                        if (Zalrevel.Startup.StartupLib.IsLocalDebriefing == true)
                            Zalrevel.Startup.Tools.TryKillLocalServer("SimViewer");
                        LaunchLocalDebriefingSystem();
                        debriefEvent.TriggerEvent(null, null);
                    }
                    else if (result.DialogResult == ElteNo.CustomDialogResult.Button_2_Pressed)
                    {
                        debriefEvent.TriggerEvent(null, null);
                    }
                    else if (!haveShownStartNewSessionWindowAfterDebrief)
                    {
                        haveShownStartNewSessionWindowAfterDebrief = true; //May have been shown once in the debriefing view
                        OnStartSession(EventEnum.StartNewSession, true);
                    }// else it just means two debrief apps where launced 
                }
            }
            else if (ev == EventEnum.DebriefingMissing)
            {
                if (debriefEvent != null && debriefEvent.paramValue == false)// Not already on debriefing AND if one debriefing system is down -> switch to connected -> show again
                {
                    // The dialog is modeless and kept in a field so DebriefingConnectionRestored
                    // can close it; its callback clears the field, and Button 1 switches to a
                    // local debriefing system.
                    msgDlgLostDebrief = ElteNo.CustomMessageDialog.Create("DebriefingMissing", true);
                    msgDlgLostDebrief.Icon = System.Drawing.SystemIcons.Warning;
                    if (Zalrevel.Startup.StartupLib.IsLocalDebriefing == true)
                        msgDlgLostDebrief.SetupButtons("", InstructorApplication.Properties.Resources.DebriefingMissing_Local,
                            InstructorApplication.Properties.Resources.Debriefing_LocalFallbackRestart_Text, InstructorApplication.Properties.Resources.DebriefingMissing_LocalFallback_Tooltip, InstructorApplication.Properties.Resources.Debriefing_Retry_Text, InstructorApplication.Properties.Resources.DebriefingMissing_Retry_Tooltip, "", "", "");
                    else
                        msgDlgLostDebrief.SetupButtons("", InstructorApplication.Properties.Resources.DebriefingMissing,
                            InstructorApplication.Properties.Resources.Debriefing_LocalFallback_Text, InstructorApplication.Properties.Resources.DebriefingMissing_LocalFallback_Tooltip, InstructorApplication.Properties.Resources.Debriefing_Retry_Text, InstructorApplication.Properties.Resources.DebriefingMissing_Retry_Tooltip, "", "", "");
                    msgDlgLostDebrief.Show(delegate(ElteNo.CustomDialogResult buttonPressed)
                        {
                            msgDlgLostDebrief = null;
                            if (buttonPressed == ElteNo.CustomDialogResult.Button_1_Pressed)
                            {
                                if (Zalrevel.Startup.StartupLib.IsLocalDebriefing == true)
                                    Zalrevel.Startup.Tools.TryKillLocalServer("SimViewer");
                                LaunchLocalDebriefingSystem();
                            }
                        });
                }
            }
            else if (ev == EventEnum.DebriefingConnectionRestored)
            {
                // Closes the lost-debrief dialog only if one is still open.
                if (msgDlgLostDebrief != null)
                    msgDlgLostDebrief.Close();
            }
        }

        /// <summary>
        /// Tries five times to make this host the debriefing system, sleeping one second after each
        /// failure, so the caller can be blocked for five seconds of sleeps plus the calls. On
        /// success, buffered data is processed and GotoDebriefViewer is published, which
        /// HandleEvent routes to OnGoToDebriefViewer. After five failures the user is told.
        /// </summary>
        static void LaunchLocalDebriefingSystem()
        {
            ElteNoPublic.Tools.Log.Info("Launch local debriefing system");
            bool ok = false;
            for (int i = 0; i < 5; i++)
            {
                ok = NetClientLib.NetClientManager.sGet().SetDebriefingSystem(System.Net.Dns.GetHostName(), false);// (Avs2 is extremly slow, when handling an rpc, so choose a timeout of 10s)
                if (ok)
                    break;
                System.Threading.Thread.Sleep(1000);
            }
            if (ok)
            {
                ElteNoPublic.Tools.Log.Info("Launch local debriefing system succeeded: {0}", System.Net.Dns.GetHostName());
                NetClientLib.NetClientManager.sGet().processBufferedData();
                ObsaVex.Messenger.Publish(EventEnum.GotoDebriefViewer);
            }
            else
            {
                ElteNoPublic.Tools.Log.Info("Launch local debriefing system failed: {0}", System.Net.Dns.GetHostName());
                System.Windows.Forms.MessageBox.Show(InstructorApplication.Properties.Resources.LocalDebriefingSystemCannotBeLaunched);
            }
        }

        /// <summary>
        /// Records the client area bounds and applies them to the current start/edit dialog; new
        /// dialogs in OnSessionReady and OnRestartScenario are created with them.
        /// </summary>
        public void OnResize(int left, int top, int width, int height)
        {
            _clientLeft = left;
            _clientTop = top;
            _clientWidth = width;
            _clientHeight = height;
            MoveStartOrEditDialog();
        }

        /// <summary>
        /// Also calls Show, so a resize brings back a start/edit dialog even if it had been hidden;
        /// nothing happens before one has been created.
        /// </summary>
        void MoveStartOrEditDialog()
        {
            if (startOrEditDialog != null)
            {
                startOrEditDialog.Left = _clientLeft;
                startOrEditDialog.Top = _clientTop;
                startOrEditDialog.Width = _clientWidth;
                startOrEditDialog.Height = _clientHeight;
                startOrEditDialog.Show();
            }
        }

        /// <summary>
        /// Client bounds from OnResize; all zero until the first resize and passed to every new
        /// start/edit dialog.
        /// </summary>
        int _clientLeft = 0, _clientTop = 0, _clientWidth = 0, _clientHeight = 0;

        //MM Params
        ParameterDocValue<bool> hasBleeding;
        ParameterDocValue<bool> hasDrugEvent;


        //shared:
        ParameterDocValue<string> debriefDebugLogging;
        /// <summary>
        /// pauseEvent.paramValue is the paused state that counts; isPaused follows it through
        /// SetPaused.
        /// </summary>
        ParameterDocEventBool pauseEvent;
        ParameterDocValue<int> executerRunningMode;
        ParameterDocEventBool debriefEvent;
        ParameterDocValue<int> wantToStopEvent;
        ParameterDocEventBool startEvent;
        ParameterDocEventBool startedByIADoc;
        ParameterDocValue<string> restoredManikinStatus;
        ParameterDocValue<string> currentSessionDescriptor;
        ParameterDocEvent debriefFilesReady;
        ParameterDocValue<int> debriefFilesUploadFailed;
        ParameterDocValue<int> debriefingSystem_MissingOrLost;


        ParameterDocEvent requestAuscultationMute;
        ParameterDocEvent docEventInitiateAuscultationMute;

        ParameterDocValue<int> compressorState;
        ParameterDocEventBool internalCompressorEnabled;
        ParameterDocEventBool RFIDEnabled;

        ParameterDocEventBool powerSaveMode;
        ParameterDocValue<bool> overridePowerSaveMode;
        
        ParameterDocEventBool linkboxConnected;
        ParameterDocEventBool manikinConnected;

        ParameterDocEvent sessionReadyForStart;

        ParameterVariableInteger centiSeconds;


        ParameterDocEvent resetBloodVolume;

        ParameterDocValue<int> accBloodLossDoc;

        ParameterDocValue<bool> accumulatedBloodVolumeInitialized;

        ParameterDocValue<string> patientGender;

        ParameterDocValue<string> availableLanguages;

        /// <summary>
        /// A new dialog replaces this one each time the start/edit dialog is opened, and
        /// MoveStartOrEditDialog works on the latest.
        /// </summary>
        Dialogs.StartOrEditSessionDialog startOrEditDialog;

        ElteNo.IProgressMessage loadingDialog;

        PaneManager paneManager;

        ParameterDocValue<bool> manikinHardwareActiveInPause; 
            
        ElteNo.DisplayClientWarning clientWarningDlg;
        ElteNo.ConfigureClientWarning configClientWarningDlg;

        ElteNo.ClientWarningListForm clientWarningList;

        ElteNo.FlowMeterFilterChange filterDialog;

        ElteNo.FlowMeterCalibrationWizard calDialog;

        ElteNo.BloodPressureCuffCalibrationWizard bpCuffCalDialog;

        ElteNo.LungCalibrationDialog lungCalDialog;

        ElteNo.StatisticsDialog statsDialog;

        ElteNoWPF.InstructorInfo.InstructorInfo_VM instructorInfo;
        
        ElteNoWPF.EventViews.RFID_VM rfidVM;

        ElteNo.ICustomMessageDialog msgDlgLostDebrief;

        /// <summary>
        /// Top-most, maximised WinForms form created as a field initialiser, before the constructor
        /// body runs, and passed as owner to the dialogs and managers.
        /// </summary>
        Form parentForm = new Form() { TopMost = true, WindowState = FormWindowState.Maximized };

        /// <summary>
        /// Cleared by DebriefStatusChanged when debriefEvent turns false.
        /// </summary>
        bool haveShownStartNewSessionWindowAfterDebrief = false; //May sometimes be received two times under high cpu load

        string applicationTitle;

        /// <summary>
        /// Simulation id captured by ConnectionLost; it is 0 until then, and ConnectionRestored
        /// treats 0 as a mismatch.
        /// </summary>
        int lastSessionID;

        /// <summary>
        /// Set only by Create; the static helpers check it for null before use.
        /// </summary>
        static MainViewModel instance;
    }
}
