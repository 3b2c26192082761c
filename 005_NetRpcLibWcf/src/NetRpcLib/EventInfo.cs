using System;

namespace NetRpcLib
{
    /// <summary>
    /// Description of an event known to the server.
    /// </summary>
    [Serializable]
    public class EventInfo
    {
    }
}
