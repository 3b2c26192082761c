// Stands in for the Lleap event hub handler (outside library; telemetry to a cloud event hub).
// Nothing leaves the machine: the service keeps the events it is sent, in order, in memory.
using System.Collections.Generic;
using System.Threading.Tasks;
using Zalrevel.Events.Models;
using Zalrevel.Events.Models.Enums;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler.Methods.Events;

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService
    {
        private static readonly object instanceLock = new object();
        private static LleapEventHubHandlerService instance;
        private readonly List<object> sentEvents = new List<object>();

        public static LleapEventHubHandlerService Instance()
        {
            lock (instanceLock)
            {
                return instance ?? (instance = new LleapEventHubHandlerService());
            }
        }

        /// <summary>The events sent so far (UserInteraction or SimpleEventsHubMessage).</summary>
        public IList<object> SentEvents
        {
            get { lock (sentEvents) { return sentEvents.ToArray(); } }
        }

        public Task SendUserInteractionEventAsync(UserInteraction userInteraction)
        {
            Record(userInteraction);
            return Task.CompletedTask;
        }

        public Task SendGenericLogEventAsync(LogLevel level, string message)
        {
            Record(new SimpleEventsHubMessage(level, message));
            return Task.CompletedTask;
        }

        private void Record(object e)
        {
            lock (sentEvents) { sentEvents.Add(e); }
        }
    }
}
