using System;

namespace NetRpcLib
{
    /// <summary>
    /// A running nebulizer.
    /// </summary>
    [Serializable]
    public class NebulizerInfo
    {
        public int indexKey;
        public NetCommonLib.UnitValue dose;
    }
}
