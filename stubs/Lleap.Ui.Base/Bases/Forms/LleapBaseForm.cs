// Stands in for Lleap.Ui.Base's LleapBaseForm (outside library): the Windows Forms dialog base
// that logs the clicks and value changes of its registered controls to the Lleap event hub.
using System;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.Forms
{
    public class LleapBaseForm : Form
    {
        protected LleapEventHubHandlerService _lleapEventHubHandlerService;

        public LleapBaseForm() : this(null)
        {
        }

        public LleapBaseForm(LleapEventHubHandlerService lleapEventHubHandlerService)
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
