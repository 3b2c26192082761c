/*
 * Read-only view of an event: id, count, values, scenario and sensor flags.
 */
namespace LordaLor
{
    public interface IEventInfo
    {
        int Count { get; }
        string EventId { get; }
        bool FoundInScenario { get; }
        bool CanBeTriggeredBySensor { get; }
        string[] Values { get; }
    }
}
