// Stands in for NetClientLib.BloodTankPopUp (outside library): the manikin's blood tank is empty.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace NetClientLib
{
    public class BloodTankPopUp : AlertForm
    {
        public BloodTankPopUp(Form parent, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(parent, lleapEventHubHandlerService, "Blood tank")
        {
            messageLabel.Text = "The blood tank is empty. Refill it to continue bleeding.";
        }
    }
}
