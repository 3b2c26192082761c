/*
 * Shows the CPR score view model as a pane and forwards its attention requests. Every lifecycle
 * hook is empty, and unlike the live and history panes, availability is never set from the manikin
 * type.
 */
using NetClientLib;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using Zalrevel.ManikinCapabilitiesHelper;
using ElteNoWPF.QCPR;

namespace InstructorApplication.Panes
{
    class QCPRScorePane : PaneBase, IParameterContainer, IPaneContent
    {
        private QCPRScoreViewModel _content;
        public object Content { get { return _content; } }

        public QCPRScorePane()
        {
            _content = new QCPRScoreViewModel();

            ContentId = "CPRScore";

            // No subscription is made when the as-cast yields null.
            var b = _content as ElteNoWPF.INeedAttentionInterface;
            if (b != null)
            {
                b.NeedAttention += NeedAttentionEventHandler;
            }
        }

        #region IParameterContainer
        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
        }

        public void SetPaused(bool paused)
        {

        }

        public void PrepareToClose()
        {

        }
        #endregion

        public void UpdateGUIFromCapabilities()
        {
        }
    }
}
