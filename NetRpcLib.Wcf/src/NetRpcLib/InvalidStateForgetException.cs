using System;

namespace NetRpcLib
{
    /// <summary>
    /// Fault detail: the server was not in a state to serve the call; the caller must not resend it.
    /// </summary>
    [Serializable]
    public class InvalidStateForgetException
    {
    }
}
