using System;

namespace NetRpcLib
{
    /// <summary>
    /// Change of a delayed media action, addressed by the index the server gave it.
    /// </summary>
    [Serializable]
    public class MediaActionUpdate
    {
    }
}
