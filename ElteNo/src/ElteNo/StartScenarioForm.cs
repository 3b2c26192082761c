/*
 * Shows a picker dialog where the user chooses a scenario or theme, or a patient case, from a list
 * control or by browsing for a file, and shows details of the current choice in a right-hand pane.
 * The constructor sets texts and builds a 10 s timer; Show stores a wait handle and starts the
 * timer; Load fetches patients and fills the list from persisted preferences. Selection events go
 * either to SelectPatient, which writes an RTF case description (auto mode), or to
 * SetScenarioInformationFromFile (instructor mode). The timer tick reloads cloud state, clears or
 * syncs cloud scenarios as login changes, and runs a full sync at most every two minutes. OK or
 * Browse records the choice and persists preferences; OnClosed stops the timer and signals the
 * wait handle.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using ElteNoPublic.Tools;
using ElteNoWPF.LoginManagers;
using ObsaVex;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using Simbox.Client;
using SimStore2020Manager = LLEAP.ScenarioCloud.ScenarioCloudManager;
using LLEAP.ScenarioCloud;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using UnifiedTools;

namespace ElteNo
{
    /// <summary>
    /// After the form closes with DialogResult.OK, callers read the choice from mSelectedFile,
    /// mForcedPath, selectedPatient, SelectedPatientCaseInfo and BrowsedForFile.
    /// </summary>
    public class StartScenarioForm : LleapBaseForm
    {
        /// <summary>
        /// autoMode shows the RTF patient-case description in the details pane, and instruMode
        /// shows scenarioInformationControl on top of it; setGuiMode switches between them.
        /// </summary>
        internal enum guiMode
        {
            autoMode, instruMode
        }

        protected FolderManager FolderManager;
        protected UserManager UserManager;
        protected INetClient NetClientManager;
        /// <summary>
        /// Stays instruMode until setGuiMode is called.
        /// </summary>
        guiMode mode = guiMode.instruMode;

        /// <summary>
        /// Both filters are built once per type. The auto-mode filter joins a translated label and
        /// the "*.patientcase" pattern with '|', which OpenFileDialog reads as display text
        /// followed by pattern.
        /// </summary>
        private static string InstructorModeBrowseExtension = FileLocationFilter.GetFilter(false, FileLocationEnum.DownloadedScenarios);
        private static string AutoModeBrowseExtension = CultureConverter.translate("Patient case") + " |*" + ".patientcase";

        /// <summary>
        /// Set only by BrowseButton_Click once a file with a known extension is picked;
        /// OKButton_Click then skips reading the list selection so the browsed values are kept.
        /// </summary>
        bool browsedForFile = false;
        /// <summary>
        /// Loaded from persisted data and replaced by the folder of the last browsed file;
        /// PersistPreferences writes it back.
        /// </summary>
        string defaultBrowseFolder = "";
        /// <summary>
        /// Set when OK or Cancel is clicked so that a late SetFilterDone event does not call Invoke
        /// on a form that is closing.
        /// </summary>
        bool cancelFilterDone = false;

        bool isScenarioMode = true;
        bool isEcohubMode = false;
        public bool BrowsedForFile { get { return browsedForFile; } }
        internal guiMode CurrentGUIMode { get { return mode; } }
        private System.Windows.Forms.Timer updateScenariosTimer;
        /// <summary>
        /// Throttles full syncs in the timer tick to one per two minutes.
        /// </summary>
        DateTime lastUpdateScenarioTime;

        /// <summary>
        /// These two flags follow the login state across ticks. While logged out, the cloud list is
        /// cleared once and the first-time flag is re-armed. After logging in, the first tick runs
        /// one immediate sync and resets both flags.
        /// </summary>
        bool _simstoreScenarioListCleared = false;
        bool _updateSimstoreScenerioListFirstTime = true;

        /// <summary>
        /// Non-null only after AutoClose; Load checks it to keep the compatible-only filter off.
        /// </summary>
        private System.Windows.Forms.Timer myTimer;
        /// <summary>
        /// File path of the chosen scenario, set by OK from the list entry or by Browse from the
        /// dialog.
        /// </summary>
        public string mSelectedFile;
        /// <summary>
        /// Null unless the chosen list entry is a SimStore entry under ScenarioFolder whose path
        /// does not end in ".scx"; it then holds that entry's directory.
        /// </summary>
        public string mForcedPath;
        private List<TreeNode> groupNodes;
        private List<TreeNode> browseGroupNodes;
        /// <summary>
        /// Fetched once in Load; SelectPatient searches it by id.
        /// </summary>
        private PatientDescription[] patientList;
        /// <summary>
        /// Set on OK in patient-case mode or when browsing a .patientcase file; null if the id is
        /// not found.
        /// </summary>
        public PatientDescription selectedPatient;

        /// <summary>
        /// Consumed once in CaseBaseForm_Shown. In EcoHub mode with at least one selected user, the
        /// form sends itself to the back and clears the flag, so only that one showing skips coming
        /// to the front.
        /// </summary>
        public static bool DontBringToFrontWhenUsingEcoHub = false;

        /// <summary>
        /// isScenarioMode chooses between scenario and theme texts, and isEcohubMode turns off the
        /// compatible-only filter. The timer is created here but is started only by Show.
        /// </summary>
        public StartScenarioForm(bool isScenarioMode, bool isEcohubMode, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            lastUpdateScenarioTime = DateTime.MinValue;

            groupNodes = new List<TreeNode>();
            browseGroupNodes = new List<TreeNode>();

            InitializeComponent();

            infoLabel.Text = isScenarioMode ? Properties.Resources.PleaseSelectScenario : Properties.Resources.PleaseSelectTheme;
            this.isScenarioMode = isScenarioMode;
            this.isEcohubMode = isEcohubMode;
            Text = isScenarioMode ? Properties.Resources.Title_SelectScenario : Properties.Resources.Title_SelectTheme;
            showOnlyCompatibleCheckBox.Text = isScenarioMode ? Properties.Resources.ShowOnlyCompatibleScenario : Properties.Resources.ShowOnlyCompatibleThemes;
            // The designer checks this box. Unchecking it here raises CheckedChanged, which passes
            // the filter to the list with compatibility off.
            if (isEcohubMode) {
                showOnlyCompatibleCheckBox.Checked = false;
            }
            paper.Visible = false;
            FolderManager = FolderManager.get();
            UserManager = UserManager.get();
            NetClientManager = NetClientLib.NetClientManager.sGet();
            // Any close path other than OK therefore reports Cancel.
            DialogResult = DialogResult.Cancel;
            topPanel.BackColor = bottomPanel.BackColor = CommonStyles.SAPSBlack;
            
            // If the application started from the scenario cloud while a sync is running, the list
            // stays disabled until a timer tick sees that the sync has finished.
            if (SimStore2020Manager.Get().StartedApplicationFromScenarioCloud &&
                SimStore2020Manager.Get()._SyncInProgress) {
                panelWaitForSync.Visible = true;
                scenarioListControl.Enabled = false;
            }

            // The two-minute sync window starts counting from construction.
            lastUpdateScenarioTime = DateTime.Now;
            updateScenariosTimer = new System.Windows.Forms.Timer();
            updateScenariosTimer.Interval = 10000; // 10s = 10.000 milliseconds
            // The timer is not started here; Show starts it, so no tick runs before the form is
            // visible.
            updateScenariosTimer.Tick += new EventHandler(UpdateScenariosTimer_Tick);

            this.GenericEventRegister(cancelButton,
                                      new Control[]{ OKButton,
                                                     BrowseButton,
                                                     filterTextBox,
                                                     showOnlyCompatibleCheckBox,
                                      buttonCancelFilter} );

            this.scenarioListControl.MouseClick += this.LocalClickEventHandler;
        }

        private AutoResetEvent waiter;
        /// <summary>
        /// Stores the wait handle that OnClosed signals, so a caller can block on it until the form
        /// closes. The periodic timer starts only once the form is shown.
        /// </summary>
        public void Show(AutoResetEvent aWaiter)
        {
            waiter = aWaiter;
            base.Show();
            base.TopLevel = true;

            updateScenariosTimer.Start();
        }

        /// <summary>
        /// Runs on the UI thread every 10 s. The sync work runs on the thread pool through
        /// Task.Run, and the handler resumes on the UI thread after each await. Any exception is
        /// logged so the async void handler cannot bring down the form.
        /// </summary>
        async void UpdateScenariosTimer_Tick(object sender, EventArgs e) {
            try {
                var cancellationTokenSource = new CancellationTokenSource();
                var token = cancellationTokenSource.Token;
                var ss2020 = SimStore2020Manager.Get();
                // Local cloud data is reloaded before _SyncInProgress and IsLoggedIn are read
                // below.
                ss2020.ReloadLocalData();

                // Runs once: the startup wait panel is visible only until the sync that caused it
                // ends. Forced scenarios are then refreshed, the selection is cleared and the list
                // is rebuilt.
                if (!ss2020._SyncInProgress &&
                    panelWaitForSync.Visible) {
                    panelWaitForSync.Visible = false;
                    scenarioListControl.Enabled = true;
                    CustomScenarioFilter.ForcedScenarios = SimStore2020Manager.Get().GetForcedScenarioFiles();
                    scenarioListControl.SetSelectedItem(null);
                    this.scenarioListControl.InitializeList(isScenarioMode, isEcohubMode);
                }

                // On logout, cloud scenarios are removed from the list once. If the selected item
                // was a cloud scenario, the selection handler is called with a null entry, which
                // hides the details and disables OK, and the selection is cleared.
                if (!ss2020.IsLoggedIn && !_simstoreScenarioListCleared) {
                    var selectedItem = scenarioListControl.GetSelectedItem();
                    var selectinSimStore2020Scenario = selectedItem != null && selectedItem.isSimStore2020;

                    cancellationTokenSource.Cancel();
                    scenarioListControl.ClearSimStoreScenarioListOnChange();
                    if (selectinSimStore2020Scenario) {
                        this.scenarioListControl_SelectedItemChangedEvent(null, new LoginManagers.SelectedItemEventArgs(null));
                        scenarioListControl.SetSelectedItem(null);
                    }
                    _simstoreScenarioListCleared = true;
                    _updateSimstoreScenerioListFirstTime = true;
                } else if (ss2020.IsLoggedIn && _updateSimstoreScenerioListFirstTime) {
                    _updateSimstoreScenerioListFirstTime = false;
                    _simstoreScenarioListCleared = false;

                    await Task.Run(() => PerformSyncTask(token));
                }

                // Example: with the last update 130 s ago and logged in, a sync starts. The timer
                // is stopped so no tick runs during it, and PerformSyncTask restarts it whether it
                // succeeds or fails. A tick 30 s after the last update takes the else branch
                // instead.
                if (DateTime.Now - lastUpdateScenarioTime > new TimeSpan(0, 2, 0) && ss2020.IsLoggedIn) {
                    lastUpdateScenarioTime = DateTime.Now;
                    NetDataLib.Log.Info("SimStore2020, time to update scenarios");
                    updateScenariosTimer.Stop();

                    await Task.Run(() => PerformSyncTask(token));
                } else {
                    // run a few times before it's completed...
                    this.BeginInvoke(new Action(() => {
                        // Posted with BeginInvoke on each tick that does not start a periodic
                        // sync.
                        this.scenarioListControl.UpdateTick();
                    }));
                }
            } catch (Exception exc) {
                NetDataLib.Log.Error(exc, "Error when updating scenarios");
            }
        }

        /// <summary>
        /// Runs off the UI thread, so every control access is posted with BeginInvoke. After Sync
        /// returns, the list is refreshed, the selection handler re-runs on the current item so the
        /// details and OK state match the new data, and the timer restarts.
        /// </summary>
        void PerformSyncTask(CancellationToken token) {
            try {
                // The thrown cancellation exception falls into the catch below, which still
                // restarts the timer.
                if (token.IsCancellationRequested) {
                    token.ThrowIfCancellationRequested();
                }
                // Progress callbacks are posted only while the window handle exists, and any error
                // is swallowed because the window may be closing.
                SimStore2020Manager.Get().Sync(new Action<SyncProgress>((o) => {
                    try {
                        if (this.IsHandleCreated) {
                            this.BeginInvoke(new Action(() => {
                                this.scenarioListControl.UpdateSync(o.TotalProgressPercent);
                            }));
                        }
                    } catch {
                        //ignore errors when closing window
                    }
                }));

                this.BeginInvoke(new Action(() => {
                    this.scenarioListControl.UpdateList();
                    this.scenarioListControl_SelectedItemChangedEvent(null, new LoginManagers.SelectedItemEventArgs(this.scenarioListControl.GetSelectedItem()));
                    updateScenariosTimer.Start();
                }));
            } catch (Exception exc) {
                NetDataLib.Log.Error(exc, "Error updating scenario list control on tick");
                // The timer restarts after a failure too, so periodic checks continue.
                this.BeginInvoke(new Action(() => {
                    updateScenariosTimer.Start();
                }));
            }
        }

        /// <summary>
        /// Sets the UI thread's culture to invariant, fetches the patient list, centres both wait
        /// panels in the left pane, and fills the list from persisted preferences. The
        /// compatible-only filter is restored from preferences unless EcoHub mode is on or
        /// AutoClose has already created its timer.
        /// </summary>
        private void CaseBaseForm_Load(object sender, EventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartScenarioForm));

            patientList = NetClientManager.getPatients();

            paper.Visible = false;
            OKButton.Enabled = false;
            browsedForFile = false;

            // Example: a 400-pixel-wide pane and a 200-pixel-wide panel give Left = 100.
            panelSetFilterWait.Left = (splitContainer1.Panel1.Width - panelSetFilterWait.Width) / 2;
            panelSetFilterWait.Top = (splitContainer1.Panel1.Height - panelSetFilterWait.Height) / 2;

            panelWaitForSync.Left = panelSetFilterWait.Left;
            panelWaitForSync.Top = panelSetFilterWait.Top;

            // Shown only while a sync started from the scenario cloud is running; SetFilterDone
            // hides it later.
            panelSetFilterWait.Visible = SimStore2020Manager.Get().StartedApplicationFromScenarioCloud &&
                SimStore2020Manager.Get()._SyncInProgress;


            SelectScenarioPersistedData persistedData = scenarioListControl.InitializeList(this.isScenarioMode, this.isEcohubMode);

            defaultBrowseFolder = persistedData.DefaultBrowseFolder;

            // A change to Checked raises CheckedChanged, which shows the wait panel and starts
            // compatibility filtering.
            showOnlyCompatibleCheckBox.Checked = persistedData.ShowOnlyCompatible && !isEcohubMode && myTimer==null;

            // Called with null to force a layout pass after the panels are placed.
            OnResize(null);
        }

        /// <summary>
        /// Passes the current mode, checkbox state and browse folder with an optional path.
        /// storePathAsSelected marks fullPath as the entry to reselect next time.
        /// </summary>
        public void PersistPreferences(string fullPath = "", bool storePathAsSelected = false)
        {
            scenarioListControl.PersistPreferences(isScenarioMode, showOnlyCompatibleCheckBox.Checked, defaultBrowseFolder, fullPath, storePathAsSelected);
        }

        public DirectoryEntry GetSelectedItem()
        {
            return scenarioListControl.GetSelectedItem();
        }

        /// <summary>
        /// The new selection is persisted at once.
        /// </summary>
        public void SetSelectedItem(DirectoryEntry entry)
        {
            scenarioListControl.SetSelectedItem(entry);
            this.PersistPreferences();
        }

        private void CaseBaseForm_Shown(object sender, EventArgs e)
        {
            // Both the static flag and EcoHub mode must be set, and there must be selected users;
            // otherwise the form is brought to the front and activated.
            if (DontBringToFrontWhenUsingEcoHub) {

                if (isEcohubMode) {
                    if (ElteNo.Startup.EcoHubConfiguration.Get().SelectedUsers != null &&
                        ElteNo.Startup.EcoHubConfiguration.Get().SelectedUsers.Count > 0) {
                        
                        DontBringToFrontWhenUsingEcoHub = false;
                        SendToBack();
                        return;
                    }
                }
                
            }
            
            BringToFront();
            Activate();
        }

        /// <summary>
        /// Polls every 100 ms until the OK button can be clicked. When called before Load, Load
        /// leaves the compatible-only filter unchecked.
        /// </summary>
        public void AutoClose()
        {
            myTimer = new System.Windows.Forms.Timer();
            myTimer.Tick += new EventHandler(TimerTick);
            myTimer.Interval = 100; // Every 100 ms
            myTimer.Start();
        }

        private void TimerTick(object myObject, EventArgs myEventArgs)
        {
            try {
                // OK is clicked only when it is both visible and enabled, and the timer stops
                // first so it fires once.
                if (this.OKButton.Visible && this.OKButton.Enabled) {
                    myTimer.Stop();
                    OKButton.PerformClick();
                } else {
                    // Each tick that does not click OK disables OK, hides the details and
                    // re-applies the current filter. A later selection event must re-enable OK
                    // before the click can happen.
                    this.showOnlyCompatibleCheckBox_CheckedChanged(null, null);
                }
            } catch (Exception exc) {
                ElteNoPublic.Tools.Log.Error(exc, "Error in TimerTick of StartScenarioForm");
            }
        }

        /// <summary>
        /// Toggles the two placeholder images in emptyPanel and the visibility of the scenario
        /// information control.
        /// </summary>
        internal void setGuiMode(guiMode newMode)
        {
            mode = newMode;
            if (mode == StartScenarioForm.guiMode.autoMode)
            {
                autoModeImage.Visible = true;
                instruModeImage.Visible = false;
                ShowScenarioInformation(false);
            }
            else if (mode == StartScenarioForm.guiMode.instruMode)
            {
                autoModeImage.Visible = false;
                instruModeImage.Visible = true;
                ShowScenarioInformation(true);
            }
        }

        /// <summary>
        /// paper and emptyPanel are shown one at a time. The early return skips work when paper is
        /// already in the requested state.
        /// </summary>
        protected void setPaperStatus(bool _enable)
        {
            if (paper.Visible == _enable) { return; }
            emptyPanel.Visible = !_enable;
            paper.Visible = _enable;
        }

        /// <summary>
        /// Filling and raising the control places it over caseDescriptionPanel inside paper, so its
        /// visibility decides which of the two shows. Nothing happens if the control is null.
        /// </summary>
        protected void ShowScenarioInformation(bool visible) {
            if (scenarioInformationControl != null) {
                scenarioInformationControl.Dock = DockStyle.Fill;
                scenarioInformationControl.BringToFront();
                scenarioInformationControl.Visible = visible;
            }
        }

        /// <summary>
        /// OK is enabled from the control's return value. The callback given to the control may run
        /// off the UI thread, so it is posted with BeginInvoke. It persists the new path as the
        /// selected entry and rebuilds the list, and it logs any error.
        /// </summary>
        protected void SetScenarioInformationFromFile(string name, string path, DirectoryEntryLockEnum lockedState, string scenarioId) {
            if (scenarioInformationControl != null) {

                this.OKButton.Enabled = this.scenarioInformationControl.SetScenarioInformationFromFile(
                    name, path, lockedState, this,
                    new Action<string>((string newPath) => {
                        this.BeginInvoke(new Action(() => {
                            try {
                                this.PersistPreferences(newPath, true);
                                this.scenarioListControl.InitializeList(isScenarioMode, isEcohubMode);
                            } catch (Exception exc) {
                                NetDataLib.Log.Error(exc, "Error inializing with tweaked scenario");
                            }
                        }));
                    }));
            }

            setGuiMode(guiMode.instruMode);
        }

        #region GUI events

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            // OK is disabled and the details are hidden because the current selection may drop out
            // of the filtered list.
            OKButton.Enabled = false;
            setPaperStatus(false);
            scenarioListControl.SetFilter(filterTextBox.Text, showOnlyCompatibleCheckBox.Checked);
        }

        private void showOnlyCompatibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // When the box is checked, the filter text box, the checkbox and the list stay locked
            // behind a centred wait panel until SetFilterDone unlocks them. When it is unchecked,
            // the filter is applied without the panel.
            this.OKButton.Enabled = false;
            this.setPaperStatus(false);
            if (showOnlyCompatibleCheckBox.Checked)
            {
                panelSetFilterWait.Left = (splitContainer1.Panel1.Width - panelSetFilterWait.Width) / 2;
                panelSetFilterWait.Top = (splitContainer1.Panel1.Height - panelSetFilterWait.Height) / 2;

                filterTextBox.Enabled = false;
                showOnlyCompatibleCheckBox.Enabled = false;
                scenarioListControl.Enabled = false;

                panelSetFilterWait.Visible = true;
            }
            scenarioListControl.SetFilter(filterTextBox.Text, showOnlyCompatibleCheckBox.Checked);
        }

        /// <summary>
        /// Set by SelectPatient or by browsing a .patientcase file; it may be null.
        /// </summary>
        public PatientCaseInfo SelectedPatientCaseInfo { get; private set; }

        // this function expects input in the form of
        // include unicode char \u00F6
        // "Xyz K\u00F6ket orka named Uno the doktor svenska?"
        private static string GetRtfUnicodeEscapedString(string s) {
            var sb = new StringBuilder();
            foreach (var c in s) {
                if (c <= 0x7f)
                    sb.Append(c);
                else
                    sb.Append("\\u" + Convert.ToUInt32(c) + "?");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Looks up the patient in the list fetched at Load. A missing id hides the details and
        /// disables OK. OK is enabled only for the Available lock state.
        /// </summary>
        private void SelectPatient(string patientId, object tag, DirectoryEntryLockEnum lockedState) {
            PatientDescription p = FindPatientOnId(patientList, patientId);

            if (p == null) {
                setPaperStatus(false);
                OKButton.Enabled = false;
                return;
            }

            try {
                setPaperStatus(true);
                OKButton.Enabled = lockedState == DirectoryEntryLockEnum.Available; // Unlocked
                caseDescriptionLabel.Text = Translator.gettextTranslate(p.shortDescription, false);
                // For the Korean locale, a translated short description that still ends in the
                // English text is replaced with a translation of the longer "PatientCase:
                // Ventricular Fibrillation" key.
                if (SapsCommonResources.Translator.Locale == "ko") {
                    if (caseDescriptionLabel.Text.EndsWith("Ventricular Fibrillation")) {
                        caseDescriptionLabel.Text = SapsCommonResources.Translator.gettextTranslate("PatientCase: Ventricular Fibrillation", false);
                    }
                }

                PatientCaseInfo patientCaseInfo;
                // A PatientCaseInfo passed in as tag takes precedence. The caller in this form
                // passes null, so the info comes from SimboxManager.
                if (tag is PatientCaseInfo) {
                    patientCaseInfo = tag as PatientCaseInfo;
                }
                else {
                    patientCaseInfo = SimboxManager.GetPatientCase(p.id);
                }

                string simStorePatientCase = Properties.Resources.SimStore + " " + Properties.Resources.AutoModePatientCase;

                // The label depends on the info. Null gives the plain patient-case label. A
                // practice case appends "(Practice)" to the SimStore label. A non-empty expireInfo
                // is appended in parentheses. Otherwise the SimStore label stands alone.
                if (patientCaseInfo == null) {
                    caseTypeLabel.Text = Properties.Resources.AutoModePatientCase + ":";
                }
                else if (patientCaseInfo.practice) {
                    caseTypeLabel.Text = simStorePatientCase + " (" + Properties.Resources.Practice + ")" + ":";
                }
                else if (!string.IsNullOrEmpty(patientCaseInfo.expireInfo)) {
                    caseTypeLabel.Text = simStorePatientCase + " (" + patientCaseInfo.expireInfo + ")" + ":";
                }
                else {
                    caseTypeLabel.Text = simStorePatientCase + ":";
                }
                SelectedPatientCaseInfo = patientCaseInfo;

                // Each locked state replaces the description with a single bold message followed
                // by two paragraph breaks.
                if (lockedState == DirectoryEntryLockEnum.LockedNoSubscription) {

                    caseDescriptionTextBox.Rtf = @"{\rtf\b1" + ElteNoWPF.Properties.Resources.DirectoryEntryLockEnum_NoSubscription + @" \par \par" + "}";

                } else if (lockedState == DirectoryEntryLockEnum.LockedNotDownloaded) {

                    caseDescriptionTextBox.Rtf = @"{\rtf\b1" + ElteNoWPF.Properties.Resources.DirectoryEntryLockEnum_ScenarioNotDownloaded + @" \par \par" + "}";

                } else if (lockedState == DirectoryEntryLockEnum.LockedNoSimBoxFiles) {

                    caseDescriptionTextBox.Rtf = @"{\rtf\b1" + ElteNoWPF.Properties.Resources.DirectoryEntryLockEnum_NoScenarioFileFound + @" \par \par" + "}";

                } else if (lockedState == DirectoryEntryLockEnum.OnlyFor3GOrNewerPatient) {

                    caseDescriptionTextBox.Rtf = @"{\rtf\b1" + ElteNoWPF.Properties.Resources.DirectoryEntryLockEnum_OnlyFor3G + @" \par \par" + "}";

                } else if (lockedState == DirectoryEntryLockEnum.CustomFilterBlocksScenario) {

                    caseDescriptionTextBox.Rtf = @"{\rtf\b1" + ElteNoWPF.Properties.Resources.DirectoryEntryLockEnum_ScenarioLocked + @" \par \par" + "}";

                }
                else {
                    // Each text prefers the per-id translation and falls back to translating the
                    // raw field. Each is escaped for RTF before it is embedded.
                    string name = GetRtfUnicodeEscapedString(Translator.gettextTranslate(p.name, false));
                    string intro = Translator.patientIntroductionTranslate(p.id);
                    if (intro == null) {
                        intro = Translator.gettextTranslate(p.introduction, false);
                    }
                    intro = GetRtfUnicodeEscapedString(intro);
                    string gloObj = Translator.patientGeneralLearningObjectivesTranslate(p.id);
                    if (gloObj == null) {
                        gloObj = Translator.gettextTranslate(p.generalLearningObjectives, false);
                    }
                    gloObj = GetRtfUnicodeEscapedString(gloObj);
                    string spObj = Translator.patientSpecificLearningObjectivesTranslate(p.id);
                    if (spObj == null) {
                        spObj = Translator.gettextTranslate(p.specificLearningObjectives, false);
                    }
                    spObj = GetRtfUnicodeEscapedString(spObj);

                    // Starts with "name: intro" in bold, then the optional profile adjustments and
                    // the general and specific objectives. Each has a bold heading and a justified
                    // (\qj) body, and the group is closed by the final brace.
                    string patientInfo = @"{\rtf\b1" + name + ": " + intro + @"\par\par\b0";

                    if (!string.IsNullOrEmpty(p.mergeProfileFileNames)) {
                        patientInfo += @"\b1" + GetRtfUnicodeEscapedString(Properties.Resources.PatientSpecificProfileAdjustments) + @"\b0\par" + @" \qj " +
                            GetRtfUnicodeEscapedString(Translator.gettextTranslate(p.mergeProfileFileNames, false)) +
                            @" \par \par";
                    }
                    patientInfo += @"\b1" + GetRtfUnicodeEscapedString(Properties.Resources.GeneralLearningObjectives) + @"\b0\par" + @" \qj " +
                        gloObj + @" \par \par" +
                        @"\b1" + GetRtfUnicodeEscapedString(Properties.Resources.SpecificLearningObjectives) + @"\b0\par" + @" \qj " +
                        spObj + @" \par \par}";

                    // After assembly, only Windows "\r\n" line breaks become RTF paragraph breaks.
                    patientInfo = patientInfo.Replace("\r\n", @"\par ");

                    caseDescriptionTextBox.Rtf = patientInfo;
                }

                setGuiMode(guiMode.autoMode);
                ShowScenarioInformation(false);
            } catch (Exception exc) {
                NetDataLib.Log.Info(exc.ToString());
            }
        }

        /// <summary>
        /// Linear scan that returns the first patient whose id matches, or null.
        /// </summary>
        private PatientDescription FindPatientOnId(PatientDescription[] patientList, string id)
        {
            for (int i = 0; i < patientList.Length; i++) {
                var patient = patientList[i];
                if (patient.id == id) {
                    return patient;
                }
            }
            return null;
        }

        /// <summary>
        /// Clears mForcedPath, then, unless a file was browsed, fills the result fields from the
        /// list selection and persists the path. With no selection it returns without closing.
        /// After a browse, the values set by BrowseButton_Click are kept.
        /// </summary>
        protected void OKButton_Click(object sender, EventArgs e)
        {
            this.cancelFilterDone = true;
            mForcedPath = null;
            if (!browsedForFile) {
                var entry = GetSelectedItem();
                if (entry == null) {
                    return;
                }
                if (entry.isPatientCaseMode) {
                    // In patient-case mode, entry.path holds the patient id, and the patient list
                    // is fetched fresh.
                    selectedPatient = FindPatientOnId(NetClientManager.getPatients(), entry.path);
                }
                else {
                    mSelectedFile = entry.path;
                    // Example: for a SimStore entry at ScenarioFolder + "\A\x.xml", mForcedPath
                    // becomes ScenarioFolder + "\A". A path ending in ".scx", or one outside the
                    // folder by this case-sensitive prefix test, leaves mForcedPath null.
                    if (entry.isSimStore && !entry.path.ToLower().EndsWith(".scx")) {
                        string scenarioFolder = SimboxManager.ScenarioFolder;
                        if (entry.path.StartsWith(scenarioFolder)) {
                            mForcedPath = Path.GetDirectoryName(entry.path);
                        }
                    }
                }

                if (entry.isPatientCaseMode) {
                    // The forced directory, when set, is stored instead of the entry path.
                    PersistPreferences((mForcedPath == null) ? entry.path : mForcedPath, false);
                } else {
                    PersistPreferences((mForcedPath == null) ? mSelectedFile : mForcedPath, false);
                }

            }
            // Any pending filter is cancelled before closing; cancelFilterDone already blocks its
            // completion handler.
            this.scenarioListControl.CancelSetFilter();
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // Stopping the timer first keeps ticks from running after close, and waiter is
            // signalled last so a blocked caller resumes only after the base close.
            this.updateScenariosTimer.Stop();
            base.OnClosed(e);
            waiter.Set();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.cancelFilterDone = true;
            // Persists preferences without a selected path.
            PersistPreferences();
            this.scenarioListControl.CancelSetFilter();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void scenarioListControl_ItemDoubleClickedEvent(object sender, LoginManagers.SelectedItemEventArgs e) {
            // PerformClick raises Click only when the button is enabled, so a double-click on a
            // locked or folder entry does nothing.
            OKButton.PerformClick();
        }

        protected void scenarioListControl_SelectedItemChangedEvent(object sender, LoginManagers.SelectedItemEventArgs e)
        {
            // A null entry clears the details. An entry with a null path is ignored and the
            // current pane is kept. Patient-case entries go to SelectPatient, which may disable OK
            // again.
            var entry = e?.DirectoryEntry;

            if (entry == null) {
                setPaperStatus(false);
                OKButton.Enabled = false;
                return;
            }
            else if (entry.path == null) {
                return; // still updating ...
            }
            else if (entry.isPatientCaseMode) {
                OKButton.Enabled = true;
                SelectPatient(entry.path, null, entry.lockState);
                return;
            }

            try {
                if (entry.isFolder) {
                    setPaperStatus(false);
                    OKButton.Enabled = false;
                } else {
                    setPaperStatus(true);
                    // SimStore and SimStore2020 entries use their stored niceName; other entries
                    // derive a name from the path.
                    SetScenarioInformationFromFile(entry.isSimStore || entry.isSimStore2020 ? entry.niceName : DirectoryEntry.GetNiceName(entry.path), entry.path, entry.lockState, entry.scenarioId);
                }
            } catch (Exception exc) {
                NetDataLib.ClientWarningManager.get().reportException(exc, "StartInstruModePatientCaseForm.treeView_AfterSelect: " + exc.Message);
                setPaperStatus(false);
                OKButton.Enabled = false;
            }
        }
        #endregion

        //patient browser
        protected void BrowseButton_Click(object sender, EventArgs e)
        {
            // Re-initialising the list reloads the persisted browse folder; the dialog falls back
            // to the local scenario or themes folder when it is empty or missing.
            browsedForFile = false;

            OpenFileDialog fileDlg = new OpenFileDialog();

            SelectScenarioPersistedData persistedData = scenarioListControl.InitializeList(this.isScenarioMode, this.isEcohubMode);

            defaultBrowseFolder = persistedData.DefaultBrowseFolder;

            if (isScenarioMode) {
                // Scenario mode offers both scenario files and patient cases, joined by '|' into
                // one filter.
                fileDlg.Filter = string.Join("|", new string[] { InstructorModeBrowseExtension, AutoModeBrowseExtension });
                fileDlg.InitialDirectory = !string.IsNullOrEmpty(defaultBrowseFolder) && Directory.Exists(defaultBrowseFolder) ?
                    defaultBrowseFolder :
                    FolderManager.getLocalScenarioDirectory(null);
            }
            else {
                fileDlg.Filter = FileLocationFilter.GetFilter(false, FileLocationEnum.ScenarioThemes);
                fileDlg.InitialDirectory = !string.IsNullOrEmpty(defaultBrowseFolder) && Directory.Exists(defaultBrowseFolder) ?
                    defaultBrowseFolder :
                    FolderManager.getLocalThemesDirectory(null, true);
            }


            // Cancelling the dialog leaves browsedForFile false.
            if (fileDlg.ShowDialog() == DialogResult.Cancel) {
                return;
            }
            this.defaultBrowseFolder = Path.GetDirectoryName(fileDlg.FileName);

            // Compares the chosen file's extension with each ';'-separated suffix pattern,
            // ignoring case. For example, a pattern "*.abc" yields ".abc".
            foreach (var singleFilter in FileLocationFilter.GetSuffices(this.isScenarioMode ? FileSuffixEnum.Scenario : FileSuffixEnum.UsersProfile).Split(';')) {
                if (Path.GetExtension(fileDlg.FileName).ToLowerInvariant() == Path.GetExtension(singleFilter).ToLowerInvariant()) {
                    setGuiMode(guiMode.instruMode);

                    mSelectedFile = fileDlg.FileName;
                    browsedForFile = true;
                }
            }

            // Checked only when no suffix matched. browsedForFile is set even if no case info
            // could be loaded, and selectedPatient is looked up only when it was.
            if (!browsedForFile && Path.GetExtension(fileDlg.FileName).ToLowerInvariant() == ".patientcase") {
                setGuiMode(guiMode.autoMode);

                PatientCaseInfo patientCaseInfo;
                SimboxManager.LoadPatientCaseInfoFromFile(fileDlg.FileName, out patientCaseInfo);
                SelectedPatientCaseInfo = patientCaseInfo;
                if (SelectedPatientCaseInfo != null) {
                    selectedPatient = FindPatientOnId(NetClientManager.getPatients(), SelectedPatientCaseInfo.id);
                }
                browsedForFile = true;
            }

            // PerformClick runs OKButton_Click at once. Because browsedForFile is true, it keeps
            // the browsed values and closes. Preferences are then persisted with the browsed file
            // marked as selected.
            if (browsedForFile) {
                setPaperStatus(false);
                OKButton.Enabled = true;
                OKButton.PerformClick();
                this.PersistPreferences(mSelectedFile, true);
            }
        }

        /// <summary>
        /// The list raises this event possibly off the UI thread, so the work is marshalled with
        /// Invoke. It is skipped once OK or Cancel has been clicked, and any exception is
        /// swallowed.
        /// </summary>
        private void scenarioListControl_SetFilterDone(object sender, LoginManagers.SetFilterEventArgs e) {
            try {
                if (!cancelFilterDone) {
                    this.Invoke(new Action<bool>(this.SetFilterDone), new object[] { e.CompatibleManikinsInfoValid });
                }
            } catch {
            }
        }

        /// <summary>
        /// Hides the wait panel and unlocks the filter controls. The list stays disabled while a
        /// startup cloud sync is running, until the timer tick enables it.
        /// </summary>
        private void SetFilterDone(bool compatibleManikinsInfoValid)
        {
            panelSetFilterWait.Visible = false;
            filterTextBox.Enabled = true;
            showOnlyCompatibleCheckBox.Enabled = true;
            if (!SimStore2020Manager.Get().StartedApplicationFromScenarioCloud ||
                !SimStore2020Manager.Get()._SyncInProgress) {
                scenarioListControl.Enabled = true;
            }
            
            // If compatibility data was not valid, the box is unchecked, which raises
            // CheckedChanged and re-applies the filter without compatibility.
            if (showOnlyCompatibleCheckBox.Checked && !compatibleManikinsInfoValid){
                showOnlyCompatibleCheckBox.Checked = false;
            }
        }

        private void buttonCancelFilter_Click(object sender, EventArgs e)
        {
            scenarioListControl.CancelSetFilter();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.Label caseTypeLabel;
        protected System.Windows.Forms.PictureBox caseTypePictureBox;
        protected System.Windows.Forms.RichTextBox caseDescriptionLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button cancelButton;
        protected System.Windows.Forms.Button OKButton;
        protected System.Windows.Forms.Panel paper;
        protected System.Windows.Forms.RichTextBox caseDescriptionTextBox;
        protected System.Windows.Forms.Button BrowseButton;
        protected internal System.Windows.Forms.PictureBox bleedingPicture;
        private System.Windows.Forms.TableLayoutPanel caseDescriptionPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        protected internal System.Windows.Forms.Label bleedingLabel;
        private System.Windows.Forms.Panel emptyPanel;
        private System.Windows.Forms.PictureBox instruModeImage;
        private System.Windows.Forms.PictureBox autoModeImage;
        private System.Windows.Forms.Label infoLabel;
        private LoginManagers.ScenarioInformationControl scenarioInformationControl;
        private LoginManagers.ScenarioListControl scenarioListControl;
        private System.Windows.Forms.TextBox filterTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox showOnlyCompatibleCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancelFilter;
        private System.Windows.Forms.Panel panelSetFilterWait;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelWaitForSync;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// InitializeComponent never assigns components, so the child controls are disposed through
        /// base.Dispose, which disposes a control's children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources and wires the list's three events, the buttons, the
        /// filter box, the checkbox and Load/Shown. The checkbox is checked before its
        /// CheckedChanged handler is attached, so no filter runs during setup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartScenarioForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelSetFilterWait = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancelFilter = new System.Windows.Forms.Button();
            this.scenarioListControl = new LoginManagers.ScenarioListControl();
            this.paper = new System.Windows.Forms.Panel();
            this.scenarioInformationControl = new LoginManagers.ScenarioInformationControl();
            this.caseDescriptionPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.caseTypePictureBox = new System.Windows.Forms.PictureBox();
            this.caseTypeLabel = new System.Windows.Forms.Label();
            this.caseDescriptionLabel = new System.Windows.Forms.RichTextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.caseDescriptionTextBox = new System.Windows.Forms.RichTextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.bleedingLabel = new System.Windows.Forms.Label();
            this.bleedingPicture = new System.Windows.Forms.PictureBox();
            this.emptyPanel = new System.Windows.Forms.Panel();
            this.autoModeImage = new System.Windows.Forms.PictureBox();
            this.infoLabel = new System.Windows.Forms.Label();
            this.instruModeImage = new System.Windows.Forms.PictureBox();
            this.topPanel = new System.Windows.Forms.Panel();
            this.showOnlyCompatibleCheckBox = new System.Windows.Forms.CheckBox();
            this.filterTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.panelWaitForSync = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelSetFilterWait.SuspendLayout();
            this.paper.SuspendLayout();
            this.caseDescriptionPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).BeginInit();
            this.emptyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoModeImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.instruModeImage)).BeginInit();
            this.topPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelWaitForSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelWaitForSync);
            this.splitContainer1.Panel1.Controls.Add(this.panelSetFilterWait);
            this.splitContainer1.Panel1.Controls.Add(this.scenarioListControl);
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Gray;
            this.splitContainer1.Panel2.Controls.Add(this.paper);
            this.splitContainer1.Panel2.Controls.Add(this.emptyPanel);
            // 
            // panelSetFilterWait
            // 
            this.panelSetFilterWait.Controls.Add(this.label1);
            this.panelSetFilterWait.Controls.Add(this.buttonCancelFilter);
            resources.ApplyResources(this.panelSetFilterWait, "panelSetFilterWait");
            this.panelSetFilterWait.Name = "panelSetFilterWait";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancelFilter
            // 
            resources.ApplyResources(this.buttonCancelFilter, "buttonCancelFilter");
            this.buttonCancelFilter.Name = "buttonCancelFilter";
            this.buttonCancelFilter.UseVisualStyleBackColor = true;
            this.buttonCancelFilter.Click += new System.EventHandler(this.buttonCancelFilter_Click);
            // 
            // scenarioListControl
            // 
            resources.ApplyResources(this.scenarioListControl, "scenarioListControl");
            this.scenarioListControl.Name = "scenarioListControl";
            this.scenarioListControl.SelectedItemChangedEvent += new LoginManagers.ScenarioListControl.SelectedItemEventHandler(this.scenarioListControl_SelectedItemChangedEvent);
            this.scenarioListControl.ItemDoubleClickedEvent += new LoginManagers.ScenarioListControl.SelectedItemEventHandler(this.scenarioListControl_ItemDoubleClickedEvent);
            this.scenarioListControl.SetFilterDone += new LoginManagers.ScenarioListControl.SetFilterEventHandler(this.scenarioListControl_SetFilterDone);
            // 
            // paper
            // 
            this.paper.BackColor = System.Drawing.Color.LightYellow;
            this.paper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paper.Controls.Add(this.scenarioInformationControl);
            this.paper.Controls.Add(this.caseDescriptionPanel);
            resources.ApplyResources(this.paper, "paper");
            this.paper.Name = "paper";
            // 
            // scenarioInformationControl
            // 
            this.scenarioInformationControl.BackColor = System.Drawing.Color.Transparent;
            this.scenarioInformationControl.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.scenarioInformationControl, "scenarioInformationControl");
            this.scenarioInformationControl.LockedState = DirectoryEntryLockEnum.Available;
            this.scenarioInformationControl.Name = "scenarioInformationControl";
            this.scenarioInformationControl.Path = null;
            // 
            // caseDescriptionPanel
            // 
            this.caseDescriptionPanel.BackColor = System.Drawing.Color.Ivory;
            resources.ApplyResources(this.caseDescriptionPanel, "caseDescriptionPanel");
            this.caseDescriptionPanel.Controls.Add(this.panel2, 0, 0);
            this.caseDescriptionPanel.Controls.Add(this.panel3, 0, 1);
            this.caseDescriptionPanel.Controls.Add(this.panel4, 0, 2);
            this.caseDescriptionPanel.Name = "caseDescriptionPanel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.caseTypePictureBox);
            this.panel2.Controls.Add(this.caseTypeLabel);
            this.panel2.Controls.Add(this.caseDescriptionLabel);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // caseTypePictureBox
            // 
            resources.ApplyResources(this.caseTypePictureBox, "caseTypePictureBox");
            this.caseTypePictureBox.Name = "caseTypePictureBox";
            this.caseTypePictureBox.TabStop = false;
            // 
            // caseTypeLabel
            // 
            resources.ApplyResources(this.caseTypeLabel, "caseTypeLabel");
            this.caseTypeLabel.Name = "caseTypeLabel";
            // 
            // caseDescriptionLabel
            // 
            resources.ApplyResources(this.caseDescriptionLabel, "caseDescriptionLabel");
            this.caseDescriptionLabel.BackColor = System.Drawing.Color.Ivory;
            this.caseDescriptionLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.caseDescriptionLabel.Name = "caseDescriptionLabel";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.caseDescriptionTextBox);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // caseDescriptionTextBox
            // 
            this.caseDescriptionTextBox.BackColor = System.Drawing.Color.Ivory;
            this.caseDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.caseDescriptionTextBox, "caseDescriptionTextBox");
            this.caseDescriptionTextBox.Name = "caseDescriptionTextBox";
            this.caseDescriptionTextBox.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.bleedingLabel);
            this.panel4.Controls.Add(this.bleedingPicture);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // bleedingLabel
            // 
            resources.ApplyResources(this.bleedingLabel, "bleedingLabel");
            this.bleedingLabel.Name = "bleedingLabel";
            // 
            // bleedingPicture
            // 
            resources.ApplyResources(this.bleedingPicture, "bleedingPicture");
            this.bleedingPicture.Name = "bleedingPicture";
            this.bleedingPicture.TabStop = false;
            // 
            // emptyPanel
            // 
            this.emptyPanel.BackColor = System.Drawing.Color.White;
            this.emptyPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.emptyPanel.Controls.Add(this.autoModeImage);
            this.emptyPanel.Controls.Add(this.infoLabel);
            this.emptyPanel.Controls.Add(this.instruModeImage);
            resources.ApplyResources(this.emptyPanel, "emptyPanel");
            this.emptyPanel.Name = "emptyPanel";
            // 
            // autoModeImage
            // 
            resources.ApplyResources(this.autoModeImage, "autoModeImage");
            this.autoModeImage.Name = "autoModeImage";
            this.autoModeImage.TabStop = false;
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, "infoLabel");
            this.infoLabel.ForeColor = System.Drawing.Color.Gray;
            this.infoLabel.Name = "infoLabel";
            // 
            // instruModeImage
            // 
            resources.ApplyResources(this.instruModeImage, "instruModeImage");
            this.instruModeImage.Name = "instruModeImage";
            this.instruModeImage.TabStop = false;
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            this.topPanel.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.topPanel.Controls.Add(this.showOnlyCompatibleCheckBox);
            this.topPanel.Controls.Add(this.filterTextBox);
            this.topPanel.Controls.Add(this.label3);
            this.topPanel.Controls.Add(this.BrowseButton);
            this.topPanel.Name = "topPanel";
            // 
            // showOnlyCompatibleCheckBox
            // 
            resources.ApplyResources(this.showOnlyCompatibleCheckBox, "showOnlyCompatibleCheckBox");
            this.showOnlyCompatibleCheckBox.Checked = true;
            this.showOnlyCompatibleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showOnlyCompatibleCheckBox.ForeColor = System.Drawing.Color.White;
            this.showOnlyCompatibleCheckBox.Name = "showOnlyCompatibleCheckBox";
            this.showOnlyCompatibleCheckBox.UseVisualStyleBackColor = true;
            this.showOnlyCompatibleCheckBox.CheckedChanged += new System.EventHandler(this.showOnlyCompatibleCheckBox_CheckedChanged);
            // 
            // filterTextBox
            // 
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.TextChanged += new System.EventHandler(this.filterTextBox_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.bottomPanel.Controls.Add(this.panel1);
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            this.bottomPanel.Name = "bottomPanel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Controls.Add(this.OKButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OKButton, "OKButton");
            this.OKButton.Name = "OKButton";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // panelWaitForSync
            // 
            this.panelWaitForSync.Controls.Add(this.label2);
            resources.ApplyResources(this.panelWaitForSync, "panelWaitForSync");
            this.panelWaitForSync.Name = "panelWaitForSync";
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // StartScenarioForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "StartScenarioForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.CaseBaseForm_Load);
            this.Shown += new System.EventHandler(this.CaseBaseForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelSetFilterWait.ResumeLayout(false);
            this.panelSetFilterWait.PerformLayout();
            this.paper.ResumeLayout(false);
            this.caseDescriptionPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).EndInit();
            this.emptyPanel.ResumeLayout(false);
            this.emptyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoModeImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.instruModeImage)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelWaitForSync.ResumeLayout(false);
            this.panelWaitForSync.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
