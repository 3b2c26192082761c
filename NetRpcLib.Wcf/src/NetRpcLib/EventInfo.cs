using System;

namespace NetRpcLib
{
    /// <summary>
    /// Description of an event known to the server.
    /// </summary>
    [Serializable]
    public class EventInfo
    {
        public string eventId = "";
        public int count;
        public bool foundInScenario;
        public bool hasSensorOnManikin;
        public string[] values;
    }
}
