/*
 * Lists saved-session archives from a chosen folder, grouped by age, shows a summary and case
 * description for the selected archive, checks its license and then starts a restore on a
 * background thread. Changing the folder combo box reloads the tree and the search entries;
 * clicking a leaf unpacks the playback file and the scenario or patient file into the local
 * user-data folder and fills the right-hand panels from them. The OK button saves the folder to
 * the registry, checks the license and hands the archive path and start time to performRestore,
 * which blocks until the static AllowRestore is called. Selection state is shared through
 * workingDirectory, directoryList, fileName, restorePointInt and timeElapsedInt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using UnifiedTools_CS;
using ObsaVex;
using SapsCommonResources;
using NetDataLib;
using NetRpcLib;
using NetClientLib;

using Simbox.Client;
using ElteNo.LoginManagers;


namespace ElteNo
{
    public partial class openSavedSessionDialog : System.Windows.Forms.Form
    {
        #region Locals

        private DirectoryInfo workingDirectory;
        /// <summary>
        /// Each entry is passed to DirectoryInfo.GetFiles as a search pattern, so a file matching
        /// two patterns would be listed twice.
        /// </summary>
        private string[] fileExts = FolderManager.allSessionExts;
        /// <summary>
        /// Registry value name under HKEY_CURRENT_USER\CommonStyles.registryName that holds the
        /// last folder used when OK was pressed.
        /// </summary>
        private const string regKeySubName = "openSavedSessionFolder";
        private string defaultFolder;
        /// <summary>
        /// Parallel to currentFolderComboBox.Items: combo index i maps to the DirectoryInfo at
        /// directoryList[i], which is why entries are only ever appended in updateComboBox, in the
        /// same order as the combo items.
        /// </summary>
        private ArrayList directoryList = new ArrayList();
        /// <summary>
        /// Restore-point and elapsed times in seconds; okButton_Click passes one of them to
        /// performRestore as the start time, depending on the startFromRestorePoint checkbox.
        /// </summary>
        private int restorePointInt;
        private int timeElapsedInt;
        /// <summary>
        /// Tag of the last clicked leaf, i.e. the archive's file name inside workingDirectory; an
        /// empty value makes OK close with DialogResult.Cancel.
        /// </summary>
        private string fileName = "";
        private FileInfo[] myFiles;
        /// <summary>
        /// Graphics taken from the paper panel when a leaf is shown; clearGui clears it with the
        /// panel colour to wipe the separator line drawn for the previous selection.
        /// </summary>
        private Graphics myGraphics;
        /// <summary>
        /// Set on the restore thread by performRestore when the archive's required file is a
        /// patient file, so it is only meaningful after that thread has passed allowRestore.
        /// </summary>
        public bool mAutoModeOpened;

        string instruMode = Translator.gettextTranslate("Instructor Mode scenario:");
        string autoMode = Translator.gettextTranslate("Auto Mode patient case:");

        /// <summary>
        /// Patients known to the server, loaded once in the constructor; an empty array after a
        /// failure makes the lookups below return null instead of throwing.
        /// </summary>
        private PatientDescription[] patientList;
        #endregion

        #region GUI members
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private customProgressBar metLearningObjectives;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.ComboBox currentFolderComboBox;
        private System.Windows.Forms.Label currentFolderLabel;
        private System.Windows.Forms.Label searchLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Panel summaryPanel;
        private System.Windows.Forms.Panel descriptionPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Label noFolderInfo;
        private Label summaryLabel;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private PictureBox sessionSummaryImage;
        private Label label5;
        private CheckBox startFromRestorePoint;
        private Label label6;
        private Label commentValue;
        private Label studentsValue;
        private Label instructorCrewValue;
        private Label restorePointValue;
        private Label timeElapsedValue;
        private Label sessionStartedValue;
        protected Panel paper;
        protected RichTextBox caseDescriptionTextBox;
        protected Label caseDescriptionLabel;
        protected Label caseTypeLabel;
        protected PictureBox caseTypePictureBox1;
        protected PictureBox caseTypePictureBox2;
        private ScenarioInformationControl scenarioInformationControl1;
        private SearchBox searchBox;
        #endregion

        /// <summary>
        /// InitializeComponent must run first because updateComboBox selects a combo item, and that
        /// selection raises SelectedValueChanged, which fills the tree from the default folder
        /// before the fonts are set and the patients are loaded.
        /// </summary>
        public openSavedSessionDialog()
        {
            InitializeComponent();

            defaultFolder = FolderManager.get().getLocalSavedSessionFolder();
            updateComboBox(defaultFolder);

            treeView.Font = CommonStyles.generalFontSmalBold;
            label1.Font = label2.Font = label3.Font = label4.Font = label5.Font = label6.Font = startFromRestorePoint.Font = CommonStyles.generalFontSmalNormal;
            timeElapsedValue.Font = studentsValue.Font = sessionStartedValue.Font = restorePointValue.Font = instructorCrewValue.Font = commentValue.Font = CommonStyles.generalFontSmalBold;

            clearGui();

            loadPatients();


        }

        private void loadPatients()
        {
            try
            {
                patientList = NetClientManager.sGet().getPatients();
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.loadPatients: " + e.Message);
                patientList = new PatientDescription[0];
            }

        }


        #region Gui changing methods

        /// <summary>
        /// Reads the remembered folder from the registry, falling back to defaultFolder when the
        /// value is missing; on a registry error it sets workingDirectory directly without adding a
        /// combo entry.
        /// </summary>
        private void loadWorkingDirectory()
        {
            string dir = null;

            try
            {
                RegistryKey key = (Registry.CurrentUser).CreateSubKey(CommonStyles.registryName);
                dir = key.GetValue(regKeySubName, defaultFolder).ToString();
                key.Close();
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.loadWorkingDirectory: " + e.Message);
                workingDirectory = new DirectoryInfo(defaultFolder);
                return;
            }
            updateComboBox(dir);
        }
        /// <summary>
        /// Errors are reported and swallowed, so a registry failure never stops the OK button from
        /// continuing.
        /// </summary>
        private void setLatestWorkingDirectory(DirectoryInfo _workingDir)
        {
            try
            {
                RegistryKey key = (Registry.CurrentUser).CreateSubKey(CommonStyles.registryName);
                key.SetValue(regKeySubName, _workingDir.FullName);
                key.Close();
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.: setLatestWorkingDirectory" + e.Message);
            }
        }
        /// <summary>
        /// Rebuilds the tree as three fixed group nodes at indices 0 (this week), 1 (last week) and
        /// 2 (older), with one leaf per listable archive under the group chosen by its last write
        /// time.
        /// </summary>
        private void loadFilesInDirectory()
        {
            treeView.Nodes.Clear();
            treeView.Nodes.Add(Translator.gettextTranslate("This week"));
            treeView.Nodes.Add(Translator.gettextTranslate("Last week"));
            treeView.Nodes.Add(Translator.gettextTranslate("Older"));

            // Boundaries relative to now: a file written 10 days ago is not before now-14 days but
            // is before now-7 days, so it goes under "Last week"; one written 3 days ago goes
            // under "This week".
            DateTime week = DateTime.Now.AddDays(-7);
            DateTime lastWeek = DateTime.Now.AddDays(-14);

            workingDirectory.Refresh();
            if (workingDirectory.Exists)
            {
                noFolderInfo.Visible = false;

                List<FileInfo> myFilesFiltered = new List<FileInfo>();
                foreach (string myExt in this.fileExts)
                {
                    foreach (var file in workingDirectory.GetFiles(myExt))
                    {
                        // Only archives from which the playback file can be extracted are listed;
                        // the check unpacks that file into the local user-data folder for every
                        // candidate, overwriting the previous copy.
                        if (zipManager.get().getFileFromZipArchive(workingDirectory.FullName + Path.DirectorySeparatorChar + file.Name, FolderManager.get().getPlaybackFileName(), FolderManager.get().getLocalUserdataDirectory(), ""))
                        {
                            myFilesFiltered.Add(file);
                        }
                    }
                }


                myFiles = myFilesFiltered.ToArray();

                Array.Sort(myFiles, new FilesDateComparer());

                int nameIndex = 0;
                foreach (FileInfo f in myFiles)
                {
                    // Day and month are written without leading zeros, followed by the year, a
                    // space and the name up to the last occurrence of its extension; for "drill.x"
                    // with extension ".x" the index is 5, giving "drill".
                    string nodeText = f.LastWriteTime.Day.ToString() + "." + f.LastWriteTime.Month.ToString() + "." + f.LastWriteTime.Year.ToString() + " " + f.Name.Substring(0, f.Name.LastIndexOf(f.Extension));

                    TreeNode n = new TreeNode();
                    n.NodeFont = CommonStyles.generalFontSmalNormal;
                    n.Text = nodeText;
                    // The leaf's Name is its index in the sorted myFiles and is never empty; group
                    // nodes keep an empty Name, and the click handlers rely on that to tell groups
                    // from leaves.
                    n.Name = nameIndex.ToString();
                    // The Tag holds the archive's file name, which treeView_NodeMouseClick joins
                    // to workingDirectory to locate the archive.
                    n.Tag = f.Name;

                    if (f.LastWriteTime < lastWeek)
                    {
                        treeView.Nodes[2].Nodes.Add(n);
                    }
                    else if (f.LastWriteTime < week)
                    {
                        treeView.Nodes[1].Nodes.Add(n);
                    }
                    else
                    {
                        treeView.Nodes[0].Nodes.Add(n);
                    }
                    nameIndex++;

                }
            }
            else
            {
                // With a missing folder even the group nodes are removed, so the tree is empty and
                // the count check below expands nothing.
                treeView.Nodes.Clear();
                noFolderInfo.Visible = true;
            }
            if (treeView.Nodes.Count > 0)
            {
                treeView.Nodes[0].Expand();
            }
            treeView.Update();
        }
        /// <summary>
        /// Appends a folder to both directoryList and the combo box and selects it; a null value
        /// means the default folder, and only the default folder is created on disk.
        /// </summary>
        private void updateComboBox(string newValue)
        {
            if (newValue == null)
            {
                workingDirectory = new DirectoryInfo(defaultFolder);
            }
            else
            {
                workingDirectory = new DirectoryInfo(newValue);
            }

            // The comparison is against the argument, so a null argument leads to the default
            // folder without calling Create on it.
            if (newValue == defaultFolder)
            {
                workingDirectory.Create();
            }

            directoryList.Add(workingDirectory);

            // Only the default folder's display name goes through the translator; other folder
            // names are shown as they are.
            if (workingDirectory.Name == "My Saved Session")
            {
                currentFolderComboBox.Items.Add(Translator.gettextTranslate(workingDirectory.Name));
            }

            else
            {
                currentFolderComboBox.Items.Add(workingDirectory.Name);
            }
            // Selecting the newly added last item raises SelectedValueChanged, which loads that
            // folder's files; the same folder chosen twice gets two combo entries.
            currentFolderComboBox.SelectedIndex = currentFolderComboBox.Items.Count - 1;



        }

        private void browseButton_Click(object sender, System.EventArgs e)
        {
            FolderSelect folderDlg = new FolderSelect();
            folderDlg.ShowDialog(this);

            if (folderDlg.DialogResult == DialogResult.OK)
            {
                // An OK result with an empty path leaves the current folder and combo box
                // unchanged.
                if (folderDlg.fullPath.Length > 0)
                {
                    updateComboBox(folderDlg.fullPath);
                }

            }
        }

        /// <summary>
        /// Check the license for the patient or all patients in the scenario-file.
        /// </summary>
        /// <returns>Returns true if the license is ok.</returns>
        private Boolean CheckLicense(string sessionFile)
        {
            Boolean result = true;

            var requiredFileName = zipManager.get().getScenarioOrPatientFile(sessionFile);
            // For a patient archive the license is looked up on the server's patient list; result
            // stays false unless a patient with the same id is found and licensed, and the last
            // matching patient decides.
            if (Path.GetExtension(requiredFileName).ToLower() == ".patient")
            {
                var patientId = Path.GetFileNameWithoutExtension(requiredFileName);
                var allPatients = NetClientManager.sGet().getPatients();
                result = false;
                foreach (var p in allPatients)
                {
                    if (p.id == patientId)
                    {
                        result = ObsaVex.LicenseManager.HasLicenseForPatient(p.licenseDescription, p.id);
                    }
                }
                if (result == false)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.InvalidLicenseForSession, Properties.Resources.InvalidLicense);
                }
            }
            else
            {
                // For a scenario archive the scenario file is unpacked into a temporary folder so
                // its license can be read; an unpack failure is reported and returns false without
                // a message box.
                var tempFolder = FolderManager.get().GetSafeTempFolder();
                var requiredInfo = zipManager.get().getScenarioOrPatientFileInfo(sessionFile);
                if (!zipManager.get().getFileFromZipArchive(sessionFile, requiredFileName, tempFolder, Path.GetDirectoryName(requiredInfo.ToString())))
                {
                    ClientWarningManager.get().reportError(string.Format(Properties.Resources.UnableToUnpackSessionFile, requiredFileName, sessionFile));
                    return false;
                }
                var fullFileName = Path.Combine(tempFolder, requiredFileName);
                var licenses = NetLicenses.Licenses.@get().getFormattedLicenseString();
                CryptoAdapterNS.CryptoAdapter x = new CryptoAdapterNS.CryptoAdapter();
                // Encrypted scenarios are checked against the formatted license string;
                // unencrypted ones go through SimboxManager, where both OK and
                // ScenarioLicenseAvailable count as allowed.
                if (x.IsEncrypted(fullFileName))
                {
                    result = x.IsAllowedToExecute(fullFileName, licenses);
                    if (result == false)
                    {
                        System.Windows.Forms.MessageBox.Show(Properties.Resources.InvalidLicenseForSession, Properties.Resources.InvalidLicense);
                    }
                }
                else
                {
                    Simbox.Client.Result licenseResult = SimboxManager.CheckLicense(fullFileName);
                    if ((licenseResult != Result.OK) &&
                        (licenseResult != Result.ScenarioLicenseAvailable)
                        )
                    {
                        System.Windows.Forms.MessageBox.Show(SimStoreManager.Instance.GetScenarioStartErrorMessage(licenseResult));
                        result = false;
                    }
                }
                //Clean up:
                File.Delete(fullFileName);
            }
            return result;
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // The folder is remembered even when nothing is selected or the license check fails.
            setLatestWorkingDirectory(workingDirectory);
            if (fileName != "")
            {
                string objectSelected = workingDirectory.FullName + Path.DirectorySeparatorChar + fileName;
                if (!CheckLicense(objectSelected))
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // The dialog is hidden before the restore thread starts; the thread gets the
                    // full archive path and the start time in seconds, the restore point when the
                    // checkbox is ticked and otherwise the elapsed time.
                    this.Cursor = Cursors.WaitCursor;
                    this.Hide();

                    System.Threading.Thread thr = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(performRestore));
                    thr.IsBackground = true;
                    thr.Name = "OpenSavedSession";
                    thr.Start(new object[] { objectSelected, startFromRestorePoint.Checked ? restorePointInt : timeElapsedInt });
                    DialogResult = DialogResult.OK;
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }


        /// <summary>
        /// Shared by every instance and created unset; performRestore blocks on it until
        /// AllowRestore is called, and since nothing here resets it, later restores pass straight
        /// through once it has been set.
        /// </summary>
        protected static System.Threading.ManualResetEvent allowRestore = new System.Threading.ManualResetEvent(false);
        public static void AllowRestore() { allowRestore.Set(); }
        /// <summary>
        /// Runs on the background thread started by okButton_Click; restoreInfo must be an object
        /// array holding the archive path followed by a boxed int start time.
        /// </summary>
        protected void performRestore(object restoreInfo)
        {
            allowRestore.WaitOne();
            object[] info = restoreInfo as object[];
            string objectSelected = info[0] as string;
            int restoreTime = (int)(info[1]);
            string requiredFileName = zipManager.get().getScenarioOrPatientFile(objectSelected);
            mAutoModeOpened = (zipManager.get().isPatientFile(requiredFileName));

            SessionManager.get().restartDebrief(objectSelected, restoreTime);
        }


        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // Disposes the form right away instead of calling Close, so the dialog's controls
            // cannot be used after Cancel.
            Dispose();
        }

        private void currentFolderComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            // The selected index doubles as the index into directoryList, which holds the matching
            // DirectoryInfo.
            workingDirectory = (DirectoryInfo)directoryList[currentFolderComboBox.SelectedIndex];
            loadFilesInDirectory();
            UpdateSearchBox();
        }

        /// <summary>
        /// Resets every summary and description field and disables OK, so OK becomes usable again
        /// only after a leaf has been loaded successfully.
        /// </summary>
        private void clearGui()
        {
            // The chained assignment runs right to left, so every target ends up as the empty
            // string, Rtf included.
            caseDescriptionTextBox.Text = caseDescriptionTextBox.Rtf = caseDescriptionLabel.Text = caseTypeLabel.Text = studentsValue.Text = instructorCrewValue.Text = restorePointValue.Text = sessionStartedValue.Text = timeElapsedValue.Text = commentValue.Text = string.Empty;
            caseTypePictureBox1.Visible = caseTypePictureBox2.Visible = false;

            if (myGraphics != null) myGraphics.Clear(paper.BackColor);

            okButton.Enabled = false;
        }

        /// <summary>
        /// Runs the single-click handler first so the panels and fileName match the node; a group
        /// node is then expanded by its text, and a leaf starts OK only if that load enabled the OK
        /// button.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            //Run normal "single click" code first.
            treeView_NodeMouseClick(sender, e);

            TreeNode node = e.Node;
            if (node.Name == string.Empty)
            {
                //Group node (This week, Last week, Older), expand group.

                ExpandTreenodesWithText(node.Text);

                return;
            }
            //Found a leaf, so go to that case.
            if (!okButton.Enabled)
            {
                return;
            }
            okButton_Click(sender, e);
        }



        /// <summary>
        /// Matches the argument exactly against each patient name with all spaces removed,
        /// returning the first match or null.
        /// </summary>
        private PatientDescription FindPatientOnShortDescription(string name)
        {
            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription pd = patientList[i];
                if (pd.name.Replace(" ", "") == name)
                {
                    return pd;
                }
            }
            return null;
        }


        /// <summary>
        /// The argument must contain a dot, since the id is taken as everything before the last
        /// dot; a name without one makes Substring throw.
        /// </summary>
        private PatientDescription FindPatientFromIdOrName(string name)
        {

            // Three passes in priority order: patient id equal to the file stem, then
            // binaryFileName equal to the whole file name, then binaryFileName starting with the
            // stem.
            string id = name.Substring(0, name.LastIndexOf('.'));
            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription pd = patientList[i];
                if (pd.id.Equals(id))
                {
                    return pd;
                }
            }
            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription pd = patientList[i];
                if (pd.binaryFileName.Equals(name))
                {
                    return pd;
                }
            }
            //Might be that the actual patientid is 'HC1' and the filename has '_3001386F' appended:
            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription pd = patientList[i];
                if (pd.binaryFileName.StartsWith(id))
                {
                    return pd;
                }
            }
            return null;
        }


        #endregion

        #region GUI Setters

        /// <summary>
        /// Reads the playback file that the click handler just unpacked and keeps the time
        /// attribute of the last "event" element in document order, since each one overwrites the
        /// previous value.
        /// </summary>
        private void setGuiFromPlayback()
        {
            string dirPath = FolderManager.get().getLocalUserdataDirectory();
            string fileName = FolderManager.get().getPlaybackFileName();
            XmlTextReader textReader = null;
            String nodeName = string.Empty;
            int latestTimestamp = 0;
            try
            {
                textReader = new XmlTextReader(dirPath + Path.DirectorySeparatorChar + fileName);
                // A null resolver keeps the reader from fetching any external resources the XML
                // refers to.
                textReader.XmlResolver = null;
                while (textReader.Read())
                {
                    // Process according to nodetype
                    XmlNodeType nType = textReader.NodeType;
                    if (nType == XmlNodeType.Element)
                    {
                        // Element, retrieve name
                        if (textReader.Name.ToString() == "event")
                        {
                            // Look for attributes
                            latestTimestamp = System.Convert.ToInt32(textReader.GetAttribute("time")); // reads the timestamp for the last "event" node found
                        }


                    }
                }

                // Calculate latest timestamp
                timeElapsedInt = latestTimestamp / 100;
                timeElapsedValue.Text = getTimeInString(timeElapsedInt.ToString(), false);

                // The checkbox depends on restorePointInt, which this method does not set, so it
                // reflects whatever value the field already holds.
                startFromRestorePoint.Enabled = (restorePointInt != 0);
                if (restorePointInt == 0) restorePointValue.Text = string.Empty;
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.setGuiFromXml: " + e.Message);
            }
            finally
            {
                textReader.Close();
            }
        }

        /// <summary>
        /// Reads the summary XML from the local user-data folder, remembering the name of each
        /// element so the text node that follows can be routed to the matching label.
        /// </summary>
        private void setGuiFromXml()
        {
            string dirPath = FolderManager.get().getLocalUserdataDirectory();
            string fileName = FolderManager.get().getSummaryFileName();
            XmlTextReader textReader = null;
            String nodeName = string.Empty;

            try
            {
                textReader = new XmlTextReader(dirPath + Path.DirectorySeparatorChar + fileName);
                textReader.XmlResolver = null;
                while (textReader.Read())
                {
                    // Process according to nodetype
                    XmlNodeType nType = textReader.NodeType;
                    switch (nType)
                    {
                        case XmlNodeType.Element:
                            // Element, retrieve name
                            nodeName = textReader.Name.ToString();

                            break;
                        case XmlNodeType.Text:

                            string dataValueString = textReader.Value.ToString();

                            switch (nodeName)
                            {
                                case "Comments":
                                    commentValue.Text = dataValueString;
                                    break;

                                case "InstructorCrew":
                                    instructorCrewValue.Text = dataValueString;
                                    break;

                                case "SavedRestorePoint":

                                    // A restore point that does not parse is reported and stored
                                    // as 0, which later disables the restore-point checkbox and
                                    // blanks its label.
                                    try
                                    {
                                        restorePointInt = System.Convert.ToInt32(dataValueString);
                                    }
                                    catch (System.Exception e)
                                    {
                                        ClientWarningManager.get().reportException(e, "openSavedSessionDialog.setGuiFromXml: " + e.Message);
                                        restorePointInt = 0;
                                    }

                                    restorePointValue.Text = getTimeInString(dataValueString, false);
                                    break;

                                case "SessionStarted":
                                    // SessionStarted is treated as seconds since 1970-01-01 UTC
                                    // and displayed in local time; the other times are shown as
                                    // durations.
                                    sessionStartedValue.Text = getTimeInString(dataValueString, true);
                                    break;

                                case "Students":
                                    studentsValue.Text = dataValueString;
                                    break;

                                case "TimeElapsed":

                                    try
                                    {
                                        timeElapsedInt = System.Convert.ToInt32(dataValueString);
                                    }
                                    catch (System.Exception e)
                                    {
                                        ClientWarningManager.get().reportException(e, "openSavedSessionDialog.setGuiFromXml: " + e.Message);
                                        timeElapsedInt = 0;
                                    }

                                    timeElapsedValue.Text = getTimeInString(dataValueString, false);
                                    break;


                            }
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }
                }

                startFromRestorePoint.Enabled = (restorePointInt != 0);
                if (restorePointInt == 0) restorePointValue.Text = string.Empty;
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.setGuiFromXml: " + e.Message);
            }
            finally
            {
                textReader.Close();
            }
        }
        #endregion GUI Setters

        #region Misc GUI utilities

        /// <summary>
        /// Selects and focuses the first node whose text equals the search text exactly; when
        /// nothing matches the current selection stays as it is.
        /// </summary>
        private void searchCombobox_TextChange(string newText)
        {
            TreeNode n = ExpandTreenodesWithText(newText);
            if (n == null)
            {
                return;
            }
            treeView.SelectedNode = n;
            treeView.Focus();
        }

        /// <summary>
        /// Mirrors the tree's two levels into the search box, group texts as headers and leaf texts
        /// as sub-entries, so it must run after loadFilesInDirectory.
        /// </summary>
        private void UpdateSearchBox()
        {
            searchBox.searchEntries.Clear();
            foreach (TreeNode root in treeView.Nodes)
            {
                ListEntry entry = new ListEntry(root.Text, null, true);
                foreach (TreeNode node in root.Nodes)
                {
                    entry.subEntries.Add(new ListEntry(node.Text, null, false));
                }
                searchBox.searchEntries.Add(entry);
            }
        }

        /// <summary>
        /// Expands every node whose text matches and returns the first match in the post-order from
        /// getTreeNodes, where a matching leaf comes before its group.
        /// </summary>
        private TreeNode ExpandTreenodesWithText(string sText)
        {
            TreeNode head = null;
            foreach (TreeNode root in treeView.Nodes)
            {
                foreach (TreeNode node in getTreeNodes(root))
                {
                    if (node.Text == sText)
                    {
                        if (head == null)
                        {
                            head = node;
                        }
                        node.Expand();
                    }
                }
            }
            return head;
        }

        /// <summary>
        /// Post-order walk: every descendant is added before nodeRoot itself, and nodeRoot comes
        /// last in the list.
        /// </summary>
        protected List<TreeNode> getTreeNodes(TreeNode nodeRoot)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode node in nodeRoot.Nodes)
            {
                nodes.AddRange(getTreeNodes(node));
            }
            nodes.Add(nodeRoot);
            return nodes;
        }

        /// <summary>
        /// Sets the whole subtree to a white background, children first.
        /// </summary>
        private void setBackcolorAndCallChilds(TreeNode _this)
        {
            foreach (TreeNode node in _this.Nodes)
            {
                setBackcolorAndCallChilds(node);
            }
            if (_this.BackColor != Color.White)
            {
                _this.BackColor = Color.White;
            }
        }


        /// <summary>
        /// Group nodes only clear the panels; for a leaf the playback file is unpacked and
        /// summarised, then the scenario or patient file is unpacked and described, and OK is
        /// enabled only if every step succeeds.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            clearGui();

            if (e.Node.Name == string.Empty)
            {
                return;
            }

            string nodeTag = e.Node.Tag.ToString();
            fileName = nodeTag;


            // Extract playback file to get summary
            if (zipManager.get().getFileFromZipArchive(workingDirectory.FullName + Path.DirectorySeparatorChar + nodeTag, FolderManager.get().getPlaybackFileName(), FolderManager.get().getLocalUserdataDirectory(), ""))
            {
                setGuiFromPlayback();

                // Extract scenario or patient file to get description
                FileInfo requiredFileInfo = zipManager.get().getScenarioOrPatientFileInfo(workingDirectory.FullName + Path.DirectorySeparatorChar + nodeTag);
                // A null FileInfo means the archive holds neither a scenario nor a patient file;
                // the panels stay cleared and OK stays disabled.
                if (requiredFileInfo == null)
                {
                    MessageBox.Show("The Saved Session file does not contain any scenario- or patientfile", "Error");
                    return;
                }

                string fileName = requiredFileInfo.Name;
                string niceName = DirectoryEntry.GetNiceName(fileName);
                if (!zipManager.get().getFileFromZipArchive(workingDirectory.FullName + Path.DirectorySeparatorChar + nodeTag, fileName, FolderManager.get().getLocalUserdataDirectory(), Path.GetDirectoryName(requiredFileInfo.ToString())))
                {
                    MessageBox.Show(zipManager.get().getLatestErrorMessage(), "Error");
                    return;
                }



                // Scenario archives get the instructor-mode label, the scenario info bytes decoded
                // as UTF-8 (empty when none are returned) and the scenario information control
                // filling the paper panel.
                if (zipManager.get().isScenarioFile(fileName)) // Scenario
                {
                    caseTypeLabel.Text = instruMode;
                    caseDescriptionLabel.Text = niceName;
                    caseDescriptionTextBox.Text = System.Text.Encoding.UTF8.GetString(SessionResources.GetScenarioInfo(Path.Combine(FolderManager.get().getLocalUserdataDirectory(), fileName)) ?? new byte[0]);

                    caseTypePictureBox1.Visible = true;

                    scenarioInformationControl1.BringToFront();
                    scenarioInformationControl1.Dock = DockStyle.Fill;
                    scenarioInformationControl1.Visible = true;
                    scenarioInformationControl1.SetScenarioInformationFromFile(niceName, Path.Combine(FolderManager.get().getLocalUserdataDirectory(), fileName), ElteNoWPF.LoginManagers.DirectoryEntryLockEnum.Available, this, null);    
                }
                else
                if (zipManager.get().isPatientFile(fileName)) // Patient
                {
                    scenarioInformationControl1.Visible = false;
                    //content of a patientdecription: 
                    //id = "HC1"
                    //binaryFileName = "HC1_39773AC4.patient"

                    PatientDescription pd = FindPatientFromIdOrName(fileName);
                    // A patient missing from the server list shows a message and returns, leaving
                    // OK disabled.
                    if (pd == null)
                    {
                        MessageBox.Show("The patient " + niceName + " wasn't found on the server." + Environment.NewLine
                            + " Here a sequence will be added that copies the missing patient to the server and then retrieves needed data.");
                        return;
                    }

                    caseTypeLabel.Text = autoMode;

                    // Builds RTF by concatenation: \b1 and \b0 switch bold on and off, \par ends a
                    // paragraph and \qj justifies; the patient's text is inserted as it is, so any
                    // RTF control characters in it take effect.
                    string tmp = "{\\rtf" + 
                        "\\b1" + pd.name + ": " + pd.introduction +
                        "\\par\\par" + "\\b0";

                    tmp = tmp + "\\b1General learning objectives:\\b0\\par " + 
                        " \\qj " + pd.generalLearningObjectives + " \\par \\par";

                    tmp = tmp + "\\b1Specific learning objectives:\\b0\\par " + 
                        " \\qj " + pd.specificLearningObjectives + " \\par \\par}";


                    caseDescriptionTextBox.Rtf = tmp;

                    caseTypePictureBox2.Visible = true;
                    caseDescriptionLabel.Text = pd.shortDescription;
                }

                // The separator is drawn straight onto the panel 3 pixels below
                // caseDescriptionLabel and spans the label's width; clearGui wipes it through
                // myGraphics.
                int separatingLineOffset = 3;
                Pen p = new Pen(Color.LightGray, 1);
                myGraphics = paper.CreateGraphics();
                myGraphics.DrawLine(p, new Point(caseDescriptionLabel.Location.X, caseDescriptionLabel.Location.Y + caseDescriptionLabel.Height + separatingLineOffset), new Point(caseDescriptionLabel.Location.X + caseDescriptionLabel.Width, caseDescriptionLabel.Location.Y + caseDescriptionLabel.Height + separatingLineOffset));
                okButton.Enabled = true;
            }
            else
            {
                MessageBox.Show(zipManager.get().getLatestErrorMessage(), "Error");
            }
        }


        /// <summary>
        /// Returns an empty string for empty or non-integer input; otherwise formats the seconds
        /// either as a local date and time counted from 1970-01-01 or as an hh:mm:ss duration.
        /// </summary>
        private string getTimeInString(string dataValueString, bool absoluteTime)
        {
            if (dataValueString == string.Empty)
            {
                return dataValueString;
            }
            double timeInSec;
            string ret = string.Empty;
            try
            {
                timeInSec = Convert.ToInt32(dataValueString);
            }
            catch (System.Exception e)
            {
                ClientWarningManager.get().reportException(e, "openSavedSessionDialog.getTimeInString: " + e.Message);
                return string.Empty;
            }

            if (absoluteTime == true)
            {
                TimeZone _CurrentTimeZone = TimeZone.CurrentTimeZone;
                System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
                dt = dt.AddSeconds(timeInSec);
                dt = _CurrentTimeZone.ToLocalTime(dt);
                ret = dt.ToLongDateString() + ", " + dt.ToLongTimeString();
            }
            else
            {
                // Seconds are added to DateTime's minimum and only hour, minute and second are
                // read, so 3725 gives "01:02:05" and whole days are dropped: 90000 (25 hours)
                // gives "01:00:00".
                DateTime dt;
                dt = new DateTime();
                dt = dt.AddSeconds(timeInSec);

                String hourS = dt.Hour.ToString();
                String minuteS = dt.Minute.ToString();
                String secS = dt.Second.ToString();
                if (hourS.Length == 1) hourS = "0" + hourS;
                if (minuteS.Length == 1) minuteS = "0" + minuteS;
                if (secS.Length == 1) secS = "0" + secS;

                ret = hourS + ":" + minuteS + ":" + secS;
            }
            return ret;
        }

        #endregion
        /// <summary>
        /// Disposes the designer container, then lets the Form release its controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
