/*
 * Serializable state of a running infusion, identified by indexKey: its rate, accumulated dose and
 * cap total, and whether it is on hold.
 */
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
        public NetCommonLib.UnitValue rate;
        public NetCommonLib.UnitValue accDose;
        public double capTotal;
        public bool putOnHold;
    }
}
