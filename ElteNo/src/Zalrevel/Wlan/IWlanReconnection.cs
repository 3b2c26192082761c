using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalrevel.Wlan
{
    public enum WlanChangeConfigurationEnum
    {
        /// <summary>
        /// No change
        /// </summary>
        NoChange,
        /// <summary>
        /// Change configuration if SimMan is connected (which uses ad-hoc network)
        /// </summary>
        ToSimLink,
        /// <summary>
        /// Change to external connection if external connection is available (which uses infrastructure network)
        /// (If external connection is not available, no change)
        /// </summary>
        ToExternal
    }

    /// <summary>
    /// Finds profiles on the network interfaces that can be reconnected to later. Dispose releases
    /// the resources it holds.
    /// </summary>
    public interface IWlanReconnection : IDisposable
    {
        /// <summary>
        /// Starts scanning the interfaces, using the given list of reconnection entries.
        /// </summary>
        void StartScanning(List<WlanReconnect> list);

        /// <summary>
        /// Stops walking around the network interfaces, examining profiles and creating a list of candidates to reconnect to.
        /// </summary>
        void StopScanning();

        /// <summary>
        /// Returns the reconnection candidates collected so far.
        /// </summary>
        List<WlanReconnect> GetReconnectionList();
    }
}
