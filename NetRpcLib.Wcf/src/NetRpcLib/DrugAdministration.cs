using System;

namespace NetRpcLib
{
    /// <summary>
    /// A drug given to the patient, sent with administerDrug.
    /// </summary>
    [Serializable]
    public class DrugAdministration
    {
        public int indexKey;
        public double adminDose;
        public bool slow;
        public bool usingPump;
        public int temperature;
        public double capTotal;
        public bool activatedByRFID;
    }
}
