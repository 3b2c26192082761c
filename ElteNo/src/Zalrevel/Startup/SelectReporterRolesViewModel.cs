/*
 * Lets the user choose reporter roles from a checkbox list in a wizard step. Roles come from a
 * server mirror string parameter that holds reporter role XML; when that parameter could not be
 * created, they come from the scenario file's info instead. Each role becomes a CheckedItem,
 * checked when its id appears in the saved semicolon-separated setting. The view model is a
 * process-wide singleton created by Get on the first call that supplies a service. CheckedItem
 * reports checkbox changes through a static back-reference that the constructor sets. Apply saves
 * the checked ids and advances; Stop with ExitWizard detaches the parameter listener and shows the
 * main window.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;
using LiquidTechnologies.Runtime;
using Lleap.EventHub.Handler.Services;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using NetClientLib;
using NetParamLibCS;
using Zalrevel.ScenarioFileLib;
using ElteNo.Properties;

namespace Zalrevel.Startup
{
    public class CheckedItem
    {
        /// <summary>
        /// One static reference shared by all items; the view model constructor sets it to the
        /// single instance.
        /// </summary>
        public static SelectReporterRolesViewModel parent;
        public string Title { get; set; }
        public object Value { get; set; }

        private bool isChecked;
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                // Only a real change notifies the parent. The constructor's initial true also
                // notifies, but an initial false matches the default and does not.
                if(value != isChecked)
                {
                    isChecked = value;
                    if(parent != null)
                    {
                        parent.CheckedChanged();
                    }
                }
            }
        }

        public CheckedItem(string aTitle, object aValue, bool aIsChecked)
        {
            Title = aTitle;
            Value = aValue;
            // Assigned through the property, not the field, so that an item created checked
            // updates the parent's HasCheckedItems.
            IsChecked = aIsChecked;
        }
    }

    public class SelectReporterRolesViewModel : WizardStep
    {
        private SelectReporterRolesViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            CanClose = false;
            // Set before ReadScenarioInfo creates items, so items created checked can notify this
            // instance.
            CheckedItem.parent = this;
            SetupParameters();
            ReadScenarioInfo();
        }

        private static SelectReporterRolesViewModel instance = null;
        /// <summary>
        /// The service is required only when the instance is created; later calls ignore it.
        /// Passing setIsRunning marks the step running and rereads the roles.
        /// </summary>
        public static SelectReporterRolesViewModel Get(LleapEventHubHandlerService lleapEventHubHandlerService = null, bool setIsRunning = false)
        {
            if (instance == null && lleapEventHubHandlerService == null)
            {
                throw new System.Exception("You need to provide a LleapEventHubHandlerService object on first call");
            }

            if (instance == null)
            {
                instance = new SelectReporterRolesViewModel(lleapEventHubHandlerService);
            }

            if (setIsRunning)
            {
                instance.isRunning = true;
                instance.ReadScenarioInfo();
            }

            return instance;
        }

        /// <summary>
        /// Computed once when the type is initialised and shared by every parameter created here.
        /// </summary>
        private static string ParameterListName = SessionManager.GetApplicationParameterListName("CL");

        private ScenarioInfo ScenarioInfo;

        private List<ReporterRoleType> availableRoles = new List<ReporterRoleType>();
        public bool HasReporterRoles()
        {
            // A value of "-" means the roles have not arrived yet.
            if(availableReporterRolesDoc != null && availableReporterRolesDoc.paramValue == "-")
            {
                // Off the UI thread, the call polls every 200 ms with no time limit until the
                // value changes. On the UI thread, or when there is no Application, it logs and
                // returns false rather than block.
                if(Application.Current != null && !Application.Current.Dispatcher.CheckAccess())
                {
                    do
                    {
                        Thread.Sleep(200);
                    } while(availableReporterRolesDoc.paramValue == "-");
                }
                else
                {
                    Log.Info("ERROR!! HasReporterRoles called on GUI thread when data not available!");
                    Log.Info(System.Environment.StackTrace);
                    return false;
                }
            }

            // Locked because onReporterRolesChanged clears and refills this list under the same
            // lock.
            lock (availableRoles)
            {
                return availableRoles.Count > 0;
            }
        }

        private bool shouldSkipConfigAfterwards = false;
        public bool ShouldSkipConfigAfterwards
        {
            get
            {
                return shouldSkipConfigAfterwards;
            }
            set
            {
                shouldSkipConfigAfterwards = value;
            }
        }

        public bool RunAsInstructor()
        {
            return true;
        }

        private List<CheckedItem> _items = new List<CheckedItem>();
        public List<CheckedItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        public void CheckedChanged()
        {
            // Raises the change for HasCheckedItems so that bindings on it are evaluated again
            // after any checkbox toggles.
            NotifyPropertyChanged(() => HasCheckedItems);
        }
        public bool HasCheckedItems
        {
            get
            {
                foreach (CheckedItem item in _items)
                {
                    if (item.IsChecked)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        private bool isRunning = false;
        public bool IsRunning
        {
            get
            {
                return isRunning;
            }
        }

        public List<uint> CheckedReporterRoleIds()
        {
            List<uint> retval = new List<uint>();
            foreach (CheckedItem item in _items)
            {
                if (item.IsChecked)
                {
                    // Every item's Value is the ReporterRoleType that ReadScenarioInfo stored with
                    // it.
                    ReporterRoleType r = item.Value as ReporterRoleType;
                    retval.Add(r.Id);
                }
            }
            return retval;
        }

        public bool AnyCheckedReporterRoleIsInstructor()
        {
            foreach (CheckedItem item in _items)
            {
                if (item.IsChecked && (item.Value as ReporterRoleType).IsInstructorRole)
                {
                    return true;
                }
            }
            return false;
        }

        private ParameterDocValue<string> availableReporterRolesDoc;
        public void SetupParameters()
        {
            try
            {
                ParameterMaker pm = ParameterMaker.sGet();

                // Any failure here leaves the parameter null, and ReadScenarioInfo then falls back
                // to reading the scenario file.
                availableReporterRolesDoc = (ParameterDocValue<string>)pm.createServerMirrorParameter(ParameterListName, "AvailableReporterRoles", ParameterType.String);
                availableReporterRolesDoc.AddValueListener(onReporterRolesChanged);
            }
            catch (Exception)
            {
            }
        }

        public void PrepareForNewSession()
        {
        }

        private void onReporterRolesChanged(object sender, EventArgs args)
        {
            // Both lists are cleared first, so the "-" and empty cases leave no roles.
            lock (availableRoles)
            {
                availableRoles.Clear();
                _items.Clear();

                if (availableReporterRolesDoc.paramValue == "-")
                {
                    // "-" marks the session as still waiting for roles. An empty value means there
                    // are none, so roles already used are cleared. Anything else is parsed as role
                    // XML.
                    SessionManager.get().IsWaitingForReporterRoles = true;
                }
                else if(availableReporterRolesDoc.paramValue == "")
                {
                    SessionManager.get().ClearReporterRolesUsed();
                }
                else
                {
                    ReadScenarioInfo();
                }
            }
        }

        public void MainWindowShown()
        {
            if (isRunning && WizardWindow != null)
            {
                // Runs on a pool thread so the 3 second wait does not block the caller. The window
                // itself is touched only through the dispatcher.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    Thread.Sleep(3 * 1000); // sleep 3 seconds to wait until main window decides to show
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Topmost is set and then cleared around Show, so the window comes to the
                        // front without staying above other windows.
                        WizardWindow.Topmost = true;
                        WizardWindow.Show();
                        WizardWindow.Topmost = false;
                    });
                });
            }
        }
        private void ReadScenarioInfo()
        {
            availableRoles.Clear();
            _items.Clear();

            SerializationContext context = new SerializationContext();
            context.IgnoreUnknownAttributes = true;
            context.IgnoreUnknownElements = true;

            ReporterRolesType rrt = null;
            // With no parameter and no scenario path, ScenarioInfo becomes null and the method
            // returns without changing the waiting flag.
            if (availableReporterRolesDoc == null)
            {
                //If there is no ParameterDoc we have to read the scenario file
                string fileName = SessionManager.get().ScenarioFilePath;
                if (string.IsNullOrEmpty(fileName))
                {
                    ScenarioInfo = null;
                    return;
                }

                byte[] scenarioInfoBuffer = SapsCommonResources.SessionResources.GetScenarioInfo(fileName);
                ScenarioInfo = (ScenarioInfo)Zalrevel.ScenarioFile.ClassFactory.FromXml(scenarioInfoBuffer, context);

                if (ScenarioInfo.ReporterRoles == null)
                {
                    return;
                }
                rrt = ScenarioInfo.ReporterRoles;
            }
            else if (availableReporterRolesDoc.paramValue.Length > 0)
            {
                try
                {
                    rrt = new ReporterRolesType();
                    rrt.FromXml(availableReporterRolesDoc.paramValue, context);
                }
                catch (Exception)
                {
                    // Bad XML is treated the same as having no roles.
                    rrt = null;
                }
            }

            if (rrt == null)
            {
                // Reached when the parameter is empty or its XML failed to parse, so the session
                // stops waiting.
                SessionManager.get().IsWaitingForReporterRoles = false;
                return;
            }

            // Ids are compared as strings against each role's Id, so an empty slot in the setting
            // never matches a role.
            string[] selectedRoleIds = ElteNoSettings.Default.SelectedReporterRoles.Split(';');

            foreach (ReporterRoleType role in rrt.ReporterRoleCol)
            {
                availableRoles.Add(role);
                bool isChecked = false;
                string roleIdStr = role.Id.ToString();
                foreach (string selectedId in selectedRoleIds)
                {
                    if (selectedId == roleIdStr)
                    {
                        isChecked = true;
                        break;
                    }
                }
                _items.Add(new CheckedItem(role.Name.PrimitiveValue, role, isChecked));
            }
        }

        private void Apply()
        {
            string selected = "";
            for (int i = 0; i < _items.Count; i++)
            {
                if (_items[i].IsChecked)
                {
                    selected += (_items[i].Value as ReporterRoleType).Id.ToString();
                }
                // A separator follows every item except the last, checked or not, so unchecked
                // roles leave empty slots. Example: ids 1, 2 and 3 with 1 and 3 checked give
                // "1;;3"; with only 2 checked the result is ";2;".
                if (i < _items.Count - 1)
                {
                    selected += ";";
                }
            }

            ElteNoSettings.Default.SelectedReporterRoles = selected;
            ElteNoSettings.Default.Save();

            // Clears this flag on the base wizard class before moving on.
            InterruptibleTaskViewModel.DetectedSessionStartedByOtherIA = false;

            this.Next();
        }

        public ICommand ApplyCommand
        {
            get { return new RelayCommand(o => { Apply(); }); }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            // Off the UI thread this can block while the roles parameter is still "-"; on the UI
            // thread it yields false in that case.
            isRunning = HasReporterRoles();

            IsReadyForNext = true;
        }

        public override void Stop(StopMethod method)
        {
            if (method == StopMethod.ExitWizard)
            {
                // The null-conditional covers the case where SetupParameters failed and the
                // parameter was never created.
                availableReporterRolesDoc?.RemoveValueListener(onReporterRolesChanged);
                availableReporterRolesDoc = null;
                Application.Current.MainWindow.Show();
            }

            isRunning = false;
            base.Stop(method);
        }

        private void PerformBack()
        {
            // Cleared before going back so MainWindowShown no longer reopens the wizard window.
            isRunning = false;
            Back();
        }

        public ICommand BackCommand
        {
            get
            {
                return new RelayCommand(o => { PerformBack(); });
            }
        }
    }
}
