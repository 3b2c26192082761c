using System;

namespace NetRpcLib
{
    /// <summary>
    /// A running infusion.
    /// </summary>
    [Serializable]
    public class InfusionInfo
    {
        public int indexKey;
        public double capTotal;
        public bool putOnHold;
    }
}
