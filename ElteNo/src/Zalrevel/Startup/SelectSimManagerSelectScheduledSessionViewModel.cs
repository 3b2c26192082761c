/*
 * Drives a wizard step that signs in to the scheduling service with credentials from Registry,
 * lists scheduled sessions filtered by checkboxes, and shows details for the session the user
 * picks. Start rebuilds the filters and calls UpdateFilterSelection, whose joined text goes into
 * SelectedFilterText; changing that text calls UpdateScheduledSessions, which fetches a token if
 * none is cached and sends an asynchronous query. The completion handler refills
 * ScheduledSessionList, and setting SelectedItem requests that session's details, which are added
 * to SessionDetails and written as XML under local application data. Clearing the selection
 * empties the details and deletes that file. Every change to the bound collections goes through
 * Application.Current.Dispatcher, since replies from the service may arrive on other threads.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using HSTM.OS.API;
using ElteNoPublic;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using NetDataLib;
using simmanager_lib;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Wizard step that signs in to the scheduling service and lists sessions filtered by the
    /// checked items. It also shows the selected session's details and saves them to a local file.
    /// </summary>
    class SelectSimManagerSelectScheduledSessionViewModel : WizardStep
    {
        /// <summary>
        /// Only the file name is kept here; GetSessionFullName combines it with the SimSW_temp
        /// folder under local application data to get the path that is written and deleted.
        /// </summary>
        private const string SessionDetailsFileName = "SessionDetails.xml";

        /// <summary>
        /// A new RelayCommand is built on every read; it captures nothing but this view model, so
        /// separate instances behave the same.
        /// </summary>
        public ICommand BackCommand
        {
            get { return new RelayCommand(o => GoBack()); }
        }

        public ICommand NextCommand
        {
            get { return new RelayCommand(o => GoNext()); }
        }

        /// <summary>
        /// Raised when a filter checkbox changes; it rebuilds the joined filter text, and a new
        /// query is sent only if that text differs from the current one.
        /// </summary>
        public ICommand SelectionChangedCommand
        {
            get { return new RelayCommand(o => UpdateFilterSelection()); }
        }

        protected virtual void GoBack()
        {
            Back();
        }

        /// <summary>
        /// Moves on without writing anything to Registry; the only record of the chosen session
        /// this step leaves is the XML file written when the session was selected.
        /// </summary>
        protected virtual void GoNext()
        {
            Next();
        }

    	/// <summary>
    	/// Uses an English fallback when the translation comes back null or empty.
    	/// </summary>
    	public string ScheduledClassesFromText
    	{
    		get
    		{
                // A non-empty translation gets ": " appended, e.g. "Scheduled classes from"
                // becomes "Scheduled classes from: ", matching the suffix the fallback already
                // carries.
                string res = SapsCommonResources.Translator.gettextTranslate("SimManager_ScheduledClassesFrom");
    			if (!String.IsNullOrEmpty(res))
                    return res + ": ";

    		    return "Scheduled classes from: ";
    		}
            
    	}

    	/// <summary>
    	/// This getter returns the institution field and has no setter, so its change notification
    	/// is raised from the Institution setter.
    	/// </summary>
    	public string ScheduledClassSessionsInstitutionText
    	{
            get { return institution;  }
            
    	}
    	

    	public string ShowScheduledClassSessionsText
    	{
            // The colon is appended before capitalizing, so an empty or null translation still
            // yields ":", which CapitalizeFirstLetter returns unchanged instead of throwing.
            get { return CapitalizeFirstLetter(SapsCommonResources.Translator.gettextTranslate("SimManager_ShowOnlyCheduledSessions") + ":"); }           
            
    	}
		
        /// <summary>
        /// These labels also act as filter keys: GetDeviceFiltering finds the Today and This device
        /// filters by comparing FilterItem.Name with these same strings, so every read must return
        /// the same text.
        /// </summary>
        public string ThisDeviceText
        {
            get { return CapitalizeFirstLetter(SapsCommonResources.Translator.gettextTranslate("SimManager_ThisDevice")); }
        }

        public string TodayText
        {
            get { return CapitalizeFirstLetter(SapsCommonResources.Translator.gettextTranslate("SimManager_today")); }
        }

    	public string ScheduledSessionsText
    	{
            get { return CapitalizeFirstLetter (SapsCommonResources.Translator.gettextTranslate("SimManager_ScheduledSessions") + ":"); }
            
    	}

        
    	public string SessionDetailsText
    	{
            get { return CapitalizeFirstLetter(SapsCommonResources.Translator.gettextTranslate("SimManager_SessionDetails") + ":"); }
    		
    	}

        /// <summary>
        /// Start resets this field directly to "" without notifying, so the "Today" text built
        /// right after it differs and the first query is always sent.
        /// </summary>
        private string selectedFilterText = "";
        /// <summary>
        /// Any change to the joined filter names triggers a new session query.
        /// </summary>
        public string SelectedFilterText
        {
            get { return selectedFilterText; }
            set
            {
                if (selectedFilterText == value)
                {
                    return;
                }
                selectedFilterText = value;
                // The query is only started here; GetScheduledSessionsAsync returns before results
                // arrive, and the list is refilled later by the completion handler.
                UpdateScheduledSessions();
                NotifyPropertyChanged(() => SelectedFilterText);
            }
        }

        private string username;
        public string Username
        {
            get { return username; }
            set
            {
                if (username == value)
                {
                    return;
                }
                username = value;
                NotifyPropertyChanged(() => Username);
            }
        }
       
        /// <summary>
        /// Plain auto-property with no change notification; Start loads it from Registry and it is
        /// passed to GetAccessToken and to every session query.
        /// </summary>
        public string Password { get; set; }
        
        private string institution;
        public string Institution
        {
            get { return institution; }
            set
            {
                if (institution == value)
                {
                    return;
                }
                institution = value;
                NotifyPropertyChanged(() => Institution); 
                // Both notifications are needed because ScheduledClassSessionsInstitutionText
                // reads the same field and cannot raise its own.
                NotifyPropertyChanged(() => ScheduledClassSessionsInstitutionText);
            }
        }

        public string Organization { get; set; }
        /// <summary>
        /// Cached token: null or empty makes UpdateScheduledSessions request a new one first, and
        /// Start sets it to null so each visit to the step signs in again.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Holds the three filters Start builds, in order: Today, This device and one labelled with
        /// the username.
        /// </summary>
        private ObservableCollection<FilterItem> filterItems = new ObservableCollection<FilterItem>();
        public ObservableCollection<FilterItem> FilterItems 
        {
            get { return filterItems; }
            set
            {
                if (filterItems == value)
                {
                    return;
                }
                filterItems = value;
                NotifyPropertyChanged(() => FilterItems);
            }
        }       

        private ScheduleType selectedItem;
        public ScheduleType SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (selectedItem == value)
                {
                    return;
                }
                selectedItem = value;

                // With no cached token UpdateSessionDetails throws InvalidToken before its try
                // block, so that exception leaves this setter and reaches whoever set
                // SelectedItem.
                if (selectedItem != null)
                    UpdateSessionDetails();
                else
                    ClearSessionDetails();

                NotifyPropertyChanged(() => SelectedItem);
            }
        }

        /// <summary>
        /// The setters exist, but both collections are created once in the constructor and changed
        /// in place through the application dispatcher.
        /// </summary>
        public ObservableCollection<ScheduleType> ScheduledSessionList { get; set; }
        public ObservableCollection<SessionDetailsType> SessionDetails { get; set; }

        /// <summary>
        /// Joins the names of checked filters with ", ", e.g. "Today, This device"; setting a
        /// different value re-queries.
        /// </summary>
        public void UpdateFilterSelection()
        {
            // Update selectedFilter so that it takes the value which matches the selected filters.
            string newSelectedFilter = "";

            // Filters are joined in list order, e.g. with Today and the user filter checked the
            // text becomes "Today, " followed by the username.
            foreach (FilterItem item in FilterItems)
            {
                if (item.IsSelected)
                {
                    if (newSelectedFilter.Length > 0)
                    {
                        newSelectedFilter += ", ";
                    }
                    newSelectedFilter += item.Name;
                }
            }

            // Unchanged text sends no query; the setter would also return early on an equal value,
            // so this check only skips the call.
            if (selectedFilterText != newSelectedFilter)
            {
                SelectedFilterText = newSelectedFilter;
            }
        }

        /// <summary>
        /// Chains to the other constructor with a null event hub service.
        /// </summary>
        public SelectSimManagerSelectScheduledSessionViewModel() : this(null)
        {
        }

        public SelectSimManagerSelectScheduledSessionViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            ScheduledSessionList = new ObservableCollection<ScheduleType>();
            SessionDetails = new ObservableCollection<SessionDetailsType>();
        }

        /// <summary>
        /// Reads credentials and the institution from Registry, then rebuilds the three filters
        /// with only Today checked.
        /// </summary>
        public override void Start(CancellationToken cancellationToken)
        {
            // These values come from Registry; the institution step stores Institution and
            // Organization there in PersistChoices before this step runs.
            Username = Registry.Username;
            Password = Registry.Password;
            Institution = Registry.Institution;
            Organization = Registry.Organization;
            AccessToken = null;
            // Setting the field rather than the property avoids a query now, while the old filter
            // list is still in place; the property setter would query if the previous text was not
            // empty.
            selectedFilterText = "";
            
            // Invoke blocks until the UI thread has run each action, so the clear and the three
            // adds finish in this order before the filter text is built below.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {                
                FilterItems.Clear();
            }));
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {                
                FilterItems.Add(new FilterItem() { Name = TodayText, IsSelected = true });
            }));

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {                           
                FilterItems.Add(new FilterItem() { Name = ThisDeviceText, IsSelected = false });
            }));

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {                
                // The user filter is labelled with the username.
                FilterItems.Add(new FilterItem() { Name = Username, IsSelected = false });
            }));            

            // Runs a first query, since the joined text becomes "Today" and differs from the
            // previous value.
            UpdateFilterSelection();          
        }

        /// <summary>
        /// Requests a token only when none is cached; if that fails, a warning is reported and no
        /// query is sent.
        /// </summary>
        public void UpdateScheduledSessions()
        {
            // A token from an earlier query is reused for every later filter change until Start
            // clears it.
            if (String.IsNullOrEmpty(AccessToken))
            {
                // RequestToken swallows service exceptions, so this report carries its own fixed
                // message whatever the service threw.
                if (!RequestToken())
                {
                    ClientWarningManager.get().reportException(new Exception("It is not possible to retrieve the list of scheduled sessions. Could be due to invalid credentials."),"Validation Error");
                    return;
                }
            }

            QueryScheduledSessions();
        }

        public bool RequestToken()
        {            
            try
            {
            // A null or empty return from the service counts as a failure just like an exception.
            AccessToken = SimManager.GetAccessToken(Username, Password, Organization);
            }
            catch (Exception)
            {
                AccessToken = null;
            }

            // Any exception from the service counts as a failed sign-in and leaves AccessToken
            // null.
            return !String.IsNullOrEmpty(AccessToken);
        }

        /// <summary>
        /// Upper-cases only the first character, e.g. "today" becomes "Today". It throws on an
        /// empty string.
        /// </summary>
        static string CapitalizeFirstLetter(string txt)
        {
            string retTxt = txt;
            // ToUpperInvariant ignores the current culture, so the result is the same whatever the
            // user's locale; only index 0 changes, e.g. "this device" becomes "This device".
            retTxt = retTxt[0].ToString().ToUpperInvariant() + retTxt.Substring(1);
            return retTxt;
        }

        /// <summary>
        /// Counts queries sent but not yet answered, changed only through Interlocked since replies
        /// arrive from the service. E.g. two quick filter changes raise it to 2; the first reply
        /// lowers it to 1 and is skipped, and the second lowers it to 0 and is shown.
        /// </summary>
        private int pendingScheduledSessionQueries;

        private void QueryScheduledSessions()
        {
            // Records whether the counter was raised, so a throw from GetScheduledSessionsAsync
            // lowers it again, while a throw before the increment leaves it alone.
            bool counted = false;
            try
            {
                // Retrieve filters:
                bool IsChecked_ThisDevice;
                bool IsChecked_Today;
                GetDeviceFiltering(out IsChecked_Today, out IsChecked_ThisDevice);

                // The handler is attached once and detaches itself when the last outstanding
                // query completes; results of earlier queries are skipped.
                SimManager.OnGetScheduledSessionsCompletedEventHandler -= SimManager_OnGetScheduledSessionsCompletedEventHandler;
                // Removing a delegate that is not attached does nothing, so this pair leaves
                // exactly one subscription whether or not an earlier query left it attached.
                SimManager.OnGetScheduledSessionsCompletedEventHandler += SimManager_OnGetScheduledSessionsCompletedEventHandler;
                Interlocked.Increment(ref pendingScheduledSessionQueries);
                counted = true;
                
                // Both the credentials and the access token just checked or fetched by
                // UpdateScheduledSessions are sent, together with the two filter flags.
                SimManager.GetScheduledSessionsAsync(Username, Password, Organization, AccessToken, IsChecked_ThisDevice, IsChecked_Today);               
            }
            catch (Exception ex)
            {
                if (counted)
                    Interlocked.Decrement(ref pendingScheduledSessionQueries);
                string res = SapsCommonResources.Translator.gettextTranslate("SimManager_ErrorRetrievingSchedule");
                ClientWarningManager.get().reportException(ex, res);
            }
        }

        /// <summary>
        /// Clears both the details and the session list on the UI thread before refilling.
        /// </summary>
        void SimManager_OnGetScheduledSessionsCompletedEventHandler(ScheduledSessionsEventArgs arg)
        {
            // Decrement returns the new count, so any reply that arrives while another query is
            // still pending is dropped; e.g. with three in flight, the first two replies return
            // here.
            if (Interlocked.Decrement(ref pendingScheduledSessionQueries) > 0)
                return;
            // Detached once no query is pending; the next QueryScheduledSessions attaches it
            // again.
            SimManager.OnGetScheduledSessionsCompletedEventHandler -= SimManager_OnGetScheduledSessionsCompletedEventHandler;
            
            // The details are cleared with the list, because the session list they came from is
            // being replaced.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                SessionDetails.Clear();
                ScheduledSessionList.Clear();
            }));
             
            SearchResultDTO<ClassSessionSearchResultDTO> sessions = arg.result;
            // A null result leaves both lists empty and raises no notification.
            if (sessions != null)
            {
                foreach (ClassSessionSearchResultDTO session in sessions.Items)
                {
                    // Each result is copied into a new ScheduleType on this thread; only the Add
                    // below runs on the dispatcher.
                    ScheduleType schedule_item = new ScheduleType()
                    {
                        StartDate = session.StartDate,
                        EndDate = session.EndDate,
                        CourseName = session.CourseName,
                        ClassName = session.ClassName,
                        SessionID = session.SessionId,
                    };
                    
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        ScheduledSessionList.Add(schedule_item);
                    }));
                }

                // Raised on the reply thread after all items have been added through the
                // dispatcher.
                NotifyPropertyChanged(() => ScheduledSessionList);
            }
        }

        /// <summary>
        /// Matches filters by their translated labels; the username filter is not passed to the
        /// query.
        /// </summary>
        private void GetDeviceFiltering(out bool IsChecked_Today, out bool IsChecked_ThisDevice)
        {
            IsChecked_Today = false;
            IsChecked_ThisDevice = false;
            
            foreach (FilterItem item in FilterItems)
            {
                // Items whose names match neither label, such as the username filter, are skipped;
                // if no item matches a label, that flag stays false.
                if (item.Name == TodayText)
                {
                    IsChecked_Today = item.IsSelected;
                }

                if (item.Name == ThisDeviceText)
                {
                    IsChecked_ThisDevice = item.IsSelected;
                }
            }
        }

        /// <summary>
        /// The file lives in "SimSW_temp" under the user's local application data folder.
        /// </summary>
        private string GetSessionFullName()
        {
            // SpecialFolderOption.Create makes the local application data folder if it is missing;
            // the SimSW_temp subfolder is created later by SaveSessionDetails.
            string appData = Environment.GetFolderPath((Environment.SpecialFolder.LocalApplicationData), Environment.SpecialFolderOption.Create);
            // The separator is written as a backslash, so the path follows Windows conventions.
            string root = appData + "\\SimSW_temp";
    
            return Path.Combine(root, SessionDetailsFileName);
        }

        /// <summary>
        /// This function cleans the SessionDetails file and list
        /// Called when there is no SessionDetails to be shown
        /// </summary>
        private void ClearSessionDetails()
        {
            string fullname = GetSessionFullName();

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                SessionDetails.Clear();
            }));

            // A failed delete is only reported; the old file then stays, and SaveSessionDetails
            // will not replace it because it writes only when no file exists.
            if (File.Exists(fullname))
            {
                try
                {
                    File.Delete(fullname);
                }
                catch (Exception ex)
                {
                    ClientWarningManager.get().reportException(ex, "Cannot delete old file");
                }
            }
        }

        /// <summary>
        /// Writes the session as XML only when no file exists yet, which relies on
        /// ClearSessionDetails having run first.
        /// </summary>
        private void SaveSessionDetails(ClassSessionDTO session)
        {
            string fullname = GetSessionFullName();
            string folder = Path.GetDirectoryName(fullname);

            // Update Session file
            if (session != null)
            {
                if (!File.Exists(fullname))
                {
                    if (!Directory.Exists(folder))
                    {
                        // CreateDirectory also creates any missing parent folders in the path.
                        Directory.CreateDirectory(folder);
                    }

                    try
                    {
                        // XmlSerializer writes the public read/write properties and public fields
                        // of ClassSessionDTO as XML elements.
                        var serializer = new XmlSerializer(typeof(ClassSessionDTO));
                        // The using block disposes the writer even when Serialize throws.
                        using (StreamWriter reader = new StreamWriter(fullname))
                        {
                            serializer.Serialize(reader, session);
                            // The using block disposes the writer again after this Close; closing
                            // a StreamWriter twice has no further effect.
                            reader.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        ClientWarningManager.get().reportException(ex, "Cannot save SessionDetails");
                    }
                }
            }
        }

        /// <summary>
        /// Holds the details handler currently attached, so the next selection can remove it before
        /// attaching its own.
        /// </summary>
        private SimManager.GetSessionEventHandler sessionCompletedHandler;
        /// <summary>
        /// Update Session Details table based on selected Scenario
        /// Also, if there are no schedules matching the filtering, this function clears the file containing the old session details
        /// </summary>
        private void UpdateSessionDetails()
        {
            // Valid access token ?
            if (string.IsNullOrEmpty(AccessToken))
                throw new Response.InvalidToken();

            // Clears the details and the file first, so a new session can be written to the file.
            ClearSessionDetails();

            try
            {
                // Keeps only one details handler attached, so earlier selections don't add
                // duplicate rows.
                if (sessionCompletedHandler != null)
                {
                    SimManager.OnGetSessionCompletedEventHandler -= sessionCompletedHandler;
                }

                // The id is copied into a local, so the handler compares replies against the
                // session asked for, not against whatever SelectedItem holds when the reply
                // arrives.
                Guid requestedSessionId = SelectedItem.SessionID;
                sessionCompletedHandler = delegate(SessionEventArgs e)
                                              {
                                                  ClassSessionDTO session = e.result;
                                                  // Null results and replies for other sessions are
                                                  // ignored, e.g. a late reply for a previous
                                                  // selection reaches this newer handler and fails the
                                                  // id check.
                                                  if (session != null && session.SessionId == requestedSessionId)
                                                  {
                                                      // The auto-generated properties are there only to avoid partially initalized objects in SessionDetailsType
                                                      string author = session.Author;
                                                      string authorbio = session.AuthorBio;
                                                      string classname = session.ClassName;
                                                      string classnotes = session.ClassNotes;

                                                      string coursedescription = session.CourseDescription;
                                                      Guid courseid = session.CourseId;
                                                      string coursename = session.CourseName;
                                                      string coursetype = session.CourseType;

                                                      int courseversion = session.CourseVersion;
                                                      string developmentstatus = session.DevelopmentStatus;
                                                      string formatdescription = session.FormatDescription;
                                                      string keywords = session.Keywords;

                                                      string learningobjectives = session.LearningObjectives;

                                                      Guid organizationnodeid = session.OrganizationNodeId;
                                                      string outline = session.Outline;

                                                      // Only the list reference is copied, so the new
                                                      // details row and the DTO share the same list.
                                                      System.Collections.Generic.List<string> resources = session.Resources;

                                                      Guid sessionid = session.SessionId;

                                                      // The file is written on the completion thread,
                                                      // before the UI list is updated.
                                                      SaveSessionDetails(session);

                                                      // Invoke blocks this thread until the row is added,
                                                      // so the notification below follows the Add.
                                                      Application.Current.Dispatcher.Invoke(new Action(() =>
                                                          {
                                                              SessionDetails.Add(new SessionDetailsType()
                                                                                     {
                                                                                         Author = author,
                                                                                         AuthorBio = authorbio,
                                                                                         ClassName = classname,
                                                                                         ClassNotes = classnotes,
                                                                                         CourseDescription = coursedescription,
                                                                                         CourseId = courseid,
                                                                                         CourseName = coursename,
                                                                                         CourseType = coursetype,
                                                                                         CourseVersion = courseversion,
                                                                                         DevelopmentStatus =
                                                                                             developmentstatus,
                                                                                         FormatDescription =
                                                                                             formatdescription,
                                                                                         Keywords = keywords,
                                                                                         LearningObjectives =
                                                                                             learningobjectives,
                                                                                         OrganizationNodeId =
                                                                                             organizationnodeid,
                                                                                         Outline = outline,
                                                                                         Resources = resources,
                                                                                         SessionId = sessionid
                                                                                     });

                                                          }));

                                                      // Raised on the reply thread, outside the
                                                      // dispatcher.
                                                      NotifyPropertyChanged(() => SessionDetails);
                                                  }
                                              };

                // Attached before the request is sent, so the reply always finds a handler
                // listening.
                SimManager.OnGetSessionCompletedEventHandler += sessionCompletedHandler;

                // Reads the selection when the request is sent; a later selection change replaces
                // the handler.
                SimManager.GetSessionAsync(SelectedItem.SessionID);
            }
            catch (Exception ex)
            {
                string res = SapsCommonResources.Translator.gettextTranslate("SimManager_ErrorGettingSessionDetails");
                ClientWarningManager.get().reportException(ex, res);
            }
        }        
    }

    /// <summary>
    /// Name is both the checkbox label and the key GetDeviceFiltering matches on; ToString returns
    /// it for display.
    /// </summary>
    public class FilterItem
    {
        public bool IsSelected { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ScheduleType
    {
        public DateTime StartDate;
        public string StartDateStr
        {
            // Date-only text in the form "yyyy-MM-dd", e.g. "2020-03-05", with no time part.
            get { return StartDate.ToString("yyyy-MM-dd"); }            
        }
        public DateTime EndDate {get;set;}
        public string EndDateStr
        {
            // Same date-only format as StartDateStr, so any time of day is dropped.
            get { return EndDate.ToString("yyyy-MM-dd"); } 
        }
        public string CourseName { get; set; }
        public string ClassName { get; set; }
        public Guid SessionID { get; set; }

        public override string ToString()
        {
            // Course then class, e.g. "Anatomy, Group A"; a null part becomes empty text in the
            // concatenation.
            return CourseName + ", " + ClassName;
        }
    }

    /// <summary>
    /// Holds a copy of the session fields shown in the details list; the handler in
    /// UpdateSessionDetails builds one row per reply for the selected session.
    /// </summary>
    public class SessionDetailsType
    {
        public string Author { get; set; }
        public string AuthorBio { get; set; }
        public string ClassName { get; set; }
        public string ClassNotes { get; set; }

        public string CourseDescription { get; set; }
        public Guid CourseId { get; set; }
        public string CourseName { get; set; }
        public string CourseType { get; set; }

        public int CourseVersion { get; set; }
        public string DevelopmentStatus { get; set; }
        public string FormatDescription { get; set; }
        public string Keywords { get; set; }

        public string LearningObjectives { get; set; }

        public Guid OrganizationNodeId { get; set; }
        public string Outline { get; set; }

        public System.Collections.Generic.List<string> Resources { get; set; }

        public Guid SessionId { get; set; }

        public override string ToString()
        {
            // Class in parentheses after the course, e.g. "Anatomy (Group A)"; null parts become
            // empty text.
            return CourseName + " (" + ClassName + ")";
        }
    }
}
