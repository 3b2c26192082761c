using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Xml.Serialization;
using NetRpcLib;
using ObsaVex;
using Simbox.Client;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// The scenarios (or themes) a session can be started with: the forced ones when there are any,
    /// else the files of the local folder (SelectScenarioFileWindow.GetItems), and for scenarios also
    /// the SimStore scenarios and the simulator's patient cases that are licensed or bought. The list
    /// is filtered by name and, when every entry tells which manikins it suits, by the manikin of the
    /// session. What the user chose is kept in the case selection file of the mode (FolderManager).
    /// </summary>
    public class ScenarioList_View : UserControl
    {
        public delegate void SelectedItemEventHandler(object sender, SelectedItemEventArgs e);
        public delegate void SetFilterEventHandler(object sender, SetFilterEventArgs e);

        public event SelectedItemEventHandler SelectedItemChangedEvent;
        public event SelectedItemEventHandler ItemDoubleClickedEvent;
        public event SetFilterEventHandler SetFilterDone;

        private readonly ListBox list = new ListBox { DisplayMemberPath = "displayName" };
        private readonly ProgressBar syncProgress = new ProgressBar { Height = 6, Visibility = Visibility.Collapsed };
        private List<DirectoryEntry> entries = new List<DirectoryEntry>();
        private bool isScenarioMode = true;
        private bool isForcedScenarios;
        private string filter = "";
        private bool showOnlyCompatible;
        private bool filterPending;

        public ScenarioList_View()
        {
            list.SelectionChanged += (s, e) => SelectedItemChangedEvent?.Invoke(this, new SelectedItemEventArgs(GetSelectedItem()));
            list.MouseDoubleClick += (s, e) =>
            {
                if (GetSelectedItem() != null)
                    ItemDoubleClickedEvent?.Invoke(this, new SelectedItemEventArgs(GetSelectedItem()));
            };
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(syncProgress, Dock.Bottom);
            panel.Children.Add(syncProgress);
            panel.Children.Add(list);
            Content = panel;
        }

        /// <summary>Fills the list, selects the entry kept as selected and gives what was kept for this mode.</summary>
        public SelectScenarioPersistedData InitializeList(bool isScenarioMode, bool isForcedScenarios)
        {
            this.isScenarioMode = isScenarioMode;
            this.isForcedScenarios = isForcedScenarios;
            SelectScenarioPersistedData data = SelectScenarioPersistedData.Load(SelectionFile(isScenarioMode));
            entries = GetEntries();
            ShowEntries(data.SelectedPath);
            return data;
        }

        public void UpdateSync(int progress)
        {
            syncProgress.Value = progress;
            syncProgress.Visibility = progress < 100 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Reads the entries again, keeping the selection.</summary>
        public void UpdateList()
        {
            entries = GetEntries();
            ShowEntries(GetSelectedItem()?.path);
        }

        /// <summary>Reads the entries again when files came or went.</summary>
        public void UpdateTick()
        {
            List<DirectoryEntry> fresh = GetEntries();
            if (!fresh.Select(e => e.path).SequenceEqual(entries.Select(e => e.path)))
            {
                entries = fresh;
                ShowEntries(GetSelectedItem()?.path);
            }
        }

        /// <summary>
        /// Keeps the filter choice and the browse folder; as selected it keeps fullPath when
        /// storePathAsSelected, else the entry selected now.
        /// </summary>
        public void PersistPreferences(bool isScenarioMode, bool showOnlyCompatible, string defaultBrowseFolder, string fullPath = "", bool storePathAsSelected = false)
        {
            new SelectScenarioPersistedData
            {
                ShowOnlyCompatible = showOnlyCompatible,
                DefaultBrowseFolder = defaultBrowseFolder,
                SelectedPath = storePathAsSelected ? fullPath : GetSelectedItem()?.path
            }.Save(SelectionFile(isScenarioMode));
        }

        public DirectoryEntry GetSelectedItem()
        {
            return list.SelectedItem as DirectoryEntry;
        }

        /// <summary>Drops the scenario cloud's entries (after the user signed out).</summary>
        public void ClearSimStoreScenarioListOnChange()
        {
            entries.RemoveAll(e => e.isSimStore2020);
            ShowEntries(GetSelectedItem()?.path);
        }

        public void SetSelectedItem(DirectoryEntry entry)
        {
            list.SelectedItem = entry == null ? null : list.Items.Cast<DirectoryEntry>().FirstOrDefault(e => e.path == entry.path);
        }

        /// <summary>
        /// Filters once the dispatcher is free and then raises SetFilterDone, telling whether the
        /// compatibility of every entry is known (else nothing is left out for compatibility).
        /// </summary>
        public void SetFilter(string filter, bool showOnlyCompatible)
        {
            this.filter = filter ?? "";
            this.showOnlyCompatible = showOnlyCompatible;
            filterPending = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (!filterPending)
                    return;
                filterPending = false;
                bool valid = ShowEntries(GetSelectedItem()?.path);
                SetFilterDone?.Invoke(this, new SetFilterEventArgs(valid));
            }));
        }

        /// <summary>Drops a filter not yet done; it is done as without compatibility information.</summary>
        public void CancelSetFilter()
        {
            if (!filterPending)
                return;
            filterPending = false;
            SetFilterDone?.Invoke(this, new SetFilterEventArgs(false));
        }

        /// <summary>The case selection file of the mode; scenarios are kept per manikin type.</summary>
        private static string SelectionFile(bool isScenarioMode)
        {
            return FolderManager.get().getCaseSelectionFile(isScenarioMode, ManikinTypeManager.GetManikinTypeName(SessionManager.get().ManikinType));
        }

        private List<DirectoryEntry> GetEntries()
        {
            List<DirectoryEntry> result = SelectScenarioFileWindow.GetItems(isScenarioMode, isForcedScenarios)
                .Select(i => new DirectoryEntry(i.ScenarioFile, DirectoryEntry.GetNiceName(i.ScenarioFile))).ToList();
            if (!isScenarioMode || CustomScenarioFilter.ForcedScenarios.Count > 0)
                return result;

            foreach (DirectoryEntry entry in SimStoreManager.Instance.GetCases())
                result.AddRange(entry.isFolder ? entry.next : new List<DirectoryEntry> { entry });
            foreach (DirectoryEntry entry in result.Where(e => e.isSimStore))
            {
                Result license = SimboxManager.CheckLicense(entry.path);
                entry.lockState = license == Result.OK ? DirectoryEntryLockEnum.Available : DirectoryEntryLockEnum.LockedNoSubscription;
            }

            // Patient cases come from the simulator of the session, so they suit its manikin.
            string manikin = ManikinTypeManager.GetManikinTypeName(SessionManager.get().ManikinType);
            foreach (PatientDescription patient in NetClientLib.NetClientManager.sGet().getPatients())
            {
                if (LicenseManager.HasLicenseForPatient(patient.licenseDescription, patient.id) || SimboxManager.GetPatientCase(patient.id) != null)
                    result.Add(new DirectoryEntry(patient.id, patient.name) { isPatientCaseMode = true, compatibleManikins = new List<string> { manikin } });
            }
            return result;
        }

        /// <summary>Lists the entries that pass the filter and selects the one at selectPath; true when every entry's compatibility is known.</summary>
        private bool ShowEntries(string selectPath)
        {
            string manikin = ManikinTypeManager.GetManikinTypeName(SessionManager.get().ManikinType);
            bool compatibilityKnown = entries.All(e => e.compatibleManikins != null);
            list.Items.Clear();
            foreach (DirectoryEntry entry in entries)
            {
                if (entry.displayName.IndexOf(filter, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                if (showOnlyCompatible && compatibilityKnown && !entry.compatibleManikins.Contains(manikin))
                    continue;
                list.Items.Add(entry);
            }
            list.SelectedItem = list.Items.Cast<DirectoryEntry>().FirstOrDefault(e => e.path == selectPath);
            return compatibilityKnown;
        }
    }

    public class SelectedItemEventArgs : EventArgs
    {
        public SelectedItemEventArgs(DirectoryEntry directoryEntry)
        {
            DirectoryEntry = directoryEntry;
        }

        public DirectoryEntry DirectoryEntry { get; private set; }
    }

    public class SetFilterEventArgs : EventArgs
    {
        public SetFilterEventArgs(bool compatibleManikinsInfoValid)
        {
            CompatibleManikinsInfoValid = compatibleManikinsInfoValid;
        }

        public bool CompatibleManikinsInfoValid { get; private set; }
    }

    /// <summary>What the scenario list keeps for the user between sessions, as XML in a case selection file.</summary>
    public class SelectScenarioPersistedData
    {
        public string DefaultBrowseFolder { get; set; } = "";
        public bool ShowOnlyCompatible { get; set; }
        public string SelectedPath { get; set; }

        /// <summary>What the file keeps; nothing kept when there is no file.</summary>
        public static SelectScenarioPersistedData Load(string file)
        {
            if (!File.Exists(file))
                return new SelectScenarioPersistedData();
            using (FileStream stream = File.OpenRead(file))
                return (SelectScenarioPersistedData)new XmlSerializer(typeof(SelectScenarioPersistedData)).Deserialize(stream);
        }

        public void Save(string file)
        {
            using (FileStream stream = File.Create(file))
                new XmlSerializer(typeof(SelectScenarioPersistedData)).Serialize(stream, this);
        }
    }
}
