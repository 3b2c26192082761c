// Stands in for NetClientLib.CompressorLeakageAlarmDialog (outside library): the manikin's
// compressor leakage alarm; AlarmTriggered latches the alarm until the program has shown it.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace NetClientLib
{
    public class CompressorLeakageAlarmDialog : AlertForm
    {
        public CompressorLeakageAlarmDialog(Form parent, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(parent, lleapEventHubHandlerService, "Compressor leakage")
        {
            messageLabel.Text = "The compressor has run for a long time: there may be a leakage in the manikin.";
        }

        public bool AlarmTriggered { get; set; }
    }
}
