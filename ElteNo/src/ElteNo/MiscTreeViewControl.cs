/*
 * A variant of the event tree that uses the Misc parameter names and the MISC data set. Its Reload
 * always leaves the tree empty, and its DoEvent does nothing, so clicks have no effect.
 */
using System.Windows.Forms;
using NetCommonLib;
using ManikinCapabilities;
using SapsCommonResources;

namespace ElteNo {
    public partial class MiscTreeViewControl : BaseEventTreeViewControl {
        public MiscTreeViewControl() {
            InitializeComponent();
        }
        public MiscTreeViewControl(Form parent) : base(parent) {
            InitializeComponent();
            TreeUpdatedDocString = "SERW_Misc_EventMenu";
            TreeItemUpdatedDocString = "SERW_Misc_Event";
            SelectedDataSet = EventRegistrationDataSet.MISC;
        }
        protected override void DoEvent(EventRegistrationTreeNode node) {
        }

        public override void Reload() {
            TheTreeView.Nodes.Clear();
            Refresh();
        }
    }
}
