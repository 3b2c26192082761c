/*
 * Shows a tree of event nodes for the ABC event registration set and opens a dialog when one of
 * two fixed backdoor entries is activated. The constructor that takes a parent form sets the
 * document names and data set the base control works with. Reload clears the tree and rebuilds it
 * with one folder holding the two entries. DoEvent matches a node by its parent folder name and
 * its original label, then opens the intubation or oxygen therapy dialog. The dialog's result is
 * registered with its manager only when the user closes it with OK.
 */
using System;
using System.Windows.Forms;
using NetCommonLib;
using ObsaVex;
using ManikinCapabilities;


namespace ElteNo
{
    public class AbcTreeViewControl : BaseEventTreeViewControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only builds the designer layout; unlike the Form constructor, it sets none of the
        /// document names or the data set.
        /// </summary>
        public AbcTreeViewControl()
        {
            InitializeComponent();
        }

        public AbcTreeViewControl(Form parent)
            : base(parent)
        {
            InitializeComponent();

            TreeUpdatedDocString = "SERW_ABC_EventMenu";
            TreeItemUpdatedDocString = "SERW_ABC_Event";
            SelectedDataSet = EventRegistrationDataSet.EVENT_REGISTRATION_ABC;
        }

        protected override void DoEvent(EventRegistrationTreeNode node)
        {
            // Only children of the backdoor folder react; nodes at the root or in other folders
            // fall through with no action.
            if (node.Parent != null && node.Parent.Name == backdoorForRFIDFolderName)
            {
                if (node.originalLabel == backdoorIntubation)
                {
                    IntubationDialog dialog = new IntubationDialog(IntubationManager.get().getActiveTube(), _lleapEventHubHandlerService);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        IntubationManager.get().registerTube(dialog.getIntubation());
                    }
                }
                else if (node.originalLabel == backdoorOxygenTherapy)
                {
                    OxygenTherapyComposite active = VentilationAndOxygenTherapyManager.get().getActiveOxygenTherapyComposite();
                    // The dialog opens with the current mask type and flow; the cast to int drops
                    // any fraction, so a flow of 2.7 opens as 2.
                    VentilationAndOxygenTherapyDialog dialog = new VentilationAndOxygenTherapyDialog(active.MaskType, (int)active.Flow, _lleapEventHubHandlerService);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        VentilationAndOxygenTherapyManager.get().registerOxygenTherapyComposite(
                            new OxygenTherapyComposite(
                            dialog.getOxygenTherapy(),
                            dialog.getFlow())
                        );
                    }
                }
            }
        }

        public override void Reload()
        {
            // Remove all tree nodes.
            TheTreeView.Nodes.Clear();

            // Add backdoor nodes.
            EventRegistrationTreeNode backdoorNode = CreateNodeIfNotExists(TheTreeView, backdoorForRFIDFolderName);
            backdoorNode.SetIsFolder();
            // These labels must match the ones DoEvent compares originalLabel against, or the
            // entries do nothing when activated.
            backdoorNode.Nodes.Add(new EventRegistrationTreeNode(backdoorIntubation));
            backdoorNode.Nodes.Add(new EventRegistrationTreeNode(backdoorOxygenTherapy));

            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbcTreeViewControl));
            this.topExtensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.TheTreeView);
            // 
            // AbcTreeViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DisplayName = "AbcTreeViewControl";
            this.Name = "AbcTreeViewControl";
            this.PaintBevel = false;
            this.Load += new System.EventHandler(this.ControlLoad);
            this.topExtensionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
