// Stands in for the Lleap event hub handler (outside library; telemetry to a cloud event hub).
// Nothing leaves the machine: the events it is sent are dropped.
using System.Threading.Tasks;
using Zalrevel.Events.Models;
using Zalrevel.Events.Models.Enums;

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService
    {
        private static readonly object instanceLock = new object();
        private static LleapEventHubHandlerService instance;

        public static LleapEventHubHandlerService Instance()
        {
            lock (instanceLock)
            {
                return instance ?? (instance = new LleapEventHubHandlerService());
            }
        }

        public Task SendUserInteractionEventAsync(UserInteraction userInteraction)
        {
            return Task.CompletedTask;
        }

        public Task SendGenericLogEventAsync(LogLevel level, string message)
        {
            return Task.CompletedTask;
        }
    }
}
