using System;

namespace NetRpcLib
{
    /// <summary>
    /// A running dermal administration.
    /// </summary>
    [Serializable]
    public class DermalInfo
    {
        public int indexKey;
    }
}
