/*
 * Drives the simulator's sound box: a vocal-sound list with play, stop and repeat buttons,
 * auscultation preset and whole-sound choices with volumes for each body area, a Korotkoff volume
 * slider, an auscultation mute, and a picker for a contraction-synchronised sound. User actions go
 * out through a SoundService, and that service's change events come back to refresh the controls.
 * Those events are subscribed in SetupParameters, so the controls get no service updates until it
 * runs. UpdateGUIFromCapabilities decides which controls the current manikin type shows. The flags
 * dontSendIndexChangeToServer, volumeChangedByServer and wholeComboChangedByServer mark updates
 * that came from the service, so the index-change handlers they trigger do not send them back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum;
using Lleap.EventHub.Handler.Services;
using Lleap.Ui.Base;
using ManikinCapabilitiesHelperCsNet;
using NetDataLib;
using NetParamLibCS;
using Newtonsoft.Json;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using SimulatorApi;
using SimulatorService;
using SimulatorService.Sound;
using Double = System.Double;
using SessionManager = ObsaVex.SessionManager;

namespace ElteNo
{
    /// <summary>
    /// Sound box of the simulator application.
    /// 
    /// Covers Vocal Sounds and Body Sounds.
    /// </summary>
    public partial class SoundControl : GenericUserControl, ISoundControl
    {
        /// <summary>
        /// Created in SetupParameters. OnPausedChanged checks it for null because it can run before
        /// setup.
        /// </summary>
        private VocalSoundPopUp vocalSoundPopUp;
        /// <summary>
        /// Both services are constructed with null parameters and no manikin name. The sound
        /// service is only initialized in SetupParameters.
        /// </summary>
        private readonly SessionService sessionService = new SessionService((ISimulatorParameters)null);
        private readonly SoundService soundService = new SoundService((ISimulatorParameters) null, new ManikinNameEnum?());
        /// <summary>
        /// Cached in UpdateGUIFromCapabilities and read by the capability checks in the whole-sound
        /// handlers. Until then it holds the enum's default value.
        /// </summary>
        private ManikinNameEnum manikinType;
        private Form mainForm;

        /// <summary>
        /// Six folder paths from getUserVocalSoundDirectory, in the same order as
        /// VocalOverrideCombo's six items, so a combo index picks a path. Null until InitVoicePaths
        /// first runs.
        /// </summary>
        private string[] voicePaths;
        /// <summary>
        /// Folder and scenario-file count from the last rebuild. buildBox compares the current
        /// values with these to decide whether it can skip the rebuild.
        /// </summary>
        private string _lastVocalFolder = "";
        private int _lastNrScenarioSoundFiles = 0;
        /// <summary>
        /// Text, not Name, of the node that UpdateBackgroundColors paints as highlighted. markNode
        /// sets it from the playing node, and AfterSelect sets it from the user's selection or to
        /// empty.
        /// </summary>
        private string _highlightedNode;
        /// <summary>
        /// While true, the right-lung controls are disabled and mirror the left lung. Linking is on
        /// at start.
        /// </summary>
        private bool _useLinkedLungSounds = true;
        
        /// <summary>
        /// Set while code changes the contraction combo, so
        /// comboBoxContractionSounds_SelectedIndexChanged does not send that change to the sound
        /// service.
        /// </summary>
        private bool dontSendIndexChangeToServer;
        /// <summary>
        /// Set while OnWholeSoundChanged writes a service-reported volume index, so
        /// OnWholeVolumeSelectionChanged does not send it back.
        /// </summary>
        private bool volumeChangedByServer;
        /// <summary>
        /// Set while OnWholeSoundChanged selects a service-reported whole sound, so
        /// OnWholeSelectionChanged does not send it back.
        /// </summary>
        private bool wholeComboChangedByServer;
        /// <summary>
        /// Backing field of IsSynchSoundSelected. Writes should go through the property, which
        /// keeps the button image, the service and the listeners in step.
        /// </summary>
        private bool isSynchSoundSelected;
        
        /// <summary>
        /// Translated text of the Custom entry that is appended to preset and whole combos. Items
        /// are compared against this exact string, so anything added as Custom must use it.
        /// </summary>
        private readonly string custom = CultureConverter.translate("Custom");

        /// <summary>
        /// Setting this applies the new state at once through UpdateLungSoundsLink. When linking is
        /// turned on, that call also copies the left-lung choices to the right lung.
        /// </summary>
        public bool UseLinkedLungSounds
        {
            get { return _useLinkedLungSounds; }
            set
            {
                _useLinkedLungSounds = value;
                UpdateLungSoundsLink();
            }
        }

        /// <summary>
        /// Builds the designer controls, widens every area drop-down to 300 pixels and hooks Load.
        /// No service events are subscribed until SetupParameters runs.
        /// </summary>
        public SoundControl(Form aMainForm)
            : base(aMainForm)
        {
            mainForm = aMainForm;
            InitializeComponent();
            HeartComboBox.DropDownWidth = 300;
            LeftLungComboBox.DropDownWidth = 300;
            RightLungComboBox.DropDownWidth = 300;
            BowelComboBox.DropDownWidth = 300;
            WholeLeftLungComboBox.DropDownWidth = 300;
            WholeRightLungComboBox.DropDownWidth = 300;
            WholeHeartComboBox.DropDownWidth = 300;
            WholeBowelComboBox.DropDownWidth = 300;
            Load += SoundControl_Load;
            GenericEventRegister(StopButton, PlayButton, RepeatButton, MoreSoundsButton, VocalSoundTreeView, BowelComboBox,
                HeartComboBox, LeftLungComboBox, PulseCheckBox, VolumeSapsSlider, 
                auscultationMuteButton, auscultationMuteCancelButton, RightLungComboBox, advancedSoundsControl, 
                WholeHeartComboBox, WholeBowelComboBox, WholeRightLungComboBox, WholeLeftLungComboBox,
                WholeBowelVolume, WholeRightLungVolume, WholeLeftLungVolume, WholeHeartVolume, LinkPictureBox, 
                pcBodySounds, pcAusculationMute, VocalOverrideCombo, buttonContractionEnable, comboBoxContractionSounds);
        }

        private void SoundControl_Load(object sender, EventArgs e)
        {
            soundService.RefreshAuscultationStatus();
        }

        /// <summary>
        /// The order of steps matters here. The service is initialized before its events are
        /// subscribed. The preset combos are built before AuscultationSoundChanged is subscribed,
        /// so UpdateAuscultationComboBox finds their Tag lists. The two
        /// TriggerEventsWithInitialState calls come after every handler is attached, so whatever
        /// they raise reaches this control.
        /// </summary>
        public override void SetupParameters()
        {
            base.SetupParameters();
            soundService.Initialize();

            soundService.VocalSoundChanged += OnVocalSoundChanged;
            soundService.AuscultationMuteChanged += OnAuscultationMuteChanged;
            soundService.AuscultationMuteTimeChanged += OnAuscultationMuteTimeChanged;

            vocalSoundPopUp = new VocalSoundPopUp(mainForm, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());

            BuildAuscultationComboBoxes();
            soundService.AuscultationSoundChanged += OnAuscultationSoundChanged;
            soundService.AuscultationHeartWholeChanged += OnWholeHeartSoundChanged;
            soundService.AuscultationBowelWholeChanged += OnWholeBowelSoundChanged;
            soundService.AuscultationLeftLungWholeChanged += OnWholeLeftLungSoundChanged;
            soundService.AuscultationLeftLungAnteriorPosteriorWholeChanged += OnAnteriorPosteriorLeftLungSoundChanged;
            soundService.AuscultationRightLungWholeChanged += OnWholeRightLungSoundChanged;
            soundService.AuscultationRightLungAnteriorPosteriorWholeChanged += OnAnteriorPosteriorRightLungSoundChanged;
            soundService.PregnancyContractionSoundChanged += OnPregnancyContractionSoundChanged;
            sessionService.SimulationStartChanged += OnSimulationStartChanged;
            sessionService.TriggerEventsWithInitialState();
            soundService.TriggerEventsWithInitialState();
            
            // An edit made in the body-sounds manager reaches SoundSchemeChanged, which switches
            // that area's combo to Custom.
            BodySoundsManager.Instance.SoundSchemeChanged += SoundSchemeChanged;
        }

        /// <summary>
        /// Raised at the end of buildBox once comboBoxContractionSounds has been refilled, so
        /// listeners can re-read GetSynchSounds.
        /// </summary>
        public event Action SynchSoundListChangedEvent;
        /// <summary>
        /// Raised whenever the synchronised sound or its on/off state is set, even to the same
        /// value, so listeners can re-read SynchedSoundIndex and IsSynchSoundSelected.
        /// </summary>
        public event Action SynchSoundChangedEvent;

        /// <summary>
        /// Reacts only when a session ends (false): the preset lists are rebuilt from the service
        /// and the auscultation status is refreshed. When a session starts, nothing happens.
        /// </summary>
        private void OnSimulationStartChanged(bool sessionStarted)
        {
            if (sessionStarted)
            {
                return;
            }

            BuildAuscultationComboBoxes();
            soundService.RefreshAuscultationStatus();
        }

        private void SetDefaultContractionSound()
        {
            // Only when the service has no contraction sound, and the list has sounds, is a default
            // chosen. The flag keeps this choice from being sent to the server, and the sync
            // toggle is turned off.
            if (soundService.PregnancyContractionSound == string.Empty && comboBoxContractionSounds.Items.Count > 0)
            {
                dontSendIndexChangeToServer = true;
                // Index 0 is the fallback. The loop below overrides it with the first item whose
                // Tag ends with the breathing file name, compared ignoring case.
                comboBoxContractionSounds.SelectedIndex = 0;
                for (int i = 0; i < comboBoxContractionSounds.Items.Count; i++)
                {
                    // buildBox sets a string Tag on every item before it calls this method, so
                    // each Tag is a file key.
                    string tag = (comboBoxContractionSounds.Items[i] as TreeNode).Tag as string;
                    if (tag.EndsWith(@"Breathing through contractions.wav", StringComparison.CurrentCultureIgnoreCase))
                    {
                        comboBoxContractionSounds.SelectedIndex = i;
                        break;
                    }
                }
                // Turning the toggle off through the property also sends an empty contraction
                // sound to the service and raises SynchSoundChangedEvent.
                IsSynchSoundSelected = false;
                dontSendIndexChangeToServer = false;
            }
            // Runs on every call, not only when a default was chosen.
            // DefaultSyncIndexForDeliverySetup becomes the index of the first item whose Tag ends
            // with the pushing file name, and keeps its old value if no item matches.
            for (int i = 0; i < comboBoxContractionSounds.Items.Count; i++)
            {
                string tag = (comboBoxContractionSounds.Items[i] as TreeNode).Tag as string;
                if (tag.EndsWith("Pushing - long.wav", StringComparison.CurrentCultureIgnoreCase))
                {
                    DefaultSyncIndexForDeliverySetup = i;
                    break;
                }
            }
            
        }

        /// <summary>
        /// Applies the link state. The icon shows closed or open, and the right-lung controls are
        /// enabled only when unlinked. When linked and updateLinkedSounds is true, the left lung's
        /// whole sound, volume and preset are copied onto the right lung, and the right-lung
        /// handlers are called directly so the copies reach the service. Callers that react to
        /// service events pass false, so incoming state is not written back to the right lung.
        /// </summary>
        private void UpdateLungSoundsLink(bool updateLinkedSounds = true)
        {
            LinkPictureBox.Enabled = true;
            LinkPictureBox.Image = _useLinkedLungSounds ? Properties.Resources.link_closed_medium : Properties.Resources.link_open_medium;
            WholeRightLungComboBox.Enabled = !_useLinkedLungSounds;
            WholeRightLungVolume.Enabled = !_useLinkedLungSounds;
            RightLungComboBox.Enabled = !_useLinkedLungSounds;
            if (_useLinkedLungSounds)
            {
                if (updateLinkedSounds)
                {
                    // The left lists may end with the blank volume or the Custom entry added by
                    // OnWholeSoundChanged. The same trailing entry is appended on the right first,
                    // so the left index exists in the right list; with 11 volume levels, the blank
                    // sits at index 11.
                    if (WholeLeftLungVolume.Items.Count>0 && WholeLeftLungVolume.Items[WholeLeftLungVolume.Items.Count - 1].ToString() == "" &&
                        WholeRightLungVolume.Items[WholeRightLungVolume.Items.Count - 1].ToString() != "")
                        WholeRightLungVolume.Items.Add("");
                    if (WholeLeftLungComboBox.Items.Count>0 && WholeLeftLungComboBox.Items[WholeLeftLungComboBox.Items.Count - 1].ToString() == custom &&
                        WholeRightLungComboBox.Items[WholeRightLungComboBox.Items.Count - 1].ToString() != custom)
                        WholeRightLungComboBox.Items.Add(custom);
                    // The right-lung handlers only read the combos, so they are called with null
                    // sender and arguments.
                    if (WholeRightLungVolume.SelectedIndex != WholeLeftLungVolume.SelectedIndex)
                    {
                        WholeRightLungVolume.SelectedIndex = WholeLeftLungVolume.SelectedIndex;
                        WholeRightLungVolume_SelectedIndexChanged(null,null);
                    }
                    if (WholeRightLungComboBox.SelectedIndex != WholeLeftLungComboBox.SelectedIndex)
                    {
                        // This is guarded because the right list can be shorter. The handler still
                        // runs, so the right lung's current selection is sent.
                        if (WholeRightLungComboBox.Items.Count > WholeLeftLungComboBox.SelectedIndex)
                            WholeRightLungComboBox.SelectedIndex = WholeLeftLungComboBox.SelectedIndex;
                        WholeRightLungComboBox_SelectedIndexChanged(null,null);
                    }


                    // Preset combos hold translated texts. The right item with equal text is found
                    // by a linear scan, then selected and committed, and the method returns at the
                    // first match. If nothing matches, the right preset stays as it was.
                    if (LeftLungComboBox.SelectedIndex >= 0)
                    {
                        if (RightLungComboBox.SelectedIndex < 0 || RightLungComboBox.Items[RightLungComboBox.SelectedIndex].ToString()
                            != LeftLungComboBox.Items[LeftLungComboBox.SelectedIndex].ToString())
                        {
                            int i = 0;
                            foreach (String item in RightLungComboBox.Items)
                            {
                                if (item.Equals(LeftLungComboBox.Items[LeftLungComboBox.SelectedIndex]))
                                {
                                    RightLungComboBox.SelectedIndex = i;
                                    RightLungComboBox_SelectionChangeCommitted(null, null);
                                    return;
                                }
                                i++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the .wav files of one folder, without subfolders, followed by its .voc files.
        /// Array.Resize grows the wav array and Array.Copy writes the voc entries into its tail.
        /// Example: 3 wav and 2 voc files give 5 entries, with the voc files at indexes 3 and 4.
        /// </summary>
        private FileInfo[] getSoundFiles(string dir)
        {
            FileInfo[] wavFiles = new DirectoryInfo(dir).GetFiles("*.wav");
            FileInfo[] vocFiles = new DirectoryInfo(dir).GetFiles("*.voc");

            Array.Resize<FileInfo>(ref wavFiles, wavFiles.Length + vocFiles.Length);
            Array.Copy(vocFiles, 0, wavFiles, wavFiles.Length - vocFiles.Length, vocFiles.Length);

            return wavFiles;
        }

        /// <summary>
        /// Public entry point for a rebuild that also resets the voice combo to the user's folder
        /// (resetChoice true).
        /// </summary>
        public void UpdateVocalSoundsList()
        {
            buildBox(true);
        }

        #region Vocal sounds box methods

        /// <summary>
        /// Fills VocalOverrideCombo and voicePaths on the first call only. Later calls return at
        /// once, re-syncing the combo with the user's folder when resetChoice is set. The change
        /// handler is attached only after the six paths are filled.
        /// </summary>
        internal void InitVoicePaths(bool resetChoice)
        {
            if (voicePaths != null)
            {
                if (resetChoice)
                    resetVocieChoice();
                return;
            }
            // Needed to ensure translation work
            Thread.CurrentThread.CurrentUICulture = Translator.SelectedCulture;
            voicePaths = new string[6];
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsMale"));
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsFemale"));
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsMaleOld"));
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsFemaleOld"));
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsChild"));
            VocalOverrideCombo.Items.Add(Translator.gettextTranslate("VocalsInfant"));

            // Without an entry assembly, the combo keeps its six items, but every path stays null
            // and no change handler is attached.
            if (Assembly.GetEntryAssembly() == null)
            {
                NetDataLib.Log.Info("Exiting InitVoicePaths early as Assembly.GetEntryAssembly() is null (Unit test not handling foldermanager yet)");
                return;
            }
            
            voicePaths[0] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("male", 30);
            voicePaths[1] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("female", 30);
            voicePaths[2] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("male", 300);
            voicePaths[3] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("female", 300);
            voicePaths[4] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("", 10);
            voicePaths[5] = ObsaVex.FolderManager.get().getUserVocalSoundDirectory("", 1);

            VocalOverrideCombo.SelectedIndexChanged += VocalOverrideCombo_SelectedIndexChanged;
            resetVocieChoice();
        }

        /// <summary>
        /// Selects the combo entry whose path equals the user's vocal folder from FolderManager,
        /// stopping at the first match. If no path matches, the current selection stays.
        /// </summary>
        private void resetVocieChoice()
        {
            if (VocalOverrideCombo.Items.Count>0)
            {
                string usrFolder = ObsaVex.FolderManager.get().getUserVocalSoundDirectory();

                for (int i = 0; i < voicePaths.Length; ++i)
                {
                    if (voicePaths[i] == usrFolder)
                    {
                        // We are removing lasting change and setting right index for preventing loop
                        VocalOverrideCombo.SelectedIndexChanged -= VocalOverrideCombo_SelectedIndexChanged;
                        VocalOverrideCombo.SelectedIndex = i;
                        VocalOverrideCombo.SelectedIndexChanged += VocalOverrideCombo_SelectedIndexChanged;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Choosing a voice rebuilds the list from that voice's folder, without resetting the
        /// choice to the user's folder.
        /// </summary>
        private void VocalOverrideCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            buildBox(false);
        }

        /// <summary>
        /// Rebuilds the vocal list from local files in the chosen folder, followed by scenario
        /// files from the service that do not duplicate a local one. The same nodes then refill
        /// comboBoxContractionSounds, each with its Tag set to the file key the contraction calls
        /// use. After that, the default contraction sound is re-applied and the service's current
        /// one is refreshed.
        /// </summary>
        private void buildBox(bool resetChoice)
        {
            InitVoicePaths(resetChoice);
            string userVocalSoundDirectory;
            // A valid combo selection picks the folder. With no items or no selection, the user's
            // folder from FolderManager is used.
            if (VocalOverrideCombo.Items.Count > 0 && VocalOverrideCombo.SelectedIndex >= 0 && VocalOverrideCombo.SelectedIndex < voicePaths.Length)
                userVocalSoundDirectory = voicePaths[VocalOverrideCombo.SelectedIndex];
            else
                userVocalSoundDirectory = ObsaVex.FolderManager.get().getUserVocalSoundDirectory();
            List<string> scenarioSoundFiles = soundService.ListScenarioSoundFiles();
            // The rebuild is skipped only when the folder is unchanged and there are no scenario
            // files now or at the last rebuild. Any scenario files force a rebuild, because their
            // contents are not compared.
            if (userVocalSoundDirectory == _lastVocalFolder && _lastNrScenarioSoundFiles == 0 && scenarioSoundFiles.Count == 0)
                return;
            _lastVocalFolder = userVocalSoundDirectory;
            _lastNrScenarioSoundFiles = scenarioSoundFiles.Count;
            
            FileInfo[] files = getSoundFiles(userVocalSoundDirectory);
            List<TreeNode> localVocalSounds = new List<TreeNode>();

            foreach (FileInfo f in files)
            {
                TreeNode treeNode = new TreeNode();
                // Name holds the full path, which playback and SoundFileExists use. Text is the
                // display name that markNode and the highlight compare.
                treeNode.Name = Path.Combine(userVocalSoundDirectory, f.Name);
                treeNode.NodeFont = CommonStyles.generalFontSmalNormal;

                // For the ko locale the bare file name is shown. Otherwise the VocalSound_ key is
                // translated, and if the result still starts with that prefix the prefix is cut
                // off, so 'VocalSound_Cough' becomes 'Cough'.
                if (SapsCommonResources.Translator.Locale == "ko")
                    treeNode.Text = f.Name.Substring(0, f.Name.LastIndexOf('.'));
                else
                    treeNode.Text = SapsCommonResources.Translator.gettextTranslate("VocalSound_" + f.Name.Substring(0, f.Name.LastIndexOf('.')));

                if (treeNode.Text.StartsWith("VocalSound_"))
                    treeNode.Text = treeNode.Text.Substring("VocalSound_".Length);
                treeNode.ImageIndex = PLAYERICON.SOUND_IMAGE;
                treeNode.SelectedImageIndex = PLAYERICON.SOUND_IMAGE;
                localVocalSounds.Add(treeNode);
            }

            // Add only new server sounds to list.
            List<TreeNode> serverVocalSounds = new List<TreeNode>();
            foreach (string file in scenarioSoundFiles)
            {
                string s = Path.GetFileName(file);

                // The extension is cut at the last dot. The bare name is then compared against
                // local node texts, both as it is and translated.
                String actualFileWithoutExtension = s.Substring(0, s.LastIndexOf('.'));

                // A match on display text removes the local node, so the scenario copy is listed
                // instead. A match on the folder-relative key (path without separators, plus .wav)
                // means the file is already local, and the scenario copy is skipped. Either match
                // ends the scan, so the list is not iterated further after a removal.
                bool fileAlreadyExists = false;
                foreach (TreeNode tn in localVocalSounds)
                {
                    if (tn.Text == actualFileWithoutExtension || tn.Text == Translator.gettextTranslate(actualFileWithoutExtension))
                    {
                        // We have a file with the same name on server; the server version replaces the local one.
                        localVocalSounds.Remove(tn);
                        break;
                    }
                    if (getUniqueFileName(tn.Name) == actualFileWithoutExtension + ".wav")
                    {
                        fileAlreadyExists = true;
                        break;
                    }
                }

                if (!fileAlreadyExists)
                {
                    TreeNode treeNode = new TreeNode();
                    // The {Server}; prefix marks a scenario sound. SoundFileExists accepts it
                    // without a disk check, and the contraction Tag later takes the part after the
                    // semicolon.
                    treeNode.Name = "{Server};" + s;
                    treeNode.NodeFont = CommonStyles.generalFontSmalNormal;
                    if (SapsCommonResources.Translator.Locale == "ko")
                        treeNode.Text = actualFileWithoutExtension;
                    else
                        treeNode.Text = SapsCommonResources.Translator.gettextTranslate(actualFileWithoutExtension);
                    treeNode.ImageIndex = PLAYERICON.SOUND_IMAGE;
                    treeNode.SelectedImageIndex = PLAYERICON.SOUND_IMAGE;
                    serverVocalSounds.Add(treeNode);
                }
            }

            // BeginUpdate batches the repaint. The finally block resumes drawing even if adding
            // nodes throws.
            VocalSoundTreeView.BeginUpdate();
            try
            {
                VocalSoundTreeView.Nodes.Clear();
                VocalSoundTreeView.Nodes.AddRange(localVocalSounds.ToArray());

                VocalSoundTreeView.Nodes.AddRange(serverVocalSounds.ToArray());
                // The first node is selected after each rebuild. That raises AfterSelect, which
                // sets the play button and the highlight.
                if (VocalSoundTreeView.Nodes.Count > 0)
                    VocalSoundTreeView.SelectedNode = VocalSoundTreeView.Nodes[0];

                // Ensure that we are seeing the right highlight again
            
                foreach (TreeNode tn in VocalSoundTreeView.Nodes)
                {
                    tn.Text = tn.Text; // Trigger a reload of the item;
                }
            }
            finally
            {
                VocalSoundTreeView.EndUpdate();
            }

            // Sync sound management
            comboBoxContractionSounds.Items.Clear();
            foreach (var item in localVocalSounds)
            {
                item.Tag = getUniqueFileName(item.Name); // name contains: path = old name is replaced by new name in server case...
                comboBoxContractionSounds.Items.Add(item);
            }
            foreach (var item in serverVocalSounds)
            {
                // For scenario nodes, the Tag is the bare file name after the {Server}; prefix.
                item.Tag = item.Name.Split(';')[1];
                comboBoxContractionSounds.Items.Add(item);
            }
            // Listeners hear about the new list before the default selection is re-applied.
            if (SynchSoundListChangedEvent != null)
                SynchSoundListChangedEvent();
            SetDefaultContractionSound();
            soundService.RefreshPregnancyContractionSound();
        }

        #endregion

        #region Event methods

        #region Vocal sounds event methods

        /// <summary>
        /// Toggles the pop-up. When shown, it is placed left of and above the button, offset by its
        /// own width and twice its height, clamped to the screen's top-left corner, and limited to
        /// the primary screen height. Example: a converted point of (900, 700) with a 300×200
        /// pop-up gives (600, 300).
        /// </summary>
        private void MoreSoundsButton_Click(object sender, EventArgs e)
        {
            if (vocalSoundPopUp.Visible)
            {
                vocalSoundPopUp.Hide();
                return;
            }

            vocalSoundPopUp.Show();


            Point p = MoreSoundsButton.PointToScreen(MoreSoundsButton.Location);
            p.X -= vocalSoundPopUp.Width;
            p.Y -= 2 * vocalSoundPopUp.Height;

            if (p.Y < 0)
                p.Y = 0;
            if (p.X < 0)
                p.X = 0;

            if (vocalSoundPopUp.Height > Screen.PrimaryScreen.Bounds.Height)
                vocalSoundPopUp.Height = Screen.PrimaryScreen.Bounds.Height;

            vocalSoundPopUp.Location = p;
        }

        private void StopButtonVocalSoundBox_Click(object sender, EventArgs e)
        {
            soundService.StopVocalSound();
        }

        /// <summary>
        /// Hover images change only while a vocal sound plays. Otherwise the stop button keeps the
        /// pressed image that UpdateVocalSoundGui sets for STOPPED.
        /// </summary>
        private void StopButtonVocalSoundBox_MouseEnter(object sender, EventArgs e)
        {
            if (soundService.IsVocalSoundPlaying)
            {
                StopButton.Image = Properties.Resources.ButtonStopMouseOver;
            }
        }

        private void StopButtonVocalSoundBox_MouseLeave(object sender, EventArgs e)
        {
            if (soundService.IsVocalSoundPlaying)
            {
                StopButton.Image = Properties.Resources.ButtonStop;
            }
        }

        private void StopButtonVocalSoundBox_MouseDown(object sender, MouseEventArgs e)
        {
            StopButton.Image = Properties.Resources.ButtonStopDown;
        }

        /// <summary>
        /// Playback runs on playBackgroundWorker, off the UI thread. A click while the worker is
        /// busy is ignored. The node Name, either a path or a {Server}; key, is the file passed,
        /// and pausing is allowed.
        /// </summary>
        private void PlayButtonVocalSoundBox_Click(object sender, EventArgs e)
        {
            if (VocalSoundTreeView.SelectedNode != null && !playBackgroundWorker.IsBusy)
            {
                playBackgroundWorker.RunWorkerAsync(new PlayInfo(VocalSoundTreeView.SelectedNode.Name, true));
            }
        }

        /// <summary>
        /// The active hover image shows only when the selected node is the current vocal, or
        /// nothing is selected, and a sound is playing. While a different sound plays, the image is
        /// left as it is.
        /// </summary>
        private void PlayButtonVocalSoundBox_MouseEnter(object sender, EventArgs e)
        {
            if ((VocalSoundTreeView.SelectedNode == null || soundService.IsSameAsCurrentVocal(VocalSoundTreeView.SelectedNode.Name))
                && soundService.IsVocalSoundPlaying)
            {
                PlayButton.Image = Properties.Resources.ButtonPlayActiveMouseOver;
            }
            else if (!soundService.IsVocalSoundPlaying)
            {
                PlayButton.Image = Properties.Resources.ButtonPlayInactiveMouseOver;
            }
        }
        

        /// <summary>
        /// Follows the same rule as MouseEnter, restoring the non-hover images.
        /// </summary>
        private void PlayButtonVocalSoundBox_MouseLeave(object sender, EventArgs e)
        {
            if ((VocalSoundTreeView.SelectedNode == null || soundService.IsSameAsCurrentVocal(VocalSoundTreeView.SelectedNode.Name))
                && soundService.IsVocalSoundPlaying)
            {
                PlayButton.Image = Properties.Resources.ButtonPlayActive;
            }
            else if (!soundService.IsVocalSoundPlaying)
            {
                PlayButton.Image = Properties.Resources.ButtonPlayInactive;
            }
        }

        private void PlayButtonVocalSoundBox_MouseDown(object sender, MouseEventArgs e)
        {
            PlayButton.Image = Properties.Resources.ButtonPlayInactiveDown;
        }

        private void RepeatButtonVocalSoundBox_Click(object sender, EventArgs e)
        {
            soundService.ToggleVocalRepeat();
        }

        /// <summary>
        /// A VocalRepeat of -1 counts as the active repeat state and any other value as inactive.
        /// UpdateVocalSoundGui uses the same test.
        /// </summary>
        private void RepeatButtonVocalSoundBox_MouseEnter(object sender, EventArgs e)
        {
            RepeatButton.Image = soundService.VocalRepeat == -1
                ? Properties.Resources.ButtonRepeatActiveMouseOver
                : Properties.Resources.ButtonRepeatInactiveMouseOver;
        }

        private void RepeatButtonVocalSoundBox_MouseLeave(object sender, EventArgs e)
        {
            RepeatButton.Image = soundService.VocalRepeat == -1
                    ? Properties.Resources.ButtonRepeatActive
                    : Properties.Resources.ButtonRepeatInactive;
        }

        private void RepeatButtonVocalSoundBox_MouseDown(object sender, MouseEventArgs e)
        {
            RepeatButton.Image = soundService.VocalRepeat == -1
                ? Properties.Resources.ButtonRepeatActiveDown
                : Properties.Resources.ButtonRepeatInactiveDown;
        }

        /// <summary>
        /// A double-click acts exactly like the play button.
        /// </summary>
        private void VocalSoundListView_DoubleClick(object sender, EventArgs e)
        {
            PlayButtonVocalSoundBox_Click(sender, e);
        }

        #endregion

        #endregion

        #region Vocal sounds box logic

        /// <summary>
        /// Updates from the service are marshalled to the UI thread with BeginInvoke. They are
        /// dropped while there is no handle or the control is hidden, because
        /// SoundControl_VisibleChanged asks for fresh status once the control is shown.
        /// </summary>
        private void OnVocalSoundChanged(VocalSoundInfo info)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            if (!Visible)
            {
                return;
            }

            BeginInvoke(new Action<VocalSoundInfo>(UpdateVocalSoundGui), info);
        }

        /// <summary>
        /// For STOPPED, the status is passed on so markNode keeps the user's selection highlighted.
        /// PLAYING and PAUSED mark the file's node bold with the play or pause icon. Afterwards the
        /// vocal controls are re-enabled, with stop enabled only while playing or paused, and the
        /// highlight colours are redrawn.
        /// </summary>
        private void UpdateVocalSoundGui(VocalSoundInfo info)
        {
            switch (info.Status)
            {
                case PlayerStatus.STOPPED:
                    markNode(VocalSoundTreeView, info.VocalFile, CommonStyles.generalFontSmalNormal, CommonStyles.generalFontSmalNormal, PLAYERICON.SOUND_IMAGE, PLAYERICON.SOUND_IMAGE, PlayerStatus.STOPPED);
                    PlayButton.Image = Properties.Resources.ButtonPlayInactive;
                    StopButton.Image = Properties.Resources.ButtonStopDown;
                    break;
                case PlayerStatus.PLAYING:
                    markNode(VocalSoundTreeView, info.VocalFile, CommonStyles.generalFontSmalBold, CommonStyles.generalFontSmalNormal, PLAYERICON.PLAY_IMAGE, PLAYERICON.SOUND_IMAGE);
                    PlayButton.Image = Properties.Resources.ButtonPlayActive;
                    StopButton.Image = Properties.Resources.ButtonStop;
                    break;
                case PlayerStatus.PAUSED:
                    markNode(VocalSoundTreeView, info.VocalFile, CommonStyles.generalFontSmalBold, CommonStyles.generalFontSmalNormal, PLAYERICON.PAUSE_IMAGE, PLAYERICON.SOUND_IMAGE);
                    PlayButton.Image = Properties.Resources.ButtonPlayInactive;
                    StopButton.Image = Properties.Resources.ButtonStop;
                    break;
            }

            RepeatButton.Image = (info.Repeat == -1) ? Properties.Resources.ButtonRepeatActive : Properties.Resources.ButtonRepeatInactive;

            VocalSoundTreeView.Enabled = true;
            PlayButton.Enabled = true;
            StopButton.Enabled = info.Status != PlayerStatus.STOPPED;
            RepeatButton.Enabled = true;
            MoreSoundsButton.Enabled = true;
            UpdateBackgroundColors();
        }

        #region Vocal sound light system

        protected override void OnPausedChanged(bool paused)
        {
            base.OnPausedChanged(paused);
            // The pop-up may not exist yet if pausing happens before SetupParameters.
            if (vocalSoundPopUp != null)
            {
                vocalSoundPopUp.Enabled = !paused;
            }
        }

        /**
         * Marks specified node in a tree view as active/passive. 
         * 
         * Currently sets font and image index
         */
        private void markNode(TreeView listView, String file, Font activeFont, Font passiveFont,
            int activeIconIndex, int passiveIconIndex, PlayerStatus? status = null)
        {
            // The file key is split on ';'. When the second part contains the first, the first
            // part is the node text to find. Otherwise the second part without its extension is
            // used. Example: 'abc;Cough.wav' gives 'Cough'.
            if (!file.Equals(""))
            {
                string[] arr = file.Split(';');
                if (arr.Length > 1 && arr[1].Contains(arr[0])) // Scenario content
                    file = arr[0];
                else
                    file = arr[1].Substring(0, arr[1].LastIndexOf('.'));

                // The node whose text matches becomes active. Of the other nodes, only the last
                // one whose icon is not the passive icon is reset, so at most one node turns
                // passive per call.
                int passiveIndex = -1;
                int activeIndex = -1;

                for (int i = 0; i < listView.Nodes.Count; i++)
                {
                    if (file.Equals(listView.Nodes[i].Text))
                        activeIndex = i;
                    else if (listView.Nodes[i].ImageIndex != passiveIconIndex)
                        passiveIndex = i;
                }

                if (activeIndex != -1)
                {
                    listView.Nodes[activeIndex].ImageIndex = activeIconIndex;
                    listView.Nodes[activeIndex].SelectedImageIndex = activeIconIndex;
                    listView.Nodes[activeIndex].NodeFont = activeFont;   // Update item layout
                    listView.Nodes[activeIndex].Text = listView.Nodes[activeIndex].Text; // Trigger a reload of the item;

                    if (status == PlayerStatus.STOPPED && VocalSoundTreeView.SelectedNode != null)
                    {
                        // Keep the user's current selection highlighted
                        _highlightedNode = VocalSoundTreeView.SelectedNode.Text;
                    }
                    else
                    {
                        _highlightedNode = listView.Nodes[activeIndex].Text;
                    }
                }
                if (passiveIndex != -1)
                {
                    listView.Nodes[passiveIndex].ImageIndex = passiveIconIndex;
                    listView.Nodes[passiveIndex].SelectedImageIndex = passiveIconIndex;
                    listView.Nodes[passiveIndex].NodeFont = passiveFont; // Update items layout
                    listView.Nodes[passiveIndex].Text = listView.Nodes[passiveIndex].Text; // Trigger a reload of the item;
                }
            }
        }

        /// <summary>
        /// Paints the node whose Text equals _highlightedNode with the menu highlight and white
        /// text, and every other node with WhiteSmoke and black. It also selects that node if it is
        /// not already selected, which raises AfterSelect again. All nodes that share that text are
        /// painted.
        /// </summary>
        private void UpdateBackgroundColors()
        {
            foreach (TreeNode tn in VocalSoundTreeView.Nodes)
            {
                if (tn.Text == _highlightedNode)
                {
                    tn.BackColor = SystemColors.MenuHighlight;
                    tn.ForeColor = Color.White;
                    if (VocalSoundTreeView.SelectedNode == null || VocalSoundTreeView.SelectedNode.Text != tn.Text)
                    {
                        VocalSoundTreeView.SelectedNode = tn;
                    }
                }
                else
                {
                    tn.BackColor = Color.WhiteSmoke;
                    tn.ForeColor = Color.Black;
                }
            }
        }

        #endregion
        #endregion

        #region Vocal sounds methods

        /// <summary>
        /// Hands the transfer dialog's WillUserAllowTransferIfFileIsBig to the service as a
        /// callback. Called from the play worker thread.
        /// </summary>
        public void PlayPauseMedia(string vocalFile, bool allowPause)
        {
            soundService.PlayPauseMedia(vocalFile, allowPause, 
                ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig);
        }

        /// <summary>
        /// Cuts as many leading characters as the vocal base directory has, then removes every
        /// directory separator, which flattens the relative path into one key. Example: base 'C:\V'
        /// and 'C:\V\male\Cough.wav' give 'maleCough.wav'. The name must start with the base path.
        /// </summary>
        private string getUniqueFileName(string fileName)
        {
            string tmpFolder = ObsaVex.FolderManager.get().getUserVocalSoundBaseDirectory();

            string tmptext = fileName.Substring(tmpFolder.Length);
            char c = Path.DirectorySeparatorChar;
            tmptext = tmptext.Replace(c.ToString(), "");
            return tmptext;
        }

        #endregion

        #region Body sounds methods

        private void BuildAuscultationComboBoxes()
        {
            BuildAuscultationComboBox(HeartComboBox, AuscultationArea.HEART);
            BuildAuscultationComboBox(LeftLungComboBox, AuscultationArea.LEFT_LUNG);
            BuildAuscultationComboBox(RightLungComboBox, AuscultationArea.RIGHT_LUNG);
            BuildAuscultationComboBox(BowelComboBox, AuscultationArea.BOWEL);
        }

        /// <summary>
        /// Clears the box, stores the raw preset names in Tag, and adds their translations in the
        /// same order, so a combo index maps straight to a preset name. If the service throws
        /// ArgumentOutOfRangeException, the box stays empty and Tag keeps its previous list.
        /// </summary>
        private void BuildAuscultationComboBox(ComboBox box, AuscultationArea area)
        {
            box.Items.Clear();

            try
            {
                List<string> presetNames = soundService.ListAuscultationPresets(area);

                box.Tag = presetNames;
                foreach (String presetName in presetNames)
                {
                    box.Items.Add(TranslatePreset(presetName));
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                return;
            }
        }

        /// <summary>
        /// A 'Scenario:' or 'Handler:' marker makes the text from a fixed offset (10 or 9) the
        /// preset name and adds a translated category prefix. Each offset is one past the marker,
        /// so the marker is expected at the start and followed by one character. The name is looked
        /// up with a StandardPresets_ prefix first, and bare if the result still starts with that
        /// prefix. Example: 'Scenario: Normal' gives the translated 'Scenario', then ': ', then the
        /// translation of 'Normal'.
        /// </summary>
        internal string TranslatePreset(string s)
        {
            string category = "";
            string trimmedString = s;
            int scenarioIndex = s.IndexOf("Scenario:");
            int handlerIndex = s.IndexOf("Handler:");
            if (scenarioIndex >= 0)
            {
                category = "Scenario";
                trimmedString = s.Substring(10);
            }
            else if (handlerIndex >= 0)
            {
                category = "Handler";
                trimmedString = s.Substring(9);
            }
            string translationId = "StandardPresets_" + trimmedString;
            string result = SapsCommonResources.Translator.gettextTranslate(translationId);
            if (result.StartsWith("StandardPresets_"))
                result = SapsCommonResources.Translator.gettextTranslate(trimmedString);
            if (category != "")
                return SapsCommonResources.Translator.gettextTranslate(category) + ": " + result;
            return result;
        }


        #endregion

        #region Body sounds event methods

        // Heart

        private void HeartComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox_SelectionChangeCommitted(HeartComboBox, AuscultationArea.HEART);
        }

        // Lungs

        private void LeftLungComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // After the user commits a left-lung preset, a linked right lung gets the same preset.
            ComboBox_SelectionChangeCommitted(LeftLungComboBox, AuscultationArea.LEFT_LUNG);
            if (_useLinkedLungSounds) UpdateLungSoundsLink();
        }

        private void RightLungComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox_SelectionChangeCommitted(RightLungComboBox, AuscultationArea.RIGHT_LUNG);
        }
        
        // Bowel

        private void BowelComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox_SelectionChangeCommitted(BowelComboBox, AuscultationArea.BOWEL);
        }
        
        private void PulseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The check state goes straight to the service. It also fires when
            // UpdateAuscultationGui changes Checked from service data.
            soundService.SetBloodPressureAuscultationGap(PulseCheckBox.Checked);
        }

        /// <summary>
        /// Code-driven changes flagged by dontSendIndexChangeToServer are ignored, and so is an
        /// empty selection. Otherwise the node Name, a path or a {Server}; key, is sent together
        /// with the big-file check callback.
        /// </summary>
        private void comboBoxContractionSounds_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dontSendIndexChangeToServer)
                return;

            if (comboBoxContractionSounds.SelectedIndex < 0)
                return;
            TreeNode treeNode = comboBoxContractionSounds.SelectedItem as TreeNode;
            soundService.SetPregnancyContractionSound(treeNode.Name, ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig);
        }

        /// <summary>
        /// Flips the toggle through the property, whose setter already informs the service. When
        /// the toggle turns on with a selection, the Tag file name is sent, the index handler then
        /// sends the Name, and listeners are notified.
        /// </summary>
        private void buttonContractionEnable_Click(object sender, EventArgs e)
        {
            IsSynchSoundSelected = !IsSynchSoundSelected;
            if (!IsSynchSoundSelected || comboBoxContractionSounds.SelectedIndex < 0)
            {
                return;
            }

            string tag = (comboBoxContractionSounds.Items[comboBoxContractionSounds.SelectedIndex] as TreeNode).Tag as string;

            soundService.SetPregnancyContractionSound(tag);
            comboBoxContractionSounds_SelectedIndexChanged(null,null);
            if (SynchSoundChangedEvent != null)
                SynchSoundChangedEvent();
        }

        #endregion

        #region Body sounds logic

        /// <summary>
        /// A change from the service. The flag keeps the index handler from echoing it. A non-empty
        /// file turns the toggle on and selects the item whose Tag equals the file, searching from
        /// the second item; an empty file turns it off. The setter's own index-handler call is
        /// suppressed by the flag, but turning off still sends an empty sound to the service. If
        /// nothing matches and nothing is selected, the default is chosen.
        /// </summary>
        private void OnPregnancyContractionSoundChanged(string file)
        {
            dontSendIndexChangeToServer = true;
            int index = -1;
            if (file != "")
            {
                IsSynchSoundSelected = true;
                for (int i = 1; i < comboBoxContractionSounds.Items.Count; i++)
                {
                    if (file.Equals((comboBoxContractionSounds.Items[i] as TreeNode).Tag))
                    {
                        index = i;
                        break;
                    }
                }
            }
            else
            {
                IsSynchSoundSelected = false;
            }
            if (index >=0 && comboBoxContractionSounds.SelectedIndex != index)
            {
                comboBoxContractionSounds.SelectedIndex = index;
            }
            else if (comboBoxContractionSounds.SelectedIndex < 0)
            {
                SetDefaultContractionSound();
            }

            if (SynchSoundChangedEvent != null)
                SynchSoundChangedEvent();
            dontSendIndexChangeToServer = false;
        }

        /// <summary>
        /// Marshalled to the UI thread. Dropped while hidden or without a handle, because becoming
        /// visible refreshes the status.
        /// </summary>
        private void OnAuscultationSoundChanged(AuscultationSoundInfo info)
        {
            if (!Visible)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                return;
            }

            BeginInvoke(new Action<AuscultationSoundInfo>(UpdateAuscultationGui), info);
        }

        /// <summary>
        /// The label follows the slider while it is dragged. Only ValueCommit sends the value to
        /// the service.
        /// </summary>
        private void VolumeSapsSlider_ValueChanged(object sender, ScrollEventArgs e)
        {
            VolumeCounterLabel.Text = (VolumeSapsSlider.Value).ToString();
        }

        private void VolumeSapsSlider_ValueCommit(object sender, EventArgs e)
        {
            soundService.SetBloodPressureKorotkoffVolume(VolumeSapsSlider.Value);
        }

        /// <summary>
        /// Selects each preset combo by its raw preset name, refreshes both lungs' whole sounds,
        /// and syncs the Korotkoff controls. It then re-applies the link state with false, so this
        /// incoming data is not copied from left to right.
        /// </summary>
        private void UpdateAuscultationGui(AuscultationSoundInfo info)
        {
            LeftLungComboBox.Enabled = true;
            UpdateAuscultationComboBox(HeartComboBox, info.HeartPresetName);
            UpdateAuscultationComboBox(LeftLungComboBox, info.LeftLungPresetName);
            UpdateAuscultationComboBox(RightLungComboBox, info.RightLungPresetName);
            UpdateAuscultationComboBox(BowelComboBox, info.BowelPresetName);
            soundService.RefreshAuscultationBothLungsWhole();
            PulseCheckBox.Checked = info.AuscultationGap;
            VolumeSapsSlider.Value = info.KorotkoffVolume;
            VolumeCounterLabel.Text = info.KorotkoffVolume.ToString();
            UpdateLungSoundsLink(false);
        }

        /// <summary>
        /// Selects the item whose Tag position holds the raw preset name. An unknown name selects
        /// the Custom entry, which is added once at the end if missing. Setting SelectedIndex from
        /// code does not raise SelectionChangeCommitted, so nothing is sent back. Exceptions are
        /// reported to the warning manager.
        /// </summary>
        private void UpdateAuscultationComboBox(ComboBox box, string value)
        {
            if (box.Items.Count == 0)
            {
                return;
            }
            try
            {
                if (value == "Custom" && !box.Items.Contains(custom))
                {
                    box.Items.Add(custom);
                }

                // Can be null depending on if BuildAuscultationComboBoxes is being done later.
                List<string> presetNames = box.Tag as List<string>;
                // With a null Tag the loop body never runs, because comparing against a null count
                // is false.
                for (int i = 0; i < presetNames?.Count; i++)
                {
                    if (presetNames[i] == value)
                    {
                        box.SelectedIndex = i;
                        return;
                    }
                }
                if (box.Items.Contains(custom))
                {
                    box.SelectedIndex = box.Items.IndexOf(custom);
                }
                else
                {
                    box.Items.Add(custom);
                    box.SelectedIndex = box.Items.Count - 1;
                }
            } catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex);
            }
        }

        /// <summary>
        /// A positive time shows the countdown, and shows the cancel button only if the mute button
        /// itself is visible. Zero or less clears the label and hides cancel. The short
        /// patient-case button text always includes the formatted time, even at 0.
        /// </summary>
        private void OnAuscultationMuteTimeChanged(int muteTime)
        {
            if (muteTime > 0)
            {
                auscultationMuteTimeLabel.Text = string.Format(Properties.Resources.timeLeftFormat, muteTime);
                auscultationMuteCancelButton.Visible = auscultationMuteButton.Visible;
            }
            else
            {
                auscultationMuteTimeLabel.Text = "";
                auscultationMuteCancelButton.Visible = false;
            }
            pcAusculationMute.Text = Properties.Resources.auscultationFocusShort + " ("+string.Format(Properties.Resources.timeLeftFormat, muteTime)+")";
        }


        private void OnAuscultationMuteChanged(bool enabled)
        {
            // The service enables or disables both mute buttons together.
            auscultationMuteButton.Enabled = enabled;
            pcAusculationMute.Enabled = enabled;
        }

        private void SoundControl_Resize(object sender, EventArgs e)
        {
        }

        private void SoundControl_VisibleChanged(object sender, EventArgs e)
        {
            // Showing the control makes up for the updates that the Visible checks in the service
            // callbacks dropped.
            if (Visible)
            {
                soundService.RefreshVocalSoundStatus();
                soundService.RefreshAuscultationStatus();
            }
        }

        private void playBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The argument is the PlayInfo from
            // PlayButtonVocalSoundBox_Click.
            PlayInfo info = e.Argument as PlayInfo;
            PlayPauseMedia(info.VocalFile, info.AllowPause);
        }

        private void auscultationMuteButton_Click(object sender, EventArgs e)
        {
            soundService.MuteAuscultation();
        }

        private void auscultationMuteCancelButton_Click(object sender, EventArgs e)
        {

            soundService.CancelMuteAuscultation();
        }

        private void VocalSoundPanel_Leave(object sender, EventArgs e)
        {
            // When we leave the control, return it to the value it was when we arrived.
            if (soundService.IsVocalSoundPlaying || soundService.IsVocalSoundPaused)
            {
                // Reselects the node whose Name the service reports as the current vocal. The
                // first match wins.
                for (int i = 0; i < VocalSoundTreeView.Nodes.Count; i++)
                {
                    if (soundService.IsSameAsCurrentVocal(VocalSoundTreeView.Nodes[i].Name))
                    {
                        VocalSoundTreeView.SelectedNode = VocalSoundTreeView.Nodes[i];
                        break;
                    }
                }
            }
        }

        private void advancedSoundsControl_Click(object sender, EventArgs e)
        {
            // Opens the body-sounds manager, passing the inverse of patient-case mode.
            BodySoundsManager.Instance.Show(!BodySoundsManager.Instance.IsPatientCaseMode);
        }

        // Get a ComboBox belonging to an area
        private ComboBox GetComboBox(AuscultationArea area)
        {
            switch (area)
            {
                case AuscultationArea.BOWEL:
                    return BowelComboBox;
                case AuscultationArea.HEART:
                    return HeartComboBox;
                case AuscultationArea.LEFT_LUNG:
                    return LeftLungComboBox;
                case AuscultationArea.RIGHT_LUNG:
                    return RightLungComboBox;
                // Any other area gives null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// An edit in the body-sounds manager makes the area's preset Custom. The entry is added if
        /// missing and then selected, the service gets the untranslated 'Custom', and the link is
        /// refreshed without copying left to right.
        /// </summary>
        private void SoundSchemeChanged(SimulatorService.Sound.AuscultationLocation location, AuscultationArea area)
        {
            ComboBox box = GetComboBox(area);
            if (!box.Items.Contains(custom))
            {
                box.Items.Add(custom);
            }
            box.SelectedItem = custom;
            soundService.SetPresetForArea(area, "Custom", false, false);
            UpdateLungSoundsLink(false);
        }

        /// <summary>
        /// Choosing Custom sends nothing. Any other choice sends the raw preset at the same index
        /// from Tag and then removes Custom. Custom is always appended last, so the real presets
        /// keep their indexes in line with Tag.
        /// </summary>
        private void ComboBox_SelectionChangeCommitted(ComboBox box, AuscultationArea area)
        {
            if (box.SelectedItem.ToString() == custom)
            {
                return;
            }
            string preset = ((List<string>)box.Tag)[box.SelectedIndex];
            soundService.SetPresetForArea(area, preset, true, false);

            if (box.Items.Contains(custom))
            {
                box.Items.Remove(custom);
            }
        }

        #region Capabilities

        /// <summary>
        /// In patient-case mode, the vocal, mute and pulse controls are hidden. Otherwise controls
        /// are shown according to the manikin's features, and the slider range comes from that
        /// feature's range. Next, each area chooses between its preset and whole-sound combos, and
        /// the service refreshes those values. The mute controls show only for a fixed list of
        /// manikin types.
        /// </summary>
        public override void UpdateGUIFromCapabilities()
        {
            manikinType = SessionManager.get().ManikinType;
            UpdateLungSoundsLink();
            AuscultationLabel.Visible = !BodySoundsManager.Instance.IsPatientCaseMode;
            pcPanel.Visible = BodySoundsManager.Instance.IsPatientCaseMode;
            tableLayoutPanel1.Visible = !BodySoundsManager.Instance.IsPatientCaseMode;
            VocalSoundPanel.Visible = !BodySoundsManager.Instance.IsPatientCaseMode;
            PulseLabel.Visible = !BodySoundsManager.Instance.IsPatientCaseMode && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseBloodPressureKorotkoffVolume, manikinType);
            PulseCheckBox.Visible = !BodySoundsManager.Instance.IsPatientCaseMode && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseBloodPressureAuscultationGap, manikinType);
            VolumePanel.Visible = !BodySoundsManager.Instance.IsPatientCaseMode && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseBloodPressureKorotkoffVolume, manikinType);
            // Min and Max are cast to int, so any fractional part is truncated.
            ResponseRange bp_char = ManikinCapabilitiesModel.get().GetRange(ZalrevelResponseBloodPressureKorotkoffVolume, default(PlatformNameEnum), manikinType);
            VolumeSapsSlider.Minimum = (int)bp_char.Min;
            VolumeSapsSlider.Maximum = (int)bp_char.Max;

            // The contraction-sound row shows only for manikins with the contraction phase
            // feature.
            tableLayoutPanelContractionSound.Visible = ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponsePregnantContractionPhase, manikinType);
            advancedSoundsControl.Visible =
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationHeartPresetName, manikinType) ||
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftPresetName, manikinType) ||
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightPresetName, manikinType) ||
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationBowelPresetName, manikinType) ||
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, manikinType) ||
                ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightAnteriorWhole, manikinType);

            SetupWholeComboBox(HeartComboBox, WholeHeartComboBox, WholeHeartVolume, ZalrevelResponseAuscultationHeartPresetName, 
                ZalrevelResponseAuscultationHeartWhole, ZalrevelResponseAuscultationHeartWholeVolume_Percent, HeartLabel);
            soundService.RefreshAuscultationHeartWhole();

            SetupWholeComboBox(LeftLungComboBox, WholeLeftLungComboBox, WholeLeftLungVolume, ZalrevelResponseAuscultationLungLeftPresetName,
                ZalrevelResponseAuscultationLungLeftWhole, ZalrevelResponseAuscultationLungLeftWholeVolume_Percent, LeftLungsLabel);
            
            SetupWholeComboBox(RightLungComboBox, WholeRightLungComboBox, WholeRightLungVolume, ZalrevelResponseAuscultationLungRightPresetName,
                ZalrevelResponseAuscultationLungRightWhole, ZalrevelResponseAuscultationLungRightWholeVolume_Percent, RightLungLabel);
            soundService.RefreshAuscultationBothLungsWhole();
            // The link icon shows whenever either left-lung combo is visible.
            LinkPictureBox.Visible = LeftLungComboBox.Visible || WholeLeftLungComboBox.Visible;

            SetupWholeComboBox(BowelComboBox, WholeBowelComboBox, WholeBowelVolume, ZalrevelResponseAuscultationBowelPresetName,
                ZalrevelResponseAuscultationBowelWhole, ZalrevelResponseAuscultationBowelWholeVolume_Percent, BowelLabel);
            soundService.RefreshAuscultationBowelWhole();
            
            auscultationMuteButton.Visible = false;
            auscultationMuteCancelButton.Visible = false;
            auscultationMuteLabel.Visible = false;
            auscultationMuteTimeLabel.Visible = false;

            if (SessionManager.get().ManikinType == ManikinNameEnum.Airway_Larry_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Asthma_Larry_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Ashley_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Chad_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.CHAD_PRO_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.CodeBleu2_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.EILEEN_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Erin_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Jerry_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Karen_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Meg_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.Nikolai_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.NursingAnneVS_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.NursingAnneXS_ ||
                SessionManager.get().ManikinType == ManikinNameEnum.OBGYN_Torso_)
            {
                auscultationMuteButton.Visible = true;
                // Cancel shows only while a mute time is running.
                auscultationMuteCancelButton.Visible = soundService.AuscultationMuteTime > 0;
                auscultationMuteLabel.Visible = true;
                auscultationMuteTimeLabel.Visible = true;
            }


            soundService.RefreshAuscultationStatus();
        }

        /// <summary>
        /// A preset combo wins when the manikin supports the preset feature. Otherwise the
        /// whole-sound combo and its volume show if the whole feature exists, or, for lungs, the
        /// anterior feature. In patient-case mode every control of the area is hidden. The label
        /// shows if either combo does.
        /// </summary>
        private void SetupWholeComboBox(ComboBox presetCombo, ComboBox wholeCombo, ComboBox wholeVolume, AllResponsesEnum presetParamId, AllResponsesEnum wholeParamId, AllResponsesEnum wholeVolumeParamId, Label comboLabel)
        {

            ManikinNameEnum tmpManikinType = SessionManager.get().ManikinType;
            if (BodySoundsManager.Instance.IsPatientCaseMode)
            {
                presetCombo.Visible = false;
                wholeCombo.Visible = false;
                wholeVolume.Visible = false;
                comboLabel.Visible = false;
                return;
            }
            presetCombo.Visible = ManikinCapabilitiesModel.get().HasFeature(presetParamId, tmpManikinType);
            presetCombo.Enabled = presetCombo.Visible;
            wholeCombo.Visible = (!presetCombo.Visible && (ManikinCapabilitiesModel.get().HasFeature(wholeParamId, tmpManikinType) ||
                (wholeParamId == ZalrevelResponseAuscultationLungLeftWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, tmpManikinType)) ||
                (wholeParamId == ZalrevelResponseAuscultationLungRightWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightAnteriorWhole, tmpManikinType))
                ));
            wholeVolume.Visible = (!presetCombo.Visible && (ManikinCapabilitiesModel.get().HasFeature(wholeVolumeParamId, tmpManikinType) ||
                (wholeParamId == ZalrevelResponseAuscultationLungLeftWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, tmpManikinType)) ||
                (wholeParamId == ZalrevelResponseAuscultationLungRightWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightAnteriorWhole, tmpManikinType))
                ));

            if (wholeCombo.Visible)
            {
                // Lungs with anterior support use the anterior choices plus Custom, and keep a
                // blank volume entry that OnWholeSoundChanged selects when the anterior and
                // posterior volumes differ. Other areas drop the blank entry.
                List<String> wholeValues = ManikinCapabilitiesModel.get().GetChoices(wholeParamId, tmpManikinType);
                // Adding generic blank choice of volume
                if (!wholeVolume.Items.Contains(""))
                    wholeVolume.Items.Add("");
                // Add a choice for posterior in lung combo boxes
                if (wholeParamId == ZalrevelResponseAuscultationLungLeftWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, tmpManikinType))
                {
                    wholeValues = ManikinCapabilitiesModel.get().GetChoices(ZalrevelResponseAuscultationLungLeftAnteriorWhole, tmpManikinType);
                    wholeValues.Add(custom);
                }
                else if (wholeParamId == ZalrevelResponseAuscultationLungRightWhole && ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightAnteriorWhole, tmpManikinType))
                {
                    wholeValues = ManikinCapabilitiesModel.get().GetChoices(ZalrevelResponseAuscultationLungRightAnteriorWhole, tmpManikinType);
                    wholeValues.Add(custom);
                }
                else if(wholeVolume.Items.Contains(""))
                    wholeVolume.Items.Remove("");
                // Tag holds the raw choices in item order, so an index maps back to the value sent
                // to the service.
                wholeCombo.Tag = wholeValues;
                wholeCombo.Items.Clear();
                if (wholeValues != null)
                {
                    foreach (String tmpvalue in wholeValues)
                    {
                        wholeCombo.Items.Add(Translator.responseValueTranslate(AllResponsesEnumToString(wholeParamId), tmpvalue));
                    }
                }
            }
            comboLabel.Visible = presetCombo.Visible || wholeCombo.Visible;
        }

        /// <summary>
        /// Shows a whole sound and volume reported by the service. With a second (posterior) sound,
        /// if it differs from the first and the manikin has both left-lung features, the combo
        /// shows Custom. Otherwise the matching entry is selected, and a trailing Custom is removed
        /// when a second sound was given. Volumes follow the same pattern with the blank entry.
        /// </summary>
        private void OnWholeSoundChanged(
            ComboBox wholeCombo,
            ComboBox wholeVolumeCombo,
            string soundName,
            int volume,
            string secondSoundName = null,
            int secondVolume = -1)
        {
            // Don't potentially select previous index implicitly if sound list has not been populated yet
            if (wholeCombo.Items.Count == 0)
            {
                return;
            }

            bool anteriorPosteriorLungSounds = ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, manikinType);
            bool leftLungSound = ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftPosteriorWhole, manikinType);
            if (secondSoundName != null && soundName != secondSoundName && leftLungSound && anteriorPosteriorLungSounds)
            {
                if (wholeCombo.Items[wholeCombo.Items.Count - 1].ToString() != custom)
                    wholeCombo.Items.Add(custom);
                wholeCombo.SelectedIndex = wholeCombo.Items.Count - 1;
            }
            else
            {
                if (secondSoundName != null && wholeCombo.Items[wholeCombo.Items.Count - 1].ToString() == custom)
                    wholeCombo.Items.RemoveAt(wholeCombo.Items.Count - 1);
                try
                {					
                    // The flag makes OnWholeSelectionChanged ignore this change, and finally
                    // clears it even if selection throws. If no value matches, the selection
                    // stays.
                    wholeComboChangedByServer = true;
                    List<String> wholeValues = wholeCombo.Tag as List<String>;
                    if (wholeValues != null)
                    {
                        for (int i = 0; i < wholeValues.Count; i++)
                        {
                            if (wholeValues[i] == soundName)
                            {
                                wholeCombo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Info("SoundControl: OnWholeSoundChanged: Failed to set whole sound index for sound " + soundName + ": " + ex.Message);
                }
                finally
                {
                    wholeComboChangedByServer = false;
                }
            }

            bool leftLungVolume = ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftPosteriorWholeVolume_Percent, manikinType);
            bool anteriorPosteriorVolume = ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWholeVolume_Percent, manikinType);
            if (secondVolume >= 0 && secondVolume != volume && anteriorPosteriorVolume && leftLungVolume)
            {
                if (wholeVolumeCombo.Items[wholeVolumeCombo.Items.Count - 1].ToString() != "")
                    wholeVolumeCombo.Items.Add("");
                wholeVolumeCombo.SelectedIndex = wholeVolumeCombo.Items.Count - 1;
            }
            else
            {
                if (secondVolume >= 0 && wholeVolumeCombo.Items[wholeVolumeCombo.Items.Count - 1].ToString() == "")
                    wholeVolumeCombo.Items.RemoveAt(wholeVolumeCombo.Items.Count - 1);
                // The index is (100 - volume) / 10, rounded: 100 gives 0, 70 gives 3 and 0 gives
                // 10. Math.Round rounds halves to even, so 75 gives 2.5, which becomes 2. A volume
                // outside 0 to 100 gives an index that throws, and the exception is logged.
                int indexToUse = (int)Math.Round((100 - volume) / 10.0); // Duplication.
                try
                {
                    volumeChangedByServer = true;
                    wholeVolumeCombo.SelectedIndex = indexToUse;
                }
                catch (Exception ex)
                {
                    Log.Info(string.Format("SoundControl: OnWholeSoundChanged: Failed to set volume index {0} for volume {1}: {2}", indexToUse, volume, ex.Message));
                }
                finally
                {
                    volumeChangedByServer = false;
                }
                return;
            }
            // Reached only after the branch for differing volumes, and selects the trailing blank
            // entry again.
            wholeVolumeCombo.SelectedIndex = wholeVolumeCombo.Items.Count - 1;
        }

        private void OnWholeHeartSoundChanged(SoundWithVolume info)
        {
            OnWholeSoundChanged(
                WholeHeartComboBox,
                WholeHeartVolume,
                info.Name,
                info.Volume
            );
        }

        private void OnWholeBowelSoundChanged(SoundWithVolume info)
        {
            OnWholeSoundChanged(
                WholeBowelComboBox,
                WholeBowelVolume,
                info.Name,
                info.Volume
            );
        }
        
        private void OnWholeLeftLungSoundChanged(SoundWithVolume info)
        {
            WholeLeftLungComboBox.Enabled = true;
            WholeLeftLungVolume.Enabled = true;
            // Selecting the left combos raises their index handlers, which copy to the right lung
            // while linked. Turning the link off for the duration stops that. The final call
            // restores the link look without copying.
            WithoutLinkedLungs(() =>
            {
                OnWholeSoundChanged(
                    WholeLeftLungComboBox,
                    WholeLeftLungVolume,
                    info.Name,
                    info.Volume);
            });

            UpdateLungSoundsLink(false);
        }

        /// <summary>
        /// Returns early when the manikin has neither the left anterior nor the left posterior
        /// whole feature. Unlike the single-value handler, it does not suspend the link.
        /// </summary>
        private void OnAnteriorPosteriorLeftLungSoundChanged(SoundWithVolume anterior, SoundWithVolume posterior)
        {
            // Do not update if no left lung functionality is listed
            if (!ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftAnteriorWhole, manikinType) &&
                !ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungLeftPosteriorWhole, manikinType))
                return;

            WholeLeftLungComboBox.Enabled = true;
            WholeLeftLungVolume.Enabled = true;

            OnWholeSoundChanged(
                WholeLeftLungComboBox,
                WholeLeftLungVolume,
                anterior.Name,
                anterior.Volume,
                posterior.Name,
                posterior.Volume);

            UpdateLungSoundsLink(false);
        }

        private void OnWholeRightLungSoundChanged(SoundWithVolume info)
        {
            OnWholeSoundChanged(
                WholeRightLungComboBox,
                WholeRightLungVolume,
                info.Name,
                info.Volume);
        }
        private void OnAnteriorPosteriorRightLungSoundChanged(SoundWithVolume anterior, SoundWithVolume posterior)
        {
            // Do not update if no right lung functionality is listed
            if (!ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightAnteriorWhole, manikinType) &&
                !ManikinCapabilitiesModel.get().HasFeature(ZalrevelResponseAuscultationLungRightPosteriorWhole, manikinType))
                return;

            OnWholeSoundChanged(
                WholeRightLungComboBox,
                WholeRightLungVolume,
                anterior.Name,
                anterior.Volume,
                posterior.Name,
                posterior.Volume);
        }

        /// <summary>
        /// The volume is 100 - 10 × index, so index 3 gives 70. The blank entry is not sent, and
        /// neither are changes flagged by volumeChangedByServer.
        /// </summary>
        private void OnWholeVolumeSelectionChanged(ComboBox wholeVolumeCombo, AuscultationArea area)
        {
            if (wholeVolumeCombo.SelectedItem.ToString() != "" && !volumeChangedByServer)
            {
                int volume = (int)(100 - (10 * wholeVolumeCombo.SelectedIndex));
                soundService.SetAuscultationVolume(area, volume);
            }
        }

        /// <summary>
        /// Sends the raw value at the selected index from Tag, unless the choice is Custom or the
        /// change came from the service.
        /// </summary>
        private void OnWholeSelectionChanged(ComboBox wholeCombo, AuscultationArea area)
        {
            List<String> wholeValues = wholeCombo.Tag as List<String>;
            if (wholeValues != null && wholeCombo.SelectedItem.ToString() != custom && !wholeComboChangedByServer)
            {
                string selectedSound = wholeValues[wholeCombo.SelectedIndex];
                soundService.SetPresetForArea(area, selectedSound, false, true);
            }
        }

        private void WholeHeartComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeSelectionChanged(WholeHeartComboBox, AuscultationArea.HEART);
        }

        private void WholeLeftLungComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeSelectionChanged(WholeLeftLungComboBox, AuscultationArea.LEFT_LUNG);
            if (_useLinkedLungSounds) UpdateLungSoundsLink();
        }

        private void WholeRightLungComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeSelectionChanged(WholeRightLungComboBox, AuscultationArea.RIGHT_LUNG);
        }

        private void WholeBowelComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeSelectionChanged(WholeBowelComboBox, AuscultationArea.BOWEL);
        }

        private void WholeHeartVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeVolumeSelectionChanged(WholeHeartVolume, AuscultationArea.HEART);
        }

        private void WholeLeftLungVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeVolumeSelectionChanged(WholeLeftLungVolume, AuscultationArea.LEFT_LUNG);
            if (_useLinkedLungSounds) UpdateLungSoundsLink();
        }

        private void WholeRightLungVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeVolumeSelectionChanged(WholeRightLungVolume, AuscultationArea.RIGHT_LUNG);
        }

        private void WholeBowelVolume_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnWholeVolumeSelectionChanged(WholeBowelVolume, AuscultationArea.BOWEL);
        }

        #endregion

        #endregion

        /// <summary>
        /// Play is enabled only for a file on disk or a {Server}; node. For the current vocal, the
        /// image shows active or inactive according to the play state. For any other node it shows
        /// inactive, unless something is playing. Finally, the selection becomes the highlighted
        /// node.
        /// </summary>
        private void VocalSoundListView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (VocalSoundTreeView.SelectedNode != null && SoundFileExists(VocalSoundTreeView.SelectedNode.Name))
            {
                
                PlayButton.Enabled = true;
                if (soundService.IsSameAsCurrentVocal(VocalSoundTreeView.SelectedNode.Name))
                {
                    PlayButton.Image = (soundService.IsVocalSoundPlaying) ? Properties.Resources.ButtonPlayActive : Properties.Resources.ButtonPlayInactive;
                }
                else if (!soundService.IsVocalSoundPlaying)
                {
                    PlayButton.Image = Properties.Resources.ButtonPlayInactive;
                }

            }
            else
            {
                PlayButton.Enabled = false;
                PlayButton.Image = soundService.IsVocalSoundPlaying ? Properties.Resources.ButtonPlayActiveDown : Properties.Resources.ButtonPlayInactiveDown;

            }

            if (VocalSoundTreeView.SelectedNode != null)
            {
                _highlightedNode = VocalSoundTreeView.SelectedNode.Text;
            }
            else
            {
                _highlightedNode = "";
            }

            UpdateBackgroundColors();
        }

        private bool SoundFileExists(string filename)
        {
            if (filename.StartsWith("{Server};"))
            {
                // Workaround to make server sounds selectable for playing
                return true;
            }

            // A local node is checked on disk by its full path, held in Name.
            return File.Exists(filename);
        }

        private void LinkPictureBox_Click(object sender, EventArgs e)
        {
            UseLinkedLungSounds = !UseLinkedLungSounds;
        }

        /// <summary>
        /// Indexes into imageListVocalSoundControl, whose designer keys are play at 0, pause at 1
        /// and empty at 2.
        /// </summary>
        private struct PLAYERICON
        {
            public const int SOUND_IMAGE = 2;
            public const int PLAY_IMAGE = 0;
            public const int PAUSE_IMAGE = 1;
        }

        /// <summary>
        /// Changing the index goes through comboBoxContractionSounds_SelectedIndexChanged, which
        /// sends the sound unless the change is suppressed. An unchanged index instead turns the
        /// toggle on.
        /// </summary>
        public void ApplySynchSoundIndex(int soundIndex)
        {
            if (comboBoxContractionSounds.SelectedIndex != soundIndex)
                comboBoxContractionSounds.SelectedIndex = soundIndex;
            else
                EnableSynchSound(true);
        }

      
        public void EnableSynchSound(bool enable)
        {
            IsSynchSoundSelected = enable;

        }

        /// <summary>
        /// Returns the display texts in combo order, so a position matches SynchedSoundIndex and
        /// ApplySynchSoundIndex.
        /// </summary>
        public List<string> GetSynchSounds()
        {
            List<string> ret = new List<string>();
            foreach (var item in comboBoxContractionSounds.Items)
            {
                ret.Add((item as TreeNode).Text);
            }
            return ret;
        }

        /// <summary>
        /// Index of the pushing sound found by SetDefaultContractionSound. It stays 0 until a match
        /// is found.
        /// </summary>
        public int DefaultSyncIndexForDeliverySetup { get; private set; }

        public int SynchedSoundIndex
        {
            get
            {
                return comboBoxContractionSounds.SelectedIndex;
            }
        }


        /// <summary>
        /// Each set updates the button image first. Turning off tells the service there is no
        /// contraction sound, and stops the vocal if it is the selected item's scenario copy.
        /// Turning on resends the selected item through the index handler. Listeners get
        /// SynchSoundChangedEvent either way, even when the value did not change.
        /// </summary>
        public bool IsSynchSoundSelected
        {
            get
            {
                return isSynchSoundSelected;
            }
            set
            {
                isSynchSoundSelected = value;

                buttonContractionEnable.BackgroundImageLayout = ImageLayout.Stretch;
                buttonContractionEnable.BackgroundImage = value ? Properties.Resources.SoundControlVolumeUp : Properties.Resources.SoundControlVolumeOff;


                if (!value)
                    soundService.SetPregnancyContractionSound(string.Empty);
                else
                    comboBoxContractionSounds_SelectedIndexChanged(null,null);


                TreeNode treeNode = comboBoxContractionSounds.SelectedItem as TreeNode;

                // The key is rebuilt from the Tag with the {Server}; prefix, so it is compared in
                // the scenario key form.
                if (!value && treeNode != null && soundService.IsSameAsCurrentVocal("{Server};" + treeNode.Tag))
                {
                    soundService.StopVocalSound();
                }


                if (SynchSoundChangedEvent != null)
                    SynchSoundChangedEvent();
            }
        }

        public void ToggleSynchSoundUsage()
        {
            // Exceptions from the setter, including those from its service calls, are logged and
            // not passed to the caller.
            try
            {
                IsSynchSoundSelected = !IsSynchSoundSelected;
            }
            catch (Exception ex)
            {
                Log.Info($"Error toggling sound: {ex}");
            }
        }

        #region Misc
        /// <summary>
        /// Runs the action with the link flag false and restores the earlier value in finally, even
        /// if the action throws. Only the field changes, so UpdateLungSoundsLink is not called.
        /// </summary>
        private void WithoutLinkedLungs(Action action)
        {
            bool useLinkedLungsSounds = _useLinkedLungSounds;
            try
            {
                _useLinkedLungSounds = false;
                action();
            }
            finally
            {
                _useLinkedLungSounds = useLinkedLungsSounds;
            }
        }

       
        /// <summary>
        /// The patient-case buttons reuse the handlers of the normal controls.
        /// </summary>
        private void pcBodySounds_Click(object sender, EventArgs e)
        {
            advancedSoundsControl_Click(sender, e);
        }

        private void pcAusculationMute_Click(object sender, EventArgs e)
        {
            auscultationMuteButton_Click(sender, e);
        }

        /// <summary>
        /// Leaving the tree repaints the highlight colours from _highlightedNode.
        /// </summary>
        private void VocalSoundTreeView_Leave(object sender, EventArgs e)
        {
            UpdateBackgroundColors();
        }
        #endregion
    }
}
