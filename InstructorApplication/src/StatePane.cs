/*
 * Wraps StateViewModel as a pane and turns its parameterless Attention event into a call to the
 * pane's attention handler. Pausing sets the view model's IsPaused flag instead of disabling the
 * content. Event reload, setup, close, language and capability updates are forwarded to the view
 * model.
 */
using NetClientLib;
using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;
using Zalrevel.ScenarioFileLib;
using ElteNoWPF;

namespace InstructorApplication
{
    class StatePane : PaneBase, IParameterContainer, IPaneContent
    {
        private StateViewModel content;
        public object Content
        {
            get
            {
                return this.content;
            }
        }

        public StatePane()
        {
            this.content = new StateViewModel();
            // The lambda adapts the parameterless event to the handler's signature, passing this
            // pane as sender and fresh, empty args.
            this.content.Attention += () =>
            {
                this.NeedAttentionEventHandler(this, new NeedAttentionArgs()); 
            };

            this.ContentId = "State";
            // The attention flag starts cleared once the subscription is in place.
            this.NeedAttention = false;
        }

        public void ReloadEvents()
        {
            this.content.ReloadEvents();
        }

        #region IParameterContainer
        public void SetPaused(bool paused)
        {
            this.content.IsPaused = paused;
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
            this.content.SetupParameters();
        }

        public void PrepareToClose()
        {
            this.content.PrepareToClose();
        }

        public void LanguageUpdated()
        {
            this.content.LanguageUpdated();
        }
        #endregion

        public void UpdateGUIFromCapabilities()
        {
            this.content.UpdateGUIFromCapabilities();
        }
    }
}
