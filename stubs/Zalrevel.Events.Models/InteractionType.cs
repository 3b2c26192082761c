// Stands in for Zalrevel.Events.Models (outside library): kinds of user interaction.
namespace Zalrevel.Events.Models.Common
{
    public enum InteractionType
    {
        Click,
        ValueChanged
    }
}
