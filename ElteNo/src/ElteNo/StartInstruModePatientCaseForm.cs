/*
 * Lets the user pick an instructor-mode scenario file. A combo box lists the scenario sources, and
 * the selected source fills a tree view and a search box with its cases, read from disk through
 * FolderManager or, for the SimStore entry, from SimStoreManager. Selecting a file node in the
 * tree shows its comment and case type and enables OK. Confirming with OK, a double-click or Enter
 * stores the file's path in mSelectedFile and saves the tree preferences. Folders that the
 * IsDirectoryHidden callback reports as hidden are left out of the tree, but not out of the search
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObsaVex;
using NetDataLib;
using SapsCommonResources;

namespace ElteNo
{
    /// <summary>
    /// Specialises CaseBaseForm by overriding how sources are listed, how the tree and search box
    /// are filled, and how a selection is shown and confirmed.
    /// </summary>
    public class StartInstruModePatientCaseForm : CaseBaseForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Signature of the optional hide test, which takes a folder path and returns true to hide
        /// that folder.
        /// </summary>
        public delegate bool IsDirectoryHiddenDelegate(string path);
        /// <summary>
        /// When null, no folder is hidden; when set, it is called for every folder while the tree
        /// is built, and a true result drops that folder and everything beneath it.
        /// </summary>
        public IsDirectoryHiddenDelegate IsDirectoryHidden;

        /// <summary>
        /// Stays null until the user confirms a file entry; it then holds that entry's path for the
        /// caller to read.
        /// </summary>
        public string mSelectedFile = null;

		/// <summary>
        /// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so this null check keeps Dispose
            // from throwing.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartInstruModePatientCaseForm));
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // caseTypeLabel
            // 
            resources.ApplyResources(this.caseTypeLabel, "caseTypeLabel");
            // 
            // caseTypePictureBox
            // 
            resources.ApplyResources(this.caseTypePictureBox, "caseTypePictureBox");
            // 
            // treeView
            // 
            this.treeView.LineColor = System.Drawing.Color.Black;
            // 
            // caseDescriptionTextBox
            // 
            resources.ApplyResources(this.caseDescriptionTextBox, "caseDescriptionTextBox");
            // 
            // StartInstruModePatientCaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StartInstruModePatientCaseForm";
            ((System.ComponentModel.ISupportInitialize)(this.caseTypePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bleedingPicture)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// The filter string is handed to the base form, covering plain and encrypted scenario
        /// files.
        /// </summary>
        public StartInstruModePatientCaseForm():base("Scenario files |*.scx| Encrypted scenario file |*.escx")
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            
            setGuiMode(guiMode.instruMode);
            // Sets the default node font to bold; file nodes switch to the normal font, so folders
            // stand out.
            treeView.Font = CommonStyles.generalFontSmalBold;
        }

        #region TreeView methods

        protected override void UpdateTreeView()
        {
            List<DirectoryEntry> caseList;
            // Assumes a DirectoryEntry is selected; a null SelectedItem would throw on the
            // isSimStore check below.
            DirectoryEntry currentScenario = (DirectoryEntry)selectedFolderComboBox.SelectedItem;

            if (currentScenario.isSimStore)
            {
                caseList = SimStoreManager.Instance.GetCases();
            }
            else
            {
                string path = currentScenario.path;
                try
                {
                    // Creates a missing source folder so that it yields an empty list. If creation
                    // fails, the error is reported and the tree is left as it was.
                    if (System.IO.Directory.Exists(path) == false)
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                }
                catch (Exception exc)
                {
                    ClientWarningManager.get().reportException(exc, "StartInstruModePatientCaseForm.UpdateTreeView: " + exc.Message);
                    return;
                }

                caseList = FolderManager.getCases(path);
            }

            // Suspends redrawing while many nodes are added, then repaints once.
            treeView.BeginUpdate();
            populateCaseTreeView(caseList);
            treeView.EndUpdate();
        }

        protected void populateCaseTreeView(List<DirectoryEntry> caseList)
        {
            // Rebuilds the tree from scratch on every call, so nodes from a previous source never
            // remain.
            treeView.Nodes.Clear();
            TreeNode node;

            foreach (DirectoryEntry de in caseList)
            {
                // Only top-level names go through the translator; deeper levels show niceName as
                // is.
                node = new TreeNode(Translator.gettextTranslate(de.niceName));
                node.Tag = de;
                if (de.isFolder)
                {
                    // A hidden top-level folder is skipped before it is added, so neither it nor
                    // its children appear.
                    if (IsDirectoryHidden != null)
                    {
                        bool root_variation_folder_with_in_outstanding_conisderation = IsDirectoryHidden(de.path);
                        if (root_variation_folder_with_in_outstanding_conisderation)
                        {
                            //dont process this folder as hidden
                            continue;
                        }
                    }

                    // Fills the folder's children before the folder node is attached to the tree.
                    PopulateTreeLevel(de.next, node);
                }
                else
                {
                    node.NodeFont = CommonStyles.generalFontSmalNormal;
                }

                treeView.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Recurses once per folder level, so the recursion depth follows the folder nesting on
        /// disk.
        /// </summary>
        private void PopulateTreeLevel(List<DirectoryEntry> treeEntry, TreeNode rootNode)
        {
            TreeNode node;

            foreach (DirectoryEntry de in treeEntry)
            {
                // Only folders are tested; files always get a node unless their parent folder was
                // hidden.
                if (de.isFolder && IsDirectoryHidden != null)
                {
                    bool root_variation_folder_with_in_outstanding_conisderation = IsDirectoryHidden(de.path);
                    if (root_variation_folder_with_in_outstanding_conisderation)
                    {
                        //dont process this entry as folder or a file... nor go further down the list of folder
                        continue;
                    }


                }

                node = new TreeNode(de.niceName);
                node.Tag = de;
                rootNode.Nodes.Add(node);

                if (de.isFolder)
                {                    
                  PopulateTreeLevel(de.next, node);
                }
                else
                {
                    node.NodeFont = CommonStyles.generalFontSmalNormal;
                }
            }
        }
        #endregion TreeView methods
        //------------------------------------------------
        #region Various methods

        /// <summary>
        /// Find local users, check if local user specific directories exist, write all in comboBox.
        /// </summary>
        protected override void populateLookingInComboBox()
        {
            // Shows a wait cursor while user folders are enumerated, which may be slow.
            this.Cursor = Cursors.WaitCursor;

            selectedFolderComboBox.Items.Clear();

            // The current user's own folder is always the first item.
            DirectoryEntry localScena = new DirectoryEntry(FolderManager.getLocalScenarioDirectory(), Translator.gettextTranslate("My Scenarios"));
            selectedFolderComboBox.Items.Add(localScena);

            try
            {
                DirectoryEntry scena;

                //Find local and remote users and store in array
                List<String> users = UserManager.getAllUsers();

                //for each user add a comboBox entry containing the user's scenario directory.
                foreach (string s in users)
                {
                    // Each user's folder is listed under the user name in upper case.
                    scena = new DirectoryEntry(FolderManager.getLocalScenarioDirectoryForUser(s), s.ToUpper());
                    selectedFolderComboBox.Items.Add(scena);
                }
            }
            catch { }

            // Resets the cursor after the try block, so a failure in user enumeration cannot leave
            // the wait cursor showing; such a failure is swallowed, and the entries added before
            // it remain.
            this.Cursor = Cursors.Default;

            // Add SimStore
            DirectoryEntry simStore = new DirectoryEntry("", Translator.gettextTranslate("SimStore Scenarios"), true);
            // This entry's empty path is unused, because sources with isSimStore set take their
            // cases from SimStoreManager.
            selectedFolderComboBox.Items.Add(simStore);

            //Add entry for the default scenarios.           
            DirectoryEntry scenaDefault = new DirectoryEntry(FolderManager.getDefaultScenariosFolder(), Translator.gettextTranslate("Default Scenarios"));
            selectedFolderComboBox.Items.Add(scenaDefault);
            // Default Scenarios is added last and made the initial selection.
            selectedFolderComboBox.SelectedItem = scenaDefault;
        }

        protected override void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Every node carries its DirectoryEntry in Tag, as set during tree population.
                DirectoryEntry entry = (DirectoryEntry)e.Node.Tag;

                if (entry.isFolder == false)
                {
                    //simstore instru scenarios have "niceName" with the correct name,
                    //normal scenaros do not
                    string casename = entry.isSimStore ? entry.niceName : DirectoryEntry.GetNiceName(entry.path);

                    //read comment from the case file
                    string comment = ObsaVex.ScenarioExtractor.getComment(entry.path);

                    setPaperStatus(true);
                    caseDescriptionTextBox.Text = Translator.gettextTranslate(comment);                    
                    caseDescriptionLabel.Text = Translator.gettextTranslate(casename);

                    OKButton.Enabled = true;

                    // Check if scenario is a SimStore scenario
                    Simbox.Client.ScenarioInfo info;
                    // A header that loads with Result.OK marks a SimStore scenario. Practice takes
                    // precedence over expireInfo: with practice set, the label reads "…
                    // (Practice):" even when expireInfo is filled; otherwise a non-empty
                    // expireInfo goes in parentheses; otherwise the label ends with a bare colon.
                    if (Simbox.Client.SimboxManager.LoadHeaderDirect(entry.path, out info) == Simbox.Client.Result.OK)
                    {
                        string t = ElteNo.Properties.Resources.SimStore + " " + ElteNo.Properties.Resources.InstructorModeScenario;
                        if (info.practice)
                        {
                            caseTypeLabel.Text = t + " (" + ElteNo.Properties.Resources.Practice + "):";
                        }
                        else if (!string.IsNullOrEmpty(info.expireInfo))
                        {
                            caseTypeLabel.Text = t + " (" + info.expireInfo + "):";
                        }
                        else
                        {
                            caseTypeLabel.Text = t + ":";
                        }
                    }
                    else
                    {
                        caseTypeLabel.Text = ElteNo.Properties.Resources.InstructorModeScenario + ":";
                    }
                }
                else
                {
                    // Selecting a folder hides the description and disables OK, so OK can only
                    // confirm a file.
                    setPaperStatus(false);
                    OKButton.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                // Any failure while reading the comment or header is reported, and the form falls
                // back to the folder state, with no description and OK disabled.
                ClientWarningManager.get().reportException(exc, "StartInstruModePatientCaseForm.treeView_AfterSelect: " + exc.Message);
                setPaperStatus(false);
                OKButton.Enabled = false;

                return;
            }
        }
        #endregion Various methods
        //------------------------------------------------
        #region Search box methods

        protected override void UpdateSearchBox()
        {
            // Mirrors the source choice in UpdateTreeView but does not create a missing folder.
            // IsDirectoryHidden is not applied here, so hidden folders still appear in the search
            // box.
            DirectoryEntry currentScenario = (DirectoryEntry)selectedFolderComboBox.SelectedItem;
            List<DirectoryEntry> caseList;
            string path;

            if (currentScenario.isSimStore)
            {
                caseList = SimStoreManager.Instance.GetCases();
            }
            else
            {
                path = currentScenario.path;
                caseList = FolderManager.getCases(path);
            }

            searchBox.searchEntries.Clear();
            ListEntry entry;

            foreach (DirectoryEntry de in caseList)
            {
                if (de.isFolder)
                {
                    entry = new ListEntry(de.niceName, null, true);
                    entry.Tag = de;
                    searchBox.searchEntries.Add(entry);
                    PopulateNextSearchBoxLevel(de.next, entry);
                }
                else
                {
                    // Top-level file entries are added without a Tag, while nested files get one
                    // in PopulateNextSearchBoxLevel.
                    searchBox.searchEntries.Add(new ListEntry(de.niceName, null, false));
                }
            }                
            }
        #endregion SearchBox methods
        //------------------------------------------------
        #region Eventhandling methods

        protected override void OKButton_Click(object sender, System.EventArgs e)
        {
            // Relies on OK being enabled only after a file node is selected, so SelectedNode is
            // non-null and its Tag is a file entry.
            mSelectedFile = ((DirectoryEntry)treeView.SelectedNode.Tag).path;
            StoreTreePreferences();
        }

        /// <summary>
        /// Mirrors PopulateTreeLevel for the search box, linking each entry to its parent and
        /// recursing into subfolders.
        /// </summary>
        private void PopulateNextSearchBoxLevel(List<DirectoryEntry> root, ListEntry parent)
        {
            ListEntry entry;

            foreach (DirectoryEntry de in root)
            {
                if (de.isFolder)
                {
                    entry = new ListEntry(de.niceName, parent, true);
                    entry.Tag = de;
                    parent.subEntries.Add(entry);
                    PopulateNextSearchBoxLevel(de.next, entry);
                }
                else
                {
                    entry = new ListEntry(de.niceName, parent, false);
                    entry.Tag = de;
                    parent.subEntries.Add(entry);
                }
            }
        }

        protected override void treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                DirectoryEntry entry = (DirectoryEntry)treeView.SelectedNode.Tag;

                // Double-clicking a folder does nothing here; for a file, setting DialogResult
                // closes the modal dialog with OK.
                if (entry.isFolder == false)
                {
                    mSelectedFile = entry.path;
                    StoreTreePreferences();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        protected override void treeView_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter confirms a selected file in the same way as a double-click; other keys and
            // folder nodes are ignored.
            if (e.KeyCode == Keys.Enter)
            {
                if (treeView.SelectedNode != null)
                {
                    DirectoryEntry entry = (DirectoryEntry)treeView.SelectedNode.Tag;

                    if (entry.isFolder == false)
                    {
                        mSelectedFile = entry.path;
                        StoreTreePreferences();
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        #endregion Eventhandling methods


    }    
}
