// Stands in for NetClientLib.BatteryAlertDialog (outside library): the manikin's battery,
// temperature and shock-link alerts.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace NetClientLib
{
    public class BatteryAlertDialog : AlertForm
    {
        public enum BatteryAlertMessage
        {
            BATTERY_LOW,
            BATTERY_EMPTY,
            BATTERY_ALARM,
            TEMP_TOO_HIGH,
            CHARGING_DELAYED,
            SHOCKLINK_BATTERY_LOW,
            SHOCKLINK_TEMP_TOO_HIGH
        }

        public BatteryAlertDialog(Form parent, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(parent, lleapEventHubHandlerService, "Battery")
        {
        }

        public BatteryAlertMessage LastMessage { get; private set; }

        public void Show(BatteryAlertMessage message)
        {
            Show(message, 0);
        }

        /// <summary>Shows the alert; for BATTERY_ALARM the value is the manikin's alarm code.</summary>
        public void Show(BatteryAlertMessage message, int value)
        {
            LastMessage = message;
            string text;
            switch (message)
            {
                case BatteryAlertMessage.BATTERY_LOW: text = "The manikin battery is low. Connect the charger."; break;
                case BatteryAlertMessage.BATTERY_EMPTY: text = "The manikin battery is empty. The manikin will shut down."; break;
                case BatteryAlertMessage.BATTERY_ALARM: text = "Battery alarm (" + value + "). Check the manikin battery."; break;
                case BatteryAlertMessage.TEMP_TOO_HIGH: text = "The manikin temperature is too high."; break;
                case BatteryAlertMessage.CHARGING_DELAYED: text = "Battery charging is delayed."; break;
                case BatteryAlertMessage.SHOCKLINK_BATTERY_LOW: text = "The ShockLink battery is low."; break;
                default: text = "The ShockLink temperature is too high."; break;
            }
            ShowMessage(text);
        }
    }
}
