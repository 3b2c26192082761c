/*
 * Shows the live CPR view model as a pane, with content id "CPR", and forwards its attention
 * requests to the pane when it supports them. Setup, pause, connection and close are empty.
 * UpdateGUIFromCapabilities sets availability from the session's manikin type.
 */
using NetClientLib;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using Zalrevel.ManikinCapabilitiesHelper;
using ElteNoWPF.QCPR;

namespace InstructorApplication.Panes
{
    class QCPRLivePane : PaneBase, IParameterContainer, IPaneContent
    {
        private QCPRLiveViewModel _content;
        public object Content { get { return _content; } }

        public QCPRLivePane()
        {
            _content = new QCPRLiveViewModel();

            ContentId = "CPR";

            // Subscription happens only when the view model implements the attention interface;
            // otherwise the as-cast yields null.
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
            var curr_manikin = SessionManager.get().ManikinType;
            // Available for the same six manikin types as the history pane; every other type sets
            // IsComponentUnavailable to true.
            switch (curr_manikin)
            {
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.CPRPlus:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.QCPR2:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.QCPRHW:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.QCPRHW7:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SimNewB:
                case Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.Infant:
                    _content.IsComponentUnavailable = false;
                    break;
                default:
                    _content.IsComponentUnavailable = true;
                    break;
            }
        }
    }
}
