/*
 * When the form opens, Load asks the derived form to fill the combo box and then selects the
 * folder and case stored for this form. Each later folder change rebuilds the tree and the search
 * entries through the virtual hooks. Browsing and typing in the search box both end by selecting a
 * tree node, found by the same depth-first walk. OK is disabled on load and on every folder
 * change, so the derived form has to enable it. The derived form calls StoreTreePreferences to
 * save the current folder and case.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Registry = Microsoft.Win32.Registry;
using RegistryKey = Microsoft.Win32.RegistryKey;
using NetClientLib;
using ObsaVex;

namespace ElteNo
{
    /// <summary>
    /// Base of the forms that pick what a session starts with (a scenario of the instructor mode, a
    /// patient case of the automatic mode): a folder or package combo box, a search box and a browse
    /// button on top, the cases as a tree on the left and the chosen case's description ("paper") on
    /// the right. The derived form fills the combo box, the tree and the search entries and tells
    /// what the selection is. OK closes with DialogResult.OK. The folder and the case last taken are
    /// kept per form in the registry (HKCU) and selected again when the form opens.
    /// </summary>
    public class CaseBaseForm : Form
    {
        /// <summary>
        /// Selects which of the two mode images the empty page shows; see setGuiMode.
        /// </summary>
        internal enum guiMode
        {
            autoMode, instruMode
        }

        protected FolderManager FolderManager;
        protected UserManager UserManager;
        protected INetClient NetClientManager;

        /// <summary>
        /// Used as the OpenFileDialog filter in BrowseButton_Click, so it must follow the dialog's
        /// filter format: a description and a pattern separated by a bar.
        /// </summary>
        private readonly string browseExtension;
        /// <summary>
        /// Starts as instruMode, which matches the designer, where only autoModeImage starts
        /// hidden.
        /// </summary>
        private guiMode mode = guiMode.instruMode;

        public CaseBaseForm(string browseExtension)
        {
            this.browseExtension = browseExtension;
            InitializeComponent();
            FolderManager = FolderManager.get();
            UserManager = UserManager.get();
            NetClientManager = NetClientLib.NetClientManager.sGet();
            topPanel.BackColor = bottomPanel.BackColor = CommonStyles.SAPSBlack;
            setPaperStatus(false);
        }

        #region For the derived forms

        /// <summary>Fills selectedFolderComboBox with DirectoryEntry items and selects one.</summary>
        protected virtual void populateLookingInComboBox()
        {
        }

        /// <summary>Fills treeView for the folder or package selected in the combo box.</summary>
        protected virtual void UpdateTreeView()
        {
        }

        /// <summary>Fills searchBox.searchEntries from the cases the tree shows.</summary>
        protected virtual void UpdateSearchBox()
        {
        }

        /// <summary>
        /// Empty by default, like the hooks that follow. The designer wires the tree events to
        /// them, so the derived form overrides only the ones it needs.
        /// </summary>
        protected virtual void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>Runs before the form closes with OK.</summary>
        protected virtual void OKButton_Click(object sender, EventArgs e)
        {
        }

        protected virtual void treeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        protected virtual void treeView_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Picks a file; its folder is selected in the combo box (added when not there) and its
        /// case in the tree.
        /// </summary>
        protected virtual void BrowseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = browseExtension;
            dialog.InitialDirectory = FolderManager.getLocalScenarioDirectory();
            // A cancelled dialog leaves the folder and the selection unchanged.
            if (dialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }
            string folder = Path.GetDirectoryName(dialog.FileName);
            // The folder is matched by exact string equality on DirectoryEntry.path, so a path
            // that differs only in letter case becomes a second entry.
            DirectoryEntry entry = selectedFolderComboBox.Items.OfType<DirectoryEntry>().FirstOrDefault(d => d.path == folder);
            if (entry == null)
            {
                entry = new DirectoryEntry(folder);
                selectedFolderComboBox.Items.Add(entry);
            }
            selectedFolderComboBox.SelectedItem = entry;
            // Selecting a different entry above fires SelectedIndexChanged, which rebuilds the
            // tree, so this lookup runs against the new folder. The lookup finds the node whose
            // DirectoryEntry tag holds the full file name, and it clears the selection when no
            // node does.
            treeView.SelectedNode = FindNode(treeView.Nodes, n => n.Tag is DirectoryEntry d && d.path == dialog.FileName);
            treeView.Focus();
        }

        /// <summary>Selects the first case whose name holds the text.</summary>
        protected virtual void searchBox_TextChange(string newText)
        {
            // When nothing matches, the earlier selection stays.
            TreeNode node = ExpandTreenodesWithText(newText);
            if (node != null)
            {
                treeView.SelectedNode = node;
                treeView.Focus();
            }
        }

        /// <summary>
        /// The first node (depth first) whose text holds the given text, ignoring case, with its
        /// parents expanded; null when there is none.
        /// </summary>
        protected TreeNode ExpandTreenodesWithText(string text)
        {
            // An empty or null text matches no node, rather than every node.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            // For example, the text "arrest" finds a node titled "Cardiac Arrest", and every
            // ancestor of that node is then expanded so the node can be shown.
            TreeNode node = FindNode(treeView.Nodes, n => n.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
            for (TreeNode parent = node?.Parent; parent != null; parent = parent.Parent)
            {
                parent.Expand();
            }
            return node;
        }

        /// <summary>Keeps the folder of the combo box and the selected case, to select them again next time.</summary>
        protected void StoreTreePreferences()
        {
            // CreateSubKey opens the key or creates it, and each call overwrites both values. The
            // case is stored as the node's FullPath (the node texts from the root joined by the
            // tree's path separator), which Load compares with FullPath again.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PreferencesKey))
            {
                key.SetValue("Folder", selectedFolderComboBox.Text);
                key.SetValue("Case", treeView.SelectedNode != null ? treeView.SelectedNode.FullPath : "");
            }
        }

        /// <summary>
        /// Afterwards exactly one of the two images is visible.
        /// </summary>
        internal void setGuiMode(guiMode newMode)
        {
            mode = newMode;
            autoModeImage.Visible = mode == guiMode.autoMode;
            instruModeImage.Visible = mode == guiMode.instruMode;
        }

        /// <summary>Shows the description of a case (true) or the empty page.</summary>
        protected void setPaperStatus(bool _enable)
        {
            emptyPanel.Visible = !_enable;
            paper.Visible = _enable;
        }

        #endregion

        private string PreferencesKey
        {
            // Ends with the form's Name, so each derived form with its own Name keeps its own
            // folder and case.
            get { return @"Software\Zalrevel Medical\Instructor Application\" + Name; }
        }

        private static TreeNode FindNode(TreeNodeCollection nodes, Func<TreeNode, bool> match)
        {
            foreach (TreeNode node in nodes)
            {
                // Walks depth first in preorder: a node is tested before its children, and its
                // whole subtree before its next sibling.
                TreeNode found = match(node) ? node : FindNode(node.Nodes, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The order matters. populateLookingInComboBox fills the combo box and selects an entry,
        /// which builds the tree through SelectedIndexChanged; only after that can the stored
        /// folder and case be found. When the key does not exist, OpenSubKey returns null, folder
        /// and case stay null, and nothing is restored.
        /// </summary>
        private void CaseBaseForm_Load(object sender, EventArgs e)
        {
            OKButton.Enabled = false;
            setPaperStatus(false);
            populateLookingInComboBox();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PreferencesKey))
            {
                string folder = key?.GetValue("Folder") as string;
                string caseName = key?.GetValue("Case") as string;
                // The stored text is compared with each item's ToString(), which is the text the
                // DropDownList combo box showed when the value was saved.
                object item = selectedFolderComboBox.Items.Cast<object>().FirstOrDefault(i => i.ToString() == folder);
                if (item != null)
                {
                    selectedFolderComboBox.SelectedItem = item;
                }
                if (!string.IsNullOrEmpty(caseName))
                {
                    TreeNode node = FindNode(treeView.Nodes, n => n.FullPath == caseName);
                    if (node != null)
                    {
                        treeView.SelectedNode = node;
                    }
                }
            }
        }

        private void selectedFolderComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each folder change, including a change to no selection, disables OK and shows the
            // empty page until a case is chosen again.
            OKButton.Enabled = false;
            setPaperStatus(false);
            if (selectedFolderComboBox.SelectedItem == null)
            {
                return;
            }
            // The tree is filled first because UpdateSearchBox takes its entries from the cases
            // the tree shows.
            UpdateTreeView();
            UpdateSearchBox();
        }

        #region Designer

        private System.Windows.Forms.Panel topPanel;
        protected System.Windows.Forms.ComboBox selectedFolderComboBox;
        protected SearchBox searchBox;
        protected System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.TreeView treeView;
        protected System.Windows.Forms.Panel paper;
        protected System.Windows.Forms.PictureBox caseTypePictureBox;
        protected System.Windows.Forms.Label caseTypeLabel;
        protected System.Windows.Forms.Label caseDescriptionLabel;
        protected System.Windows.Forms.RichTextBox caseDescriptionTextBox;
        /// <summary>
        /// Hidden at design time and declared protected internal, so derived forms and code in the
        /// same assembly can show them.
        /// </summary>
        protected internal System.Windows.Forms.PictureBox bleedingPicture;
        protected internal System.Windows.Forms.Label bleedingLabel;
        private System.Windows.Forms.Panel emptyPanel;
        private System.Windows.Forms.PictureBox instruModeImage;
        private System.Windows.Forms.PictureBox autoModeImage;
        private System.Windows.Forms.Panel bottomPanel;
        protected System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Wires the combo box, search box, browse button and tree events to the hooks above. OK
        /// and Cancel carry DialogResult OK and Cancel, and they are also the form's AcceptButton
        /// and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.topPanel = new System.Windows.Forms.Panel();
            this.selectedFolderComboBox = new System.Windows.Forms.ComboBox();
            this.searchBox = new SearchBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.paper = new System.Windows.Forms.Panel();
            this.caseTypePictureBox = new System.Windows.Forms.PictureBox();
            this.caseTypeLabel = new System.Windows.Forms.Label();
            this.caseDescriptionLabel = new System.Windows.Forms.Label();
            this.caseDescriptionTextBox = new System.Windows.Forms.RichTextBox();
            this.bleedingPicture = new System.Windows.Forms.PictureBox();
            this.bleedingLabel = new System.Windows.Forms.Label();
            this.emptyPanel = new System.Windows.Forms.Panel();
            this.instruModeImage = new System.Windows.Forms.PictureBox();
            this.autoModeImage = new System.Windows.Forms.PictureBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.paper.SuspendLayout();
            this.emptyPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.selectedFolderComboBox);
            this.topPanel.Controls.Add(this.searchBox);
            this.topPanel.Controls.Add(this.BrowseButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(784, 44);
            // 
            // selectedFolderComboBox
            // 
            this.selectedFolderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectedFolderComboBox.Location = new System.Drawing.Point(8, 10);
            this.selectedFolderComboBox.Name = "selectedFolderComboBox";
            this.selectedFolderComboBox.Size = new System.Drawing.Size(260, 24);
            this.selectedFolderComboBox.SelectedIndexChanged += new System.EventHandler(this.selectedFolderComboBox_SelectedIndexChanged);
            // 
            // searchBox
            // 
            this.searchBox.Location = new System.Drawing.Point(276, 10);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(260, 24);
            this.searchBox.TextChange += new SearchBox.TextChanged(this.searchBox_TextChange);
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(544, 8);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(100, 28);
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel2.Controls.Add(this.paper);
            this.splitContainer1.Panel2.Controls.Add(this.emptyPanel);
            this.splitContainer1.Size = new System.Drawing.Size(784, 417);
            this.splitContainer1.SplitterDistance = 320;
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Name = "treeView";
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDoubleClick);
            this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
            // 
            // paper
            // 
            this.paper.BackColor = System.Drawing.Color.Ivory;
            this.paper.Controls.Add(this.caseTypePictureBox);
            this.paper.Controls.Add(this.caseTypeLabel);
            this.paper.Controls.Add(this.caseDescriptionLabel);
            this.paper.Controls.Add(this.caseDescriptionTextBox);
            this.paper.Controls.Add(this.bleedingPicture);
            this.paper.Controls.Add(this.bleedingLabel);
            this.paper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paper.Name = "paper";
            // 
            // caseTypePictureBox
            // 
            this.caseTypePictureBox.Location = new System.Drawing.Point(8, 8);
            this.caseTypePictureBox.Name = "caseTypePictureBox";
            this.caseTypePictureBox.Size = new System.Drawing.Size(32, 32);
            this.caseTypePictureBox.TabStop = false;
            // 
            // caseTypeLabel
            // 
            this.caseTypeLabel.Location = new System.Drawing.Point(48, 8);
            this.caseTypeLabel.Name = "caseTypeLabel";
            this.caseTypeLabel.Size = new System.Drawing.Size(400, 20);
            // 
            // caseDescriptionLabel
            // 
            this.caseDescriptionLabel.Font = CommonStyles.generalFontSmalBold;
            this.caseDescriptionLabel.Location = new System.Drawing.Point(48, 30);
            this.caseDescriptionLabel.Name = "caseDescriptionLabel";
            this.caseDescriptionLabel.Size = new System.Drawing.Size(400, 20);
            // 
            // caseDescriptionTextBox
            // 
            this.caseDescriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.caseDescriptionTextBox.BackColor = System.Drawing.Color.Ivory;
            this.caseDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.caseDescriptionTextBox.Location = new System.Drawing.Point(8, 56);
            this.caseDescriptionTextBox.Name = "caseDescriptionTextBox";
            this.caseDescriptionTextBox.ReadOnly = true;
            this.caseDescriptionTextBox.Size = new System.Drawing.Size(440, 300);
            // 
            // bleedingPicture
            // 
            this.bleedingPicture.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.bleedingPicture.Location = new System.Drawing.Point(8, 364);
            this.bleedingPicture.Name = "bleedingPicture";
            this.bleedingPicture.Size = new System.Drawing.Size(32, 32);
            this.bleedingPicture.TabStop = false;
            this.bleedingPicture.Visible = false;
            // 
            // bleedingLabel
            // 
            this.bleedingLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.bleedingLabel.Location = new System.Drawing.Point(48, 370);
            this.bleedingLabel.Name = "bleedingLabel";
            this.bleedingLabel.Size = new System.Drawing.Size(400, 20);
            this.bleedingLabel.Visible = false;
            // 
            // emptyPanel
            // 
            this.emptyPanel.BackColor = System.Drawing.Color.White;
            this.emptyPanel.Controls.Add(this.instruModeImage);
            this.emptyPanel.Controls.Add(this.autoModeImage);
            this.emptyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyPanel.Name = "emptyPanel";
            // 
            // instruModeImage
            // 
            this.instruModeImage.Location = new System.Drawing.Point(8, 8);
            this.instruModeImage.Name = "instruModeImage";
            this.instruModeImage.Size = new System.Drawing.Size(64, 64);
            this.instruModeImage.TabStop = false;
            // 
            // autoModeImage
            // 
            this.autoModeImage.Location = new System.Drawing.Point(8, 8);
            this.autoModeImage.Name = "autoModeImage";
            this.autoModeImage.Size = new System.Drawing.Size(64, 64);
            this.autoModeImage.TabStop = false;
            this.autoModeImage.Visible = false;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.OKButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(784, 44);
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(568, 8);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(100, 28);
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(676, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // CaseBaseForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(784, 505);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Name = "CaseBaseForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CaseBaseForm_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.paper.ResumeLayout(false);
            this.emptyPanel.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
