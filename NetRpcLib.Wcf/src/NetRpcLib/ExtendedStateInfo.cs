using System;

namespace NetRpcLib
{
    /// <summary>
    /// A state with the responses that are active in it.
    /// </summary>
    [Serializable]
    public class ExtendedStateInfo
    {
    }
}
