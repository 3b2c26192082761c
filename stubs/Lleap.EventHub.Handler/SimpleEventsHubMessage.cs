// Stands in for the Lleap event hub handler (outside library): a plain log message for the hub.
using Zalrevel.Events.Models.Enums;

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler.Methods.Events
{
    public class SimpleEventsHubMessage
    {
        public SimpleEventsHubMessage(LogLevel level, string message)
        {
            Level = level;
            Message = message;
        }

        public LogLevel Level { get; }
        public string Message { get; }
    }
}
