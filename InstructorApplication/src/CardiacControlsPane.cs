/*
 * Wraps a WinForms heart-rhythm controller as a pane and exposes it through Control. Setup, pause
 * and capability updates are forwarded to that controller, while connection and close do nothing.
 */
using NetClientLib;
using Zalrevel.ScenarioFileLib;

namespace InstructorApplication
 {
     class CardiacControlsPane : PaneBase, IParameterContainer, IWinFormsPane
     {
         public System.Windows.Forms.Control Control
         {
             get
             {
                 return content;
             }
         }
         /// <summary>
         /// Created once in the constructor; the Control getter returns this same instance.
         /// </summary>
         private ElteNo.heartRhythmController content;

        public CardiacControlsPane()
        {
            this.content = new ElteNo.heartRhythmController();
            this.ContentId = "CardiacControls";
        }

        #region IParameterContainer

        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
            this.content.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            this.content.SetPaused(paused);
        }

        public void PrepareToClose()
        {

        }
        #endregion

        #region IPaneContent
        public void UpdateGUIFromCapabilities()
        {
            this.content.UpdateGUIFromCapabilities();
        }
        #endregion
    }
}
