using System;

namespace NetRpcLib
{
    /// <summary>
    /// Last RFID tag put into the simulation; measuredVolume is in microlitres.
    /// </summary>
    [Serializable]
    public class PendingRFID
    {
        public double measuredVolume;
    }
}
