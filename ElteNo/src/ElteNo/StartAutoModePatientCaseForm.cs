/*
 * Lets the user pick an auto-mode patient case from a tree grouped by license package and patient
 * group, and shows the chosen case's description as RTF. populateLookingInComboBox fetches the
 * server patient list and keeps patients that are licensed or have a SimStore case. It builds
 * their group nodes into groupNodes and fills the combo box with an all-packages entry plus one
 * entry per package. UpdateTreeView either filters groupNodes by the chosen package, or reads
 * *.patientcase files from a chosen folder into browseGroupNodes; browseUpdate records which list
 * UpdateSearchBox should index. Selecting a node runs SelectPatient, and a double-click or Enter
 * on a patient records selectedPatient and closes with OK.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using NetParamLibCS;
using NetRpcLib;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using Simbox.Client;
using ObsaVex;
using ElteNo.Properties;
using NetDataLib;

namespace ElteNo
{
    public partial class StartAutoModePatientCaseForm : CaseBaseForm
    {
        /// <summary>
        /// Used as the open-dialog filter and passed to the base constructor. The label part is
        /// translated once, when the type is first used.
        /// </summary>
        private static string BrowseExtension = CultureConverter.translate("Patient case") + " |*.patientcase";
        public PatientCaseInfo SelectedPatientCaseInfo {get; private set;}

        public PatientDescription selectedPatient;

        /// <summary>
        /// Lets the user choose a .patientcase file and selects its folder in the combo box, adding
        /// a new folder entry when none has the same path. It then looks through the tree's group
        /// and leaf nodes for a case whose file on disk equals the chosen file and selects that
        /// node.
        /// </summary>
        protected override void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = BrowseExtension;
            openFileDialog.InitialDirectory = FolderManager.getLocalScenarioDirectory();
            if (openFileDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            String directoryPath = Path.GetDirectoryName(openFileDialog.FileName);
            String fileName = openFileDialog.FileName;
            DirectoryEntry dirEntry = new DirectoryEntry(directoryPath);
            int i = 0;
            bool found = false;
            // Resetting to -1 first makes the assignment below a change even when the same folder
            // was already selected.
            selectedFolderComboBox.SelectedIndex = -1;

            // The loop does not break, so if several entries share the path the last one is
            // selected.
            foreach (DirectoryEntry d in selectedFolderComboBox.Items)
            {
                if (d.path == dirEntry.path)
                {
                    found = true;
                    selectedFolderComboBox.SelectedIndex = i;
                }
                i++;
            }
            if (!found)
            {
                selectedFolderComboBox.Items.Add(dirEntry);
                selectedFolderComboBox.SelectedIndex = selectedFolderComboBox.Items.Count - 1;
            }

            treeView.Focus();
            bool nodeFound = false;
            // Leaf tags are read as PatientCaseInfo, which is what UpdateTreeView stores on nodes
            // built from a browsed folder. The outer break stops at the first match.
            foreach (TreeNode groupNode in treeView.Nodes){
                foreach (TreeNode node in groupNode.Nodes){
                    PatientCaseInfo info = node.Tag as PatientCaseInfo;
                    if (info.scenarioFilenameOnDisk == fileName){
                        treeView.SelectedNode = node;
                        nodeFound = true;
                        break;
                    }
                }
                if (nodeFound){
                    break;
                }
            }
        }

        /// <summary>
        /// Group nodes built from the server patient list. They are kept across calls so
        /// UpdateTreeView can re-add them for each package filter without rebuilding them.
        /// </summary>
        private List<TreeNode> groupNodes = new List<TreeNode>();
        /// <summary>
        /// Group nodes built from the most recently browsed folder, cleared and rebuilt on every
        /// browse update.
        /// </summary>
        private List<TreeNode> browseGroupNodes = new List<TreeNode>();
        
        /// <summary>
        /// Builds a leaf node for the patient and hangs it under the group named
        /// "&lt;package&gt;|&lt;group&gt;" in nodes, appending that group when it is missing. When
        /// packageNames is non-null, the package name is added once, in first-seen order. The leaf
        /// Name is the patient id, which later lookups rely on. Example: package "A" and group
        /// "Cardiac" give group Name "A|Cardiac" and leaf sort key "A|Cardiac|&lt;short
        /// description&gt;".
        /// </summary>
        private TreeNode AddPatient(PatientDescription patient, List<string> packageNames, List<TreeNode> nodes)
        {
            var license = LicenseManager.GetPackageNameFromFileName(patient.binaryFileName);
            if(packageNames != null && !packageNames.Contains(license)){
                packageNames.Add(license);
            }

            var t = Translator.gettextTranslate(patient.name)+" - "+Translator.gettextTranslate(patient.shortDescription);
            //Hack for some reason ko does not have a proper translation for the patient name
            if (Translator.Locale == "ko" && t.EndsWith("Ventricular Fibrillation"))
            {
                t = Translator.gettextTranslate(patient.name) + " - " + Translator.gettextTranslate("PatientCase: Ventricular Fibrillation");
            }
            // The sort key begins with package and group so that NodeComparer keeps the nodes of
            // one package together.
            var tag = new NodeTag(license + "|" + patient.group + "|" + patient.shortDescription, license);
            var leafNode = new TreeNode(t);
            leafNode.NodeFont = CommonStyles.generalFontSmalNormal;
            leafNode.Tag = tag;
            leafNode.Name = patient.id;

            TreeNode groupNode = null;
            var gname = Translator.gettextTranslate(patient.group);
            var fname = license + "|" + patient.group;
            foreach (TreeNode n in nodes)
            {
                if (n.Name == fname)
                {
                    groupNode = n;
                    break;
                }
            }
            if (groupNode == null)
            {
                groupNode = new TreeNode(gname);
                groupNode.Name = fname;
                groupNode.Tag = new NodeTag(fname, license);
                groupNode.Nodes.Add(leafNode);
                nodes.Add(groupNode);
            }
            else
            {
                groupNode.Nodes.Add(leafNode);
            }
            return leafNode;
        }

        protected override void populateLookingInComboBox()
        {
            // Each call refetches the patient list and clears both group lists, so nodes from
            // earlier calls are dropped.
            patientList = NetClientManager.getPatients();
            groupNodes.Clear();
            browseGroupNodes.Clear();

            List<string> packageNames = new List<string>();

            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription patient = patientList[i];

                // A patient is kept only when it is licensed for its license description or has a
                // SimStore case.
                if (!(
                    LicenseManager.HasLicenseForPatient(patient.licenseDescription, patient.id) ||
                    SimboxManager.GetPatientCase(patient.id) != null
                    ))
                {
                    continue;
                }
                AddPatient(patient, packageNames, groupNodes);
            }

            selectedFolderComboBox.SuspendLayout();
            selectedFolderComboBox.Items.Clear();
            // An empty path marks a package entry rather than a folder. UpdateTreeView relies on
            // this to choose between filtering and browsing.
            selectedFolderComboBox.Items.Add(new DirectoryEntry("", ElteNo.Properties.Resources.AllPackages));

            foreach (var packageName in packageNames)
            {
                selectedFolderComboBox.Items.Add(new DirectoryEntry("", packageName));
            }
            selectedFolderComboBox.ResumeLayout();
            selectedFolderComboBox.SelectedIndex = 0;
        }
        

        /// <summary>
        /// Server patient list from the last populateLookingInComboBox call. It is used to resolve
        /// ids from browsed files and from selections.
        /// </summary>
        private PatientDescription[] patientList;
        /// <summary>
        /// True while the tree shows browsed-folder nodes, so UpdateSearchBox indexes
        /// browseGroupNodes instead of groupNodes.
        /// </summary>
        private bool browseUpdate;

        /// <summary>
        /// Rebuilds the tree from scratch for the current combo-box entry. It requires an item to
        /// be selected, because SelectedItem is cast and its path is read with no null check.
        /// </summary>
        protected override void UpdateTreeView()
        {
            this.SuspendLayout();
            treeView.SuspendLayout();
            treeView.Nodes.Clear();
            DirectoryEntry selectedDir = (DirectoryEntry)selectedFolderComboBox.SelectedItem;
            if(!String.IsNullOrEmpty(selectedDir.path))
            {
                browseUpdate = true;
                browseGroupNodes.Clear();
                // Each file whose info loads is matched by id against the server list. A file
                // whose patient is missing from that list is reported and skipped, and a file that
                // fails to load is skipped silently.
                foreach (string filePath in Directory.GetFiles(selectedDir.path, "*.patientcase"))
                {
                    PatientCaseInfo caseInfo = default(PatientCaseInfo);
                    if (SimboxManager.LoadPatientCaseInfoFromFile(filePath, out caseInfo))
                    {
                        PatientDescription patient = null;
                        foreach (PatientDescription p in patientList)
                        {
                            if (p.id == caseInfo.id)
                            {
                                patient = p;
                                break;
                            }
                        }
                        if (patient == null)
                        {
                            ClientWarningManager.get().reportError(String.Format("Could not find browsed simstore patient '{0}' in server patient list", caseInfo.id));
                            continue;
                        }
                        TreeNode matchingNode = null;
                        //must iterate over groupNodes because some patient might already added, but some might not
                        foreach (TreeNode groupNode in browseGroupNodes)
                        {
                            foreach (TreeNode n in groupNode.Nodes)
                            {
                                var existingInfo = n.Tag as PatientCaseInfo;
                                if (existingInfo.id == caseInfo.id)
                                {
                                    // Several files with the same patient id share one node. The
                                    // tag is replaced by a practice case only when the stored case
                                    // is neither practice nor expired. Example: a full case file
                                    // followed by a practice file for one id leaves the practice
                                    // info on the node.
                                    if (caseInfo.practice && !existingInfo.practice && !existingInfo.expired)
                                    {
                                        n.Tag = caseInfo;
                                    }
                                    matchingNode = n;
                                    break;
                                }
                            }
                        }
                        if (matchingNode == null)
                        {
                            matchingNode = AddPatient(patient, null, browseGroupNodes);
                            matchingNode.Tag = caseInfo;
                        }
                    }
                }
                // Browsed nodes keep the order in which their files were found, with no sorter.
                treeView.TreeViewNodeSorter = null;
                treeView.Nodes.AddRange(browseGroupNodes.ToArray());
                treeView.ExpandAll();
            }
            else
            {
                // A group is shown when the all-packages entry is chosen or when its tag's package
                // equals the combo-box text.
                treeView.TreeViewNodeSorter = new NodeComparer();
                browseUpdate = false;
                string packageName = selectedFolderComboBox.Text;
                foreach (TreeNode node in groupNodes)
                {
                    if (packageName == ElteNo.Properties.Resources.AllPackages || ((NodeTag)node.Tag).PackageName == packageName)
                    {
                        treeView.Nodes.Add(node);
                    }
                }
            }
            treeView.ResumeLayout();
            this.ResumeLayout();
        }

        /// <summary>
        /// Enables OK and sets the paper status only when the id names a known patient. Case info
        /// comes from the node tag for browsed files, otherwise from SimboxManager. The type label
        /// reads, in order of priority: plain auto mode when there is no case, practice, the expiry
        /// text, or a plain SimStore case.
        /// </summary>
        private void SelectPatient(string patientId, object tag)
        {
            PatientDescription patient = FindPatientOnId(patientList, patientId);

            if (patient == null)
            {
                setPaperStatus(false);
                this.OKButton.Enabled = false;
                //set invalid paper status
                return;
            }
            setPaperStatus(true);
            this.OKButton.Enabled = true;

            caseDescriptionLabel.Text = Translator.gettextTranslate(patient.shortDescription);

            //Hack for some reason ko does not have a proper translation for the patient name
            if (Translator.Locale == "ko" && caseDescriptionLabel.Text.EndsWith("Ventricular Fibrillation"))
            {
                caseDescriptionLabel.Text = Translator.gettextTranslate("PatientCase: Ventricular Fibrillation");
            }

            PatientCaseInfo patientCaseInfo;
            if (tag is PatientCaseInfo)
            {
                patientCaseInfo = tag as PatientCaseInfo;
            }
            else
            {
                patientCaseInfo = SimboxManager.GetPatientCase(patient.id);
            }
            var simstorePatientCase = Resources.SimStore + " " + Resources.AutoModePatientCase;
            if (patientCaseInfo == null)
            {
                caseTypeLabel.Text = Resources.AutoModePatientCase + ":";
            }
            else if (patientCaseInfo.practice)
            {
                caseTypeLabel.Text = simstorePatientCase + " (" + Resources.Practice + "):";
            }
            else if (!string.IsNullOrEmpty(patientCaseInfo.expireInfo))
            {
                caseTypeLabel.Text = simstorePatientCase + " (" + patientCaseInfo.expireInfo + "):";
            }
            else
            {
                caseTypeLabel.Text = simstorePatientCase + ":";
            }

            SelectedPatientCaseInfo = patientCaseInfo;

            // Each text uses the id-based translation and falls back to a gettext of the patient
            // field when that returns null. It is then escaped for RTF.
            string patientName = GetRtfUnicodeEscapedString(Translator.gettextTranslate(patient.name));
            string patientIntro = Translator.patientIntroductionTranslate(patient.id);
            if (patientIntro == null)
            {
                patientIntro = Translator.gettextTranslate(patient.introduction);
            }
            patientIntro = GetRtfUnicodeEscapedString(patientIntro);

            string patientGeneralLearningObjectives = Translator.patientGeneralLearningObjectivesTranslate(patient.id);
            if (patientGeneralLearningObjectives == null)
            {
                patientGeneralLearningObjectives = Translator.gettextTranslate(patient.generalLearningObjectives);
            }
            patientGeneralLearningObjectives = GetRtfUnicodeEscapedString(patientGeneralLearningObjectives);

            string patientSpecificLearningObjectives = Translator.patientSpecificLearningObjectivesTranslate(patient.id);
            if (patientSpecificLearningObjectives == null)
            {
                patientSpecificLearningObjectives = Translator.gettextTranslate(patient.specificLearningObjectives);
            }
            patientSpecificLearningObjectives = GetRtfUnicodeEscapedString(patientSpecificLearningObjectives);

            if (patientGeneralLearningObjectives == patientSpecificLearningObjectives)
            {
                patientGeneralLearningObjectives = "breakme";
            }

            // Builds one RTF document: the bold name and introduction, then a profile-adjustments
            // block only when merge profile names exist, then the general and specific objectives,
            // each a bold heading over justified text.
            StringBuilder caseDesc = new StringBuilder("{\\rtf\\b1" + patientName + ": " + patientIntro + "\\par\\par\\b0");
            if (patient.mergeProfileFileNames.Length > 0)
            {
                caseDesc.Append("\\b1" + GetRtfUnicodeEscapedString(ElteNo.Properties.Resources.PatientSpecificProfileAdjustments) + "\\b0\\par \\qj " + GetRtfUnicodeEscapedString(Translator.gettextTranslate(patient.mergeProfileFileNames))  +" \\par \\par");
            }
            caseDesc.Append("\\b1" + GetRtfUnicodeEscapedString(ElteNo.Properties.Resources.GeneralLearningObjectives) + "\\b0\\par \\qj " + patientGeneralLearningObjectives + " \\par \\par");

            caseDesc.Append("\\b1" + GetRtfUnicodeEscapedString(ElteNo.Properties.Resources.SpecificLearningObjectives) + "\\b0\\par \\qj " + patientSpecificLearningObjectives + " \\par \\par}");

            //make sure what is interpreted has no new lines
            caseDesc = caseDesc.Replace("\r\n", "\\par ");
            caseDescriptionTextBox.Rtf = caseDesc.ToString();
        }

        private static string GetRtfUnicodeEscapedString(string s)
        {
            var sb = new StringBuilder();
            foreach (var c in s)
                if (c <= 0x7f)
                    sb.Append(c);
                else
                    sb.Append("\\u" + Convert.ToUInt32(c) + "?");
            return sb.ToString();
        }
        
        protected override void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectPatient(e.Node.Name, e.Node.Tag);
        }

        /// <summary>
        /// Linear search by id that returns the first match, or null when none matches.
        /// </summary>
        PatientDescription FindPatientOnId(PatientDescription[] patientList, string id)
        {
            for (int i = 0; i < patientList.Length; i++)
            {
                PatientDescription patient = patientList[i];
                if (patient.id == id)
                {
                    return patient;
                }
            }
            return null;
        }

        /// <summary>
        /// Mirrors the current group list into the search box: one top-level entry per group, keyed
        /// by the group's Name, with one sub-entry per leaf, keyed by its displayed text.
        /// </summary>
        protected override void UpdateSearchBox()
        {
            searchBox.searchEntries.Clear();
            foreach (TreeNode groupNode in browseUpdate ? browseGroupNodes : groupNodes)
            {
                ListEntry entry = new ListEntry(groupNode.Name, null, true);
                foreach (TreeNode node in groupNode.Nodes)
                {
                    entry.subEntries.Add(new ListEntry(node.Text, null, false));
                }
                searchBox.searchEntries.Add(entry);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            searchBox.Clear();
            // Selects the first top-level node, which is a group node, once the form is shown.
            if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
        }

        /// <summary>
        /// When no node matches in the current view, selects the first combo-box entry and searches
        /// once more. If that also finds nothing, the current selection is left alone.
        /// </summary>
        protected override void searchBox_TextChange(string newText)
        {
            TreeNode treeNode = ExpandTreenodesWithText(newText);
            if (treeNode == null)
            {
                selectedFolderComboBox.SelectedIndex = 0;
                treeNode = ExpandTreenodesWithText(newText);
                if (treeNode == null)
                {
                    return;
                }
            }
            treeView.SelectedNode = treeNode;
            treeView.Focus();
        }
        protected override void OKButton_Click(object sender, EventArgs e)
        {
            // Resolves the id against a freshly fetched patient list rather than the cached one.
            // It requires a selected node, and a group node yields null.
            selectedPatient = FindPatientOnId(NetClientManager.getPatients(), treeView.SelectedNode.Name);
            StoreTreePreferences();
            //No return of DialogResult.OK here
        }

        /// <summary>
        /// Closes the dialog with OK only when the selected node resolves to a patient, so
        /// double-clicking a group node leaves the dialog open.
        /// </summary>
        protected override void treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                selectedPatient = FindPatientOnId(NetClientManager.getPatients(), treeView.SelectedNode.Name);
                if (selectedPatient != null)
                {
                    StoreTreePreferences();
                    DialogResult = DialogResult.OK;
                }

            }
        }

        /// <summary>
        /// Applies the same rule as a double-click, triggered when Enter is released.
        /// </summary>
        protected override void treeView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && treeView.SelectedNode != null)
            {
                selectedPatient = FindPatientOnId(NetClientManager.getPatients(), treeView.SelectedNode.Name);
                if (selectedPatient != null)
                {
                    StoreTreePreferences();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Passes the shared file filter to the base form and switches the form to auto mode.
        /// </summary>
        public StartAutoModePatientCaseForm() : base (BrowseExtension)
        {
            InitializeComponent();
            setGuiMode(guiMode.autoMode);
            treeView.Font = CommonStyles.generalFontSmalBold;
        }	
    }

    /// <summary>
    /// Tag for nodes built by AddPatient. SortString is the key that NodeComparer orders by, and
    /// PackageName is what UpdateTreeView filters groups on.
    /// </summary>
    internal class NodeTag
    {
        public string SortString;
        public string PackageName;
        public NodeTag(string sortString, string packageName)
        {
            SortString = sortString;
            PackageName = packageName;
        }
    }

    internal class NodeComparer : IComparer
    {
        /// <summary>
        /// Both nodes must carry a NodeTag. The greedy first group splits the key at its last space
        /// that is followed by digits. Example: "A|X|Case 12 b" gives the prefix "A|X|Case ", the
        /// number 12 and the suffix " b".
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            var x1 = (((TreeNode)x).Tag as NodeTag).SortString;
            var y1 = (((TreeNode)y).Tag as NodeTag).SortString;

            var r = new System.Text.RegularExpressions.Regex(@"^(.* )([0-9]+)(.*)$");
            var mx = r.Match(x1);
            var my = r.Match(y1);
            // Keys holding "… <digits>…" are compared by prefix, then by number, then by suffix,
            // so "Case 9" sorts before "Case 10". When either key does not match, both are
            // compared as plain strings.
            if (mx.Success && my.Success)
            {
                int c2;
                if ((c2 = (mx.Groups[1].Value.CompareTo(my.Groups[1].Value))) != 0)
                {
                    return c2;
                }
                // The sign of the difference decides the order. Example: 9 against 10 gives -1, so
                // "Case 9" comes first.
                int c1 = int.Parse(mx.Groups[2].Value) - int.Parse(my.Groups[2].Value);
                if (c1 != 0)
                {
                    return c1;
                }
                return mx.Groups[3].Value.CompareTo(my.Groups[3].Value);
            }
            return x1.CompareTo(y1);
        }
    }

}
