/*
 * Pairs a LogView with a LogElements_VM set as its DataContext. Content returns the view rather
 * than the view model. The view model's add-comment request is published as an AddComment message
 * on Messenger, and log reload, setup, language and capability updates are forwarded to the view
 * model.
 */
using System.Windows.Controls;
using NetClientLib;
using ObsaVex;
using ElteNoWPF.LogView;

namespace InstructorApplication
{
    class SessionLogPane : PaneBase, IParameterContainer, IPaneContent
    {
        private LogView view;
        private LogElements_VM vm;
        public object Content
        {
            get
            {
                return this.view;
            }
        }

        public SessionLogPane()
        {
            this.ContentId = "SessionLog";

            this.view = new LogView();

            this.vm = new LogElements_VM();
            this.vm.AddCommentEvent += vm_AddCommentEvent;
            // The view's bindings resolve against this view model.
            this.view.DataContext = this.vm;
        }

        private void vm_AddCommentEvent()
        {
            // Publishes the request instead of handling it here, so whichever Messenger subscriber
            // handles AddComment responds.
            Messenger.Publish(EventEnum.AddComment);
        }

        public void ReloadLog()
        {
            vm.ArchiveRequestReload();
        }

        public void LanguageUpdated()
        {
            this.vm.LanguageUpdated();
        }
        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
          
        }

        public void SetupParameters()
        {
            this.vm.SetupParamters();
        }

        public void SetPaused(bool paused)
        {

        }

        public void PrepareToClose()
        {

        }
        #endregion

        #region IPaneContent
        public void UpdateGUIFromCapabilities()
        {
            this.vm.UpdateGUIFromCapabilities();
        }
        #endregion
    }
}
