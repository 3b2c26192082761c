// Stands in for Lleap.Ui.Base's LleapBaseWindow (outside library): the WPF window base that keeps
// the event hub service for the window's pages.
using System.Windows;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.Windows
{
    public class LleapBaseWindow : Window
    {
        protected LleapEventHubHandlerService _lleapEventHubHandlerService;

        public LleapBaseWindow() : this(null)
        {
        }

        public LleapBaseWindow(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService ?? LleapEventHubHandlerService.Instance();
        }
    }
}
