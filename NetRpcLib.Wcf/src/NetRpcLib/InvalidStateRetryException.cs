using System;

namespace NetRpcLib
{
    /// <summary>
    /// Fault detail: the server was not in a state to serve the call; the caller may try again.
    /// </summary>
    [Serializable]
    public class InvalidStateRetryException
    {
    }
}
