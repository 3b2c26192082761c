/*
 * Connects the simulator to the debriefing system chosen in an earlier step and records the
 * outcome for the wizard. Start resolves the address to use, then either releases the debriefing
 * system when it is disabled, or polls SetDebriefingSystemVer2 about once a second until it
 * connects, runs out of attempts or is cancelled. Each poll result goes into the session manager,
 * whose last debriefing status then steers the loop and picks the message shown on failure. Every
 * outcome except cancellation ends with ContinueImmediately and IsReadyForNext set, and Connected
 * tells later steps whether the link exists.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using Lleap.Ui.Base.Tools;
using NetClientLib;
using NetRpcLib;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace Zalrevel.Startup
{
    class ConnectDebriefingViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Started at the beginning of each Start and passed to every DebriefSystemSelected call,
        /// so the time it carries covers the whole attempt, including the one-second waits.
        /// </summary>
        public Stopwatch Watch { get; set; }

        private string details;
        public string Details
        {
            get
            {
                return details;
            }
            set
            {
                if (details != value)
                {
                    details = value;
                    NotifyPropertyChanged(() => Details);
                }
            }
        }

        private Debriefing debriefing;
        public Debriefing Debriefing
        {
            get { return debriefing; }
        }

        private Simulator simulator;
        public Simulator Simulator
        {
            get { return simulator; }
        }

        /// <summary>
        /// Reset to false at the start of each Start. It becomes true only after a connected
        /// result, or when the skip setting is on.
        /// </summary>
        private bool connected = false;
        public bool Connected
        {
            get { return connected; }
        }

        public ConnectDebriefingViewModel(
            Debriefing debriefing,
            Simulator simulator,
            LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            SkipOnBack = true;
            this.debriefing = debriefing;
            this.simulator = simulator;
        }

        public override void Start(CancellationToken token)
        {
            connected = false;
            Watch = new Stopwatch();
            Watch.Start();

            // This app setting defaults to false. When it is on, the step reports itself connected
            // without contacting anything.
            if (Tools.GetAppSettingOrDefault("DebugSkipDebriefConnection", false))
            {
                Log.Info("Skipping debriefing due to configuration flag");
                ContinueImmediately = true;
                IsReadyForNext = true;
                connected = true;
                return;
            }

            // Address is rebuilt from Hostname on every Start, so a value left by an earlier run
            // does not carry over. For a hostname containing the checked text, the first IpList
            // entry replaces it when the list has any entries; with an empty list the hostname is
            // used as is.
            debriefing.Address = debriefing.Hostname;
            if (debriefing.Address.Contains("SimCapture"))
            {
                if (debriefing.IpList.Count > 0)
                {
                    debriefing.Address = debriefing.IpList[0].ToString();
                }
            }

            Log.Info("Debriefing Type: {0}", debriefing.Type);
            Log.Info("Debriefing IsEnabled: {0}", debriefing.IsEnabled);
            Log.Info("Debriefing IP: {0}", debriefing.Address);
            // A disabled debriefing releases the system and falls through to the final ready
            // flags. Connected stays false and no message is set.
            if (!debriefing.IsEnabled)
            {
                NetClientManager.sGet().ReleaseDebriefingSystem("");
            }
            else
            {
                try
                {
                    NetDataLib.DebriefState attemptResult = null;

                    // HOUSE_V2 - the amount of maximum attempts at connecting to the house is NOT a constant, but is read from app settings
                    int numberOfAttempts = 5;
                    // int.TryParse sets its out value to 0 on failure, which is why the default is
                    // assigned again inside the if. A missing or non-numeric setting gives 5.
                    if (!int.TryParse(ConfigurationManager.AppSettings["MaxDebriefSystemConnectAttempts"], out numberOfAttempts))
                    {
                        numberOfAttempts = 5;
                    }

                    // Special consideration must also be taken into account whether the IA is still trying to initialize when connecting to the house
                    int numberOfAttemptsDuringInitialization = 180;
                    // This limit applies only once the session manager reports the debriefing
                    // system as initializing. A missing or non-numeric setting gives 180.
                    if (!int.TryParse(ConfigurationManager.AppSettings["MaxDebriefSystemConnectAttemptsDuringInitialization"],
                        out numberOfAttemptsDuringInitialization))
                    {
                        numberOfAttemptsDuringInitialization = 180;
                    }

                    // With the defaults, each pass makes one attempt and then waits up to one
                    // second, about 5 seconds in all. If the status turns to initializing at i =
                    // 2, the limit becomes 180 and the loop runs until i reaches 180. A non-null
                    // status that is not initializing ends the loop early.
                    for (int i = 0; i < numberOfAttempts && !token.IsCancellationRequested; i++)
                    {
                        // The second argument is true only for the LioDebriefing type.
                        // attemptResult keeps the last answer, and that answer alone decides the
                        // outcome after the loop.
                        attemptResult = NetClientManager.sGet().SetDebriefingSystemVer2(debriefing.Address, debriefing.Type == DebriefingType.LioDebriefing);
                        if (attemptResult != null)
                        {
                            // HOUSE_V2 - update session manager about the latestStatus
                            ObsaVex.SessionManager.get().updateDebriefStatusFromString(attemptResult.statusAsString);

                            if (attemptResult.isConnected)
                            {
                                break;
                            }
                        }

                        // WaitOne returns true as soon as the token is cancelled, so Back or Close
                        // cuts the pause short instead of waiting out the second.
                        if (token.WaitHandle.WaitOne(1000))
                        {
                            break;
                        }

                        // This is the status the attempt above just pushed into the session
                        // manager. When it is null, the title changes to the
                        // waiting-for-connection text and polling goes on.
                        AVS2.SimViewStatus status = ObsaVex.SessionManager.get().LastDebriefingStatus;
                        if (status != null && status.IsInitializing)
                        {
                            numberOfAttempts = numberOfAttemptsDuringInitialization;
                            Title = ElteNo.Properties.Resources.DebriefingWaitingForInitialization;
                        }
                        else if (status != null)
                        {
                            break;
                        }
                        else
                        {
                            Title = ElteNo.Properties.Resources.DebriefingWaitingForConnection;
                        }
                    }

                    // A connected last answer copies the session manager's latest status into the
                    // client status, when there is one.
                    if (attemptResult != null && attemptResult.isConnected)
                    {
                        if (ObsaVex.SessionManager.get().LastDebriefingStatus != null)
                            AVS2.Client.LastStatus = ObsaVex.SessionManager.get().LastDebriefingStatus;
                        Log.Info("Debriefing has a connection");
                    }
                    else
                    {
                        // A step cancelled by Back or Close reports no failure and does not go on.
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }
                        // A last status that reports recording means the system is busy. The step
                        // reports the failed selection, shows the busy message and returns early,
                        // so the not-found message below is not set.
                        if (ObsaVex.SessionManager.get().LastDebriefingStatus != null)
                        {
                            // HOUSE_V2 - update status before giving up
                            AVS2.Client.LastStatus = ObsaVex.SessionManager.get().LastDebriefingStatus;

                            if (ObsaVex.SessionManager.get().LastDebriefingStatus.IsRecording)
                            {
                                if (Debriefing != null)
                                {
                                    ObsaVex.SessionManager.get().DebriefSystemSelected(Debriefing.Type.ToString(),
                                        Debriefing.Name,
                                        Debriefing.Address,
                                        Debriefing.Version,
                                        false,
                                        Watch);
                                }
                                
                                Log.Info("Debriefing is busy");
                                WizardMessage = new WizardMessage(
                                    ElteNo.Startup.Resources.SimulatorCannotToDebriefingSystem,
                                    ElteNo.Startup.Resources.DebriefingSystemBusy,
                                    "",
                                    "");
                                ContinueImmediately = true;
                                IsReadyForNext = true;
                                return;
                            }
                        }

                        // Any other failure, including a null last status, reports the failed
                        // selection and shows the not-found message with the debriefing's name.
                        if (Debriefing != null)
                        {
                            ObsaVex.SessionManager.get().DebriefSystemSelected(Debriefing.Type.ToString(),
                                Debriefing.Name,
                                Debriefing.Address,
                                Debriefing.Version,
                                false,
                                Watch);
                        }

                        Log.Info("Debriefing doesn't have a connection");
                        WizardMessage = new WizardMessage(
                            ElteNo.Startup.Resources.SimulatorCannotToDebriefingSystem,
                            string.Format(ElteNo.Startup.Resources.DebriefingSystemCouldNotBeFound1, debriefing.Name),
                            "",
                            "");
                        ContinueImmediately = true;
                        IsReadyForNext = true;
                        return;
                    }

                    // Reached only on a connected result. The selection is reported as successful,
                    // and a manually entered debriefing is saved to the recent list.
                    connected = true;

                    if (Debriefing != null)
                    {
                        ObsaVex.SessionManager.get().DebriefSystemSelected(Debriefing.Type.ToString(),
                            Debriefing.Name,
                            Debriefing.Address,
                            Debriefing.Version,
                            true,
                            Watch);
                    }
                    if (debriefing.IsManual)
                    {
                        SelectDebriefingAdvViewModel
                            .SaveRecentDebriefing(debriefing, false);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the settings reads, the connection call or the session
                    // manager lands here. The failed selection is reported, a generic
                    // unable-to-connect message is set, and control falls through to the final
                    // ready flags.
                    if (Debriefing != null)
                    {
                        ObsaVex.SessionManager.get().DebriefSystemSelected(Debriefing.Type.ToString(),
                            Debriefing.Name,
                            Debriefing.Address,
                            Debriefing.Version,
                            false,
                            Watch);
                    }
                    Log.Error(ex, "Connection to debriefing system failed");
                    WizardMessage = new WizardMessage(
                        ElteNo.Startup.Resources.UnableToConnectToDebriefing,
                        null,
                        "",
                        "");
                    connected = false;
                }
            }

            // This is the shared end of the disabled, connected and exception paths. The early
            // returns above set these flags themselves, except the cancelled return, which leaves
            // the step not ready.
            ContinueImmediately = true;
            IsReadyForNext = true;
        }
    }
}
