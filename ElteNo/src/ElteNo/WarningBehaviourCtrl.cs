/*
 * Edits one NetDataLib.WarningBehaviourData entry through a name label and log, send and show
 * checkboxes. Each checkbox change writes straight into the bound data object and raises
 * BehaviourChanged with the checkbox as sender.
 */
using System;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    public partial class WarningBehaviourCtrl : LleapBaseWinFormsUserControl
    {
        public event EventHandler BehaviourChanged;

        /// <summary>
        /// Bound object, updated in place by the handlers.
        /// </summary>
        NetDataLib.WarningBehaviourData data;
		
		/// <summary>
		/// Builds the designer defaults without bound data.
		/// </summary>
		public WarningBehaviourCtrl()
		{
            InitializeComponent();
        }

        public WarningBehaviourCtrl(NetDataLib.WarningBehaviourData behaviourData)
        {
            data = behaviourData;
            // The designer starts every box checked, so a false value fires its handler here and
            // writes the same value back before anyone can subscribe to BehaviourChanged.
            Init(data.Name, data.Log, data.Send, data.Show);
        }

        private void Init(string entryName, bool log, bool send, bool show) {
            InitializeComponent();

            this.EntryName.Text = entryName;
            this.LogSelect.Checked = log;
            this.SendSelect.Checked = send;
            this.ShowSelect.Checked = show;

            GenericEventRegister(ShowSelect, new Control[] { SendSelect, LogSelect });
        }

        private void LogSelect_CheckedChanged(object sender, EventArgs e) {

            data.Log = LogSelect.Checked;
            if(BehaviourChanged != null) {
                BehaviourChanged(sender, e);
            }
        }

        private void SendSelect_CheckedChanged(object sender, EventArgs e) {
            data.Send = SendSelect.Checked;
            if(BehaviourChanged != null) {
                BehaviourChanged(sender, e);
            }
        }

        private void ShowSelect_CheckedChanged(object sender, EventArgs e) {
            data.Show = ShowSelect.Checked;
            if(BehaviourChanged != null) {
                BehaviourChanged(sender, e);
            }
        }
    }
}
