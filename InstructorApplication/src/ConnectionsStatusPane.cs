/*
 * Hosts the connection status view and passes its attention requests to the pane's handler when
 * the view supports them. Setup goes to the Manikin_PC_StatusManager singleton, and closing stops
 * that manager's client-info polling.
 */
using NetClientLib;
using Zalrevel.ScenarioFileLib;

using ElteNoWPF.Manikin_PC_Status;
using ElteNoWPF;

namespace InstructorApplication
{
    class ConnectionsStatusPane : PaneBase, IParameterContainer, IPaneContent
    {
        public object Content
        {
            get
            {
                return this.content;
            }
        }

        private ConnectionsStatus content;

        public ConnectionsStatusPane()
        {
            this.content = new ConnectionsStatus();

            this.ContentId = "ConnectionsStatus";

            // The as-cast yields null when the view does not implement the interface, and the
            // subscription is then skipped.
            INeedAttentionInterface b = this.content as INeedAttentionInterface;
            if (b != null)
            {
                b.NeedAttention += NeedAttentionEventHandler;
            }
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
            Manikin_PC_StatusManager.Instance.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            // Pausing only disables the view; it is not dimmed.
            this.content.IsEnabled = !paused;
        }

        public void PrepareToClose()
        {
            Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
        }

        public void UpdateGUIFromCapabilities()
        {
        }
    }
}
