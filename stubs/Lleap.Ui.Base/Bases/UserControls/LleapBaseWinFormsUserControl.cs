// Stands in for Lleap.Ui.Base's LleapBaseWinFormsUserControl (outside library): the Windows Forms
// user-control base that logs the clicks and value changes of its registered controls to the
// Lleap event hub.
using System;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.UserControls
{
    public class LleapBaseWinFormsUserControl : UserControl
    {
        protected LleapEventHubHandlerService _lleapEventHubHandlerService;

        public LleapBaseWinFormsUserControl() : this(null)
        {
        }

        public LleapBaseWinFormsUserControl(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService ?? LleapEventHubHandlerService.Instance();
        }

        protected void GenericEventRegister(Control control, params Control[] controls)
        {
            InteractionLogger.Register(LocalClickEventHandler, control, controls);
        }

        protected void LocalClickEventHandler(object sender, EventArgs e)
        {
            InteractionLogger.Send(_lleapEventHubHandlerService, this, sender);
        }
    }
}
