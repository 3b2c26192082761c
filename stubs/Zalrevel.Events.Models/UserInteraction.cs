// Stands in for Zalrevel.Events.Models (outside library): the user-interaction record that the
// start-up wizard sends to the Lleap event hub.
namespace Zalrevel.Events.Models
{
    public class UserInteraction
    {
        public string PageContext { get; set; }
        public long PageDurationMs { get; set; }
        public string PageElementName { get; set; }
        public UserInteractionTransitionData TransitionData { get; set; }
    }
}
