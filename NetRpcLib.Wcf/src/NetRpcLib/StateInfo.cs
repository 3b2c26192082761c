using System;

namespace NetRpcLib
{
    /// <summary>
    /// A state of the running scenario.
    /// </summary>
    [Serializable]
    public class StateInfo
    {
    }
}
