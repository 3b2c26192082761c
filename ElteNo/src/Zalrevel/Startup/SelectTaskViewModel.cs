/*
 * View model for the startup wizard step where the user chooses what to do next: start a session
 * manually or automatically, or pick a simulator, debriefing, profile or SimStore. SelectCommand
 * parses the bound command parameter into a ResultEnum and passes it to Select. Select may show
 * dialogs, restart the program, or start a SimStore sync or login, and for most choices it records
 * Result and calls Next to advance. The StartupState given to the constructor is shared with the
 * rest of startup and changed here. The simStoreText string and the _isSigningInProgress flag
 * together decide what SimStoreText shows. Start resets Result to Cancel and, when forced scenario
 * files exist, queues an automatic StartAuto advance.
 */
using AVS2;
using NetClientLib;
using System;
using System.Drawing;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using ElteNo;
using ElteNoPublic.Startup;
using static ObsaVex.SessionManager;
using Lleap.Ui.Base.Tools;
using ElteNoPublic.Tools;
using ObsaVex;
using LLEAP.ScenarioCloud;
using System.Threading.Tasks;
using SapsCommonResources;
using NetDataLib;

namespace Zalrevel.Startup
{
    class SelectTaskViewModel : InterruptibleTaskViewModel
    {

        #region Editables

        /// <summary>
        /// The choices this step can report; Start sets Cancel as the default, and Select stores
        /// the others only when none of its special branches returns first.
        /// </summary>
        public enum ResultEnum
        { Cancel, StartManual, StartAuto, SelectSimulator, SelectDebriefing, ResetDebriefing, SelectProfile, SelectSimStore, SimManagerSelectInstitution }
        public ResultEnum Result
        { get; private set; }

        /// <summary>
        /// True from the start of a SimStore login until it finishes or fails; while true,
        /// SimStoreText shows simStoreText as it is, without the "last synchronized" prefix.
        /// </summary>
        private bool _isSigningInProgress = false;

        /// <summary>
        /// The constructor sets this to the SimStore name resource; the setter raises a change
        /// notification so bindings refresh.
        /// </summary>
        public string SimStoreDisplayText
        {
            get { return _simStoreDisplayText; }
            set
            {
                _simStoreDisplayText = value;
                NotifyPropertyChanged("SimStoreDisplayText");
            }
        }

        /// <summary>
        /// Handles a chosen action. Start choices may first warn that the debriefing system is
        /// recording another simulation. SelectSimulator may offer a restart, and SelectSimStore
        /// syncs or logs in without ever advancing. Every path that does not return early stores
        /// the choice in Result and calls Next.
        /// </summary>
        private void Select(ResultEnum result)
        {
            if (result == ResultEnum.StartAuto || result == ResultEnum.StartManual)
            {
                // Check if debriefing Client SimView2 is already in use, if so give a warning
                SimViewStatus status = ObsaVex.SessionManager.get().LastDebriefingStatus;

                // If the session ID parameter does not parse, this stays Guid.Empty, so any
                // recording status counts as a different simulation and the warning is shown.
                Guid currentSimulationId = Guid.Empty;
                Guid.TryParse(ObsaVex.MasterManager.get().avs2SessionID.paramValue, out currentSimulationId);

                // The busy check only applies when a debriefing address is configured.
                if (!string.IsNullOrEmpty(state.Debriefing.Address))
                {

                    bool showDialog = false;
                    // Any exception while reading the status is only written to the console and
                    // leaves showDialog false, so the start goes on with no warning.
                    try
                    {
                        if (state != null && state.Debriefing != null && status != null)
                        {
                            // Warn only when the debriefing system is recording a simulation other
                            // than the current one.
                            if (status.IsRecording)
                            {
                                //State is recording not checking if configured

                                if (!status.SimulationId.Equals(currentSimulationId))
                                {
                                    showDialog = true;
                                }
                            }

                        }
                    }
                    catch(Exception e)
                    {
                        Console.WriteLine(e.ToString());
                    }

                    if (showDialog)
                    {
                        var dialog = CustomMessageDialog.Create("DebriefingSystemBusyTryToReset", true);
                        dialog.Icon = SystemIcons.Warning;

                        // The branches below treat button 1 as continuing without debriefing,
                        // button 2 as aborting and button 3 as resetting the debriefing system.
                        dialog.SetupButtons("", ElteNo.Startup.Resources.DebriefingSystemBusyTryToResetOrContinueWithoutDebriefingSupport, ElteNo.Startup.Resources.OK, "", ElteNo.Startup.Resources.Cancel, "", ElteNo.Startup.Resources.Reset);
                      
                    var result2 = dialog.ShowDialog();

                        // A null or false dialog result aborts the selection, so Result stays
                        // unchanged and Next is not called.
                        if (result2 != null && result2.Value)
                        {
                           

                            // A reset needs a second confirmation; only button 1 there calls
                            // ResetDebrief and lets the start continue, and every other outcome
                            // aborts.
                            if (dialog.DialogResult == CustomDialogResult.Button_3_Pressed)
                            {
                                var dialogReset = CustomMessageDialog.Create("DebriefingSystemBusyTryToReset", true);
                                dialogReset.Icon = SystemIcons.Warning;

                                dialogReset.SetupButtons("", ElteNo.Startup.Resources.DebriefingSystemReallyReset, ElteNo.Startup.Resources.OK, "", ElteNo.Startup.Resources.Cancel, "", "");
                                
                                var result3 = dialogReset.ShowDialog();
                                if (result3 != null && result3.Value)
                                {
                                    if (dialogReset.DialogResult == CustomDialogResult.Button_1_Pressed)
                                    {
                                        ObsaVex.SessionManager.get().ResetDebrief();
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                else
                                {
                                    return;
                                }

                               
                            }
                            else if(dialog.DialogResult == CustomDialogResult.Button_1_Pressed)
                            {
                                // To continue without debriefing, the debriefing entry in the
                                // shared state is cleared so later steps see none selected, and
                                // the system is released with an empty address.
                                state.Debriefing.IsEnabled = false;
                                state.Debriefing.CanConnect = false;
                                state.Debriefing.Name = "-";
                                state.Debriefing.Address = "";
                                state.Debriefing.IsManual = true;
                                state.Debriefing.Type = DebriefingType.None;

                                NetClientManager.sGet().ReleaseDebriefingSystem("");

                            }
                            else if (dialog.DialogResult == CustomDialogResult.Button_2_Pressed)
                            {
                                return;
                            }

                        }
                        else
                        {
                            return;
                        }

                    }
                }

            }

            // If a simulator is already connected, the user is offered a restart. OK releases
            // debriefing, clears the simulator, saves the state and restarts, and both answers
            // return without advancing. If no simulator is connected, the choice falls through to
            // Result and Next.
            if (result == ResultEnum.SelectSimulator)
            {
                if (state.Simulator != null && state.SimulatorConnected == true)
                {
                    // Check if simulator already is connected -- may prevent you from setting up the exact scenario you want ;)
                    var ans = MessageBox.Show(ElteNoPublic.Resources.Texts.SimulatorConnectedRestartNow, Tools.ProgramName, MessageBoxButton.OKCancel);
                    if (ans == MessageBoxResult.OK)
                    {
                        NetClientManager.sGet().ReleaseDebriefingSystem(state.Debriefing.Address);
                        state.Simulator = null;
                        StartupState.Save(state);
                        Tools.Restart();
                    }

                    return;
                }
            }
            else if (result == Startup.SelectTaskViewModel.ResultEnum.SelectSimStore)
            {
                // SelectSimStore always returns inside this branch, so the wizard stays on this
                // step.
                var service = ScenarioCloudManager.Get();

                if (service.IsLoggedIn)
                {
                    // The sync runs on a background task. Each text update goes through
                    // Dispatcher.Invoke because LastSynchronizationChanged raises a property
                    // change for the bound view. For example, progress 42 is shown as "42 %".
                    Task task = new Task(new Action(() =>
                    {
                        try
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                LastSynchronizationChanged(0.ToString() + " %");
                            }));

                            SyncResult result1 = service.Sync(o => {
                                
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    LastSynchronizationChanged(o.TotalProgressPercent.ToString() + " %");
                                }));

                            });

                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {

                                // Only a result whose single error is OutOfDisk shows the
                                // out-of-disk text. Any other result, including other errors,
                                // shows the last sync time on a 12-hour clock with AM/PM, or the
                                // "never" text when LastSynched is DateTime.MinValue.
                                if (!(result1.Errors.Count == 1 && result1.Errors[0].ID == SyncErrorID.OutOfDisk))
                                {
                                    LastSynchronizationChanged(service.LastSynched == DateTime.MinValue ? ElteNo.Properties.Resources.SimStore2020_SyncNever : service.LastSynched.ToString("dd-MMM-yy hh:mm:ss tt"));
                                }
                                else
                                {
                                    LastSynchronizationChanged(ElteNo.Properties.Resources.SimStore2020_SyncOutOfDisk);
                                }
                            }));

                        }
                        catch (Exception ex)
                        {

                            // Sync exceptions are only logged, so the text keeps whatever progress
                            // value it last showed.
                            ElteNoPublic.Tools.Log.Error(ex, "Error when synchronizing SimStore2020 from LLEAP");
                        }
                    }));

                    task.Start();

                    return;
                }
                else
                {
                    try
                    {
                        if (!service.IsLoggedIn)
                        {
                            // The flag makes SimStoreText show the signing-in messages below
                            // exactly as set.
                            _isSigningInProgress = true;

                            this.simStoreText = ElteNoWPF.Properties.Resources.Signing_In_SC;
                            NotifyPropertyChanged(() => SimStoreText);

                            // Login is called directly on the calling thread, and the task below
                            // is created only after it returns true.
                            if (service.Login())
                            {
                                this.simStoreText = string.Format(ElteNoWPF.Properties.Resources.Signing_In_User_SC, service._LoginData.SignInName);
                                NotifyPropertyChanged(() => SimStoreText);

                                // After a successful login, a background task clears the flag and
                                // starts SyncUpdate on the thread pool without awaiting it. If
                                // IsLoggedIn is already false by then, the flag stays true.
                                Task task = new Task(new Action(() =>
                                {
                                    if (service.IsLoggedIn)
                                    {
                                        _isSigningInProgress = false;

                                        var task2 = Task.Run<bool>(async () => await SyncUpdate(service));
                                    }

                                }));

                                task.Start();
                            }
                            else
                            {
                                // On failure, the flag is cleared first, so SimStoreText shows the
                                // not-logged-in text after the last-synchronized prefix.
                                _isSigningInProgress = false;

                                LastSynchronizationChanged(ElteNoWPF.Properties.Resources.SimStore2020_UserNotLoggedIn);

                            }

                        }
                    }
                    catch (Exception ex)
                    {

                        NetDataLib.Log.Error(ex);
                    }
                  
                    return;
                }
            }
            else if (result == ResultEnum.SelectDebriefing)
            {
                // Before advancing, StopAtNextVerification is called on the registration view
                // model obtained for this step's event hub service.
                ElteNo.Startup.SimCaptureRegistrationViewModel.Get(_lleapEventHubHandlerService).StopAtNextVerification();
            }
            this.Result = result;
            Next();
        }

        /// <summary>
        /// A new RelayCommand is returned on every get. The parameter's ToString must exactly match
        /// a ResultEnum member name, such as "StartAuto", because Enum.Parse is case-sensitive here
        /// and throws ArgumentException otherwise.
        /// </summary>
        public ICommand SelectCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    Select((ResultEnum)Enum.Parse(typeof(ResultEnum), o.ToString()));
                });
            }
        }

        /// <summary>
        /// Always returns false, so the express start option is hidden.
        /// </summary>
        public bool ShowExpressStart
        { get { return false; } }
        public bool DoExpressStart
        { get; set; }

        /// <summary>
        /// Advances without changing Result; DoExpressStart is the only signal of this choice.
        /// </summary>
        private void ExpressStart() { DoExpressStart = true; Next(); }
        public ICommand ExpressStartCommand
        {
            get
            {
                return new RelayCommand(o =>
                {
                    ExpressStart();
                });
            }
        }
        #endregion

        #region Visuals

        /// <summary>
        /// Null when there is no state or no simulator; otherwise "Title - TypeDescription".
        /// </summary>
        public string SimulatorText
        {
            get
            {
                if (state == null || state.Simulator == null)
                    return null;
                return state.Simulator.Title + " - " + state.Simulator.TypeDescription;
            }
        }

        /// <summary>
        /// Shows the debriefing name, with the in-use text appended when the system is recording
        /// another simulation. A bare "-" is replaced by the not-selected text.
        /// </summary>
        public string DebriefingText
        {
            get
            {
                string textToShow = "";
                if (state.Debriefing != null)
                {
                    textToShow = state.Debriefing.Name;
                }

                try
                {
                    SimViewStatus status = SessionManager.get().LastDebriefingStatus;

                    var sessionId = ObsaVex.MasterManager.get().avs2SessionID.paramValue;
                    // An empty session ID skips the busy check. A non-empty ID that is not a GUID
                    // makes Guid.Parse throw, and that exception is caught below and written to
                    // the console.
                    if (sessionId != "")
                    {
                        Guid currentSimulationId = Guid.Parse(ObsaVex.MasterManager.get().avs2SessionID.paramValue);
                        if (state != null && state.Debriefing != null && status != null)
                        {
                            if (status.IsRecording)
                            {
                                //State is recording not checking if configured
                                if (!status.SimulationId.Equals(currentSimulationId))
                                {
                                    return string.Format("{0} - {1}", textToShow, ElteNo.Startup.Resources.DebriefingSystemMissingOrInUse);
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }


                // Prevent displaying "-" when there's no NWB address. 
                if (textToShow == "-")
                {
                    textToShow = ElteNo.Startup.Resources.DebriefingSystemNotSelected;
                }

                return textToShow;
            }
        }

        /// <summary>
        /// With no text it shows NotSynchronized. With text and no sign-in in progress, it shows
        /// the LastSynchronized label, a space and the text. During sign-in it shows the raw text.
        /// </summary>
        public string SimStoreText
        {
            get
            {
                if (string.IsNullOrEmpty(this.simStoreText))
                {
                    return ElteNo.Startup.Resources.NotSynchronized;
                }
                else
                {
                    if(!_isSigningInProgress)
                        return ElteNo.Startup.Resources.LastSynchronized + " " + this.simStoreText;
                }

                return this.simStoreText;
            }
        }

        #endregion

        public Simulator Simulator
        {
            get { return state.Simulator; }
        }

        #region Private stuff
        /// <summary>
        /// Shared with the other startup steps; Select changes it and in one path saves it with
        /// StartupState.Save.
        /// </summary>
        StartupState state;

        string simStoreText;

        /// <summary>
        /// The constructor sets the profile to the default profile's file name without its
        /// extension and fills in the initial SimStore text from the login and last-sync status. It
        /// then subscribes to debriefing status updates.
        /// </summary>
        public SelectTaskViewModel(StartupState state, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            CanGoBack = false;

            this.state = state;
            state.Profile = System.IO.Path.GetFileNameWithoutExtension(ObsaVex.ProfileManager.get().GetDefaultProfile());

            var service = ScenarioCloudManager.Get();
            _simStoreDisplayText = ElteNo.Startup.Resources.SimStore2020Name;

            if (service.IsLoggedIn)
            {
                if (DateTime.MinValue != service.LastSynched)
                {
                    LastSynchronizationChanged(service.LastSynched.ToString("dd-MMM-yy hh:mm:ss tt"));
                }
                else
                {
                    LastSynchronizationChanged(ElteNoWPF.Properties.Resources.SimStore2020_NeverSynched);
                }
            }
            else
            {
                LastSynchronizationChanged(ElteNoWPF.Properties.Resources.SimStore2020_UserNotLoggedIn);
            }

            // Repeats the default-profile lookup when the first one left Profile empty.
            if (string.IsNullOrEmpty(state.Profile))
            {
                state.Profile = System.IO.Path.GetFileNameWithoutExtension(ObsaVex.ProfileManager.get().GetDefaultProfile());
            }


            //Subscribe to updates of debriefing system status
            ObsaVex.SessionManager.get().DebriefingStatusUpdated += Client_StatusUpdated;


        }

        /// <summary>
        /// The last recording flag seen during startup; it starts as false.
        /// </summary>
        private bool debriefingSystemIsBusy = false;
        /// <summary>
        /// Null updates are ignored, and updates after the app has started change nothing. Before
        /// that, the first status whose IsRecording differs from the stored flag unsubscribes this
        /// handler, so later changes are not received. DebriefingText is refreshed on every
        /// non-null startup update.
        /// </summary>
        private void Client_StatusUpdated(SimViewStatus status)
        {
            if (status == null)
            {
                return;
            }

            if (!state.AppStarted)
            {

                //Debriefing state has updated during startup
                if (debriefingSystemIsBusy != status.IsRecording)
                {
                    //State updated
                    ObsaVex.SessionManager.get().DebriefingStatusUpdated -= Client_StatusUpdated;
                    debriefingSystemIsBusy = status.IsRecording;
                }

                NotifyPropertyChanged(() => DebriefingText);
            }

        }

        public string Profile
        {
            get
            {
                return state.Profile;
            }
        }

        /// <summary>
        /// Looks up the translation key "Profile_" plus the profile name, for example
        /// "Profile_Default". If the translator returns the key unchanged, the raw profile name is
        /// shown.
        /// </summary>
        public string ProfileTitle
        {
            get
            {
                var currentProfile = state.Profile;
                var title = Translator.gettextTranslate("Profile_" + currentProfile);

                if (title == "Profile_" + currentProfile)
                    title = currentProfile;

                return title;
            }
        }

        /// <summary>
        /// Stores the raw text and notifies SimStoreText. Background callers reach this through the
        /// dispatcher, while the constructor calls it directly.
        /// </summary>
        private void LastSynchronizationChanged(string data)
        {
            this.simStoreText = data;

            NotifyPropertyChanged(() => SimStoreText);

        }

        string _simStoreDisplayText = String.Empty;
        /// <summary>
        /// Contains no await, so it runs synchronously on the thread that calls it, with an empty
        /// progress callback. It shows the result by the same out-of-disk rule as Select and always
        /// returns true. Exceptions from Sync reach the caller's task.
        /// </summary>
        public async Task<bool> SyncUpdate(ScenarioCloudManager service)
        {
                SyncResult result1 = service.Sync(o => {

            });

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {

                if (!(result1.Errors.Count == 1 && result1.Errors[0].ID == SyncErrorID.OutOfDisk))
                {
                    LastSynchronizationChanged(service.LastSynched == DateTime.MinValue ? ElteNo.Properties.Resources.SimStore2020_SyncNever : service.LastSynched.ToString("dd-MMM-yy hh:mm:ss tt"));
                }
                else
                {
                    LastSynchronizationChanged(ElteNo.Properties.Resources.SimStore2020_SyncOutOfDisk);
                }
            }));

            return true;
        }


        /// <summary>
        /// Result defaults to Cancel and the step is immediately ready to advance. When forced
        /// scenario files exist, BeginInvoke queues StartAuto followed by Next, which skips Select
        /// and its debriefing checks.
        /// </summary>
        public override void Start(System.Threading.CancellationToken token)
        {
            Result = ResultEnum.Cancel;

            IsReadyForNext = true;

            if (ScenarioCloudManager.Get().GetForcedScenarioFiles().Count > 0)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Result = ResultEnum.StartAuto;
                    Next();
                }));
            }


        }
        #endregion
    }
}
