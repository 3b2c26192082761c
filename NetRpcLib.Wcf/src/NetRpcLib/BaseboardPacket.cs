using System;

namespace NetRpcLib
{
    /// <summary>
    /// A packet read from the manikin baseboard.
    /// </summary>
    [Serializable]
    public class BaseboardPacket
    {
    }
}
