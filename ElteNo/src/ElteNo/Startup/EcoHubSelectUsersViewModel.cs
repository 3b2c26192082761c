/*
 * Runs the wizard step where course users are chosen for the session; on continue it stores the
 * checked ones in EcoHubConfiguration.SelectedUsers. InitializeUsers reloads users from the
 * configuration on the UI dispatcher, rebuilds AvailableLearners and carries over earlier checked
 * selections. FilterList then derives FilteredLearners (names containing FilterText) and
 * SelectedLearners from them. Every learner view model is wired to OnLearnerChanged, which keeps
 * SelectedLearners in step with check changes and clears the filter after a check. The
 * instructor's own entry is hidden or forced into the selection according to the scenario's
 * includeinstructor value.
 */
using ElteNoPublic.Tools;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using UnifiedTools_CS;

namespace ElteNo.Startup
{
    public class EcoHubSelectUsersViewModel : Zalrevel.Startup.WizardStep
    {
        /// <summary>
        /// Shared instance, created on the first Get call.
        /// </summary>
        private static EcoHubSelectUsersViewModel _instance;
        

        /// <summary>
        /// Set by Start and cleared by ContinueCommand or Stop; MainWindowShown raises the wizard
        /// window only while it is true.
        /// </summary>
        private bool isRunning = false;
        public bool IsRunning { get { return isRunning; } }

        /// <summary>
        /// Passed to EcoHubConfiguration.UpdateData on every reload of the users.
        /// </summary>
        private bool _showAllChecked = false;

        /// <summary>
        /// The service is needed only on the first call; later calls return the existing instance
        /// whatever they pass.
        /// </summary>
        public static EcoHubSelectUsersViewModel Get(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (_instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You need to provide a LleapEventHubHandlerService object on first call");
            }
            if (_instance == null)
            {
                _instance = new EcoHubSelectUsersViewModel(lleapEventHubHandlerService);
            }
            return _instance;
        }


        public EcoHubSelectUsersViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            // Closing is disabled for this step.
            this.CanClose = false;

            this.AvailableLearners = new List<EcohubLearner_ViewModel>();
            this.FilteredLearners = new List<EcohubLearner_ViewModel>();
            this.SelectedLearners = new List<EcohubLearner_ViewModel>();

        }

        /// <summary>
        /// Assigning FilterText also re-runs FilterList and refreshes ClearFilterVisibility.
        /// </summary>
        public ICommand ClearFilterCommand { get { return new RelayCommand((o) => { FilterText = ""; }); } }

        /// <summary>
        /// The clear button is visible only while the filter text is not empty.
        /// </summary>
        public Visibility ClearFilterVisibility { get { return FilterText != "" ? Visibility.Visible : Visibility.Hidden; } }
        /// <summary>
        /// Unchecks every learner except the instructor, whose check follows includeinstructor, so
        /// clearing cannot drop an instructor the scenario includes.
        /// </summary>
        public ICommand RemoveSelectedCommand
        {
            get
            {
                return new RelayCommand((o) =>
                {
                    // Held for the whole pass; the lock is reentrant, so a nested FilterList on
                    // this thread does not block.
                    lock (_learnerUpdateLock)
                    {
                        try
                        {
                            if (this.AvailableLearners != null)
                            {
                                foreach (var l in this.AvailableLearners)
                                {
                                    if (EcoHubConfiguration.Get().Instructor != null && l.EcohubLearner.id == EcoHubConfiguration.Get().Instructor.id)
                                    {
                                        try
                                        {
                                            // Example: includeinstructor "True" keeps the
                                            // instructor checked, while null, "false" or any other
                                            // text unchecks them. If this throws, the inner catch
                                            // leaves that learner unchanged.
                                            if (EcoHubConfiguration.Get().Scenario.includeinstructor != null && EcoHubConfiguration.Get().Scenario.includeinstructor.ToLower() == "true")
                                            {
                                                l.Checked = true;
                                            }
                                            else
                                            {
                                                l.Checked = false;
                                            }
                                        }
                                        catch { }
                                    }
                                    else
                                    {

                                        l.Checked = false;
                                    }
                                }
                                NotifyPropertyChanged(() => this.AvailableLearners);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error(ex, "Error when removing available learners");
                        }
                    }
                });
            }
        }
        
        /// <summary>
        /// Completes the choice: it clears the filter, copies the checked entries of
        /// SelectedLearners into a fresh SelectedUsers list, signals the configuration change, and
        /// advances.
        /// </summary>
        public ICommand ContinueCommand
        {
            get
            {
                return new RelayCommand((o) =>
                {
                    isRunning = false;
                    // Clearing the filter runs FilterList, so SelectedLearners is rebuilt before
                    // the loop below reads it.
                    FilterText = "";
                    EcoHubConfiguration.Get().SelectedUsers = new List<UnifiedTools_CS.SimulationCourseUser>();
                    foreach (var learner in this.SelectedLearners)
                    {
                        if (learner.Checked)
                        {
                            EcoHubConfiguration.Get().SelectedUsers.Add(learner.EcohubLearner);
                        }
                    }

                    EcoHubConfiguration.Get().EcoHubSerializedConfigurationParameterChanged();

                    if (this.WizardWindow != null)
                    {
                        // Releases the always-on-top state that InitializeUsers set before the
                        // wizard moves on.
                        this.WizardWindow.Topmost = false;
                    }
                    Next();
                });
            }
        }

        /// <summary>
        /// Holds every loaded user; FilterList replaces the two lists below with new instances on
        /// each run.
        /// </summary>
        public List<EcohubLearner_ViewModel> AvailableLearners { get; set; }
        public List<EcohubLearner_ViewModel> FilteredLearners { get; set; }
        public List<EcohubLearner_ViewModel> SelectedLearners { get; set; }

        /// <summary>
        /// Every assignment triggers a full FilterList, even when the value is unchanged.
        /// </summary>
        public string FilterText
        {
            get { return _filterText; }
            set
            {
                _filterText = value;
                NotifyPropertyChanged(() => FilterText);
                NotifyPropertyChanged(() => this.ClearFilterVisibility);
                this.FilterList();
            }
        }

        /// <summary>
        /// Toggling reloads the users from the configuration with the new flag, then refilters on
        /// the dispatcher.
        /// </summary>
        public bool ShowAllChecked
        {
            get { return _showAllChecked; }
            set
            {
                _showAllChecked = value;
                this.NotifyPropertyChanged(() => this.ShowAllChecked);
                InitializeUsers();
                Application.Current.Dispatcher.Invoke(new Action(() => { this.FilterList(); }));

            }
        }


        /// <summary>
        /// Guards the rebuilding of the learner lists in FilterList and RemoveSelectedCommand.
        /// </summary>
        private object _learnerUpdateLock = new object();

        /// <summary>
        /// Builds new FilteredLearners and SelectedLearners from AvailableLearners and the current
        /// filter, then publishes both.
        /// </summary>
        private void FilterList()
        {
            lock (_learnerUpdateLock)
            {
                List<EcohubLearner_ViewModel> filteredLearners = new List<EcohubLearner_ViewModel>();
                List<EcohubLearner_ViewModel> selectedLearners = new List<EcohubLearner_ViewModel>();
                foreach (var l in this.AvailableLearners)
                {
                    // The instructor rules apply only when a scenario with an includeinstructor
                    // value exists; otherwise the instructor is treated like any other learner.
                    if (EcoHubConfiguration.Get().Scenario != null && EcoHubConfiguration.Get().Scenario.includeinstructor != null)
                    {
                        // Example: "false" drops the instructor from both lists, while "TRUE" puts
                        // them in both whatever the filter text or check state.
                        if (EcoHubConfiguration.Get().Instructor != null && l.EcohubLearner.id == EcoHubConfiguration.Get().Instructor.id &&
                           EcoHubConfiguration.Get().Scenario.includeinstructor.ToLower() != "true")
                        {
                            //Hide all records for the selected instructor, since we don't want the Instructor to show up
                            continue;
                        }
                        if (EcoHubConfiguration.Get().Instructor != null && l.EcohubLearner.id == EcoHubConfiguration.Get().Instructor.id &&
                           EcoHubConfiguration.Get().Scenario.includeinstructor.ToLower() == "true")
                        {
                            filteredLearners.Add(l);
                            selectedLearners.Add(l);
                            continue;
                        }
                    }

                    // Case-insensitive substring match, and an empty FilterText matches every
                    // name. Example: filter "an" matches a name such as "Banner".
                    if (l.EcohubLearner.name.IndexOf(this.FilterText, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        filteredLearners.Add(l);
                    }
                    // Selection does not depend on the filter: a checked learner stays selected
                    // even when the text hides it.
                    if (l.Checked)
                    {
                        selectedLearners.Add(l);
                    }
                }
                //Now that we have filtered the learners, add back any selected learners.. Its a bug if we drop some of the loaded ones when filtering - we might end up loading twice because of that
                foreach (var sl in this.SelectedLearners)
                {
                    // Earlier selections missing from the new list, for example users no longer
                    // loaded, are re-added as checked entries so that filtering does not lose
                    // them.
                    bool contains = false;
                    foreach (var fl in selectedLearners)
                    {
                        // Matches by user id rather than by view model instance, so a new instance
                        // for the same user counts as present.
                        if (fl.EcohubLearner.id == sl.EcohubLearner.id)
                        {
                            contains = true;
                            break;
                        }
                    }
                    if (!contains)
                    {
                        // The replacement is wired to OnLearnerChanged like every other entry and
                        // is marked with SetChecked(true).
                        EcohubLearner_ViewModel vm = new EcohubLearner_ViewModel(sl.EcohubLearner);
                        vm.PropertyChanged += this.OnLearnerChanged;
                        vm.SetChecked(true);
                        selectedLearners.Add(vm);

                    }
                }


                // New list instances are assigned and then announced, so bound views pick up both
                // lists.
                this.FilteredLearners = filteredLearners;
                this.SelectedLearners = selectedLearners;
                this.NotifyPropertyChanged(() => this.FilteredLearners);
                this.NotifyPropertyChanged(() => this.SelectedLearners);
            }
        }


        /// <summary>
        /// Starts empty, so the name filter matches everyone at first.
        /// </summary>
        private string _filterText = "";
        /// <summary>
        /// Loads the users and applies the current filter; the cancellation token is not used.
        /// </summary>
        public override void Start(CancellationToken cancellationToken)
        {
            isRunning = true;
            this.InitializeUsers();
            this.FilterList();

        }

        public override void Stop(Zalrevel.Startup.StopMethod method)
        {
            this.isRunning = false;

            base.Stop(method);
        }


        /// <summary>
        /// Runs synchronously on the UI dispatcher. It refreshes the configuration data, enforces
        /// the timeout, rebuilds AvailableLearners, restores earlier selections and shows the
        /// wizard window on top.
        /// </summary>
        private void InitializeUsers()
        {

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                EcoHubConfiguration.Get().UpdateData(this._showAllChecked);

                // Example: ecohubtimeoutInSeconds "3600" gives a one-hour limit; a non-numeric
                // value makes Int32.Parse throw.
                var maxEcohubWaitTime = 60 * 60 * 24; // if not set in app.config, use 24 hours
                if (ConfigurationManager.AppSettings.AllKeys.Contains("ecohubtimeoutInSeconds"))
                {
                    maxEcohubWaitTime = Int32.Parse(ConfigurationManager.AppSettings["ecohubtimeoutInSeconds"]);
                }
                TimeSpan timeout = new TimeSpan(0, 0, 0, maxEcohubWaitTime,0);
                // Measured from the configuration's Started time; once it is exceeded a message is
                // shown and the process exits with code 0.
                if (DateTime.Now - EcoHubConfiguration.Get().Started > timeout)
                {
                    MessageBox.Show(Application.Current.MainWindow, Properties.Resources.EcoHubTimeoutError_Text, Properties.Resources.EcoTimeoutError_Title);
                    Environment.Exit(0);
                }


                // Takes a snapshot of the selection before the lists are cleared, so it can be
                // matched against the freshly loaded users.
                List<EcohubLearner_ViewModel> localSelectedLearners = new List<EcohubLearner_ViewModel>();
                foreach (var learner in this.SelectedLearners)
                {
                    localSelectedLearners.Add(learner);
                }
                this.AvailableLearners.Clear();
                this.FilteredLearners.Clear();
                this.SelectedLearners.Clear();

                // Each loaded user starts in both AvailableLearners and FilteredLearners and is
                // wired to OnLearnerChanged.
                foreach (SimulationCourseUser u in EcoHubConfiguration.Get().Users)
                {
                    EcohubLearner_ViewModel vm = new EcohubLearner_ViewModel(u);
                    vm.PropertyChanged += this.OnLearnerChanged;
                    this.AvailableLearners.Add(vm);
                    this.FilteredLearners.Add(vm);
                }

                foreach (var learner in localSelectedLearners)
                {
                    bool contains = false;
                    foreach (var l in this.AvailableLearners)
                    {
                        // Only entries that are still checked are restored, and a match reuses the
                        // new view model; a user checked before a ShowAllChecked toggle stays
                        // checked after the reload.
                        if (l.EcohubLearner.id == learner.EcohubLearner.id && learner.Checked)
                        {
                            l.SetChecked(true);
                            contains = true;
                            this.SelectedLearners.Add(l);
                            break;
                        }
                    }
                    // A selected user missing from the reloaded list is kept as a separate checked
                    // entry, in SelectedLearners only.
                    if (!contains)
                    {
                        EcohubLearner_ViewModel vm = new EcohubLearner_ViewModel(learner.EcohubLearner);
                        vm.PropertyChanged += this.OnLearnerChanged;
                        vm.SetChecked(true);
                        this.SelectedLearners.Add(vm);
                    }
                }
                localSelectedLearners.Clear();

                if (this.WizardWindow != null)
                {
                    this.WizardWindow.Topmost = true;
                    this.WizardWindow.Show();
                }
            }));
        }

        /// <summary>
        /// Runs on any property change of a learner, not only Checked, and keeps SelectedLearners
        /// in step with the check state.
        /// </summary>
        private void OnLearnerChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is EcohubLearner_ViewModel)
            {
                EcohubLearner_ViewModel vm = sender as EcohubLearner_ViewModel;
                if (vm.Checked && !this.SelectedLearners.Contains(vm))
                {
                    this.SelectedLearners.Add(vm);
                }
                if (!vm.Checked && this.SelectedLearners.Contains(vm))
                {
                    // Unchecking removes the learner and rebuilds the lists, unless it is the
                    // instructor and the scenario's includeinstructor is "true".
                    if(EcoHubConfiguration.Get().Instructor == null || vm.EcohubLearner.id != EcoHubConfiguration.Get().Instructor.id ||
                       EcoHubConfiguration.Get().Scenario == null || EcoHubConfiguration.Get().Scenario.includeinstructor == null ||
                       EcoHubConfiguration.Get().Scenario.includeinstructor.ToLower() != "true")
                    {
                        this.SelectedLearners.Remove(vm);
                        this.FilterList();
                    }
                }
                // Any change on a checked learner clears the filter, which itself re-runs
                // FilterList.
                if (vm.Checked)
                {
                    //Clear filtertext
                    FilterText = "";
                }

            }
        }

        /// <summary>
        /// While the step is running, brings the wizard window to the front three seconds later
        /// from a pool thread; Topmost is set and then cleared, so the window comes forward but
        /// does not stay on top.
        /// </summary>
        public void MainWindowShown()
        {
            try
            {
                if (this.isRunning && this.WizardWindow != null)
                {
                    ThreadPool.QueueUserWorkItem((o) => {
                        Thread.Sleep(3000);
                        Application.Current.Dispatcher.Invoke(new Action(() => {
                            this.WizardWindow.Topmost = true;
                            this.WizardWindow.Show();
                            this.WizardWindow.BringIntoView();
                            this.WizardWindow.Topmost = false;
                        }));
                    });
                }
            }
            catch { }

        }
    }

}
