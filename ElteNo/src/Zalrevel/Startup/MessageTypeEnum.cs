using Zalrevel.Startup;


namespace Zalrevel.Startup
{
    /// <summary>
    /// None marks an empty message.
    /// </summary>
    public enum MessageTypeEnum
    {
        None = 0,           // empty message
        Info = 1,           //neutral message
        Error = 2
    }
}
