/*
 * Saves and restores the position, size, splitter and docking state of a WinForms control tree.
 * All of it goes through one settings dictionary keyed by control name. Loading picks a serialized
 * layout file: the per-user latest file, then the shipped default for the resolution, then a
 * fixed-resolution fallback. It fills settings from that file and walks every named control in the
 * tree, applying any matching entry. If that standard load fails, a legacy path fills settings
 * instead from an XML style file, which has a default section and per-resolution sections for each
 * mode. Saving reads the same properties back from the live controls, including undocked forms and
 * tabs, into settings and serializes them, while the docking helpers check the same dictionary and
 * collapse split panels whose contents were undocked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using NetDataLib;
using ZalrevelWidgets;

namespace ElteNo
{
    /// <summary>
    /// Per-control docking rule read from the style file. INVALID, the -1 value, means no rule, and
    /// IsAllowedToDock and IsAllowedToUndock treat it exactly like a control that has no entry at
    /// all.
    /// </summary>
    public enum DockingPolicies
    {
        INVALID = -1,
        ALWAYSUNDOCKED,
        ALWAYSDOCKED,
    };

    /// <summary>
    /// Controls GUI layout
    /// </summary>
    public class LayoutManager
    {
        /// <summary>
        /// Names of the per-mode sections under root in the XML style file. The layout mode picks
        /// one of them in GetDefaultSettings and GetSettingsForCurrentResolution; any mode other
        /// than AUTOLAYOUT and MANUALLAYOUT reads the old-convention section.
        /// </summary>
        private const string AUTOMODESECTIONSTRING = "automode";
        private const string MANUALMODESECTIONSTRING = "manualmode";
        private const string MANUALMODEOLDCONVENTIONSTRING = "manualmodeoldconvention";

        /// <summary>
        /// File-name prefixes joined to the mode-and-resolution tag. In manual mode on a 1920x1080
        /// primary screen, the user's last layout is named latest.MANUALLAYOUT_1920x1080 and the
        /// shipped one Default.MANUALLAYOUT_1920x1080.
        /// </summary>
        private const string LATESTLAYOUTNAME = "latest.";
        private const string DEFAULTLAYOUTNAME = "Default.";
        
        /// <summary>
        /// Not const because the constructor may prefix it with the application startup directory
        /// when the bare name is not found relative to the working directory.
        /// </summary>
        private string GUISTYLEPATH = "GUIStyle.xml";

        /// <summary>
        /// Last layout deserialized by LoadLayoutFromFile; settings is assigned from its
        /// GUISettings right after each successful deserialize.
        /// </summary>
        private GUILayoutData loadedGUILayoutData;
        /// <summary>
        /// Single instance, created lazily by get.
        /// </summary>
        private static LayoutManager instance;
        /// <summary>
        /// Control name to GUISetting map, shared by loading, saving and the docking checks. Split
        /// panels are keyed as the container name plus .Panel1 or .Panel2, and the save and apply
        /// loops skip controls with an empty name.
        /// </summary>
        private SerializableDictionary<string, GUISetting> settings;
        /// <summary>
        /// Style XML loaded by LoadSettings and read by the two section parsers; between legacy
        /// loads it keeps the last file read.
        /// </summary>
        private XmlDocument doc;
        /// <summary>
        /// Index into Screen.AllScreens whose resolution picks the per-resolution style section. It
        /// is set from the style file's PrimaryMonitorIndex element, and falls to 0 when that
        /// element or its value attribute is absent or the value does not parse.
        /// </summary>
        public int PrimaryMonitorIndex;
        /// <summary>
        /// Set by UpdateControlParameters whenever it applies a window state to a Form.
        /// LoadCustomLayout clears it first and reports an error if no Form in the tree received
        /// one.
        /// </summary>
        private bool hasSetWindowState;

        /// <summary>
        /// Private so that get is the only way to obtain an instance.
        /// </summary>
        private LayoutManager()
        {
            settings = new SerializableDictionary<string, GUISetting>();
            doc = new XmlDocument();

            // Falls back to the startup directory when GUIStyle.xml is not found relative to the
            // current working directory. The combined path is not checked here; LoadSettings
            // reports it if it is also missing.
            if(!File.Exists(GUISTYLEPATH))
            {
                GUISTYLEPATH = Application.StartupPath + Path.DirectorySeparatorChar + GUISTYLEPATH;
            }
        }
        /// <summary>
        /// Legacy settings load: reads the whole style file into doc, then fills settings from the
        /// mode's default section and overlays the section for the current monitor resolution. The
        /// order matters because GetDefaultSettings clears settings and sets PrimaryMonitorIndex,
        /// which the resolution lookup then uses to choose its section.
        /// </summary>
        private void LoadSettings(LayoutMode mode)
        {
            // Load GUI style file
            if (!File.Exists(GUISTYLEPATH))
            {
                // With a missing style file, settings keeps whatever it held before, so
                // CreateLayoutLegacy applies the previous contents to the controls.
                ClientWarningManager.get().reportError("Could not open file containing GUI scheme (" + GUISTYLEPATH + ")");
                return;
            }
            StreamReader reader = new StreamReader(GUISTYLEPATH);
            doc.LoadXml(reader.ReadToEnd());
            reader.Close();

            GetDefaultSettings(mode);
            GetSettingsForCurrentResolution(mode);
        }
        /// <summary>
        /// Builds the mode-and-resolution tag used as the file-name suffix and as the save dialog's
        /// extension, taken from the primary screen only. Manual mode on a 1920x1080 primary screen
        /// gives MANUALLAYOUT_1920x1080.
        /// </summary>
        public string getLayoutExtensionForCurrentResolution()
        {
            LayoutMode layoutMode = getLayoutMode();
            Rectangle Monitor1Bounds = Screen.PrimaryScreen.Bounds;
            Size ScreenSize = Monitor1Bounds.Size;
            string layoutName = layoutMode.ToString() + "_" + ScreenSize.Width + "x" + ScreenSize.Height;
            return layoutName;

        }
        /// <summary>
        /// Tries layout files in order: the user's latest file for this tag, the shipped default
        /// for this tag, then the fixed fallback resolution. If the chosen file fails to
        /// deserialize or validate, it retries the default for this tag, or the fallback when that
        /// default is missing, and returns the result of that second attempt.
        /// </summary>
        private bool LoadStandardSettings()
        {
            string layoutName = getLayoutExtensionForCurrentResolution();

            string latestlayoutPath = Path.Combine(ObsaVex.FolderManager.get().getUserWindowLayoutsDirectory(), LATESTLAYOUTNAME + layoutName);
            bool fileExists = File.Exists(latestlayoutPath);
            if (!fileExists)
            {
                latestlayoutPath = Path.Combine(ObsaVex.FolderManager.get().getDefaultWindowLayoutsDirectory(), DEFAULTLAYOUTNAME + layoutName);
            }

            fileExists = File.Exists(latestlayoutPath);
            if (!fileExists)
            {
                latestlayoutPath = getFallbackLayoutPath();
            }
            // LoadLayoutFromFile has already replaced settings when validation rejects a file, so
            // the retry below overwrites that rejected data.
            if (!LoadLayoutFromFile(latestlayoutPath))
            {
                ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.WRN_DEBUG_INFORMATION, "%msg="+"LayoutManager.LoadStandardSettings: Error loading layout file. Loading default layout instead.");
                latestlayoutPath = Path.Combine(ObsaVex.FolderManager.get().getDefaultWindowLayoutsDirectory(), DEFAULTLAYOUTNAME + layoutName);
                fileExists = File.Exists(latestlayoutPath);
                if (fileExists)
                {
                    return LoadLayoutFromFile(latestlayoutPath);
                }else
                {
                    return LoadLayoutFromFile(getFallbackLayoutPath());
                }
            }
            return true;
        }
        /// <summary>
        /// Deserializes a GUILayoutData file and takes its GUISettings as the live settings before
        /// validating. If validation then fails, settings already holds the rejected data. Any
        /// exception from reading or deserializing is reported and turned into false, so callers
        /// only see the boolean.
        /// </summary>
        private bool LoadLayoutFromFile(string path)
        {
            try
            {
                XmlFileSerializer<GUILayoutData> saveREgister = new XmlFileSerializer<GUILayoutData>();
                loadedGUILayoutData = saveREgister.Deserialize(path);
                settings = loadedGUILayoutData.GUISettings;

                if(!ValidateLayout())
                {
                    ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.WRN_DEBUG_INFORMATION, "%msg=" + "LayoutManager.LoadLayoutFromFile: Invalid layout data when loading layout file.");
                    return false;
                }
            }catch (Exception e)
            {
                ClientWarningManager.get().reportException(e,"Layoutmanager.LoadLayoutFromFile: Failed to create layout. Reason");
                return false;
            }
            //Everything is OK
            return true;
        }
        /// <summary>
        /// Checks the main form entry only. An offset beyond 10000 pixels in either direction, or a
        /// width or height under 150, rejects the layout, while -1 for width or height means unset
        /// and passes. For example, X = -12000 fails, Width = 100 fails and Width = -1 passes. A
        /// layout with no SapsMainForm entry is accepted.
        /// </summary>
        private bool ValidateLayout()
        {
            GUISetting SapsMainSettings;
            if (!settings.TryGetValue("SapsMainForm", out SapsMainSettings))
            {
                return true; // We're in the boot sequence right now; sapsMainForm is not loaded yet.
            }

            int x = SapsMainSettings.X;
            int y = SapsMainSettings.Y;
            int w = SapsMainSettings.Width;
            int h = SapsMainSettings.Height;

            if (Math.Abs(x) > 10 * 1000 || Math.Abs(y) > 10 * 1000 || (w < 150 && w != -1) || (h < 150 && h != -1))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Path of a shipped default chosen from a fixed pair by screen height. Primary screens at
        /// least 1024 pixels tall get the 1280x1024 file and shorter ones the 1280x800 file, so a
        /// 1366x768 screen in auto mode gives Default.AUTOLAYOUT_1280x800 in the default layouts
        /// directory.
        /// </summary>
        private string getFallbackLayoutPath()
        {
            LayoutMode layoutmode = getLayoutMode();
            //These options are always available within a base install:
            string resolutionSpecifier;
            Size ScreenSize = Screen.PrimaryScreen.Bounds.Size;
            if (ScreenSize.Height >= 1024){
                resolutionSpecifier = layoutmode.ToString() + "_1280x1024";
            }else{
                resolutionSpecifier = layoutmode.ToString() + "_1280x800";
            }
            string path = ObsaVex.FolderManager.get().getDefaultWindowLayoutsDirectory();
            // Joined with a backslash separator rather than Path.Combine.
            string result = path + "\\" + DEFAULTLAYOUTNAME + resolutionSpecifier;
            return result;
        }
        /// <summary>
        /// Copies the live geometry of the base control, and of every exact-type
        /// LayoutAwareSplitContainer under it, into settings, creating entries for named controls
        /// that have none. Existing entries are updated in place through the ref argument. Fields
        /// that GetControlParameters does not write, such as DockingPolicy, keep their loaded
        /// values.
        /// </summary>
        private void GetCurrentLayout(Control baseCtl, LayoutMode mode)
        {
            GUISetting aSetting;
            if (baseCtl.Name != "")
            {
                if (settings.TryGetValue(baseCtl.Name, out aSetting))
                {
                    GetControlParameters(baseCtl, ref aSetting);
                }
                else
                {
                    // On a miss TryGetValue leaves aSetting null, so GetControlParameters
                    // allocates the new GUISetting that is then added under the control's name.
                    GetControlParameters(baseCtl, ref aSetting);
                    settings.Add(baseCtl.Name, aSetting);
                }
            }
            List<LayoutAwareSplitContainer> splitContainers = BuildListOfLayoutAwareSplitContainers(baseCtl);

            foreach (Control ctl in splitContainers)
            {
                if (ctl.Name == "")
                {
                    continue;
                }
                GUISetting settingsparameter;
                if (settings.TryGetValue(ctl.Name, out settingsparameter))
                {
                    GetControlParameters(ctl, ref settingsparameter);
                }
                else
                {
                    GetControlParameters(ctl, ref settingsparameter);
                    settings.Add(ctl.Name, settingsparameter);
                }
                // For split containers each panel is stored under its own key, for example
                // mainSplit.Panel1. CreateLayoutLegacy and LoadCustomLayout look panels up using
                // the same naming.
                SplitContainer split = ctl as SplitContainer;
                if (split != null)
                {
                    if (settings.TryGetValue(ctl.Name + ".Panel1", out settingsparameter))
                    {
                        GetControlParameters(split.Panel1, ref settingsparameter);
                    }
                    else
                    {
                        GetControlParameters(split.Panel1, ref settingsparameter);
                        settings.Add(ctl.Name + ".Panel1", settingsparameter);
                    }
                    if (settings.TryGetValue(ctl.Name + ".Panel2", out settingsparameter))
                    {
                        GetControlParameters(split.Panel2, ref settingsparameter);
                    }
                    else
                    {
                        GetControlParameters(split.Panel2, ref settingsparameter);
                        settings.Add(ctl.Name + ".Panel2", settingsparameter);
                    }
                }
            }
        }
        /// <summary>
        /// Records the undocked parts of the UI; a base control that is not a Form is ignored,
        /// since only a Form has owned forms. Every entry flagged ManuallyUndocked is dropped
        /// first, then entries are rebuilt from the user controls and tabs that are undocked right
        /// now. A control that has since been docked again ends up with no entry at all.
        /// </summary>
        private void GetUndockedControls(Control baseCtl, LayoutMode mode)
        {
            Form baseForm = baseCtl as Form;
            if (baseForm == null)
            {
                return;
            }

            List<string> keysToBeRemoved = new List<string>();
            // Keys are collected into a separate list first because removing from the dictionary
            // while enumerating its Keys would throw.
            foreach (String guisetting in settings.Keys)
            {
                if (settings[guisetting].ManuallyUndocked == 1)
                {
                    keysToBeRemoved.Add(guisetting);
                }
            }
            foreach (String key in keysToBeRemoved)
            {
                settings.Remove(key);
            }

            //Get undocked user controls
            foreach (Form ownedForm in baseForm.OwnedForms)
            {
                // Only owned forms of type UndockedControlForm that host a named
                // GenericUserControl are recorded. GetControlParameters stores the host form's
                // bounds for such a control when it reports Undocked.
                UndockedControlForm undockedForm = ownedForm as UndockedControlForm;
                if (undockedForm == null)
                {
                    continue;
                }
                GenericUserControl genctl = undockedForm.GetGenericUserControl() as GenericUserControl;
                if (genctl == null || genctl.Name == "")
                {
                    continue;
                }
                GUISetting settingsparameter;
                if (settings.TryGetValue(genctl.Name, out settingsparameter))
                {
                    GetControlParameters(genctl, ref settingsparameter);
                }
                else
                {
                    GetControlParameters(genctl, ref settingsparameter);
                    settings.Add(genctl.Name, settingsparameter);
                }
            }

            //Get undocked custom tabs
            List<BaseTabControl> tabCtls = BuildListOfTabControls(baseCtl);
            // Undocked tabs are found through every BaseTabControl in the tree, subclasses
            // included. Each named tab is recorded, with its undocked form's bounds when
            // ManuallyUndocked is set.
            foreach (BaseTabControl tabCtl in tabCtls)
            {
                List<CustomTab> customTabs = tabCtl.GetListOfUndockedTabs();
                foreach (CustomTab tabPage in customTabs)
                {
                    if (tabPage.Name == "")
                    {
                        continue;
                    }
                    GUISetting settingsparameter;
                    if (settings.TryGetValue(tabPage.Name, out settingsparameter))
                    {
                        GetControlParameters(tabPage, ref settingsparameter);
                    }
                    else
                    {
                        GetControlParameters(tabPage, ref settingsparameter);
                        settings.Add(tabPage.Name, settingsparameter);
                    }
                }
            }
        }
        /// <summary>
        /// Maps the login execution mode to a layout mode; an unrecognized mode raises an assert
        /// report and falls back to AUTOLAYOUT.
        /// </summary>
        private LayoutMode getLayoutMode()
        {
            LayoutMode layoutMode = LayoutMode.AUTOLAYOUT;
            switch (ClientLoginManager.get().getExecutionMode())
            {
                case ClientLoginManager.ExecutionMode.MANUAL:
                    layoutMode = LayoutMode.MANUALLAYOUT;
                    break;
                case ClientLoginManager.ExecutionMode.MANUALOLDCONVENTION:
                    layoutMode = LayoutMode.MANUALMODEOLDCONVENTION;
                    break;
                case ClientLoginManager.ExecutionMode.AUTO:
                    layoutMode = LayoutMode.AUTOLAYOUT;
                    break;
                default:
                    ClientWarningManager.get().reportAssert(false,"LayoutManager.getLayoutMode");
                    break;
            }
            return layoutMode;
        }
        /// <summary>
        /// Saves current layout
        /// </summary>
        /// <param name="baseCtl">The base control used to spawn the building of the GUI</param>
        /// <param name="askForName">If true is sent in, the user will be presented with a file saving dialog</param>
        public void SaveCurrentLayout(Control baseCtl, bool askForName)
        {
            //Need to determine layout mode in order to tag layout
            LayoutMode mode = getLayoutMode();

            // Live values are read into settings before the undocked pass, which then removes and
            // rebuilds the undocked entries. Both steps change the shared settings, and those
            // changes stay even when the save below is abandoned by validation or by Cancel.
            GetCurrentLayout(baseCtl, mode);
            
            //Need to determine which controls that have been detached and write that into the GUISETTINGS
            GetUndockedControls(baseCtl, mode);

            GUILayoutData guiLayoutData = new GUILayoutData();
            
            // Stored in the file together with the mode and the primary-screen size; the loading
            // code in this class uses only GUISettings from it.
            guiLayoutData.LayoutVersion = 1.2;
            guiLayoutData.CurrentLayoutMode = mode;
            guiLayoutData.Resolution = Screen.PrimaryScreen.Bounds.Size;
            guiLayoutData.GUISettings = settings;

            // Validates the shared settings that guiLayoutData refers to, so a main form with,
            // say, width 100 stops the save and nothing is written.
            if (!ValidateLayout())
            {
                ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.WRN_DEBUG_INFORMATION, "%msg=" + "Layoutmanager.SaveCurrentLayout: Invalid layout data when saving layout file.");
                return;
            }
            string layoutName = getLayoutExtensionForCurrentResolution();


            // Create suggested layout path
            string directoryPath = ObsaVex.FolderManager.get().getUserWindowLayoutsDirectory();
            // The default target is the user's latest file for this tag, which
            // LoadStandardSettings tries first on the next load.
            string path = Path.Combine(directoryPath, LATESTLAYOUTNAME + layoutName);
            if (askForName)
            {
                //Open file saving dialog

                //Create a default to be presented to the user
                SaveFileDialog dialog = new SaveFileDialog();
                // The tag doubles as the file extension: for tag AUTOLAYOUT_1920x1080 the filter
                // lists *.AUTOLAYOUT_1920x1080 files. A file saved under another name is read back
                // by this class only through LoadCustomLayout with loadStandardLayout false.
                dialog.Filter = "Layout files|*." + layoutName + "|All files (*.*)|*.*";
                dialog.DefaultExt = layoutName;
                dialog.RestoreDirectory = true;
                dialog.InitialDirectory = directoryPath;
                dialog.FileName = "CustomLayout1";
                // Cancel writes nothing, though settings already reflects the live controls.
                if (dialog.ShowDialog() == DialogResult.Cancel)
                {
                    return;
                }
                path = dialog.FileName;
            }
            // Serialization errors are reported rather than thrown, so callers get no signal that
            // a save failed.
            try
            {
                XmlFileSerializer<GUILayoutData> saveREgister = new XmlFileSerializer<GUILayoutData>();
                saveREgister.Serialize(path, guiLayoutData);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Layoutmanager.SaveCurrentLayout: Failed to create layout. Reason");
            }
        }
        /// <summary>
        /// Resets layout
        /// </summary>
        /// <param name="baseCtl">The base control used to spawn the building of the GUI</param>
        public void ResetToDefaultLayout(Control baseCtl)
        {
            // Deleting the user's latest file for the current tag makes the standard chain in
            // CreateLayout fall through to the shipped default. If the delete fails, the error is
            // reported and the old latest file is loaded again.
            string layoutName = getLayoutExtensionForCurrentResolution();
            
            // Create suggested layout path
            string directoryPath = ObsaVex.FolderManager.get().getUserWindowLayoutsDirectory();
            string latestlayoutPath = Path.Combine(directoryPath, LATESTLAYOUTNAME + layoutName);
            bool fileExists = File.Exists(latestlayoutPath);
            if (fileExists)
            {
                try
                {
                    File.Delete(latestlayoutPath);
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e,"LayoutManager.ResetToDefaultLayout: Failed to remove file:" + latestlayoutPath);
                }
            }
            CreateLayout(baseCtl, getLayoutMode());
        }
        /// <summary>
        /// Lazily creates the single instance on the first call and hands the same one back
        /// afterwards.
        /// </summary>
        public static LayoutManager get()
        {
            if (instance == null)
            {
                instance = new LayoutManager();
            }
            return instance;
        }
        /// <summary>
        /// Tries the serialized-file mechanism with the standard chain first. The XML style-file
        /// path runs only when that reports failure, and it is the only place mode is used here.
        /// </summary>
        public void CreateLayout(Control baseCtl, LayoutMode mode)
        {
            Boolean useNewLayoutMechanism = LoadCustomLayout(baseCtl, true, "");

            if (!useNewLayoutMechanism)
            {
                CreateLayoutLegacy(baseCtl, mode);
            }
        }

        /// <summary>
        /// This is the original way of making the layout
        /// </summary>
        /// <param name="baseCtl">The base control used to spawn the building of the GUI</param>
        public void CreateLayoutLegacy(Control baseCtl, LayoutMode mode)
        {
            // LoadSettings rebuilds settings from the style file. The loop then applies each named
            // control's entry and its split panels' entries, visiting parents before children.
            LoadSettings(mode);

            List<Control> ctlArray = BuildListOfControls(baseCtl);

            foreach (Control ctl in ctlArray)
            {
                if (ctl.Name == "")
                {
                    continue;
                }
                GUISetting settingsparameter;
                if (settings.TryGetValue(ctl.Name, out settingsparameter))
                {
                    UpdateControlParameters(ctl, settingsparameter);
                }
                SplitContainer split = ctl as SplitContainer;
                if (split != null)
                {
                    if (settings.TryGetValue(ctl.Name + ".Panel1", out settingsparameter))
                    {
                        UpdateControlParameters(split.Panel1, settingsparameter);
                    }
                    if (settings.TryGetValue(ctl.Name + ".Panel2", out settingsparameter))
                    {
                        UpdateControlParameters(split.Panel2, settingsparameter);
                    }
                }
            }
            baseCtl.Refresh();
        }

        /// <summary>
        /// Loads either the standard chain or a named file, then applies entries to every named
        /// control in pre-order and refreshes the base control. It returns false only when the
        /// standard chain fails. A failing named file falls back to the standard chain and ignores
        /// that chain's result. Exceptions while applying are reported and true is still returned,
        /// so CreateLayout switches to the legacy path only in the first case.
        /// </summary>
        public bool LoadCustomLayout(Control baseCtl, bool loadStandardLayout, string layoutFileName)
        {
            // Cleared here; UpdateControlParameters sets it when it reaches a Form, and the check
            // after the loop relies on that.
            hasSetWindowState = false;
            try
            {
                if (loadStandardLayout)
                {
                    if (!LoadStandardSettings())
                    {
                        ClientWarningManager.get().reportException("Layoutmanager.LoadCustomLayout: Failed to load standard layout");
                        return false;
                    }
                }
                else if (!LoadLayoutFromFile(layoutFileName))
                {
                    ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.WRN_DEBUG_INFORMATION, "%msg=" + "LayoutManager.LoadCustomLayout: Error loading layout file. Loading default layout instead.");
                    LoadStandardSettings();
                }

                List<Control> ctlArray = BuildListOfControls(baseCtl);

                foreach (Control ctl in ctlArray)
                {
                    if (ctl.Name == "")
                    {
                        continue;
                    }
                    GUISetting settingsparameter;
                    if (settings.TryGetValue(ctl.Name, out settingsparameter))
                    {
                        UpdateControlParameters(ctl, settingsparameter);
                    }
                    SplitContainer split = ctl as SplitContainer;
                    if (split != null)
                    {
                        if (settings.TryGetValue(ctl.Name + ".Panel1", out settingsparameter))
                        {
                            UpdateControlParameters(split.Panel1, settingsparameter);
                        }
                        if (settings.TryGetValue(ctl.Name + ".Panel2", out settingsparameter))
                        {
                            UpdateControlParameters(split.Panel2, settingsparameter);
                        }
                    }
                }

                if (!hasSetWindowState) // saps main forms was not found
                {
                    ClientWarningManager.get().reportException("Layoutmanager.LoadCustomLayout: Failed to create layout. hasSetWindowState == false");
                }
                baseCtl.Refresh();
                
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Layoutmanager.LoadCustomLayout: Failed to create layout. Reason");
            }
            return true;
        }
        /// <summary>
        /// Pre-order list of a control and all its descendants, so parents come before their
        /// children. Every full-tree walk in this class that applies, measures or suspends layout
        /// goes through it.
        /// </summary>
        public List<Control> BuildListOfControls(Control ctl)
        {
            List<Control> controls = new List<Control>();
            controls.Add(ctl);
            foreach (Control c in ctl.Controls)
            {
                controls.AddRange(BuildListOfControls(c));
            }
            return controls;
        }
        /// <summary>
        /// Matches the exact LayoutAwareSplitContainer type, so subclasses are not collected.
        /// BuildListOfTabControls, by contrast, uses as and does include subclasses.
        /// </summary>
        private List<LayoutAwareSplitContainer> BuildListOfLayoutAwareSplitContainers(Control ctl)
        {
            List<LayoutAwareSplitContainer> controls = new List<LayoutAwareSplitContainer>();
            if (ctl.GetType() == typeof(LayoutAwareSplitContainer))
            {
                controls.Add(ctl as LayoutAwareSplitContainer);
            }
            foreach (Control c in ctl.Controls)
            {
                controls.AddRange(BuildListOfLayoutAwareSplitContainers(c));
            }
            return controls;
        }
        /// <summary>
        /// Same exact-type recursive collection, for UndockedControlForm within the control tree.
        /// </summary>
        private List<UndockedControlForm> BuildListOfUndockedControlForms(Control ctl)
        {
            List<UndockedControlForm> controls = new List<UndockedControlForm>();
            if (ctl.GetType() == typeof(UndockedControlForm))
            {
                controls.Add(ctl as UndockedControlForm);
            }
            foreach (Control c in ctl.Controls)
            {
                controls.AddRange(BuildListOfUndockedControlForms(c));
            }
            return controls;
        }
        /// <summary>
        /// Collects BaseTabControl instances and any subclass, parent before child.
        /// </summary>
        public List<BaseTabControl> BuildListOfTabControls(Control ctl)
        {
            List<BaseTabControl> controls = new List<BaseTabControl>();
            if (ctl as BaseTabControl != null)
            {
                controls.Add(ctl as BaseTabControl);
            }
            foreach (Control c in ctl.Controls)
            {
                controls.AddRange(BuildListOfTabControls(c));
            }
            return controls;
        }
        /// <summary>
        /// Applies one GUISetting to one control. A -1 in any field means leave it unchanged, and
        /// for the integer flags 1 means true while any other value means false. Undocked user
        /// controls get their host form positioned and return early, and CustomTab controls return
        /// before any geometry is applied. Other controls get location, size, size limits and split
        /// properties, and Forms are then kept on screen and given a window state.
        /// </summary>
        private void UpdateControlParameters(Control ctl, GUISetting aSetting)
        {
            try
            {
                GenericUserControl genctl = ctl as GenericUserControl;
                if (genctl != null)
                {
                    // AllowMinimize 1 sets the flag, 0 clears it, and -1 keeps the control's own
                    // value; the three flags below follow the same rule.
                    if (aSetting.AllowMinimize != -1)
                    {
                        genctl.bAllowMinimize = (aSetting.AllowMinimize == 1);
                    }
                    if (aSetting.AllowMaximize != -1)
                    {
                        genctl.bAllowMaximize = (aSetting.AllowMaximize == 1);
                    }
                    if (aSetting.AllowCustomSize != -1)
                    {
                        genctl.bAllowCustomSize = (aSetting.AllowCustomSize == 1);
                    }
                    if (aSetting.UndockedAlwaysOnTop != -1)
                    {
                        genctl.bAlwaysOnTop = (aSetting.UndockedAlwaysOnTop == 1);
                    }
                    // ALWAYSUNDOCKED forces undocking even without a saved undocked entry.
                    // ALWAYSDOCKED is not applied here; it only takes effect through
                    // IsAllowedToUndock.
                    if (aSetting.DockingPolicy == DockingPolicies.ALWAYSUNDOCKED)
                    {
                        genctl.Undocked = true;
                    }
                    
                    // For a saved undocked control, position and size go to ParentForm, read after
                    // Undocked is set, rather than to the control itself. X and Y are applied only
                    // as a pair.
                    if (aSetting.ManuallyUndocked == 1)
                    {
                        genctl.Undocked = true;
                        Form parentForm = genctl.ParentForm;
                        if (aSetting.X != -1 && aSetting.Y != -1)
                        {
                            parentForm.Location = new Point(aSetting.X, aSetting.Y);
                        }
                        if (aSetting.Width != -1)
                        {
                            parentForm.Width = aSetting.Width;
                        }

                        if (aSetting.Height != -1)
                        {
                            parentForm.Height = aSetting.Height;
                        }
                        if (aSetting.Hidden != -1)
                        {
                            genctl.Hidden = (aSetting.Hidden == 1);
                        }
                        // Returning here skips the geometry below, which would otherwise apply the
                        // same X, Y and size to the control itself.
                        return;
                    }
                    else
                    {
                        if (aSetting.Hidden != -1)
                        {
                            genctl.Hidden = (aSetting.Hidden == 1);
                        }
                    }
                }
                CustomTab customTab = ctl as CustomTab;
                if (customTab != null)
                {
                    return; //We do not wish to alter the CustomTabs size, dock status
                }
                // Location needs both coordinates, so X = 200 with Y = -1 leaves the location
                // unchanged.
                if (aSetting.X != -1 && aSetting.Y != -1)
                {
                    ctl.Location = new Point(aSetting.X, aSetting.Y);
                }
                if (aSetting.Width != -1)
                {
                    ctl.Width = aSetting.Width;
                }
                if (aSetting.Height != -1)
                {
                    ctl.Height = aSetting.Height;
                }
                // Size limits are applied only when both dimensions are set.
                // ParseTwoCommaSeparatedValues yields -1,-1 for malformed text, which skips them.
                if (aSetting.MaximumSize.Height != -1 && aSetting.MaximumSize.Width != -1)
                {
                    ctl.MaximumSize = aSetting.MaximumSize;
                }
                if (aSetting.MinimumSize.Height != -1 && aSetting.MinimumSize.Width != -1)
                {
                    ctl.MinimumSize = aSetting.MinimumSize;
                }
                SplitContainer split = ctl as SplitContainer;
                if (split != null)
                {
                    // Any exception from these setters, or from the form handling below, goes to
                    // the catch, which reports it and skips the rest of this control's steps.
                    if (aSetting.SplitterDistance != -1)
                    {
                        split.SplitterDistance = aSetting.SplitterDistance;
                    }
                    if (aSetting.Panel1MinSize != -1)
                    {
                        split.Panel1MinSize = aSetting.Panel1MinSize;
                    }
                    if (aSetting.Panel2MinSize != -1)
                    {
                        split.Panel2MinSize = aSetting.Panel2MinSize;
                    }
                }

                //Is the window wholly or partly within the monitors?
                Form form = ctl as Form;
                if (form != null)
                {
                    // Only a 20-pixel strip along the top edge of the form is tested. The form
                    // counts as visible if that strip overlaps any screen; otherwise it is moved
                    // to the origin of the virtual desktop.
                    bool isVisible = false;
                    Rectangle window = new Rectangle(form.Left, form.Top, form.Width, 20); // Hack: Using X pixels from top to make sure we're sufficiently visible.
                    foreach (Screen s in Screen.AllScreens)
                    {
                        if (s.Bounds.IntersectsWith(window))
                        {
                            isVisible = true;
                            break;
                        }
                    }

                    if (!isVisible)
                    {
                        form.Location = new Point(0, 0);
                    }
                    if (aSetting.windowState == FormWindowState.Minimized) // Scenarios can't be shown minimised on startup.
                    {
                        aSetting.windowState = FormWindowState.Maximized;
                    }
                    // The window state is applied after the position check, and hasSetWindowState
                    // then records that a Form was reached.
                    form.WindowState = aSetting.windowState;
                    hasSetWindowState = true;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Layoutmanager.UpdateControlParameters: Failed to create layout. Reason");
            }
        }
        /// <summary>
        /// Works the other way from UpdateControlParameters: it writes a control's live values into
        /// aSetting, allocating one when the argument is null. Location, size and size limits are
        /// written first. User controls and custom tabs then record their flags and, when undocked,
        /// overwrite the geometry with their host form's bounds before returning. The Form branch
        /// is therefore reached only for other controls.
        /// </summary>
        private void GetControlParameters(Control ctl, ref GUISetting aSetting)
        {
            if (aSetting == null)
            {
                aSetting = new GUISetting();
            }
            try
            {
                aSetting.X = ctl.Location.X;
                aSetting.Y = ctl.Location.Y;
                aSetting.Width = ctl.Width;
                aSetting.Height = ctl.Height;
                aSetting.MaximumSize = ctl.MaximumSize;
                aSetting.MinimumSize = ctl.MinimumSize;
                SplitContainer split = ctl as SplitContainer;
                if (split != null)
                {
                    aSetting.SplitterDistance = split.SplitterDistance;
                    aSetting.Panel1MinSize = split.Panel1MinSize;
                    aSetting.Panel2MinSize = split.Panel2MinSize;
                }
                GenericUserControl genctl = ctl as GenericUserControl;
                if (genctl != null)
                {
                    // Booleans are stored as 1 or 0 so that UpdateControlParameters can tell a
                    // saved value from -1, unset.
                    aSetting.AllowMinimize = (genctl.bAllowMinimize ? 1 : 0);
                    aSetting.AllowMaximize = (genctl.bAllowMaximize ? 1 : 0);
                    aSetting.AllowMaximize = (genctl.bAllowMaximize ? 1 : 0);
                    aSetting.AllowCustomSize = (genctl.bAllowCustomSize ? 1 : 0);
                    aSetting.UndockedAlwaysOnTop = (genctl.bAlwaysOnTop ? 1 : 0);
                    aSetting.ManuallyUndocked = (genctl.Undocked ? 1 : 0);
                    aSetting.Hidden = (genctl.Hidden ? 1 : 0);
                    if (genctl.Undocked)
                    {
                        Form parentForm = genctl.ParentForm;
                        aSetting.X = parentForm.Location.X;
                        aSetting.Y = parentForm.Location.Y;
                        aSetting.Width = parentForm.Width;
                        aSetting.Height = parentForm.Height;
                    }
                    return;
                }
                CustomTab customtab = ctl as CustomTab;
                if (customtab != null)
                {
                    aSetting.ManuallyUndocked = (customtab.ManuallyUndocked ? 1 : 0);
                    aSetting.Hidden = (customtab.Hidden ? 1 : 0);
                    if (customtab.ManuallyUndocked)
                    {
                        Form parentForm = customtab.UndockedForm;
                        aSetting.X = parentForm.Location.X;
                        aSetting.Y = parentForm.Location.Y;
                        aSetting.Width = parentForm.Width;
                        aSetting.Height = parentForm.Height;
                    }
                    return;
                }
                Form mainForm = ctl as Form;
                // The form's monitor is the screen with the largest overlap area. A 1000x800 form
                // with 600 pixels of its width on screen 0 and 400 on screen 1 overlaps 480000 and
                // 320000 pixels, so it gets index 0. A tie keeps the earlier screen, and a form
                // overlapping no screen gets -1.
                if (mainForm != null)
                {
                    //Determine which monitor the form is on
                    int screenNumber = -1;
                    int winPixels = 0;
                    int screenIndex = screenNumber;
                    foreach (Screen s in Screen.AllScreens)
                    {
                        screenNumber++;
                        Rectangle temp = Rectangle.Intersect(s.Bounds, mainForm.Bounds);
                        int currentPixels = temp.Height * temp.Width;
                        if (currentPixels > winPixels)
                        {
                            winPixels = currentPixels;
                            screenIndex = screenNumber;
                        }
                    }

                    aSetting.MonitorIndex = screenIndex;

                    aSetting.windowState = mainForm.WindowState;
                    if (aSetting.windowState == FormWindowState.Minimized) // Scenarios can't be shown minimised on startup.
                    {
                        aSetting.windowState = FormWindowState.Maximized;
                    }
                    return;
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Layoutmanager.GetControlParameters: Failed to create layout. Reason");
            }
        }
        /// <summary>
        /// Replaces settings with the mode's defaultGUIStyle section. Each child element becomes
        /// one entry keyed by its element name, filled by ParseNode from that element's own
        /// children. If the section is absent, the method returns before reading
        /// PrimaryMonitorIndex and before clearing settings.
        /// </summary>
        private void GetDefaultSettings(LayoutMode mode)
        {
            //Load the style for the current mode
            XmlNode StyleNode;
            if (mode == LayoutMode.AUTOLAYOUT)
            {
                StyleNode = doc["root"][AUTOMODESECTIONSTRING]["defaultGUIStyle"];
            }
            else if (mode == LayoutMode.MANUALLAYOUT)
            {
                StyleNode = doc["root"][MANUALMODESECTIONSTRING]["defaultGUIStyle"];
            }
            else
            {
                StyleNode = doc["root"][MANUALMODEOLDCONVENTIONSTRING]["defaultGUIStyle"];
            }

            if (StyleNode == null)
            {
                return;
            }

            XmlAttribute valueAttribute = null;
            // PrimaryMonitorIndex is read directly under root, not from the mode section. A
            // non-numeric value makes TryParse store 0.
            XmlElement primaryMonitor = (XmlElement)doc["root"]["PrimaryMonitorIndex"];
            if (primaryMonitor != null)
            {
                valueAttribute = primaryMonitor.Attributes["value"];
            }
            if (valueAttribute != null)
            {
                int.TryParse(valueAttribute.Value.ToString(), out PrimaryMonitorIndex);
            }
            else
            {
                PrimaryMonitorIndex = 0;
            }

            try
            {
                // Once the section is found, no entry from an earlier load survives. A repeated
                // element name makes Add throw; the catch reports it and the elements after it are
                // not read.
                settings.Clear();
                foreach (XmlNode node in StyleNode)
                {
                    GUISetting aSetting = new GUISetting();
                    //PARSE XML NODE
                    foreach (XmlNode item in node.ChildNodes)
                    {
                        ParseNode(item, aSetting);
                    }
                    settings.Add(node.Name, aSetting);
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e,"Layoutmanager.GetDefaultSettings: Failed parsing XML");
            }
        }
        /// <summary>
        /// Sets one GUISetting field from an element named after that field, reading its value
        /// attribute. Comments, elements without a value attribute and unknown names change
        /// nothing. Numeric fields use TryParse, which stores 0 on bad text, so value="abc" for
        /// Width yields 0 rather than the -1 that means unset.
        /// </summary>
        private void ParseNode(XmlNode node, GUISetting aSetting)
        {
            if (node is XmlComment)
            {
                return;
            }
            //Get value
            XmlAttribute valueAttribute = node.Attributes["value"];
            if (valueAttribute == null)
            {
                return;                 //If node has no value attribute, do not parse
            }

            if (node.Name == "X")
            {
                int.TryParse(valueAttribute.Value, out aSetting.X);
            }
            if (node.Name == "Y")
            {
                int.TryParse(valueAttribute.Value, out aSetting.Y);
            }
            if (node.Name == "Width")
            {
                int.TryParse(valueAttribute.Value, out aSetting.Width);
            }
            if (node.Name == "Height")
            {
                int.TryParse(valueAttribute.Value, out aSetting.Height);
            }
            if (node.Name == "MinimumSize")
            {
                int w = 0;
                int h = 0;
                ParseTwoCommaSeparatedValues(valueAttribute.Value, out w, out h);
                aSetting.MinimumSize = new Size(w, h);
            }
            if (node.Name == "MaximumSize")
            {
                int w = 0;
                int h = 0;
                ParseTwoCommaSeparatedValues(valueAttribute.Value, out w, out h);
                aSetting.MaximumSize = new Size(w, h);
            }
            if (node.Name == "StartPosition")
            {
                int w = 0;
                int h = 0;
                ParseTwoCommaSeparatedValues(valueAttribute.Value, out w, out h);
            }
            if (node.Name == "SplitterDistance")
            {
                int.TryParse(valueAttribute.Value, out aSetting.SplitterDistance);
            }
            if (node.Name == "Panel2MinSize")
            {
                int.TryParse(valueAttribute.Value, out aSetting.Panel2MinSize);
            }
            if (node.Name == "Panel1MinSize")
            {
                int.TryParse(valueAttribute.Value, out aSetting.Panel1MinSize);
            }
            if (node.Name == "AspectRatioDeviationXY")
            {
                float.TryParse(valueAttribute.Value, out aSetting.AspectRatioDeviationXY);
            }
            if (node.Name == "AspectRatioDeviationYX")
            {
                float.TryParse(valueAttribute.Value, out aSetting.AspectRatioDeviationYX);
            }
            if (node.Name == "AllowMinimize")
            {
                int.TryParse(valueAttribute.Value, out aSetting.AllowMinimize);
            }
            if (node.Name == "AllowMaximize")
            {
                int.TryParse(valueAttribute.Value, out aSetting.AllowMaximize);
            }
            if (node.Name == "AllowCustomSize")
            {
                int.TryParse(valueAttribute.Value, out aSetting.AllowCustomSize);
            }
            // Only the exact strings AlwaysDocked and AlwaysUndocked are recognized; any other
            // text leaves DockingPolicy unchanged.
            if (node.Name == "DockingPolicy")
            {
                if (valueAttribute.Value == "AlwaysDocked")
                {
                    aSetting.DockingPolicy = DockingPolicies.ALWAYSDOCKED;
                }
                if (valueAttribute.Value == "AlwaysUndocked")
                {
                    aSetting.DockingPolicy = DockingPolicies.ALWAYSUNDOCKED;
                }
            }
            if (node.Name == "UndockedAlwaysOnTop")
            {
                int.TryParse(valueAttribute.Value, out aSetting.UndockedAlwaysOnTop);
            }
            // Only Maximized and Minimized are recognized. Any other text, including Normal,
            // leaves windowState as the GUISetting was created.
            if (node.Name == "FormWindowState")
            {
                if (valueAttribute.Value == "Maximized")
                {
                    aSetting.windowState = FormWindowState.Maximized;
                }
                if (valueAttribute.Value == "Minimized")
                {
                    aSetting.windowState = FormWindowState.Minimized;
                }
            }
            if (node.Name == "MonitorIndex")
            {
                int.TryParse(valueAttribute.Value, out aSetting.MonitorIndex);
            }
        }
        /// <summary>
        /// Splits on commas and requires exactly two parts. 800,600 gives 800 and 600; 800 or 1,2,3
        /// gives -1 and -1; a,600 gives 0 and 600, because TryParse stores 0 on failure.
        /// </summary>
        private void ParseTwoCommaSeparatedValues(string str, out int first, out int second)
        {
            string[] values = str.Split(new char[] {','});
            if (values.Length != 2)
            {
                first = -1;
                second = -1;
                return;
            }
            int.TryParse(values[0], out first);
            int.TryParse(values[1], out second);
        }

        /// <summary>
        /// Overlays the section named after the chosen monitor's resolution, for example
        /// Style1920x1080, onto settings. Each element there replaces the whole default entry of
        /// the same name rather than merging fields into it. A field given only in defaultGUIStyle
        /// is therefore lost for that control.
        /// </summary>
        private void GetSettingsForCurrentResolution(LayoutMode mode)
        {
            // If PrimaryMonitorIndex is past the last screen index, for example 1 with a single
            // screen, the primary screen's resolution names the section instead.
            string resolutionNode;
            if (PrimaryMonitorIndex > Screen.AllScreens.Length - 1) // defined primary monitor index is not available, use default display.
            {
                resolutionNode = "Style" + Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;

            }
            else
            {
                resolutionNode = "Style" + Screen.AllScreens[PrimaryMonitorIndex].Bounds.Width + "x" + Screen.AllScreens[PrimaryMonitorIndex].Bounds.Height;
            }
            //Load the settings for the current mode
            XmlNode StyleNode;
            if (mode == LayoutMode.AUTOLAYOUT)
            {
                StyleNode = doc["root"][AUTOMODESECTIONSTRING][resolutionNode];
            }
            else if (mode == LayoutMode.MANUALLAYOUT)
            {
                StyleNode = doc["root"][MANUALMODESECTIONSTRING][resolutionNode];
            }
            else
            {
                StyleNode = doc["root"][MANUALMODEOLDCONVENTIONSTRING][resolutionNode];
            }
            if (StyleNode == null)
            {
                return;
            }

            try
            {
                foreach (XmlNode node in StyleNode)
                {
                    GUISetting aSetting = new GUISetting();
                    //PARSE XML NODE
                    foreach (XmlNode item in node.ChildNodes)
                    {
                        ParseNode(item, aSetting);
                    }

                    if (settings.ContainsKey(node.Name))
                    {
                        settings[node.Name] = aSetting;
                    }
                    else
                    {
                        settings.Add(node.Name, aSetting);
                    }
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e,"Layoutmanager.GetSettingsForCurrentResolution: Failed parsing XML");
            }
        }
        /// <summary>
        /// Walks up from the control itself through Parent and returns the first control whose
        /// runtime type equals aType exactly. Subclasses do not match, and null comes back when the
        /// chain of parents ends.
        /// </summary>
        public Control FindFirstParentOfType(Control aControl, Type aType)
        {
            Control container = aControl;
            while (container != null)
            {
                if (container.GetType() == aType)
                {
                    return container;
                }
                container = container.Parent;
            }
            return null;
        }
        /// <summary>
        /// Called when a control inside a LayoutAwareSplitContainer has been undocked
        /// </summary>
        /// <param name="aControl">Control which has been undocked</param>
        public void ControlWasUndocked(Control aControl)
        {
            // Only the nearest exact LayoutAwareSplitContainer ancestor is marked. No panel is
            // collapsed here; CollapseEmptyPanels applies the marks later.
            LayoutAwareSplitContainer container = FindFirstParentOfType(aControl, typeof(LayoutAwareSplitContainer)) as LayoutAwareSplitContainer;
            if (container == null)
            {
                return;
            }
            ClientWarningManager.get().reportTrace("A control belonging to " + container.Name + " was undocked");
            container.MarkPanelContainingControlAsCollapsed(aControl);
        }

        /// <summary>
        /// Applies collapse marks to every LayoutAwareSplitContainer under ctl, in pre-order. A
        /// container with both panels marked is not collapsed itself; instead, the panel of its
        /// nearest container ancestor that holds it is collapsed. Otherwise the first panel's mark
        /// wins over the second's. This method only collapses panels and never expands them.
        /// </summary>
        public void CollapseEmptyPanels(Control ctl)
        {
            List<LayoutAwareSplitContainer> splitContainers = BuildListOfLayoutAwareSplitContainers(ctl);
            foreach (LayoutAwareSplitContainer ctlx in splitContainers)
            {
                if (ctlx.BothPanelsCollapsed())
                {
                    //Find parent container
                    LayoutAwareSplitContainer parentContainer = FindParentSplitContainer(ctlx);
                    if (parentContainer != null)
                    {
                        // Whatever is not found in Panel1 is taken to be in Panel2.
                        if (ControlExistsInSet(ctlx, parentContainer.Panel1))
                        {
                            parentContainer.Panel1Collapsed = true;
                        }
                        else
                        {
                            parentContainer.Panel2Collapsed = true;
                        }
                    }
                }
                else
                {
                    if (ctlx.firstPanelCollapsed)
                    {
                        ctlx.Panel1Collapsed = true;
                    }
                    else if (ctlx.secondPanelCollapsed)
                    {
                        ctlx.Panel2Collapsed = true;
                    }
                }
            }
        }
        /// <summary>
        /// Like FindFirstParentOfType for LayoutAwareSplitContainer, but the search starts at the
        /// parent, so a container never finds itself.
        /// </summary>
        private LayoutAwareSplitContainer FindParentSplitContainer(LayoutAwareSplitContainer splitCtl)
        {
            Control container = splitCtl.Parent;
            while (container != null)
            {
                if (container.GetType() == typeof(LayoutAwareSplitContainer))
                {
                    return container as LayoutAwareSplitContainer;
                }
                container = container.Parent;
            }
            return null;
        }
        /// <summary>
        /// Called when a control inside a LayoutAwareSplitContainer has been docked
        /// </summary>
        /// <param name="aControl">Control which has been docked</param>
        public void ControlIsDocked(Control aControl)
        {
            // Clears the collapse mark for the panel holding the control in its nearest exact
            // LayoutAwareSplitContainer ancestor; nothing happens when there is no such ancestor.
            Control container = FindFirstParentOfType(aControl, typeof(LayoutAwareSplitContainer));
            LayoutAwareSplitContainer layoutContainerCtl = container as LayoutAwareSplitContainer;
            if (layoutContainerCtl != null)
            {
                layoutContainerCtl.MarkPanelContainingControlAsExpanded(aControl);
            }
        }
        /// <summary>
        /// Undocking is refused only for a control whose entry has ALWAYSDOCKED. Controls without
        /// an entry, or with INVALID or ALWAYSUNDOCKED, may undock.
        /// </summary>
        public bool IsAllowedToUndock(Control ctl)
        {
            GUISetting settingsparameter;
            if (!settings.TryGetValue(ctl.Name, out settingsparameter))
            {
                return true;
            }
            if (settingsparameter.DockingPolicy == DockingPolicies.INVALID)
            {
                return true;
            }
            if (settingsparameter.DockingPolicy == DockingPolicies.ALWAYSDOCKED)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The reverse of IsAllowedToUndock: docking is refused only for a control whose entry has
        /// ALWAYSUNDOCKED.
        /// </summary>
        public bool IsAllowedToDock(Control ctl)
        {
            GUISetting settingsparameter;
            if (!settings.TryGetValue(ctl.Name, out settingsparameter))
            {
                return true;
            }
            if (settingsparameter.DockingPolicy == DockingPolicies.INVALID)
            {
                return true;
            }
            if (settingsparameter.DockingPolicy == DockingPolicies.ALWAYSUNDOCKED)
            {
                return false;
            }
            return true;
        }
        //Find minimum width reached among non-collapsed panels
        public int MinimumWidthReached(Control ctl)
        {
            // Returns the largest MinimumSize.Width in the tree, or -1 if every control is
            // skipped. A control is skipped only when its nearest LayoutAwareSplitContainer
            // ancestor has Horizontal orientation and the panel holding it is marked collapsed.
            // Controls under a Vertical container, or under no container, always count.
            int minWidthReached = -1;
            List<Control> controlsParsed = BuildListOfControls(ctl);
            foreach (Control ctlx in controlsParsed)
            {
                Size minSize = ctlx.MinimumSize;
                if (minSize.Width > minWidthReached)
                {
                    //Control is a candidate for limiting width resizing
                    //Check if it exists in a collapsedpanel (if so, do not use the width in our calculation
                    LayoutAwareSplitContainer parentControl = FindFirstParentOfType(ctlx, typeof(LayoutAwareSplitContainer)) as LayoutAwareSplitContainer;
                    if (parentControl != null)
                    {
                        if (parentControl.Orientation == Orientation.Horizontal)
                        {
                            if (ControlExistsInSet(ctlx, parentControl.Panel1))
                            {
                                if (parentControl.firstPanelCollapsed)
                                {
                                    continue;
                                }
                            }
                            else if (parentControl.secondPanelCollapsed)
                            {
                                continue;
                            }
                        }
                    }
                    minWidthReached = ctlx.MinimumSize.Width;
                }
            }
            return minWidthReached;
        }
        //Find minimum height reached among all controls
        public int MinimumHeightReached(Control ctl)
        {
            // Largest MinimumSize.Height over the whole tree. Unlike the width version, controls
            // in collapsed panels are not excluded.
            int minWidthReached = -1;
            List<Control> controlsParsed = BuildListOfControls(ctl);
            foreach (Control ctlx in controlsParsed)
            {
                Size minSize = ctlx.MinimumSize;
                if (minSize.Height > minWidthReached)
                {
                    minWidthReached = ctlx.MinimumSize.Height;
                }
            }
            return minWidthReached;
        }
        /// <summary>
        /// Returns true if a given control exists within a set of controls (which may contain child controls)
        /// </summary>
        /// <param name="target"></param>
        /// <param name="controlSet"></param>
        /// <returns></returns>
        public bool ControlExistsInSet(Control target, Control controlSet)
        {
            List<Control> controlsParsed = BuildListOfControls(controlSet);
            // Containment is decided by Control.Contains on controlSet.
            if (controlSet.Contains(target))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Suspends layout on the control and all its descendants. Pair it with DeepResumeLayout on
        /// the same root, since each control keeps its own suspend state.
        /// </summary>
        public void DeepSuspendLayout(Control ctl)
        {
            List<Control> controls = BuildListOfControls(ctl);
            foreach(Control c in controls)
            {
                c.SuspendLayout();
            }
        }
        /// <summary>
        /// ResumeLayout(true) also runs any layout that was deferred while suspended, for every
        /// control in the tree, parents before children.
        /// </summary>
        public void DeepResumeLayout(Control ctl)
        {
            List<Control> controls = BuildListOfControls(ctl);
            foreach (Control c in controls)
            {
                c.ResumeLayout(true);
            }
        }
    }
}
