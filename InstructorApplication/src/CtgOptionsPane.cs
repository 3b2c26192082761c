/*
 * Wraps CtgOptions_VM as a pane and forwards setup to it. Pausing disables only the view model's
 * Library element rather than the whole content. The event reload, close, language and capability
 * hooks do nothing.
 */
using System.Windows;
using NetClientLib;
using Zalrevel.ScenarioFileLib;
using ElteNoWPF;
using ElteNo.CTG;

namespace InstructorApplication
{
    class CtgOptionsPane : PaneBase, IParameterContainer, IPaneContent
    {
        public object Content
        {
            get
            {
                return this.content;
            }
        }

        private CtgOptions_VM content;

        public CtgOptionsPane()
        {
            this.content = new CtgOptions_VM();

            this.ContentId = "CTGOptions";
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
            // Only Library is disabled, so the rest of the content stays usable while paused.
            content.Library.IsEnabled = !paused;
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

        }

        public void LanguageUpdated()
        {

        }
        #endregion

        #region IPaneContent

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion
    }
}
