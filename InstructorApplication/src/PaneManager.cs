/*
 * Builds and owns every pane of the instructor window and forwards application-wide calls to them.
 * Setup must run first: it empties and refills the pane list, wraps plain user controls in
 * GenericUserControlPane, tags each pane with its supported session modes and manikin limits, and
 * adds plugin panes last. GetPanes filters that list for a mode and manikin type, and
 * InitializeControls registers the panes that the current manikin supports for start-up callbacks.
 * Pause, close and capability calls reach every IParameterContainer pane, while language, session
 * and event-view calls reach panes kept in typed fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using InstructorApplication.Panes;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Zalrevel.Startup;
using ElteNo;
using NetClientLib;

namespace InstructorApplication
{
    internal class PaneManager : PropertyChangedBase
    {
        /// <summary>
        /// Typed fields keep direct references to some panes so later calls can reach them; the
        /// same objects also sit in panes, through Wrap where needed.
        /// </summary>
        private PatientMonitorPane patientMonitor;

        private bool isInitialized;

        private SessionControlPane sessionControlPane;

        private SessionLogPane sessionLogPane;

        //"Controls"
        private WarningManager warning;

        private CommonActionsList commonActionsList;
        private SoundControl soundControl;

        private QCPRHistoryPane qcprHistoryPane;
        private QCPRLivePane qcprLivePane;
        private CtgMonitorControl ctgMonitorControl;
        private EventsViewPane eventsViewPane;
        private ObstetricsViewPane obstetricsViewPane;
        private CtgOptionsPane ctgOptionsPane;

        private AutoModeEyeControl autoModeEyeControl;
        private ManikinEventRegistration manikinEventRegistration;

        private LocalPCStatusPane localPCStatus;
        private ManikinStatusPane manikinStatus;

        private ConnectionsStatusPane connectionsStatus;

        private ManualModeEyeControl manualModeEyeControl;
        private CirculationAndFluidsStatus circulationAndFluidsStatus;
        private CommentControl commentControl;
        private TrendsControl trendsControl;

        private ModelControlContainer modelControlContainer;

        private AirwayBreathingPane airwayBreathing;
        private CirculationFluidsPane circulation_Fluids;

        private AirwayStatus airwayStatus;

        private ThemeControlPane themeControlPane;

        /// <summary>
        /// Every pane in the order Setup added it; GetPanes and InitializeControls both walk this
        /// order.
        /// </summary>
        private List<PaneBase> panes = new List<PaneBase>();
        //---------------------------

        public PaneManager()
        {
        }


        /// <summary>
        /// Picks the PatientCase or Scenario flag from the mode and keeps a pane when its Supported
        /// mask has that bit and it supports the manikin type. Example: a pane tagged PatientCase |
        /// Scenario passes in both modes, while a Scenario-only pane passes only when
        /// isPatientCaseMode is false. Order is kept.
        /// </summary>
        public List<PaneBase> GetPanes(bool isPatientCaseMode, ManikinNameEnum manikinType)
        {
            List<PaneBase> retLst = new List<PaneBase>();
            foreach (PaneBase pb in panes)
            {
                if (isPatientCaseMode)
                {
                    if ((pb.Supported & SessionModeEnum.PatientCase) == SessionModeEnum.PatientCase &&
                         pb.IsManikinSupported(manikinType))
                    {
                        retLst.Add(pb);
                    }
                }
                else
                {
                    if ((pb.Supported & SessionModeEnum.Scenario) == SessionModeEnum.Scenario &&
                         pb.IsManikinSupported(manikinType))
                    {
                        retLst.Add(pb); ;
                    }
                }
            }

            return retLst;
        }

        /// <summary>
        /// Switches off bevel and gradient painting, sets fill style, and returns a new
        /// GenericUserControlPane that wraps the control.
        /// </summary>
        private PaneBase Wrap(GenericUserControl control)
        {
            control.PaintBevel = false;
            control.PaintGradient = false;
            control.DisplayStyle = GenericUserControl.DisplayStyleEnum.FillStyle;
            return new GenericUserControlPane(control);
        }

        /// <summary>
        /// Supported is set before the pane joins the list, so GetPanes never sees an untagged
        /// pane; adding the same pane twice would list it twice.
        /// </summary>
        private void AddBaseControl(PaneBase pane, SessionModeEnum supported)
        {
            pane.Supported = supported;
            panes.Add(pane);
        }

        public PatientMonitorPane PatientMonitor
        {
            get { return patientMonitor; }
        }

        public void Setup(Form parent)
        {
            // Clearing first stops a repeat Setup from listing panes twice; the fields are then
            // replaced by new instances.
            panes.Clear();

            // The warning manager is kept in a field but is not a pane; InitializeWarningManager
            // and GetWarningManager use it.
            warning = new WarningManager(parent, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());

            patientMonitor = new PatientMonitorPane(parent);
            AddBaseControl(patientMonitor, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            qcprHistoryPane = new QCPRHistoryPane();
            // Both PedSim types are passed to RestrictManikin with false; IsManikinSupported then
            // decides whether the pane is offered.
            qcprHistoryPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            qcprHistoryPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            qcprLivePane = new QCPRLivePane();
            qcprLivePane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            qcprLivePane.RestrictManikin(ManikinNameEnum.PedSimChild, false);

            AddBaseControl(qcprHistoryPane, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);
            AddBaseControl(qcprLivePane, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            manikinEventRegistration = new ManikinEventRegistration(parent) { Name = "ManikinEventRegistration" };
            AddBaseControl(Wrap(manikinEventRegistration), SessionModeEnum.PatientCase);
            // A space typed into the empty search box publishes TogglePaused. The handler is
            // attached before ResetControl runs.
            manikinEventRegistration.AddSpacePressedInEmptySearchBoxEventHandler((o, e) => ObsaVex.Messenger.Publish(EventEnum.TogglePaused));
            manikinEventRegistration.ResetControl();

            AddBaseControl(new PredictionPane(parent), SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            // Wrapped controls get a Name because InitializeControls registers them with the
            // network manager under that name.
            trendsControl = new TrendsControl(parent) { Name = "Trends" };
            AddBaseControl(Wrap(trendsControl), SessionModeEnum.Scenario);

            
            sessionLogPane = new SessionLogPane();
            AddBaseControl(sessionLogPane, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            commentControl = new CommentControl(parent) { Name = "Comments" };
            AddBaseControl(Wrap(commentControl), SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            modelControlContainer = new ModelControlContainer(parent) { Name = "ModelControl" };
            AddBaseControl(Wrap(modelControlContainer), SessionModeEnum.PatientCase);

            localPCStatus = new LocalPCStatusPane();
            AddBaseControl(localPCStatus, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            manikinStatus = new ManikinStatusPane();
            AddBaseControl(manikinStatus, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            connectionsStatus = new ConnectionsStatusPane();
            AddBaseControl(connectionsStatus, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            commonActionsList = new CommonActionsList(parent) { Name = "CommonActions" };
            AddBaseControl(Wrap(commonActionsList), SessionModeEnum.PatientCase);
            // These lines run after Wrap, so the gradient Wrap turned off is switched back on,
            // with these colours.
            commonActionsList.GradientColorEnd = Color.FromArgb(0xD0, 0xD0, 0xD0);
            commonActionsList.GradientColorStart = Color.FromArgb(0xf1, 0xf1, 0xf1);
            commonActionsList.PaintGradient = true;
            commonActionsList.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            commonActionsList.Dock = DockStyle.Fill;
            commonActionsList.Location = new Point(0, 0);
            commonActionsList.OriginalControl = null;
            commonActionsList.TabIndex = 0;
            commonActionsList.IsTabbed = false;

            eventsViewPane = new EventsViewPane();
            // Lets IsEventViewVisible report changes when the events pane's visibility changes.
            eventsViewPane.PropertyChanged += eventsViewPane_PropertyChanged;
            AddBaseControl(eventsViewPane, SessionModeEnum.Scenario);

            airwayStatus = new AirwayStatus(parent) { Name = "AirwayStatus" };
            var airwayStatusPane = Wrap(airwayStatus);
            airwayStatusPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            airwayStatusPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(airwayStatusPane, SessionModeEnum.PatientCase);

            soundControl = new SoundControl(parent) { Name = "SoundControl" };
            var soundControlPane = Wrap(soundControl);
            soundControlPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            soundControlPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(soundControlPane, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            manualModeEyeControl = new ManualModeEyeControl(parent) { Name = "Eyes" };
            var manualModeEyeControlPane = Wrap(manualModeEyeControl);
            // AllowNotRestrictedManikins is set to true here, while the CTG and obstetrics panes
            // below set it to false and pass their listed manikin types with true.
            manualModeEyeControlPane.AllowNotRestrictedManikins(true);
            manualModeEyeControlPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            manualModeEyeControlPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);

            AddBaseControl(manualModeEyeControlPane, SessionModeEnum.Scenario);

            circulation_Fluids = new CirculationFluidsPane();
            circulation_Fluids.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            circulation_Fluids.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(circulation_Fluids, SessionModeEnum.Scenario);

            airwayBreathing = new AirwayBreathingPane();
            // soundControl is created earlier in Setup, so the sound handler can reach it by the
            // time breathing sounds fire.
            airwayBreathing.SoundEvent += airwayBreathing_SoundEvent;
            airwayBreathing.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            airwayBreathing.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(airwayBreathing, SessionModeEnum.Scenario);

            ctgMonitorControl = new CtgMonitorControl(parent) { Name = "CtgMonitor" };
            var ctgMonitorControlPane = Wrap(ctgMonitorControl);
            ctgMonitorControlPane.AllowNotRestrictedManikins(false);
            ctgMonitorControlPane.RestrictManikin(ManikinNameEnum.HFPregnancy, true);
            ctgMonitorControlPane.RestrictManikin(ManikinNameEnum.HVPregnancy, true);
            AddBaseControl(ctgMonitorControlPane, SessionModeEnum.Scenario);

            autoModeEyeControl = new AutoModeEyeControl(parent) { Name = "AutoModeEyes" };
            var autoModeEyeControlPane = Wrap(autoModeEyeControl);
            autoModeEyeControlPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            autoModeEyeControlPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(autoModeEyeControlPane, SessionModeEnum.PatientCase);


            circulationAndFluidsStatus = new CirculationAndFluidsStatus(parent) { Name = "AutoCirculationFluids" };
            var circulationAndFluidsStatusPane = Wrap(circulationAndFluidsStatus);
            circulationAndFluidsStatusPane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            circulationAndFluidsStatusPane.RestrictManikin(ManikinNameEnum.PedSimChild, false);

            AddBaseControl(circulationAndFluidsStatusPane, SessionModeEnum.PatientCase);

            sessionControlPane = new SessionControlPane();
            AddBaseControl(sessionControlPane, SessionModeEnum.PatientCase | SessionModeEnum.Scenario);

            AddBaseControl(new StatusBarPane(), SessionModeEnum.PatientCase | SessionModeEnum.Scenario);
            AddBaseControl(new CardiacControlsPane(), SessionModeEnum.Scenario);
            AddBaseControl(new MonitorButtonsPane(), SessionModeEnum.PatientCase | SessionModeEnum.Scenario);
            themeControlPane = new ThemeControlPane();
            var statePane = new StatePane();
            statePane.RestrictManikin(ManikinNameEnum.PedSimAdult, false);
            statePane.RestrictManikin(ManikinNameEnum.PedSimChild, false);
            AddBaseControl(statePane, SessionModeEnum.Scenario);

            obstetricsViewPane = new ObstetricsViewPane();
            obstetricsViewPane.PropertyChanged += obstetricsViewPane_PropertyChanged;
            obstetricsViewPane.AllowNotRestrictedManikins(false);
            obstetricsViewPane.RestrictManikin(ManikinNameEnum.HVPregnancy, true);
            AddBaseControl(obstetricsViewPane, SessionModeEnum.Scenario);


            ctgOptionsPane = new CtgOptionsPane();
            ctgOptionsPane.PropertyChanged += ctgOptionsPane_PropertyChanged;
            ctgOptionsPane.AllowNotRestrictedManikins(false);
            ctgOptionsPane.RestrictManikin(ManikinNameEnum.HFPregnancy, true);
            ctgOptionsPane.RestrictManikin(ManikinNameEnum.HVPregnancy, true);
            AddBaseControl(ctgOptionsPane, SessionModeEnum.Scenario);

            Global.PluginManager.Load();
            // Plugins are loaded here and each is offered in both modes, after every built-in
            // pane.
            foreach (PluginPane pane in Global.PluginManager.Plugins)
            {
                AddBaseControl(pane, SessionModeEnum.PatientCase| SessionModeEnum.Scenario);
            }
        }

        /// <summary>
        /// Plays or pauses the named sound through the sound control. If the lower-cased name
        /// contains "sneeze", the manual eye control also shuts the eyes with 1500 and 400.
        /// Example: "Sneeze_2" becomes "sneeze_2", which matches.
        /// </summary>
        void airwayBreathing_SoundEvent(string obj)
        {
            if (soundControl != null)
            {
                soundControl.PlayPauseMedia(obj, true);
            }

            if (manualModeEyeControl != null && obj != null && obj.ToLower().Contains("sneeze"))
            {
                manualModeEyeControl.ShutEyes(1500, 400);
            }
        }

        /// <summary>
        /// Needs Setup first, because warning is null until then.
        /// </summary>
        public void InitializeWarningManager()
        {
            warning.SetupParameters();
        }

        public WarningManager GetWarningManager()
        {
            return warning;
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// isInitialized is set before the loop. DoEvents runs on each pass so the window keeps
        /// handling messages during a long registration. Panes the current manikin doesn't support
        /// are skipped. A wrapped control is added to the network manager under its Name and gives
        /// its own callbacks. Other parameter containers give theirs directly, and panes that are
        /// neither are passed over. The wrapper check comes first, so a wrapper that is also a
        /// parameter container takes only the first branch.
        /// </summary>
        public void InitializeControls()
        {
            isInitialized = true;
            var manager = NetClientManager.sGet();

            foreach (PaneBase paneBase in panes)
            {
                Application.DoEvents();
                var genericUserControlPane = paneBase as GenericUserControlPane;
                var parameterContainer = paneBase as IParameterContainer;
                if (!paneBase.IsManikinSupported(ObsaVex.SessionManager.get().ManikinType)) continue;

                if (genericUserControlPane != null)
                {
                    var guc = genericUserControlPane.GUC;
                    manager.AddComponent(guc.Name, guc);
                    StartupLib.AddConnectionEstablished(guc.ConnectionObtained);
                    StartupLib.AddParameterInitialiser(guc.SetupParameters);
                }
                else if (parameterContainer != null)
                {
                    StartupLib.AddConnectionEstablished(parameterContainer.ConnectionObtained);
                    StartupLib.AddParameterInitialiser(parameterContainer.SetupParameters);
                }
            }
        }

        public CommonActionsList CommonActionsList
        {
            get { return commonActionsList; }
        }

        /// <summary>
        /// Only parameter-container panes that support the current manikin type are refreshed, the
        /// same filter InitializeControls uses.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            foreach (PaneBase paneBase in panes)
            {
                if (paneBase is IParameterContainer && paneBase.IsManikinSupported(ObsaVex.SessionManager.get().ManikinType))
                    (paneBase as IParameterContainer).UpdateGUIFromCapabilities();
            }
        }


        /// <summary>
        /// Reaches six specific panes or controls through their fields without null checks, so
        /// Setup must have run.
        /// </summary>
        public void SetPaused(bool paused)
        {
            sessionControlPane.SetPaused(paused);
            eventsViewPane.SetPaused(paused);
            airwayBreathing.SetPaused(paused);
            airwayStatus.Paused = paused;
            manualModeEyeControl.Paused = paused;
            autoModeEyeControl.Paused = paused;
        }

        /// <summary>
        /// Reuses each parameter container's SetPaused, so a disconnected link box pauses those
        /// panes and a reconnect resumes them; manikin support is not checked here.
        /// </summary>
        public void SetLinkboxDisconnected(bool linkboxDisconnected)
        {
            foreach (PaneBase paneBase in panes)
            {
                if (paneBase is IParameterContainer)
                {
                    ((IParameterContainer)paneBase).SetPaused(linkboxDisconnected);
                }
            }
        }

        /// <summary>
        /// Every parameter-container pane is told to prepare to close, whether or not it supports
        /// the current manikin; ManikinStatusPane, for one, stops its client-info poll.
        /// </summary>
        public void PrepareToClose()
        {
            foreach (PaneBase paneBase in panes)
            {
                if (paneBase is IParameterContainer)
                {
                    ((IParameterContainer)paneBase).PrepareToClose();
                }
            }
        }

        /// <summary>
        /// The events and log panes must exist, while the sound control is checked for null before
        /// its vocal list is refreshed.
        /// </summary>
        public void LanguageUpdated()
        {
            eventsViewPane.LanguageUpdated();
            sessionLogPane.LanguageUpdated();
            if (soundControl != null)
            {
                soundControl.UpdateVocalSoundsList();
            }
        }

        public void SessionStarting()
        {
            // The null check lets this run before Setup has created the events pane.
            if (eventsViewPane != null)
            {
                eventsViewPane.SessionStarting();
            }
        }

        public void SessionChanged()
        {
            // The null check lets this run before Setup; otherwise grades are reloaded for the new
            // session.
            if (commentControl != null)
            {
                commentControl.ReloadGrades();
            }

        }

        public void ReloadLog()
        {
            sessionLogPane.ReloadLog();
        }

        public void ReloadEvents()
        {
            eventsViewPane.ReloadEvents();
        }



        public void SetIsPatientCaseMode(bool isPatientCaseMode)
        {
        }

        public void SetDynamicEventView(bool isDynamicEventView)
        {
            eventsViewPane.SetDynamicEventView(isDynamicEventView);
        }

        void eventsViewPane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsVisible changes are passed on, as a change to IsEventViewVisible.
            if (e.PropertyName == "IsVisible")
            {
                NotifyPropertyChanged(() => IsEventViewVisible);
            }
        }

        void obstetricsViewPane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {}

        private void ctgOptionsPane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void ctgPresetPane_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        public bool IsEventViewVisible
        {
            // Reads the events pane directly, so it needs Setup to have run.
            get { return eventsViewPane.IsVisible; }
        }
    }

}
