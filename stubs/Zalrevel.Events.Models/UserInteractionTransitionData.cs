// Stands in for Zalrevel.Events.Models (outside library): what the user did on a page element.
using Zalrevel.Events.Models.Common;

namespace Zalrevel.Events.Models
{
    public class UserInteractionTransitionData
    {
        public InteractionType InteractionType { get; set; }
        public string Value { get; set; }
    }
}
