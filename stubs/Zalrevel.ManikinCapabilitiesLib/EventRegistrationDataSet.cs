// Stand-in for EventRegistrationDataSet of the manikin maker's capabilities library (namespace ManikinCapabilities):
// the event set an event tree pane shows; the old event tree panes (ElteNo BaseEventTreeViewControl and its
// three subclasses) name the three members below.
namespace ManikinCapabilities
{
    /// <summary>Which registered-event set an event tree shows.</summary>
    public enum EventRegistrationDataSet
    {
        EVENT_REGISTRATION_ABC,
        sMedic,
        MISC,
    }
}
