/*
 * Lets the user pick a scenario or physiological patient case, then starts it. Start calls
 * SelectScenario, which shows the selection window on the UI thread, blocks until the window
 * closes, and passes the chosen item to TryLoadScenarioOrPhysiologicalPatientCase. That method
 * routes to the patient-case loader or the scenario-file loader. The scenario path may copy a long
 * path to a temp file, resolve a shortcut, match EcoHub scenarios, check licenses and convert
 * other formats before starting through TryStartLicensedScenario. Several failure paths call
 * SelectScenario again, so the window reopens. The window is kept in a static field that
 * CloseFormIfAny and the later load steps read.
 */
using IWshRuntimeLibrary;
using ElteNo;
using ElteNo.Properties;
using ElteNo.Startup;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using ElteNoWPF.LoginManagers;
using LLEAP.ScenarioCloud;
using LLEAP.ScenarioCloud.API_Dataformat;
using LLEAPClientServerUtil;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetRpcLib;
using Simbox.Client;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using UnifiedTools_CS;
using ObsaVex;
using System.Windows;
using Resources = ElteNo.Properties.Resources;

namespace Zalrevel.Startup
{
    /// <summary>
    /// A wizard step whose Result is true only when a scenario or patient case was started.
    /// </summary>
    class StartSessionViewModel : InterruptibleTaskViewModel
    {
        /// <summary>
        /// Compared against the lowercased load path, so a shortcut extension in any letter case is
        /// resolved.
        /// </summary>
        private const string LINK_EXTENSION = ".lnk";

        public bool ShowSpinner
        {
            get { return showSpinner; }
            // Raises change notification on every set, even when the value does not change.
            set { showSpinner = value; NotifyPropertyChanged("ShowSpinner"); }
        }

        /// <summary>
        /// Can be called from any thread because the close runs on the UI thread. Errors from the
        /// close or from the dispatch are only logged. The shared static reference is cleared, so
        /// later calls find no window.
        /// </summary>
        public static void CloseFormIfAny()
        {
            try
            {
                Tools.RunOnUIThread(() =>
                {
                    try
                    {
                        selectScenarioFileWindow?.Close();
                        selectScenarioFileWindow = null;
                    }
                    catch (Exception ex)
                    {
                        Log.Info($"Error in CloseFormIfAny: {ex}");
                    }
                });
            }
            catch (Exception ex)
            {
                Log.Info($"Error in CloseFormIfAny:2: {ex}");
            }
        }
        private string details;
        public string Details
        {
            get => details;
            set
            {
                // Setting an equal value raises no notification.
                if (details == value) return;
                details = value;
                NotifyPropertyChanged(() => Details);
            }
        }
        public bool Result { get; private set; }
        /// <summary>
        /// In this mode, the user is only allowed to start a scenario
        /// </summary>
        public bool IsEcoHubMode => ecoHubMode;

        /// <summary>
        /// Passed to SelectScenario as isScenarioMode, so the mode of the latest session decides
        /// how the window opens.
        /// </summary>
        public bool AutoMode
        {
            get { return State.LatestSessionWasAuto; }
        }
        private StartupState State { get; set; }
        /// <summary>
        /// Starts true so the spinner shows until SelectScenario hides it while the window is open.
        /// </summary>
        private bool showSpinner = true;

        /// <summary>
        /// Used only to read shortcut targets in TryCopyToTempPathIfNeeded.
        /// </summary>
        private readonly IWshShell wsh = new WshShell();
        private readonly bool ecoHubMode;
        private readonly object owner;
        /// <summary>
        /// Static, so every instance and CloseFormIfAny share the last window created. The load
        /// steps read ForcedConverterPath and SelectedItem from it after the window closes.
        /// </summary>
        private static ISelectScenarioFileWindow selectScenarioFileWindow;

        /// <summary>
        /// owner must be a Window, because SelectScenario casts it when creating the selection
        /// window.
        /// </summary>
        public StartSessionViewModel(object owner, StartupState state, LleapEventHubHandlerService lleapEventHubHandlerService, bool ecoHubMode = false) : base(lleapEventHubHandlerService)
        {
            this.owner = owner;
            State = state;

            // The step does not advance by itself; Start sets ContinueImmediately once selection
            // finishes.
            ContinueImmediately = false;
            SkipOnBack = true;
            this.ecoHubMode = ecoHubMode;
        }

        /// <summary>
        /// The ref arguments are outputs filled by the load methods. simulating becomes true only
        /// when something started, and the patient flag and user action file come from the chosen
        /// item.
        /// </summary>
        private bool SelectScenario(bool isScenarioMode, bool isEcohubMode, ref bool simulating,
            ref bool isAutoModePatientSelected, ref string userActionFile)
        {
            // Checked before the window opens, so with debug data no selection is possible.
            if (ScenarioCloudManager.Get().IsUsingForbiddenDebugData)
            {
                ShowMessageBox("You are using debug settings for SimStore 2020, and are therefore not allowed to run this scenario");
                return false;
            }

            // The forced list is replaced on every call. In ecohub mode it takes the EcoHub paths,
            // otherwise the cloud list or an empty list, so a list from an earlier call never
            // carries over.
            if (isEcohubMode)
            {
                CustomScenarioFilter.ForcedScenarios = EcoHubConfiguration.Get().ScenarioPaths;
            }
            else
            {
                if (ScenarioCloudManager.Get().GetForcedScenarioFiles().Count > 0)
                {
                    CustomScenarioFilter.ForcedScenarios = ScenarioCloudManager.Get().GetForcedScenarioFiles();
                }
                else
                {
                    CustomScenarioFilter.ForcedScenarios = new List<string>();
                }
            }

            // Set by WindowClosed, or by the catch below if constructing or showing the window
            // throws.
            var waitEvent = new AutoResetEvent(false);
            var windowFailed = false;
            // The window is shown non-modally on the UI thread while this thread waits on
            // waitEvent below.
            Tools.RunOnUIThread(() =>
            {
                // The spinner is hidden and the title changed while the user chooses.
                ShowSpinner = false;
                Title = Resources.TitleWaitingForTaskSelection;
                try
                {
                    // Stored in the shared static field, which later steps read after the window
                    // closes.
                    SetSelectedScenarioFileWindow(new SelectScenarioFileWindow((Window)owner, isScenarioMode,
                        isEcohubMode,
                        _lleapEventHubHandlerService
                    ));
                    // Express start auto-selects once; clearing the flag keeps a reopened window
                    // from auto-selecting again.
                    if (State.DoExpressStart)
                    {
                        selectScenarioFileWindow.SetAutoSelection(true);
                        State.DoExpressStart = false;
                    }
                    selectScenarioFileWindow.WindowClosed += () =>
                    {
                        waitEvent.Set();
                    };
                    selectScenarioFileWindow.Show();
                }
                catch (Exception ex)
                {
                    // A failure to build or show the window ends selection with false instead of
                    // leaving this thread waiting.
                    Log.Info($"Exception caught when selecting task: {ex}");
                    windowFailed = true;
                    waitEvent.Set();
                }
            });
            // Blocks until the window closes or its creation fails.
            waitEvent.WaitOne();
            if (windowFailed)
            {
                return false;
            }

            ScenarioFileItem selectedFile = null;
            // SelectedItem is read on the UI thread after the close. It is null when nothing was
            // chosen, and the next method then returns false.
            Tools.RunOnUIThread(() =>
            {
                Title = Resources.TitleLoading;
                ShowSpinner = true;
                selectedFile = selectScenarioFileWindow.SelectedItem;
            });

            return TryLoadScenarioOrPhysiologicalPatientCase(selectedFile, isScenarioMode, isEcohubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
        }

        private static void SetSelectedScenarioFileWindow(ISelectScenarioFileWindow window)
        {
            selectScenarioFileWindow = window;
        }

        private bool TryLoadScenarioOrPhysiologicalPatientCase(ScenarioFileItem selectedFile, bool isScenarioMode, bool isEcohubMode, ref bool simulating, ref bool isAutoModePatientSelected, ref string userActionFile)
        {
            if (selectedFile is null)
            {
                return false;
            }

            // An item that cannot be started ends selection with false rather than reopening the
            // window.
            if (!selectedFile.CanBeStarted)
            {
                return false;
            }

            // Set before branching, so for a scenario file the patient flag is false and
            // userActionFile is null.
            isAutoModePatientSelected = selectedFile.IsPhysicalPatientCase;
            userActionFile = selectedFile.PhysicalPatientCase?.useractionFileName;

            if (selectedFile.IsPhysicalPatientCase)
            {
                return TryLoadPhysiologicalPatientCase(selectedFile, isScenarioMode, isEcohubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
            }

            return TryLoadScenarioFile(selectedFile, isScenarioMode, isEcohubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
        }

        /// <summary>
        /// Paths longer than 250 characters or file names longer than 150 are copied to a temp
        /// file, for example a 260-character path becomes the temp name plus the original
        /// extension. Returns true only when such a copy is left at loadPath, and the caller then
        /// deletes it. A .lnk path is resolved to its shortcut target afterwards, and a temp copy
        /// of the shortcut is removed here.
        /// </summary>
        private bool TryCopyToTempPathIfNeeded(string selectedPath, out string loadPath)
        {
            var converted = false;
            loadPath = selectedPath;
            if (loadPath.Length > 250 || Path.GetFileName(loadPath).Length > 150)
            {
                var tempFile = Path.GetTempFileName() + Path.GetExtension(loadPath);
                WindowsLongFilenames.Copy(loadPath, tempFile);
                loadPath = tempFile;
                converted = true;
            }

            if (loadPath.ToLower().EndsWith(LINK_EXTENSION))
            {
                var linkPath = loadPath;
                loadPath = ((IWshShortcut)wsh.CreateShortcut(loadPath)).TargetPath;
                if (converted)
                {
                    File.Delete(linkPath);
                    converted = false;
                }
            }
            return converted;
        }

        /// <summary>
        /// In ecohub mode with scenarios, each scenario whose url file name matches the patient
        /// name through IsSameName becomes the current EcoHub scenario, so with several matches the
        /// last one wins. Outside ecohub mode the parameter is cleared; in ecohub mode with no
        /// scenarios nothing changes.
        /// </summary>
        private static void HandleEcoHubPhysiologicalPatientCases(bool isEcohubMode, PatientDescription patient)
        {
            if (isEcohubMode && EcoHubConfiguration.Get().Scenarios.scenarios.Count > 0)
            {
                foreach (var scenario in EcoHubConfiguration.Get().Scenarios.scenarios)
                {
                    var scenarioName = Path.GetFileNameWithoutExtension(scenario.url);
                    if (ScenarioList_ViewModel.IsSameName(patient.name, scenarioName))
                    {

                        EcoHubConfiguration.Get().Scenario = scenario;
                        EcoHubConfiguration.Get().EcoHubSerializedConfigurationParameterChanged();
                    }
                }
            }
            else
            {
                if (!isEcohubMode)
                {
                    EcoHubConfiguration.Get().ClearParameter();
                }
            }
        }


        /// <summary>
        /// Returns true only when the load path matches a scenario by name and that match passes
        /// every check below. Names are compared as localFilePath without extension, through
        /// IsSameName. A true result lets TryLoadScenarioFile skip the license check. Outside
        /// ecohub mode, or with no scenarios, the parameter is cleared and false returned.
        /// </summary>
        private static bool HandleEcoHubScenarios(bool isEcohubMode, string loadPath)
        {
            if (isEcohubMode && EcoHubConfiguration.Get().Scenarios.scenarios.Count > 0)
            {
                var updatedEcohub = false;
                foreach (SimulationCourseScenario scenario in EcoHubConfiguration.Get().Scenarios.scenarios)
                {
                    var scenarioName = Path.GetFileNameWithoutExtension(scenario.localFilePath);
                    if (ScenarioList_ViewModel.IsSameName(Path.GetFileNameWithoutExtension(loadPath), scenarioName ))
                    {
                        EcoHubConfiguration.Get().Scenario = scenario;
                        EcoHubConfiguration.Get().EcoHubSerializedConfigurationParameterChanged();

                        // Each match restarts the result from its own url, so with several
                        // matching scenarios only the last one counts. A url containing "file:"
                        // fails, and so does a wrong MD5.
                        updatedEcohub = !scenario.url.ToLower().Contains("file:");
                        updatedEcohub &= IsScenarioMD5Valid(scenario);

                        if (EcoHubConfiguration.Get().ScenarioRoot.ToLower().Contains("file://"))
                            updatedEcohub = false;

                        if (!EcoHubConfiguration.Get().ScenarioRoot.ToLower().Contains("contentservice.net"))
                            updatedEcohub = false;

                        if (!EcoHubConfiguration.Get().ScenariosURL.ToLower().Contains("contentservice.net"))
                            updatedEcohub = false;
                    }
                }
                return updatedEcohub;
            }
            else
            {
                EcoHubConfiguration.Get().ClearParameter();
            }
            return false;
        }

        /// <summary>
        /// A scenario with no md5 counts as valid. Otherwise the local file is hashed and compared
        /// as hex, ignoring case, dashes and outer spaces, so "AB-CD" equals "abcd". File.OpenRead
        /// throws when localFilePath is missing, and the exception reaches the caller.
        /// </summary>
        private static bool IsScenarioMD5Valid(SimulationCourseScenario scenario)
        {
            if (scenario.md5 == null)
            {
                return true;
            }

            // now and now2 only time the hash for the console line below.
            DateTime now = DateTime.Now;
            string md5Local = "";
            using (var md5 = MD5.Create())
            {
                using (var stream = File.OpenRead(scenario.localFilePath))
                {
                    byte[] hash = md5.ComputeHash(stream);
                    var sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        sb.Append(hash[i].ToString("X2"));
                    }
                    md5Local = sb.ToString();
                }
            }
            DateTime now2 = DateTime.Now;
            Console.WriteLine("MD5 TIME: " + (now2 - now).TotalMilliseconds.ToString() + " ms");
            return scenario.md5.Replace("-","").ToLower().Trim().Equals(md5Local.ToLower().Replace("-", "").Trim());
        }

        /// <summary>
        /// The conversion dialog is modal, and any result but OK returns false with a null item.
        /// The item is built from the converted scenario on the UI thread; an exception there is
        /// logged and also gives false.
        /// </summary>
        private static bool TryConvertScenario(string loadPath, string forcedPath, out ScenarioFileItem convertedItem)
        {
            var converter = new WaitForConversionForm
            {
                Scenario = loadPath,
                ForcedPath = forcedPath
            };
            converter.ShowDialog();

            if (converter.DialogResult != System.Windows.Forms.DialogResult.OK){
                convertedItem = null;
                return false;
            }

            ScenarioFileItem threadResult = null;
            Tools.RunOnUIThread(() =>
            {
                try
                {
                    threadResult = ScenarioFileItem.FromScenarioOrTheme(converter.ConvertedScenario);
                }
                catch(Exception e)
                {
                    Log.Info($"Failed to select converted scenario: {e}");
                }
            });
            convertedItem = threadResult;
            return threadResult != null;
        }

        private bool TryLoadScenarioFile(ScenarioFileItem selectedFile, bool isScenarioMode, bool isEcohubMode, ref bool simulating, ref bool isAutoModePatientSelected, ref string userActionFile)
        {
            // With no file behind the item, the selection window opens again and its outcome is
            // returned.
            if (selectedFile.ScenarioFile == null)
            {
                return SelectScenario(isScenarioMode, isEcohubMode,ref simulating, ref isAutoModePatientSelected, ref userActionFile);
            }

            // converted is true only when loadPath is a temp copy that must be deleted here.
            var converted = TryCopyToTempPathIfNeeded(selectedFile.ScenarioFile, out var loadPath);

            // Runs before the existence check, so EcoHub state is set or cleared even when the
            // file is missing.
            bool updateEcoHub = HandleEcoHubScenarios(isEcohubMode, loadPath);

            if (!File.Exists(loadPath))
            {
                return false;
            }

            // An EcoHub match that passed its checks bypasses the local license check.
            if (!updateEcoHub && !LicenseManager.HasLicenseForScenario(loadPath))
            {
                Log.Error(SimboxManager.CheckLicense(loadPath).ToString());
                ShowMessageBox(Resources.SimStore2020AccessDenied);
                return false;   // decline loading
            }

            // A placeholder scenario named "test" is used to ask for the scenario folder. Removing
            // "test." from that path gives the base folder, and files under it also need
            // IsLicenseValid.
            var scenarioInfo = new ScenarioSimplified();
            scenarioInfo.name = new LocaleString();
            scenarioInfo.name.Add("en", "test");

            var baseScenarioDir = ScenarioCloudManager.Get().GetScenarioFolder(scenarioInfo).Replace("test.", "");
            if (loadPath.StartsWith(baseScenarioDir) && !ScenarioCloudManager.Get().IsLicenseValid(loadPath))
            {
                ShowMessageBox(Resources.SimStore2020AccessDenied);
                return false;   // decline loading
            }

            // Read from the shared window before any further dialogs.
            var forcedPath = selectScenarioFileWindow.ForcedConverterPath;

            // The practice rule applies only when the header loads with OK; a header that fails to
            // load does not block here.
            if (SimboxManager.LoadHeaderDirect(loadPath, out var scenarioInfo1) == Simbox.Client.Result.OK && scenarioInfo1.practice &&
                !ObsaVex.SessionManager.get().IsVirtualManikin)
            {
                ShowMessageBox("Practice scenarios cannot be run on a physical manikin.");
                return false;
            }
            // Any extension besides .scx and .thx, compared ignoring case, goes through
            // conversion. When IsSimDesignerInstalled is false, the window just reopens.
            if (Path.GetExtension(loadPath).ToLowerInvariant() != ".scx" && Path.GetExtension(loadPath).ToLowerInvariant() != ".thx")
            {
                if (!FolderManager.get().IsSimDesignerInstalled())
                {
                    return SelectScenario(isScenarioMode, isEcohubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
                }

                // The return value is not used. A null convertedItem marks failure and is also
                // written back to the window as its selection.
                TryConvertScenario(loadPath, forcedPath, out var convertedItem);

                selectScenarioFileWindow.SelectedItem = convertedItem;
                if (convertedItem == null)
                {
                    ShowMessageBox(Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO, Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE);
                    return false;   // decline loading
                }

                // The converted file is started, not loadPath.
                return TryStartLicensedScenario(convertedItem.ScenarioFile, ref simulating);
            } else
            {
                // The temp copy is deleted only after the start attempt, whatever its result.
                bool out_bool = TryStartLicensedScenario(loadPath, ref simulating);
                if (converted)
                {
                    File.Delete(loadPath);
                }

                return out_bool;
            }
        }

        private bool TryLoadPhysiologicalPatientCase(ScenarioFileItem selectedFile, bool isScenarioMode, bool isEcohubMode, ref bool simulating, ref bool isAutoModePatientSelected, ref string userActionFile)
        {
            // A missing patient case reopens the selection, as on the scenario path.
            if (selectedFile.PhysicalPatientCase == null)
            {
                return SelectScenario(isScenarioMode, isEcohubMode,ref simulating, ref isAutoModePatientSelected, ref userActionFile);
            }

            // A patient case that SimboxManager cannot return counts as not practice.
            bool isPracticeScenario = SimboxManager.GetPatientCase(selectedFile.ScenarioFile)?.practice ?? false;
            
            var patient = selectedFile.PhysicalPatientCase;

            // EcoHub state is updated before the license check, even if the patient is then
            // refused.
            HandleEcoHubPhysiologicalPatientCases(isEcohubMode, patient);

            // Practice cases need no license. Without a license the window reopens, whereas a
            // practice case on a physical manikin ends with false below.
            if (!(LicenseManager.HasLicenseForPatient(patient.licenseDescription, patient.id) || isPracticeScenario))
            {
                ShowMessageBox(Resources.NoLicenseToRunThisPatient);
                return SelectScenario(isScenarioMode, isEcohubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
            }

            if (isPracticeScenario && !SessionManager.get().IsVirtualManikin)
            {
                ShowMessageBox(Resources.PracticeScenariosCannotBeRunOnAPhysicalManikin);
                return false;   // decline loading
            }

            // Same debug-URL check as TryStartLicensedScenario: any non-empty value declines.
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020baseURL")) ||
                !string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020CollectionsURL")) ||
                !string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020SubscriptionURL")))
            {
                ShowMessageBox("You are using debug settings for SimStore 2020, and are therefore not allowed to run this scenario");
                return false;   // decline loading
            }
            // Server time is synced before the patient starts.
            StartupLib.SyncServerTime();

            if (!SessionManager.get().startPatient(patient.id, patient.useractionFileName,
                    patient.mergeProfileFileNames))
            {
                Log.Info("Failed to start patient");
                ShowMessageBox(Resources.ERROR_FAILED_TO_START_TEXT, Resources.ERROR_FAILED_TO_START_TITLE);
                return false;   // decline loading
            }
            simulating = true;
            return true;
        }


        /// <summary>
        /// Any non-empty SimStore 2020 debug URL in app settings blocks starting. Returns true only
        /// for ScenarioStartResult.Started; other results only report to the user.
        /// </summary>
        private bool TryStartLicensedScenario(string sSelectedPath, ref bool simulating)
        {
            if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020baseURL")) ||
                !string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020CollectionsURL")) ||
                !string.IsNullOrEmpty(ConfigurationManager.AppSettings.Get("ss2020SubscriptionURL")))
            {
                ShowMessageBox("You are using debug settings for SimStore 2020, and are therefore not allowed to run this scenario");
                return false;   // decline loading
            }

            // Session preparation and time sync run before the big-file prompt, so they also
            // happen when the user then refuses the transfer.
            SelectReporterRolesViewModel.Get(_lleapEventHubHandlerService).PrepareForNewSession();
            bool out_bool = false;
            StartupLib.SyncServerTime();

            if (!ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig(sSelectedPath))
                return false;

            // A .thx path, matched ignoring case, is started with the second argument true.
            SessionManager.ScenarioStartResult result = SessionManager.get().startScenario(sSelectedPath, sSelectedPath.EndsWith(".thx", StringComparison.InvariantCultureIgnoreCase));
            if (result == SessionManager.ScenarioStartResult.Started)
            {
                out_bool = true;
                simulating = true;
            }
            else if (result == SessionManager.ScenarioStartResult.NotAllowedToStart)
            {
                // NotAllowedToStart still returns false; with the designer installed, a Yes answer
                // only opens it with this path.
                if (FolderManager.get().IsSimDesignerInstalled())
                {
                    Log.Info("Scenario not accepted, request upgrade");
                    if (Equals(ShowMessageBox(Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_WANT_TO_UPGRADE, Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE,
                        MessageBoxButton.YesNo), MessageBoxResult.Yes))
                    {
                        ApplicationExecuter.get().startSimDesigner(sSelectedPath);
                    }
                }
                else
                {
                    Log.Info("Scenario not accepted and no simdesigner installed");
                    ShowMessageBox(Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO,
                        Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE);
                }
            }
            else if (result == SessionManager.ScenarioStartResult.RequiresHigherVersion)
            {
                Log.Info("Scenario requires higher version");
                ShowMessageBox(Resources.ERROR_MANIKIN_VERSION_TOO_LOW, Resources.ERROR_MANIKIN_DOES_NOT_ACCEPT_SCENARIO_TITLE);
            }
            else if (result == SessionManager.ScenarioStartResult.FailedToStart)
            {
                Log.Info("Failed to start scenario");
                ShowMessageBox(Resources.ERROR_FAILED_TO_START_TEXT, Resources.ERROR_FAILED_TO_START_TITLE);
            }
            return out_bool;
        }

        /// <summary>
        /// SelectScenario is called synchronously, so Start waits for the user. Both outcomes set
        /// IsReadyForNext and ContinueImmediately, and only Result tells them apart.
        /// </summary>
        public override void Start(CancellationToken token)
        {
            ClearWizardMessage();
            bool result = false;
            bool isAutoModePatientSelected = false;
            bool simulating = false;
            string userActionFile = "";
            // Reset first so a rerun of the step never keeps an earlier true.
            Result = false;
            result = SelectScenario(AutoMode, ecoHubMode, ref simulating, ref isAutoModePatientSelected, ref userActionFile);
            if (result == false)
            {
                IsReadyForNext = true;
                ContinueImmediately = true;
                return;
            }

            ContinueImmediately = true;
            Result = true;
            IsReadyForNext = true;
            // Next is queued on the dispatcher, so it runs on the UI thread after Start has
            // returned.
            if (State.DoExpressStart)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Next();
                }));
            }
        }

        /// <summary>
        /// Marshals to the UI thread and blocks until the box closes. Returns null when there is no
        /// application or dispatcher. Buttons and result are kept as object, so that the methods
        /// calling it compile where WPF is missing (Mono).
        /// </summary>
        private object ShowMessageBox(string text, string title = "", object buttons = null)
        {
            // The cast means buttons must be a MessageBoxButton or null, and null gives OK.
            return Application.Current?.Dispatcher?.Invoke(() =>
                MessageBox.Show(Application.Current.MainWindow, text, title, (MessageBoxButton)(buttons ?? MessageBoxButton.OK)));
        }
    }
}
