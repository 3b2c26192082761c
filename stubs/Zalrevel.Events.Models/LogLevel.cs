// Stands in for Zalrevel.Events.Models (outside library): levels of a generic log event.
namespace Zalrevel.Events.Models.Enums
{
    public enum LogLevel
    {
        Debug,
        Information,
        Warning,
        Error
    }
}
