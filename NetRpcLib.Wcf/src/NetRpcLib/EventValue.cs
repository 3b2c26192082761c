using System;

namespace NetRpcLib
{
    /// <summary>
    /// An event id with its values, sent with eventOccurred.
    /// </summary>
    [Serializable]
    public class EventValue
    {
        public string eventId = "";
        public string[] values = new string[0];
    }
}
