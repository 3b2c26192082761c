using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;

using Simbox.Client;
using ElteNoWPF.LoginManagers;

namespace ObsaVex {
    /// <summary>
    /// Represents a file or directory entry to be viewed by a DirectoryTreeControl
    /// </summary>
    public class DirectoryEntry : INotifyPropertyChanged, IComparable {

        #region Public static member variables
        /// <summary>
        /// The path to the currently selected simulator entry
        /// </summary>
        public static string selected = (string)null;

        /// <summary>
        /// The absolute path to the DB file, or null if this DirectoryEntry is a folder
        /// </summary>
        public string path = (string)null;

        /// <summary>
        /// The path relative to the tree root, or null if this DirectoryEntry is a root item
        /// </summary>
        public string relativePath = (string)null;

        /// <summary>
        /// The user-friendly name of the DirectoryEntry's file or folder
        /// </summary>
        public string niceName { get; set; } = (string)null;

        /// <summary>
        /// If a display name is needed, concatenate the niceName with the relative path
        /// </summary>
        public bool includePathInName = false;

        /// <summary>
        /// The child DirectoryEntry items, or null if this item is a file
        /// </summary>
        public List<DirectoryEntry> next { get; set; } = (List<DirectoryEntry>)null;

        /// <summary>
        /// The file is read from the SimStore directory, rather than an individual case
        /// </summary>
        public bool isSimStore = false;

        /// <summary>
        /// The scenario should be launched in patient case mode
        /// </summary>
        public bool isPatientCaseMode = false;

        /// <summary>
        /// The manikins the scenario is compatible with
        /// </summary>
        public List<string> compatibleManikins = null;

        /// <summary>
        /// Whether or not the element is expanded in the tree view
        /// </summary>
        private bool isExpanded = false;

        public bool isConvertedLegacy = false;

        /// <summary>
        /// The file comes from the scenario cloud (SimStore 2020)
        /// </summary>
        public bool isSimStore2020 = false;

        /// <summary>
        /// The cloud's id of the scenario, or null
        /// </summary>
        public string scenarioId = null;

        /// <summary>
        /// Whether the scenario can be started, and if not, why
        /// </summary>
        public DirectoryEntryLockEnum lockState = DirectoryEntryLockEnum.Available;

        #endregion

        #region Properties
        public bool IsExpanded {
            set {
                // Notification is raised only on an actual change, which avoids sending redundant
                // events to the tree view.
                if (value != isExpanded) {
                    this.isExpanded = value;
                    this.NotifyPropertyChanged("IsExpanded");
                }
            }
            get {
                return isExpanded;
            }
        }

        public bool IsConvertedLegacy {
            set {
                if (value != isConvertedLegacy) {
                    this.isConvertedLegacy = value;
                    this.NotifyPropertyChanged("IsConvertedLegacy");
                }
            }
            get {
                return isConvertedLegacy;
            }
        }

        /// <summary>
        /// Walks the whole subtree depth first so every bound item re-reads IsSelected after the
        /// shared static value changes; children notify before their parent.
        /// </summary>
        public void RefreshSelection() {

            if(next != null) {
                foreach(DirectoryEntry d in next) {
                    d.RefreshSelection();
                }
            }

            this.NotifyPropertyChanged("IsSelected");
        }

        public bool isFolder {
            get {
                // Folder status depends only on whether there is a child list, so an empty list
                // still makes this entry a folder.
                return this.next != null;
            }
        }

        /// <summary>
        /// How many level this item is below the tree root
        /// </summary>
        public int folderLevel {
            get {
                // Leaf nodes are 2
                if (!this.isFolder)
                    return 2;

                // Folders are either 0 or 1
                if (string.IsNullOrEmpty(this.path))
                    return 0;
                else
                    return 1;
            }
        }

        /// <summary>
        /// This boolean is true if the current file was the one used to last start a simbox
        /// </summary>
        public bool IsSelected {
            set {
                // Selection is one static value shared by all entries, so setting this on one
                // entry changes IsSelected on every other; the setter only notifies this entry,
                // and RefreshSelection must be called on the tree to update the rest.
                if (path != selected && ((relativePath == null || (Path.Combine(relativePath, niceName) != selected)) && (relativePath != null || (niceName != selected)))) {
                    if (relativePath != null)
                        selected = Path.Combine(relativePath, niceName);
                    else
                        selected = niceName;
                    this.NotifyPropertyChanged("IsSelected");
                }
            }
            get {
                // An entry counts as selected if the key matches its absolute path, its relative
                // path joined with niceName, or, for a root item, niceName alone. For example,
                // relativePath "Adult" and niceName "Sepsis" match "Adult\Sepsis" on Windows.
                return (path == selected ||
                    (relativePath != null && Path.Combine(relativePath, niceName) == selected) || (relativePath == null && niceName == selected));
            }
        }

        /// <summary>
        /// The name to be shown in the GUI
        /// </summary>
        public string displayName {
            get {
                // When relativePath is null, this produces "name ()".
                if (includePathInName)
                    return string.Format("{0} ({1})", niceName, relativePath);
                else
                    return niceName;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an invalid DirectoryEntry
        /// </summary>
        public DirectoryEntry() {
            this.next = null;
        }

        /// <summary>
        /// Take a path, and use its filename without extension as the user-friendly name
        /// </summary>
        /// <param name="sPath">The full pAth to the DB file</param>
        public DirectoryEntry(string sPath) {
            this.path = sPath;
            // A null path yields a null niceName, which makes CompareTo throw later.
            this.niceName = Path.GetFileNameWithoutExtension(path);
            this.next = null;
        }

        /// <summary>
        /// Constructor that takes a path and a user-friendly name manually,
        /// rather than looking them up in the SimStore
        /// </summary>
        /// <param name="sPath">The full path to the DB file</param>
        /// <param name="sNiceName">The user-friendly name</param>
        public DirectoryEntry(string sPath, string sNiceName) {
            this.path = sPath;
            this.niceName = sNiceName;
            this.next = null;
        }

        /// <summary>
        /// Constructor that takes a path and a user-friendly name manually,
        /// rather than looking them up in the SimStore
        /// </summary>
        /// <param name="sPath">The full path to the DB file</param>
        /// <param name="sNiceName">The user-friendly name</param>
        public DirectoryEntry(string sPath, string sNiceName, bool isSimStore) {
            this.path = sPath;
            this.niceName = sNiceName;
            this.next = null;
            this.isSimStore = isSimStore;
        }

        public DirectoryEntry Clone(bool clearNext = false) {

            DirectoryEntry d = new DirectoryEntry();

            d.path = this.path;
            d.relativePath = this.relativePath;
            d.niceName = this.niceName;
            d.includePathInName = this.includePathInName;
            d.isSimStore = this.isSimStore;
            d.isPatientCaseMode = this.isPatientCaseMode;
            d.isExpanded = this.isExpanded;
            d.isConvertedLegacy = this.isConvertedLegacy;
            d.isSimStore2020 = this.isSimStore2020;
            d.scenarioId = this.scenarioId;
            d.lockState = this.lockState;
            // The manikin list is shared between the clone and the original, not copied.
            d.compatibleManikins = this.compatibleManikins;

            // When the children are kept, the clone shares the same child list instance, so adding
            // or removing children affects both entries. With clearNext the clone has no children
            // and therefore counts as a file.
            if (!clearNext)
                d.next = this.next;

            return d;
        }

        #endregion

        #region ToString()
        /// <summary>
        /// Return the value of the niceName property
        /// </summary>
        /// <returns>The value of the niceName property</returns>
        override public string ToString() {
            return niceName;
        }
        #endregion

        #region Static methods

        /// <summary>
        /// Take a path, and use the SimStoreName if the path is a simstore filename
        /// </summary>
        /// <param name="filename">The full pAth to the DB file</param>
        /// <returns>the prettified and localized version of the filename</returns>
        public static string GetNiceName(string filename) {
            string simName = Path.GetFileNameWithoutExtension(filename);

            try {
                // Hide any hexadecimal GUIDs appended to the filename
                if (SimboxManager.IsSimStoreScenario(filename) && simName.Contains(".")) {
                    // The constructor is used only as a check; it throws when the text after the
                    // last dot is not a valid GUID, so the name is left unchanged.
                    new Guid(simName.Substring(simName.LastIndexOf('.') + 1));
                    // GetFileNameWithoutExtension strips the text from the last dot onward,
                    // removing the GUID that was just parsed. For example, "Sepsis.<guid>.db"
                    // gives "Sepsis.<guid>" and then "Sepsis".
                    simName = Path.GetFileNameWithoutExtension(simName);
                }
            } catch (Exception) { }

            return simName;
        }
        #endregion

        #region PropertyChanged events
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info) {
            // Reading the handler then invoking it is not atomic; this assumes changes happen on a
            // single thread, such as the UI thread.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region IComparable

        /// <summary>
        /// Compares two DirectoryEntries by first comparing whether they are folders
        /// (files are always "smaller" than folders), and then
        /// by comparing their name fields
        /// </summary>
        /// <param name="obj">Another DirectoryEntry</param>
        /// <returns>
        /// less than zero     if this instance is less than value
        /// zero               if this instance equals value 
        /// grater than zero   if this instance is greater than value
        /// </returns>
        public int CompareTo(object obj) {
            if (obj == null)
                return 1;
            
            // Attempt to cast to a DirectoryEntry , so we can compare the isFolder fields
            if (obj is DirectoryEntry) {
                DirectoryEntry d = obj as DirectoryEntry;

                // We want leaf nodes to be located above parent nodes
                if (this.isFolder == d.isFolder)
                    return this.niceName.CompareTo(d.niceName);
                else
                    return this.isFolder.CompareTo(d.isFolder);
            } else
                throw new ArgumentException("Not a DirectoryEntry");
        }

        #endregion
    }
}
