/*
 * Shows event-registration entries in a WinForms TreeView, with one fixed folder whose two entries
 * open the intubation and oxygen-therapy dialogs when clicked. A left click inside the label of a
 * leaf node refreshes the node text and passes the node to the virtual DoEvent, which subclasses
 * replace. Backslash-separated paths become nested nodes through CreateNodeIfNotExists and
 * IterateChildren, which reuse nodes found by name and create missing ones. On Load, two
 * server-mirrored parameters are created once: changes to the menu parameter rebuild the tree
 * through Reload, and changes to the item parameter set counts on matching leaf nodes. The
 * parameter names are protected fields, and a subclass constructor can overwrite them before Load
 * creates the parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NetParamLibCS;
using NetClientLib;
using NetCommonLib;
using SapsCommonResources;
using ManikinCapabilitiesHelperCsNet;
using ManikinCapabilities;
using ObsaVex;
using NetDataLib;

namespace ElteNo
{
    public partial class BaseEventTreeViewControl : GenericUserControl
    {
        public const string Drug3GFolderName = "SimMan3G drug library";
        /// <summary>
        /// DoEvent recognises this folder by comparing the Name of a clicked node's parent with
        /// this text.
        /// </summary>
        public const string backdoorForRFIDFolderName = "Backdoor for RFID devices";
        /// <summary>
        /// DoEvent compares a node's originalLabel with this text and with backdoorOxygenTherapy to
        /// choose which dialog to open.
        /// </summary>
        public const string backdoorIntubation = "Intubation...";
        public const string backdoorOxygenTherapy = "Oxygen therapy";

        #region Members
        /// <summary>
        /// Shared parameter factory that ControlLoad uses to create both mirrored parameters.
        /// </summary>
        ParameterMaker pm = ParameterMaker.sGet();
        /// <summary>
        /// Default parameter names. MiscTreeViewControl replaces them in its constructor, which
        /// still counts because they are only read in ControlLoad.
        /// </summary>
        protected string TreeUpdatedDocString = "SERW_ABC_EventMenu";
        protected string TreeItemUpdatedDocString = "SERW_ABC_Event";
        /// <summary>
        /// These stay null until the first ControlLoad. The null checks there stop listeners from
        /// being added twice if Load fires again.
        /// </summary>
        private ParameterDocEvent TreeUpdatedDoc;
        private ParameterDocValue<string> TreeItemUpdatedDoc;
        protected EventRegistrationDataSet SelectedDataSet;
        #endregion Members

        #region Constructors
        /// <summary>
        /// Builds only the designer layout. The click and select handlers, hot tracking and the
        /// image list are set up only by the Form constructor.
        /// </summary>
        public BaseEventTreeViewControl()
        {
            InitializeComponent();
        }

        public BaseEventTreeViewControl(Form parent) : base(parent)
        {
            InitializeComponent();
            // Single clicks and double clicks both go to NodeMouseClick.
            TheTreeView.NodeMouseClick +=new TreeNodeMouseClickEventHandler(NodeMouseClick);
            TheTreeView.NodeMouseDoubleClick +=new TreeNodeMouseClickEventHandler(NodeMouseClick);
            TheTreeView.BeforeSelect += new TreeViewCancelEventHandler(OnNodeSelectionChanged);
            TheTreeView.HotTracking = true;
            TheTreeView.ImageList = iconList;
            // Builds the initial tree at construction. ControlLoad calls Reload again when the
            // control loads.
            Reload();
        }
        #endregion Constructors

        #region Interface
        #region mouse events
        /// <summary>
        /// Ignores right clicks and folder nodes. The cast assumes every node is an
        /// EventRegistrationTreeNode, which holds for all nodes this class creates.
        /// </summary>
        private void NodeMouseClick(Object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;

            EventRegistrationTreeNode node = (EventRegistrationTreeNode)e.Node;
            if (node.IsFolder) return;

            // Only a click inside the node's own bounds counts, so clicks on the expander or on
            // empty row space do nothing.
            if (node.Bounds.Contains(e.Location)) {
                node.UpdateTreeNodeText();
                if (sender == TheTreeView) DoEvent(node);
            }
        }
        /// <summary>
        /// Acts only on children of the RFID backdoor folder. Each dialog starts from the current
        /// state, and the result is registered only when the dialog returns OK.
        /// </summary>
        protected virtual void DoEvent(EventRegistrationTreeNode node)
        {
            if (node.Parent != null && node.Parent.Name == backdoorForRFIDFolderName) {
                if (node.originalLabel == backdoorIntubation) {
                    IntubationDialog dialog = new IntubationDialog(IntubationManager.get().getActiveTube(), _lleapEventHubHandlerService);
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        IntubationManager.get().registerTube(dialog.getIntubation());
                    }
                } else if (node.originalLabel == backdoorOxygenTherapy) {
                    // The mask type and flow of the active composite fill in the dialog. Flow is
                    // cast to int, so any fraction is dropped.
                    OxygenTherapyComposite composite = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                    VentilationAndOxygenTherapyDialog dialog = new VentilationAndOxygenTherapyDialog(
                        composite.MaskType, (int)composite.Flow, _lleapEventHubHandlerService);
                    if (dialog.ShowDialog() == DialogResult.OK) {
                        VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(new OxygenTherapyComposite(dialog.getOxygenTherapy(), dialog.getFlow()));
                    }
                }
            }
        }
        #endregion mouse events
        /// <summary>
        /// BeforeSelect fires for the node that is about to be selected. The handler updates its
        /// icon and never cancels the selection.
        /// </summary>
        private void OnNodeSelectionChanged(Object sender, TreeViewCancelEventArgs e)
        {
            UpdateNodeIcon((EventRegistrationTreeNode)e.Node);
        }

        #region Tree stuff
        /// <summary>
        /// Leaf nodes keep their image. A folder gets the open or closed icon according to its
        /// expansion state at the moment of the call.
        /// </summary>
        private void UpdateNodeIcon(EventRegistrationTreeNode node)
        {
            if (node.IsFolder) {
                string key = node.IsExpanded ? "folderOpen" : "folderClosed";
                node.StateImageKey = key;
                node.SelectedImageKey = key;
                node.ImageKey = key;
            }
        }
        #region Reload
        /// <summary>
        /// Discards all nodes, including counts and expansion state, and rebuilds only the backdoor
        /// folder with its two entries.
        /// </summary>
        public virtual void Reload()
        {
            TheTreeView.Nodes.Clear();
           

            // A name without a backslash is a one-segment path, so the node is not marked as a
            // folder on creation; SetIsFolder is called explicitly on the next line.
            EventRegistrationTreeNode node = CreateNodeIfNotExists(TheTreeView, backdoorForRFIDFolderName);
            node.SetIsFolder();
            node.Nodes.Add(new EventRegistrationTreeNode(backdoorIntubation));
            node.Nodes.Add(new EventRegistrationTreeNode(backdoorOxygenTherapy));
            
            Refresh();
        }
        /// <summary>
        /// Entries are separated by ";" and fields within an entry by "|$". For example,
        /// "Cardiac\\CPR|$3|$x;Airway|$1" creates CPR under the folder Cardiac with count 3, and
        /// creates Airway and expands it. Entries with another field count or an empty path are
        /// skipped. A non-numeric count makes int.Parse throw; the exception is reported and the
        /// remaining entries are not processed.
        /// </summary>
        protected void PopulateTree(TreeView ctl, string treeString)
        {
            try {
                List<string> trees = new List<string>(treeString.Split((new string[] { ";" }), StringSplitOptions.None));
                foreach (string tree in trees) {
                    string[] paths = tree.Split((new string[] { "|$" }), StringSplitOptions.None);
                    if (paths.Length == 3 || paths.Length == 2) {
                        if (paths[0] != "") {
                            EventRegistrationTreeNode node = CreateNodeIfNotExists(ctl, paths[0]);
                            if (paths.Length == 3) {
                                node.SetCount(int.Parse(paths[1]));
                            } else if (paths[1] == "1") {
                                node.Expand();
                            }
                        }
                    }
                }
            } catch (Exception e) {
                ClientWarningManager.get().reportException(e, "EventRegistrationTabControl.PopulateTree: " + e.Message);
            }
        }
        /// <summary>
        /// Only the top level is searched for the first segment, and Find matches on each node's
        /// Name key. For "A\\B\\C", A and B are created as folders if missing and C as a leaf, and
        /// C is returned. The cast assumes existing nodes are EventRegistrationTreeNode.
        /// </summary>
        protected EventRegistrationTreeNode CreateNodeIfNotExists(TreeView ctl, string treeString)
        {
            List<string> itemPath = new List<string>(treeString.Split(new char[]{'\\'}, StringSplitOptions.None));
            if (itemPath.Count == 0) return new EventRegistrationTreeNode("Bad path");

            TreeNode currentNode;
            TreeNode[] nodes = ctl.Nodes.Find(itemPath[0], false);
            if (nodes.Length == 0) {
                currentNode = new EventRegistrationTreeNode(itemPath[0]);
                if (itemPath.Count > 1) ((EventRegistrationTreeNode) currentNode).SetIsFolder();
                ctl.Nodes.Add(currentNode);
            } else { // Found
                currentNode = nodes[0];
            }
            // The first segment is consumed here, so IterateChildren starts from the second
            // segment.
            itemPath.RemoveAt(0);
            return (EventRegistrationTreeNode) IterateChildren(currentNode, itemPath);

        }
        /// <summary>
        /// Recurses one level per remaining segment and returns the current node once the list is
        /// empty. A node that already exists is not re-marked as a folder, even when a later path
        /// uses it as a parent.
        /// </summary>
        private TreeNode IterateChildren(TreeNode currentNode, List<string> itemPath)
        {
            if (itemPath.Count == 0) return currentNode;
            TreeNode[] nodes = currentNode.Nodes.Find(itemPath[0], false);
            if (nodes.Length == 0) {
                EventRegistrationTreeNode child = new EventRegistrationTreeNode(itemPath[0]);
                if (itemPath.Count > 1) child.SetIsFolder();
                currentNode.Nodes.Add(child);
                currentNode = child;
            } else { // Found
                currentNode = nodes[0];
            }
            itemPath.RemoveAt(0);
            return IterateChildren(currentNode, itemPath);
        }

        /// <summary>
        /// Rebuilds the tree, then creates each parameter on the first load only. For the menu
        /// parameter, event, show and enabled notifications all call Reload. For the item
        /// parameter, value, show and enabled notifications all update counters.
        /// </summary>
        protected void ControlLoad(Object sender, EventArgs e)
        {
            Reload();
            if (TreeUpdatedDoc == null) {
                TreeUpdatedDoc = (ParameterDocEvent)pm.createServerMirrorParameter(
                    "ManualEventRegistrationParameterList",
                    TreeUpdatedDocString,
                    ParameterType.PATIENT, SendBehavior.DISTRIBUTE_EDIT
                );
                TreeUpdatedDoc.AddEventListener(UpdateTreeFromDoc);
                TreeUpdatedDoc.AddShowListener(UpdateTreeFromDoc);
                TreeUpdatedDoc.AddEnabledListener(UpdateTreeFromDoc);
            }
            if (TreeItemUpdatedDoc == null) {
                TreeItemUpdatedDoc = (ParameterDocValue<string>)pm.createServerMirrorParameter(
                    "ManualEventRegistrationParameterList",
                    TreeItemUpdatedDocString,
                    ParameterType.PATIENT, SendBehavior.DISTRIBUTE_EDIT
                );
                TreeItemUpdatedDoc.AddValueListener(UpdateTreeItemFromDoc);
                TreeItemUpdatedDoc.AddShowListener(UpdateTreeItemFromDoc);
                TreeItemUpdatedDoc.AddEnabledListener(UpdateTreeItemFromDoc);
            }
        }

        /// <summary>
        /// Only three-field values are used, as in "CPR|$4|$0". The whole tree is searched, so
        /// every non-folder node named CPR gets count 4, even in different folders. A non-numeric
        /// count makes int.Parse throw here, because there is no catch.
        /// </summary>
        private void UpdateTreeItemCounter(TreeView treeView, string eventID)
        {
            string[] paths = eventID.Split((new string[] { "|$" }), StringSplitOptions.None);
            if (paths.Length != 3) return;
            TreeNode[] nodes = treeView.Nodes.Find(paths[0], true);
            foreach (TreeNode node in nodes) {
                EventRegistrationTreeNode ltNode = (EventRegistrationTreeNode) node;
                if (ltNode.IsFolder == false)
                    ltNode.SetCount(int.Parse(paths[1]));
            }
        }
        /// <summary>
        /// Every notification rebuilds the whole tree, which discards counts and expansion state.
        /// </summary>
        private void UpdateTreeFromDoc(Object sender, EventArgs args)
        {
            Reload();
        }
        private void UpdateTreeItemFromDoc(Object sender, EventArgs args)
        {
            UpdateTreeItemCounter(TheTreeView, TreeItemUpdatedDoc.paramValue);
        }
        #endregion Reload
        #region Report
        /// <summary>
        /// Walks depth-first in pre-order, adding each leaf's originalLabel before descending.
        /// Folders contribute only their children's labels.
        /// </summary>
        private List<string> GetAllEventsInNode(TreeNodeCollection aNodeRoot)
        {
            List<string> myLog = new List<string>();

            foreach (TreeNode node in aNodeRoot)
            {
                EventRegistrationTreeNode tnode = node as EventRegistrationTreeNode;
                if (tnode.IsFolder == false)
                    myLog.Add(tnode.originalLabel);
                myLog.AddRange(GetAllEventsInNode(tnode.Nodes));
            }
            return myLog;
        }
        #endregion Report
        #region Scenario communication
        public void TriggerEvent(string eventName)
        {
        }
        #endregion Scenario communication
        #endregion Tree stuff
        #endregion Interface
    }
}
