/*
 * Hosts a monitor-buttons WinForms controller as a pane registered under the content id
 * "MonitorButtons". Of the pane calls, only parameter setup reaches the controller, and the rest
 * do nothing.
 */
namespace InstructorApplication
{
    class MonitorButtonsPane : PaneBase, IParameterContainer, IWinFormsPane
    {
        private ElteNo.MonitorButtonsController content;

        public System.Windows.Forms.Control Control { get { return content; } }

        public MonitorButtonsPane()
        {
            // The controller's callback receives a title and ignores it.
            content = new ElteNo.MonitorButtonsController(title => { });
            this.ContentId = "MonitorButtons";
        }

        public void ConnectionObtained(NetClientLib.INetClient con)
        {
        }

        public void SetupParameters()
        {
            content.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }
    }
}
