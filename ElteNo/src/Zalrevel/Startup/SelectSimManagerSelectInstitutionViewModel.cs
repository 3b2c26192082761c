/*
 * Runs the wizard step where the user searches for an institution and picks one. Once FilterText
 * has at least four characters, each change restarts a 750 ms DispatcherTimer. The timer's tick
 * calls QueryInstitutions, which starts an asynchronous search. A single completion handler then
 * fills InstitutionList and the search message on the captured dispatcher. Each listed
 * InstitutionType's SelectEvent is wired to SelectEvent here, so choosing an item sets
 * SelectedInstitution and calls GoNext, which writes the name and organization ID to the Registry
 * and leaves the step through Back().
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;
using simmanager_lib;
using Zalrevel.Startup;
using ObsaVex;
using NetDataLib;
using ElteNoPublic;
using ElteNoPublic.Tools;
using System.Windows.Media;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    class SelectSimManagerSelectInstitutionViewModel : WizardStep
    {
        /// <summary>
        /// Debounce timer, created in the constructor. FilterText restarts it, and its own tick
        /// stops it, so each pause in typing yields one query.
        /// </summary>
        private DispatcherTimer filterTextTimer;
        public ICommand BackCommand
        {
            get { return new RelayCommand(o => GoBack()); }
        }

        public ICommand NextCommand
        {
            get { return new RelayCommand(o => GoNext()); }
        }

        /// <summary>
        /// Backing field of SearchResultMessage. It starts empty, so HasMessage is false until a
        /// search reports an error or no match.
        /// </summary>
        private string searchResultError = "";
        private string selectedInstitutionText;
        private string filterText;
        private ObservableCollection<InstitutionType> institutionList = new ObservableCollection<InstitutionType>();
        private ObservableCollection<InstitutionType> filtered_InstitutionList = new ObservableCollection<InstitutionType>();
        /// <summary>
        /// Last result received by the completion handler. FilterText empties its items when the
        /// text drops below four characters.
        /// </summary>
        private HSTM.OS.API.SearchResultDTO<HSTM.OS.API.InstitutionDTO> institutions;
        private InstitutionType selectedInstitution;

        public SelectSimManagerSelectInstitutionViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            if (filterTextTimer == null)
            {
                filterTextTimer = new DispatcherTimer();
                // 750 ms: a query is sent only after the filter text has stayed unchanged this
                // long.
                filterTextTimer.Interval = new TimeSpan(0, 0, 0, 0, 750);
                filterTextTimer.Tick += filterTextTimer_Tick;
            }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Start only resets Log.IsError; the search itself is driven by FilterText and the
            // commands, not by this call.
            Log.IsError = false;
        }

        private void filterTextTimer_Tick(object sender, EventArgs e)
        {
            Profiler.Report("SimManagerFilter");
            // Stopping makes the timer fire once per pause; without it QueryInstitutions would run
            // again every 750 ms.
            filterTextTimer.Stop();

            QueryInstitutions();
        }

        public string InstitutionText
        {
            get { return SapsCommonResources.Translator.gettextTranslate("SelectInstitution_SearchForInstitution") + ":"; }
        }

        public string SelectedInstitutionText
        {
            get
            {
                return selectedInstitutionText;
            }
            set
            {
                if (selectedInstitutionText == value)
                {
                    return;
                }
                selectedInstitutionText = value;
                NotifyPropertyChanged(() => SelectedInstitutionText);
            }
        }

        public bool HasMessage
        {
            get { return !String.IsNullOrEmpty(SearchResultMessage); }
        }

        /// <summary>
        /// Auto-property with no change notification of its own. Callers set it before
        /// SearchResultMessage, whose setter raises the MessageTextColor notification that makes
        /// the new type visible.
        /// </summary>
        public MessageTypeEnum MessageType { get; set; }

        public Brush MessageTextColor
        {
            get
            {
                // Error shows red, Info shows blue, and anything else, including None, shows
                // black.
                if (MessageType == MessageTypeEnum.Error)
                    return Brushes.Red;

                if (MessageType == MessageTypeEnum.Info)
                    return Brushes.Blue;

                return Brushes.Black;
            }
        }

        public string SearchResultMessage
        {
            get
            {
                return searchResultError;
            }
            set
            {
                // An unchanged message raises no notifications, so changing MessageType alone
                // while the text stays the same does not refresh the color.
                if (searchResultError == value)
                {
                    return;
                }
                searchResultError = value;
                NotifyPropertyChanged(() => HasMessage);
                NotifyPropertyChanged(() => MessageTextColor);
                NotifyPropertyChanged(() => SearchResultMessage);
            }
        }

        public string FilterText
        { 
            get
            {
                return filterText;
            }
            set
            {
                if (filterText == value)
                {
                    return;
                }
                filterText = value;

	            // With four or more characters every change restarts the 750 ms wait, so typing
	            // "abcd" then "abcde" quickly sends one query, for "abcde". Shorter text cancels
	            // any pending query instead.
	            if (value.Length >= 4){
                    filterTextTimer.Stop();
                    filterTextTimer.Start();        
	            }
                else{
                    filterTextTimer.Stop();
                    // Shorter text also empties the items of the last stored result, if there is
                    // one.
                    if (institutions != null)
                    {                        
                        if (institutions.Items.Count > 0)
                        {
                            institutions.Items.Clear();
                        }
                    }                  
	            }                
                // Any edit clears the previous error or info message.
                SearchResultMessage = "";
                NotifyPropertyChanged(() => FilterText);
            }
        }

        protected virtual void GoBack()
        {
            Back();
        }

        protected virtual void GoNext()
        {
            // Choices are written to the Registry before the step navigates away.
            PersistChoices();
            SkipOnBack = true;
            Back();
            // Resetting through the setter takes the short-text branch: it stops the timer, so no
            // pending query fires after leaving, and it clears the stored result items.
            FilterText = "";
        }

        private void PersistChoices()
        {
            // Runs only when a selection has set SelectedInstitutionText, which the
            // SelectedInstitution setter keeps in step with the chosen item.
            if (SelectedInstitutionText != null)
            {          
                Registry.Institution = SelectedInstitution.InstitutionName;
                Registry.Organization = SelectedInstitution.OrganizationID.ToString();
            }
        }

        /// <summary>
	    /// All Institutions.                                      
	    /// </summary>
        public ObservableCollection<InstitutionType> InstitutionList { get { return institutionList; } }
        public ObservableCollection<InstitutionType> Filtered_InstitutionList { get { return filtered_InstitutionList; } }

        public InstitutionType SelectedInstitution
        {
            get { return selectedInstitution; }
            set
            {
                if (selectedInstitution == value)
                {
                    return;
                }
                selectedInstitution = value;

                // The shown text is InstitutionType.ToString: name "North College", state "TX" and
                // country "USA" give "North College, TX, USA". Clearing the selection clears the
                // text.
                if (selectedInstitution != null)
                    SelectedInstitutionText = SelectedInstitution.ToString();
                else
                    SelectedInstitutionText = null;

                NotifyPropertyChanged(() => SelectedInstitution);
            }
        }

        /// <summary>
        /// Dispatcher of the thread that last called QueryInstitutions. The single completion
        /// handler reads it when a result arrives, so UI updates go to the latest caller's
        /// dispatcher.
        /// </summary>
        private Dispatcher InstitutionCompletedDispatcher;

        /// <summary>
        /// Set together with attaching the handler below. Without it every query would add another
        /// handler, and each result would be processed once per extra handler.
        /// </summary>
        private bool institutionsHandlerAttached;

        public bool QueryInstitutions()
        {  
            try
            {
                // Captured on every call. This is normally the UI thread, since the
                // DispatcherTimer tick runs there.
                InstitutionCompletedDispatcher = Dispatcher.CurrentDispatcher;

                // The completion handler is attached once per instance and serves every later
                // query.
                if (!institutionsHandlerAttached)
                {
                institutionsHandlerAttached = true;
                SimManager.OnGetInstitutionsCompletedEventHandler += delegate(InstitutionEventArgs e)
                                                            {
                                                                // Error path: the message is shown as an Error and
                                                                // InstitutionList is left unchanged, because
                                                                // AddInstitution returns at once for a null
                                                                // institution.
                                                                if (e.Error != simmanager_lib.Response.ErrorType.NONE)
                                                                {
                                                                    InstitutionCompletedDispatcher.Invoke(new Action(() =>
                                                                    {
                                                                        MessageType = MessageTypeEnum.Error;
                                                                        SearchResultMessage = e.ErorMessage;
                                                                    }));

                                                                    AddInstitution(null, InstitutionCompletedDispatcher);
                                                                }
                                                                else
                                                                {
                                                                    // Success path: the result is kept so that
                                                                    // FilterText can clear its items later.
                                                                    institutions = e.result;
                                                                    if (institutions != null)
                                                                    {
                                                                        if (institutions.Items.Count > 0)
                                                                        {
                                                                            // The list and message are reset on the dispatcher
                                                                            // first; the items are then added one by one, each
                                                                            // through its own Invoke.
                                                                            InstitutionCompletedDispatcher.Invoke(new Action(() =>
                                                                            {
                                                                                institutionList.Clear();
                                                                                MessageType = MessageTypeEnum.None;
                                                                                SearchResultMessage = "";
                                                                            }));

                                                                            foreach (HSTM.OS.API.InstitutionDTO item in institutions.Items)
                                                                            {
                                                                                AddInstitution(item, InstitutionCompletedDispatcher);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The translation is looked up on the handler's
                                                                            // thread; only the collection and message updates
                                                                            // are marshaled to the dispatcher.
                                                                            string noInstitutionsFoundText =
                                                                                SapsCommonResources.Translator.
                                                                                    gettextTranslate(
                                                                                        "SelectInstitution_NoInstitutionsFound");

                                                                            InstitutionCompletedDispatcher.Invoke(new Action(() =>
                                                                            {
                                                                                institutionList.Clear();
                                                                                MessageType = MessageTypeEnum.Info;
                                                                                SearchResultMessage =
                                                                                    noInstitutionsFoundText;
                                                                            }));
                                                                        }
                                                                    }
                                                                }
                                                                // Raised after every result, whether it was an error
                                                                // or not.
                                                                NotifyPropertyChanged(() => InstitutionList);
                                                            };
                }

                // Returns as soon as the request is started; results come only through the handler
                // above.
                SimManager.GetInstitutionsAsync(filterText, 1, 10);
            }
            catch (Exception ex)
            {
                // Any exception while attaching the handler or starting the search is reported
                // with a translated message, and false is returned. True means only that the
                // request was started.
                string res =
                    SapsCommonResources.Translator.gettextTranslate(
                        "SelectInstitution_CannotRetrieveList");
                ClientWarningManager.get().reportException(ex, res);

                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds an InstitutionType from a DTO and keeps the DTO in Institution_obj. It wires the
        /// item's SelectEvent to this view model's SelectEvent, so clicking the item selects it. A
        /// null institution or dispatcher adds nothing.
        /// </summary>
        private void AddInstitution(HSTM.OS.API.InstitutionDTO institution, Dispatcher dispatcher)
        {
            if (institution == null || dispatcher == null)
                return;

            InstitutionType frminstitution = new InstitutionType();
            frminstitution.InstitutionName = institution.InstitutionName;
            // OrganizationId is stored as text; PersistChoices later writes it to
            // Registry.Organization.
            frminstitution.OrganizationID = institution.OrganizationId.ToString();
            frminstitution.Country = institution.CountryName;
            frminstitution.State = institution.StateAbbreviation;
            frminstitution.Institution_obj = institution;

            frminstitution.SelectEvent += SelectEvent;
            if (!institutionList.Contains(frminstitution))
            {
                // Add institution to list of institutions.
                if (dispatcher != null)
                {
                    // The add is marshaled through InstitutionCompletedDispatcher because
                    // InstitutionList is bound to the view and this code runs from the completion
                    // handler.
                    InstitutionCompletedDispatcher.Invoke(new Action(() =>
                    {
                        institutionList.Add(frminstitution);
                    }));
                }
                else
                {
                    institutionList.Add(frminstitution);
                }
            }
        }

        /// <summary>
        /// Target of every item's SelectEvent. It sets the selection, which updates
        /// SelectedInstitutionText; GoNext then persists the choice and leaves the step.
        /// </summary>
        private void SelectEvent(InstitutionType institution)
        {
            SelectedInstitution = institution;
            GoNext();
        }
    }
}
