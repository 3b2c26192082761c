/*
 * Wraps Obstetrics_VM as a pane and forwards setup, close and language updates to it. Unlike the
 * CTG options pane, pausing disables the whole content object. Event reload and capability updates
 * do nothing.
 */
using NetClientLib;
using Zalrevel.ScenarioFileLib;
using ElteNoWPF;
using ElteNo.CTG;
using System.Windows;
using ElteNoWPF.Obstetrics;

namespace InstructorApplication
{
    class ObstetricsViewPane : PaneBase, IParameterContainer, IPaneContent
    {
        public object Content
        {
            get
            {
                return this.content;
            }
        }

        private Obstetrics_VM content;

        public ObstetricsViewPane()
        {
            this.content = new Obstetrics_VM();

            this.ContentId = "ObstetricsView";
        }

        public void ReloadEvents()
        {
        }


        private void vm_RequestClose()
        {
        }

        #region IParameterContainer Members

        public void SetPaused(bool paused)
        {
            // Sets IsEnabled on the view model object itself, which Content also returns.
            content.IsEnabled = !paused;
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
            content.SetupParameters();
        }

        public void PrepareToClose()
        {
            content.PrepareToClose();
        }

        public void LanguageUpdated()
        {
            content.LanguageUpdated();
        }
        #endregion

        #region IPaneContent

        public void UpdateGUIFromCapabilities()
        {
        }

        #endregion
    }
}
