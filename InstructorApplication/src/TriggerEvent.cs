/*
 * Holds an event id and whether that event is being unset.
 */
namespace InstructorApplication
{
    public class TriggerEvent
    {
        public string EventId { get; set; }
        public bool IsUnsetEvent { get; set; }
    }
}
