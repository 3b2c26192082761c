// Stands in for the Lleap event hub handler (outside library): a plain log message for the hub;
// 003 names the type (AutoModeTransferDialog) and makes none.
namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler.Methods.Events
{
    public class SimpleEventsHubMessage
    {
    }
}
