// Stands in for NetClientLib.BloodTankLowLevelPopUp (outside library): the blood tank is running
// low; the user can pause the simulation, reset the blood volume after refilling, or keep the
// manikin out of power-save mode.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetParamLibCS;

namespace NetClientLib
{
    public class BloodTankLowLevelPopUp : AlertForm
    {
        public BloodTankLowLevelPopUp(Form parent, ParameterDocEventBool pauseEvent, ParameterDocEvent resetBloodVolume, ParameterDocValue<bool> overridePowerSaveMode, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(parent, lleapEventHubHandlerService, "Blood tank")
        {
            messageLabel.Text = "The blood tank is running low.";
            AddButton("Pause simulation", (s, e) => pauseEvent.paramValue = true);
            AddButton("Blood volume reset", (s, e) => { resetBloodVolume.TriggerEvent(this, e); Hide(); });
            AddButton("Keep awake", (s, e) => overridePowerSaveMode.paramValue = true);
        }
    }
}
