/*
 * Shows a ManikinStatus view as this pane's content and, when the view implements the attention
 * interface, forwards its NeedAttention event. Parameter setup and stopping the client-info poll
 * on close go to the shared Manikin_PC_StatusManager instance rather than to the view.
 */
using NetClientLib;
using System.Windows;
using ElteNoWPF.Manikin_PC_Status;

namespace InstructorApplication
{
    internal class ManikinStatusPane : PaneBase, IParameterContainer, IPaneContent
    {
        private ManikinStatus content;
        public object Content
        {
            get
            {
                return content;
            }
        }

        public ManikinStatusPane()
        {
            content = new ManikinStatus();
            this.ContentId = "ManikinStatus";

            // The cast is checked at run time, so a view without the interface is shown without
            // attention signals.
            if (content is ElteNoWPF.INeedAttentionInterface)
            {
                ((ElteNoWPF.INeedAttentionInterface)content).NeedAttention += NeedAttentionEventHandler;
            }
        }


        public void ConnectionObtained(INetClient con)
        {
        }

        #region IParameterContainer Members
        public void SetupParameters()
        {
            Manikin_PC_StatusManager.Instance.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            // Pausing disables the view, and resuming enables it again.
            content.IsEnabled = !paused;
        }

        public void PrepareToClose()
        {
            Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
        }

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion
    }
}
