/*
 * Shows the CPR history view model as a pane and subscribes to its attention requests when it
 * supports them. Setup, pause, connection and close do nothing. The only logic is the capability
 * update, which marks the component unavailable unless the session's manikin is one of six listed
 * types.
 */
using NetClientLib;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using Zalrevel.ManikinCapabilitiesHelper;
using ElteNoWPF.QCPR;

namespace InstructorApplication.Panes
{
    class QCPRHistoryPane : PaneBase, IParameterContainer, IPaneContent
    {
        private QCPRHistoryViewModel _content;
        public object Content { get { return _content; } }

        public QCPRHistoryPane()
        {
            _content = new QCPRHistoryViewModel();

            ContentId = "CPRHistory";

            // The as-cast gives null if the view model lacks the interface, in which case no
            // subscription is made.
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
            // The six listed manikin types make history available; any other value, including an
            // enum member not listed here, marks it unavailable.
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
