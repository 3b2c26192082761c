using System;

namespace NetRpcLib
{
    /// <summary>
    /// ECG selection exchanged with the server (ECG31 format).
    /// </summary>
    [Serializable]
    public class EcgAction
    {
    }
}
