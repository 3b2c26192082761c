using System;

namespace NetRpcLib
{
    /// <summary>
    /// A drug event from a scenario, sent with drugEventOccurred.
    /// </summary>
    [Serializable]
    public class UnifiedDrugAdministration
    {
        public string drugEvent = "";
        public string route = "";
        public double isoDose;
        public string doseAndUnitAsRegistered = "";
        public int capTotalSeconds;
    }
}
